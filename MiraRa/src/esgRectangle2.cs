/*
 * Models a rotatable rectangle as a centre line plus a height. Start and End are the midpoints of
 * the left and right edges, and each corner is found by projecting from them half the height
 * perpendicular to the line's angle. Corner, edge and rotate handles are routed through
 * MoveHandleTo into property setters, and the corner setters rebuild the shape with
 * ConstructRectangle against the opposite corner. Drawing, hit regions, snapping, DXF export and
 * polygon conversion all work from the same four corners taken in perimeter order. The screen
 * scale stored by Draw or GetHandle(10) is what RotateHandle needs to place its handle.
 */
namespace MiraRa
{
	using System;
	using System.Drawing;
	using System.Xml;
	using System.Text;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using SYTAREX.Services;

	/// <summary>
	/// Summary description for esgRectangle.
	/// </summary>

	public class esgRectangle2 : esgLine, IDXF, IGeometryFill, IGeometryReset, IIsPolygon, IIsPolyline
	{
		//!! important !!
		//do not change the default constructors!!!

		public double _Height;
		/// <summary>
		/// Scale last passed in by Draw or by GetHandle for handle 10. RotateHandle divides by it
		/// to keep its offset a fixed size in view units, so one of those calls must come before
		/// the handle is read.
		/// </summary>
		double _fltScreenScale;

		
		public esgRectangle2()
		{
		}

		/// <summary>
		/// Height defaults to 0.0, so a shape built without one has no vertical extent until Height
		/// or a setter changes it.
		/// </summary>
		public esgRectangle2(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY, double Height = 0.0):
            base(Color, Weight, StartX, StartY, EndX, EndY)
		{
			_Height=Height;
		}

        public esgRectangle2(double StartX, double StartY, double EndX, double EndY, double Height = 0.0) :
            base(StartX, StartY, EndX, EndY)
        {
            _Height = Height;
        }

        public esgRectangle2(esgPoint Start, esgPoint End, double Height = 0.0):base(Start,End)
		{
			_Height = Height;
		}

        public esgRectangle2(Color Color, float Weight, esgPoint Start, esgPoint End, double Height = 0.0) :
            base(Color, Weight, Start, End)
        {
            _Height = Height;
        }

        /// <summary>
        /// Example: a RectangleF at (10,20) of size 100×40 gives Start (10,40), End (110,40) and a
        /// height of 40.
        /// </summary>
        public esgRectangle2(RectangleF rect)
        {
            CanRayTrace = true;
            // Start and End are set as the left and right edge midpoints of the given RectangleF,
            // and the height is taken from it.
            this.Start.X = rect.X;
            this.Start.Y = rect.Y + rect.Height / 2;
            this.End.X = rect.X + rect.Width;
            this.End.Y = rect.Y + rect.Height / 2;
            this._Height = rect.Height;
        }

        //-----------------------------
        // constructor
        //-----------------------------
        public esgRectangle2(esgRectangle objRectangle)
		{
			//Copy any base-class properties
            base.Copy(objRectangle);

			//extend the short lines to get reliable angle and height
			esgLine e1 = new esgLine(objRectangle.Start,
				new esgPoint(objRectangle.Start.X,objRectangle.End.Y), GeometryCategories.None);
			// e1 and e2 are the vertical left and right sides of the axis-aligned source. Their
			// centres become Start and End, so the new centre line runs through the middle of the
			// source. Example: Start (0,0) and End (100,50) give e1 centre (0,25) and e2 centre
			// (100,25).
			esgLine e2 = new esgLine(new esgPoint(objRectangle.End.X,objRectangle.Start.Y),
				objRectangle.End, GeometryCategories.None);

			//use the centers of lines to get width and angle
			this.Start = e1.Center;
			this.End = e2.Center;
			this._Height = e1.Height;
		}
        
        public override esgGraphic Clone()
        {
            // The instance is made with the empty constructor and then filled by Copy, so every
            // field comes from this object.
            esgRectangle2 n = new esgRectangle2();
            // Overload resolution picks Copy(esgRectangle2), which copies the base state and then
            // _Height. Without it the clone's height would stay 0.
            n.Copy(this);

            return n;
        }
      
        public void Copy(esgRectangle2 Source)
        {
            // base-class properties
            base.Copy(Source);

            // copy my properties.
            this._Height = Source._Height;
        }
        //---------------------------
        // rectangle properties
        //---------------------------
        public esgPoint RotateHandle
		{
			// Sits 10/_fltScreenScale world units beyond the top edge midpoint, that is 10 view
			// units. Example: height 40 at scale 2 puts it 20+5 = 25 units from Center along
			// Angle+90.
			get
			{
				return this.Center.Project(this._Height/2+10.0/_fltScreenScale,this.Angle+90.0);
			}
			set
			{
				// Turns the shape about its centre by the swept angle between the current handle
				// and the new point. Example: the handle at 90° from Center dragged to 120° adds
				// 30° to AngleOnCenter.
				this.AngleOnCenter += this.Center.Angle(value) - this.Center.Angle(this.RotateHandle);
			}
		}

		public override double Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				this._Height=value;
			}
		}

		public esgPoint TopLeft
		{
			get
			{
				// Start is the left edge midpoint, so moving half the height along Angle+90
				// reaches the top-left corner. The other corner getters use End and/or Angle-90 in
				// the same way.
				return this.Start.Project(_Height/2,Angle+90);
			}
			set
			{
				// BottomRight is read before anything changes, so the opposite corner stays fixed
				// while the current Angle is kept.
				this.ConstructRectangle(this.BottomRight,value);
			}
		}

		public esgPoint TopRight
		{
			get
			{
				return this.End.Project(_Height/2,Angle+90);
			}
			set
			{
				this.ConstructRectangle(this.BottomLeft,value);
			}
		}

		/// <summary>
		/// Lays the centre line along the 180° and 0° directions around Center, so any earlier
		/// rotation is dropped. Example: Center (50,50) with Width 20 gives Start (40,50) and End
		/// (60,50).
		/// </summary>
		public void ConstructRectangle(esgPoint Center, double Width, double Height)
		{
			this.Start = Center.Project(Width/2,180);
			this.End = Center.Project(Width/2,0);
			this._Height = Height;
		}

		/// <summary>
		/// Construct a rectangle from 2 points in rectangle space
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		public void ConstructRectangle(esgPoint pt1, esgPoint pt2)
		{
			// Keeps the present rotation: pt1 and pt2 become opposite corners, measured along and
			// across the current Angle.
			this.ConstructRectangle(pt1, pt2, this.Angle);
		}

		/// <summary>
		/// Construct a rectangle from 2 points at the given base angle.
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <param name="BaseAngle"></param>
		public void ConstructRectangle(esgPoint pt1, esgPoint pt2, double BaseAngle)
		{
			// Equal points would give a zero modelSize and no direction, so the shape collapses to
			// zero width and height instead. Setting Width to 0 pulls Start and End onto Center.
			if(pt1==pt2)
			{
				this.Width = 0;
				this._Height = 0;
				this.Invalidate();
				return;
			}

			esgLine ComponentX;
			esgLine ComponentY;

			//set the 3rd rotated POINT to align with the 1st rotated POINT
			double angle = BaseAngle;
			
            double angle90left = angle + 90.0;
			double angle90right = angle90left + 90.0;
			double angle180 = angle90right + 90.0;

			// Direction from pt1 to pt2 measured from BaseAngle. This picks which of the four
			// quadrants pt2 lies in and therefore which corner it becomes. Note that angle90right
			// is angle+180 and angle180 is angle+270.
			double targetOffset = (float)esgMath.FixAngle((pt1.Angle(pt2)-angle));

			//arbitrary size for model space
			double modelSize = pt1.Distance(pt2)*2.0;

			//build up the component lines in the specific QUADRANT.
			ComponentY = new esgLine(pt1.Project(modelSize,angle+90),pt1.Project(modelSize,angle-90), GeometryCategories.None);
			// ComponentX runs through pt1 along BaseAngle and ComponentY across it. Both are 2×
			// the pt1–pt2 distance each way, so a line cast from pt2 always reaches them. Height
			// is pt2's offset across, found on ComponentY. Width is its offset along, found on
			// ComponentX.
			ComponentX = new esgLine(pt1.Project(modelSize,angle),pt1.Project(modelSize,angle+180), GeometryCategories.None);

			esgPoint returnIntersection;
			esgLine targetLine;

			// If an intersection is not found, the matching size stays 0.
			double targetWidth=0.0;
			double targetHeight=0.0;

			// pt2 is ahead of pt1 and on the Angle+90 side, which makes it the top-right corner.
			// Example at BaseAngle 0: pt2 100 along and 40 across gives an offset near 21.8°,
			// height 40 and width 100. End then lies 20 back toward angle+270 from pt2, and Start
			// lies 100 behind End.
			if(targetOffset < 90)
			{
				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle90right));
				if(ComponentY.Intersect(targetLine,out returnIntersection))
				{
					targetHeight = pt1.Distance(returnIntersection);
				}

				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle180));
				if(ComponentX.Intersect(targetLine,out returnIntersection))
				{
					targetWidth = pt1.Distance(returnIntersection);
				}

				//use the segment's center and two perpendicular lines instead 
				//of triangulting to the 1st pt with ComponentX and ComponentY.
				//this will prevent parallel lines from not intersecting.
				this.End = pt2.Project(targetHeight/2,angle180);
				// In every branch Start and End are derived from pt2 and the two measured sizes
				// alone, and the Start-to-End direction stays BaseAngle.
				this.Start = this.End.Project(targetWidth,angle90right);

				this._Height = targetHeight;
			}
			else if(targetOffset < 180)
			{
				// pt2 is behind pt1 on the Angle+90 side, so it is the top-left corner. Start
				// drops half the height from it, and End lies the width ahead.
				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle));
				if(ComponentY.Intersect(targetLine,out returnIntersection))
				{
					targetHeight = pt1.Distance(returnIntersection);
				}

				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle180));
				if(ComponentX.Intersect(targetLine,out returnIntersection))
				{
					targetWidth = pt1.Distance(returnIntersection);
				}

				this.Start = pt2.Project(targetHeight/2,angle180);
				this.End = this.Start.Project(targetWidth,angle);

				this._Height = targetHeight;
			}
			else if(targetOffset <270)
			{
				// pt2 is behind pt1 on the Angle-90 side, so it is the bottom-left corner. Start
				// rises half the height along angle+90.
				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle));
				if(ComponentY.Intersect(targetLine,out returnIntersection))
				{
					targetHeight = pt1.Distance(returnIntersection);
				}

				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle90left));
				if(ComponentX.Intersect(targetLine,out returnIntersection))
				{
					targetWidth = pt1.Distance(returnIntersection);
				}

				this.Start = pt2.Project(targetHeight/2,angle90left);
				this.End = this.Start.Project(targetWidth,angle);

				this._Height = targetHeight;
			}
			else if(targetOffset <360)
			{
				// pt2 is ahead of pt1 on the Angle-90 side, so it is the bottom-right corner. End
				// rises half the height, and Start lies the width back toward angle+180.
				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle90right));
				if(ComponentY.Intersect(targetLine,out returnIntersection))
				{
					targetHeight = pt1.Distance(returnIntersection);
				}

				targetLine = new esgLine(pt2,pt2.Project(modelSize,angle90left));
				if(ComponentX.Intersect(targetLine,out returnIntersection))
				{
					targetWidth = pt1.Distance(returnIntersection);
				}

				this.End = pt2.Project(targetHeight/2,angle90left);
				this.Start = this.End.Project(targetWidth,angle90right);

				this._Height = targetHeight;
			}

			// Invalidate runs after every branch so that cached drawing and region state follow
			// the new geometry.
			this.Invalidate();
		}

		public esgPoint BottomLeft
		{
			get
			{
				return this.Start.Project(_Height/2,Angle-90);
			}
			set
			{
                // Like the other corner setters, this pins the diagonally opposite corner, read
                // before the change, and keeps the current Angle.
                this.ConstructRectangle(this.TopRight, value);
			}
		}

		public esgPoint BottomRight
		{
			get
			{
				return this.End.Project(_Height/2,Angle-90);
			}
			set
			{
                this.ConstructRectangle(this.TopLeft, value);
			}
		}

		public esgPoint CenterTop
		{
			get
			{
				// Top edge midpoint: Center moved half the height along Angle+90.
				return this.Center.Project(_Height/2,Angle+90);
			}
			// newHeight is the straight distance from CenterBottom to the point, not its
			// projection on the axis. MoveHandleTo projects the pointer onto the axis first so
			// that sideways motion does not count.
			set
			{
				//we need to know the vertical distance between the points to adjust height
				double newHeight = this.CenterBottom.Distance(value);

				//adjust the position of the sides to match
				esgLine sides = new esgLine(this.Start,this.End);

				//use a negative value if the new height is larger than the original
				sides = sides.ParallelLine(- ((newHeight-_Height)/2f));
				// The centre line moves half the height change, with the sign opposite to the
				// CenterBottom setter. Example: 40→60 calls ParallelLine(-10).
				this.Start = sides.Start;
				this.End = sides.End;

				this._Height = newHeight;
			}
		}

		public esgPoint CenterBottom
		{
			get
			{
				return this.Center.Project(_Height/2,Angle-90);
			}
			set
			{
				//we need to know the vertical distance between the points to adjust height
				double newHeight = this.CenterTop.Distance(value);

				//adjust the position of the sides to match
				esgLine sides = new esgLine(this.Start,this.End);

				// Half the height change is applied with the positive sign, the mirror of the
				// CenterTop setter. Example: 40→30 calls ParallelLine(-5).
				sides = sides.ParallelLine((newHeight-_Height)/2f);
				this.Start = sides.Start;
				this.End = sides.End;

				this._Height = newHeight;
			}
		}

		public esgPoint CenterRight
		{
			get
			{
				return this.End;
			}
			set
			{
                // Only the length changes. End is placed along the existing Angle at the point's
                // distance from Start, so a point off the axis never rotates the shape.
                this.End = this.Start.Project(this.Start.Distance(value), this.Angle);
			}
		}

		public esgPoint CenterLeft
		{
			get
			{
				return this.Start;
			}
			set
			{
                // Keeps the direction from End to Start and places Start at the point's distance
                // from End. As with CenterRight, the angle is not changed.
                this.Start = this.End.Project(this.End.Distance(value), this.End.Angle(this.Start));
			}
		}

        //----------------------------
        //ESGGRAPHIC OVERRIDES
        //----------------------------
        public override string GeometryTypeName
        {
            get { return "Rectangle2"; }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return MiraRa.Properties.Resources.GeometryRectangle;
            }
        }

        public override double Width
        {
            get
            {
                return Length;
            }
            set
            {
                // newStart is taken before End moves, because moving End shifts Center. Both ends
                // are placed value/2 from the original centre along their current directions.
                // Example: Center 50 with the ends at 0 and 100, set to 40, puts them at 30 and
                // 70.
                esgPoint newStart = this.Center.Project(value / 2, this.Center.Angle(this.Start));
                this.End = this.Center.Project(value / 2, this.Center.Angle(this.End));
                this.Start = newStart;
            }
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
		{
            // The scale is stored here so that RotateHandle can size its offset in view units.
            _fltScreenScale = Surface.ScaleFactor;

            // The corners are transformed one by one into view space, so the polygon follows the
            // view's own angle.
            PointF[] points = this.DrawPath(Surface);

            // The highlight outline is drawn first, then the fill, then the normal outline. The
            // outline is skipped when there is no pen or the pen is transparent.
            if (_Hilighted)
            {
                dc.DrawPolygon(this.HilightPen, points);
            }

            // fill it if we have a FillStyle
            if (this.FillStyle != null)
            {
                dc.FillPolygon(this.GetDrawFillStyle(Surface),points);
            }

            // draw the line
            if (this._Pen != null && this._Pen.Color!=Color.Transparent)
            {
                dc.DrawPolygon(this._Pen, points);
            }
        }

        /// <summary>
        /// must get rectangle angle on view, which could be different from our angle.
        /// this fixesthe problem where the rectangle would not show up correctly during dragging in some cases.
        /// </summary>
        /// <param name="Surface"></param>
        /// <returns></returns>
        protected System.Drawing.PointF[] DrawPath(RenderSurface Surface)
        {
            // Corners in perimeter order TL, TR, BR, BL, so the polygon closes without crossing
            // itself.
            return new PointF[] { 
                Surface.TransWorldToView(this.TopLeft),
                Surface.TransWorldToView(this.TopRight),
                Surface.TransWorldToView(this.BottomRight),
                Surface.TransWorldToView(this.BottomLeft)};
        }

        public override string Readout(IFormatReadout Formatter)
        {
            // Both sizes are rounded to one decimal before the formatter sees them. Example: a
            // width of 12.345 is passed as 12.3.
            return string.Format("w:{0}   h:{1}", Formatter.FormatDistance(Math.Round(this.Width, 1)), Formatter.FormatDistance(Math.Round(this._Height, 1)));
        }
       
        // for Selection
		public override esgPoint[] BoundingPoints()
		{
			// The same perimeter order is used by DrawPath, Lines and the polygon conversions.
			return new esgPoint[]{this.TopLeft,this.TopRight,this.BottomRight,this.BottomLeft};
		}
		
		// convert to a cadpolygon for cutting purposes
		public override esgPolyline Polyline()
		{
			// Builds a closed polygon through the corners and carries over fill, line style and
			// Reflective, so the converted shape looks and behaves the same.
			esgPolygon converted = new esgPolygon(this.TopLeft);
			converted.AddPoint(this.TopRight);
			converted.AddPoint(this.BottomRight);
			converted.AddPoint(this.BottomLeft);
			converted.ClosePolygon();
            converted.FillStyle = this.FillStyle;
            converted.LineStyle = this.LineStyle;

			converted.Reflective=this.Reflective;
			return converted;
		}

        protected esgLine[] ConvertToLines()
        {
            // Used by the snapping and DXF code to work on the four edges.
            return this.Lines();
        }

        /// <summary>
        /// Returns our 4 lines as esgLines
        /// </summary>
        /// <returns></returns>
        public override esgLine[] Lines()
        {
       
            // Each corner is computed once, so adjacent edges share exact endpoints. The edges run
            // top, right, bottom, left, and the last one closes back to p1.
            esgPoint p1 = this.TopLeft;
            esgPoint p2 = this.TopRight;
            esgPoint p3 = this.BottomRight;
            esgPoint p4 = this.BottomLeft;

            return new esgLine[] {

            new esgLine(p1, p2, GeometryCategories.None),
            new esgLine(p2, p3, GeometryCategories.None),
            new esgLine(p3, p4, GeometryCategories.None),
            new esgLine(p4, p1, GeometryCategories.None)};

        }

        public override esgPoint[] SnapPoints()
        {
            // Only the four corners are offered here. The centre and edge midpoints are reached
            // through SnapMiddle instead.
            return BoundingPoints();
        }


		// scale the rectangle

		public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
		{
            // A zero factor would flatten the shape, so the call does nothing in that case.
            if (ScaleX == 0 || ScaleY == 0) return;
            // The corner order here is TL, BL, BR, TR, which makes the first segment the left
            // edge.
            esgPolygon poly = new esgPolygon(new esgPoint[] {

                this.TopLeft,
                this.BottomLeft,
                this.BottomRight,
                this.TopRight});
            poly.Scale(RefPoint, ScaleX, ScaleY);

            // After scaling, Start is the centre of the left edge and _Height is that edge's
            // length, which rebuilds the centre-line form from the scaled polygon.
            Start = poly.FirstSegment().Center;
            End = poly.Segment(2).Center;

            this._Height = poly.FirstSegment().Length;

            this.Invalidate();
        }

        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            // The base class turns Start and End, and the corners follow because they are derived
            // from them. Invalidate refreshes the cached state.
            base.Rotate(RefPoint, Degrees, Direction);
            this.Invalidate();
        }
		
		// move the whole rectangle
		public override void Move(double deltaX, double deltaY,RenderSurface surface)
		{
            base.Move(deltaX, deltaY, surface);
            this.Invalidate();
		}

        /// <summary>
        /// reduces the height and width to its construction state
        /// </summary>
        public void Reset()
        {
            // Center and the half length are read before Start moves, because each assignment
            // changes the derived centre.
            esgPoint Center = this.Center;
            double hlen = Length / 2f;

            // Along 0° and 180°, so the width and height stay the same and only the rotation is
            // dropped.
            this.Start = Center.Project(hlen, 180);
            this.End = Center.Project(hlen, 0);
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // mod - create the region with respect to the view angle

            this.AreaPath = new GraphicsPath();
            // Built from the view-space corners, so hit testing matches what Draw shows.
            this.AreaPath.AddPolygon(this.DrawPath(Surface));
            
            // widen only the hollow paths
            if (FillStyle == null)
            {
                // Only unfilled rectangles are widened by AreaPen. A hollow shape is then picked
                // on a band around its outline, while a filled one is picked anywhere inside. If
                // Widen throws, the plain path is kept.
                try { this.AreaPath.Widen(AreaPen); }
                catch { }
            }
            this.AreaRegion = new Region(this.AreaPath);
        }

        // dragging by handles

        public override int HandleCount
        {
            // Handle numbers run from 1 to 10 and must match the switches in GetHandle,
            // GetHandleCursor and MoveHandleTo.
            get { return 10; }
            
        }

        /// <summary>
        /// GetHandle allows for a variable handle size,
        /// knowing the DrawingSurface could not know how many
        /// handles are in a certain shape.
        /// </summary>
        /// <param name="handleNumber"></param>
        /// <param name="Scale"></param>
        /// <returns></returns>
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {

            // Numbering: 1 centre, 2–5 edge midpoints going top, right, bottom, left, 6–9 corners
            // TL, TR, BL, BR, and 10 rotation. Any other number returns Center.
            switch (handleNumber)
            {
                case 1: return this.Center;
                case 2: return this.CenterTop;
                case 3: return this.CenterRight;
                case 4: return this.CenterBottom;
                case 5: return this.CenterLeft;
                case 6: return this.TopLeft;
                case 7: return this.TopRight;
                case 8: return this.BottomLeft;
                case 9: return this.BottomRight;
                // Stores Scale before reading RotateHandle, which divides by it.
                case 10: this._fltScreenScale = Scale; return this.RotateHandle;
                default: return this.Center;
            }
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            if (handleNumber == 10)
            {
                // The cursor is loaded from an embedded resource resolved through the runtime
                // type, so a subclass looks it up through its own type. Every other handle number
                // gets SizeAll.
                return new Cursor(this.GetType(), "Cursors.curRotate.cur");
            }
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Chooses a resize cursor from where the pointer lies around the centre relative to the
        /// rectangle, then rounds that handle's screen direction to the nearest of four
        /// double-arrow cursors.
        /// </summary>
        public override Cursor GetHandleCursor(esgPoint HandlePoint)            
        {
            //calc the base angle between the rectangle angle and the top right handle
            esgLine componentX = new esgLine(this.Center, this.TopRight);

            double baseAngle;
            // baseAngle is the angle of the top-right corner from the centre, measured from the
            // shape's Angle and wrapped to 0–360. Example: width 100 and height 40 give about
            // 21.8°.
            if (this.Angle > componentX.Angle)
            {
                baseAngle = 360.0 - Math.Abs(componentX.Angle - this.Angle);
            }
            else
            {
                baseAngle = componentX.Angle - this.Angle;
            }

            // The angle between the top-right corner and the top edge midpoint. It is 68.2° in the
            // 100×40 example.
            double baseAngle90 = 90.0 - baseAngle;

            //get the Geometric angle betwen the center and the pick point.
            esgLine cursorAngle = new esgLine(this.Center, HandlePoint);

            double myAngle;
            // The pointer angle is measured from Angle and wrapped the same way, so it can be
            // compared with the handle boundaries.
            if (this.Angle > cursorAngle.Angle)
            {
                myAngle = 360.0 - Math.Abs(cursorAngle.Angle - this.Angle);
            }
            else
            {
                myAngle = Math.Abs(cursorAngle.Angle - this.Angle);
            }

            //create the percentages for the crossover points in terms of handle deltas
            double delta = baseAngle / 2.0;
            // The boundaries sit halfway between neighbouring handles on the upper half. In the
            // example they are 10.9, 55.9, 124.1 and 169.1, and adding 180 gives the lower half:
            // 190.9, 235.9, 304.1 and 349.1.
            double delta90 = baseAngle90 / 2.0 + baseAngle;
            double delta180 = 90.0 + baseAngle90 / 2.0;
            double delta270 = 180.0 - delta;

            // Example: a pointer at 40° falls between 10.9 and 55.9 and is taken as the top-right
            // handle. At Angle 0 that returns SizeNESW.
            double delta360 = delta + 180.0;
            double delta90360 = delta90 + 180.0;
            double delta180360 = delta180 + 180.0;
            double delta270360 = delta270 + 180.0;

            //center right handle ranges
            if ((myAngle > 0 && myAngle <= delta) || (myAngle > delta270360 && myAngle <= 360.0))
            {
                // The rectangle's Angle is sorted into 45° bands centred on 0, 45, 90 and 135 (mod
                // 180). Each band maps to the arrow nearest this handle's on-screen direction.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeWE;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeNESW;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeNS;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeNWSE;
                }
            }
            //top right handle ranges
            if (myAngle > delta && myAngle <= delta90)
            {
                // Top-right sits one 45° step on from the right edge, so each Angle band maps to
                // the next cursor in the cycle WE, NESW, NS, NWSE.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeNESW;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeNS;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeNWSE;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeWE;
                }
            }
            //center top handle ranges
            if (myAngle > delta90 && myAngle <= delta180)
            {
                // The top midpoint is a quarter turn from the right edge, so at Angle 0 it gets
                // SizeNS.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeNS;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeNWSE;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeWE;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeNESW;
                }
            }
            //top left handle ranges
            if (myAngle > delta180 && myAngle <= delta270)
            {
                // The top-left corner uses the same cycle shifted three steps, giving SizeNWSE at
                // Angle 0.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeNWSE;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeWE;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeNESW;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeNS;
                }
            }
            //center left handle ranges
            if (myAngle > delta270 && myAngle <= delta360)
            {
                // The left edge lies opposite the right edge on the same axis, so it uses the same
                // mapping as the right edge.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeWE;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeNESW;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeNS;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeNWSE;
                }
            }
            //bottom left handle ranges
            if (myAngle > delta360 && myAngle <= delta90360)
            {
                // The bottom-left corner is opposite the top-right corner, so the cursors match
                // that case.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeNESW;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeNS;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeNWSE;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeWE;
                }
            }
            //center bottom handle ranges
            if (myAngle > delta90360 && myAngle <= delta180360)
            {
                // The bottom midpoint is opposite the top midpoint, so the cursors match that
                // case.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeNS;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeNWSE;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeWE;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeNESW;
                }
            }
            //bottom right handle ranges
            if (myAngle > delta180360 && myAngle <= delta270360)
            {
                // The bottom-right corner is opposite the top-left corner, so the cursors match
                // that case.
                if ((this.Angle >= 0.0 && this.Angle <= 22.5) ||
                (this.Angle > 157.5 && this.Angle <= 202.5) ||
                (this.Angle > 337.5 && this.Angle <= 360.0))
                {
                    return Cursors.SizeNWSE;
                }
                if ((this.Angle > 22.5 && this.Angle <= 67.5) ||
                    (this.Angle > 202.5 && this.Angle <= 247.5))
                {
                    return Cursors.SizeWE;
                }
                if ((this.Angle > 67.5 && this.Angle <= 112.5) ||
                    (this.Angle > 247.5 && this.Angle <= 292.5))
                {
                    return Cursors.SizeNESW;
                }
                if ((this.Angle > 112.5 && this.Angle <= 157.5) ||
                    (this.Angle > 292.5 && this.Angle <= 337.5))
                {
                    return Cursors.SizeNS;
                }
            }
            // Reached only when the pointer angle falls outside every range, or Angle is outside
            // 0–360.
            return Cursors.Default;
        }

		// ESGRAPHIC OVERRIDES
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			esgPoint referencePoint = new esgPoint();
			// The dragged handle's current position, read before any change. The image branch uses
			// it as the old corner for the scale ratio.
			esgPoint referenceHandle = this.GetHandle(handleNumber);
			esgPoint targetPoint = new esgPoint();
			// A zero-length line at the pointer. It is later stretched and turned across the
			// scanning axis to project the pointer onto that axis.
			esgLine castedLine = new esgLine(point,point);
			esgLine scanningLine;

			// mod it it's an ESGImage2 - aspect ratio must be constrained to prevent
			// flip flops at higher zoom when deviation approaches or exceeds 1 pixel
			if(this.GetType().Name == "esgImage2")
			{
				// Images keep their aspect ratio: edge handles move one side, but corner handles
				// scale uniformly about the opposite corner instead of reshaping the shape.
				double scaleX = 1;
				double scaleY = 1;

				esgRectangle newRect;
				switch(handleNumber)
				{
					case 1: this.Center = point; break;
					case 2:
						// The axis runs from the fixed bottom midpoint through the top midpoint
						// and is stretched 100 units past the top so the projected point can land
						// beyond it.
						scanningLine = new esgLine(this.CenterBottom,this.CenterTop);
						scanningLine.Extend(100,LineExtensions.End);
						castedLine.Extend(100,LineExtensions.Both);
						// Turning the pointer line across the axis makes the intersection the
						// pointer's projection on the axis, which ignores sideways motion.
						castedLine.AngleOnCenter = scanningLine.Angle+90;
						castedLine.Intersect(scanningLine,out targetPoint);
						// The new top is used only if it stays on the top side of CenterBottom,
						// judged by Y. The test is reversed for Angle in [90,270), where the top
						// side points the other way. This stops the edge from crossing over and
						// flipping.
						if(this.Angle>=90 && this.Angle<270)
						{
							if(targetPoint.Y<this.CenterBottom.Y) this.CenterTop = targetPoint;
						}
						else
							if(targetPoint.Y>this.CenterBottom.Y) this.CenterTop = targetPoint;
						break;
					case 3:
						scanningLine = new esgLine(this.CenterLeft,this.CenterRight);
						scanningLine.Extend(100,LineExtensions.End);
						castedLine.Extend(100,LineExtensions.Both);
						castedLine.AngleOnCenter = scanningLine.Angle+90;
						castedLine.Intersect(scanningLine,out targetPoint);
						if(this.Angle>=90 && this.Angle<270)
						{
							if(targetPoint.X<this.CenterLeft.X) this.CenterRight = targetPoint;
						}
						else
							if(targetPoint.X>this.CenterLeft.X) this.CenterRight = targetPoint;
						break;
					case 4:
						scanningLine = new esgLine(this.CenterTop,this.CenterBottom);
						scanningLine.Extend(100,LineExtensions.End);
						castedLine.Extend(100,LineExtensions.Both);
						castedLine.AngleOnCenter = scanningLine.Angle+90;
						castedLine.Intersect(scanningLine,out targetPoint);
						if(this.Angle>=90 && this.Angle<270)
						{
							if(targetPoint.Y>this.CenterTop.Y) this.CenterBottom = targetPoint;
						}
						else
							if(targetPoint.Y<this.CenterTop.Y) this.CenterBottom = targetPoint;
						break;
					case 5:
						scanningLine = new esgLine(this.CenterRight,this.CenterLeft);
						scanningLine.Extend(100,LineExtensions.End);
						castedLine.Extend(100,LineExtensions.Both);
						castedLine.AngleOnCenter = scanningLine.Angle+90;
						castedLine.Intersect(scanningLine,out targetPoint);
						if(this.Angle>=90 && this.Angle<270)
						{
							if(targetPoint.X>this.CenterRight.X) this.CenterLeft = targetPoint;
						}
						else
							if(targetPoint.X<this.CenterRight.X) this.CenterLeft = targetPoint;
						break;
					case 6:
						// Handle 9, the bottom-right corner, is the fixed corner when top-left is
						// dragged. Cases 7–9 pair each corner with its opposite in the same way.
						referencePoint = this.GetHandle(9);
						// The old span runs from the fixed corner to the dragged handle, and r1
						// runs from the fixed corner to the pointer. Their width and height ratios
						// give the per-axis growth.
						newRect = new esgRectangle(referencePoint, referenceHandle);
						esgRectangle r1 = new esgRectangle(referencePoint, point);
						scaleX = r1.Width/newRect.Width;
						scaleY = r1.Height/newRect.Height;
						// The larger ratio is used for both axes so the aspect ratio is kept.
						// Example: 100×50 dragged to 120×55 gives 1.2 and 1.1, so both axes become
						// 1.2.
						if(scaleY<scaleX) scaleY=scaleX;
						else scaleX=scaleY;
						this.Scale(referencePoint, scaleX,scaleY);
						break;
					case 7:
						referencePoint = this.GetHandle(8);
						newRect = new esgRectangle(referencePoint, referenceHandle);
						esgRectangle r2 = new esgRectangle(referencePoint, point);
						scaleX = r2.Width/newRect.Width;
						scaleY = r2.Height/newRect.Height;
						if(scaleY<scaleX) scaleY=scaleX;
						else scaleX=scaleY;
						this.Scale(referencePoint,scaleX,scaleY);
						break;
					case 8:
						referencePoint = this.GetHandle(7);
						newRect = new esgRectangle(referencePoint, referenceHandle);
						esgRectangle r3 = new esgRectangle(referencePoint, point);
						scaleX = r3.Width/newRect.Width;
						scaleY = r3.Height/newRect.Height;
						if(scaleY<scaleX) scaleY=scaleX;
						else scaleX=scaleY;
						this.Scale(referencePoint,scaleX,scaleY);
						break;
					case 9:
						referencePoint = this.GetHandle(6);
						newRect = new esgRectangle(referencePoint, referenceHandle);
						esgRectangle r4 = new esgRectangle(referencePoint, point);
						scaleX = r4.Width/newRect.Width;
						scaleY = r4.Height/newRect.Height;
						if(scaleY<scaleX) scaleY=scaleX;
						else scaleX=scaleY;
						this.Scale(referencePoint,scaleX,scaleY);
						break;
					// Rotation behaves the same as for plain rectangles.
					case 10: this.RotateHandle = point;	break;
				}
				// Returns here so the image never reaches the free-form handling below.
				this.Invalidate();
				return;
			}


			switch(handleNumber)
			{
				// Moving handle 1 moves the whole shape. Handles 2–5 below use the same axis
				// projection and side checks as the image branch.
				case 1:this.Center = point;
					break;
				case 2: 
					//casted line is a center cutting line
					scanningLine = new esgLine(this.CenterBottom,this.CenterTop);
					scanningLine.Extend(100,LineExtensions.End);
					castedLine.Extend(100,LineExtensions.Both);
					castedLine.AngleOnCenter = scanningLine.Angle+90;
					castedLine.Intersect(scanningLine,out targetPoint);

					if(this.Angle>=90 && this.Angle<270)
					{
						if(targetPoint.Y<this.CenterBottom.Y) this.CenterTop = targetPoint;
					}
					else
						if(targetPoint.Y>this.CenterBottom.Y) this.CenterTop = targetPoint;

					break;
				case 3: 
					//casted line is a center cutting line
					scanningLine = new esgLine(this.CenterLeft,this.CenterRight);
					scanningLine.Extend(100,LineExtensions.End);
					castedLine.Extend(100,LineExtensions.Both);
					castedLine.AngleOnCenter = scanningLine.Angle+90;
					castedLine.Intersect(scanningLine,out targetPoint);

					if(this.Angle>=90 && this.Angle<270)
					{
						if(targetPoint.X<this.CenterLeft.X) this.CenterRight = targetPoint;
					}
					else
						if(targetPoint.X>this.CenterLeft.X) this.CenterRight = targetPoint;
					break;
				case 4: 
					//casted line is a center cutting line
					scanningLine = new esgLine(this.CenterTop,this.CenterBottom);
					scanningLine.Extend(100,LineExtensions.End);
					castedLine.Extend(100,LineExtensions.Both);
					castedLine.AngleOnCenter = scanningLine.Angle+90;
					castedLine.Intersect(scanningLine,out targetPoint);

					if(this.Angle>=90 && this.Angle<270)
					{
						if(targetPoint.Y>this.CenterTop.Y) this.CenterBottom = targetPoint;
					}
					else
						if(targetPoint.Y<this.CenterTop.Y) this.CenterBottom = targetPoint;
					break;
				case 5: 
					//casted line is a center cutting line
					scanningLine = new esgLine(this.CenterRight,this.CenterLeft);
					scanningLine.Extend(100,LineExtensions.End);
					castedLine.Extend(100,LineExtensions.Both);
					castedLine.AngleOnCenter = scanningLine.Angle+90;
					castedLine.Intersect(scanningLine,out targetPoint);

					if(this.Angle>=90 && this.Angle<270)
					{
						if(targetPoint.X>this.CenterRight.X) this.CenterLeft = targetPoint;
					}
					else
						if(targetPoint.X<this.CenterRight.X) this.CenterLeft = targetPoint;
					break;
				case 6: 
					// Corner handles go through the corner setters, which rebuild from the
					// opposite corner at the current Angle, so width and height change
					// independently.
					this.TopLeft = point;
					break;
				case 7: 
					this.TopRight = point;	
					break;
				case 8: 
					this.BottomLeft = point;
					break;
				case 9: 
					this.BottomRight = point;
					break;
				case 10: 
					this.RotateHandle = point;
					break;
			}
			// Runs for every handle number, including ones no case matches.
			this.Invalidate();	
            
		}

        /// <summary>
        /// overrider for ortho drag line drawing
        /// </summary>
        /// <param name="Handle"></param>
        /// <returns></returns>
        public override esgPoint OrthoRefPoint(int Handle)
        {
            // Every handle, including the corners, uses the centre as the reference for orthogonal
            // dragging.
            return this.Center;
        }


        public override bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            esgPoint intersection;

            PointSnap = esgPoint.EmptyPoint;
            // helper starts at twice the tolerance so any snap within tolerance beats it. It then
            // keeps the smallest distance found, and a strict < keeps the earlier candidate on a
            // tie.
            double helper = Tolerance * 2.0;

            //test the center too, since it does not intersect any line
            if (this.Center.Distance(PointRef) <= Tolerance)
            {
                // The centre lies on no edge, so it is tried separately before the edge midpoints.
                PointSnap = this.Center;
                helper = this.Center.Distance(PointRef);
            }

            //iterate the rectangle's 4 lines to find a valid snap
            foreach (esgLine test in this.ConvertToLines())
            {
                if (test.SnapMiddle(PointRef, Tolerance, out intersection) && PointRef.Distance(intersection) < helper)
                {
                    helper = PointRef.Distance(intersection);
                    PointSnap = intersection;
                }
            }

            // The result depends on whether PointSnap is still EmptyPoint or holds a snap found
            // above.
            return PointSnap.IsValid;
        }

        public override bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            esgPoint intersection;

            PointSnap = esgPoint.EmptyPoint;
            // Same nearest-wins search as SnapMiddle but over nearest points on the edges, without
            // a centre candidate.
            double helper = Tolerance * 2.0;
                     

            //iterate the rectangle's 4 lines to find a valid snap
            foreach (esgLine test in this.ConvertToLines())
            {
                if (test.SnapNearest(PointRef, Tolerance, out intersection) && PointRef.Distance(intersection) < helper)
                {
                    helper = PointRef.Distance(intersection);
                    PointSnap = intersection;
                }
            }

            return PointSnap.IsValid;
        }


		public override void DxfExport(System.Text.StringBuilder Buffer)
		{
            // Written as four separate line entities, each through esgLine's own export, rather
            // than one closed polyline.
            esgLine[] lines = this.ConvertToLines();
            if (lines == null) return;

            foreach (esgLine test in lines)
            {
                test.DxfExport(Buffer);
            }
        }


        public override void XMLNodeSave(System.Xml.XmlElement Node)
        {
            base.XMLNodeSave(Node);
            // Only the height is added. Start, End and the other shared state are written by the
            // base class.
            Node.AddAttribute("Height", _Height);
        }

        public override void XMLNodeLoad(System.Xml.XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // A missing attribute loads as height 0, which gives a flat shape.
            this._Height = Node.GetAttributeFloat("Height", 0);
        }

        public override void Align(esgPoint PointRef, double ExcludeBuffer, ref double XTolerance, ref double YTolerance, ref double XAlign, ref double YAlign)
        {
            //align the four corners
            if (!this.InEdit || this.Start.Distance(PointRef) > ExcludeBuffer)
            {
                // During editing, a corner is skipped when its side's midpoint (Start for the left
                // corners, End for the right) lies within ExcludeBuffer of PointRef, so the edge
                // being dragged does not align to itself. The tolerances and alignments passed by
                // ref build up across all four calls.
                this.TopLeft.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
            if (!this.InEdit || this.End.Distance(PointRef) > ExcludeBuffer)
            {
                this.TopRight.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
            if (!this.InEdit || this.Start.Distance(PointRef) > ExcludeBuffer)
            {
                this.BottomLeft.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
            if (!this.InEdit || this.End.Distance(PointRef) > ExcludeBuffer)
            {
                this.BottomRight.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
        }

        /// <summary>
        /// the base class of esgline checks our type, and if it's not a line, it fails.
        /// here, we test that the object being compared is a geometry of our type
        /// and we're just inheriting from esgline to get the properties
        /// </summary>
        /// <param name="Compare"></param>
        /// <returns></returns>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // The type check comes first so that a plain line with the same Start and End is never
            // reported as a duplicate of this rectangle.
            if (!(Compare is esgRectangle2))
            {
                return false;
            }
            return base.IsGeometryDuplicate(Compare);
        }
        
        public esgPolyline GetPolyline(float StrokeStep = 1.0f)
        {
            // An open list of the four corners with no repeated first point. Fill and line style
            // are not copied.
            return new esgPolyline(new esgPoint[] { TopLeft, TopRight, BottomRight, BottomLeft });
        }

        public esgPolygon GetPolygon(float StrokeStep = 1.0f)
        {
            // TopLeft is repeated at the end to close the ring explicitly, and fill and line style
            // are copied. Polyline() gets the same result through ClosePolygon.
            return new esgPolygon(new esgPoint[] { TopLeft, TopRight, BottomRight, BottomLeft, TopLeft }) { FillStyle = FillStyle, LineStyle = LineStyle };
        }
    }
}
