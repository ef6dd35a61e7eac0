using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYTAREX.Services;
namespace MiraRa
{
    /// <summary>
    /// Represents a line segment between two points.
    /// <para> Extends from <see cref="esgGraphic"/>.</para>
    /// </summary>
    public class esgLine : esgGraphic, IDXF, ISnapHelper, IAlignmentHelper
    {
        /// <summary>
        /// BUFFER is 1/1024, about 0.00098 world units. Intersection candidates closer than this to
        /// Start are rejected, so a line that begins on another shape does not report its own
        /// starting point as a hit.
        /// </summary>
        private const double BUFFER = (1.0 / 1024.0);
        /// <summary>
        /// the A in terms of A[x] + B[y] = C
        /// </summary>
        protected double m_A;

        /// <summary>
        /// the B in terms of A[x] + B[y] = C
        /// </summary>
        protected double m_B;

        /// <summary>
        /// the C in terms of A[x] + B[y] = C
        /// </summary>
        protected double m_C;

        /// <summary>
        /// the start point of the line
        /// </summary>
        public esgPoint Start = new esgPoint(0, 0, PointTypes.Vertex);

        /// <summary>
        /// the end point of the line
        /// </summary>
        public esgPoint End = new esgPoint(0, 0, PointTypes.Vertex);

        /// <summary>
        /// the weight of the line
        /// </summary>
        public float Weight = 1f;

        public const bool CanRaytrace = true;
        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        public esgLine()
        {
            // The constant is copied into the base class flag so every constructor marks lines as
            // ray-traceable.
            this.CanRayTrace = CanRaytrace;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        /// <param name="Color">The Color of the new line.</param>
        /// <param name="Weight">The weight of the line.</param>
        /// <param name="StartX">The start X coordinate.</param>
        /// <param name="StartY">The start Y coordinate.</param>
        /// <param name="EndX">The end X coordinate.</param>
        /// <param name="EndY">The end Y coordinate.</param>
        public esgLine(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY)
        {
            this.CanRayTrace = CanRaytrace; 
            this.Color = Color;
            this.Weight = Weight;
            this.Start = new esgPoint(StartX, StartY, PointTypes.Vertex);
            this.End = new esgPoint(EndX, EndY, PointTypes.Vertex);
            // The coefficients are set up before validation, from the points as given.
            this.SetUpABC();
            this.ValidatePoints();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        /// <param name="Pen">The pen that defines both the color and log style of the line.</param>
        /// <param name="StartX">The start X coordinate.</param>
        /// <param name="StartY">The start Y coordinate.</param>
        /// <param name="EndX">The end X coordinate.</param>
        /// <param name="EndY">The end Y coordinate.</param>
        public esgLine(Pen Pen, double StartX, double StartY, double EndX, double EndY)
        {
            this.CanRayTrace = CanRaytrace; 
            this.LineStyle = Pen;
            this.Start = new esgPoint(StartX, StartY, PointTypes.Vertex);
            this.End = new esgPoint(EndX, EndY, PointTypes.Vertex);
            this.SetUpABC();
            this.ValidatePoints();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        /// <param name="StartX">The start X coordinate.</param>
        /// <param name="StartY">The start Y coordinate.</param>
        /// <param name="EndX">The end X coordinate.</param>
        /// <param name="EndY">The end Y coordinate.</param>
        public esgLine(double StartX, double StartY, double EndX, double EndY)
        {
            this.CanRayTrace = CanRaytrace; 
            this.Start = new esgPoint(StartX, StartY, PointTypes.Vertex);
            this.End = new esgPoint(EndX, EndY, PointTypes.Vertex);
            this.SetUpABC();
            this.ValidatePoints();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        /// <param name="Start">The start <see cref="esgPoint"/> of the line.</param>
        /// <param name="End">The end <see cref="esgPoint"/> of the line.</param>
        public esgLine(esgPoint Start, esgPoint End, GeometryCategories Category = GeometryCategories.None)
        {
            this.CanRayTrace = CanRaytrace; 
            this.Start = Start;
            this.End = End;
            this.SetUpABC();
            this.ValidatePoints();
        }

        // A copy of Line (points and settings), so the copy can change without moving Line.
        public esgLine(esgLine Line)
        {
            this.CanRayTrace = CanRaytrace;
            base.Copy(Line);
            this.Start = Line.Start;
            this.End = Line.End;
            this.Weight = Line.Weight;
            this.SetUpABC();
        }

        // A line from Start running Length at Angle (degrees).
        public esgLine(esgPoint Start, double Length, double Angle, GeometryCategories Category = GeometryCategories.None)
            : this(Start, Start.Project(Length, Angle, PointTypes.Vertex), Category)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        /// <param name="Color">The line color.</param>
        /// <param name="Weight">The line weight.</param>
        /// <param name="Start">The start <see cref="esgPoint"/> of the line.</param>
        /// <param name="End">The end <see cref="esgPoint"/> of the line.</param>
        public esgLine(Color Color, float Weight, esgPoint Start, esgPoint End)
        {
            this.CanRayTrace = CanRaytrace; 
            this.Color = Color;
            this.Weight = Weight;
            this.Start = Start;
            this.End = End;
            this.SetUpABC();
            this.ValidatePoints();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="esgLine"/> class.
        /// </summary>
        /// <param name="Pen">The pen that defines both the color and log style of the line.</param>
        /// <param name="Start">The start <see cref="esgPoint"/> of the line.</param>
        /// <param name="End">The end <see cref="esgPoint"/> of the line.</param>
        public esgLine(Pen Pen, esgPoint Start, esgPoint End)
        {
            this.CanRayTrace = CanRaytrace; 
            this.LineStyle = Pen;
            this.Start = Start;
            this.End = End;
            this.SetUpABC();
            this.ValidatePoints();
        }

        #region [ Wrappers ]

        /// <summary>
        /// Gets or sets the start point.
        /// </summary>
        [TypeConverter(typeof(MiraRa.PointPConverter))]
        [Category("Geometry")]
        public esgPoint StartPoint
        {
            get
            {
                return Start;
            }
            set
            {
                Start = value;
            }
        }

        /// <summary>
        /// Gets or sets the end point.
        /// </summary>
        [TypeConverter(typeof(MiraRa.PointPConverter))]
        [Category("Geometry")]
        public esgPoint EndPoint
        {
            get
            {
                return End;
            }
            set
            {
                End = value;
            }
        }

        /// <summary>
        /// Gets or sets the line style.
        /// </summary>
        public override System.Drawing.Pen LineStyle
        {
            get
            {
                if (base.LineStyle == null)
                {
                    // When no style is set, a Pen is built from Color and Weight and kept, so
                    // edits made through it stick.
                    base.LineStyle = new Pen(this.Color, this.Weight);
                }
                return base.LineStyle;
            }
            set
            {
                base.LineStyle = value;
            }
        }

        #endregion
        /// <summary>
        /// Gets the top.
        /// </summary>
        [Category("Geometry")]
        public double Top
        {
            get
            {
                // Top is the larger y and Bottom the smaller, so world coordinates here grow
                // upward.
                if (this.Start.Y > this.End.Y)
                {
                    return this.Start.Y;
                }
                return this.End.Y;
            }
        }

        /// <summary>
        /// Gets the left.
        /// </summary>
        [Category("Geometry")]
        public double Left
        {
            get
            {
                if (this.Start.X < this.End.X)
                {
                    return this.Start.X;
                }
                return this.End.X;
            }
        }

        /// <summary>
        /// Gets the bottom.
        /// </summary>
        [Category("Geometry")]
        public double Bottom
        {
            get
            {
                if (this.Start.Y < this.End.Y)
                {
                    return this.Start.Y;
                }
                return this.End.Y;
            }
        }

        /// <summary>
        /// Gets the right.
        /// </summary>
        [Category("Geometry")]
        public double Right
        {
            get
            {
                if (this.Start.X > this.End.X)
                {
                    return this.Start.X;
                }
                return this.End.X;
            }
        }

        /// <summary>
        /// Gets the top left.
        /// </summary>
        [Category("Geometry")]
        public esgPoint TopLeft
        {
            get
            {
                return new esgPoint(this.Left, this.Top, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the top center.
        /// </summary>
        [Category("Geometry")]
        public esgPoint TopCenter
        {
            get
            {
                return new esgPoint(this.Center.X, this.Top, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the bottom center.
        /// </summary>
        [Category("Geometry")]
        public esgPoint BottomCenter
        {
            get
            {
                return new esgPoint(this.Center.X, this.Bottom, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the left center.
        /// </summary>
        [Category("Geometry")]
        public esgPoint LeftCenter
        {
            get
            {
                return new esgPoint(this.Left, this.Center.Y, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the right center.
        /// </summary>
        [Category("Geometry")]
        public esgPoint RightCenter
        {
            get
            {
                return new esgPoint(this.Right, this.Center.Y, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the bottom right.
        /// </summary>
        [Category("Geometry")]
        public esgPoint BottomRight
        {
            get
            {
                return new esgPoint(this.Right, this.Bottom, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the top right.
        /// </summary>
        [Category("Geometry")]
        public esgPoint TopRight
        {
            get
            {
                return new esgPoint(this.Right, this.Top, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets the bottom left.
        /// </summary>
        [Category("Geometry")]
        public esgPoint BottomLeft
        {
            get
            {
                return new esgPoint(this.Left, this.Bottom, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        [Category("Geometry")]
        public virtual double Width
        {
            get
            {
                return Math.Abs(this.End.X - this.Start.X);
            }
            set
            {
                // Width is set by placing End to the right of Start by the given amount, whatever
                // side End was on before. A negative value places it to the left.
                this.End.X = this.Start.X + value;
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        [Category("Geometry")]
        public virtual double Height
        {
            get
            {
                return Math.Abs(this.End.Y - this.Start.Y);
            }
            set
            {
                // Height is set by placing End below Start, with y decreasing, by the given
                // amount.
                this.End.Y = this.Start.Y - value;
            }
        }

        /// <summary>
        /// Gets or sets the center.
        /// </summary>
        [Category("Geometry")]
        public override esgPoint Center
        {
            get
            {
                return new esgPoint(this.Start.X + ((this.End.X - this.Start.X) / 2.0), this.Start.Y + ((this.End.Y - this.Start.Y) / 2.0), PointTypes.Vertex);
            }
            set
            {
                // Setting the centre moves the whole line by the difference between the new and
                // old centres. Length and angle are unchanged.
                esgPoint offset = value - (this.Center);
                this.Move(offset.X, offset.Y);
            }
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        [Category("Geometry")]
        public virtual double Length
        {
            get
            {
                return esgMath.Distance(this.Start, this.End);
            }
            set
            {
                // Setting the length keeps Start and the current direction and moves only End. On
                // a zero-length line the direction used is the 180 reported by Angle.
                this.End = this.Start.Project(value, this.Angle, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Gets  or sets the angle in terms of the center.
        /// </summary>
        [Category("Geometry")]
        public virtual double AngleOnCenter
        {
            get
            {
                // The constant is 180/pi, converting radians to degrees. The atan2 of the absolute
                // deltas gives the angle from 0 to 90 in the first quadrant. The branches below
                // then place it in 0 to 360, counterclockwise with y pointing up. Example: Start
                // (0,0) and End (-1,1) give 45, then 180 - 45 = 135.
                double ang = 57.29577951308232 * Math.Atan2(Math.Abs(this.Start.Y - this.End.Y), Math.Abs(this.Start.X - this.End.X));
                if ((this.End.X <= this.Start.X) && (this.End.Y >= this.Start.Y))
                {
                    ang = 180.0 - ang;
                }
                else
                {
                    if ((this.End.X <= this.Start.X) && (this.End.Y <= this.Start.Y))
                    {
                        ang = 180.0 + ang;
                    }
                    else
                    {
                        if ((this.End.X >= this.Start.X) && (this.End.Y <= this.Start.Y))
                        {
                            ang = 360.0 - ang;
                        }
                    }
                }
                // A horizontal line pointing right falls into the last branch as 360 - 0, so it is
                // folded back to 0. A zero-length line matches the first branch and reports 180.
                if (ang == 360)
                {
                    ang = 0.0;
                }
                return ang;
            }
            set
            {
                esgPoint oldCenter = this.Center;
                double HalfLength = (this.Length / 2.0);
                // Setting the angle keeps the centre and length fixed and rotates both ends about
                // the centre. Start goes to the opposite direction, value + 180.
                this.Start = oldCenter.Project(HalfLength, (value + 180.0), PointTypes.Vertex);
                this.End = oldCenter.Project(HalfLength, value, PointTypes.Vertex);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        [Category("Geometry")]
        public virtual double Angle
        {
            get
            {
                // This is the same quadrant mapping as AngleOnCenter. The result is the direction
                // from Start to End in degrees, from 0 up to but not including 360.
                double ang = 57.29577951308232 * Math.Atan2(Math.Abs(this.Start.Y - this.End.Y), Math.Abs(this.Start.X - this.End.X));
                if ((this.End.X <= this.Start.X) && (this.End.Y >= this.Start.Y))
                {
                    ang = 180.0 - ang;
                }
                else
                {
                    if ((this.End.X <= this.Start.X) && (this.End.Y <= this.Start.Y))
                    {
                        ang = 180.0 + ang;
                    }
                    else
                    {
                        if ((this.End.X >= this.Start.X) && (this.End.Y <= this.Start.Y))
                        {
                            ang = 360.0 - ang;
                        }
                    }
                }
                if (ang == 360)
                {
                    ang = 0.0;
                }
                return ang;
            }
            set
            {
                // Unlike AngleOnCenter, this keeps Start fixed and swings End around it at the
                // current length.
                this.End = this.Start.Project(this.Length, value, PointTypes.Vertex);
                Invalidate();
            }
        }

        /// <summary>
        /// Gets the type of the geometry.
        /// </summary>
        /// <value>The type of the geometry.</value>
        public override string GeometryTypeName
        {
            get { return "Line"; }
        }

        /// <summary>
        /// Gets the geometry indicator image.
        /// </summary>
        /// <value>The geometry indicator image.</value>
        public override Bitmap GeometryGlyph
        {
            get { return MiraRa.Properties.Resources.GeometryLine; }
        }


        /// <summary>
        /// Aligns the geometry based on reference point and mode.
        /// </summary>
        /// <param name="ReferencePoint">The reference <see cref="esgPoint"/>.</param>
        /// <param name="Mode">the <see cref="AlignmentModes"/>.</param>
        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
            double xAlign = 0.0;
            double yAlign = 0.0;
            if (Mode == AlignmentModes.Top)
            {
                yAlign = ReferencePoint.Y - this.Top;
            }
            else
            {
                if (Mode == AlignmentModes.Middle)
                {
                    yAlign = ReferencePoint.Y - this.Center.Y;
                }
                else
                {
                    if (Mode == AlignmentModes.Bottom)
                    {
                        yAlign = ReferencePoint.Y - this.Bottom;
                    }
                    else
                    {
                        if (Mode == AlignmentModes.Left)
                        {
                            xAlign = ReferencePoint.X - this.Left;
                        }
                        else
                        {
                            if (Mode == AlignmentModes.Center)
                            {
                                xAlign = ReferencePoint.X - this.Center.X;
                            }
                            else
                            {
                                if (Mode == AlignmentModes.Right)
                                {
                                    xAlign = ReferencePoint.X - this.Right;
                                }
                            }
                        }
                    }
                }
            }
            this.Move(xAlign, yAlign, null);
        }

        /// <summary>
        /// Boundings the points.
        /// </summary>
        /// <returns></returns>
        public override esgPoint[] BoundingPoints()
        {
            return new esgPoint[] { Start, End };
        }

        /// <summary>
        /// Returns Lines to draw
        /// </summary>
        public override esgLine[] Lines()
        {
            // This returns a new line sharing this line's point values, with category None and the
            // default style.
            return new esgLine[] { new esgLine(this.Start, this.End, GeometryCategories.None) };
        }

        /// <summary>
        /// MBRs this instance.
        /// </summary>
        /// <returns></returns>
        public override esgRegion MBR()
        {
            return new esgRegion(this);
        }

        /// <summary>
        /// Extends the specified line in the direction specified by length.
        /// </summary>
        /// <param name="Length">The length to extend the line.</param>
        /// <param name="Side">The side on which to extend.</param>
        public void Extend(double Length, LineExtensions Side)
        {
            if ((Side & LineExtensions.Start) == LineExtensions.Start)
            {
                // Start is pushed further away from End, along the direction End to Start. A
                // negative Length shortens the line from that side instead.
                this.Start = this.Start.Project(Length, this.End.Angle(this.Start), PointTypes.Vertex);
            }
            if ((Side & LineExtensions.End) == LineExtensions.End)
            {
                // Each end is handled separately, so LineExtensions flags combined with | extend
                // both ends. This step uses the direction computed after Start may already have
                // moved, which keeps the same bearing.
                this.End = this.End.Project(Length, this.Start.Angle(this.End), PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Extends the specified length.
        /// </summary>
        /// <param name="Length">The length to extend.</param>
        public void Extend(double Length)
        {
            this.End = this.End.Project(Length, this.Start.Angle(this.End), PointTypes.Vertex);
        }

        /// <summary>
        /// Snaps the specified planar sub division.
        /// </summary>
        /// <param name="PointRef">The point reference.</param>
        /// <param name="Tolerance">The tolerance.</param>
        /// <param name="PointSnap">The point snap.</param>
        /// <returns></returns>
        public bool Snap(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            double snappingAngle = esgMath.FixAngle(this.Angle + 90.0);
            // The stick is a segment 2 * Tolerance long through PointRef, perpendicular to this
            // line. It meets the line at the foot of the perpendicular. The snap succeeds only
            // when that foot lies on this segment and within Tolerance of PointRef along the
            // stick.
            esgLine stick = new esgLine(PointRef.Project(Tolerance, snappingAngle, PointTypes.Vertex), PointRef.Project(Tolerance, esgMath.FixAngle(snappingAngle + 180.0), PointTypes.Vertex), GeometryCategories.None);
            if ((this.Intersect(stick, out PointSnap) && this.OnSegment(ref PointSnap)) && (stick.OnSegment(ref PointSnap)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Relatives the angle.
        /// </summary>
        /// <param name="RelativeLine">The relative line.</param>
        /// <returns></returns>
        public double RelativeAngle(esgLine RelativeLine)
        {
            double x1 = this.End.X - this.Start.X;
            double y1 = this.End.Y - this.Start.Y;
            double x2 = RelativeLine.End.X - RelativeLine.Start.X;
            double y2 = RelativeLine.End.Y - RelativeLine.Start.Y;
            // This returns the unsigned angle between the two direction vectors, from 0 to 180
            // degrees, so clockwise and counterclockwise turns are not told apart. A zero-length
            // line on either side makes the division 0/0, giving NaN.
            return Math.Acos((x1 * x2 + y1 * y2) / (Math.Sqrt(x1 * x1 + y1 * y1) * Math.Sqrt(x2 * x2 + y2 * y2))) * 180.0 / 3.141592653589793;
        }

        /// <summary>
        /// Scales the specified reference point.
        /// </summary>
        /// <param name="RefPoint">The reference point.</param>
        /// <param name="ScaleX">The scale X.</param>
        /// <param name="ScaleY">The scale Y.</param>
        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            this.Start.Scale(RefPoint, ScaleX, ScaleY);
            this.End.Scale(RefPoint, ScaleX, ScaleY);
        }

        /// <summary>
        /// Rotates the specified reference point.
        /// </summary>
        /// <param name="RefPoint">The reference point.</param>
        /// <param name="Degrees">The degrees.</param>
        /// <param name="Direction">The rotation direction.</param>
        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            if (Direction == ArcDirections.Clockwise)
            {
                // Clockwise subtracts degrees because angles grow counterclockwise. Each end keeps
                // its distance from RefPoint and only its bearing changes.
                this.Start = RefPoint.Project(RefPoint.Distance(this.Start), esgMath.FixAngle(RefPoint.Angle(this.Start) - Degrees), PointTypes.Vertex);
                this.End = RefPoint.Project(RefPoint.Distance(this.End), esgMath.FixAngle(RefPoint.Angle(this.End) - Degrees), PointTypes.Vertex);
                return;
            }
            this.Start = RefPoint.Project(RefPoint.Distance(this.Start), esgMath.FixAngle(RefPoint.Angle(this.Start) + Degrees), PointTypes.Vertex);
            this.End = RefPoint.Project(RefPoint.Distance(this.End), esgMath.FixAngle(RefPoint.Angle(this.End) + Degrees), PointTypes.Vertex);
        }

        /// <summary>
        /// Determines whether [left side] [the specified this point].
        /// </summary>
        /// <param name="thePoint">The this point.</param>
        /// <returns>
        ///   <c>true</c> if [left side] [the specified this point]; otherwise, <c>false</c>.
        /// </returns>
        public bool LeftSide(ref esgPoint thePoint)
        {
            return -this.m_B * (thePoint.Y - this.Start.Y) - this.m_A * (thePoint.X - this.Start.X) < 0;
        }

        /// <summary>
        /// Flips the h.
        /// </summary>
        /// <param name="Center">The center.</param>
        public override void FlipH(esgPoint Center)
        {
            // The base flip runs first. The coordinate mirror is then applied here, followed by
            // Invalidate.
            base.FlipH(Center);
            // This mirrors x about Center.X. Example: Center.X = 10 and x = 3 give 17.
            this.Start.X = Center.X + (Center.X - this.Start.X);
            this.End.X = Center.X + (Center.X - this.End.X);
            this.Invalidate();
        }

        /// <summary>
        /// Flips the v.
        /// </summary>
        /// <param name="Center">The center.</param>
        public override void FlipV(esgPoint Center)
        {
            base.FlipV(Center);
            this.Start.Y = Center.Y + (Center.Y - this.Start.Y);
            this.End.Y = Center.Y + (Center.Y - this.End.Y);
            this.Invalidate();
        }

        /// <summary>
        /// Snap Points, where the geometry can snap to.
        /// </summary>
        /// <returns></returns>
        public override esgPoint[] SnapPoints()
        {
            return new esgPoint[] { this.Start, this.End };
        }

        /// <summary>
        /// Readouts the specified format.
        /// </summary>
        /// <param name="Formatter">The format.</param>
        /// <returns></returns>
        public override string Readout(IFormatReadout Formatter)
        {
            // Length and angle are rounded to one decimal before formatting, so 89.96 degrees
            // reads as 90.
            return string.Format("{0} {1}", Formatter.FormatDistance(Math.Round(this.Length, 1)), Formatter.FormatAngle(Math.Round(Angle, 1)));
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Makes sure the points are valid and spherical, etc.
        /// </summary>
        public void ValidatePoints()
        {
            this.Start.Validate();
            this.End.Validate();
        }

        /// <summary>
        /// Returns a string that represents the line.
        /// </summary>
        /// <returns>The start and end points of the line.</returns>
        public override string ToString()
        {
            return "{" + this.Start + " -> " + this.End + "}";
        }

        // esgLineMethodSheet for alignment

        /// <summary>
        /// Aligns the specified point ref.
        /// </summary>
        /// <param name="PointRef">The point ref.</param>
        /// <param name="ExcludeBuffer">The exclude buffer.</param>
        /// <param name="XTolerance">The x tolerance.</param>
        /// <param name="YTolerance">The y tolerance.</param>
        /// <param name="XAlign">The x align.</param>
        /// <param name="YAlign">The y align.</param>
        public virtual void Align(esgPoint PointRef, double ExcludeBuffer, ref double XTolerance, ref double YTolerance, ref double XAlign, ref double YAlign)
        {
            // While the line is being edited, an endpoint within ExcludeBuffer of PointRef is the
            // one being dragged, so it is skipped and does not align to itself. When not editing,
            // both ends always take part.
            if ((!this.InEdit) || (this.Start.Distance(PointRef) > ExcludeBuffer))
            {
                this.Start.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
            if ((!this.InEdit) || (this.End.Distance(PointRef) > ExcludeBuffer))
            {
                this.End.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
        }

        // esgLineMethodSheet for Mathematics

        /// <summary>
        /// Percents the along line.
        /// </summary>
        /// <param name="Percent">The percent.</param>
        /// <returns></returns>
        public esgPoint PercentAlongLine(double Percent)
        {
            // Percent is a fraction, not 0 to 100. A value of 0.5 gives the midpoint, and values
            // below 0 or above 1 land on the extension of the line.
            return new esgPoint(Start.X + (End.X - Start.X) * Percent, Start.Y + (End.Y - Start.Y) * Percent, PointTypes.Vertex);
        }

        /// <summary>
        /// Points the along line.
        /// </summary>
        /// <param name="Distance">The distance.</param>
        /// <returns></returns>
        public esgPoint PointAlongLine(double Distance)
        {
            // This follows the current Angle from Start, so a negative Distance goes backwards
            // past Start.
            return this.Start.Project(Distance, this.Angle, PointTypes.Vertex);
        }

        /// <summary>
        /// The point on the line whose vertical distance from Start is Distance.
        /// </summary>
        public esgPoint PointAlongLine_Vertical(double Distance)
        {
            return PointAlongLine(Distance / Math.Abs(Math.Sin(esgMath.Radians(this.Angle))));
        }

        /// <summary>
        /// The point on the line whose horizontal distance from Start is Distance.
        /// </summary>
        public esgPoint PointAlongLine_Horizontal(double Distance)
        {
            return PointAlongLine(Distance / Math.Abs(Math.Cos(esgMath.Radians(this.Angle))));
        }

        /// <summary>
        /// Inverts this instance.
        /// </summary>
        /// <returns></returns>
        public esgLine Invert()
        {
            return new esgLine(this.End, this.Start, GeometryCategories.None);
        }

        /// <summary>
        /// Parallels the line.
        /// </summary>
        /// <param name="Offset">The offset.(pos is right, neg is left)</param>
        /// <returns></returns>
        public esgLine ParallelLine(double Offset)
        {
            // The normal (dy, -dx) points to the right of the direction of travel when y is up.
            // For example, a line running along +x gets normal (0,-1), so a positive Offset moves
            // it down and a negative one moves it up.
            double deltaX = this.End.X - this.Start.X;
            double deltaY = this.End.Y - this.Start.Y;
            //Normal vector
            double nx = deltaY;
            double ny = -deltaX;

            double magnitude = Math.Sqrt(nx * nx + ny * ny);
            //unit
            nx = nx / magnitude;
            ny = ny / magnitude;
            nx = nx * Offset;
            ny = ny * Offset;
            esgPoint start = this.Start;
            esgPoint end = this.End;
            // A zero-length line gives magnitude = 0 and NaN components. In that case the copy keeps
            // the original points instead of taking NaN coordinates.
            if (!(double.IsNaN(nx) || double.IsNaN(ny)))
            {
                start = new esgPoint(this.Start.X + nx, this.Start.Y + ny, PointTypes.Vertex);
                end = new esgPoint(this.End.X + nx, this.End.Y + ny, PointTypes.Vertex);
            }
            return new esgLine(this.Color, this.Weight, start, end);
        }

        /// <summary>
        /// Breaks at the specified distance.
        /// </summary>
        /// <param name="Distance">The distance.</param>
        /// <param name="Line1">The line1.</param>
        /// <param name="Line2">The line2.</param>
        public void BreakAtDistance(double Distance, out esgLine Line1, out esgLine Line2)
        {
            // The break point is measured from Start. A distance beyond Length puts it past End,
            // and the two pieces then overlap.
            esgPoint breakPt = this.PointAlongLine(Distance);
            Line1 = new esgLine(this.Start, breakPt, GeometryCategories.None);
            Line2 = new esgLine(breakPt, this.End, GeometryCategories.None);
        }

        /// <summary>
        /// Breaks at the specified break point.
        /// </summary>
        /// <param name="BreakPoint">The break point.</param>
        /// <param name="Line1">The line1.</param>
        /// <param name="Line2">The line2.</param>
        public void BreakAtPoint(esgPoint BreakPoint, out esgLine Line1, out esgLine Line2)
        {
            Line1 = new esgLine(this.Start, BreakPoint, GeometryCategories.None);
            Line2 = new esgLine(BreakPoint, this.End, GeometryCategories.None);
        }

        /// <summary>
        /// Determines whether the specified point falls on the line.
        /// </summary>
        /// <param name="ThePoint">The point in question.</param>
        /// <returns>
        ///   <c>true</c> if the specified this point falls on the line; otherwise, <c>false</c>.
        /// </returns>
        public bool OnLine(ref esgPoint ThePoint, double Tolerance = 0.1f)
        {
            // The tolerance is compared with |Ax + By - C|, and A and B are not normalised, so
            // this value equals the perpendicular distance multiplied by the segment length. For a
            // 10-unit line, the default 0.1 accepts points only about 0.01 units off the line. On
            // a 0.5-unit line it accepts points about 0.2 units off.
            return Math.Abs(m_A * ThePoint.X + m_B * ThePoint.Y - m_C) < Tolerance;
        }

        /// <summary>
        /// Determines whether the specified this point is on segment.
        /// </summary>
        /// <param name="ThePoint">The this point.</param>
        /// <returns>
        ///   <c>true</c> if the specified this point is on segment; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool OnSegment(ref esgPoint ThePoint, double Tolerance = 0.1f)
        {
            if (OnLine(ref ThePoint, Tolerance))
            {
                // The bounds are compared at 3 decimals, so a point within 0.0005 outside the box
                // around the ends still counts. For vertical or horizontal lines this box has zero
                // width, which is why the rounding matters.
                return Math.Round(Math.Min(this.Start.X, this.End.X), 3) <= Math.Round(ThePoint.X, 3) && Math.Round(Math.Max(this.Start.X, this.End.X), 3) >= Math.Round(ThePoint.X, 3) &&
                            Math.Round(Math.Min(this.Start.Y, this.End.Y), 3) <= Math.Round(ThePoint.Y, 3) && Math.Round(Math.Max(this.Start.Y, this.End.Y), 3) >= Math.Round(ThePoint.Y, 3);
            }
            return false;
        }

        public bool OnSegmentExclusive(ref esgPoint ThePoint, double Tolerance = 0.1f)
        {
            if (!OnSegment(ref ThePoint, Tolerance))
                return false;
            // Endpoints are excluded only on exact coordinate equality. A point a rounding error
            // away from an end still counts as interior.
            return !((ThePoint.X== this.Start.X && ThePoint.Y== this.Start.Y) || (ThePoint.X== this.End.X && ThePoint.Y== this.End.Y) );
        }

        /// <summary>
        /// Normalizes the interior to left to right.
        /// </summary>
        public virtual void Normalize()
        {
            // Coordinates are swapped in place on the existing point objects, so Start always has
            // the smaller X afterwards. For vertical lines, where the X values are equal, nothing
            // is swapped.
            if (this.Start.X > this.End.X)
            {
                double TempX = this.Start.X;
                this.Start.X = this.End.X;
                this.End.X = TempX;
                TempX = this.Start.Y;
                this.Start.Y = this.End.Y;
                this.End.Y = TempX;
            }
        } 
        /// <summary>
        /// Intersects the specified line.
        /// </summary>
        /// <param name="TheLine">The specified line.</param>
        /// <param name="ThePoint">The resulting point.</param>
        /// <returns>
        ///   <c>true</c> if geometry intersects line; otherwise, <c>false</c>.
        /// </returns>
        public bool Intersect(esgLine TheLine, out esgPoint ThePoint)
        {
            // Start and End are public fields and can be reassigned without recomputing the
            // coefficients, so both lines refresh them here before solving.
            SetUpABC();
            TheLine.SetUpABC();
            try
            {
                // This solves the two equations A x + B y = C by Cramer's rule. The determinant is
                // zero when the lines are parallel or either line has zero length.
                double det = (((TheLine.m_A * this.m_B) - (TheLine.m_B * this.m_A)));
                if (det == 0)
                {
                    ThePoint = esgPoint.EmptyPoint;
                    return false;
                }
                // Rounding to 13 decimals removes floating-point noise from the solved point, so
                // the later rounded bounds checks in OnSegment see a stable value.
                esgPoint retPoint = new esgPoint((Math.Round(((TheLine.m_C * this.m_B) - (TheLine.m_B * this.m_C)) / det,13)),
                                                            (Math.Round(((TheLine.m_A * this.m_C) - (this.m_A * TheLine.m_C)) / det,13)), PointTypes.Vertex);
                ThePoint = retPoint;
                return true;
            }
            catch
            {
                ThePoint = esgPoint.EmptyPoint;
                return false;
            }
        }

        // A line from (X, Y), or Start, running Length at Angle (degrees).
        public static esgLine ProjectLine(double X, double Y, double Length, double Angle)
        {
            return new esgLine(new esgPoint(X, Y, PointTypes.Vertex), Length, Angle);
        }

        public static esgLine ProjectLine(esgPoint Start, double Length, double Angle)
        {
            return new esgLine(Start, Length, Angle);
        }

        // WithinSegments: the point must lie on both segments; otherwise the lines count as endless.
        public bool Intersect(esgLine TheLine, out esgPoint ThePoint, bool WithinSegments)
        {
            if (!Intersect(TheLine, out ThePoint) || double.IsNaN(ThePoint.X) || double.IsInfinity(ThePoint.X)) return false;
            return !WithinSegments || (OnSegment(ref ThePoint) && TheLine.OnSegment(ref ThePoint));
        }

        /// <summary>
        /// Finds the intersection with the geometries of the layer that lies closest to the reference point.
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="ptRef"></param>
        /// <param name="ThePoint"></param>
        /// <returns></returns>
        public bool IntersectClosest(IEnumerable<esgGraphic> layer, esgPoint ptRef, out esgPoint ThePoint)
        {
            // The first hit is taken as is. Later hits replace it only when strictly nearer to
            // ptRef, so ties keep the earlier graphic in the layer order.
            ThePoint = esgPoint.EmptyPoint;
            esgPoint ptIntersect;
            esgLine segment;
            foreach (esgGraphic graphic in layer)
            {
                if (FindIntersection(graphic, out ptIntersect, out segment))
                {
                    if (ThePoint.IsEmpty)
                    {
                        ThePoint = ptIntersect;
                        continue;
                    }
                    if (ptRef.Distance(ptIntersect) < ptRef.Distance(ThePoint))
                    {
                        ThePoint = ptIntersect;
                    }
                }
            }
            return !ThePoint.IsEmpty;

        }

        public bool FindIntersection(esgGraphic Geometry, out esgPoint IntersectPoint, out esgLine IntersectLine)
        {
            // Both candidate slots start as fresh points. IntersectPoint is invalidated so callers
            // can test it when nothing is found.
            esgPoint ptIntersection = new esgPoint();

            esgPoint ptIntersection2 = new esgPoint();

            IntersectLine = null;
            IntersectPoint = new esgPoint() ;
            IntersectPoint.Invalidate();
            if (Geometry is esgArc3pt)
            {
                esgArc3pt arc = (esgArc3pt)Geometry;
                if (arc.Intersect(this, ref ptIntersection, ref ptIntersection2))
                {
                    //pick the best candidate
                    ptIntersection = BestArcPoint(this, ptIntersection, ptIntersection2);
                    // The candidate must lie at least BUFFER beyond Start. It must also be closer
                    // to End than the line's length, which is a circle of radius Length around
                    // End. Both tests must pass before the arc's chord is returned.
                    if (ptIntersection.IsValid && esgMath.Distance(ptIntersection, End) < this.Length && esgMath.Distance(ptIntersection, Start) >= BUFFER)
                    {
                        IntersectLine = arc.AngleCord(ptIntersection);
                        IntersectPoint = ptIntersection;
                        return true;
                    }
                }
            }
            else if (Geometry is esgArcCenter)
            {
                esgArcCenter arc = (esgArcCenter)Geometry;
                if (arc.Intersect(this, ref ptIntersection, ref ptIntersection2))
                {
                    //pick the best candidate
                    ptIntersection = BestArcPoint(this, ptIntersection, ptIntersection2);
                    if (ptIntersection.IsValid && esgMath.Distance(ptIntersection, End) < this.Length && esgMath.Distance(ptIntersection, Start) >= BUFFER)
                    {
                        IntersectLine = arc.AngleCord(ptIntersection);
                        IntersectPoint = ptIntersection;
                        return true;
                    }
                }
            }
            else if (Geometry is esgEllipse)
            {
                esgEllipse elipse = (esgEllipse)Geometry;
                if (elipse.Intersect(this, ref ptIntersection, ref ptIntersection2))
                {
                    //pick the best candidate
                    ptIntersection = BestArcPoint(this, ptIntersection, ptIntersection2);
                    // This check also requires the point to lie on both the ellipse and this
                    // segment. When the ellipse reports an intersection but the candidate fails,
                    // the method returns false at once instead of falling through.
                    if (esgMath.Distance(ptIntersection, Start) > BUFFER && esgMath.Distance(ptIntersection, End) < this.Length  && elipse.OnSegment(ref ptIntersection) && OnSegment(ref ptIntersection))
                    {
                        IntersectLine = elipse.AngleCord(ptIntersection);
                        IntersectPoint = ptIntersection;
                       return true;
                    }
                    return false;
                }
            }
            else if (Geometry is esgRectangle2)
            {
                esgRectangle2 rect = (esgRectangle2)Geometry;
                // The search starts at the full line length, so only hits nearer to Start than
                // End's distance can win.
                double CloseDistance = this.Length;
                double ClcDistance = 0;
                foreach (esgLine line in rect.Lines())
                {
                    if (line.Intersect(this, out ptIntersection) && esgMath.Distance(ptIntersection, Start) > BUFFER && esgMath.Distance(ptIntersection, End) < this.Length
                        && line.OnSegment(ref ptIntersection) && OnSegment(ref ptIntersection))
                    {
                        ClcDistance = esgMath.Distance(Start, ptIntersection);
                        if (ClcDistance < CloseDistance)
                        {
                            CloseDistance = ClcDistance;
                            IntersectLine = line;
                            IntersectPoint = ptIntersection;
                        }
                    }
                }
                // ClcDistance is only set for candidates lying more than BUFFER from Start, so a
                // positive value means at least one edge produced an accepted hit. IntersectPoint
                // then holds the hit nearest Start.
                return ClcDistance > 0;
            }
            else if (Geometry is esgLine)
            {
                esgLine line = (esgLine)Geometry;
                if (line.Intersect(this, out ptIntersection) && esgMath.Distance(ptIntersection, Start) > BUFFER && esgMath.Distance(ptIntersection, End) < this.Length  && line.OnSegment(ref ptIntersection) && OnSegment(ref ptIntersection))
                {
                    IntersectLine = line;
                    IntersectPoint = ptIntersection;
                    return true;
                }
            }
            else if (Geometry is esgCircle)
            {
                esgCircle circle = (esgCircle)Geometry;
                if (circle.Intersect(this, ref ptIntersection, ref ptIntersection2))
                {
                    ptIntersection = BestArcPoint(this, ptIntersection, ptIntersection2);
                    if (ptIntersection.IsValid && esgMath.Distance(ptIntersection, End) < this.Length && esgMath.Distance(ptIntersection, Start) >= BUFFER)
                    {
                        IntersectLine = circle.AngleCord(ptIntersection);
                        IntersectPoint = ptIntersection;
                        return true;
                    }
                }
            }
            else if (Geometry is esgCompositPolyline)
            {
                esgCompositPolyline polyline = (esgCompositPolyline)Geometry;
                double CloseDistance = this.Length;
                double ClcDistance = 0;
                // Arc members use the arc's chord at the hit point as IntersectLine. Straight
                // members use the member itself. In both cases the nearest qualifying hit to Start
                // wins.
                foreach (esgLine line in polyline.CompositeSegments)
                {
                    if (line is esgArc3pt)
                    {
                        esgArc3pt arc = (esgArc3pt)line;
                        if (arc.Intersect(this, ref ptIntersection, ref ptIntersection2))
                        {
                            ptIntersection = BestArcPoint(this, ptIntersection, ptIntersection2);
                            if (ptIntersection.IsValid)
                            {
                                double arcDistance = esgMath.Distance(Start, ptIntersection);
                                if (arcDistance < CloseDistance && esgMath.Distance(ptIntersection, End) < this.Length && esgMath.Distance(ptIntersection, Start) >= BUFFER)
                                {
                                    ClcDistance = arcDistance;
                                    CloseDistance = ClcDistance;
                                    IntersectLine = arc.AngleCord(ptIntersection);
                                    IntersectPoint = ptIntersection;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (line.Intersect(this, out ptIntersection) && esgMath.Distance(ptIntersection, Start) > BUFFER && esgMath.Distance(ptIntersection, End) < this.Length
                            && line.OnSegment(ref ptIntersection) && OnSegment(ref ptIntersection))
                        {
                            ClcDistance = esgMath.Distance(Start, ptIntersection);
                            if (ClcDistance < CloseDistance)
                            {
                                CloseDistance = ClcDistance;
                                IntersectLine = line;
                                IntersectPoint = ptIntersection;
                            }
                        }
                    }
                }
                return ClcDistance > 0;
            }
            else if (Geometry is esgPolyline)
            {
                esgPolyline polyline = (esgPolyline)Geometry;
                double CloseDistance = this.Length;
                double ClcDistance = 0;
                foreach (esgLine line in polyline.Lines())
                {
                    if (line.Intersect(this, out ptIntersection) && esgMath.Distance(ptIntersection, Start) > BUFFER && esgMath.Distance(ptIntersection, End) < this.Length
                        && line.OnSegment(ref ptIntersection) && OnSegment(ref ptIntersection))
                    {
                        ClcDistance = esgMath.Distance(Start, ptIntersection);
                        // Distances are compared at 5 decimals with <=. When two segments meet at
                        // a shared vertex and both report it, the later segment in Lines() wins
                        // the tie and becomes IntersectLine.
                        double trimmedclclength = Math.Round(ClcDistance, 5);
                        double trimmedclosedistance = Math.Round(CloseDistance, 5);
                        if (trimmedclclength <= trimmedclosedistance)
                        {
                            CloseDistance = ClcDistance;
                            IntersectLine = line;
                            IntersectPoint = ptIntersection;
                        }
                    }
                }
                return ClcDistance > 0;
            }
            return false;
        }


        /// <summary>
        /// The result is 0 when FindIntersection reports a hit, and closestLine is then a
        /// zero-length line at the hit. Otherwise, for two non-crossing segments, the minimum
        /// distance is always reached at an endpoint of one of them. So the four
        /// endpoint-to-segment distances cover every case, and closestLine runs from that endpoint
        /// to its nearest point.
        /// </summary>
        public double Distance(esgLine line, out esgLine closestLine)
        {
            // This default is returned unchanged only if every distance below is infinite or NaN.
            closestLine = new esgLine();
            esgPoint pt;
            esgLine line2;
            if (FindIntersection(line, out pt, out line2))
            {
                closestLine = new esgLine(pt, pt, GeometryCategories.None);
                return 0.0;
            }

            esgPoint ptClosest;
            double ptDistance;
            double smallestDistance = double.MaxValue;

            ptDistance = line.Distance(Start, out ptClosest);
            if (ptDistance < smallestDistance)
            {
                smallestDistance = ptDistance;
                closestLine = new esgLine(Start, ptClosest, GeometryCategories.None);
            }
            ptDistance = line.Distance(End, out ptClosest);
            if (ptDistance < smallestDistance)
            {
                smallestDistance = ptDistance;
                closestLine = new esgLine(End, ptClosest, GeometryCategories.None);
            }
            ptDistance = Distance(line.Start, out ptClosest);
            if (ptDistance < smallestDistance)
            {
                smallestDistance = ptDistance;
                closestLine = new esgLine(line.Start, ptClosest, GeometryCategories.None);
            }
            ptDistance = Distance(line.End, out ptClosest);
            if (ptDistance < smallestDistance)
            {
                smallestDistance = ptDistance;
                closestLine = new esgLine(line.End, ptClosest, GeometryCategories.None);
            }

            return smallestDistance;
        }


        /// <summary>
        /// Calculates the distance of the line to the specified <see cref="esgPoint"/>.
        /// </summary>
        /// <param name="point">The <see cref="esgPoint"/>.</param>
        /// <param name="closest">The calculated point.</param>
        /// <returns>the distance on the line to the specified <see cref="esgPoint"/>.
        /// See http://stackoverflow.com/questions/849211/shortest-distance-between-a-point-and-a-line-segment </returns>
        public double Distance(esgPoint point, out esgPoint closest)
        {
            double deltaX = this.End.X - this.Start.X;
            double deltaY = this.End.Y - this.Start.Y;
            // For a zero-length segment the projection would divide by zero, so the plain
            // point-to-point distance to Start is returned.
            if (deltaX == 0 && deltaY == 0)
            {
                closest = this.Start;
                deltaX = point.X - this.Start.X;
                deltaY = point.Y - this.Start.Y;
                return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            }
            // r is the projection parameter of the point along Start to End. 0 is Start, 1 is End,
            // and values outside are clamped to the nearer endpoint. Example: segment (0,0) to
            // (10,0) and point (4,3) give r = 0.4, closest point (4,0), distance 3.
            double r = ((point.X - this.Start.X) * deltaX + (point.Y - this.Start.Y) * deltaY)
                      / (deltaX * deltaX + deltaY * deltaY);
            if (r < 0)
            {
                closest = new esgPoint(Start.X, Start.Y, PointTypes.Vertex);
                deltaX = point.X - this.Start.X;
                deltaY = point.Y - this.Start.Y;
            }
            else if (r > 1)
            {
                closest = new esgPoint(End.X, End.Y, PointTypes.Vertex);
                deltaX = point.X - this.End.X;
                deltaY = point.Y - this.End.Y;
            }
            else
            {
                closest = new esgPoint(Start.X + r * deltaX, Start.Y + r * deltaY, PointTypes.Vertex);
                deltaX = point.X - closest.X;
                deltaY = point.Y - closest.Y;
            }
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }


        /// <summary>
        /// Bests the arc point.
        /// </summary>
        /// <param name="Beam">The beam.</param>
        /// <param name="Candidate1">The candidate1.</param>
        /// <param name="Candidate2">The candidate2.</param>
        /// <returns></returns>
        private esgPoint BestArcPoint(esgLine Beam, esgPoint Candidate1, esgPoint Candidate2)
        {
            esgPoint BestPoint = Candidate1;
            // Arc and circle intersections can return a first candidate sitting on Start, which is
            // where a ray leaves the shape. In that case the second candidate is taken instead.
            if (esgMath.Distance(Beam.Start, BestPoint) < BUFFER)
                BestPoint = Candidate2;
            return BestPoint;
        }
        /// <summary>
        /// Clips the length of to.
        /// </summary>
        /// <param name="ClipLength">Length of the clip.</param>
        /// <returns></returns>
        public esgLine ClipToLength(double ClipLength)
        {
            if (this.Length < ClipLength)
            {
                return new esgLine(this.Start, this.End, GeometryCategories.None);
            }
            // When the line is longer than ClipLength, Start is kept and End is placed ClipLength
            // away along the current angle. Otherwise an unchanged copy is returned.
            return new esgLine(this.Start, esgMath.OffsetDistanceDegrees(Start, ClipLength, this.Angle), GeometryCategories.None);
        }

        /// <summary>
        /// Points the on side.
        /// </summary>
        /// <param name="thePoint">The this point.</param>
        /// <returns></returns>
        public LineSides PointOnSide(esgPoint thePoint)
        {
            esgPoint ptCenter = this.Center;
            // The divider is a 0.2-unit segment through the centre, perpendicular to the line. The
            // point is put on the side whose divider end is nearer. A point exactly on the line is
            // equally distant and reports Right.
            esgLine Divide = new esgLine(ptCenter.Project(0.1, Angle - 90, PointTypes.Vertex),
                                        ptCenter.Project(0.1, Angle + 90, PointTypes.Vertex), GeometryCategories.None);

            if (thePoint.Distance(Divide.Start) < thePoint.Distance(Divide.End)) return LineSides.Left;
            return LineSides.Right;
        }

        /// <summary>
        /// Move geometry
        /// </summary>
        /// <param name="deltaX">amount to move in the X direction</param> <param name="deltaY">amount to move in the Y direction</param>
        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            Start.Move(deltaX, deltaY);
            End.Move(deltaX, deltaY);
            // Dynamic geometry is refreshed only when a surface is supplied. Align passes null, so
            // it never triggers an update.
            if (this is IDynamicGeometry && surface != null) (this as IDynamicGeometry).UpdateDynamics(surface);
            
            // The coefficients must be recomputed after moving the points, or OnLine and LeftSide
            // would test against the old position.
            SetUpABC();
            Invalidate();
        }

        /// <summary>
        /// Sets up A, B, C.
        /// </summary>
        protected internal void SetUpABC()
        {
            // Line is Ax+By=C
            m_A = this.End.Y - this.Start.Y;
            // Start (0,0) and End (4,2) give A = 2, B = -4, C = 0. The point (2,1) gives 2*2 - 4*1
            // = 0, so it lies on the line. A and B are the direction deltas, not a unit normal.
            m_B = this.Start.X - this.End.X;
            // C is taken from Start, so End satisfies the equation only up to floating-point
            // rounding. Any change to Start or End leaves m_A, m_B and m_C stale until this method
            // runs again.
            m_C = m_A * this.Start.X + m_B * this.Start.Y;
        }

        #region [ IMPORT/EXPORT ]
        /// <summary>
        /// Node Saves to the specified node.
        /// </summary>
        /// <param name="Node">The node.</param>
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("PointStart", Start.XMLString);
            Node.AddAttribute("PointEnd", End.XMLString);
        }

        /// <summary>
        /// Loads the specified node.
        /// </summary>
        /// <param name="Node">The node.</param>
        public override void XMLNodeLoad(XmlElement Node)
        {
            // A plain black pen is set first so that style attributes read by the base loader
            // override it. A node without them still ends up with a usable pen.
            LineStyle = new Pen(Color.Black);
            base.XMLNodeLoad(Node);
            // The points are loaded after the base data and written into the existing point
            // objects. SetUpABC is not called here, so callers that rely on m_A, m_B and m_C must
            // refresh them.
            Start.XMLString = Node.GetAttribute("PointStart");
            End.XMLString = Node.GetAttribute("PointEnd");
        }

        /// <summary>
        /// Gets the SVG.
        /// </summary>
        /// <returns></returns>
        public override string SVG(XmlDocument doc = null, RenderSurface Surface = null)
        {
            if (doc == null) doc = new XmlDocument();
            XmlElement node = doc.CreateElement("line");
            PointF ptStart = (PointF)Start, ptEnd = (PointF)End;
            // Without a surface, the SVG uses raw world coordinates. With a surface, it uses view
            // coordinates, where y direction follows the view transform.
            if (Surface!=null)
            {
                ptStart = Surface.TransWorldToView(Start);
                ptEnd = Surface.TransWorldToView(End);
            }
            node.AddAttribute("x1", ptStart.X);
            node.AddAttribute("y1", ptStart.Y);
            node.AddAttribute("x2", ptEnd.X);
            node.AddAttribute("y2", ptEnd.Y);

            SVGStyle(node);

            return node.OuterXml;
        }

        /// <summary>
        /// Gets or sets the XML string.
        /// </summary>
        /// <value>
        /// The XML string.
        /// </value>
        public string XMLString

        {
            get
            {
                return string.Format("{0};{1}", Start.XMLString, End.XMLString);
            }
            set
            {
                // Values without a ';', or with other than exactly two parts, are ignored and
                // leave both points unchanged.
                if (value.Contains(";"))
                {
                    string[] points = value.Split(new char[] { ';' });
                    if (points.Length == 2)
                    {
                        Start.XMLString = points[0];
                        End.XMLString = points[1];
                    }
                }
            }
        }


        /// <summary>
        /// SVGs the string element.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>the SVG string</returns>
        public override XmlElement SVGElement(XmlDocument doc)
        {
            XmlElement line = doc.CreateElement("line");
            SVGNodeSave(line);
            return line;
        }
        /// <summary>
        /// Saves the SVG element.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void SVGNodeSave(XmlElement node)
        {
            // These attributes are written before the base style attributes, unlike XMLNodeSave,
            // where the base writes first.
            node.AddAttribute("x1", Start.X);
            node.AddAttribute("y1", Start.Y);
            node.AddAttribute("x2", End.X);
            node.AddAttribute("y2", End.Y);
            base.SVGNodeSave(node);
        }

        /// <summary>
        /// Loads from SVG node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void SVGNodeLoad(XmlElement node)
        {
        }
        #endregion

        #region [ IMPLICIT CONVERSIONS ]
        /// <summary>
        /// Performs an implicit conversion from RectangleF to esgLine.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator esgLine(RectangleF Value)
        {
            // RectangleF.Top is the smaller y, so the line runs diagonally from (Left, Top) to
            // (Right, Bottom) of the rectangle.
            return new esgLine(Value.Left, Value.Top, Value.Right, Value.Bottom);
        }
        /// <summary>
        /// Performs an implicit conversion from esgLine to RectangleF.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator RectangleF(esgLine Value)
        {
            // The reverse conversion produces the axis-aligned bounding box of the two ends,
            // losing direction. Values are narrowed from double to float.
            PointF topLeft = new PointF();
            if (Value.Start.X < Value.End.X)
            {
                topLeft.X = (float)Value.Start.X;
            }
            else
            {
                topLeft.X = (float)Value.End.X;
            }
            if (Value.Start.Y < Value.End.Y)
            {
                topLeft.Y = (float)Value.Start.Y;
            }
            else
            {
                topLeft.Y = (float)Value.End.Y;
            }
            SizeF Size = new SizeF((float)Math.Abs(Value.End.X - Value.Start.X), (float)Math.Abs(Value.End.Y - Value.Start.Y));
            return new RectangleF(topLeft, Size);
        }
        #endregion

        /// <summary>
        ///  Clones the geometry.
        /// </summary>
        /// <returns></returns>
        public virtual esgLine CloneGeometry()
        {
            return new esgLine(this.Start, this.End, GeometryCategories.None) { Reflective = this.Reflective };
        }

        /// <summary>
        /// Creates a copy of this line.
        /// </summary>
        public override esgGraphic Clone()
        {
            esgLine retLine = new esgLine();
            retLine.Copy(this);
            return retLine;
        }

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="Source">The source.</param>
        public void Copy(esgLine Source)
        {
            this.Start = Source.Start;
            this.End = Source.End;
            this.SetUpABC();
            base.Copy(Source);
        }
        /// <summary>
        /// Draws the specified DC.
        /// </summary>
        /// <param name="Surface">The surface.</param>
        /// <param name="dc">The DC.</param>
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // The highlight pen is drawn first so the normal stroke sits on top of it.
            if (_Hilighted) dc.DrawLine(HilightPen, Surface.TransWorldToView(this.Start), Surface.TransWorldToView(this.End));
            dc.DrawLine(GetDrawLineStyle(Surface), Surface.TransWorldToView(this.Start), Surface.TransWorldToView(this.End));
        }

        /// <summary>
        /// Returns an array of points which will feed the esgPath styles
        /// </summary>
        /// <param name="Surface">The surface.</param>
        public virtual PointF[] DrawPath(
            RenderSurface Surface)
        {
            return new PointF[] { Surface.TransWorldToView(this.Start), Surface.TransWorldToView(this.End) };
        }

        /// <summary>
        /// Creates the interactive region.
        /// </summary>
        /// <param name="Surface">The surface.</param>
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            esgPoint SP = (esgPoint)Surface.TransWorldToView(this.Start);
            esgPoint EP = (esgPoint)Surface.TransWorldToView(this.End);

            AreaPath = new GraphicsPath();
            AreaPath.AddLine((float)SP.X, (float)SP.Y, (float)EP.X, (float)EP.Y);
            try
            {
                // Widen can throw for some paths, such as a zero-length line. The exception is
                // discarded so a region is still built from the unwidened path.
                AreaPath.Widen(AreaPen);
            }
            catch { }
            AreaRegion = new Region(AreaPath);
        }
        /// <summary>
        /// Gets the handle count.
        /// </summary>
        /// <value>
        /// The handle count.
        /// </value>
        public override int HandleCount
        {
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// Gets the handle point.
        /// </summary>
        /// <param name="handleNumber">The handle number.</param>
        /// <returns></returns>
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // Handle 1 is Start. Every other number, not only 2, maps to End.
            if (handleNumber == 1) return this.Start;
            return this.End;
        }
        /// <summary>
        /// Retrieves the cursor to display over a resizing handle.
        /// </summary>
        /// <param name="handleNumber">The handle number to hit-test.</param>
        /// <returns>A Cursor.</returns>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            if (handleNumber == 1 || handleNumber == 2)
                return Cursors.SizeAll;
            return Cursors.Default;
        }

        /// <summary>
        /// Gets the handle cursor.
        /// </summary>
        /// <param name="HandlePoint">The HandlePoint.</param>
        /// <returns></returns>
        public override Cursor GetHandleCursor(esgPoint HandlePoint)
        {
            return Cursors.Default;
        }
        /// <summary>
        /// Moves the handle to a..
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="handleNumber">The handle number.</param>
        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // As in GetHandle, any handle other than 1 moves End. Dynamics are updated before
            // Invalidate so the redraw sees the new state.
            if (handleNumber == 1)
                this.Start = point;
            else
                this.End = point;

            this.DoUpdateDynamics(Surface);
            this.Invalidate();
        }

        /// <summary>
        /// Refers the point for ortho.
        /// </summary>
        /// <param name="Handle">The handle.</param>
        /// <returns></returns>
        public override esgPoint OrthoRefPoint(int Handle)
        {
            // The ortho reference for a dragged handle is the opposite end, so orthogonal
            // constraints are measured from the fixed point.
            if (Handle == 1) return End;
            return Start;
        }
        #region [ IDXF ]
        /// <summary>
        /// Dxfs the export.
        /// </summary>
        /// <param name="Buffer">The buffer.</param>
        public virtual void DxfExport(StringBuilder Buffer)
        {
            // These are DXF group code and value pairs. Code 0 starts a LINE entity, code 8 gives
            // the layer name "0", and the two ExportPoint calls write the start and end coordinate
            // groups.
            Buffer.AppendLine("0");
            Buffer.AppendLine("LINE");
            Buffer.AppendLine(DXF.DatabaseHandle());
            Buffer.AppendLine("8");
            Buffer.AppendLine("0");
            Buffer.AppendLine(DXF.ExportPoint(0, this.Start));
            Buffer.AppendLine(DXF.ExportPoint(1, this.End));
        }
        #endregion

        #region [SnapHelper]  

        /// <summary>
        /// Snaps the middle.
        /// </summary>
        /// <param name="PointRef">The point reference.</param>
        /// <param name="Tolerance">The tolerance.</param>
        /// <param name="PointSnap">The point snap.</param>
        /// <returns></returns>
        public virtual bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            // The midpoint snaps only when it lies within Tolerance of PointRef. PointSnap stays
            // EmptyPoint otherwise.
            if (Center.Distance(PointRef) <= Tolerance)
            {
                PointSnap = this.Center;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Snaps the nearest.
        /// </summary>
        /// <param name="PointRef">The point reference.</param>
        /// <param name="Tolerance">The tolerance.</param>
        /// <param name="PointSnap">The point snap.</param>
        /// <returns></returns>
        public virtual bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            return Snap(PointRef, Tolerance, out PointSnap);
        }

        #endregion

        #region [ ILine ]
        /// <summary>
        /// Determines whether [is geometry duplicate] [the specified compare].
        /// </summary>
        /// <param name="Compare">The compare.</param>
        /// <returns></returns>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if (!(Compare is esgLine)) return false;
            esgLine line = (esgLine)Compare;
            // The comparison uses direction, so the same segment stored reversed, with Start and
            // End swapped, is not a duplicate.
            return Start == line.Start && End == line.End;

        }

        #endregion

        /// <summary>
        /// Projects the name of the point off side.
        /// </summary>
        /// <param name="side">The side.</param>
        /// <param name="distance">The distance.</param>
        /// <returns></returns>
        public esgPoint ProjectPointOffSide(LineSides side, double distance = 1)
        {
            // The point is placed perpendicular to the line through its centre, at the given
            // distance. Left uses Angle - 90 and Right uses Angle + 90.
            if (side == LineSides.Left) return Center.Project(distance, Angle - 90, PointTypes.Vertex);
            return Center.Project(distance, Angle + 90, PointTypes.Vertex);
        }
    }
}
