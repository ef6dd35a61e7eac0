using MiraRa.Properties;
using SYTAREX.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MiraRa
{
	/// <summary>
	/// Holds a collection of esgPoints. Defines an open curve. Used by other geometries
	/// or to draw a freeform curvilinear geometry.
	/// </summary>
	public class esgCurve : esgGraphic
	{
		public PointList Points = new PointList();

		//- Default tension of the curve
		private float Tension = 0.5f;

		#region - Constructor and object creation -

		public esgCurve()
		{
			CanRayTrace = false;
		}

		public esgCurve(string PointsString)
		{
			CanRayTrace = false;
			if (!string.IsNullOrEmpty(PointsString))
			{
				Points.PointsString = PointsString;
			}
		}

		/// <summary>
		/// Create an esgCurve object, with the first point in
		/// its collection being optionally defined as an arc.
		/// </summary>
		/// <param name="StartPoint"></param>
		public esgCurve(esgPoint StartPoint)
		{
			StartPoint.Validate();
			CanRayTrace = false;
			Points.Add(StartPoint);
		}

		/// <summary>
		/// Create an esgCurve object from an esgLine object.
		/// </summary>
		/// <param name="StartLine"></param>
		public esgCurve(esgLine StartLine)
		{
			Points.Add(StartLine.Start);
			Points.Add(StartLine.End);
			CanRayTrace = false;
		}

		/// <summary>
		/// Create an esgCurve object, with the first point in
		/// its collection being optionally defined as an arc.
		/// </summary>
		/// <param name="Color">Color to draw the curve</param>
		/// <param name="StartPoint">First point in the collection</param>
		public esgCurve(Color Color, esgPoint StartPoint)
		{
			this.Color = Color;
			StartPoint.Validate();
			Points.Add(StartPoint);
			CanRayTrace = false;
		}

		/// <summary>
		/// Create an esgCurve object from a single point.
		/// </summary>
		/// <param name="X">Point X coordinate</param>
		/// <param name="Y">Point Y coordinate</param>
		public esgCurve(double X, double Y)
		{
			Points.Add(new esgPoint(X, Y, PointTypes.Vertex));
			CanRayTrace = false;
		}

		/// <summary>
		/// Create an esgCurve object with a given Color and Weight.
		/// </summary>
		/// <param name="Color">Color to draw the curve</param>
		/// <param name="Weight">Weight (linewidth) to draw the curve</param>
		/// <param name="X">Point X coordinate</param>
		/// <param name="Y">Point Y coordinate</param>
		public esgCurve(Color Color, float Weight, double X, double Y)
		{
			this.Color = Color;
			esgPoint p = new esgPoint(X, Y, PointTypes.Vertex);
			p.Validate();
			Points.Add(p);
			CanRayTrace = false;
		}

		/// <summary>
		/// Create an esgCurve object with a given color, weight, 
		/// and a number of points to add to the collection.
		/// Any points passed in by reference may be changed and/or tagged as unvalidated
		/// </summary>
		/// <param name="Color">Color to draw the curve</param>
		/// <param name="Weight">Weight (linewidth) to draw the curve</param>
		/// <param name="ThePoints">Array of esgPoints to add to the collection</param>
		public esgCurve(Color Color, float Weight, esgPoint[] ThePoints)
		{
			this.Color = Color;
			VerifyPoints(ref ThePoints);
			Points.AddRange(ThePoints);
			CanRayTrace = false;
		}

		/// <summary>
		/// Create an esgCurve object from a Parameter array of esgPoints.
		/// Any points passed in by reference may be changed and/or tagged as unvalidated
		/// </summary>
		/// <param name="ThePoints">Parameter array of esgPoints to be added to the collection</param>
		public esgCurve(params esgPoint[] ThePoints)
		{
			VerifyPoints(ref ThePoints);
			foreach (esgPoint p in ThePoints)
			{
				// The first point is always taken; later points are skipped when equal to the
				// current last point, so consecutive duplicates collapse to one.
				if (Points.Length == 0)
					Points.Add(p);
				else if (p != LastPoint)
					Points.Add(p);
			}
			CanRayTrace = false;
		}

		#endregion

		#region - Geometry helpers -

		/// <summary>
		/// Returns the points that bound the curve.
		/// </summary>
		public override esgPoint[] BoundingPoints()
		{
			return Points.ToArray();
		}

		/// <summary>
		/// Returns the points that can be snapped to.
		/// </summary>
		public override esgPoint[] SnapPoints()
		{
			return Points.ToArray();
		}

		/// <summary>
		/// Returns a formatted readout of the curve's length.
		/// </summary>
		public override string Readout(IFormatReadout Formatter)
		{
			return string.Format("{0}", Formatter.FormatDistance(Length));
		}

		/// <summary>
		/// Mirrors the points horizontally about the given center.
		/// </summary>
		public override void FlipH(esgPoint Center)
		{
			// Each point is read, changed and written back by index; the write-back keeps the
			// change in the list whether esgPoint is copied on read or not.
			for (int n = 0; n < Points.Count; n++)
			{
				var p = Points[n];
				// Mirror about Center: a point at X=7 flipped about Center.X=5 lands at X=3.
				p.X = Center.X + (Center.X - p.X);
				Points[n] = p;
			}
			Invalidate();
		}

		/// <summary>
		/// Mirrors the points vertically about the given center.
		/// </summary>
		public override void FlipV(esgPoint Center)
		{
			for (int n = 0; n < Points.Count; n++)
			{
				var p = Points[n];
				p.Y = Center.Y + (Center.Y - p.Y);
				Points[n] = p;
			}
			Invalidate();
		}

		/// <summary>
		/// Returns a new curve with the same points and color.
		/// </summary>
		public virtual esgCurve CloneGeometry()
		{
			// Only points and color are carried over; the same point objects are passed into the
			// params constructor, which validates each and drops consecutive duplicates.
			return new esgCurve(Points.ToArray()) { Color = Color };
		}

		/// <summary>
		/// Returns a copy of this object as a polyline.
		/// </summary>
		public override esgGraphic Clone()
		{
			// The result is an esgPolyline rather than an esgCurve, so a clone keeps the points
			// but not the curve type.
			esgGraphic Result = new esgPolyline();
			Result.Copy(this);
			return Result;
		}

		/// <summary>
		/// Copies the base settings and the points of the given polyline.
		/// </summary>
		public void Copy(esgPolyline Source)
		{
			base.Copy(Source);
			foreach (esgPoint p in Source.Points)
				Points.Add(p);
		}

		#endregion

		// 
		// ---------------------------------------------------
		// 
		// - Properties -

		#region - Properties -

		/// <summary>
		/// Property to hold the start of the curve as an esgPoint. Also
		/// commonly used to set and get the FirstPoint property.
		/// </summary>
		[Category("Geometry")]
		public esgPoint Start
		{
			get
			{
				// An empty list yields a fresh point built with the flag true, where FirstPoint
				// would throw on the same empty list.
				if (Points.Count > 0)
					return Points[0];
				else
					return new esgPoint(true);
			}
			set
			{
				// The setter has no empty-list guard and throws when there are no points.
				Points[0] = value;
			}
		}

		/// <summary>
		/// Returns the first point in the internal esgPoint array.
		/// </summary>
		[Category("Geometry")]
		public virtual esgPoint FirstPoint
		{
			get
			{
				// Throws on an empty list; only Start guards against that case.
				return Points[0];
			}
			set
			{
				Points[0] = value;
			}
		}

		/// <summary>
		/// Returns the last point in the internal esgPoint array.
		/// </summary>
		[Category("Geometry")]
		public esgPoint LastPoint
		{
			get
			{
				return Points.LastPoint;
			}
			set
			{
				Points.LastPoint = value;
			}
		}

		/// <summary>
		/// Returns a boolean value that indicates whether the polyline is closed.
		/// In other words, the first Point is the same as the last Point, and this
		/// polyline can be used for filing and boolean region ops.
		/// </summary>
		[Category("Geometry")]
		public bool Closed
		{
			get
			{
				// With no points, FirstPoint throws before any comparison is made.
				return (FirstPoint == LastPoint);
			}
		}

		/// <summary>
		/// Returns the number of segments in the polyline, which is
		/// NumEntities - 1.
		/// </summary>
		[Category("Geometry")]
		public int NumSegments
		{
			get
			{
				// Returns -1 for an empty list, so loops bounded by NumSegments do not run.
				return Points.Count - 1;
			}
		}

		/// <summary>
		/// Returns double indicating the cumulative length of
		/// all of the segments.
		/// </summary>
		[Category("Geometry")]
		public double Length
		{
			get
			{
				double Result = 0;
				for (int n = 1; n < Points.Count; n++)
				{
					// Straight-line distance between consecutive points; the drawn spline is not
					// measured. Points (0,0),(3,4),(3,10) give 5 + 6 = 11.
					Result += Math.Sqrt(Math.Pow(Points[n].X - Points[n - 1].X, 2) + Math.Pow(Points[n].Y - Points[n - 1].Y, 2));
				}
				return Result;
			}
		}

		/// <summary>
		/// Returns the y-extent of the polyline's defining Points
		/// (absolute value)
		/// </summary>
		[Category("Geometry")]
		public double Height
		{
			get
			{
				// Only the end points count, so a curve that bulges between equal-Y ends reports
				// height 0.
				return Math.Abs(FirstPoint.Y - LastPoint.Y);
			}
		}

		/// <summary>
		/// Returns the x-extent of the polyline's defining Points
		/// (absolute value)
		/// </summary>
		[Category("Geometry")]
		public double Width
		{
			get
			{
				return Math.Abs(FirstPoint.X - LastPoint.X);
			}
		}

		/// <summary>
		/// Enumerates through all the segments of a polyline/polygon.
		/// </summary>
		public IEnumerable<esgGraphic> Segments
		{
			get
			{
				// Segment falls back to LastSegment for out-of-range indexes, but this loop keeps
				// Index below NumSegments.
				for (int n = 0; n < NumSegments; n++)
				{
					yield return Segment(n);
				}
			}
		}

		/// <summary>
		/// Returns the geometry type name of the esgGraphic. At the esgGraphic
		/// generic base, the name is "Generic". Derived types should return the
		/// correct name.
		/// </summary>
		public override string GeometryTypeName
		{
			get { return "Curve"; }
		}

		/// <summary>
		/// Returns a bitmap to display in the browser or property editors.
		/// </summary>
		public override System.Drawing.Bitmap GeometryGlyph
		{
			get { return Resources.GeometryPolyline; }
		}

		#endregion

		//
		// ---------------------------------------------------
		//

		// - Overrides -

		#region - Overrides -

		/// <summary>
		/// Invoked to align the object to a reference point. I.e.,
		/// center the object on the reference point, or left offset it so
		/// it's left most point is the reference.
		/// </summary>
		public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
		{
			// The offsets come from the region built around the points, so they follow the control
			// points and not the bulge of the drawn spline.
			esgRegion R = new esgRegion(Points);
			double Left = 0;
			double Top = 0;

			//- Determine offsets from bounding box
			switch (Mode)
			{
				case AlignmentModes.Top:
					Top = ReferencePoint.Y - R.Top;
					break;

				case AlignmentModes.Middle:
					Top = ReferencePoint.Y - R.Center.Y;
					break;

				case AlignmentModes.Bottom:
					Top = ReferencePoint.Y - R.Bottom;
					break;

				case AlignmentModes.Left:
					Left = ReferencePoint.X - R.Left;
					break;

				case AlignmentModes.Center:
					Left = ReferencePoint.X - R.Center.X;
					break;

				case AlignmentModes.Right:
					Left = ReferencePoint.X - R.Right;
					break;
			}

			//- Move Points matching positions of each Segment
			foreach (esgPoint p in Points)
				p.Move(Left, Top);

			//- and move the object's location to match the moved Points
			Move(Left, Top);
		}

		/// <summary>
		/// Assuming the polyline defines a 'polyline', return the first segment
		/// as an esgLine object.
		/// </summary>
		public esgLine FirstSegment()
		{
			return Segment(0);
		}

		/// <summary>
		/// Returns the last segment, with defining endpoints.
		/// </summary>
		public esgLine LastSegment()
		{
			// With one point NumSegments - 1 is -1, and Segment then returns null because there
			// are fewer than two points.
			return Segment(this.NumSegments - 1);
		}

		/// <summary>
		/// Draws the curve into the view based on the esgPoints in its defining collection.
		/// </summary>
		/// <param name="Surface"></param>
		/// <param name="dc"></param>
		public override void Draw(RenderSurface Surface, Graphics dc)
		{
			//- Translate the Points to be drawn
			PointF[] array = Surface.TransWorldToView(Points);

			// DrawCurve needs at least two points, so a curve with a single point draws nothing.
			if (array.Length > 1)
			{
				//- Draw the hilight
				if (_Hilighted)
					dc.DrawCurve(HilightPen, array);

				//- Draw curve
				dc.DrawCurve(GetDrawLineStyle(Surface), array, Tension);
			}
		}

		/// <summary>
		/// The number of grips necessary for the curve.
		/// </summary>
		public override int HandleCount
		{
			get
			{
				return Points.Count;
			}
		}

		/// <summary>
		/// Builds the curve's interactive region. The interactive region of a curve
		/// is a 'stroke' region surround the curves points and widening by 20 pixels or 
		/// so at the nodes. This makes note snapping occur to within 10 pixels or so,
		/// and allows the note to be 'hit' for modifying, without having to be able to
		/// hit the exact area of the path hypotenuse.
		/// </summary>
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
			AreaPath = new GraphicsPath();
			// The hit path joins the points with straight lines and not the spline, so clicks near
			// a strongly bent curve may miss it.
			PointF[] points = new PointF[Points.Count];
			for (int i = 0; i < Points.Count; i++)
				points[i] = Surface.TransWorldToView(Points[i]);

			// AddLines or Widen may throw for degenerate input such as one point or coincident
			// points; the exception is swallowed and the region is built from whatever path
			// exists.
			try
			{
				//- Add this collection of points to the path
				AreaPath.AddLines(points);

				//- Widen it
				AreaPath.Widen(esgGraphic.AreaPen);
			}
			catch { }

			AreaRegion = new Region(AreaPath);
		}

		/// <summary>
		/// Returns the esgPoint for a given grip number. This should return a world esgPoint
		/// that represents Handle around the esgGraphic.
		/// </summary>
		public override esgPoint GetHandle(int handleNumber, double Scale)
		{
			// Handle numbers start at 1, so handle n maps to Points[n - 1].
			return Points[handleNumber - 1];
		}

		/// <summary>
		/// Returns the cursor that should be associated with a particular grip.
		/// </summary>
		public override Cursor GetHandleCursor(int handleNumber)
		{
			return Cursors.SizeAll;
		}

		/// <summary>
		/// Returns the handle for the point that would be the orthogonal
		/// direction from the selected handle.
		/// </summary>
		public override esgPoint OrthoRefPoint(int Handle)
		{
			// Handle 1 refers to the next point and any other handle to the previous one; a curve
			// with one point makes Points[1] throw.
			if (Handle == 1)
			{
				return Points[1];
			}
			else if (Handle > Points.Count)
				return esgPoint.EmptyPoint;
			else
				return Points[Handle - 2];
		}

		/// <summary>
		/// Moves the esgPoint of the defining entity associated with that handle number. 
		/// No need to ValidatEntity() here, it will use the point's type.
		/// </summary>
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			// The dragged point takes over the type of the point it replaces, so an Arc stays an
			// Arc.
			point.PointType = Points[handleNumber - 1].PointType;
			Points[handleNumber - 1] = point;
			Invalidate();
		}

		/// <summary>
		/// Invoked through context menu asks object to change Point type. if the designated Point
		/// is being set to an Arc type, its surrounding Points are set to Vertices.
		/// </summary>
		/// <param name="PointType"></param>
		/// <param name="handleNumber"></param>
		public void SetHandleType(PointTypes PointType, int handleNumber)
		{
			//- Can't set the first point
			if (PointType == PointTypes.Arc)
				if (handleNumber <= 1)
					return;

			//- Can't set the last point
			if (PointType == PointTypes.Arc)
				if (handleNumber >= Points.Count)
					return;

			//- set it
			esgPoint p = Points[handleNumber - 1];
			// Arc points are refused at either end because they need a neighbour on both sides,
			// which the writes below rely on.
			p.PointType = PointType;
			Points[handleNumber - 1] = p;

			//- Set the points around it to vertex-only points
			if (PointType == PointTypes.Arc)
			{
				// handleNumber - 2 and handleNumber are the list indexes of the two neighbours of
				// Points[handleNumber - 1].
				p = Points[handleNumber - 2];
				p.PointType = PointTypes.Vertex;
				Points[handleNumber - 2] = p;
				p = Points[handleNumber];
				p.PointType = PointTypes.Vertex;
				Points[handleNumber] = p;
			}

			//- Clean up any arcs
			CleanArcPoints();

			//- regenerate
			Invalidate();
		}

		/// <summary>
		/// Checks each segment for a valid start left in order
		/// to blend together arcs on attached segments
		/// </summary>
		public void CleanArcPoints()
		{
			// Points[n + 1] is read for any Arc point; an Arc in the last slot would run past the
			// end, and SetHandleType never places one there.
			for (int n = 1; n < Points.Count; n++)
			{
				if (Points[n].PointType == PointTypes.Arc)
				{
					//- create an arc
					esgArc3pt arc = new esgArc3pt(Points[n - 1], Points[n + 1], Points[n]);

					//- the third point becomes the first point of the next segment
					Points[n] = arc.GetHandle(2);
				}
			}
		}

		public override void XMLNodeSave(XmlElement Node)
		{
			base.XMLNodeSave(Node);
			// Points go out as the semicolon-separated XMLString form that XMLNodeLoad splits on
			// ';'.
			Node.AddAttribute("Points", this.PointsString);
			Node.AddAttribute("Tension", Tension);
		}

		/// <summary>
		/// Formatted batch of points in the form of a string, X,Y;X,Y;...
		/// </summary>
		public string PointsString
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int n = 0; n < Points.Count; n++)
				{
					if (n > 0)
						sb.Append(';');
					sb.Append(Points[n].XMLString);
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Formatted batch of points in the form of a string, X,Y X,Y...
		/// , used for writing out svg
		/// </summary>
		public string PointsStringSVG
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int n = 0; n < Points.Count; n++)
				{
					if (n > 0)
						sb.Append(' ');
					sb.Append(Points[n].SVGString);
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Formatted batch of points in the form of a string, X,Y;X,Y;...
		/// </summary>
		public string PointsStringSimple
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int n = 0; n < Points.Count; n++)
				{
					if (n > 0)
						sb.Append(';');
					// Same separator as PointsString but uses SVGString per point, so this text is
					// not the form XMLNodeLoad reads.
					sb.Append(Points[n].SVGString);
				}

				return sb.ToString();
			}
		}

		public override void XMLNodeLoad(XmlElement Node)
		{
			base.XMLNodeLoad(Node);
			// A missing or empty Points attribute still splits into one empty item, which yields
			// one point parsed from an empty string.
			string[] items = Node.GetAttribute("Points").Split(';');
			// Tension falls back to 0.5 when the attribute is absent, matching the field default.
			Tension = Node.GetAttributeFloat("Tension", 0.5f);
			// The list is replaced, not cleared, so any earlier outside reference to Points keeps
			// the old points.
			Points = new PointList();
			foreach (string item in items)
			{
				esgPoint p = new esgPoint();
				p.XMLString = item;
				Points.Add(p);
			}
		}

		#endregion

		// - methods -

		#region - methods -

		/// <summary>
		/// Add a point to the end of collection, regardless of whether it's the same
		/// as the FirstPoint and LastPoint already, unless the LastPoint has been
		/// dropped and we're trying to drop a new point with the same value.
		/// </summary>
		public void AddPoint(esgPoint ThePoint)
		{
			// Only an equal last point is rejected; repeats of earlier points, the first point
			// included, are still added.
			if (Points.Count > 0)
				if (LastPoint == ThePoint)
					return;
			ThePoint.Validate();
			Points.Add(ThePoint);
		}

		/// <summary>
		/// Add a point to the end of collection, regardless of whether it's the same
		/// as the FirstPoint and LastPoint already, unless the LastPoint has been
		/// dropped and we're trying to drop a new point with the same value.
		/// </summary>
		public void AddPoint(esgPoint ThePoint, bool Force)
		{
			if (Points.Count > 0)
				if (LastPoint == ThePoint)
					if (!Force)
						return;
			ThePoint.Validate();
			Points.Add(ThePoint);
		}

		/// <summary>
		/// Add a point to the end of the collection, where point is given in absolute
		/// coordinates.
		/// </summary>
		public void AddPoint(double X, double Y)
		{
			// This overload skips the duplicate check that the esgPoint overloads make.
			esgPoint p = new esgPoint(X, Y, PointTypes.Vertex);
			p.Validate();
			Points.Add(p);
		}

		/// <summary>
		/// Add a point to the end relative to the LastPoint, for keyboarding or dimensioned
		/// entry of a Point, where Distance is given in current dimension units (check esgUnits)
		/// and Angle is given as an oriented Angle (normal).
		/// </summary>
		public void AddRelativePoint(double Distance, float Angle)
		{
			// With no point there is nothing to be relative to, so nothing is added.
			if (Points.Count == 0)
				return;
			// A single point has no segment, so the angle is taken as given from that point.
			if (Points.Count == 1)
			{
				this.AddPoint(Points[0].Project(Distance, Angle, PointTypes.Vertex));
				return;
			}
			// With two or more points LastSegment returns the last segment.
			esgLine LastLine = LastSegment();
			// Angle is taken relative to the direction of the last segment, so 0 goes straight on
			// and the new point is not validated.
			Points.Add(LastLine.End.Project(Distance, LastLine.Angle + Angle, PointTypes.Vertex));
		}

		/// <summary>
		/// Append a point to the Points list.
		/// </summary>
		public void Append(esgPoint Point)
		{
			Points.Add(Point);
		}
		/// <summary>
		/// Append a point to the Points list.
		/// </summary>
		public void Append(double X, double Y)
		{
			Points.Add(new esgPoint(X, Y, PointTypes.Vertex));
		}
		/// <summary>
		/// Append an entire line to the Points list.
		/// </summary>
		public void Append(esgLine Line)
		{
			Points.Add(Line.Start);
			Points.Add(Line.End);
		}

		/// <summary>
		/// Return the segment at Index, where Index is 0 to NumSegments - 1.
		/// </summary>
		public esgLine Segment(int Index)
		{
			if (Points.Count < 2)
				return null;

			// Any index past the end, negatives excepted, is clamped to the last segment.
			if (Index >= Points.Count - 1)
				return LastSegment();
			return new esgLine(Points[Index], Points[Index + 1], GeometryCategories.None);
		}

		/// <summary>
		/// Moves each vertex to the offset.
		/// </summary>
		public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
		{
			for (int n = 0; n < Points.Count; n++)
			{
				var p = Points[n];
				p.X += deltaX;
				p.Y += deltaY;
				Points[n] = p;
			}
			Invalidate();
		}

		/// <summary>
		/// Performs and object rotation about a given point, by a given angle
		/// </summary>
		public void Rotate(esgPoint Center, float Angle)
		{
			for (int n = 0; n < Points.Count; n++)
			{
				var p = Points[n];
				// Each point is rebuilt by projecting from Center at its same distance, with the
				// angle shifted by Angle, so its PointType is kept.
				p = Center.Project(Center.Distance(p), Center.Angle(p) + Angle, p.PointType);
				Points[n] = p;
			}
			Invalidate();
		}

		/// <summary>
		/// Returns the esgPoint an arbitrary Distance along a polyline. If outside
		/// the bounds of the polyline, returns an empty esgPoint.
		/// </summary>
		public esgPoint PointAlongLine(double Distance)
		{
			esgLine L;
			return PointAlongLine(Distance, false, out L);
		}

		/// <summary>
		/// Returns the esgPoint an arbitrary Distance along a polyline. If outside
		/// the bounds of the polyline, returns an empty esgPoint. 
		/// Alternative overload includes a check for whether the esgPoint falls within the first segment
		/// or not, and ignores that segment if told to do so.
		/// Returns the segment in which the esgPoint fell.
		/// </summary>
		public esgPoint PointAlongLine(double Distance, bool IgnoreFirstSegment, out esgLine SegmentWithPoint)
		{
			double PolyLength = Length;
			// Segment(0) is null when there are fewer than two points, so this throws.
			if (IgnoreFirstSegment)
				PolyLength = PolyLength - Segment(0).Length;

			// Distances beyond the length give EmptyPoint; a negative distance passes this check
			// and goes to the first segment.
			if (Distance <= PolyLength)
			{
				int Start = 0;
				if (IgnoreFirstSegment)
					Start = 1;
				// Whole segments are subtracted until the rest fits; with length 5 then 6,
				// Distance 8 ends on segment 1 with 3 left.
				for (; Distance > Segment(Start).Length; Start++)
				{
					Distance = Distance - Segment(Start).Length;
				}
				SegmentWithPoint = Segment(Start);
				return Segment(Start).PointAlongLine(Distance);
			}
			else
			{
				SegmentWithPoint = new esgLine();
				return esgPoint.EmptyPoint;
			}
		}

		/// <summary>
		/// Ask the polyline to clip itself to a given length. If the geometry is less than 
		/// the given length, returns NULL.
		/// </summary>
		public esgPolyline ClipToLength(double ClipLength)
		{
			if (ClipLength < 0)
			{
				return null;
			}

			esgPolyline poly = new esgPolyline(Points[0]);
			// Whole points are added until the length reaches ClipLength, so the last segment may
			// overshoot.
			for (int i = 1; poly.Length < ClipLength && i < Points.Count; i++)
			{
				poly.AddPoint(Points[i]);
			}
			if (poly.Length > ClipLength)
			{
				//- Need to shorten the last segment to clip it
				double ClipShort = poly.Length - ClipLength;
				esgLine CurrLine = poly.LastSegment();
				double Ratio = ClipShort / CurrLine.Length;

				poly.Points[poly.Points.Count - 1] = esgMath.OffsetDistanceDegrees(CurrLine.Start, CurrLine.Length - ClipShort, CurrLine.Angle);
			}

			return poly;
		}

		/// <summary>
		/// Ask the polyline object to close into a polygon object by adding the first
		/// Point as the last Point.
		/// However, this still leaves the polyine as a collection of points, and cannot
		/// be processed with boolean or filing operations. To convert the result to an
		/// esgPolygon, please call esgPolygon.Copy(Polyline).
		/// </summary>
		public void ClosePolygon()
		{
			// Points[0] throws on an empty list; AddPoint will not add a point equal to the
			// current last one.
			if (Points[0] != LastPoint)
				AddPoint(Points[0]);
		}

		/// <summary>
		/// A 'valid' polyline has at least 2 points.
		/// </summary>
		public override bool IsValid()
		{
			return (Points.Count > 1);
		}

		/// <summary>
		/// Scale each dimension to match a reference.
		/// </summary>
		public void Scale(double X, double Y)
		{
			// This scales about the origin, and unlike the other transforms it does not call
			// Invalidate.
			for (int n = 0; n < Points.Count; n++)
			{
				var tempP = Points[n];
				tempP.X *= X;
				tempP.Y *= Y;
				Points[n] = tempP;
			}
		}

		/// <summary>
		/// Rotates the entire geometry around the ref point.
		/// </summary>
		public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
		{
			for (int n = 0; n < Points.Count; n++)
			{
				// Clockwise subtracts the angle and counter-clockwise adds it, and FixAngle
				// normalises the result.
				if (Direction == ArcDirections.Clockwise)
					Points[n] = RefPoint.Project(RefPoint.Distance(Points[n]), esgMath.FixAngle(RefPoint.Angle(Points[n]) - Degrees), Points[n].PointType);
				else
					Points[n] = RefPoint.Project(RefPoint.Distance(Points[n]), esgMath.FixAngle(RefPoint.Angle(Points[n]) + Degrees), Points[n].PointType);
			}
		}

		/// <summary>
		/// Scales the object by the ratio given in Scale, measured from the
		/// given reference point.
		/// </summary>
		public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
		{
			for (int n = 0; n < Points.Count; n++)
			{
				var xp = Points[n];
				xp.Scale(RefPoint, ScaleX, ScaleY);
				Points[n] = xp;
			}
		}

		/// <summary>
		/// Checks to see if any of the segments cross the given esgPoint.
		/// </summary>
		public bool OnLine(ref esgPoint ThePoint)
		{
			int n;
			for (n = 0; n < NumSegments; n++)
			{
				if (Segment(n).OnLine(ref ThePoint))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks to see if the esgPoint rests on one of the segments.
		/// </summary>
		public bool OnSegment(ref esgPoint ThePoint)
		{
			int n;
			for (n = 0; n < NumSegments; n++)
			{
				if (Segment(n).OnSegment(ref ThePoint))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks to see if the esgPoint rests between the endpoints of
		/// any single  segment, exclusive.
		/// </summary>
		public bool OnSegmentExclusive(ref esgPoint ThePoint)
		{
			int n;
			for (n = 0; n < NumSegments; n++)
			{
				if (Segment(n).OnSegmentExclusive(ref ThePoint))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Ask the object to find the first intersection with the provided
		/// line, prioritizing by the order of the points in the collection.
		/// </summary>
		public bool Intersect(ref esgLine TheLine, out esgPoint ThePoint, out int SegmentNum)
		{
			int i;
			for (i = 0; i < NumSegments; i++)
			{
				//- check if these segments cross at all
				esgLine CurrSeg = Segment(i);
				// Intersect finds a crossing of the infinite lines, so both OnSegment checks are
				// needed to keep it on each finite segment.
				if (CurrSeg.Intersect(TheLine, out ThePoint))
				{
					//- also make sure each line truly contains that esgPoint
					bool Match1 = CurrSeg.OnSegment(ref ThePoint);
					bool Match2 = TheLine.OnSegment(ref ThePoint);

					if (Match1 && Match2)
					{
						SegmentNum = i;
						return true;
					}
				}
			}

			ThePoint = esgPoint.EmptyPoint;
			SegmentNum = -1;
			return false;
		}

		/// <summary>
		/// Return a new polyline that is the inversion of this one, with the points
		/// taken in reverse order.
		/// </summary>
		public esgPolyline Invert()
		{
			esgPolyline Result = new esgPolyline();
			for (int n = Points.Count - 1; n >= 0; n--)
			{
				// New points are made with Vertex type, so any Arc types are lost in the inverted
				// copy.
				Result.Points.Add(new esgPoint(Points[n].X, Points[n].Y, PointTypes.Vertex));
			}
			return Result;
		}

		/// <summary>
		/// Returns a textual representation of the polyline, a la "{x1,y1  x2,y2  x3,y3 ...}"
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			for (int n = 0; n < Points.Count; n++)
			{
				if (n > 0)
					sb.Append("  ");
				sb.Append(Points[n].X + "," + Points[n].Y);
			}
			sb.Append("}");
			return sb.ToString();
		}

		/// <summary>
		/// Aligns the Points of the object to another reference point, and also takes
		/// an exclusion distance from an esgPoint to exclude from the alignment search.
		/// </summary>
		public void Align(esgPoint PointRef, double ExcludeBuffer,
			ref double XTolerance, ref double YTolerance,
			ref double XAlign, ref double YAlign)
		{
			foreach (esgPoint p in Points)
			{
				// The exclusion buffer applies only during edit, so the point being dragged does
				// not align to itself.
				if (!InEdit || p.Distance(PointRef) > ExcludeBuffer)
					p.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
			}
		}

		/// <summary>
		/// For a given esgPoint on a polyline, return the distance measured along the polyline
		/// to get to that esgPoint. For esgPoints not on the polyline, returns false.
		/// </summary>
		public bool DistanceAlongPath(ref esgPoint ThePoint, out double TheDistance, bool ignoreFirstSegment = false)
		{
			esgLine TheSegment = new esgLine();
			return DistanceAlongPath(ref ThePoint, out TheDistance, out TheSegment, ignoreFirstSegment);
		}
		/// <summary>
		/// For a given esgPoint on a polyline, return the distance measured along the polyline
		/// to get to that esgPoint. For esgPoints not on the polyline, returns false.
		/// </summary>
		public bool DistanceAlongPath(ref esgPoint ThePoint, out double TheDistance, out esgLine TheSegment, bool ignoreFirstSegment = false)
		{
			TheDistance = 0;
			TheSegment = null;

			// OnSegment tests every segment, so a point on the first segment alone still passes
			// when that segment is ignored later.
			if (!OnSegment(ref ThePoint))
				return false;

			int n = 0;
			if (ignoreFirstSegment)
				n = 1;

			// Lengths of full segments add up until the one holding the point, and then the
			// distance from that segment's start is added.
			for (; n < NumSegments; n++)
			{
				if (Segment(n).OnSegment(ref ThePoint))
				{
					TheDistance = TheDistance + Segment(n).Start.Distance(ThePoint);
					break;
				}
				TheDistance = TheDistance + Segment(n).Length;
			}
			// When nothing matches, n equals NumSegments here and Segment clamps it to the last
			// segment.
			TheSegment = Segment(n);

			return true;
		}

		#endregion

		#region - support methods that sit behind the scenes -

		protected void VerifyPoints(ref esgPoint[] ThePoints)
		{
			for (int n = 0; n < ThePoints.Length; n++)
				ThePoints[n].Validate();
		}

		#endregion

		#region - Relatives -

		/// <summary>
		/// Returns whether a target object is effectively a duplicate of this one,
		/// as in it has identical geometry. Used in graphics-based transform ops
		/// to check for whether an array item location matches that of an existing object.
		/// </summary>
		public override bool IsGeometryDuplicate(esgGraphic Compare)
		{
			if (!(Compare is esgCurve))
				return false;
			esgCurve C = (esgCurve)Compare;

			if (C.Points.Count != this.Points.Count)
				return false;

			for (int n = 0; n < Points.Count; n++)
			{
				// Points are compared in order, so the same curve listed in reverse does not count
				// as a duplicate.
				if (Points[n] != C.Points[n])
					return false;
			}

			return true;
		}

		#endregion
	}
}
