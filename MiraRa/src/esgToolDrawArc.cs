/*
 * Runs the arc drawing tool as a three-step state machine. The first two steps set the start and
 * end points and the third sets the height or radius; each step can come from a mouse click or a
 * typed command. The arc is placed on the current layer as soon as the tool starts, so mouse moves
 * show it while it is drawn. EndDraw keeps it, or Stop removes it if it was never finished. The
 * counter intPoint is shared state: mouse moves, prompts, typed input and EndDraw all branch on
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYTAREX;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// Tool for drawing an arc with.
    /// </summary>
    class esgToolDrawArc : esgTool
    {
        /// <summary>
        /// Counts the steps done so far. 0 means the start point is awaited, 1 the end point, 2 the
        /// height or radius, and 3 means the arc is complete.
        /// </summary>
        internal int intPoint;
        /// <summary>
        /// The arc being built. Init adds it to the current layer, and Stop removes it and sets
        /// this to null when drawing was not completed.
        /// </summary>
        internal esgArc3pt theArc;
        private double _dblDistance;

        /// <summary>
        /// Defines the Cursor displayed drawing the Arc tool over the surface.
        /// </summary>
        public override Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawArc.cur");
        }

        /// <summary>
        /// Initialize the drawing element based on the RenderSurface default property setting.
        /// </summary>
        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();
            intPoint = 0;
            // A new arc is made and added before any input, so the mouse-move preview has
            // something on the surface to update.
            theArc = new esgArc3pt();

            theArc.Copy (Surface.DefaultGraphicProperties);
            theArc.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theArc);

            // A command that already holds the whole arc is handled at once, and no prompt is
            // raised.
            if (ProcessDrawCommand(Command, true))
                return;

            UpdatePrompt(Surface);
        }//end new

        public override void Stop()
        {
            // An unfinished arc would stay on the layer as a stray shape, so it is taken off here.
            if (!_blnComplete)
            {
                //Could not be finished do to cancel, so remove the record.
                Surface.Layers.CurrentLayer.Remove(theArc);
                theArc = null;
            }
        }

        /// <summary>
        /// Event handles the mouse movment over the RenderSurface.
        /// </summary>
        public override void OnMouseMove(ToolEventArgs e)
        {
            // redraw:
            if (intPoint == 0)
            {
                theArc.Start = e.Snap;
                theArc.End = e.Snap;
                // With zero height and both ends on the cursor, the preview before the first click
                // has no extent.
                theArc.Height = 0;
            }
            if (intPoint == 1)
            {
                theArc.End = e.Snap;
                // Gives the preview a default bulge of a quarter of the chord; for example, ends 8
                // units apart give a height of 2.
                theArc.Height = (esgMath.Distance(theArc.Start, theArc.End) / 4);
            }
            if (intPoint == 2)
            {
                // During the last step the cursor drives handle number 2 of the arc, which sets
                // its curvature.
                theArc.MoveHandleTo(Surface, e.Snap, 2);
            }
        }//end OnMouseMove

        /// <summary>
        /// Event used when pnt received is of type ToolEventArgs, when using the tool this handles left down mouse events.
        /// </summary>
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoint++;
            // The third click completes the arc; earlier clicks only move the prompt on to the
            // next step.
            if (intPoint == 3)
            {
                EndDraw();
            }
            else
                UpdatePrompt(Surface);
        }//end ProcessToolClick

        private void UpdatePrompt(RenderSurface Surface)
        {
            if (intPoint == 0)
            {
                Surface.RaisePrompt("Select the start point of the arc.");
                Surface.CLIPrompt("Starting Point", "PointStart");
            }
            else if (intPoint == 1)
            {
                Surface.RaisePrompt("Select the end point of the arc.");
                Surface.CLIPrompt("Ending Point", "PointEnd");
            }
            else if (intPoint == 2)
            {
                Surface.RaisePrompt("Select the height of the arc.");
                Surface.CLIPrompt("Radius", "Radius");
            }
        }//end UpdatePrompt

        /// <summary>
        /// Method will exit the tool freeing memory and finalizing operations.
        /// </summary>
        public override void EndDraw()
        {
            // At step 0 nothing has been placed, so the tool is finalized as cancelled. At steps 1
            // and 2 the partial arc is removed by Stop, but Finalize gets false.
            if (intPoint == 0)
            {
                Stop();
                Finalize(true);
            }
            else if (intPoint < 3)
            {
                Stop();
                Finalize(false);
            }
            else
            {
                theArc.InEdit = false;
                theArc.Selected = true;
                Surface.RaiseGeometriesChanged("Add Arc");
                Finalize(false);
            }
        }//end EndDraw

        public override esgPoint LastPoint()
        {
            // A point is returned only while the end point is awaited; every other step returns
            // EmptyPoint.
            if (intPoint == 1)
            {
                return theArc.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }

        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
            }
            else
            {
                // Any exception raised while parsing or applying typed input is caught here, so it
                // never leaves this method.
                try
                {
                    // Parameter is the tag given to CLIPrompt in UpdatePrompt, so it names the
                    // step the typed value belongs to.
                    if (Parameter == "PointStart")
                    {
                        esgPoint lastpnt = CLIProcessPointComand(Command);

                        // An empty parse is ignored, so the step and prompt stay the same and the
                        // user can type again.
                        if (!lastpnt.IsEmpty)
                        {
                            theArc.Start = lastpnt;
                            theArc.End = lastpnt;
                            theArc.Height = 0;

                            intPoint = 1;
                            UpdatePrompt(Surface);
                        }

                    }
                    else if (Parameter == "PointEnd")
                    {
                        esgPoint lastpnt = CLIProcessPointComand(Command);

                        if (!lastpnt.IsEmpty)
                        {
                            theArc.End = lastpnt;

                            intPoint = 2;
                            UpdatePrompt(Surface);
                        }
                    }
                    else if (Parameter == "Radius")
                    {
                        // The typed radius is in display units, so it is converted to base units
                        // before it is stored.
                        double radius = ConvertToBaseUnit(Command.ToDouble());
                        theArc.Radius = radius;
                        intPoint = 3;
                        EndDraw();
                    }
                    
                }
                catch (Exception)
                {
                }
            }
        }

        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {

            // Only input with spaces is treated as a full command, for example start, end and
            // radius given as three parts.
            if (Command.Contains(" "))
            {
                String[] CMDS = Command.ParseOnSpace();
                theArc.Start = CLIProcessPointComand(CMDS[0]);

                if (!theArc.Start.IsEmpty)
                {
                    intPoint = 1;

                    theArc.End = CLIProcessPointComand(CMDS[1]);

                    if (!theArc.End.IsEmpty)
                    {
                        intPoint = 2;

                        if (CMDS.Length > 2)
                        {
                            // As at the typed Radius prompt, the value is in display units and is
                            // converted to base units.
                            theArc.Radius = ConvertToBaseUnit(CMDS[2].ToDouble());

                            // Finalize gets the Cancel flag from the caller, and Init passes true.
                            Finalize(Cancel);

                            theArc.Selected = true;
                            theArc.InEdit = false;
                            Surface.RaiseGeometriesChanged("Add Arc");
                            return true;
                        }
                        else
                        {
                            // With only two parts the arc waits for its height at step 2.
                            // Returning false lets Init raise the matching prompt.
                            Surface.RefreshDrawing();
                        }
                    }
                }
            }
            return false;
        }

    }//end class esgToolDrawArc
}
