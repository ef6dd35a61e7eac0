/*
 * Holds an axis-aligned bounding box with Y increasing upward, so Top is the larger Y and Bottom
 * the smaller. A region starts from a point, a point list, a line, a graphic's bounding points or
 * a size, and grows through the UpdateExtents overloads. These ignore invalid points and empty
 * regions, and they seed the bounds when this region is itself empty. Empty means any edge is NaN,
 * as Clear sets; a default-constructed region is all zeros and not empty, so growing it always
 * includes the origin. It also supplies edge and centre points for alignment and converts to
 * rectangle types and a comma string.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.UI.Style;

namespace MiraRa
{
    public struct esgRegion
    {
        internal double _Bottom;
        internal double _Left;
        internal double _Right;
        internal double _Top;

        public esgRegion(esgRegion Region)
        {
            _Top = Region._Top;
            _Bottom = Region._Bottom;
            _Left = Region._Left;
            _Right = Region._Right;
        }

        /// <summary>
        /// Reads four numbers with esgMath.NeutralNumberFormat in the order Top, Bottom, Left,
        /// Right, the order XmlString writes. Fewer parts or bad numbers throw.
        /// </summary>
        public esgRegion(string XMLString)
        {
            string[] parts = XMLString.Split(',');
            _Top = double.Parse(parts[0], esgMath.NeutralNumberFormat);
            _Bottom = double.Parse(parts[1], esgMath.NeutralNumberFormat);
            _Left = double.Parse(parts[2], esgMath.NeutralNumberFormat);
            _Right = double.Parse(parts[3], esgMath.NeutralNumberFormat);
        }

        /// <summary>
        /// Starts from the line's Start and grows to its End, so the line's direction does not
        /// matter.
        /// </summary>
        public esgRegion(esgLine Line)
        {
            this._Top = Line.Start.Y;
            this._Bottom = Line.Start.Y;
            this._Left = Line.Start.X;
            this._Right = Line.Start.X;
            this.UpdateExtents(Line.End);
        }
        /// <summary>
        /// Spans (0,0) to (Width,Height), with Bottom at 0 and Top at Height.
        /// </summary>
        public esgRegion(double Width, double Height)
        {
            _Top = Height;
            _Bottom = 0;
            _Left = 0;
            _Right = Width;
        }
        /// <summary>
        /// A single point gives a zero-size region, which is not empty.
        /// </summary>
        public esgRegion(esgPoint Point)
        {
            _Top = Point.Y;
            _Bottom = Point.Y;
            _Left = Point.X;
            _Right = Point.X;
        }
        /// <summary>
        /// The first point seeds all four edges without a validity check; an empty array throws.
        /// </summary>
        public esgRegion(esgPoint[] Points)
        {
            _Top = Points[0].Y;
            _Bottom = Points[0].Y;
            _Left = Points[0].X;
            _Right = Points[0].X;
            for (int i = 1; i < Points.Length; i++)
            {
                UpdateExtents(Points[i]);
            }
        }
        /// <summary>
        /// If the graphic has no bounding points or is marked FitIgnore, the region becomes all
        /// zeros rather than Empty. UpdateExtents(esgGraphic) instead leaves the region unchanged
        /// in those cases.
        /// </summary>
        public esgRegion(esgGraphic Graphic)
        {
            esgPoint[] Points = Graphic.BoundingPoints();

            if (Points != null && !Graphic.FitIgnore)
            {
                this._Top = Points[0].Y;
                this._Bottom = Points[0].Y;
                this._Left = Points[0].X;
                this._Right = Points[0].X;

                for (int i = 1; i < Points.Length; i++)
                {
                    UpdateExtents(Points[i]);
                }

            }
            else
            {
                _Top = 0;
                _Bottom = 0;
                _Left = 0;
                _Right = 0;
            }
        }

        public esgRegion(PointList Points)
        {
            _Top = Points[0].Y;
            _Bottom = Points[0].Y;
            _Left = Points[0].X;
            _Right = Points[0].X;
            // The loop revisits the first point, which changes nothing because that point already
            // set every edge.
            foreach (esgPoint Point in Points)
            {
                UpdateExtents(Point);
            }
        }

        /// <summary>
        /// Math.Abs keeps Width and Height non-negative even if edges are set out of order through
        /// the setters.
        /// </summary>
        public double Width
        {
            get { return Math.Abs(this.Left - this.Right); }
        }
        public double Height
        {
            get { return Math.Abs(this.Top - this.Bottom); }
        }
        /// <summary>
        /// Left 2 and Right 10 give CenterX 6.
        /// </summary>
        public double CenterX
        {
            get { return this._Left + ((this._Right - this.Left) / 2); }
        }
        public double CenterY
        {
            get { return this._Bottom + ((this._Top - this.Bottom) / 2); }
        }

        public esgPoint TopLeft
        {
            get { return new esgPoint(this._Left, this._Top); }
        }
        public esgPoint TopCenter
        {
            get { return new esgPoint(this.CenterX, this._Top); }
        }
        public esgPoint TopRight
        {
            get{ return new esgPoint(this._Right, this._Top); }
        }
        public esgPoint CenterLeft
        {
            get { return new esgPoint(this._Left, this.CenterY); }
        }
        public esgPoint CenterRight
        {
            get { return new esgPoint(this._Right, this.CenterY); }
        }
        public esgPoint BottomLeft
        {
            get { return new esgPoint(this._Left, this._Bottom); }
        }
        public esgPoint BottomCenter
        {
            get { return new esgPoint(this.CenterX, this._Bottom); }
        }
        public esgPoint BottomRight
        {
            get { return new esgPoint(this._Right, this._Bottom); }
        }

        public esgPoint Center
        {
            get { return new esgPoint(CenterX, CenterY); }
        }

        public SizeF Size
        {
            get { return new SizeF((float)this.Width, (float)this.Height); }
        }
        /// <summary>
        /// Any single NaN edge makes the region empty, whereas a point is skipped by UpdateExtents
        /// only when it is not valid.
        /// </summary>
        public bool IsEmpty
        {
            get { return double.IsNaN(this._Top) || double.IsNaN(this._Bottom) || double.IsNaN(this._Left) || double.IsNaN(this._Right); }
        }
        public double Top
        {
            get { return this._Top; }
            set { this._Top = value; }
        }
        public double Bottom
        {
            get { return this._Bottom; }
            set { this._Bottom = value; }
        }
        public double Left
        {
            get { return this._Left; }
            set { this._Left = value; }
        }
        public double Right
        {
            get { return this._Right; }
            set { this._Right = value; }
        }

        /// <summary>
        /// new esgRegion() alone would be all zeros, so Clear is needed to reach the NaN empty
        /// state.
        /// </summary>
        public static esgRegion Empty
        {
            get { esgRegion Point; Point = new esgRegion(); Point.Clear(); return Point; }
        }

        /// <summary>
        /// An invalid point is ignored. The else-if tests assume Left &lt;= Right and Bottom &lt;=
        /// Top, which seeding from a point gives. For a region with Left 0, Right 4, Bottom 0 and
        /// Top 2, adding (6,-1) moves Right to 6 and Bottom to -1.
        /// </summary>
        public void UpdateExtents(esgPoint Point)
        {
            if (!Point.IsValid)
            {
                return;
            }

            if (this.IsEmpty)
            {
                this._Top = Point.Y;
                this._Bottom = Point.Y;
                this._Left = Point.X;
                this._Right = Point.X;
            }
            else
            {
                if (Point.X < _Left)
                {
                    _Left = Point.X;
                }
                else if (Point.X > _Right)
                {
                    _Right = Point.X;
                }

                if (Point.Y > _Top)
                {
                    _Top = Point.Y;
                }
                else if (Point.Y < _Bottom)
                {
                    _Bottom = Point.Y;
                }
            }
        }

        public void UpdateExtents(esgPoint[] Points)
        {
            foreach (esgPoint Point in Points)
            {
                UpdateExtents(Point);
            }
        }

        /// <summary>
        /// Graphics marked FitIgnore, or with no bounding points, leave the region as it was.
        /// </summary>
        public void UpdateExtents(esgGraphic Graphic)
        {
            if (!Graphic.FitIgnore)
            {
                esgPoint[] Points = Graphic.BoundingPoints();
                if (Points != null)
                {
                    foreach (esgPoint p in Points)
                    {
                        UpdateExtents(p);
                    }
                }
            }
        }

        /// <summary>
        /// An empty Region adds nothing; if this region is empty, it takes Region's edges as they
        /// are.
        /// </summary>
        public void UpdateExtents(esgRegion Region)
        {
            if (Region.IsEmpty)
            {
                return;
            }
            if (this.IsEmpty)
            {
                this._Top = Region._Top;
                this._Bottom = Region._Bottom;
                this._Left = Region._Left;
                this._Right = Region._Right;
                return;
            }
            if (Region._Left < this._Left)
            {
                this._Left = Region._Left;
            }
            if (Region._Top > this._Top)
            {
                this._Top = Region._Top;
            }
            if (Region._Right > this._Right)
            {
                this._Right = Region._Right;
            }
            if (Region._Bottom < this._Bottom)
            {
                this._Bottom = Region._Bottom;
            }
        }

        public esgRegion Clone()
        {
            return new esgRegion(this);
        }

        /// <summary>
        /// Only reads Reference; passing it by ref avoids copying the struct.
        /// </summary>
        public void CenterAt(ref esgRegion Reference)
        {
            CenterAt(Reference.Center);
        } 
        /// <summary>
        /// Shifts the region without resizing so its centre lands on Reference. Left 0, Right 4,
        /// Bottom 0 and Top 2 centred at (10,10) become Left 8, Right 12, Bottom 9 and Top 11.
        /// </summary>
        public void CenterAt(esgPoint Reference)
        {
            this.Offset(Reference.X - this.CenterX, Reference.Y - this.CenterY);
        }

        /// <summary>
        /// This is the empty state that UpdateExtents replaces with the first valid point or region
        /// it receives.
        /// </summary>
        public void Clear()
        {
            this._Left = double.NaN;
            this._Right = double.NaN;
            this._Top = double.NaN;
            this._Bottom = double.NaN;
        }

        public override string ToString()
        {
            return string.Format("Left={0} ~ Right={1} ~ Top={2} ~ Bottom={3}", _Left, _Right, _Top, _Bottom);
        }
        public void Offset(double X, double Y)
        {
            this._Left = this._Left + X;
            this._Right = this._Right + X;
            this._Top = this._Top + Y;
            this._Bottom = this._Bottom + Y;
        }

        /// <summary>
        /// Moves each side outward by padding, so width and height each grow by twice that amount;
        /// a negative value shrinks the region.
        /// </summary>
        public void Pad(double padding)
        {
            _Top = _Top + padding;
            _Right = _Right + padding; ;
            _Bottom = _Bottom - padding;
            _Left = _Left - padding;
        }

        /// <summary>
        /// Alignment values not listed fall back to TopLeft.
        /// </summary>
        public esgPoint GetLocation(StyleAlignment.StyleAlignments Alignment)
        {
            switch (Alignment)
            {
                case StyleAlignment.StyleAlignments.TopLeft: { return TopLeft; }
                case StyleAlignment.StyleAlignments.TopCenter: { return TopCenter; }
                case StyleAlignment.StyleAlignments.TopRight: { return TopRight; }
                case StyleAlignment.StyleAlignments.MiddleLeft: { return CenterLeft; }
                case StyleAlignment.StyleAlignments.MiddleCenter: { return Center; }
                case StyleAlignment.StyleAlignments.MiddleRight: { return CenterRight; }
                case StyleAlignment.StyleAlignments.BottomLeft: { return BottomLeft; }
                case StyleAlignment.StyleAlignments.BottomCenter: { return BottomCenter; }
                case StyleAlignment.StyleAlignments.BottomRight: { return BottomRight; }
            }
            return TopLeft;
        }

        public static implicit operator esgRectangle(esgRegion Value)
        {
            return new esgRectangle(Value.TopLeft, Value.BottomRight);
        }

        /// <summary>
        /// X and Y come from Left and Top, with Width and Height taken as absolute differences.
        /// </summary>
        public static implicit operator RectangleF(esgRegion Value)
        {
            return new RectangleF((float)Value._Left, (float)Value._Top, (float)Value.Width, (float)Value.Height);
        }

        public string XmlString()
        {
            return string.Format("{0},{1},{2},{3}", _Top.ToString(esgMath.NeutralNumberFormat), _Bottom.ToString(esgMath.NeutralNumberFormat), _Left.ToString(esgMath.NeutralNumberFormat), _Right.ToString(esgMath.NeutralNumberFormat));
        }
        /// <summary>
        /// Same effect as Offset, but routed through the public properties.
        /// </summary>
        public void Move(double DeltaX, double DeltaY)
        {
            this.Left = this.Left + DeltaX;
            this.Right = this.Right + DeltaX;
            this.Top = this.Top + DeltaY;
            this.Bottom = this.Bottom + DeltaY;
        }

        /// <summary>
        /// Top and Bottom give the centre of that edge, and Left and Right the middle of that side;
        /// any other mode gives Center.
        /// </summary>
        public esgPoint GetAllignmentPoint(AlignmentModes Mode)
        {
            if (Mode == AlignmentModes.Top)
            {
                return TopCenter;
            }
            else if (Mode == AlignmentModes.Bottom)
            {
                return BottomCenter;
            }
            else if (Mode == AlignmentModes.Left)
            {
                return CenterLeft;
            }
            else if (Mode == AlignmentModes.Right)
            {
                return CenterRight;
            }
            else
            {
                return Center;
            }
        }
    }
}
