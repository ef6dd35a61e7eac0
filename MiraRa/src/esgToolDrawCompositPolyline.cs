using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawCompositPolyline : esgTool
    {
        internal esgCompositPolyline theLine;

        /// <summary>
        /// Returns the cursor for CAD like drawing tools.
        /// </summary>
        /// <returns></returns>
        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawPolyline.cur");
        }

        /// <summary>
        /// Initilizes the tool.
        /// </summary>
        /// <param name="Command"></param>
        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            theLine = new esgCompositPolyline();
            theLine.Copy(Surface.DefaultGraphicProperties);
            theLine.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theLine);
            Surface.RaisePrompt("Select the first point of the polyline.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }

        /// <summary>
        /// Stops the tool and removes any drawing that was incomplete.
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
        /// Handles the mouse move event of the toll.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseMove(ToolEventArgs e)
        {
            // A single point has no segment to stretch, so at least the anchor and the moving
            // point are needed.
            if (theLine.Points.Count > 1)
            {
                esgPoint p;
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    p = e.World;
                else
                    p = e.Snap;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    p = Surface.CalcSnapOrtho(theLine.Points[theLine.Points.Count - 2], e.World);
                // The moving point is also written back into e.Snap, so later handlers see the
                // adjusted position.
                e.Snap = theLine.Points[theLine.Points.Count - 1] = p;
                {
                    esgPoint SplitPoint;
                    // With Shift held, the moving end is trimmed to the closest crossing with
                    // other graphics.
                    if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && theLine.LastSegment().IntersectClosest(Surface.Layers.Graphics, p, out SplitPoint))
                        theLine.LastPoint = SplitPoint;
                    Surface.ToolTipText(string.Format("{0}:   {1}   {2:0.0}°", theLine.NumSegments, ((IFormatReadout)Surface).FormatDistance(Math.Round(theLine.LastSegment().Length, 1)), Math.Round(theLine.LastSegment().Angle, 1)));
                }
            }
        }

        /// <summary>
        /// Handle the mouse click event os the tool
        /// </summary>
        /// <param name="e"></param>
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            if (theLine.Points.Count == 0)
            {
                // The first click adds the anchor, and the Add below then adds the moving end
                // point.
                theLine.Points.Add(e.Snap);
                Surface.CLIPrompt("Next Point", "PointNext");
            }
            Surface.RaisePrompt("Select the next point of the polyline.  Double click to end.  Hold SHIFT for auto trim.  Hold CTRL for ortho.");
            theLine.Points.Add(e.Snap);


        }

        #endregion

        /// <summary>
        /// Handle key down events
        /// </summary>
        /// <param name="e"></param>
        public override void OnKeyDown(KeyEventArgs e)
        {
            Keys _key = e.KeyCode;
            if (_key == Keys.Back)
            {
                // With only the anchor and the moving point left, Backspace cancels the tool.
                if (theLine.Points.Count < 3)
                    _key = Keys.Escape;
                else
                    theLine.Points.RemoveAt(theLine.Points.Count - 2);
                Surface.RefreshDrawing();
            }
            else if (_key == Keys.Return)
                EndDraw();

            if (_key == Keys.Escape) 
            EndDraw();

        }

        /// <summary>
        /// Handle double clicked event of the tool.
        /// </summary>
        /// <param name="e"></param>
        public override void OnDoubleClick(EventArgs e)
        {
            EndDraw();
        }

        /// <summary>
        /// Ends that tool and finishes the drawing.
        /// </summary>
        public override void EndDraw()
        {
            // Drops the moving end point so only clicked points remain.
            if (theLine.Points.Count > 0)
                theLine.Points.RemoveAt(theLine.Points.Count - 1);
            if (theLine.Points.Count <= 0)
            {
                Stop();
                Finalize(true);
            }
            else if (theLine.Points.Count < 2)
            {
                Stop();
                Finalize(false);
                return;
            }
            else
            {
                theLine.Selected = true;
                theLine.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Polyline", true);
                Finalize(false);
            }
        }

        /// <summary>
        /// Returns the last placed point in the tools drawing.
        /// </summary>
        /// <returns></returns>
        public override esgPoint LastPoint()
        {
            if (theLine.Points.Count > 1)
                return theLine.Points[theLine.Points.Count - 2];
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
                        theLine.Points.Add(p);
                        theLine.Points.Add(p);
                        Surface.CLIPrompt("Next Point", "PointNext");
                    }
                }
                else if (Parameter == "PointNext")
                {
                    //Finish Polyline
                    if (Command.Length == 0)
                    {
                        EndDraw();
                    }
                    else
                    {
                        esgPoint p = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        if (!p.IsEmpty)
                        {
                            // The typed point fixes the current moving point, and a copy is added
                            // as the new moving end.
                            theLine.Points[theLine.Points.Count - 1] = p;
                            theLine.Points.Add(p);
                            Surface.RefreshDrawing();
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
