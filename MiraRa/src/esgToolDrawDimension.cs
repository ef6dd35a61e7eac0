/*
 * Places a linear dimension from two points given by clicks or typed commands. Init adds a new
 * dimension to the current layer at once, so it shows while being drawn. The first point sets both
 * ends, mouse moves then drag End, and the second point completes the dimension through EndDraw.
 * Typed input can give the end as a point or as a distance followed by an angle, and Stop removes
 * the dimension unless drawing was marked complete.
 */
using System;
using System.Windows.Forms;
using SYTAREX;
using SYTAREX.Services;
using MiraRa;

namespace MiraRa
{
    internal class esgToolDrawDimension : esgTool
    {
        #region Fields

        /// <summary>
        /// 1 means the start is set and End follows the mouse; AddPoint finishes on any value past
        /// 1.
        /// </summary>
        private int intPoints = 0; //Current Number of points
        private esgDimension theDimension;
        /// <summary>
        /// Set at the Distance prompt and read at the following Angle prompt, so the two must come
        /// in that order.
        /// </summary>
        private double _dblDistance;

        #endregion

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawDimLinear.cur");
        }

        #region Init
        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            theDimension = new esgDimension();
            // Defaults are copied first, then the pen, text scale and fill are overridden with
            // fixed values.
            theDimension.Copy(Surface.DefaultGraphicProperties);
            theDimension.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Green);
            theDimension.TextScale = 0.75f;
            theDimension.FillStyle = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            // Added before any input so the preview renders; Stop takes it back out when drawing
            // isn't complete.
            Surface.Layers.CurrentLayer.Add(theDimension);

            //Process startup options
            if (ProcessDrawCommand(Command, true)) return;

            Surface.RaisePrompt("Select the start point of the dimension.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }

        public override void Stop()
        {
            //User Canceled
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theDimension);
                theDimension = null;
            }
        }
        #endregion

        #region OnMouse Events
        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                theDimension.End = e.Snap;
                // The tooltip shows the live readout while the end follows the snapped cursor.
                Surface.ToolTipText(theDimension.Readout(Surface));
            }
        }
        #endregion

        #region Tool Click
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }

        private void AddPoint(ToolEventArgs e)
        {
            // The first point sets both ends to the same spot, so the preview starts at zero
            // length; any later point ends the drawing.
            intPoints++;

            if (intPoints == 1)
            {
                theDimension.Start = e.Snap;
                theDimension.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the line.");
                Surface.CLIPrompt("Distance", "");
            }

            else
            {
                EndDraw();
            }
        }
        #endregion

        #region EndDraw
        public override void EndDraw()
        {
            // No points cancels; one point is still removed by Stop but finalized as not
            // cancelled; two or more keeps the dimension, selects it and raises a change named Add
            // Dimension.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
            }
            else if (intPoints < 2)
            {
                Stop();
                Finalize(false);
            }
			else
			{
                theDimension.Selected = true;
                theDimension.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Dimension", true);
                Finalize(false);
            }
        }

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theDimension.Start;
            }
            return esgPoint.EmptyPoint;
        }
        #endregion

        #region OnCLI
        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
                return;
            }

            // Exceptions from parsing below are caught and discarded.
            try
            {
                if (Parameter == "PointStart")
                {
                    // A command with a space is read as start and end together; otherwise it is a
                    // single start point.
                    if (Command.Contains(" "))
                    {
                        ProcessDrawCommand(Command, false);
                    }
                    else
                    {
                        //Process Commands
                        var newPoint = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        if (!newPoint.IsEmpty)
                        {
                            AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, newPoint, newPoint));
                        }
                    }
                }
                else if (Parameter == "Distance")
                {
                    if (CLIIsPointParameter(Command))
                    {
                        theDimension.End = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        intPoints++;
                        EndDraw();
                    }
                    else
                    {
                        // A plain number is taken as a distance, converted to the base unit, used
                        // as a constraint on the end point, and followed by the Angle prompt.
                        _dblDistance = ConvertToBaseUnit(Command.ToDouble(0));
                        SetDistanceConstraint(_dblDistance);

                        Surface.CLIPrompt("Angle", "");
                    }
                }
                else if (Parameter == "Angle")
                {
                    // End is the start projected by the stored distance at the typed angle; for
                    // example, distance 50 at angle 90 places End 50 units out at 90°.
                    theDimension.End = theDimension.Start.Project(_dblDistance, Command.ToFloat(0), PointTypes.Vertex);
                    intPoints++;
                    EndDraw();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region ProcessDrawCommand

        /// <summary>
        /// Reads the first two space-separated fields as start and end. A valid start sets
        /// intPoints to 1 even if the end then fails, and the method returns false. When both
        /// parse, Cancel goes straight to Finalize and the dimension is selected and announced.
        /// </summary>
        protected override bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            if (Command.Contains(" "))
            {
                var fields = Command.ParseOnSpace();
                theDimension.Start = CLIProcessPointComand(fields[0], PointPlacementTypes.Relative);
                if (!theDimension.Start.IsEmpty)
                {
                    intPoints = 1;
                    theDimension.End = CLIProcessPointComand(fields[1], PointPlacementTypes.Relative);
                    if (!theDimension.End.IsEmpty)
                    {
                        Finalize(Cancel);
                        theDimension.Selected = true;
                        theDimension.InEdit = false;
                        Surface.RaiseGeometriesChanged("Add Dimension", true);
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
