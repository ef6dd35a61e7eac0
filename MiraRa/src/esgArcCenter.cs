using SYTAREX;
using SYTAREX.Services;
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;
using MiraRa.Properties;
using System.Windows.Forms;
using System.Xml;

namespace MiraRa
{
    /// <summary>
    /// Arc defined by a centre, a radius and two angles in degrees. Direction decides which of the
    /// two arcs between AngleStart and AngleEnd is meant. Angles are measured in world coordinates,
    /// where positive angles run counter-clockwise.
    /// </summary>
    public class esgArcCenter : esgGraphic
    {
        /// <summary>
        /// Ending angle in degrees
        /// </summary>
        public double AngleEnd;
        /// <summary>
        /// Starting angle in degrees
        /// </summary>
        public double AngleStart = 90.0;
        /// <summary>
        /// Center of the circle where the arc is derived from
        /// </summary>
        public esgPoint Center;
        /// <summary>
        /// Direction of the arc
        /// </summary>
        public ArcDirections Direction = ArcDirections.Clockwise;
        /// <summary>
        /// Holds the magnitude of the radius of the arc. The radius should be a positive number.
        /// </summary>
        public double Radius = 10.0;

        /// <summary>
        /// Creates a new instance of an ArcCenter with the specificied pen
        /// </summary>
        /// <param name="Line">Pen to draw arc with</param>
        /// <param name="Center">Center of arc</param>
        /// <param name="Radius">Radius of arc</param>
        /// <param name="AngleStart">Angle to start arc at</param>
        /// <param name="AngleEnd">Angle to end arc at</param>
        /// <param name="Direction">Direction to sweep the arc</param>
        public esgArcCenter(Pen Line, esgPoint Center, double Radius, double AngleStart, double AngleEnd, ArcDirections Direction)
        {
            this.LineStyle = Line;
            this.Center = Center;
            this.Radius = Radius;
            this.AngleStart = AngleStart;
            this.AngleEnd = AngleEnd;
            this.Direction = Direction;
        }
        /// <summary>
        /// Creates a new instance of the esgArcCenter class
        /// </summary>
        /// <param name="Center">Center of arc</param>
        /// <param name="Radius">Radius of arc</param>
        /// <param name="AngleStart">Angle to begin circle</param>
        /// <param name="AngleEnd">Angle to end circle</param>
        /// <param name="Direction">Direction to sweep arc</param>
        public esgArcCenter(esgPoint Center, double Radius, double AngleStart, double AngleEnd, ArcDirections Direction)
        {
            this.Center = Center;
            this.Radius = Radius;
            this.AngleStart = AngleStart;
            this.AngleEnd = AngleEnd;
            this.Direction = Direction;
        }
        /// <summary>
        /// Creates a new instance of the esgArcCenter class
        /// </summary>
        /// <param name="Center">Center of the arc</param>
        /// <param name="Start">Start of arc</param>
        /// <param name="End">End of arc</param>
        public esgArcCenter(esgPoint Center, esgPoint Start, esgPoint End) 
        {
            this.Center = Center;
            this.Start = Start;
            this.End = End;
        }
        /// <summary>
        /// Creates a new instance of the esgArcCenter class with the specified pen
        /// </summary>
        /// <param name="Line">Pen to draw arc with</param>
        /// <param name="Center">Center of the arc</param>
        /// <param name="Start">Start of arc</param>
        /// <param name="End">End of arc</param>
        public esgArcCenter(Pen Line, esgPoint Center, esgPoint Start, esgPoint End)
        {
            this.LineStyle = Line;
            this.Center = Center;
            this.Start = Start;
            this.End = End;
        }

        #region Draw

        /// <summary>
        /// Draws the arc to the surface with the stored line style
        /// </summary>
        /// <param name="Surface"></param>
        /// <param name="dc"></param>
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // Center and Radius are in world units, so both are converted to view units before the
            // bounding square of the full circle is built.
            esgPoint ptDrawing = (esgPoint)Surface.TransWorldToView(Center);
            double WidthCir = (float)Surface.TransWorldToView(Radius);
            Rectangle recCir = new Rectangle((int)(ptDrawing.X - WidthCir), (int)(ptDrawing.Y - WidthCir), (int)(WidthCir * 2), (int)(WidthCir * 2));
            double AngToUse;

            // GDI+ draws from its start angle in the clockwise screen direction, so the drawing
            // begins at whichever stored angle that sweep starts from: AngleStart for a clockwise
            // arc, AngleEnd for a counter-clockwise one.
            if (Direction == ArcDirections.Clockwise)
            {
                AngToUse = AngleStart;
            }
            else
            {
                AngToUse = AngleEnd;
            }
            // Screen Y points down, so a world angle is mirrored to 360 minus the angle. For
            // example, a world angle of 90 becomes 270.
            AngToUse = (float)esgMath.FixAngle(360 - AngToUse);

            // The highlight pen is drawn first so that the normal line style is painted on top of
            // it.
            if (_Hilighted)
                dc.DrawArc(this.HilightPen, recCir, (float)AngToUse, (float)Sweep);
            dc.DrawArc(LineStyle, recCir, (float)AngToUse, (float)Sweep);
            
            if (Selected)
            {
                using (Pen selPen = new Pen(System.Drawing.Color.DarkGray, 1.0f))
                {
                    selPen.DashStyle = DashStyle.Dash;
                    // When the arc is selected, dashed radii are drawn from the centre to both end
                    // points to show the defining angles.
                    esgPoint ptSelPos = (esgPoint)Surface.TransWorldToView(Center.Project(Radius, AngleStart, PointTypes.Vertex));
                    dc.DrawLine(selPen, (Point)ptDrawing, (Point)ptSelPos);
                    ptSelPos = (esgPoint)Surface.TransWorldToView(Center.Project(Radius, AngleEnd, PointTypes.Vertex));
                    dc.DrawLine(selPen, (Point)ptDrawing, (Point)ptSelPos);
                }
            }

        }

        #endregion

        #region Geometry

        /// <summary>
        /// Gets the angle in degrees that the arc sweeps from AngleStart to AngleEnd
        /// </summary>
        [CategoryAttribute("Geometry")]
        public double Sweep
        {
            get
            {
                double SweepDegrees;

                // The result stays in 0..360 as long as both angles are in 0..360. Clockwise with
                // start 30 and end 300 gives 30 + (360 - 300) = 90. Equal angles give 0, not a
                // full circle.
                if (Direction == ArcDirections.Clockwise)
                {
                    if (AngleEnd > AngleStart)
                    {
                        SweepDegrees = AngleStart + (360 - AngleEnd);
                    }
                    else
                    {
                        SweepDegrees = AngleStart - AngleEnd;
                    }
                }
                else
                {
                    // Counter-clockwise with start 300 and end 30 gives 30 + (360 - 300) = 90.
                    if (AngleStart > AngleEnd)
                    {
                        SweepDegrees = AngleEnd + (360 - AngleStart);
                    }
                    else
                    {
                        SweepDegrees = AngleEnd - AngleStart;
                    }
                }
                return SweepDegrees;
            }
        }
        /// <summary>
        /// Gets arc length (2 * Pi * Radius * (Sweep/360))
        /// </summary>
        [CategoryAttribute("Geometry")]
        public float Length
        {
            get
            {
                // For example, radius 10 with a 90 degree sweep gives 2 * pi * 10 / 4, which is
                // about 15.71.
                return (float)(2 * Math.PI * Radius * (Sweep / 360d));
            }
        }
        /// <summary>
        /// Gets the arc center point
        /// </summary>
        [CategoryAttribute("Geometry")]
        public esgPoint ArcCenter
        {
            get
            {
                // The midpoint angle steps half the sweep from AngleStart in the arc's own
                // direction. The result is not wrapped back into 0..360.
                if (Direction == ArcDirections.Clockwise)
                {
                    return Center.Project(Radius, AngleStart - Sweep / 2.0, PointTypes.Vertex);
                }
                else
                {
                    return Center.Project(Radius, AngleStart + Sweep / 2.0, PointTypes.Vertex);
                }
            }
        }
        /// <summary>
        /// Gets the angle to the arc center wrt circle center
        /// </summary>
        [CategoryAttribute("Geometry")]
        public double ArcCenterAngle
        {
            get
            {
                if (Direction == ArcDirections.Clockwise)
                {
                    return AngleStart - Sweep / 2.0;
                }
                else
                {
                    return AngleStart + Sweep / 2.0;
                }
            }
        }
        /// <summary>
        /// Gets a line between start and end points
        /// </summary>
        [CategoryAttribute("Geometry")]
        public esgLine Cord
        {
            get
            {
                // The chord is measured from the start point to the end point, whatever the
                // Direction.
                return new esgLine(Center.Project(Radius, AngleStart, PointTypes.Vertex), Center.Project(Radius, AngleEnd, PointTypes.Vertex));
            }
        }
        /// <summary>
        /// Gets the arc length
        /// </summary>
        [CategoryAttribute("Geometry")]
        public double ArcLength
        {
            get
            {
                return Length;
            }
        }
        /// <summary>
        /// Gets or sets the start point
        /// </summary>
        [CategoryAttribute("Geometry")]
        public esgPoint Start
        {
            get
            {
                return Center.Project(Radius, AngleStart, PointTypes.Vertex);
            }
            // Setting Start moves the start angle and also resets Radius to that point's distance
            // from Center, so End may move off its previous position.
            set
            {
                // The angle is narrowed to float precision before it is stored.
                AngleStart = (float)Center.Angle(ref value);
                Radius = Center.Distance(ref value);
            }
        }
        /// <summary>
        /// Gets or sets the end point
        /// </summary>
        [CategoryAttribute("Geometry")]
        public esgPoint End
        {
            get
            {
                return Center.Project(Radius, AngleEnd, PointTypes.Vertex);
            }
            set
            {
                AngleEnd = (float)Center.Angle(ref value);
                Radius = Center.Distance(ref value);
            }
        }

        /// <summary>
        /// Gets the geometry type name
        /// </summary>
        public override String GeometryTypeName
        {
            get
            {
                return "ArcCenter";
            }
        }
        /// <summary>
        /// Returns the geometry glyph
        /// </summary>
        public override Bitmap GeometryGlyph
        {
            get
            {
                return Resources.GeometryArc;
            }
        }
        /// <summary>
        /// Aligns the geometry given a reference point and alignment mode
        /// </summary>
        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {

            // Only one axis moves, depending on Mode. Any Mode not listed leaves the arc where it
            // is.
            double deltax = 0;
            double deltay = 0;
            // get the reference bounding points
            esgRegion reg = new esgRegion(BoundingPoints());
            if (Mode == AlignmentModes.Top)
                deltay = ReferencePoint.Y - reg.Top;
            else if (Mode == AlignmentModes.Middle)
                deltay = ReferencePoint.Y - reg.Center.Y;
            else if (Mode == AlignmentModes.Bottom)
                deltay = ReferencePoint.Y - reg.Bottom;
            else if (Mode == AlignmentModes.Left)
                deltax = ReferencePoint.X - reg.Left;
            else if (Mode == AlignmentModes.Center)
                deltax = ReferencePoint.X - reg.Center.X;
            else if (Mode == AlignmentModes.Right)
                deltax = ReferencePoint.X - reg.Right;
            // Only Center moves. The angles and radius stay the same, so the shape is translated.
            Center.Move(deltax, deltay);
        }

        #endregion

        #region Manipulation

        /// <summary>
        /// Gets the number of handles for the geometry
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 3;
            }
        }
        /// <summary>
        /// Gets the point for the specified number
        /// </summary>
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // Handle 1 is the centre, 2 is the start point, and any other number is treated as the
            // end point.
            if (handleNumber == 1)
                return Center;
            else if (handleNumber == 2)
                return Center.Project(Radius, AngleStart, PointTypes.Vertex);
            else
                return Center.Project(Radius, AngleEnd, PointTypes.Vertex);
        }
        /// <summary>
        /// Returns the cursor used to edit the actionpoint
        /// </summary>
        /// <param name="handleNumber"></param>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                case 2:
                case 3:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }
        /// <summary>
        /// Moves the specified action point to the new location
        /// </summary>
        /// <param name="Surface"></param>
        /// <param name="point"></param>
        /// <param name="handleNumber"></param>
        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // move the action points
            if (handleNumber == 1)
            {
                // Moving the centre keeps the radius and angles, so the start and end points are
                // carried along with it.
                this.Center = point;
            }
            else if (handleNumber == 2)
            {
                this.Start = point;
            }
            else
            {
                this.End = point;
            }
            this.Invalidate();
        }
        /// <summary>
        /// Creates an interactive region of the element based on the rendersurface that it resides
        /// </summary>
        /// <param name="Surface"></param>
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // The hit region is the pair of radii from start to centre to end, in view
            // coordinates; it does not follow the curve itself.
            esgPoint ptCenter = (esgPoint)Surface.TransWorldToView(Center);
            esgPoint ptStart = (esgPoint)Surface.TransWorldToView(Center.Project(Radius, AngleStart, PointTypes.Vertex));
            esgPoint ptEnd = (esgPoint)Surface.TransWorldToView(Center.Project(Radius, AngleEnd, PointTypes.Vertex));

            // create a path to click on on the screen
            AreaPath = new GraphicsPath();
            AreaPath.AddLine((float)ptStart.X, (float)ptStart.Y, (float)ptCenter.X, (float)ptCenter.Y);
            AreaPath.AddLine((float)ptCenter.X, (float)ptCenter.Y, (float)ptEnd.X, (float)ptEnd.Y);
            // Widen can throw for some paths, for example degenerate ones. If it does, the
            // unwidened path is kept as the hit region.
            try
            {
                // supposed to widen it
                AreaPath.Widen(AreaPen);
            }
            catch
            {
            }

            AreaRegion = new Region(AreaPath);
            return;
        }
        /// <summary>
        /// Gets a collection of bounding points
        /// </summary>
        public override esgPoint[] BoundingPoints()
        {
            return new esgPoint[] { Start, End, ArcCenter };
        }
        /// <summary>
        /// Move the current object by the specified delta in x and y
        /// </summary>
        public override void Move(double deltaX, double deltaY, RenderSurface surface)
        {
            Center.X += deltaX;
            Center.Y += deltaY;
            Invalidate();
        }
        #endregion

        #region Extensions

        /// <summary>
        /// Determines if the arc intersects a line and returns both intersection points.
        /// </summary>
        /// <param name="TheLine">Line to check against arc for intersection</param>
        /// <param name="IntersectPoint">First point (CCW direction) of two intercepts with line</param>
        /// <param name="IntersectPoint2">Second point (CW direction) of two intercepts with line</param>
        public bool Intersect(esgLine TheLine, ref esgPoint IntersectPoint, ref esgPoint IntersectPoint2)
        {
            esgPoint ptIntercept;
            esgPoint ptIntercept2;
            esgPoint ctrPoint = Center;

            double SweepAngleStart = AngleStart;
            double SweepDegrees = Sweep;

            // Candidates are intersections of the infinite line with the full circle. Each one is
            // then kept only if it lies on the segment and within the angular range tested here.
            if (IntersectCandidates(TheLine, out ptIntercept, out ptIntercept2))
            {
                double ptIntercept1Distance = esgMath.Distance(TheLine.Start, ptIntercept);
                double ptIntercept2Distance = esgMath.Distance(TheLine.Start, ptIntercept2);

                if (!AngleOnSweep(esgMath.Angle(ctrPoint, ptIntercept), SweepAngleStart, SweepDegrees) || !TheLine.OnSegment(ref ptIntercept))
                {
                    ptIntercept.Invalidate();
                }

                if (!AngleOnSweep(esgMath.Angle(ctrPoint, ptIntercept2), SweepAngleStart, SweepDegrees) || !TheLine.OnSegment(ref ptIntercept2))
                {
                    ptIntercept2.Invalidate();
                }

                if (!ptIntercept.IsValid && !ptIntercept2.IsValid)
                {
                    return false;
                }

                // The valid point nearest to TheLine.Start is returned first. A point that failed
                // the tests may still be returned as the second output, so callers must check
                // IsValid.
                if ((ptIntercept.IsValid) && ptIntercept1Distance < ptIntercept2Distance)
                {
                    IntersectPoint = ptIntercept;
                    IntersectPoint2 = ptIntercept2;
                }
                else if (ptIntercept2.IsValid)
                {
                    IntersectPoint = ptIntercept2;
                    IntersectPoint2 = ptIntercept;
                }
                else
                {
                    IntersectPoint = ptIntercept;
                    IntersectPoint2 = ptIntercept2;
                }
                return true;
            }
            else
            {
                return false;
            }

        }
        public bool IntersectCandidates(esgLine TheLine, out esgPoint ptIntercept1, out esgPoint ptIntercept2)
        {
            ptIntercept1 = new esgPoint();
            ptIntercept2 = new esgPoint();

            // Plot this line in slope/intercept form. y=mx+b
            double slp = (Math.Round(TheLine.End.Y, 13) - Math.Round(TheLine.Start.Y, 13)) / (Math.Round(TheLine.End.X, 13) - Math.Round(TheLine.Start.X, 13));
            double inter = TheLine.Start.Y - (slp * TheLine.Start.X);

            // These are the quadratic coefficients for x, found by putting y = mx + b into (x -
            // cx)^2 + (y - cy)^2 = r^2.
            double a = Math.Pow(slp, 2) + 1;
            double b = ((-2 * Center.X) + (slp * ((inter - Center.Y) * 2)));
            double c = Math.Pow(Center.X, 2) + Math.Pow((inter - Center.Y), 2) - Math.Pow(Radius, 2);

            double sq = Math.Sqrt(Math.Pow(b, 2) - (4 * a * c));

            // A vertical line needs its own branch, because the slope form cannot describe it and
            // yields an infinite or NaN slope.
            if (double.IsInfinity(slp))
            {
                // dx = 0
                a = 1;
                b = (2 * Center.Y);
                c = (Math.Pow(TheLine.Start.X, 2) + ((TheLine.Start.X) * -Center.X * 2) + Math.Pow(-Center.X, 2) +
                        Math.Pow(-Center.Y, 2) - Math.Pow(Radius, 2));
                sq = Math.Sqrt(Math.Pow(b, 2) - (4 * a * c));
                ptIntercept1.X = TheLine.Start.X;
                ptIntercept1.Y = -(-b + sq) / (2 * a);

                // A NaN result means the discriminant was negative, so the line misses the circle.
                if (double.IsNaN(ptIntercept1.Y))
                {

                    return false;
                }
                ptIntercept2.X = TheLine.Start.X;
                ptIntercept2.Y = -(-b - sq) / (2 * a);
                return true;
            }



            if (double.IsNaN(sq))
            {
                return false;
            }
            else if (sq > 0)
            {
                ptIntercept1.X = (-b - sq) / (2 * a);
                ptIntercept1.Y = (slp * ptIntercept1.X) + inter;
                ptIntercept2.X = (-b + sq) / (2 * a);
                ptIntercept2.Y = (slp * ptIntercept2.X) + inter;
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// SweepStart is in degrees. The range runs from SweepStart in the arc's Direction for
        /// SweepDegrees degrees; when the range crosses 0/360, the wrapped tail is checked as well.
        /// </summary>
        private bool AngleOnSweep(double TheAngle, double SweepStart, double SweepDegrees)
        {
            if (Direction == ArcDirections.Clockwise)
            {
                if (SweepStart - SweepDegrees < 0)
                {
                    return ((TheAngle <= SweepStart) && (TheAngle >= (SweepStart - SweepDegrees)) ||
                        (TheAngle > esgMath.FixAngle(SweepStart - SweepDegrees)));
                }
                else
                {
                    return ((TheAngle <= SweepStart) && (TheAngle >= (SweepStart - SweepDegrees)));
                }
            }
            else
            {
                if (SweepStart + SweepDegrees > 360)
                {
                    return ((TheAngle >= SweepStart) && (TheAngle <= (SweepStart + SweepDegrees)) ||
                        (TheAngle < esgMath.FixAngle(SweepStart + SweepDegrees)));
                }
                else
                {
                    return ((TheAngle >= SweepStart) && (TheAngle <= (SweepStart + SweepDegrees)));
                }
            }
        }
        /// <summary>
        /// Returns a line segment located on the intersection and oriented 90 degrees from its 
        /// tangent which originates at the center of the circle
        /// </summary>
        /// <param name="Intersect"></param>
        /// <returns></returns>
        public esgLine AngleCord(esgPoint Intersect)
        {
            // The returned segment is tangent to the circle at Intersect, extending Radius units
            // on each side.
            double Sweep = esgMath.Angle(Center, Intersect);
            return new esgLine(Intersect.Project(Radius, Sweep + 90, PointTypes.Vertex), Intersect.Project(Radius, Sweep - 90, PointTypes.Vertex));
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Saves the geometry to the node
        /// </summary>
        public override void XMLNodeSave(XmlElement Node)
        {
            // The base attributes are written first, and the geometry attributes are then added to
            // the same element.
            base.XMLNodeSave(Node);

            Node.AddAttribute("Center", Center.XMLString);
            Node.AddAttribute("Radius", this.Radius);
            Node.AddAttribute("AngleStart", this.AngleStart);
            Node.AddAttribute("AngleEnd", this.AngleEnd);
            Node.AddAttribute("Direction", (int)this.Direction);
        }
        /// <summary>
        /// Loads and applies definition from the node
        /// </summary>
        public override void XMLNodeLoad(XmlElement Node)
        {
            // specify a default pen
            LineStyle = new Pen(Color.Black);
            // load line styles and colors
            base.XMLNodeLoad(Node);

            Center.XMLString = Node.GetAttribute("Center");
            // The values are read as float, so the precision of the stored double may be reduced
            // when loaded.
            Radius = Node.GetAttributeFloat("Radius");
            AngleStart = Node.GetAttributeFloat("AngleStart");
            AngleEnd = Node.GetAttributeFloat("AngleEnd");
            Direction = (ArcDirections)Node.GetAttributeInt("Direction");
        }
        /// <summary>
        /// determines if the geometry is a duplicate of argument geometry
        /// </summary>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if ((Compare is esgArcCenter) == false) return false;
            esgArcCenter comp = (esgArcCenter)Compare;
            // All fields must match exactly. Arcs that trace the same curve with different but
            // equivalent angles, such as 0 and 360, do not count as duplicates.
            if (Center == comp.Center)
                if (AngleStart == comp.AngleStart)
                    if (AngleEnd == comp.AngleEnd)
                        if (Direction == comp.Direction)
                            if (Radius == comp.Radius)
                                return true;
            return false;
        }
        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            esgPoint startPt, endPt;
            if (Direction == ArcDirections.Clockwise)
            {
                // Clockwise rotation subtracts Degrees from each point's angle about RefPoint.
                // Start, End and Center are each rotated, and then the angles are recomputed from
                // the new Center.
                startPt = Start;
                startPt = RefPoint.Project(RefPoint.Distance(startPt), esgMath.FixAngle(RefPoint.Angle(startPt) - Degrees), PointTypes.Vertex);
                endPt = End;
                endPt = RefPoint.Project(RefPoint.Distance(endPt), esgMath.FixAngle(RefPoint.Angle(endPt) - Degrees), PointTypes.Vertex);
                Center = RefPoint.Project(RefPoint.Distance(Center), esgMath.FixAngle(RefPoint.Angle(Center) - Degrees), PointTypes.Vertex);

                // In this branch only the angles are reassigned, so Radius is left unchanged.
                AngleStart = (float)Center.Angle(ref startPt);
                AngleEnd = (float)Center.Angle(ref endPt);
            }
            else
            {
                startPt = Start;
                startPt = RefPoint.Project(RefPoint.Distance(startPt), esgMath.FixAngle(RefPoint.Angle(startPt) + Degrees), PointTypes.Vertex);
                endPt = End;
                endPt = RefPoint.Project(RefPoint.Distance(endPt), esgMath.FixAngle(RefPoint.Angle(endPt) + Degrees), PointTypes.Vertex);
                Center = RefPoint.Project(RefPoint.Distance(Center), esgMath.FixAngle(RefPoint.Angle(Center) + Degrees), PointTypes.Vertex);

                // Using the property setters also resets Radius from each rotated point.
                Start = startPt;
                End = endPt;
            }
        }

        /// <summary>
        /// Mirrors the arc about a vertical line through the given Center. An angle a becomes 180 -
        /// a, wrapped into 0..360; for example, 270 becomes 270 and 200 becomes 340. Reversing
        /// Direction keeps the same curve.
        /// </summary>
        public override void FlipH(esgPoint Center)
        {
            //start by flipping the circle center
            this.Center.X = Center.X + (Center.X - this.Center.X);

            //we need to flip the start and end angles
            if (AngleStart > 0 && AngleStart < 180)
                AngleStart = 180 - AngleStart;
            else if (AngleStart == 180)
                AngleStart = 0;
            else if (AngleStart > 180 && AngleStart < 360)
                AngleStart = 360 - (AngleStart - 180);
            else if (AngleStart == 0)
                AngleStart = 180;

            // Angles outside 0..360 match none of these cases and are left unchanged.
            if (AngleEnd > 0 && AngleEnd < 180)
                AngleEnd = 180 - AngleEnd;
            else if (AngleEnd == 180)
                AngleEnd = 0;
            else if (AngleEnd > 180 && AngleEnd < 360)
                AngleEnd = 360 - (AngleEnd - 180);
            else if (AngleEnd == 0)
                AngleEnd = 180;

            //for a flippedarc, the direction needs to be reversed
            if (Direction == ArcDirections.Clockwise)
                Direction = ArcDirections.CounterClockwise;
            else
                Direction = ArcDirections.Clockwise;

            Invalidate();
        }
        public override void FlipV(esgPoint Center)
        {

        }

        #endregion
    }
}
