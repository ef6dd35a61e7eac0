/*
 * Defines drawing objects for targets: a ray-traced target line and three top-view outlines, for a
 * side hole, a notch and a flat hole. The target line casts a ray from Start along Angle into the
 * reflective, dynamics-intersecting, non-weld graphics of a layer. It ends the ray at the closest
 * hit, or at length 10, and keeps that ray as a boundary polyline for drawing, hit-testing and
 * dimensions. The top-view classes rebuild their pieces from Position, ZLength, BoreSize and their
 * base geometry on every Draw and BoundingPoints call; Rotate, FlipH and FlipV only record a
 * transform that Draw applies to the fresh pieces. Hit regions come from what the latest build
 * left in fields, and accepted handle drags adjust geometry, then call DoUpdateDynamics and
 * Invalidate.
 */
using SYTAREX.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Windows.Forms;


namespace MiraRa
{
	public class esgTargetLine : esgLine, IDynamicGeometry
	{
		private bool _selectable = true;
		/// <summary>
		/// The default of 3 matches the value XMLNodeLoad uses when the BoreSize attribute is
		/// missing.
		/// </summary>
		private double _dblBoreSize = 3;

		/// <summary>
		/// Built by UpdateDynamics from the traced ray and null until then, which is why Draw
		/// checks it before each use.
		/// </summary>
		protected esgPolyline _plBoundary;
		private bool _blnShowDims;
		private double _position;
		/// <summary>
		/// The layer the last UpdateDynamics(esgLayer) ran on; once set,
		/// UpdateDynamics(RenderSurface) reuses it instead of gathering the surface layers again,
		/// and Copy carries it over to clones.
		/// </summary>
		protected esgLayer _primaryRenderLayer;

		public override esgGraphic Clone()
		{
			esgTargetLine newTargetNotch = new esgTargetLine();

			newTargetNotch.Copy(this);
			return newTargetNotch;
		}
		public void Copy(esgTargetLine Source)
		{
			_plBoundary = Source.Boundary;
			_dblBoreSize = Source.BoreSize;
			_position = Source.Position;
			_blnShowDims = Source.ShowDims;
			_selectable = Source.Selectable;
			_primaryRenderLayer = Source._primaryRenderLayer;

			base.Copy(Source);
		}
		/// <summary>
		/// Other ray tracing uses the traced boundary polyline in place of this line; it is null
		/// before the first UpdateDynamics.
		/// </summary>
		public override esgGraphic AlternativeRayTraceGraphic()
		{
			return _plBoundary;
		}
		[System.ComponentModel.Category("Appearance")]
		public bool ShowDims
		{
			get
			{
				return _blnShowDims;
			}
			set
			{
				_blnShowDims = value;
			}
		}
		[System.ComponentModel.Category("Appearance")]
		public double BoreSize
		{
			get
			{
				return _dblBoreSize;
			}
			set
			{
				_dblBoreSize = value;
			}
		}
		public override string GeometryTypeName
		{
			get
			{
				return "Target";
			}
		}
		public override Bitmap GeometryGlyph
		{
			get
			{
				return Properties.Resources.ToolDrawNotchV;
			}
		}
		public esgPolyline Boundary
		{
			get
			{
				return _plBoundary;
			}
		}
		public double Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
				// Keeps the extrusion depth in step with the position; XMLNodeLoad writes the
				// field directly and so skips this.
				ExtrudeZ = value;
			}
		}
		public bool Selectable
		{
			get
			{
				return _selectable;
			}
			set
			{
				_selectable = value;
			}
		}
		/// <summary>
		/// X and Y read and write the Start point, so they move the ray origin, not the boundary.
		/// </summary>
		public double X
		{
			get
			{
				return Start.X;
			}
			set
			{
				Start.X = value;
			}
		}
		public double Y
		{
			get
			{
				return Start.Y;
			}
			set
			{
				Start.Y = value;
			}
		}
		public override void Draw(RenderSurface Surface, Graphics dc)
		{
			// A zero-length line that is still being placed is not drawn at all.
			if (InEdit && Start == End)
				return;

			esgPoint pt1 = (esgPoint)Surface.TransWorldToView(Start);
			esgPoint pt2 = (esgPoint)Surface.TransWorldToView(End);

			// The guide line is forced to dotted gray on every draw, so a style set elsewhere,
			// such as the black pen from XMLNodeLoad, does not show here.
			LineStyle.DashStyle = DashStyle.Dot;
			LineStyle.Color = System.Drawing.Color.Gray;

			// The highlight pen goes first so the normal dotted line lands on top of it.
			if (_Hilighted)
				dc.DrawLine(HilightPen, pt1, pt2);
			dc.DrawLine(LineStyle, pt1, pt2);

			if (Boundary != null)
			{
				// The boundary is restyled on each draw and takes over this line's highlight
				// state, so both highlight together.
				Boundary.Color = Color.Black;
				Boundary.LineStyle.DashStyle = DashStyle.Solid;
				Boundary._Hilighted = _Hilighted;
			}

			if (Boundary != null)
				Boundary.Draw(Surface, dc);

			if (Boundary != null)
			{
				// Dimensions show when the line is selected, when ShowDims is set, or when the
				// surface has dynamic dimensions turned on.
				if (Selected || _blnShowDims || Surface._blnShowDynamicDimensions)
				{
					// One dimension object is reused: first for Start to End, then for the
					// boundary's first to last point.
					esgDimension Dim = new esgDimension(Start, End, 0, 0.8f, "");
					Dim.Draw(Surface, dc);
					Dim.Start = Boundary.FirstPoint;
					Dim.End = Boundary.LastPoint;
					Dim.Draw(Surface, dc);
					double H1 = Math.Round(Dim.Length, 2);
					// The span from Points[3] to Points[1] needs at least four boundary points and
					// is drawn only when its length, rounded to two decimals, differs from the
					// first-to-last span; e.g. 10.001 and 10.004 both round to 10.00, so only one
					// label appears.
					Dim.Start = Boundary.Points[3];
					Dim.End = Boundary.Points[1];
					if (H1 != Math.Round(Dim.Length, 2))
						Dim.Draw(Surface, dc);
				}
			}
		}
		public void UpdateDynamics(RenderSurface Surface)
		{
			// With a cached layer the surface is ignored; otherwise a temporary layer is filled
			// from the surface's Graphics and SystemLayer, and that layer then becomes the cache.
			if (_primaryRenderLayer != null)
				UpdateDynamics(_primaryRenderLayer);
			else
			{
				esgLayer rayLayer = new esgLayer("");

				rayLayer.AddRange(Surface.Layers.Graphics);
				rayLayer.AddRange(Surface.Layers.SystemLayer);
				UpdateDynamics(rayLayer);
			}
		}
		public void UpdateDynamics(esgLayer layer)
		{
			_primaryRenderLayer = layer;

			esgLayer rayLayer = new esgLayer("");

			// Only reflective graphics that take part in dynamic intersection are ray targets;
			// weld-category graphics are left out even when reflective.
			foreach (esgGraphic G in layer)
			{
				if (G.Reflective && G.IntersectDynamics && !((G._Category & GeometryCategories.Weld) == GeometryCategories.Weld))
					rayLayer.Add(G);
			}

			// The ray is cast 999 units from Start along Angle and then trimmed below.
			esgLine RayLine = new esgLine(Start, Start.Project(999, Angle, PointTypes.Vertex), GeometryCategories.None);

			RayLine.LineDashStyle = DashStyle.Dash;

			esgPoint pt;

			// On a hit, the ray ends at the intersection nearest Start; with no hit, its length is
			// set to 10.
			if (RayLine.IntersectClosest(rayLayer, RayLine.Start, out pt))
				RayLine.End = pt;
			else
				RayLine.Length = 10;

			// End is overwritten with the traced end, and the boundary is rebuilt from the same
			// ray.
			End = RayLine.End;
			_plBoundary = new esgPolyline(RayLine);
		}
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
			AreaPath = new GraphicsPath();

			// When the line is not selectable or has no boundary yet, the region is empty, so
			// clicks do not pick it.
			if (Selectable && (_plBoundary != null))
				AreaPath.AddPolygon(_plBoundary.DrawPath(Surface));

			AreaRegion = new Region(AreaPath);
		}
		public override int HandleCount
		{
			get
			{
				if (Selectable)
					return 2;

				return 0;
			}
		}
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			// Handle 1 is Start; any other handle number moves End.
			if (handleNumber == 1)
				Start = point;
			else
				End = point;
			DoUpdateDynamics(Surface);
			Invalidate();
		}
		public override void FlipH(esgPoint Center)
		{
			base.FlipH(Center);
			// _plBoundary is dereferenced here, so UpdateDynamics must have built it first;
			// flipping it with the line keeps the outline on the line.
			_plBoundary.FlipH(Center);
			Invalidate();
		}
		public override void XMLNodeSave(XmlElement Node)
		{
			base.XMLNodeSave(Node);

			// Only these three values are added to the base attributes; Selectable and the
			// boundary are not written.
			Node.AddAttribute("BoreSize", _dblBoreSize);
			Node.AddAttribute("Position", _position);
			Node.AddAttribute("ShowDims", _blnShowDims);
		}
		public override void XMLNodeLoad(XmlElement Node)
		{
			LineStyle = new Pen(Color.Black);

			base.XMLNodeLoad(Node);
			// Missing attributes fall back to 3.0, 0.0 and false.
			_dblBoreSize = Node.GetAttributeDouble("BoreSize", 3.0);
			_position = Node.GetAttributeDouble("Position", 0.0);
			_blnShowDims = Node.GetAttributeBool("ShowDims", false);
		}
	}
	/// <summary>
	/// A top-view side hole: a rectangle BoreSize wide, centred on Center.X, running from Position
	/// to Position + ZLength, with a dotted centre line; its two handles drag the front and back
	/// edges along Y.
	/// </summary>
	public class esgTargetSideHoleTop : esgTargetSideHole
	{
		/// <summary>
		/// Set by each BuildGraphics call and used, untransformed, for the hit region.
		/// </summary>
		esgRectangle _rect = new esgRectangle();
		List<esgGraphic> _graphics = new List<esgGraphic>();

		/// <summary>
		/// The rotation and flips are stored, not applied to the base geometry; a new Rotate
		/// replaces the previous angle, and the flip flags are only ever set to true here.
		/// </summary>
		private esgPoint _rotateRefPoint;
		private double _rotateDegrees;
		private ArcDirections _rotateDirection;
		private bool _flipH;
		private esgPoint _flipHPoint;
		private bool _flipV;
		private esgPoint _flipVPoint;

		public override esgGraphic Clone()
		{
			esgTargetSideHoleTop newSideHole = new esgTargetSideHoleTop();

			newSideHole.Copy(this);
			return newSideHole;
		}
		public void Copy(esgTargetSideHoleTop Source)
		{
			_rotateRefPoint = Source._rotateRefPoint;
			_rotateDegrees = Source._rotateDegrees;
			_rotateDirection = Source._rotateDirection;

			_flipH = Source._flipH;
			_flipHPoint = Source._flipHPoint;
			_flipV = Source._flipV;
			_flipVPoint = Source._flipVPoint;

			// Cloned pieces are only a carry-over, because the next Draw replaces the list with
			// freshly built graphics.
			foreach (esgGraphic G in Source._graphics)
				_graphics.Add(G.Clone());

			base.Copy(Source);
		}
		public esgPoint FrontPoint
		{
			get
			{
				// The front edge is at Position and the back edge at Position + ZLength, both on
				// the centre X.
				return new esgPoint(Center.X, Position, PointTypes.Vertex);
			}
		}
		public esgPoint BackPoint
		{
			get
			{
				return new esgPoint(Center.X, Position + ZLength, PointTypes.Vertex);
			}
		}
		private List<esgGraphic> BuildGraphics()
		{
			List<esgGraphic> result = new List<esgGraphic>();

			// Example: Center.X 10, BoreSize 4, Position 2 and ZLength 6 give a rectangle from x 8
			// to 12 and y 2 to 8.
			_rect = new esgRectangle(Center.X - BoreSize / 2, Position, Center.X + BoreSize / 2, Position + ZLength);
			result.Add(_rect);

			esgLine line = new esgLine(Center.X, Position, Center.X, Position + ZLength);

			line.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			result.Add(line);

			return result;
		}
		public override void Draw(RenderSurface Surface, Graphics dc)
		{
			// Pieces are rebuilt from current values on each draw, so the stored rotation and
			// flips act on untransformed pieces and never stack up between draws.
			_graphics = BuildGraphics();

			foreach (esgGraphic graph in _graphics)
			{
				if (_rotateDegrees != 0)
					graph.Rotate(_rotateRefPoint, _rotateDegrees, _rotateDirection);

				if (_flipH)
					graph.FlipH(_flipHPoint);

				if (_flipV)
					graph.FlipV(_flipVPoint);

				graph.Draw(Surface, dc);
			}
		}
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
			AreaPath = new GraphicsPath();
			// The hit area is the rectangle as last built, before rotation or flips, so after a
			// rotate it can differ from what is drawn.
			AreaPath.AddRectangle(_rect.ViewRectangle(Surface));
			AreaRegion = new Region(AreaPath);
		}
		public override int HandleCount
		{
			get
			{
				return 2;
			}
		}
		public override esgPoint GetHandle(int handleNumber, double Scale)
		{
			switch (handleNumber)
			{
				case 1:
					return FrontPoint;
				case 2:
					return BackPoint;
				default:
					// Any handle number other than 1 or 2 gets Center.
					return Center;
			}
		}
		public override Cursor GetHandleCursor(int handleNumber)
		{
			return System.Windows.Forms.Cursors.SizeNS;
		}
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			if (handleNumber == 1)
			{
				// Dragging the front edge shifts Position and shortens ZLength by the same amount,
				// so the back edge stays put; e.g. Position 2 and ZLength 6 dragged to y 5 give
				// Position 5 and ZLength 3, with the back still at 8, while a drag to y 9 would
				// leave ZLength at -1 and is ignored.
				double moveY = (double)point.Y - FrontPoint.Y;

				if (ZLength - moveY <= 0)
					return;

				Position = Position + moveY;
				ZLength = ZLength - moveY;
			}
			else
			{
				// The back handle changes only ZLength, so the front edge stays fixed; a move that
				// makes the length zero or negative is ignored.
				double moveY = (double)point.Y - BackPoint.Y;

				if (ZLength + moveY <= 0)
					return;

				ZLength = ZLength + moveY;
			}
			DoUpdateDynamics(Surface);
			Invalidate();
		}
		public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
		{
			// X shifts the centre and Y goes into Position, which is this view's vertical
			// coordinate.
			Center.X = Center.X + deltaX;
			Position = Position + deltaY;
			DoUpdateDynamics(surface);
			Invalidate();
		}
		public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
		{
			// This only records the rotation; nothing moves until Draw or BoundingPoints uses it.
			_rotateRefPoint = RefPoint;
			_rotateDegrees = Degrees;
			_rotateDirection = Direction;
		}
		public override void FlipH(esgPoint Center)
		{
			// Flips are remembered for Draw only; BoundingPoints does not apply them.
			_flipH = true;
			_flipHPoint = Center;
		}
		public override void FlipV(esgPoint Center)
		{
			_flipV = true;
			_flipVPoint = Center;
		}
		public override esgPoint[] BoundingPoints()
		{
			// Points come from unrotated graphics, and each is re-projected about the stored
			// reference point by the stored angle, subtracted for clockwise and added otherwise;
			// at 0 degrees each point projects back onto itself.
			List<esgGraphic> graphs = BuildGraphics();
			List<esgPoint> result = new List<esgPoint>();

			foreach (esgGraphic graph in graphs)
			{
				foreach (esgPoint Pt in graph.BoundingPoints())
				{
					if (_rotateDirection == ArcDirections.Clockwise)
						result.Add(_rotateRefPoint.Project(_rotateRefPoint.Distance(Pt), esgMath.FixAngle(_rotateRefPoint.Angle(Pt) - _rotateDegrees), PointTypes.Vertex));
					else
						result.Add(_rotateRefPoint.Project(_rotateRefPoint.Distance(Pt), esgMath.FixAngle(_rotateRefPoint.Angle(Pt) + _rotateDegrees), PointTypes.Vertex));
				}
			}

			return result.ToArray();
		}
	}
	/// <summary>
	/// A top-view notch: a closed polygon centred on Position with depth ZLength, spanning
	/// TopLine's X range, with optional curved sides when Radiused; its handles drag the front and
	/// back edges.
	/// </summary>
	public class esgTargetNotchTop : esgTargetNotch
	{
		/// <summary>
		/// Draw fills this with the transformed pieces that CreateInteractiveRegion then outlines.
		/// </summary>
		List<esgGraphic> _graphics = new List<esgGraphic>();

		private esgPoint _rotateRefPoint;
		private double _rotateDegrees;
		private ArcDirections _rotateDirection;
		private bool _flipH;
		private esgPoint _flipHPoint;
		private bool _flipV;
		private esgPoint _flipVPoint;

		public override esgGraphic Clone()
		{
			esgTargetNotchTop newNotch = new esgTargetNotchTop();

			newNotch.Copy(this);
			return newNotch;
		}
		public void Copy(esgTargetNotchTop Source)
		{
			_rotateRefPoint = Source._rotateRefPoint;
			_rotateDegrees = Source._rotateDegrees;
			_rotateDirection = Source._rotateDirection;

			_flipH = Source._flipH;
			_flipHPoint = Source._flipHPoint;
			_flipV = Source._flipV;
			_flipVPoint = Source._flipVPoint;

			foreach (esgGraphic G in Source._graphics)
				_graphics.Add(G.Clone());

			base.Copy(Source);
		}
		public esgPoint FrontPoint
		{
			get
			{
				// The notch is centred on Position, so its front and back edges lie half of
				// ZLength to either side, at End.X.
				return new esgPoint(End.X, Position - (ZLength / 2), PointTypes.Vertex);
			}
		}
		public esgPoint BackPoint
		{
			get
			{
				return new esgPoint(End.X, Position + (ZLength / 2), PointTypes.Vertex);
			}
		}
		private List<esgGraphic> BuildGraphics()
		{
			List<esgGraphic> result = new List<esgGraphic>();

			// topLeft takes the larger X and topRight the smaller, so the corner order does not
			// depend on which way TopLine runs.
			double topLeft = Math.Max(TopLine.Start.X, TopLine.End.X);
			double topRight = Math.Min(TopLine.Start.X, TopLine.End.X);
			double north = TopLine.Center.X;
			double bsVal = BoreSize / 2.0;
			double zlVal = ZLength / 2.0;
			// At most one of these holds: a radiused notch bulges its X-facing sides when the bore
			// is larger than the length, and its Y-facing sides otherwise.
			bool bsOnly = ((Radiused) && (BoreSize > ZLength));
			bool zlOnly = ((Radiused) && (ZLength >= BoreSize));

			esgCompositPolygon poly = new esgCompositPolygon();

			// Corners are added in order, with an Arc-type point between corners that should
			// curve; e.g. Radiused, BoreSize 4, ZLength 6 and Position 10 give zlOnly, corners at
			// y 7 and 13, and arc points at (north, 15) and (north, 5).
			poly.AddPoint(topLeft, Position - zlVal, PointTypes.Vertex);
			if (bsOnly)
				poly.AddPoint(topLeft + zlVal, Position, PointTypes.Arc);
			poly.AddPoint(topLeft, Position + zlVal, PointTypes.Vertex);
			if (zlOnly)
				poly.AddPoint(north, Position + zlVal + bsVal, PointTypes.Arc);
			poly.AddPoint(topRight, Position + zlVal, PointTypes.Vertex);
			if (bsOnly)
				poly.AddPoint(topRight - zlVal, Position, PointTypes.Arc);
			poly.AddPoint(topRight, Position - zlVal, PointTypes.Vertex);
			if (zlOnly)
				poly.AddPoint(north, (float)(Position - zlVal - bsVal), PointTypes.Arc);
			poly.ClosePolygon();

			// A TopLine that starts below zero draws the outline dashed.
			if (TopLine.Start.Y < 0.0)
				poly.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			result.Add(poly);

			return result;
		}
		public override void Draw(RenderSurface Surface, Graphics dc)
		{
			_graphics = BuildGraphics();

			foreach (esgGraphic graph in _graphics)
			{
				if (_rotateDegrees != 0)
					graph.Rotate(_rotateRefPoint, _rotateDegrees, _rotateDirection);

				if (_flipH)
					graph.FlipH(_flipHPoint);

				if (_flipV)
					graph.FlipV(_flipVPoint);

				graph.Draw(Surface, dc);
			}
		}
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
			AreaPath = new GraphicsPath();

			// Only polyline pieces, as last drawn and already rotated and flipped, make up the
			// region; with no such pieces, the region is empty.
			if (Selectable)
				foreach (esgGraphic G in _graphics)
				{
					if (G is esgPolyline)
					{
						esgPolyline pl = (esgPolyline)G;
						AreaPath.AddPolygon(pl.DrawPath(Surface));
					}
				}

			AreaRegion = new Region(AreaPath);
		}
		public override int HandleCount
		{
			get
			{
				if (Selectable)
					return 2;

				return 0;
			}
		}
		public override esgPoint GetHandle(int handleNumber, double Scale)
		{
			switch (handleNumber)
			{
				case 1:
					return FrontPoint;
				case 2:
					return BackPoint;
				default:
					return Center;
			}
		}
		public override Cursor GetHandleCursor(int handleNumber)
		{
			return Cursors.SizeNS;
		}
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			if (handleNumber == 1)
			{
				// Because the notch is centred, Position moves by half the drag while ZLength
				// shrinks by all of it; e.g. Position 10 and ZLength 4 (front 8, back 12) dragged
				// to a front y of 9 give Position 10.5 and ZLength 3, keeping the back at 12.
				double moveY = (double)point.Y - FrontPoint.Y;

				if (ZLength - moveY <= 0)
					return;

				Position = Position + moveY / 2;
				ZLength = ZLength - moveY;
			}
			else
			{
				// The back edge uses the same halving: dragging it from 12 to 14 gives Position 11
				// and ZLength 6, with the front still at 8; zero or negative lengths are rejected.
				double moveY = (double)point.Y - BackPoint.Y;

				if (ZLength + moveY <= 0)
					return;

				Position = Position + moveY / 2;
				ZLength = ZLength + moveY;
			}
			DoUpdateDynamics(Surface);
			Invalidate();
		}
		public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
		{
			// Both line ends shift in X, so the notch keeps its width.
			Start.X = Start.X + deltaX;
			End.X = End.X + deltaX;
			Position = Position + deltaY;
			DoUpdateDynamics(surface);
			Invalidate();
		}
		public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
		{
			_rotateRefPoint = RefPoint;
			_rotateDegrees = Degrees;
			_rotateDirection = Direction;
		}
		public override void FlipH(esgPoint Center)
		{
			_flipH = true;
			_flipHPoint = Center;
		}
		public override void FlipV(esgPoint Center)
		{
			_flipV = true;
			_flipVPoint = Center;
		}
		public override esgPoint[] BoundingPoints()
		{
			// This uses the same re-projection as the side hole: it rotates but does not flip.
			List<esgGraphic> graphs = BuildGraphics();
			List<esgPoint> result = new List<esgPoint>();

			foreach (esgGraphic graph in graphs)
			{
				foreach (esgPoint Pt in graph.BoundingPoints())
				{
					if (_rotateDirection == ArcDirections.Clockwise)
						result.Add(_rotateRefPoint.Project(_rotateRefPoint.Distance(Pt), esgMath.FixAngle(_rotateRefPoint.Angle(Pt) - _rotateDegrees), PointTypes.Vertex));
					else
						result.Add(_rotateRefPoint.Project(_rotateRefPoint.Distance(Pt), esgMath.FixAngle(_rotateRefPoint.Angle(Pt) + _rotateDegrees), PointTypes.Vertex));
				}
			}

			return result.ToArray();
		}
	}
	/// <summary>
	/// A top-view flat hole drawn between TopLine and BottomLine at height Position, BoreSize wide,
	/// with a dotted centre line and an end tick; its handles move Start and steer the direction
	/// toward End horizontally.
	/// </summary>
	public class esgTargetFlatHoleTop : esgTargetFlatHole
	{
		List<esgGraphic> _graphics = new List<esgGraphic>();

		private esgPoint _rotateRefPoint;
		private double _rotateDegrees;
		private ArcDirections _rotateDirection;
		private bool _flipH;
		private esgPoint _flipHPoint;
		private bool _flipV;
		private esgPoint _flipVPoint;

		public override esgGraphic Clone()
		{
			esgTargetFlatHoleTop newFlathole = new esgTargetFlatHoleTop();

			newFlathole.Copy(this);
			return newFlathole;
		}
		public void Copy(esgTargetFlatHoleTop Source)
		{
			_rotateRefPoint = Source._rotateRefPoint;
			_rotateDegrees = Source._rotateDegrees;
			_rotateDirection = Source._rotateDirection;

			_flipH = Source._flipH;
			_flipHPoint = Source._flipHPoint;
			_flipV = Source._flipV;
			_flipVPoint = Source._flipVPoint;

			foreach (esgGraphic G in Source._graphics)
				_graphics.Add(G.Clone());

			base.Copy(Source);
		}
		private List<esgGraphic> BuildGraphics()
		{
			List<esgGraphic> result = new List<esgGraphic>();

			double xExtent = 0;
			// Coordinates are rounded to 10 decimals so the equality tests below treat near-equal
			// values as equal.
			double x1 = Math.Round(TopLine.Start.X, 10);
			double y1 = Math.Round(TopLine.Start.Y, 10);
			double x2 = Math.Round(TopLine.End.X, 10);
			double y2 = Math.Round(TopLine.End.Y, 10);
			double yMin = Math.Min(y1, y2);
			// The hole spans top = Position - BoreSize/2 to bottom = Position + BoreSize/2; e.g.
			// Position 20 and BoreSize 8 give 16 to 24.
			double halfBore = BoreSize / 2;
			double top = Position - halfBore;
			double bottom = Position + halfBore;

			// The far end is always a dashed ellipse across BottomLine's X span.
			esgEllipse botEllipse = new esgEllipse(BottomLine.Start.X, top, BottomLine.End.X, bottom);
			botEllipse.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			result.Add(botEllipse);
			esgLine line;
			// A level TopLine gives a full ellipse, dashed when it lies below zero, and the side
			// lines start from the ellipse's centre.
			if (y1 == y2)
			{
				esgEllipse ellipse = new esgEllipse(TopLine.Start.X, top, TopLine.End.X, bottom);
				if (y1 < 0)
					ellipse.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				result.Add(ellipse);
				xExtent = ellipse.Center.X;
			}
			else if (x1 == x2)
			{
				// A vertical TopLine shows edge-on as a dashed line at its X.
				line = new esgLine(TopLine.Center.X, top, TopLine.Center.X, bottom);
				line.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				result.Add(line);
				xExtent = TopLine.Center.X;
			}
			else
			{
				double xT1;
				double xT2;
				double dY;
				double ang;

				// For a sloped TopLine, xT1 is the reference end (the one at zero, or else the
				// lower one), xT2 is the other end, dY is the rise between them, and ang is Angle
				// adjusted for each case.
				if (y1 == 0)
				{
					xT1 = TopLine.Start.X;
					xT2 = TopLine.End.X;
					dY = -y2;
					ang = Angle;
				}
				else if (y2 == 0)
				{
					xT1 = TopLine.End.X;
					xT2 = TopLine.Start.X;
					dY = -y1;
					ang = Angle - 180;
				}
				else if (y1 == yMin)
				{
					xT1 = TopLine.Start.X;
					xT2 = TopLine.End.X;
					dY = -yMin + y2;
					ang = 180 - Angle;
				}
				else
				{
					xT1 = TopLine.End.X;
					xT2 = TopLine.Start.X;
					dY = -yMin + y1;
					ang = 360 - Angle;
				}

				// xAdd is the horizontal run that matches dY at angle ang; e.g. dY 5 at 45 degrees
				// gives xAdd 5, so the ellipse spans xT1 to xT2 + 5.
				double xAdd = dY / Math.Tan(esgMath.Radians(ang));
				line = new esgLine(xT2, top, xT2, bottom);

				esgEllipse ell2 = new esgEllipse(xT1, top, xT2 + xAdd, bottom);
				esgPoint int1 = esgPoint.EmptyPoint;
				esgPoint int2 = esgPoint.EmptyPoint;
				// The vertical line at xT2 cuts the ellipse, and the two hits give the arc's start
				// and end angles, measured from the ellipse centre.
				ell2.Intersect(line, ref int1, ref int2);

				double sAng = ell2.Center.Angle(int1);
				double eAng = ell2.Center.Angle(int2);

				double startAng;
				double totalAng;
				// A positive run sweeps from the second hit back to the first, and the sides start
				// at the smaller X of xT2 and the centre; otherwise the sweep starts at the first
				// hit and the sides start at the larger X.
				if (xAdd > 0)
				{
					startAng = eAng;
					totalAng = (sAng - eAng);
					xExtent = Math.Min(xT2, ell2.Center.X);
				}
				else
				{
					startAng = sAng;
					totalAng = (360 - sAng) * 2;
					xExtent = Math.Max(xT2, ell2.Center.X);
				}

				esgRectangleArc arc = new esgRectangleArc(Color.Black, 1, new esgRectangle(xT1, top, xT2 + xAdd, bottom), startAng, totalAng, 0);

				// The arc is dashed only when all four end Ys of TopLine and BottomLine are below
				// zero.
				if ((TopLine.End.Y < 0) && (BottomLine.End.Y < 0) && (TopLine.Start.Y < 0) && (BottomLine.Start.Y < 0))
					arc.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				if ((ang != 0) && (ang != 360))
					result.Add(arc);
			}

			// Two dashed side lines join xExtent to BottomLine's centre X, at the top and at the
			// bottom of the hole.
			line = new esgLine(xExtent, top, BottomLine.Center.X, top);
			line.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			result.Add(line);
			line = new esgLine(xExtent, bottom, BottomLine.Center.X, bottom);
			line.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			result.Add(line);

			// The centre line overshoots End by a quarter bore in the Start-to-End direction; e.g.
			// BoreSize 8 with Start.X < End.X extends it 2 units past End.X.
			double deltaX = (Start.X < End.X) ? BoreSize / 4 : -BoreSize / 4;

			line = new esgLine(Start.X, Position, End.X + deltaX, Position);
			line.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			result.Add(line);

			// A dotted tick across End, half a bore tall.
			line = new esgLine(End.X, Position - BoreSize / 4, End.X, Position + BoreSize / 4);
			line.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

			result.Add(line);

			return result;
		}
		public override void Draw(RenderSurface Surface, Graphics dc)
		{
			_graphics = BuildGraphics();

			foreach (esgGraphic graph in _graphics)
			{
				if (_rotateDegrees != 0)
					graph.Rotate(_rotateRefPoint, _rotateDegrees, _rotateDirection);

				if (_flipH)
					graph.FlipH(_flipHPoint);

				if (_flipV)
					graph.FlipV(_flipVPoint);

				graph.Draw(Surface, dc);
			}
		}
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
			AreaPath = new GraphicsPath();

			if (Selectable)
				foreach (esgGraphic G in _graphics)
				{
					if (G is esgPolyline)
					{
						esgPolyline pl = (esgPolyline)G;
						AreaPath.AddPolygon(pl.DrawPath(Surface));
					}
					else if (G is esgEllipse)
					{
						esgEllipse ell = (esgEllipse)G;
						AreaPath.AddEllipse(ell.ViewRectangle(Surface));
					}
					else if (G is esgLine)
					{
						esgLine ln = (esgLine)G;
						esgPoint pt1 = (esgPoint)Surface.TransWorldToView(ln.Start);
						esgPoint pt2 = (esgPoint)Surface.TransWorldToView(ln.End);
						AreaPath.AddLine((float)pt1.X, (float)pt1.Y, (float)pt2.X, (float)pt2.Y);
					}
				}

			AreaRegion = new Region(AreaPath);
		}
		public override int HandleCount
		{
			get
			{
				if (Selectable)
					return 2;

				return 0;
			}
		}
		public override esgPoint GetHandle(int handleNumber, double Scale)
		{
			switch (handleNumber)
			{
				case 1:
					// Handles sit on the hole's centre line, at Start.X and at End.X.
					return new esgPoint(Start.X, Position, PointTypes.Vertex);
				case 2:
					return new esgPoint(End.X, Position, PointTypes.Vertex);
				default:
					return Center;
			}
		}
		public override Cursor GetHandleCursor(int handleNumber)
		{
			return Cursors.SizeWE;
		}
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			// Handle 1 moves Start's X and keeps its Y.
			if (handleNumber == 1)
				Start = new esgPoint(point.X, Start.Y, PointTypes.Vertex);
			else
				Angle = Start.Angle(new esgPoint(point.X, End.Y, PointTypes.Vertex));

			DoUpdateDynamics(Surface);
			Invalidate();
		}
		public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
		{
			Start.X = Start.X + deltaX;
			End.X = End.X + deltaX;
			Position = Position + deltaY;
			DoUpdateDynamics(surface);
			Invalidate();
		}
		public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
		{
			_rotateRefPoint = RefPoint;
			_rotateDegrees = Degrees;
			_rotateDirection = Direction;
		}
		public override void FlipH(esgPoint Center)
		{
			_flipH = true;
			_flipHPoint = Center;
		}
		public override void FlipV(esgPoint Center)
		{
			_flipV = true;
			_flipVPoint = Center;
		}
		public override esgPoint[] BoundingPoints()
		{
			// As in the other top views, bounding points are rotated but not flipped.
			List<esgGraphic> graphs = BuildGraphics();
			List<esgPoint> result = new List<esgPoint>();

			foreach (esgGraphic graph in graphs)
			{
				foreach (esgPoint Pt in graph.BoundingPoints())
				{
					if (_rotateDirection == ArcDirections.Clockwise)
						result.Add(_rotateRefPoint.Project(_rotateRefPoint.Distance(Pt), esgMath.FixAngle(_rotateRefPoint.Angle(Pt) - _rotateDegrees), PointTypes.Vertex));
					else
						result.Add(_rotateRefPoint.Project(_rotateRefPoint.Distance(Pt), esgMath.FixAngle(_rotateRefPoint.Angle(Pt) + _rotateDegrees), PointTypes.Vertex));
				}
			}

			return result.ToArray();
		}
	}
}
