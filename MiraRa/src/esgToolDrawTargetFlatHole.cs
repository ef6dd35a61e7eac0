/*
 * Places a flat-hole target from a start point and an orientation end point, taken from two mouse
 * clicks or from typed command-line values. Init creates the target, adds it to the current layer
 * in edit mode and tries a one-line start-and-end command first. After that, intPoints counts the
 * placed points and steers mouse moves, clicks and EndDraw. With one point placed, the end follows
 * the mouse. A second point commits the target, while ending earlier removes it from the layer.
 */
using System;
using System.Windows.Forms;
using SYTAREX;
using SYTAREX.Services;

namespace MiraRa
{
    class esgToolDrawTargetFlatHole : esgTool
	{
		/// <summary>
		/// Points placed so far: 0 before the start, 1 while the end follows the cursor, 2 or more
		/// once the end is fixed.
		/// </summary>
		int intPoints;
		esgTargetFlatHole theLine;
        /// <summary>
        /// Distance typed at the distance prompt, in base units, kept until the angle entry uses
        /// it.
        /// </summary>
        double _dblDistance;

        public override Cursor ToolCursor()
		{
            return new Cursor(this.GetType(), "Cursors.curDrawLine.cur");
		}

        public override void Init(string Command)
		{
            base.Init(Command);
			intPoints = 0;
			_blnLeftMouseDown = false;
            Surface.ClearSelection();
			theLine = new esgTargetFlatHole();
            theLine.Copy(Surface.DefaultGraphicProperties);
            // The target joins the layer at once so it is drawn as a preview while placing, and
            // Stop removes it again if drawing is not completed. With Cancel true, a full
            // start-and-end command below finalises the tool immediately and the prompts are
            // skipped.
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
                // Handle 2 is the end point, so the orientation follows the snapped cursor.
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
				// Start and End begin as the same point, which Draw skips while InEdit, so nothing
				// shows until the cursor moves.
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
			// No start point cancels the tool; a start alone removes the half-drawn target; both
			// points select it, leave edit mode and report an "Add Target" change.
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
            // Cancel goes through EndDraw, so a target with both points placed is still committed
            // rather than removed.
            if (Command == "cancel")
            {
                EndDraw();
                return;
            }

            // Exceptions from parsing are caught and dropped below, so a bad entry leaves the tool
            // in whatever state it had reached.
            try
            {
                //START POINT
                if (Parameter == "PointStart")
                {
                    // A space means start and end were typed together, and ProcessDrawCommand
                    // handles both.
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
						// A point entry here is read relative, fixing End and committing at once;
						// a plain number is instead a distance that waits for an angle.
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
					// End lies _dblDistance from Start at the typed angle in degrees: distance 20
					// with angle 90 puts End 20 units from Start in the 90° direction.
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
                // Both tokens are read as relative points. Once the start parses, intPoints
                // becomes 1, so if the end then fails the tool carries on as after a first click,
                // with the end following the cursor.
                theLine.Start = CLIProcessPointComand(parms[0], PointPlacementTypes.Relative);
                if (!theLine.Start.IsEmpty)
                {
                    intPoints = 1;
                    theLine.End = CLIProcessPointComand(parms[1], PointPlacementTypes.Relative);
                    if (!theLine.End.IsEmpty)
                    {
                        // Finalize runs before the target is selected and leaves edit mode;
                        // returning true tells Init to skip its prompts.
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
