/*
 * Drives interactive drawing of a polyline dimension, from mouse clicks, keys or command-line
 * entries, into an esgPolyDimension placed on the current layer in edit mode. Its Points list
 * always ends with a trailing point that follows the cursor or the next typed point, while the
 * points before it are fixed vertices. EndDraw drops that trailing point and then either commits
 * the shape or discards it through Stop. Stop removes the shape unless _blnComplete is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SYTAREX.UI;


namespace MiraRa
{
    class esgToolDrawPolyDimension : esgTool
    {
        internal esgPolyDimension theLine;


        public override Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawDimPoly.cur");
        }


        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();

            // The shape is added to the layer at once so it can be drawn while it is being built.
            theLine = new esgPolyDimension();
            theLine.Copy(Surface.DefaultGraphicProperties);

            theLine.LineStyle = new System.Drawing.Pen(Color.Green);
            theLine.TextScale = 1.75f;

            theLine.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theLine);

            Surface.RaisePrompt("Select the first point of the linear dimenstion.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }


        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }


        public override void OnMouseMove(ToolEventArgs e)
        {
            // With two or more points, only the trailing point moves, and the tooltip shows the
            // segment count and the last segment's length and angle, rounded to one decimal.
            if (theLine.Points.Count > 1)
            {
                theLine.Points[theLine.Points.Count - 1] = e.Snap;
                Surface.ToolTipText(string.Format("{0}:   {1}mm   {2:0.0}°", theLine.NumSegments, Math.Round(theLine.LastSegment().Length, 1), Math.Round(theLine.LastSegment().Angle, 1)));
            }
        }


        protected override void ProcessToolClick(ToolEventArgs e)
        {
            // The first click falls through and adds a second copy of the point, so one click
            // gives [A, A]: a fixed start and a trailing point to drag.
            if (theLine.Points.Count == 0)
            {
                theLine.Points.Add(e.Snap);
                Surface.CLIPrompt("Next Point", "PointNext");
            }

            Surface.RaisePrompt("Select the next point of the polyline dimension. Double click to end.");
            theLine.Points.Add(e.Snap);
        }


        public override void OnKeyDown(KeyEventArgs e)
        {
            Keys k = e.KeyCode;

            if (k == Keys.Back)
            {
                // A list of fewer than three points holds only the start and the trailing point,
                // so backspace becomes Escape and ends the drawing. Otherwise it deletes the last
                // fixed vertex.
                if (theLine.Points.Count < 3)
                    k = Keys.Escape;
                else
                    theLine.Points.RemoveAt(theLine.Points.Count - 2);

                Surface.RefreshDrawing();
            }

            if (k == Keys.Return) EndDraw();
            // Escape also goes through EndDraw, so a shape with two or more vertices is still
            // committed.
            if (k == Keys.Escape) EndDraw();
        }


        public override void OnDoubleClick(EventArgs e)
        {
            EndDraw();
        }


        public override void EndDraw()
        {
            // Drops the trailing point. For example, [A, B, M] becomes [A, B], which is enough to
            // commit.
            if (theLine.Points.Count > 0) theLine.Points.RemoveAt(theLine.Points.Count - 1);

            if (theLine.Points.Count <= 0)
            {
                Stop();
                this.Finalize(true);
                return;
            }

            // A single vertex cannot form a segment, so the shape is removed.
            if (theLine.Points.Count < 2)
            {
                Stop();
                this.Finalize(false);
                return;
            }


            theLine.Selected = true;
            theLine.InEdit = false;

            Surface.RaiseGeometriesChanged("Add Polyline Dimension", true);
            this.Finalize(false);
        }


        public override esgPoint LastPoint()
        {
            // Returns the last fixed vertex and skips the trailing point.
            if (theLine.Points.Count > 1)
                return theLine.Points[theLine.Points.Count - 2];
            else
                return esgPoint.EmptyPoint;
        }


        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                this.Stop();
                this.Finalize(true);
                return;
            }

            try
            {
                if (Parameter == "PointStart")
                {
                    esgPoint p1 = this.CLIProcessPointComand(Command, PointPlacementTypes.Relative);

                    if (!p1.IsEmpty)
                    {
                        theLine.Points.Add(p1);
                        // The start point is added twice, in the same way as the first mouse
                        // click.
                        theLine.Points.Add(p1);
                        Surface.CLIPrompt("Next Point", "PointNext");
                    }
                }
                else if (Parameter == "PointNext")
                {
                    if (Command.Length == 0)
                    {
                        this.EndDraw();
                    }
                    else
                    {
                        esgPoint p1 = this.CLIProcessPointComand(Command, PointPlacementTypes.Relative);

                        if (!p1.IsEmpty)
                        {
                            // Fixes the typed point in place of the trailing point, then adds a
                            // new trailing copy of it.
                            theLine.Points[theLine.Points.Count - 1] = p1;
                            theLine.Points.Add(p1);
                            Surface.RefreshDrawing();
                        }
                    }
                }
            }
            catch (Exception) 
            {
                //We dont want to stop the tool if there is an error.
            }
        }
    }
}
