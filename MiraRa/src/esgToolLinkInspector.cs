/*
 * Lets the user click graphics that carry a UUID: a press records the top graphic under the
 * pointer, and a release over that same graphic raises the surface's linked-graphic event. Mouse
 * moves switch to a link cursor over such a graphic and back to the arrow elsewhere. A
 * double-click on a single selected text box, dimension or callout opens its text for editing.
 * Private helpers carry out command-line edits on the current selection: splitting arcs, setting
 * extrusion, moving, rotating, scaling, cloning and deleting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.UI.Style;

namespace MiraRa
{
    class esgToolLinkInspector : esgTool
    {
        private esgGraphic selectedObject = null;
        public override void Init(string Command)
        {
            Surface.CLIPrompt("Ready", "");
            Surface.RaisePrompt("");
        }

        public override void Stop()
        {
        }

        public override bool ShowConstructionMarkers()
        {
            return false;
        }

        #region MouseCapture
        public override void OnMouseDown(ToolEventArgs e)
        {
            this.selectedObject = FindLinkedGraphic(e);
            Surface.RefreshDrawing();
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (FindLinkedGraphic(e) == null)
            {
                Surface.SetCursor(Cursors.Arrow);
            }
            else
            {
                Surface.SetCursor(new Cursor(this.GetType(), "Cursors.curLinkArrow.cur"));
            }
        }

        private esgGraphic FindLinkedGraphic(ToolEventArgs e)
        {
            // Graphics are scanned top-down, and the search stops at the first one whose
            // interactive region holds the point; images are skipped only while LockImages is set.
            // That graphic is returned only if its UUID is non-empty, so an unlinked graphic on
            // top hides any linked one beneath it.
            esgGraphic result = null;
            foreach (esgGraphic g in Surface.Layers.TopDown(Surface))
            {
                if (!(g is esgImage || g is esgImage2) || !Surface.Layers.LockImages)
                {
                    if (g.PointInInteractiveRegion(e.View, Surface))
                    {
                        if (g.UUID.Length > 0)
                        {
                            result = g;
                        }
                        break;
                    }
                }
            }
            return result;
        }

        public override void OnMouseUp(ToolEventArgs e)
        {
            esgGraphic g = FindLinkedGraphic(e);
            // A link fires only when press and release land on the same graphic, so dragging off
            // cancels it; the stored press is cleared either way.
            if (g != null && g == this.selectedObject)
            {
                Surface.RaiseUUIDLinkedGraphicClicked(g);
            }
            selectedObject = null;

            Surface.ToolTipText("");
            Surface.RefreshDrawing();
        }
        #endregion
        #region KeyCapture
        public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {

        }
        public override void OnDoubleClick(EventArgs e)
        {
            if (Surface.Layers.SingleItemSelected)
            {
                var geom = Surface.Layers.FirstSelected;
                if (geom is esgTextBox || geom is esgDimension || geom is esgCallOut)
                    Surface.EditGeometryText(geom);
            }
        }
        #endregion
        #region Point Tool
        public override esgPoint LastPoint()
        {
            return esgPoint.EmptyPoint;
        }

        #endregion
        #region CLI Implementation
        public override void OnCLICommand(string Command, string Parameter = "")
        {
        }

        private void DoCLISplitArc(string Parameter)
        {
            esgLayer arcs = new esgLayer("");
            // Each 3-point arc yields two halves, which are collected in a temporary layer and
            // moved into the current layer in one call after the loop.
            foreach (esgGraphic g in Surface.Layers.Selection)
            {
                if (g is esgArc3pt)
                {
                    esgArc3pt a1, a2;
                    (g as esgArc3pt).SplitArcCenter(out a1, out a2);
                    arcs.Add(a1, a2);
                }
            }
            Surface.Layers.CurrentLayer.MoveGeometries(arcs);
            Surface.RefreshDrawing();
        }

        private void DoCLIExtrude(string parameter)
        {
            // The parameter is read as a relative point that defaults to the origin. Its X becomes
            // ExtrudeZ and its Y becomes ExtrudeDepth for every selected graphic, and an empty
            // point changes nothing.
            esgPoint pt = CLIProcessPointComand(parameter, new esgPoint(0d, 0d, PointTypes.Vertex), PointPlacementTypes.Relative);
            if (!pt.IsEmpty)
            {
                foreach (var g in Surface.Layers.Selection)
                {
                    g.ExtrudeZ = pt.X;
                    g.ExtrudeDepth = pt.Y;
                }
                Surface.RaiseGeometriesChanged("Extrude", true);
            }
        }
        private void DoCLINudge(string parameter)
        {
            // The parsed point is the move offset for the selection; for example, 5, 0 shifts it 5
            // units in X.
            esgPoint pt = CLIProcessPointComand(parameter, new esgPoint(0d, 0d, PointTypes.Vertex), PointPlacementTypes.Relative);
            if (!pt.IsEmpty)
            {
                Surface.Layers.MoveSelected(pt.X, pt.Y, Surface);
                Surface.RaiseGeometriesChanged("Move", true);
            }
        }

        private void DoCLIRotate(string parameter)
        {
            try
            {
                // The angle is negated and applied as Clockwise, so a positive value turns the
                // selection counterclockwise: 90 becomes −90 clockwise about the center of the
                // selection's region. A value float.Parse rejects throws before any graphic
                // changes and is caught.
                float ang = -float.Parse(parameter);
                esgRegion r = Surface.Layers.SelectionRegion;
                esgPoint refPoint = r.GetLocation(StyleAlignment.StyleAlignments.Center);
                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.Rotate(refPoint, ang, ArcDirections.Clockwise);
                }
                Surface.RaiseGeometriesChanged("Rotate", true);
                Surface.RefreshDrawing();
                Surface.CADSurface.SelectionChanged();
            }
            catch { }
        }

        private void DoCLIScale(string parameter)
        {
            try
            {
                // Scales each selected graphic uniformly about the selection's center, so 2
                // doubles sizes; an unparsable value is caught before anything changes.
                double scale = double.Parse(parameter);
                esgRegion r = Surface.Layers.SelectionRegion;
                esgPoint refPoint = r.GetLocation(StyleAlignment.StyleAlignments.Center);
                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.Scale(refPoint, scale);
                }
                Surface.RaiseGeometriesChanged("Scale", true);
                Surface.RefreshDrawing();
                Surface.CADSurface.SelectionChanged();
            }
            catch { }
        }

        private void DoCLIClone(string parameter)
        {
            esgPoint pt = CLIProcessPointComand(parameter, new esgPoint(0d, 0d, PointTypes.Vertex), PointPlacementTypes.Relative);
            // An empty point falls back to a zero offset, so the clones land on top of the
            // originals.
            if (pt.IsEmpty)
                pt = new esgPoint(0d, 0d, PointTypes.Vertex);
            Surface.CloneSelectedGraphics(pt.X, pt.Y);
        }

        /// <summary>
        /// Works on the Surface passed in, which hides the tool's own Surface inside this method.
        /// Listeners are told of the geometry change before the redraw and the selection event.
        /// </summary>
        private void DoCLIDeleteSelected(RenderSurface Surface)
        {
            Surface.Layers.DeleteSelected();
            Surface.RaiseGeometriesChanged("Delete", true);
            Surface.RefreshDrawing();
            Surface.RaiseSelectionChanged();
        }
        #endregion
    }
}
