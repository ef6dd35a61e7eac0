using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawCompositPolygon : esgTool
    {
        internal esgCompositPolygon theLine;

        /// <summary>
        /// Returns the cursor for CAD like drawing tools.
        /// </summary>
        /// <returns></returns>
        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawPolygon.cur");
        }

        /// <summary>
        /// Initializes the polygon tool and creates a new polygon
        /// </summary>
        /// <param name="Command"></param>
        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            theLine = new esgCompositPolygon();
            theLine.Copy(Surface.DefaultGraphicProperties);
            theLine.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theLine);
            Surface.RaisePrompt("Select the first point of the polygon.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }


        /// <summary>
        /// Handles the stop events and clearns up any unfinished geometry
        /// </summary>
        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }

        #region Mouse Events

        /// <summary>
        /// Handles the mouse move event of the tool
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseMove(ToolEventArgs e)
        {
            // The polygon keeps its closing point last and the point under the cursor second to
            // last, so there is nothing to move until at least three points exist.
            if (theLine.Points.Count > 2)
            {
                esgPoint p;
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    p = e.World;
                else
                    p = e.Snap;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    p = Surface.CalcSnapOrtho(theLine.Points[theLine.Points.Count-3], e.World);
                theLine.Points[theLine.Points.Count - 2] = p;
                esgPoint splitPoint;
                // With Shift held, the moving point is trimmed to the closest crossing with other
                // graphics.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && theLine.LastSegment().IntersectClosest(Surface.Layers.Graphics, p, out splitPoint))
                {
                    theLine.Points[theLine.Points.Count - 2] = splitPoint;
                }
                if (theLine.Points.Count > 2)
                {
                    esgLine _seg = theLine.Segment(theLine.NumSegments - 2);
                    Surface.ToolTipText(string.Format("{0}:   {1}   {2:0.0}°", theLine.NumSegments, ((IFormatReadout)Surface).FormatDistance(Math.Round(_seg.Length, 1)), Math.Round(_seg.Angle, 1)));
                    
                }
            }
        }

        /// <summary>
        /// Handles the mouse clicked event of the tool
        /// </summary>
        /// <param name="e"></param>
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            if (theLine.Points.Count == 0)
            {
                // The first click sets both the start point and the closing point; the Insert
                // below then adds the moving point in front of the closing point.
                theLine.Points.Add(e.Snap);
                theLine.Points.Add(e.Snap);
                Surface.CLIPrompt("Next Point", "PointNext");
            }

            Surface.RaisePrompt("Select the next point of the polygon.  Double click to end.   Hold SHIFT for auto trim.  Hold CTRL for ortho.");
            // The clicked point is inserted just before the closing point, so the shape always
            // ends back at its start.
            theLine.Points.Insert(theLine.Points.Count - 1, e.Snap);


        }

        #endregion

        /// <summary>
        /// Handles the Key down event
        /// </summary>
        /// <param name="e"></param>
        public override void OnKeyDown(KeyEventArgs e)
        {
            Keys _key = e.KeyCode;
            if (_key == Keys.Back)
            {
                // With fewer than four points there is no fixed corner left to remove, so
                // Backspace cancels the tool.
                if (theLine.Points.Count < 4)
                    _key = Keys.Escape;
                else
                {
                    // Removes the last fixed corner, leaving the moving point and the closing
                    // point in place.
                    theLine.Points.RemoveAt(theLine.Points.Count - 3);
                    Surface.RefreshDrawing();
                }
            }
            else if (_key == Keys.Return)
                EndDraw();

            if (_key == Keys.Escape) EndDraw();

        }

        /// <summary>
        /// Handle de double click event
        /// </summary>
        /// <param name="e"></param>
        public override void OnDoubleClick(EventArgs e)
        {
            EndDraw();
        }

        /// <summary>
        /// Ends the drawing
        /// </summary>
        public override void EndDraw()
        {
            // Drops the moving point so only clicked corners and the closing point remain.
            if (theLine.Points.Count > 1)
                theLine.Points.RemoveAt(theLine.Points.Count - 2);
            if (theLine.Points.Count <= 0)
            {
                Stop();
                Finalize(true);
            }
            else if (theLine.Points.Count < 4)
            {
                Stop();
                Finalize(false);
                return;
            }
            else
            {
                theLine.Selected = true;
                theLine.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Polygon", true);
                Finalize(false);
            }
        }

        /// <summary>
        /// Returns the last point in the tools drawing in case its needed for clipboard paste or something
        /// </summary>
        /// <returns></returns>
        public override esgPoint LastPoint()
        {
            if (theLine != null && theLine.Points.Count > 2)
            {
                // The last placed corner sits before the moving point and the closing point.
                return theLine.Points[theLine.Points.Count - 3];
            }
            return esgPoint.EmptyPoint;
        }

        ///<summary>A Command Line Interface was used to apply tool command.</summary>
        ///<remarks>Command values are specified by the tool itself.</remarks>
        ///<param name="Command">Command thrown by abstract command line.</param>
        ///<param name="Parameter">Parameter tagged by tool when prompt was thrown.</param>
        public override void OnCLICommand(string Command, string Parameter="")
        {
            //Escape out of tool
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
                return;
            }

            try
            {

                if (Parameter == "PointStart")
                {
                    esgPoint p = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                    if (!p.IsEmpty)
                    {
                        // Typed entry adds start, moving and closing points together, as the first
                        // click does.
                        theLine.Points.Add(p);
                        theLine.Points.Add(p);
                        theLine.Points.Add(p);
                        Surface.CLIPrompt("Next Point", "PointNext");
                    }
                }
                else if (Parameter == "PointNext")
                {
                    //Finish Polygon
                    if (Command.Length == 0)
                    {
                        EndDraw();
                    }
                    else
                    {
                        esgPoint p = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        if (!p.IsEmpty)
                        {
                            // A typed point is inserted before the moving and closing points.
                            theLine.Points.Insert(theLine.Points.Count - 2, p);
                            Surface.RefreshDrawing();
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
