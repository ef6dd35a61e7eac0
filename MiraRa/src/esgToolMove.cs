/*
 * Moves the selected graphics by a two-point displacement. The first point, from a click or a
 * typed command, sets the reference; the second sets the destination. A green arrow line on the
 * current layer previews the offset while the cursor moves. intPoints counts the points placed and
 * decides what OnMouseMove, EndDraw and LastPoint do. When the second point arrives, the preview
 * is removed, every selected graphic is shifted by End minus Start, and a geometry change is
 * raised. With nothing selected, Init hands control back to the default tool before anything is
 * created.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolMove : esgTool, ISelectSetTool
    {
        int intPoints;
        esgLine theLine;

        //--------------------------------------------------
        #region -  Required overridables  -

        public override Cursor ToolCursor()
        {
            // The cursor is loaded from a resource named relative to this type.
            return new Cursor(GetType(), "Cursors.curDrawLine.cur");
        }

        public override void Init(string Command)
        {
            Surface = Surface; //Make sure we have a surface

            //See if anything is selected
            if (Surface.CountSelected == 0)
            {
                // Returning here skips base.Init and the creation of theLine.
                Surface.StartDefaultTool();
                return;
            }
            Surface.CLIPrompt("", "");
            Surface.AllowSnapSelected = true;
            base.Init(Command);
            //Start drawing
            intPoints = 0;
            _blnLeftMouseDown = false;
            theLine = new esgLine();
            theLine.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Green);
            theLine.LineEndCap = LineCap.Custom;
            // The arrow head scales with the view, so a ScaleFactor of 2 gives a 3.6 by 3.6 cap.
            float w = (float)(Surface.ScaleFactor * 1.8F);
            theLine.LineStyle.CustomEndCap = new AdjustableArrowCap(w, w, false);
            // The preview lives on the current layer, so it must be removed again, either by Stop
            // or by the second point in AddPoint.
            Surface.Layers.CurrentLayer.Add(theLine);
            theLine.InEdit = true;
            Surface.RaisePrompt("Select the move reference point.");
            Surface.CLIPrompt("Reference Point", "PointStart");
        }

        public override void Stop()
        {
            // The preview is discarded only while the tool has not completed. A finished move has
            // already removed it.
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }
        #endregion
        //--------------------------------------------------

        public override void OnMouseMove(ToolEventArgs e)
        {
            // Only between the first and second point does the arrow end follow the snapped cursor
            // and show its readout.
            if (intPoints == 1)
            {
                theLine.End = e.Snap;
                Surface.ToolTipText(theLine.Readout(Surface));
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }

        private void AddPoint(ToolEventArgs e)
        {
            intPoints += 1;
            if (intPoints == 1)
            {
                // Both ends start at the same point, so the arrow has zero length until the mouse
                // moves.
                theLine.Start = e.Snap;
                theLine.End = e.Snap;
                Surface.RaisePrompt("Select point to move reference point to.");
                Surface.CLIPrompt("Move To", "PointEnd");
            }
            else
            {
                // Any second or later point lands here. The preview is taken off the layer before
                // the move so it does not stay in the drawing.
                Surface.Layers.CurrentLayer.Remove(theLine);
                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    // The offset is End minus Start. For example, a start of (1,2) and an end of
                    // (4,6) move each graphic by (3,4). This branch never reads e, so a null
                    // argument is fine.
                    g.Move(theLine.End.X - theLine.Start.X, theLine.End.Y - theLine.Start.Y, Surface);
                }
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With 0 points EndDraw cancels. With 1 point it drops the preview and finalizes
            // without a move. With 2 or more it finalizes and reports the change.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
            }
            else if (intPoints == 1)
            {
                Stop();
                Finalize();
            }
            else
            {
                Finalize();
                Surface.RaiseGeometriesChanged("Move Geometries");
            }
        }

        public override void OnCLICommand(string Command, string Parameter="")
        {
            if (Command=="cancel")
            {
                Stop();
                Finalize(true);   //Cancelled out of tool
            }
            else
            {
                try
                {
                    if (Parameter=="PointStart")
                    {
                        // A start entry that contains a space goes to ProcessDrawCommand instead
                        // of being parsed as one point.
                        if (Command.Contains(" "))
                        {
                            ProcessDrawCommand(Command, false);
                        }
                        else
                        {
                            // The parsed point is wrapped in a synthetic left-button event, so
                            // AddPoint follows the same path as a mouse click.
                            esgPoint p = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            if (!p.IsEmpty)
                            {
                                AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, p, p));
                            }
                        }
                    }
                    else if (Parameter=="PointEnd")
                    {
                        // The destination is parsed relative to the reference point. End is set
                        // directly, and AddPoint(null) then takes the second-point branch, which
                        // uses theLine rather than the event.
                        esgPoint p = CLIProcessPointComand(Command, theLine.Start, PointPlacementTypes.Relative);
                        if (!p.IsEmpty)
                        {
                            theLine.End = p;
                            AddPoint(null);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        public override esgPoint LastPoint()
        {
            // A reference point is offered only while the destination is still awaited. Otherwise
            // the empty point is returned.
            if (intPoints == 1)
            {
                return theLine.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }
    }
}
