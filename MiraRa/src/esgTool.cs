/*
 * Abstract base for interactive tools on a RenderSurface: the surface passes mouse, key and
 * command-line events to these virtual handlers, and a left press followed by a left release in
 * the same tool becomes a ProcessToolClick call. Right release, Escape and the "cancel" command
 * all route to EndDraw. CLIProcessPointComand turns typed points into world units, relative to a
 * reference point unless absolute. Finalize marks the tool complete, clears surface state and then
 * either restarts the active tool or returns to the default tool. Surface must be assigned before
 * Init or Finalize run, since both use it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MiraRa.ExpressionEvaluator;

namespace MiraRa
{
    //Base class for all drawing tools working on a render surface.
    public abstract class esgTool
    {
        /// <summary>
        /// Set by Finalize and cleared by the base Init; exposed through Complete.
        /// </summary>
        protected bool _blnComplete;
        protected bool _blnLeftMouseDown;
        protected internal RenderSurface Surface;
        // CLI parameter names of the first and second point prompts
        protected const string PointStart = "PointStart", PointEnd = "PointEnd";

        public abstract void Stop();
        public abstract esgPoint LastPoint();

        /// <summary>
        /// Only Pan, Arrow and LinkInspector are built here; every other value returns null, so
        /// callers must check the result.
        /// </summary>
        public static esgTool CreateTool(esgTools tool)
        {
            switch (tool)
            {
                case esgTools.Pan:
                    return new esgToolPan();

                case esgTools.Arrow:
                    return new esgToolArrow();

                case esgTools.LinkInspector:
                    return new esgToolLinkInspector();

                default:
                    return null;
            }
        }

        public bool Complete
        {
            get
            {
                return _blnComplete;
            }
        }

        public virtual Cursor ToolCursor()
        {
            return Cursors.Default;
        }

        /// <summary>
        /// Clears the command-line prompt and resets Complete so the tool counts as unfinished
        /// again.
        /// </summary>
        public virtual void Init(string Command)
        {
            Surface.CLIPrompt("", "");
            _blnComplete = false;
        }

        public virtual void EndDraw()
        {
        }

        public virtual void OnMouseDown(ToolEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _blnLeftMouseDown = true;
            }
        }

        public virtual void OnMouseMove(ToolEventArgs e)
        {
        }

        public virtual void OnMouseUp(ToolEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //only a press started in this tool counts as a click
                if (!_blnLeftMouseDown)
                {
                    return;
                }
                // Cleared before the click is processed, so a second release without a new press
                // is ignored.
                _blnLeftMouseDown = false;
                ProcessToolClick(e);
                return;
            }

            // A right release ends drawing; other buttons do nothing in the base handler.
            if (e.Button == MouseButtons.Right)
            {
                EndDraw();
            }
        }

        public virtual void OnKeyPress(KeyPressEventArgs e)
        {
        }

        public virtual void OnKeyUp(KeyEventArgs e)
        {
        }

        public virtual void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                EndDraw();
            }
        }

        public virtual void OnCLICommand(string Command, string Parameter = "")
        {
            // The match is case-sensitive, so only the exact lowercase "cancel" ends drawing.
            if (Command == "cancel")
            {
                EndDraw();
            }
        }

        public virtual void OnDoubleClick(EventArgs e)
        {
        }

        public virtual bool ShowConstructionMarkers()
        {
            return true;
        }

        public virtual esgPoint CurrentPoint()
        {
            return esgPoint.EmptyPoint;
        }

        /// <summary>
        /// Uses the tool's own LastPoint as reference, so polar input yields the empty point when
        /// the tool has no last point.
        /// </summary>
        internal esgPoint CLIProcessPointComand(string Command, PointPlacementTypes PointType = PointPlacementTypes.Relative)
        {
            return CLIProcessPointComand(Command, LastPoint(), PointType);
        }

        internal bool CLIIsPointParameter(string Command)
        {
            // Only looks for a separator; the text itself is not checked until it is parsed.
            return Command.Contains("@") || Command.Contains("<") || Command.Contains(",");
        }

        //Parses a point typed on the command line.  Polar input is distance<angle or distance@angle,
        //cartesian input is x,y; a leading # forces absolute coordinates.
        internal esgPoint CLIProcessPointComand(string Command, esgPoint ptRef, PointPlacementTypes PointType = PointPlacementTypes.Relative)
        {
            try
            {
                if (Command.Contains("<") || Command.Contains("@"))
                {
                    //polar input needs a reference point
                    if (ptRef.IsEmpty)
                    {
                        return esgPoint.EmptyPoint;
                    }

                    string[] parts;
                    if (Command.Contains("<"))
                    {
                        // Only the first two parts are used, so "10<20<30" takes distance 10 and
                        // angle 20 and ignores 30.
                        parts = Command.Split(new char[] { '<' });
                    }
                    else
                    {
                        parts = Command.Split(new char[] { '@' });
                    }

                    // Only the distance is unit-converted; the angle is used as typed, so with
                    // imperial units "2<90" projects 50.8 at angle 90.
                    double distance = ConvertToBaseUnit(CalculatorService.Evaluate(parts[0]));
                    double angle = CalculatorService.Evaluate(parts[1]);

                    esgPoint ptPolar = ptRef.Project(distance, angle, PointTypes.Vertex);
                    ptPolar.PointType = PointTypes.Vertex;
                    return ptPolar;
                }

                if (Command.Contains(","))
                {
                    bool absolute = false;
                    if (Command.StartsWith("#"))
                    {
                        // The "#" is stripped before evaluation, so "#10,5" parses as "10,5" but
                        // is placed absolutely.
                        Command = Command.Substring(1);
                        absolute = true;
                    }

                    esgPoint pt = esgPoint.Evaluate(Command);
                    if (!pt.IsEmpty)
                    {
                        // With reference (100,50) and metric units, "10,5" gives (110,55) in
                        // relative mode and (10,5) when absolute, marked with "#", or when there
                        // is no reference point.
                        if (PointType == PointPlacementTypes.Absolute || absolute || ptRef.IsEmpty)
                        {
                            pt.X = ConvertToBaseUnit(pt.X);
                            pt.Y = ConvertToBaseUnit(pt.Y);
                        }
                        else
                        {
                            pt.X = ptRef.X + ConvertToBaseUnit(pt.X);
                            pt.Y = ptRef.Y + ConvertToBaseUnit(pt.Y);
                        }
                    }
                    // Returned even when esgPoint.Evaluate gave the empty point, so a failed parse
                    // reaches the caller as empty.
                    return pt;
                }
            }
            catch
            {
                //invalid input gives an empty point
            }

            // Reached when the text has no separator or when parsing threw.
            return esgPoint.EmptyPoint;
        }

        //inch input is stored in millimeters
        protected double ConvertToBaseUnit(double value)
        {
            // For imperial units, 2 becomes 50.8; any other unit setting leaves the value
            // unchanged.
            if (RenderSurface.LinearUnits == SYTAREX.UI.UnitsScales.Imperial)
            {
                return value * 25.4;
            }
            return value;
        }

        protected virtual void ProcessToolClick(ToolEventArgs e)
        {
        }

        // Draws the whole shape from one typed command; true when the command made it.
        protected virtual bool ProcessDrawCommand(string Command, bool Cancel = false)
        {
            // The default draws nothing and reports false.
            return false;
        }

        protected void Finalize(bool Cancel = false)
        {
            // Marked complete first, then constraints, tooltip and prompt are cleared and the
            // drawing refreshed before the tool is switched.
            _blnComplete = true;
            Surface.RemoveConstraints();
            Surface.ToolTipText("");
            Surface.RaisePrompt();
            Surface.RefreshDrawing();

            // A cancel, or a surface that does not retain tools, returns to the default tool;
            // otherwise the active tool restarts with an empty command.
            if (Cancel || !Surface._blnRetainTool)
            {
                Surface.StartDefaultTool();
                return;
            }

            Surface.StartTool(Surface._ActiveTool, "");
        }

        protected void SetDistanceConstraint(double distance)
        {
            Surface.SetDistanceConstraint(distance);
        }

        protected void SetAngleConstraint(float angle)
        {
            Surface.SetAngleConstraint(angle);
        }
    }
}
