/*
 * Runs the two-point command for a zone. Init adds a green-outlined zone in edit mode to the
 * current layer, then either completes it at once from a typed "start end" pair or prompts for the
 * target point. Once the start is set, mouse movement drags End and a second click ends the
 * command. From the command line, the end can also be typed as a point, or as an angle followed by
 * a distance projected from Start. Stop removes the zone while _blnComplete is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYTAREX;
using SYTAREX.Services;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawZone : esgTool
    {
        int intPoints;
        esgZone theZone;
        /// <summary>
        /// Last typed distance, in base units.
        /// </summary>
        double _dblDistance = 0;
        /// <summary>
        /// Typed angle used for the next distance; Init sets it to -1, meaning none has been typed.
        /// </summary>
        float _fltAngle = 0;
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
            theZone = new esgZone();
            theZone.Copy(Surface.DefaultGraphicProperties);
            theZone.InEdit = true;
            theZone.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Green);
            Surface.Layers.CurrentLayer.Add(theZone);
            // A command holding both points finishes the zone here, so no prompt is raised.
            if (ProcessDrawCommand(Command, true))
            {
                return;
            }
            Surface.RaisePrompt("Select the target point of the zone.");
            Surface.CLIPrompt("Target Point", "PointStart");
        }
        public override void Stop()
        {
            if(!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theZone);
                theZone = null;
            }         
        }
        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                esgPoint pt;
                // SHIFT takes the raw, unsnapped cursor only while _fltAngle is negative, which is
                // the state Init leaves.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && _fltAngle < 0)
                {
                    pt = e.World;
                }
                else
                {
                    pt = e.Snap;
                }
                // CTRL wins over SHIFT: the end is snapped orthogonally from Start using the raw
                // cursor point.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    pt = Surface.CalcSnapOrtho(theZone.Start, e.World);
                }
                theZone.End = pt;
                Surface.ToolTipText(theZone.Readout(Surface));
            }
        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }
        void AddPoint(ToolEventArgs e)
        {
            intPoints++;
            if (intPoints == 1)
            {
                // Start and End begin equal, so the preview starts at zero length.
                theZone.Start = e.Snap;
                theZone.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the zone.  Hold SHIFT for auto trim.  Hold CTRL for ortho.");
                Surface.CLIPrompt("Angle", "");
            }
            else
            {
                // Any click after the first ends the command.
                EndDraw();
            }
        }
        public override void EndDraw()
        {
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
            theZone.Selected = true;
            theZone.InEdit = false;
            Surface.RaiseGeometriesChanged("Add Line", true);
            Finalize(false);
        }
        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theZone.Start;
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
                // Cancel goes through EndDraw, which discards the zone when fewer than two steps
                // are done.
                EndDraw();
                return;
            }
            try
            {
                if (Parameter == "PointStart")
                {
                    // A space marks a "start end" pair, which ProcessDrawCommand handles in one
                    // go.
                    if (Command.Contains(" "))
                    {
                        ProcessDrawCommand(Command, false);
                        return;
                    }
                    else
                    {
                        esgPoint ptUserPoint = CLIProcessPointComand(Command, PointPlacementTypes.Absolute);
                        if (!ptUserPoint.IsEmpty)
                        {
                            // A typed point takes the same path as a left click at that world
                            // position.
                            AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, ptUserPoint, ptUserPoint));
                        }
                    }
                }
                if (Parameter == "Distance")
                {
                    if (CLIIsPointParameter(Command))
                    {
                        theZone.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        intPoints++;
                        EndDraw();
                    }
                    else
                    {
                        _dblDistance = ConvertToBaseUnit(SafeDataCaster.ToDouble(Command));
                        // End is projected from Start along the typed angle: angle 90 and distance
                        // 10 put End 10 base units from Start in direction 90.
                        theZone.End = theZone.Start.Project(_dblDistance, _fltAngle, PointTypes.Vertex);
                        intPoints++;
                        EndDraw();
                    }
                   
                }
                if (Parameter == "Angle")
                {
                    if (CLIIsPointParameter(Command))
                    {
                        theZone.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        intPoints++;
                        EndDraw();
                    }
                    else
                    {
                        _fltAngle = SafeDataCaster.ToFloat(Command);
                        // The angle constraint is applied, and the command line moves on to the
                        // distance.
                        SetAngleConstraint(_fltAngle);
                        Surface.CLIPrompt("Distance", "");
                    }

                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Splits on spaces and reads the first two tokens as relative points. It returns true only
        /// when both parse, after finalizing with Cancel and selecting the zone. If the start
        /// parses but the end does not, intPoints stays at 1 and false is returned.
        /// </summary>
        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                string[] strCmds = Command.ParseOnSpace();
                theZone.Start = CLIProcessPointComand(strCmds[0], PointPlacementTypes.Relative);
                if (!theZone.Start.IsEmpty)
                {
                    intPoints = 1;
                    theZone.End = CLIProcessPointComand(strCmds[1], PointPlacementTypes.Relative);
                    if (!theZone.End.IsEmpty)
                    {
                        // Init passes true as Cancel, and the command line passes false.
                        Finalize(Cancel);
                        theZone.Selected = true;
                        theZone.InEdit = false;
                        Surface.RaiseGeometriesChanged("Add Line", true);
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
