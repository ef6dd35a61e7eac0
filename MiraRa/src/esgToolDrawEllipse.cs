/*
 * Tool that draws an ellipse from a start point and an end point. The points can come from mouse
 * clicks, from command-line prompts, or from both points typed at once. Init adds the ellipse to
 * the current layer in edit mode so it previews, then tries the command text as a full two-point
 * draw before prompting for the start. intPoints counts the placed points: AddPoint and the
 * end-point command advance it, OnMouseMove previews the end while it is 1, and EndDraw keeps or
 * removes the ellipse according to its value. The ptStart field holds the start for the end-point
 * command.
 */
using System;
using System.Windows.Forms;
using SYTAREX.Services;

namespace MiraRa
{
    class esgToolDrawEllipse : esgTool
    {
        private int intPoints;
        private esgEllipse theEllipse;
        /// <summary>
        /// Set by AddPoint and read by the end-point command, which builds the ellipse from it.
        /// </summary>
        private esgPoint ptStart;

        #region "Cursors"

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawEllipse.cur");
        }

        #endregion

        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();

            intPoints = 0;

            _blnLeftMouseDown = false;

            theEllipse = new esgEllipse();
            theEllipse.Copy(Surface.DefaultGraphicProperties);
            theEllipse.InEdit = true;

            Surface.Layers.CurrentLayer.Add(theEllipse);

            // A command that carries both points finishes the ellipse here, passing true to
            // Finalize, and skips the prompts.
            if (ProcessDrawCommand(Command, true))
            {
                return;
            }

            Surface.RaisePrompt("Select the start point of the ellipse.");
            Surface.CLIPrompt("Starting Point", $"{nameof(PointStart)}");
        }

        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theEllipse);
                theEllipse = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // Between the two points, the end follows the snapped cursor and its readout
                // appears as a tooltip.
                theEllipse.End = e.Snap;
                Surface.ToolTipText(theEllipse.Readout(Surface));
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);


        }

        private void AddPoint(ToolEventArgs e)
        {
            intPoints += 1;

            // The first point stores the start and switches both prompts to the end. Any later
            // point ends the drawing.
            if (intPoints == 1)
            {
                ptStart = e.Snap;

                theEllipse.Start = ptStart;

                Surface.RaisePrompt("Select the end point of the ellipse.");
                Surface.CLIPrompt("Ending Point", $"{nameof(PointEnd)}");
            }
            else
            {
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With no point, the ellipse is removed and Finalize gets true. With one point, it is
            // removed and Finalize gets false. With two points it is kept, selected and reported
            // as added.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
                return;
            }

            if (intPoints == 1)
            {
                Stop();
                Finalize(false);
                return;
            }

            theEllipse.Selected = true;
            theEllipse.InEdit = false;

            Surface.RaiseGeometriesChanged("Add Ellipse", true);
            Finalize(false);
        }

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theEllipse.Start;
            }
            else
                return esgPoint.EmptyPoint;
        }

        /// <summary>
        /// This will set the ellipse graphic with a specific command from the CLI text box
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="Parameter"></param>
        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
                return;
            }

            // Any exception from reading or building the points is swallowed, and the tool keeps
            // its current state.
            try
            {

                // For the start prompt, text containing a space is treated as both points at once.
                // A single point is fed to AddPoint as a synthetic left click, and an empty result
                // is ignored.
                if (Parameter == nameof(PointStart))
                {
                    if (Command.Contains(" "))
                    //if the user typed in the arguements then process them as a whole draw instead of using the prompts
                    {

                        ProcessDrawCommand(Command, false);

                    }
                    else
                    {
                        var ptStart = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        if (!ptStart.IsEmpty)
                        {
                            AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, ptStart, ptStart));
                        }
                    }

                }

                else if (Parameter == nameof(PointEnd) && (CLIIsPointParameter(Command)))
                {
                    // The end is combined with the start saved by AddPoint, and intPoints moves to
                    // 2 so that EndDraw keeps the ellipse.
                    var ptEnd = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                    theEllipse.ConstructEllipse(ptStart, ptEnd);
                    intPoints += 1;
                    EndDraw();

                }

            }
            catch (Exception)
            {
            }
        }

        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                // The command is split on spaces. The first token is read as the start and the
                // second as the end, both as relative placements.
                var p = Command.ParseOnSpace();
                theEllipse.Start = CLIProcessPointComand(p[0], PointPlacementTypes.Relative);
                if (!theEllipse.Start.IsEmpty)
                {
                    // The count becomes 1 once the start is valid. If the end then reads as empty,
                    // the count stays 1 and false is returned.
                    intPoints = 1;

                    theEllipse.End = CLIProcessPointComand(p[1], PointPlacementTypes.Relative);
                    
                    if (!theEllipse.End.IsEmpty)
                    {
                        // End was read relative to the start point, so it needs no further offset.
                        theEllipse.ConstructEllipse(theEllipse.Start, theEllipse.End);

                        Finalize(Cancel);

                        theEllipse.Selected = true;
                        theEllipse.InEdit = false;

                        Surface.RaiseGeometriesChanged("Add Ellipse", true);

                        return true;


                    }
                }
            }
            return false;
        }


    }
}
