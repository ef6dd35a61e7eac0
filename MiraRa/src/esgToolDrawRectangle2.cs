/*
 * Tool that draws a rectangle from a start point and an end point. The points can come from mouse
 * clicks, from command-line prompts, or from both points typed in one command. Init adds the
 * rectangle to the current layer in edit mode and first tries the command as a complete draw.
 * intPoints counts the placed points: AddPoint and the end-point command advance it, OnMouseMove
 * rebuilds the preview while it is 1, and EndDraw keeps or removes the rectangle. ptStart holds
 * the clicked or typed start for the preview and for the end-point command.
 */
using System;
using System.Windows.Forms;
using SYTAREX.Services;

namespace MiraRa
{
    class esgToolDrawRectangle2 : esgTool
    {
        private int intPoints;
        private esgRectangle2 theRectangle;
        /// <summary>
        /// Set by AddPoint, then used by every preview and by the end-point command.
        /// </summary>
        private esgPoint ptStart;

        #region "Cursors"

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawRectangle.cur");
        }

        #endregion

        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();

            intPoints = 0;

            _blnLeftMouseDown = false;

            theRectangle = new esgRectangle2();
            theRectangle.Copy(Surface.DefaultGraphicProperties);
            theRectangle.InEdit = true;

            Surface.Layers.CurrentLayer.Add(theRectangle);

            // A command that carries both points builds the rectangle at once with true passed to
            // Finalize, and no prompt is shown.
            if (ProcessDrawCommand(Command, true))
            {
                return;
            }

            Surface.RaisePrompt("Select the start point of the rectangle.");
            Surface.CLIPrompt("Starting Point", $"{nameof(PointStart)}");
        }

        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theRectangle);
                theRectangle = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // The whole rectangle is rebuilt from the stored start and the snapped cursor on
                // each move, and its readout is shown as a tooltip.
                theRectangle.ConstructRectangle(ptStart, e.Snap, 0);
                Surface.ToolTipText(theRectangle.Readout(Surface));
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

                theRectangle.Start = ptStart;

                Surface.RaisePrompt("Select the end point of the rectangle.");
                Surface.CLIPrompt("Ending Point", $"{nameof(PointEnd)}");


            }

            else
            {

                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With no point, the rectangle is removed and Finalize gets true. With one point, it
            // is removed and Finalize gets false. With two points it is kept, selected and
            // reported as added.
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

            theRectangle.Selected = true;
            theRectangle.InEdit = false;

            Surface.RaiseGeometriesChanged("Add Rectangle", true);
            Finalize(false);


        }

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theRectangle.Start;
            }
            else
                return esgPoint.EmptyPoint;
        }

        /// <summary>
        /// This will set the rectangle graphic with a specific command from the CLI text box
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

            // Exceptions from reading or building the points are swallowed, and the tool keeps its
            // current state.
            try
            {
                // For the start prompt, text containing a space is handled as both points. A
                // single point enters through AddPoint as a synthetic left click, and an empty
                // result is ignored.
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
                    var ptEnd = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                    // The end is joined with the start saved by AddPoint, and the count moves to 2
                    // so that EndDraw keeps the rectangle.
                    theRectangle.ConstructRectangle(ptStart, ptEnd, 0);
                    intPoints += 1;
                    EndDraw();

                }

            }
            catch (Exception)
            {
            }
        }


        protected override bool ProcessDrawCommand( string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                // The first token is read as the start and the second as the end, both as relative
                // placements.
                var p = Command.ParseOnSpace();
                theRectangle.Start = CLIProcessPointComand(p[0], PointPlacementTypes.Relative);
                if (!theRectangle.Start.IsEmpty)
                {
                    // The start counts as a placed point only while the end is being read. The
                    // reset below takes it back when the end is empty.
                    intPoints = 1;

                    theRectangle.End = CLIProcessPointComand(p[1], PointPlacementTypes.Relative);
                    
                    if (!theRectangle.End.IsEmpty)
                    {
                        // End was read relative to the start point, so it needs no further offset.
                        theRectangle.ConstructRectangle(theRectangle.Start, theRectangle.End, 0);

                        Finalize(Cancel);

                        theRectangle.Selected = true;
                        theRectangle.InEdit = false;

                        Surface.RaiseGeometriesChanged("Add Rectangle", true);

                        return true;


                    }
                    // Without an end the start prompt stays, so the start is not counted.
                    intPoints = 0;
                }
            }
            return false;
        }


    }
}
