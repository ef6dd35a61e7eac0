/*
 * Interactive tool that draws one line from two clicks or from typed command-line input. Init
 * creates the line from the surface's default properties and adds it to the current layer at once
 * in edit mode. It then either builds the line from a space-separated point pair in the command or
 * prompts for a start point. After the first point, mouse moves drag the end with optional snap,
 * trim and ortho. A second click, a typed end point, or an angle plus distance finishes through
 * EndDraw, and Stop takes the line out again if drawing was not completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SYTAREX;
using SYTAREX.Services;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawLine : esgTool
    {
        /// <summary>
        /// Points placed so far: 0 before the start, 1 while the end follows the mouse, 2 or more
        /// once the end is fixed.
        /// </summary>
        private int intPoints;
        private esgLine theLine;
        double _dblDistance;
        /// <summary>
        /// A value of -1 means no angle has been typed; Init resets it so each new line starts
        /// without one.
        /// </summary>
        float _fltAngle;

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawLine.cur");
        }

        public override void Init(string Command)
        {
            base.Init(Command);

            intPoints = 0;
            _fltAngle = -1;
           
            _blnLeftMouseDown = false;
            Surface.ClearSelection();
            
            // create a new line and assign parameters
            theLine = new esgLine();
            theLine.Copy(Surface.DefaultGraphicProperties);

            // The line is added before any point exists so it shows while being drawn; Stop
            // removes it if the tool ends incomplete.
            Surface.Layers.CurrentLayer.Add(theLine); // add to drawing
            theLine.InEdit = true; // flick a switch that appends any drawn lines to this geometry
            
            // if command contains points.  Process and get out
            if (ProcessDrawCommand(Command, true))
                return;
            
            // Reached when the command has no space or its start point did not parse.
            Surface.RaisePrompt("Select the start point of the line.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }

        public override void Stop()
        {
            // An unfinished line is taken back out of the layer so no half-drawn geometry is left
            // in the drawing.
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1) //start has been called but we don't have an end point           
            {
                esgPoint newEndPoint;
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && _fltAngle < 0)
                    newEndPoint = e.World; // we don't want to snap if we're trying to trim a line.
                else
                    newEndPoint = e.Snap; // we want to snap if we're not trying to trim a line.

                // snap to the angle we should be 
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    newEndPoint = Surface.CalcSnapOrtho(theLine.Start, e.World);

                theLine.End = newEndPoint;

                // trim to the closest intersecting geometry when SHIFT is held
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    esgPoint trimmedEndPoint;
                    // The trim uses the untrimmed end as reference; with no hit the end stays
                    // where the cursor put it.
                    if (theLine.IntersectClosest(Surface.Layers.Graphics, newEndPoint, out trimmedEndPoint))
                    {
                        theLine.End = trimmedEndPoint;
                    }
                }
                Surface.ToolTipText(theLine.Readout(Surface));
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }

        private void AddPoint(ToolEventArgs e)
        {
            // Used for real clicks and typed absolute start points. The first call puts both ends
            // on the snapped point, giving a zero-length line until the mouse moves, and any later
            // call finishes the line.
            intPoints++;
            if (intPoints == 1) //start has been called but we don't have an end point           
            {
                theLine.Start = e.Snap;
                theLine.End   = e.Snap;
                Surface.RaisePrompt("Select the end point of the line.  Hold SHIFT for auto trim.  Hold CTRL for ortho.");
                Surface.CLIPrompt("Angle", "");
            }
            else
                EndDraw();
        }

        public override void EndDraw()
        {
            // With zero or one point the line is discarded through Stop, and Finalize gets true
            // only when nothing was placed. With two or more, the line is kept, selected and
            // reported as added geometry.
            if (intPoints == 0)
            {
                Stop();
                this.Finalize(true);
            }
            else if (intPoints == 1)
            {
                Stop();
                this.Finalize(false);
            }
            else
            {
                theLine.Selected = true;
                theLine.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Line", true);
                this.Finalize(false);
            }
        }

        public override esgPoint LastPoint()
        {
            // this gets sent to the constraint extenders
            if (intPoints == 1)
                return theLine.Start;
            else
                return esgPoint.EmptyPoint;

        }

        public override void OnCLICommand(string Command, string Parameter = "")
        {
            // Cancelling keeps the line only if both points were already placed.
            if (Command == "cancel") 
                EndDraw();
            else
            {
                try
                {
                    if (Parameter == "PointStart")
                    {                        
                        // A start entry with a space is treated as a full start-end pair; a single
                        // token is read as an absolute start point and fed to AddPoint like a left
                        // click.
                        if (Command.Contains(" "))
                            ProcessDrawCommand(Command, false);
                        else
                        {
                            esgPoint p = CLIProcessPointComand(Command, PointPlacementTypes.Absolute);
                            if (!p.IsEmpty)
                                AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, p, p));
                        }
                    }
                    else if (Parameter == "Angle")
                    {
                        // At the angle prompt, a point entry becomes the end relative to the start
                        // and finishes the line; a number sets an angle constraint and asks for a
                        // distance.
                        if (CLIIsPointParameter(Command))
                        {
                            theLine.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            intPoints++;
                            EndDraw();
                        }
                        else
                        {
                            _fltAngle = SafeDataCaster.ToFloat(Command);
                            this.SetAngleConstraint(_fltAngle);
                            Surface.CLIPrompt("Distance", "");
                        }
                    }
                    else if (Parameter == "Distance")
                    {
                        if (CLIIsPointParameter(Command))
                        {
                            theLine.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            intPoints++;
                            EndDraw();
                        }
                        else
                        {
                            // The distance is converted to base units and projected from Start at
                            // the typed angle. For example, angle 90 and distance 10 put End 10
                            // base units from Start along 90 degrees.
                            _dblDistance = ConvertToBaseUnit(SafeDataCaster.ToDouble(Command));
                            theLine.End = theLine.Start.Project(_dblDistance, _fltAngle);
                            intPoints++;
                            EndDraw();
                        }
                    }
                }
                catch (Exception ex)
                { // do nothing
                }
            }
        }

        /// <summary>
        /// Expects "start end" separated by a space, both read as relative points. If only the
        /// start parses, intPoints stays at 1 and drawing continues with the mouse. When both
        /// parse, the line is finalized with the Cancel flag, selected and reported, and true is
        /// returned.
        /// </summary>
        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                string[] arguments;
                arguments = Command.ParseOnSpace();
                theLine.Start = CLIProcessPointComand(arguments[0], PointPlacementTypes.Relative);
                if (!theLine.Start.IsEmpty)
                {
                    intPoints = 1;
                    theLine.End = CLIProcessPointComand(arguments[1], PointPlacementTypes.Relative);
                    if (!theLine.End.IsEmpty)
                    {
                        this.Finalize(Cancel);

                        // on successful create
                        theLine.Selected = true;
                        theLine.InEdit = false;
                        Surface.RaiseGeometriesChanged("Add Line", true);

                        return true;
                    }
                }
            }
            return false;
        }

    }
}
