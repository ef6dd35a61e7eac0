/*
 * Draws a notch target from a start point and an end point that sets its orientation, using mouse
 * clicks or command-line entries. Init adds a fresh esgTargetNotch to the current layer in edit
 * mode, so it previews while being placed. It first accepts a single command carrying both points.
 * intPoints then tracks progress: one point lets the cursor drag the end, and a second point or a
 * typed end commits it. EndDraw with fewer points discards the notch through Stop.
 */
using System;
using System.Windows.Forms;
using SYTAREX;
using SYTAREX.Services;

namespace MiraRa
{
    class esgToolDrawTargetNotch : esgTool
	{
		/// <summary>
		/// Progress counter: 0 before the start point, 1 while the end tracks the cursor, 2 or more
		/// when the end is fixed.
		/// </summary>
		int intPoints;
		esgTargetNotch theLine;
        /// <summary>
        /// Base-unit distance from the distance entry, held for the following angle entry.
        /// </summary>
        double _dblDistance;

        public override System.Windows.Forms.Cursor ToolCursor()
        {
            return new System.Windows.Forms.Cursor(this.GetType(), "Cursors.curDrawLine.cur");
        }

        public override void Init(string Command)
		{
            base.Init(Command);

            intPoints = 0;
			_blnLeftMouseDown = false;
            Surface.ClearSelection();
			theLine = new esgTargetNotch();
            theLine.Copy(Surface.DefaultGraphicProperties);
            // Adding before any point is placed makes the notch visible as a preview. If the tool
            // finishes without completing, Stop takes it back out. A complete start-and-end
            // command passed to Init finishes immediately, and the prompts are not shown.
            Surface.Layers.CurrentLayer.Add(theLine);
			theLine.InEdit = true;

            //COMMAND LINE INTERFACE START POINT
            if (ProcessDrawCommand(Command, true))
                return;

			Surface.RaisePrompt("Select target point.");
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
			if (intPoints == 1)
			{
                // Moving handle 2 drags the end point, turning the notch toward the snapped
                // cursor.
                theLine.MoveHandleTo(Surface, e.Snap, 2);

                //TOOLTIP READOUT
                Surface.ToolTipText(theLine.Readout(Surface));
			}
		}

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }

        private void AddPoint(ToolEventArgs e)
		{
			intPoints++;
            if (intPoints == 1)
            {
				// Equal Start and End keep Draw from showing the notch while in edit until the
				// cursor moves away.
				theLine.Start = e.Snap;
				theLine.End = e.Snap;
                Surface.RaisePrompt("Select the orientation of the target.");
                Surface.CLIPrompt("Distance", "");
            }
            else
                EndDraw();
		}

        public override void EndDraw()
		{
			// Zero points cancels, one point removes the unfinished notch, and two or more select
			// it, end edit mode and raise "Add Target".
			if (intPoints == 0)
			{
				Stop();
                Finalize(true);
            }
            else if (intPoints == 1)
            {
                Stop();
                Finalize(false);
            }
            else
            {
                theLine.Selected = true;
                theLine.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Target", true);
                Finalize(false);
            }
		}

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
                return theLine.Start;
            else
                return esgPoint.EmptyPoint;
        }

        public override void OnCLICommand(string Command, string Parameter = "")
        {
            // Cancel is routed through EndDraw, which commits the notch when both points are
            // already placed.
            if (Command == "cancel")
            {
                EndDraw();
                return;
            }

            // Any exception during parsing is caught at the end and ignored, leaving the counters
            // and notch as they were at that moment.
            try
            {
                //START POINT
                if (Parameter == "PointStart")
                {
                    // Input containing a space carries both points and is passed to
                    // ProcessDrawCommand; otherwise a single absolute point acts like a left
                    // click.
                    if (Command.Contains(" "))
                        ProcessDrawCommand(Command, false);
                    else
                    {
                        esgPoint point = CLIProcessPointComand(Command, PointPlacementTypes.Absolute);
                        if (!point.IsEmpty)
                            AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, point, point));
                    }
                }
                //DISTANCE
                else if (Parameter == "Distance")
                {
                    if (CLIIsPointParameter(Command))
                    {
                        // A point entry fixes End relative to the prior point and commits; a
                        // number is treated as a distance, and an angle is requested next.
                        theLine.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        intPoints++;
                        EndDraw();
                    }
                    else
                    {
                        _dblDistance = ConvertToBaseUnit(Command.ToDouble(0d));
                        SetDistanceConstraint(_dblDistance);
                        Surface.CLIPrompt("Angle", "");
                    }
                }
                //ANGLE
                else if (Parameter == "Angle")
                {
                    // The end is projected from Start by the stored distance at the typed angle in
                    // degrees, e.g. 15 and 0 give a point 15 units along the 0° direction.
                    theLine.End = theLine.Start.Project(_dblDistance, Command.ToFloat(0f), PointTypes.Vertex);
                    intPoints++;
                    EndDraw();
                }
            }
            catch (Exception) { }
        }

        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                string[] parms = Command.ParseOnSpace();
                // Both parts are read as relative points; after a valid start, intPoints is set to
                // 1, so a failed end leaves the tool dragging the end with the mouse.
                theLine.Start = CLIProcessPointComand(parms[0], PointPlacementTypes.Relative);
                if (!theLine.Start.IsEmpty)
                {
                    intPoints = 1;
                    theLine.End = CLIProcessPointComand(parms[1], PointPlacementTypes.Relative);
                    if (!theLine.End.IsEmpty)
                    {
                        // The tool is finalised with the caller's Cancel value before the notch is
                        // selected and leaves edit mode; true makes Init return early.
                        Finalize(Cancel);
                        theLine.Selected = true;
                        theLine.InEdit = false;
                        Surface.RaiseGeometriesChanged("Add Target", true);
                        return true;
                    }
                }
            }

            return false;
        }
	}
}
