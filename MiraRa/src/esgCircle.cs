/*
 * Models a circle as a Center point and a _Radius in world units, with Y growing upward so that
 * Top is Center.Y plus the radius. The bounding properties, snapping, alignment and intersection
 * code all derive their results from those two values. Every transformation (Move, Scale, Rotate,
 * the flips and handle drags) writes only them and then calls Invalidate. Draw and
 * CreateInteractiveRegion both reach view pixels through ViewRectangle. The shape is written out
 * as XML attributes, as an SVG circle element and as a DXF CIRCLE entity.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using System.Xml;

using MiraRa.Properties;

using SYTAREX;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgCircle : esgGraphic, IGeometryFill, ISnapHelper, IDXF,IAlignmentHelper
    {
        /// <summary>
        /// Public and writable; the X and Y properties change its coordinates directly, without
        /// Invalidate.
        /// </summary>
        public esgPoint Center;
        /// <summary>
        /// Width, Height and Diameter all read this value as twice it and write it as half the
        /// value given.
        /// </summary>
        internal double _Radius = 0;

        #region Constructors

        /// <summary>
        /// Circles take part in ray tracing in every constructor.
        /// </summary>
        public esgCircle()
        {
            CanRayTrace = true;
        }

        public esgCircle(esgPoint Center, double Radius)
        {
            CanRayTrace = true;
            this.Center = Center;
            this._Radius = Radius;
        }

        /// <summary>
        /// Gives the circle its own pen of the given colour and weight.
        /// </summary>
        public esgCircle(System.Drawing.Color Color, float Weight, esgPoint Center, double Radius)
        {
            CanRayTrace = true;
            this.Center = Center;
            this._Radius = Radius;
            this._Pen = new Pen(Color, Weight);
        }
        #endregion

        #region Functions - Public

        /// <summary>
        /// Lighter than Clone: only the center, radius and Reflective are carried, and the pen,
        /// fill and other base state stay at the constructor's defaults.
        /// </summary>
        public virtual esgCircle CloneGeometry()
        {
            esgCircle TheNew = new esgCircle(Center, _Radius);
            TheNew.Reflective = Reflective;
            return TheNew;
        }

        public override esgGraphic Clone()
        {
            esgCircle TheNew = new esgCircle();
            TheNew.Copy(this);
            return TheNew;
        }

        /// <summary>
        /// Geometry first, then the base copy of shared graphic state.
        /// </summary>
        public void Copy(esgCircle Source)
        {
            this.Center = Source.Center;
            this._Radius = Source._Radius;
            base.Copy(Source);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Example for the four edges: center (10, 5) with radius 2 gives Top 7, Bottom 3, Left 8
        /// and Right 12.
        /// </summary>
        [Category("Geometry")]
        public double Top
        {
            get
            {
                return this.Center.Y + this._Radius;
            }
        }

        [Category("Geometry")]
        public double Bottom
        {
            get
            {
                return this.Center.Y - this._Radius;
            }
        }

        [Category("Geometry")]
        public double Left
        {
            get
            {
                return this.Center.X - this._Radius;
            }
        }

        [Category("Geometry")]

        public double Right
        {
            get
            {
                return this.Center.X + this._Radius;
            }
        }

        /// <summary>
        /// Corner of the bounding square at (Left, Top); ViewRectangle uses it as the rectangle's
        /// origin.
        /// </summary>
        [Category("Geometry")]
        public esgPoint TopLeft
        {
            get
            {
                return new esgPoint(this.Center.X - this._Radius, this.Center.Y + this._Radius, PointTypes.Vertex);
            }
        }

        [Category("Geometry")]
        public esgPoint TopRight
        {
            get
            {
                return new esgPoint(this.Center.X + this._Radius, this.Center.Y + this._Radius, PointTypes.Vertex);
            }
        }

        [Category("Geometry")]
        public esgPoint BottomLeft
        {
            get
            {
                return new esgPoint(this.Center.X - this._Radius, this.Center.Y - this._Radius, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Setting X or Y moves the circle without calling Invalidate.
        /// </summary>
        [Category("Geometry")]
        public double X
        {
            get
            {
                return Center.X;
            }
            set
            {
                Center.X = value;
            }
        }

        [Category("Geometry")]
        public double Y
        {
            get
            {
                return Center.Y;
            }
            set
            {
                Center.Y = value;
            }
        }

        [Category("Geometry")]
        public esgPoint BottomRight
        {
            get
            {
                return new esgPoint(this.Center.X + this._Radius, this.Center.Y - this._Radius, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Width and Height are the same value; setting either to 10 sets the radius to 5 and so
        /// changes both.
        /// </summary>
        [Category("Geometry")]
        public double Width
        {
            get
            {
                return this._Radius * 2;
            }
            set
            {
                this._Radius = value / 2;
            }
        }

        [Category("Geometry")]
        public double Height
        {
            get
            {
                return this._Radius * 2;
            }
            set
            {
                this._Radius = value / 2;
            }

        }

        #endregion

        #region Functions - Override

        public override string GeometryTypeName
        {
            get
            {
                return "Circle";
            }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return Resources.DrawCircle;
            }
        }

        /// <summary>
        /// Moves the circle along one axis so that the chosen edge or middle meets the reference
        /// point; any other mode leaves DX and DY at 0. Example: a Top of 7 aligned to Y 20 gives
        /// DY 13, which is passed to Move, and Move also invalidates.
        /// </summary>
        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
            double DX = 0;
            double DY = 0;

            if (Mode == AlignmentModes.Top)
            {
                DY = ReferencePoint.Y - Top;
            }
            else if (Mode == AlignmentModes.Middle)
            {
                DY = ReferencePoint.Y - Center.Y;
            }
            else if (Mode == AlignmentModes.Bottom)
            {
                DY = ReferencePoint.Y - Bottom;
            }
            else if (Mode == AlignmentModes.Left)
            {
                DX = ReferencePoint.X - Left;
            }
            else if (Mode == AlignmentModes.Center)
            {
                DX = ReferencePoint.X - Center.X;
            }
            else if (Mode == AlignmentModes.Right)
            {
                DX = ReferencePoint.X - Right;
            }

            Move(DX, DY,null);
        }

        /// <summary>
        /// Mirrors the center across the vertical line through the given point; the radius is
        /// unchanged, and a center already on that line stays put. Example: a pivot X of 10 and a
        /// center X of 14 give 6. The parameter hides the field, so the field is reached through
        /// this.Center.
        /// </summary>
        public override void FlipH(esgPoint Center)
        {
            if (this.Center.X > Center.X)
            {
                this.Center.X = Center.X - Math.Abs(Center.X - this.Center.X);
            }
            else if (this.Center.X < Center.X)
            {
                this.Center.X = Center.X + Math.Abs(Center.X - this.Center.X);
            }
            Invalidate();
        }

        /// <summary>
        /// The same mirroring, across the horizontal line through the given point.
        /// </summary>
        public override void FlipV(esgPoint Center)
        {
            if (this.Center.Y > Center.Y)
            {
                this.Center.Y = Center.Y - Math.Abs(Center.Y - this.Center.Y);
            }
            else if (this.Center.Y < Center.Y)
            {
                this.Center.Y = Center.Y + Math.Abs(Center.Y - this.Center.Y);
            }
            Invalidate();
        }


        /// <summary>
        /// Two opposite corners are enough to describe the bounding square.
        /// </summary>
        public override esgPoint[] BoundingPoints()
        {
            return new esgPoint[] { TopLeft, BottomRight };
        }

        /// <summary>
        /// Scales a graphic by a given factor
        /// </summary>
        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            // The center scales about RefPoint like any other point.
            Center.Scale(RefPoint, ScaleX, ScaleY);
            // The radius uses ScaleX unless ScaleX is exactly 1, in which case it uses ScaleY, so
            // a non-uniform scale still yields a circle. Example: ScaleX 2 with ScaleY 3 doubles
            // the radius, and ScaleX 1 with ScaleY 3 triples it.
            if (ScaleX == 1)
            {
                _Radius *= ScaleY;
            }
            else
            {
                _Radius *= ScaleX;
            }
            Invalidate();
        }

        /// <summary>
        /// Rotates a geometry by an amount of degrees around a reference point
        /// </summary>
        /// <param name="RefPoint">The point of rotation</param>
        /// <param name="Degrees">Degrees to rotate</param>
        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            // Only the center turns about RefPoint, at an unchanged distance. Clockwise subtracts
            // Degrees from the current angle and counter-clockwise adds them, and the result is
            // passed through esgMath.FixAngle.
            if (Direction == ArcDirections.Clockwise)
            {
                Center = RefPoint.Project(RefPoint.Distance(Center), esgMath.FixAngle(RefPoint.Angle(Center) - Degrees), PointTypes.Vertex);
            }
            else
            {
                Center = RefPoint.Project(RefPoint.Distance(Center), esgMath.FixAngle(RefPoint.Angle(Center) + Degrees), PointTypes.Vertex);
            }
            Invalidate();
        }

        /// <summary>
        /// Move a circle
        /// </summary>
        /// <param name="deltaX">change in X position</param>
        /// <param name="deltaY">change in Y position</param>
        public override void Move(double deltaX, double deltaY,RenderSurface surface)
        {
            Center.X += deltaX;
            Center.Y += deltaY;
            Invalidate();
        }

        /// <summary>
        /// Builds the hit area from the view ellipse. With a fill the whole disc counts; without
        /// one the outline is widened by AreaPen so that only a band around the rim does. An
        /// exception from Widen is ignored and the region uses the path as it stands.
        /// </summary>
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = new GraphicsPath();
            AreaPath.AddEllipse(ViewRectangle(Surface));
            if (FillStyle == null)
            {
                try
                {
                    AreaPath.Widen(AreaPen);
                }
                catch
                {

                }
            }

            AreaRegion = new Region(AreaPath);
        }

        /// <summary>
        /// Returns number of points(handles) on the current Graphic
        /// </summary>
        /// <returns>Number of Handles on Circle</returns>
        public override int HandleCount
        {
            get
            {
                // Handle 1 is the center and handle 2 is a point on the rim.
                return 2;
            }
        }

        public double Radius
        {
            get
            {
                return _Radius;
            }

            set
            {
                _Radius = value;
            }
        }

        public double Diameter
        {
            get
            {
                return _Radius * 2;
            }

            set
            {
                _Radius = value /2;
            }

        }

        /// <summary>
        /// Return Point[handleNumber] of a Circle
        /// </summary>
        /// <param name="handleNumber">handle number to be returned</param>
        /// <returns>Point number of specified handle</returns>
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // Every number other than 1 returns the rim point at angle 0 from the center.
            if (handleNumber == 1)
            {
                return Center;
            }
            else
            {
                return Center.Project(_Radius, 0, PointTypes.Vertex);
            }
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Cursors follow the handles: moving the center, or resizing from the rim point.
            switch (handleNumber)
            {
                case 1:
                    return Cursors.SizeAll;
                case 2:
                    return Cursors.SizeWE;
                default:
                    return Cursors.Default;
            }
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // Handle 1 replaces the center; any other handle sets the radius to the distance from
            // the center to the drag point. For example, a center at (0, 0) dragged to (3, 4)
            // gives radius 5.
            if (handleNumber == 1)
            {
                Center = point;
            }
            else
            {
                _Radius = Center.Distance(point);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Ortho constraints for any handle are measured from the center.
        /// </summary>
        public override esgPoint OrthoRefPoint(int Handle)
        {
            return Center;
        }

        /// <summary>
        /// Returns the two candidates with the one nearer TheLine.Start first, as long as at least
        /// one of them is valid. Example: the line from (-10, 0) to (10, 0) against a circle of
        /// radius 5 at the origin gives candidates (-5, 0) and (5, 0), at distances 5 and 15, so
        /// IntersectPoint is (-5, 0). The points lie on the infinite line; the segment's ends are
        /// not checked.
        /// </summary>
        public bool Intersect(esgLine TheLine, ref esgPoint IntersectPoint, ref esgPoint IntersectPoint2)
        {
            esgPoint Point, Point2;
            if (IntersectCandidates(TheLine, out Point, out Point2))
            {
                double Distance, Distance2;
                Distance = esgMath.Distance(TheLine.Start, Point);
                Distance2 = esgMath.Distance(TheLine.Start, Point2);

                if (!Point.IsValid && !Point2.IsValid)
                {
                    return false;
                }
                else if (Point.IsValid && Distance < Distance2)
                {
                    IntersectPoint = Point;
                    IntersectPoint2 = Point2;
                }
                else if (Point2.IsValid)
                {
                    IntersectPoint = Point2;
                    IntersectPoint2 = Point;
                }
                else
                {
                    IntersectPoint = Point;
                    IntersectPoint2 = Point2;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Solves the circle equation for points on the line through TheLine's ends. Denominator
        /// holds the slope, worked out from endpoints rounded to 8 decimals, and M holds the Y
        /// intercept. Substituting y = slope × x + M gives A x² + B x + C = 0, which is solved by
        /// the quadratic formula.
        /// </summary>
        public bool IntersectCandidates(esgLine TheLine,  out esgPoint ptIntercept1, out esgPoint ptIntercept2)
        {
            ptIntercept1 = new esgPoint();
            ptIntercept2 = new esgPoint();

            double Denominator = (Math.Round(TheLine.End.Y, 8) - Math.Round(TheLine.Start.Y, 8)) / (Math.Round(TheLine.End.X, 8) - Math.Round(TheLine.Start.X, 8));
            double M = TheLine.Start.Y - Denominator * TheLine.Start.X;

            double A = Math.Pow(Denominator, 2) + 1;
            double B = (-2 * Center.X) + (Denominator * ((M - Center.Y) * 2));
            double C = Math.Pow(Center.X, 2) + Math.Pow(M - Center.Y, 2) - Math.Pow(_Radius, 2);

            double D = Math.Sqrt(Math.Pow(B, 2) - (4 * A * C));

            // A vertical line makes the slope infinite, so this branch keeps X at Start.X and
            // solves for Y instead. Example: the line X = 3 against radius 5 at the origin gives C
            // -16, D 8, and Y values of -4 and 4. Here a tangent (D of 0) still returns true, with
            // two equal points.
            if (double.IsInfinity(Denominator))
            {
                A = 1;
                B = (2 * Center.Y);
                C = Math.Pow(TheLine.Start.X, 2) + (TheLine.Start.X * -Center.X * 2) + Math.Pow(-1 * Center.X, 2) + Math.Pow(-1 * Center.Y, 2) - Math.Pow(_Radius, 2);
                D = Math.Sqrt(Math.Pow(B, 2) - (4 * A * C));

                ptIntercept1.X = TheLine.Start.X;
                ptIntercept1.Y = -(-B + D) / (2 * A);
                if (double.IsNaN(ptIntercept1.Y))
                {
                    return false;
                }

                ptIntercept2.X = TheLine.Start.X;
                ptIntercept2.Y = -(-B - D) / (2 * A);
                return true;
            }
            else
            {
                // For a sloped line, a negative discriminant or a tangent returns false; so does a
                // line whose ends coincide, where the slope is 0/0 and D comes out NaN.
                if (double.IsNaN(D) || D <= 0)
                {
                    return false;
                }

                ptIntercept1.X = (-B - D) / (2 * A);
                ptIntercept1.Y = Denominator * ptIntercept1.X + M;
                ptIntercept2.X = (-B + D) / (2 * A);
                ptIntercept2.Y = Denominator * ptIntercept2.X + M;
                return true;
            }
        }

        /// <summary>
        /// Returns a segment tangent to the circle at Intersect, perpendicular to the radius there
        /// and reaching one radius to each side.
        /// </summary>
        public esgLine AngleCord(esgPoint Intersect)
        {
            double Angle = esgMath.Angle(Center, Intersect);
            double Radius = this._Radius;
            return new esgLine(Intersect.Project(Radius, Angle + 90, PointTypes.Vertex), Intersect.Project(Radius, Angle - 90, PointTypes.Vertex), GeometryCategories.None);
        }

        /// <summary>
        /// Snaps to the center when PointRef is within Tolerance of it; otherwise PointSnap stays
        /// EmptyPoint.
        /// </summary>
        public bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;

            if (Center.Distance(PointRef) <= Tolerance)
            {
                PointSnap = Center;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Snaps when PointRef's distance from the center is within Tolerance of the radius,
        /// projecting it onto the rim along the same angle. Example: with radius 5, a PointRef 5.3
        /// from the center and a Tolerance of 0.5 snaps to the rim point in that direction.
        /// </summary>
        public bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            if (Math.Abs(_Radius - Center.Distance(PointRef)) <= Tolerance)
            {
                PointSnap = Center.Project(_Radius, Center.Angle(PointRef), PointTypes.Vertex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Highlight first, then fill, then outline, so the outline stays visible over the fill and
        /// the highlight lies beneath both.
        /// </summary>
        public override void Draw(RenderSurface Surface, Graphics dc)
        {                                               
            Rectangle Rect = ViewRectangle(Surface);

            if (_Hilighted)
            {
                dc.DrawEllipse(HilightPen, Rect);
            }

            if (FillStyle != null)
            {
                dc.FillEllipse(GetDrawFillStyle(Surface), Rect);
            }

            dc.DrawEllipse(GetDrawLineStyle(Surface), Rect);
        }
        #endregion
        /// <summary>
        /// View rectangle of the bounding square: the origin comes from the world TopLeft and the
        /// side from the diameter converted to a view length, both truncated to whole pixels.
        /// </summary>
        protected Rectangle ViewRectangle(RenderSurface Surface)
        {
            PointF Location = Surface.TransWorldToView(TopLeft);
            double Size = Surface.TransWorldToView(_Radius * 2);

            return new Rectangle((int)Location.X, (int)Location.Y, (int)Size, (int)Size);
        }

        #region XML

        /// <summary>
        /// The center is stored in its XMLString form and the radius as a number.
        /// </summary>
        public override void XMLNodeSave(System.Xml.XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Center", Center.XMLString);
            Node.AddAttribute("Radius", _Radius);
        }

        public override void XMLNodeLoad(System.Xml.XmlElement Node)
        {
            // The pen is reset before the base load, not after, so anything the base load sets on
            // LineStyle is kept.
            LineStyle = new Pen(Color.Black);

            base.XMLNodeLoad(Node);
            Center.XMLString = Node.GetAttribute("Center");
            // A missing Radius loads as 0.
            _Radius = Node.GetAttributeDouble("Radius", 0);
        }

        #endregion


        #region Functions - SVG

        public override XmlElement SVGElement(XmlDocument doc)
        {
            // Emits an SVG circle element; SVGNodeSave supplies its attributes.
            XmlElement node = doc.CreateElement("circle");
            SVGNodeSave(node);
            return node;
        }


        public override void SVGNodeSave(XmlElement node)
        {
            // cx, cy and r are written in world coordinates as stored, not through the view
            // transform, before the base attributes.
            node.AddAttribute("cx", Center.X);
            node.AddAttribute("cy", Center.Y);
            node.AddAttribute("r", Radius);
            base.SVGNodeSave(node);
        }

        public override void SVGNodeLoad(XmlElement node)
        {

        }


        #endregion

        #region DXF Export

        /// <summary>
        /// Writes a DXF CIRCLE entity on layer 0: group code 0 names the entity, 8 gives the layer
        /// and 40 the radius. The radius is formatted with the invariant culture, so the decimal
        /// separator is always a period.
        /// </summary>
        public void DxfExport(StringBuilder Buffer)
        {
            Buffer.AppendLine("0");
            Buffer.AppendLine("CIRCLE");
            Buffer.AppendLine(DXF.DatabaseHandle());

            Buffer.AppendLine("8");//Layer
            Buffer.AppendLine("0");

            Buffer.AppendLine(DXF.ExportPoint(0, this.Center));

            Buffer.AppendLine("40");
            // The radius is taken as half of Width, which equals _Radius.
            Buffer.AppendLine(((double)(this.Width / 2)).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        #endregion

        /// <summary>
        /// Requires exact equality of center and radius with no tolerance, so radii of 5 and
        /// 5.0000001 differ.
        /// </summary>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if (!(Compare is esgCircle))
            {
                return false;
            }
            esgCircle T = (esgCircle)Compare;
            return this.Center == T.Center && this._Radius == T._Radius;
        }


        /// <summary>
        /// Offers the center as an alignment reference, except while this circle is in edit and
        /// PointRef lies within ExcludeBuffer of its center. AlignHelper updates the caller's
        /// tolerance and alignment values by reference.
        /// </summary>
        public void Align(esgPoint PointRef, double ExcludeBuffer, ref double XTolerance, ref double YTolerance, ref double XAlign, ref double YAlign)
        {
            if (!InEdit || Center.Distance(PointRef) > ExcludeBuffer)
            {
                Center.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
        }
    }
}
