/*
 * Places a callout with the mouse or from the command line. Init puts an empty green callout on
 * the current layer in edit mode and first tries to read both points from the command. Otherwise
 * the first point sets Start and End together, mouse moves drag End, and the second point calls
 * EndDraw. At the command line the end can be given as a point, or as a distance followed by an
 * angle. intPoints counts the placed points and decides in EndDraw whether the callout is kept or
 * dropped through Stop. A kept callout with no text gets a placeholder and opens text editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using SYTAREX;

using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// Tool used to create a callout graphic.
    /// </summary>
    class esgToolDrawCallOut : esgTool
    {
        #region Member Variables

        /// <summary>
        /// 0 before any point, 1 once Start is set, and 2 or more once End is fixed.
        /// </summary>
        private int intPoints;
        /// <summary>
        /// The callout under construction; it sits on the current layer from Init onward.
        /// </summary>
        private esgCallOut theLine;

        /// <summary>
        /// Length from the Distance prompt, in base units, held until the Angle prompt answers.
        /// </summary>
        private double _dblDistance;

        #endregion

        #region Constructors

        public esgToolDrawCallOut()
        {

        }

        #endregion

        #region Functions - Override

        public override Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawCallout.cur");
        }

        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();

            intPoints = 0;
            _blnLeftMouseDown = false;

            // The callout is created, added and put in edit mode before ProcessDrawCommand, which
            // writes into it.
            theLine = new esgCallOut();
            theLine.Text = "";
            theLine.LineStyle = new Pen(Color.Green);

            Surface.Layers.CurrentLayer.Add(theLine);
            theLine.InEdit = true;

            // A command holding both points finishes the callout here and skips the prompts.
            if (ProcessDrawCommand(Command, true))
            {
                return ;
            }

            Surface.RaisePrompt("Select the start point of the call out.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }

        public override void Stop()
        {
            // An unfinished callout is taken back off the layer.
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            // While only Start is set, End follows the snapped pointer and the readout tracks it.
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
            intPoints = intPoints + 1;

            if (intPoints == 1)
            {
                // Start and End coincide at first, so the line's length is 0 until the pointer
                // moves.
                theLine.Start = e.Snap;
                theLine.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the call out.");
                Surface.CLIPrompt("Distance", "");
            }
            else
            {
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With no point, or only Start, placed, the callout is removed through Stop, and only
            // the Finalize argument differs. With two points the tool finishes, selects, leaves
            // edit mode, reports the change, and gives an empty text the placeholder before
            // opening the editor.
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
                Finalize(true);
                theLine.Selected = true;
                theLine.InEdit = false;

                Surface.RaiseGeometriesChanged("Add Call Out", true);

                if (theLine.Text.Length == 0)
                {
                    theLine.Text = "Callout Caption";
                    Surface.EditGeometryText(theLine);
                }
            }
        }

        /// <summary>
        /// Provides the start point of the call out while it is being placed.
        /// </summary>
        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theLine.Start;
            }                
            else
            {
                return esgPoint.EmptyPoint;
            }
        }

        public override void OnCLICommand(string Command, string Parameter = "")
        {
            // "cancel" drops the callout from any prompt.
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
                return;
            }

            // Any exception is caught and ignored, leaving the tool in its current state.
            try
            {
                // Parameter names the prompt being answered.
                switch(Parameter)
                {
                    case "PointStart":
                        // A start answer containing a space is taken as a full command carrying
                        // both points.
                        if (Command.Contains(" "))
                        {
                            ProcessDrawCommand(Command,false);                            
                        }
                        else 
                        { 
                            esgPoint PP1 = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            if (!PP1.IsEmpty)
                            {
                                AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, PP1, PP1));
                            }
                        }
                        break;
                    case "Distance":
                        // A point given at the Distance prompt becomes End directly. Anything else
                        // is read as a number (0 if it cannot be read) and converted to base units
                        // before the Angle prompt.
                        if (CLIIsPointParameter(Command))
                        {
                            theLine.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                            intPoints++;
                            EndDraw();
                        }
                        else
                        {
                            _dblDistance = ConvertToBaseUnit(SafeDataCaster.ToDouble(Command, 0));
                            SetDistanceConstraint(_dblDistance);
                            Surface.CLIPrompt("Angle", "");
                        }
                        break;
                    case "Angle":
                        // End is projected from Start by the stored distance at the given angle;
                        // an unreadable angle counts as 0.
                        theLine.End = theLine.Start.Project(_dblDistance, SafeDataCaster.ToFloat(Command, 0), PointTypes.Vertex);
                        intPoints++;
                        EndDraw();
                        break;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reads a space-separated command whose first token is the start point and whose second is
        /// the end point; a third token becomes the text. Returns true only when both points parse;
        /// if only the start parses, intPoints is left at 1 with Start set. A command without a
        /// space returns false and changes nothing.
        /// </summary>
        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                string[] CMD = Command.ParseOnSpace();
                if (CMD.Length > 2)
                {
                    theLine.Text = CMD[2];
                }

                theLine.Start = CLIProcessPointComand(CMD[0], PointPlacementTypes.Relative);
                if (!theLine.Start.IsEmpty)
                {
                    intPoints = 1;
                    theLine.End = CLIProcessPointComand(CMD[1], PointPlacementTypes.Relative);
                    if (!theLine.End.IsEmpty)
                    {
                        Finalize(Cancel);
                        if (theLine.Text.Length == 0)
                        {
                            theLine.Text = "Callout Caption";
                            Surface.EditGeometryText(theLine);
                        }

                        theLine.Selected = true;
                        theLine.InEdit = false;

                        Surface.RaiseGeometriesChanged("Add Line", true);

                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
