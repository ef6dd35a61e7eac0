/*
 * Lets the user place a ruler line by mouse clicks or by typed command-line input. The line is
 * created and added to the current layer as soon as the tool starts. Progress is tracked in
 * intPoints: 0 before the start point, 1 while the end follows the mouse, and 2 once the line is
 * committed. Typed input can give both points at once, a start point, or an angle followed by a
 * distance. EndDraw uses the point count to decide whether to commit or remove the line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ThirdPartyMatrix;
using SYTAREX.Services;
using SYTAREX;


namespace MiraRa
{
    class esgToolDrawRulerLine : esgTool
    {

        private int intPoints;
        private esgRulerLine theLine;
        double _dblDistance;
        float _fltAngle;

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawLine.cur");
        }

        /// <summary>
        /// The in-edit line is added to the layer before any prompt, so the mouse-move preview has
        /// something to show. A command holding both points finishes the tool at once, without
        /// prompting.
        /// </summary>
        public override void Init(string Command)
        {
            base.Init(Command);


            intPoints = 0;
            _fltAngle = -1;

            _blnLeftMouseDown = false;

            Surface.ClearSelection();

            theLine = new esgRulerLine();
            theLine.Copy(Surface.DefaultGraphicProperties);

            Surface.Layers.CurrentLayer.Add(theLine);
            theLine.InEdit = true;


            if (ProcessDrawCommand(Command, true)) return;

            Surface.RaisePrompt("Select the start point of the line.");
            Surface.CLIPrompt("Starting Point", "PointStart");

        }

        /// <summary>
        /// Removes the unfinished line from the layer unless the drawing was completed.
        /// </summary>
        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }

        /// <summary>
        /// Holding Shift before any angle is typed makes the end follow the raw world point instead
        /// of the snapped one, and Ctrl replaces it with an orthogonal point from the start. With
        /// Shift, the end is then pulled back to the closest intersection with other graphics, if
        /// there is one.
        /// </summary>
        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                esgPoint mLoc;

                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && _fltAngle < 0)
                    mLoc = e.World;
                else
                    mLoc = e.Snap;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    mLoc = Surface.CalcSnapOrtho(theLine.Start, e.World);

                }
                theLine.End = mLoc;
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    esgPoint trimmedEnd;
                    if (theLine.IntersectClosest(Surface.Layers.Graphics, mLoc, out trimmedEnd))
                    {
                        theLine.End = trimmedEnd;
                    }
                }

                Surface.ToolTipText(theLine.Readout(Surface));
            }

        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }

        /// <summary>
        /// The first point sets both ends, so the preview starts as a zero-length line; any later
        /// point commits.
        /// </summary>
        private void AddPoint(ToolEventArgs e)
        {
            intPoints = intPoints + 1;
            if (intPoints == 1)
            {
                theLine.Start = e.Snap;
                theLine.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the line.  Hold SHIFT for auto trim.  Hold CTRL for ortho.");
                Surface.CLIPrompt("Angle", "");
            }
            else
            {
                EndDraw();
            }
        }

        /// <summary>
        /// With no points placed, the tool finishes as cancelled. With only a start point, the line
        /// is removed and the tool finishes. With both points, the line is selected, leaves edit
        /// mode and a geometry change is raised.
        /// </summary>
        public override void EndDraw()
        {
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
                Surface.RaiseGeometriesChanged("Add Line", true);
                Finalize(false);
            }

        }

        /// <summary>
        /// Reports the start point only while the end is still being placed, and an empty point
        /// otherwise.
        /// </summary>
        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
					return theLine.Start;
            return esgPoint.EmptyPoint;
        }

        /// <summary>
        /// Parameter names the prompt being answered. Any exception thrown while handling the input
        /// is caught and ignored, which leaves the tool at its current step.
        /// </summary>
        public override void OnCLICommand(string Command, string Parameter="")
        {

            if (Command == "cancel")
            {
                EndDraw();
            }
            else
            {


                try
                {


                    // A start entry containing a space is treated as two points; otherwise it is
                    // read as one absolute point and handled like a click.
                    if (Parameter == "PointStart")
                    {
                        if (Command.Contains(" "))  ProcessDrawCommand(Command,false);
                        else
                        {
                            esgPoint newEndPoint = CLIProcessPointComand(Command, PointPlacementTypes.Absolute);
                            if (!newEndPoint.IsEmpty)
                            {
                                AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, newEndPoint, newEndPoint));
                            }
                        }
                    }
                    else
                        if (Parameter == "Distance")
                    {
                        // A point entered here becomes the end as relative input; a number is a
                        // length projected from the start along the angle given at the previous
                        // prompt.
                        if (CLIIsPointParameter(Command))
                        {
                            theLine.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            intPoints++;
                            EndDraw();
                        }
                        else
                        {
                            _dblDistance = ConvertToBaseUnit(SafeDataCaster.ToDouble(Command, 0));                        
                            theLine.End = theLine.Start.Project(_dblDistance, (double) _fltAngle, PointTypes.Vertex);                        
                            intPoints = intPoints + 1;
                            EndDraw();
                        }
                    }
                    else if (Parameter == "Angle")
                    {
                        if (CLIIsPointParameter(Command))

                        {
                            theLine.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            intPoints++;
                            EndDraw();
                          
                        }
                        else
                        {
                            // Stores the angle and constrains later input to it, then asks for a
                            // distance.
                            _fltAngle = SafeDataCaster.ToFloat(Command, 0);
                            SetAngleConstraint(_fltAngle);
                            Surface.CLIPrompt("Distance", "");
                        }
                    }
                }
                catch (Exception)
                {
                }

            }
        }
        /// <summary>
        /// Expects two space-separated point entries. If the end point cannot be read, the count
        /// goes back to 0, but the start point already written to the line stays.
        /// </summary>
        protected override bool ProcessDrawCommand(string Command, bool Cancel = false) {
            if (Command.Contains(" "))
            {
                string[] cmdAry = Command.ParseOnSpace();
                theLine.Start = CLIProcessPointComand(cmdAry[0], PointPlacementTypes.Relative);
                if (!theLine.Start.IsEmpty)
                {
                    intPoints = 1;
                    theLine.End = CLIProcessPointComand(cmdAry[1], PointPlacementTypes.Relative);
                    if (!theLine.End.IsEmpty)
                    {
                        // Finalize runs before the line is selected and the change is raised.
                        Finalize(Cancel);
                        theLine.Selected = true;
                        theLine.InEdit = false;
                        Surface.RaiseGeometriesChanged("Add Line", true);
                        return true;
                    }
                    intPoints = 0;
                }

            }
            return false;
        }
    }
}
