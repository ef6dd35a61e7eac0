/*
 * Previews and applies a trim on lines and polylines while the cursor hovers. On every mouse move
 * it finds the topmost line or polyline under the cursor and picks the end nearer the cursor. It
 * then finds the intersection with visible geometry closest to that end and draws the part to be
 * removed as a red dashed overlay. The target, trim point and mode are kept in fields until a
 * double-click applies them, and each move resets them first. Escape finalizes as cancelled, and
 * EndDraw clears the target and the overlay.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolTrim : esgTool
    {
        private esgLine _trimLine;
        private esgPolyline _trimPoly;

        private esgPoint _trimPoint;
        private TrimModes _trimMode;


        //--------------------------------------------------
        #region -  Required overridables  -

        public override Cursor ToolCursor()
        {
            try
            {
                return new Cursor(GetType(), "Cursors.curToolTrim.cur");
            } catch { }

            return Cursors.Default;
        }

        public override void Stop()
        {
            // Stop only clears the preview overlay and leaves the geometry unchanged.
            Surface.Layers.OverlayLayer.Clear();
        }

        public override esgPoint LastPoint()
        {
            return esgPoint.EmptyPoint;
        }

        #endregion
        //--------------------------------------------------

        public override void OnMouseMove(ToolEventArgs e)
        {
            // Determine what (if any) lines or polyline we are over
            esgGraphic target = null;
            // Only lines and polylines count, and the first one whose interactive region holds the
            // cursor wins.
            foreach (esgGraphic g in Surface.Layers.TopDown(Surface))
            {
                if (!(g is esgPolyline) && !(g is esgLine))
                {
                    continue;
                }

                if (g.PointInInteractiveRegion(e.View, Surface))
                {
                    target = g;
                    break;
                }
            }

            // The target is reset on every move, so a double-click after leaving the geometry
            // changes no shape.
            _trimLine = null;
            _trimPoly = null;
            Surface.Layers.OverlayLayer.Clear();
            if (target != null)
            {
                if (target is esgLine)
                {
                    TrimLine((esgLine) target, e);
                }
                else if (target is esgPolyline)
                {
                    TrimPoly((esgPolyline) target, e);
                }
            }

            // The view is redrawn only when a preview was added.
            if (Surface.Layers.OverlayLayer.Count > 0)
            {
                Surface.RefreshDrawing();
            }
        }

        private void TrimLine(esgLine line, ToolEventArgs e)
        {
            esgPoint pt;
            // A tolerance of 1 is used. If the cursor is not near the line, no trim is offered.
            if (!line.SnapNearest(e.World, 1, out pt))
            {
                return;
            }

            // Determine which end of line is closest to the snap point
            // If so we are trimming the start to end, otherwise the end to the new point
            esgPoint otherPoint;
            // The nearer end is trimmed, and a tie goes to the end. For example, on a line from x
            // 0 to x 10 with the snap at 3, the start is 3 away and the end 7, so the start is
            // trimmed.
            if (line.Start.Distance(pt) < line.End.Distance(pt))
            {
                _trimMode = TrimModes.TrimStart;
                otherPoint = line.Start;
            }
            else
            {
                _trimMode = TrimModes.TrimEnd;
                otherPoint = line.End;
            }

            // Find a point where this line intersects with another line or polyline
            var tempSource = new esgLayer("");
            foreach (esgLayer layer in Surface.Layers)
            {
                if (!layer.Visible)
                {
                    continue;
                }

                foreach (esgGraphic gg in layer)
                {
                    tempSource.Add(gg);
                }
            }

            // The intersection closest to the chosen end becomes _trimPoint. If there is none,
            // _trimLine stays null and nothing is drawn.
            if (!line.IntersectClosest(tempSource, otherPoint, out _trimPoint))
            {
                return;
            }

            // Draw a temporary line to represent the trim
            var l = new esgLine(otherPoint, _trimPoint);
            l.LineStyle.DashStyle = DashStyle.Dash;
            l.LineStyle.Width = 2;
            l.LineColor = Color.Red;
            Surface.Layers.OverlayLayer.Add(l);

            _trimLine = line;
        }

        private void TrimPoly(esgPolyline poly, ToolEventArgs e)
        {
            esgPoint pt = esgPoint.EmptyPoint;
            int iIndex = -1;

            // The first segment within 0.5 of the cursor is chosen.
            for (int idx = 0; idx < poly.NumSegments; idx++)
            {
                if (!poly.Segment(idx).SnapNearest(e.World, 0.5, out pt))
                {
                    continue;
                }

                iIndex = idx;
                break;
            }

            if (iIndex < 0)
            {
                return;
            }

            esgLine targetLine = poly.Segment(iIndex);
            // The whole chosen segment is also placed on the overlay.
            Surface.Layers.OverlayLayer.Add(targetLine);

            // Determine which end of line is closest to the snap point
            // If so we are trimming the start to end, otherwise the end to the new point
            esgPoint otherPoint;
            if (targetLine.Start.Distance(pt) < targetLine.End.Distance(pt))
            {
                _trimMode = TrimModes.TrimStart;
                otherPoint = targetLine.Start;
            }
            else
            {
                _trimMode = TrimModes.TrimEnd;
                otherPoint = targetLine.End;
            }

            // Find a point where this line intersects with another line or polyline
            var tempSource = new esgLayer("");
            foreach (esgLayer layer in Surface.Layers)
            {
                if (!layer.Visible)
                {
                    continue;
                }

                foreach (esgGraphic gg in layer)
                {
                    tempSource.Add(gg);
                }
            }

            if (!targetLine.IntersectClosest(tempSource, otherPoint, out _trimPoint))
            {
                return;
            }

            var intermediatePoly = new esgPolyline();
            // The preview holds the vertices on the trimmed side. For example, with four points
            // and segment index 1, TrimEnd shows the trim point plus points 2 and 3, and TrimStart
            // shows points 0 and 1 plus the trim point.
            if (_trimMode == TrimModes.TrimEnd)
            {
                intermediatePoly.Points.Add(_trimPoint);
                for (int idx = iIndex + 1; idx < poly.Points.Count; idx++)
                {
                    intermediatePoly.Points.Add(poly.Points[idx]);
                }
            }
            else
            {
                for (int idx = 0; idx <= iIndex; idx++)
                {
                    intermediatePoly.Points.Add(poly.Points[idx]);
                }
                intermediatePoly.Points.Add(_trimPoint);
            }

            intermediatePoly.LineStyle.DashStyle = DashStyle.Dash;
            intermediatePoly.LineStyle.Width = 2;
            intermediatePoly.LineColor = Color.Red;
            Surface.Layers.OverlayLayer.Add(intermediatePoly);

            // _trimPoly is set last, so it is non-null only when an intersection was found.
            _trimPoly = poly;
        }

        public override void OnDoubleClick(System.EventArgs e)
        {
            if (_trimLine != null)
            {
                if (_trimMode == TrimModes.TrimStart)
                {
                    // For a line, the chosen end moves onto the trim point.
                    _trimLine.Start = _trimPoint;
                }
                else
                {
                    _trimLine.End = _trimPoint;
                }
            }
            else if (_trimPoly != null)
            {
                esgPolyline p1, p2;
                // The polyline is split at the trim point. TrimStart keeps p2 and TrimEnd keeps
                // p1.
                _trimPoly.BreakAtPoint(_trimPoint, out p1, out p2);
                if (_trimMode == TrimModes.TrimStart)
                {
                    _trimPoly.Points = p2.Points;
                }
                else
                {
                    _trimPoly.Points = p1.Points;
                }
            }

            // The change is raised even when there was no target to trim.
            Surface.RaiseGeometriesChanged("Trim Geometry", true);
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Finalize(true);
            }
        }

        /// <summary>
        /// Only the pending target and the overlay are dropped, and no geometry changes.
        /// </summary>
        public override void EndDraw()
        {
            _trimLine = null;
            _trimPoly = null;
            Surface.Layers.OverlayLayer.Clear();
        }

        public override void Init(string Command)
        {
            Surface.CLIPrompt("Select geometry to trim.", "");
            Surface.RaisePrompt("Select geometry to trim.  Double-click to execute trim.");
        }
    }
}
