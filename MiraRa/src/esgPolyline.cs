/*
 * Holds a polyline as an ordered list of points in which each neighbouring pair forms one straight
 * segment. Segment objects are built on demand from pairs of points rather than stored, and
 * length, walking along the path, breaking, trimming, snapping and intersection all loop over
 * them. Moves, flips and rotations edit the shared Points list in place, and most of them then
 * call Invalidate. The list is also written to XML as a ';'-joined string and read back from it,
 * and written to SVG as a space-joined string. A point typed Arc is kept between two Vertex points
 * and is pulled onto a three-point arc by CleanArcPoints.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgPolyline : esgGraphic, IPolyHelper, ISnapHelper, IAlignmentHelper, IDXF
    {
        /// <summary>
        /// Tolerance passed to every segment test in OnLine, OnSegment, OnSegmentExclusive,
        /// Intersect and DistanceAlongPath.
        /// </summary>
        private const double ProximityDistance = 0.1f;

        /// <summary>
        /// Ordered vertices. Each consecutive pair is one segment, so n points give n - 1 segments.
        /// </summary>
        public PointList Points = new PointList();
        /// <summary>
        /// Pen width used when LineStyle builds its default pen, and copied onto the lines made by
        /// SegmentGraphic.
        /// </summary>
        public float Weight = 1f;
		
        public esgPolyline()
        {
            CanRayTrace = true;
        }

        public esgPolyline(string PointsString)
        {
            CanRayTrace = true;
            // A null or empty string leaves the polyline with no points. Anything else is parsed
            // by the PointList.
            if (!String.IsNullOrEmpty(PointsString))
                Points.PointsString = PointsString;
        }

        public esgPolyline(esgPoint StartPoint)
        {
            StartPoint.Validate();
            CanRayTrace = true;
            Points.Add(StartPoint);
        }

        public esgPolyline(esgLine StartLine)
        {
            // Both endpoints are added as given. Validate is not called on them here.
            Points.Add(StartLine.Start);
            Points.Add(StartLine.End);
            CanRayTrace = true;
        }

        public esgPolyline(Color Color, float Weight, esgPoint StartPoint)
        {
            this.Color = Color;
            this.Weight = Weight;
            StartPoint.Validate();
            Points.Add(StartPoint);
            CanRayTrace = true;
        }

        public esgPolyline(double X, double Y)
        {
            Points.Add(new esgPoint(X, Y, PointTypes.Vertex));
            CanRayTrace = true;
        }

        public esgPolyline(Color Color, float Weight, double X, double Y)
        {
            this.Color = Color;
            this.Weight = Weight;
            var pt = new esgPoint(X, Y, PointTypes.Vertex);
            pt.Validate();
            Points.Add(pt);
            CanRayTrace = true;
        }

        public esgPolyline(Color Color, float Weight, esgPoint[] ThePoints)
        {
            this.Color = Color;
            this.Weight = Weight;
            // VerifyPoints validates the elements of the caller's array itself. All points are
            // then added, including consecutive duplicates.
            VerifyPoints(ref ThePoints);
            Points.AddRange(ThePoints);
            CanRayTrace = true;
        }

        public esgPolyline(params esgPoint[] ThePoints)
        {
            VerifyPoints(ref ThePoints);
            // Consecutive equal points are dropped. For example, (A, A, B) stores only A and B.
            // The first point is always kept.
            foreach (var pt in ThePoints)
            {
                if (Points.Length == 0)
                    Points.Add(pt);
                else if (pt != LastPoint)
                    Points.Add(pt);
            }
            CanRayTrace = true;
        }
        
        public override esgPoint[] BoundingPoints()
        {
            return Points.ToArray();
        }

        public override esgPolyline Polyline()
        {
            return this;
        }

        public override esgLine[] Lines()
        {
            // Builds one plain, pen-less line for each segment through SegmentGraphicBasic, in
            // path order.
            var lines = new esgLine[NumSegments];
            for (int i = 0; i < NumSegments; i++)
                lines[i] = SegmentGraphicBasic(i);
            return lines;
        }

        public override esgPoint[] SnapPoints()
        {
            return Points.ToArray();
        }

        public override string Readout(IFormatReadout Formatter)
        {
            // Reports the total path length, formatted by the caller's distance formatter.
            return String.Format("{0}", Formatter.FormatDistance(Length));
        }

        public override void FlipH(esgPoint Center)
        {
            // Mirrors each X about Center.X. With Center.X = 5, a point at X = 8 moves to 2.
            for (int i = 0; i < Points.Count; i++)
            {
                var c = Points[i];
                c.X = Center.X + (Center.X - c.X);
                Points[i] = c;
            }
            Invalidate();
        }

        public override void FlipV(esgPoint Center)
        {
            // Mirrors each Y about Center.Y in the same way as FlipH.
            for (int i = 0; i < Points.Count; i++)
            {
                var c = Points[i];
                c.Y = Center.Y + (Center.Y - c.Y);
                Points[i] = c;
            }
            Invalidate();
        }

        public virtual esgPolyline CloneGeometry()
        {
            // Copies only colour, weight, points and Reflective. The constructor it uses validates
            // the copied array. Clone goes through Copy to carry the rest of the base state.
            return new esgPolyline(Color, Weight, Points.ToArray()) { Reflective = Reflective };
        }

        public override esgGraphic Clone()
        {
            var clone = new esgPolyline();
            clone.Copy(this);
            return clone;
        }

        public void Copy(esgPolyline Source)
        {
            // Source points are appended to whatever this instance already holds. Clone calls this
            // on a fresh, empty polyline.
            base.Copy(Source);
            foreach (esgPoint p in Source.Points)
                Points.Add(p);
        }

        #region Properties

        [System.ComponentModel.Category("Geometry")]
        public esgPoint Start
        {
            // When the list is empty, the getter returns a new esgPoint(true) and the setter
            // throws, because index 0 does not exist.
            get { return Points.Count > 0 ? Points[0] : new esgPoint(true); }
            set { Points[0] = value; }
        }

        [System.ComponentModel.Category("Geometry")]
        public virtual esgPoint FirstPoint
        {
            // Returns esgPoint.EmptyPoint when there are no points.
            get { return Points.Count == 0 ? esgPoint.EmptyPoint : Points[0]; }
            set { Points[0] = value; }
        }

        [System.ComponentModel.Category("Geometry")]
        public esgPoint LastPoint
        {
            get { return Points.LastPoint; }
            set { Points.LastPoint = value; }
        }

        [System.ComponentModel.Category("Geometry")]
        public bool Closed
        {
            // Compares the first and last points with ==. A polyline with a single point therefore
            // counts as closed.
            get { return FirstPoint == LastPoint; }
        }

        [System.ComponentModel.Category("Geometry")]
        public int NumSegments
        {
            // Gives -1 when there are no points, so loops bounded by it do not run. Lines,
            // however, would be asked for an array of negative size.
            get { return Points.Count - 1; }
        }

        [System.ComponentModel.Category("Geometry")]
        public double Length
        {
            // Sums the Euclidean lengths of the segments. For (0,0), (3,4), (3,10) the total is 5
            // + 6 = 11.
            get
            {
                double TheLength = 0;
                for (int i = 1; i < Points.Count; i++)
                    TheLength += Math.Sqrt(Math.Pow(Points[i].X - Points[i - 1].X, 2) + Math.Pow(Points[i].Y - Points[i - 1].Y, 2));
                return TheLength;
            }
        }
       
        [System.ComponentModel.Category("Geometry")]
        public double Height
        {
            // Uses only the first and last points, not the bounding box. For (0,0), (5,9), (2,1),
            // Height is 1.
            get { return Math.Abs(FirstPoint.Y - LastPoint.Y); }
        }

        [System.ComponentModel.Category("Geometry")]
        public double Width
        {
            get { return Math.Abs(FirstPoint.X - LastPoint.X); }
        }

        public override Pen LineStyle
        {
            get
            {
                if (base.LineStyle == null)
                {
                    // When no style has been set, a pen is built from the current Color and
                    // Weight and kept, so edits made through it stick.
                    base.LineStyle = new Pen(Color, Weight) { MiterLimit = 0 };
                }
                return base.LineStyle;
            }
            set
            {
                base.LineStyle = value;
            }
        }

        #endregion Properties

        public IEnumerable<esgGraphic> Segments
        {
            // Lazily yields Segment(i) for each index. The items are typed as esgGraphic, so the
            // snap helpers cast them back to esgLine.
            get
            {
                for (int i = 0; i < NumSegments; i++)
                    yield return Segment(i);
            }
        }
        
        public override string GeometryTypeName
        {
            get { return "Polyline"; }
        }

        public override Bitmap GeometryGlyph
        {
            get { return Properties.Resources.GeometryPolyline; }
        }

        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
            // The offset comes from the bounding region of the points and one edge or centre of
            // it. For example, with Mode Top, ReferencePoint.Y = 10 and R.Top = 4, DeltaY is 6 and
            // DeltaX stays 0. Move then shifts every point by the offset and invalidates.
            var R = new esgRegion(Points);
            double DeltaX = 0, DeltaY = 0;
            switch (Mode)
            {
                case AlignmentModes.Top:
                    DeltaY = ReferencePoint.Y - R.Top;
                    break;
                case AlignmentModes.Middle:
                    DeltaY = ReferencePoint.Y - R.Center.Y;
                    break;
                case AlignmentModes.Bottom:
                    DeltaY = ReferencePoint.Y - R.Bottom;
                    break;
                case AlignmentModes.Left:
                    DeltaX = ReferencePoint.X - R.Left;
                    break;
                case AlignmentModes.Center:
                    DeltaX = ReferencePoint.X - R.Center.X;
                    break;
                case AlignmentModes.Right:
                    DeltaX = ReferencePoint.X - R.Right;
                    break;
            }
            foreach (esgPoint p in Points)
                p.Move(DeltaX, DeltaY);
            Move(DeltaX, DeltaY, null);
        }

        public esgLine FirstSegment()
        {
            // Segment returns null when there are fewer than two points.
            return Segment(0);
        }

        public esgLine LastSegment()
        {
            // With two or more points this is Segment(Count - 2), the pair made of the last two
            // points.
            return Segment(NumSegments - 1);
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            var DrawPoints = Surface.TransWorldToView(Points);
            // DrawLines needs at least two points. The highlight pen is drawn first so that the
            // normal style is painted over it.
            if (DrawPoints.Length > 1)
            {
                if (_Hilighted)
                    dc.DrawLines(HilightPen, DrawPoints);
                dc.DrawLines(GetDrawLineStyle(Surface), DrawPoints);
            }
        }

        public PointF[] DrawPath(RenderSurface Surface)
        {
            // Converts each world point to view coordinates, in order, without any styling.
            PointF[] DrawPoints = new PointF[Points.Count];
            for (int i = 0; i < Points.Count; i++)
                DrawPoints[i] = Surface.TransWorldToView(Points[i]);
            return DrawPoints;
        }

        #region Handles

        public override int HandleCount
        {
            get { return Points.Count; }
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // Builds the hit-test area by widening the view-space path with AreaPen. Any exception
            // from building the path is swallowed, and the region is made from whatever the path
            // holds at that point.
            AreaPath = new GraphicsPath();
            var DrawPoints = new PointF[Points.Count];
            for (int i = 0; i < Points.Count; i++)
                DrawPoints[i] = Surface.TransWorldToView(Points[i]);
            try
            {
                AreaPath.AddLines(DrawPoints);
                AreaPath.Widen(AreaPen);
            }
            catch { }
            AreaRegion = new Region(AreaPath);
        }

        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // Handles are 1-based, so handle n is Points[n - 1]. Scale is not used.
            return Points[handleNumber - 1];
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Every handle uses the SizeAll cursor.
            return Cursors.SizeAll;
        }

        /// <summary>
        /// The 1-based handle whose point lies within a few pixels of World on the surface, or 0
        /// when none does.
        /// </summary>
        public int PointOnHandle(esgPoint World, RenderSurface Surface)
        {
            // The test is done in view pixels, so the 6-pixel box stays the same size at any zoom.
            // The first matching point in list order wins.
            const float HandlePixels = 6f;
            PointF view = Surface.TransWorldToView(World);
            for (int i = 0; i < Points.Count; i++)
            {
                PointF p = Surface.TransWorldToView(Points[i]);
                if (Math.Abs(p.X - view.X) <= HandlePixels && Math.Abs(p.Y - view.Y) <= HandlePixels)
                    return i + 1;
            }
            return 0;
        }

        public override esgPoint OrthoRefPoint(int Handle)
        {
            // The reference is the point before the handle. Handle 1 has no point before it, so it
            // uses the second point instead. For example, handle 3 gives Points[1]. Handles past
            // the end give EmptyPoint.
            if (Handle == 1)
                return Points[1];
            else if (Handle > Points.Count)
                return esgPoint.EmptyPoint;
            return Points[Handle - 2];
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // Keeps the existing point type, so dragging an Arc handle leaves it an Arc.
            // CleanArcPoints is not run here.
            point.PointType = Points[handleNumber - 1].PointType;
            Points[handleNumber - 1] = point;
            Invalidate();
        }

        public void SetHandleType(PointTypes PointType, int handleNumber)
        {
            // Arc is only allowed on interior handles, 2 through Count - 1, because an arc point
            // needs a neighbour on each side.
            if (PointType == PointTypes.Arc)
            {
                if (handleNumber <= 1) return;
                if (handleNumber >= Points.Count) return;
            }
            var pt = Points[handleNumber - 1];
            pt.PointType = PointType;
            Points[handleNumber - 1] = pt;
            if (PointType == PointTypes.Arc)
            {
                // Both neighbours are forced to Vertex. For example, handle 3 of 5 makes Points[2]
                // an Arc and Points[1] and Points[3] Vertex points.
                pt = Points[handleNumber - 2];
                pt.PointType = PointTypes.Vertex;
                Points[handleNumber - 2] = pt;
                pt = Points[handleNumber];
                pt.PointType = PointTypes.Vertex;
                Points[handleNumber] = pt;
            }
            CleanArcPoints();
            Invalidate();
        }

        public void CleanArcPoints()
        {
            // Each Arc point is replaced by handle 2 of the three-point arc through its
            // neighbours. This relies on the last point never being an Arc, since Points[i + 1] is
            // read; SetHandleType and Validate keep that true.
            for (int i = 1; i < Points.Count; i++)
            {
                if (Points[i].PointType == PointTypes.Arc)
                {
                    var arc = new esgArc3pt(Points[i - 1], Points[i + 1], Points[i]);
                    Points[i] = arc.GetHandle(2);
                }
            }
        }

        #endregion Handles

        public void Validate()
        {
            // Forces the last point to Vertex, so it can never be an arc point with no successor.
            var p = LastPoint;
            p.PointType = PointTypes.Vertex;
            LastPoint = p;
        }

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            // Stores the points as one ';'-separated attribute, which XMLNodeLoad splits back
            // apart.
            Node.AddAttribute("Points", PointsString);
        }

        public string PointsString
        {
            get
            {
                // Joins each point's XMLString with ';'. No points give an empty string.
                var bldr = new StringBuilder();

                for (int i = 0; i < Points.Count; i++)
                {
                    if (i > 0)
                        bldr.Append(';');
                    bldr.Append(Points[i].XMLString);
                }

                return bldr.ToString();
            }
        }

        public string PointsStringSVG
        {
            get
            {
                // Joins each point's SVGString with spaces, as the SVG points attribute expects.
                var bldr = new StringBuilder();

                for (int i = 0; i < Points.Count; i++)
                {
                    if (i > 0)
                        bldr.Append(' ');
                    bldr.Append(Points[i].SVGString);
                }

                return bldr.ToString();
            }
        }

        public string PointsStringSimple
        {
            get
            {
                // Uses the same SVGString per point as PointsStringSVG, but separated by ';'.
                var bldr = new StringBuilder();

                for (int i = 0; i < Points.Count; i++)
                {
                    if (i > 0)
                        bldr.Append(';');
                    bldr.Append(Points[i].SVGString);
                }

                return bldr.ToString();
            }
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            var pts = Node.GetAttribute("Points").Split(';');
            // The list is replaced rather than cleared, so any points held before loading are
            // dropped. Each ';'-separated piece is parsed through XMLString, the counterpart of
            // PointsString.
            Points = new PointList();
            foreach (string s in pts)
            {
                esgPoint point = new esgPoint();
                point.XMLString = s;
                Points.Add(point);
            }
        }

        public override XmlElement SVGElement(XmlDocument doc)
        {
            // Writes an SVG polyline element. SVGNodeSave adds the points attribute before the
            // base attributes.
            var elem = doc.CreateElement("polyline");
            SVGNodeSave(elem);
            return elem;
        }

        public override void SVGNodeSave(XmlElement node)
        {
            node.AddAttribute("points", PointsStringSVG);
            base.SVGNodeSave(node);
        }

        public override void SVGNodeLoad(XmlElement node)
        {
        }

        public void AddPoint(esgPoint ThePoint)
        {
            // Ignores a point equal to the current last one, then validates and appends it.
            if (Points.Count > 0 && LastPoint == ThePoint)
                return;
            ThePoint.Validate();
            Points.Add(ThePoint);
        }

        public void AddPoint(esgPoint ThePoint, bool Force)
        {
            // Force true appends even when the point equals the last one.
            if (Points.Count > 0 && LastPoint == ThePoint && !Force)
                return;
            ThePoint.Validate();
            Points.Add(ThePoint);
        }

        public void AddPoint(double X, double Y)
        {
            // Unlike the esgPoint overloads, this one does no duplicate check.
            var pt = new esgPoint(X, Y, PointTypes.Vertex);
            pt.Validate();
            Points.Add(pt);
        }

        /// <summary>
        /// With no points there is no start to project from and the call throws. With one point
        /// the angle is used as given. Otherwise the angle is relative to the
        /// direction of the last segment, which needs at least two points.
        /// </summary>
        public void AddRelativePoint(double Distance, float Angle)
        {
            // In the single-point case the new point goes through AddPoint, with its duplicate
            // check. Otherwise it is added directly, at an angle offset from the last segment's.
            // For example, a last segment at 90 with Angle 30 projects at 120.
            if (Points.Count == 1)
                AddPoint(Points[0].Project(Distance, Angle, PointTypes.Vertex));
            else
            {
                var l = LastSegment();
                Points.Add(l.End.Project(Distance, l.Angle + Angle, PointTypes.Vertex));
            }
        }

        public esgPolyline Append(esgPolyline Polyline)
        {
            // Returns this so calls can be chained. A point equal to the current last one is
            // skipped.
            for (int i = 0; i < Polyline.Points.Count; i++)
                if (LastPoint != Polyline.Points[i])
                    AddPoint(Polyline.Points[i]); //we do this because it validates the point coming in
            return this;
        }

        public void Append(esgPoint Point)
        {
            // Adds the point directly, with no validation and no duplicate check. The other two
            // Append overloads below do the same.
            Points.Add(Point);
        }

        public void Append(double X, double Y)
        {
            Points.Add(new esgPoint(X, Y, PointTypes.Vertex));
        }

        public void Append(esgLine Line)
        {
            Points.Add(Line.Start);
            Points.Add(Line.End);
        }

        public esgLine Segment(int Index)
        {
            // Any index at or past the last segment is clamped to it. For example, with 4 points,
            // Segment(7) is the line from Points[2] to Points[3].
            if (Points.Count < 2)
                return null; //0 segments we don't have 2 points yet
            if (Index >= Points.Count - 1)
                return LastSegment(); //This is the last segment
            return new esgLine(Points[Index], Points[Index + 1], GeometryCategories.None); //this is the Index segment
        }

        public esgLine SegmentGraphic(int Index)
        {
            // Carries this polyline's colour, weight, pen, Reflective flag and tag onto the line.
            // Unlike Segment, the index is not clamped.
            return new esgLine(Points[Index], Points[Index + 1], GeometryCategories.None)
            {
                Color = Color,
                Weight = Weight,
                LineStyle = LineStyle,
                Reflective = Reflective,
                _Tag = _Tag
            };
        }

        public esgLine SegmentGraphicBasic(int Index)
        {
            // Builds a bare line between the two points, with a null pen.
            return new esgLine((Pen)null, Points[Index], Points[Index + 1]);
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            // Shifts every point by the given deltas. The surface argument is not used.
            for (int i = 0; i < Points.Count; i++)
            {
                var pt = Points[i];
                pt.X += deltaX;
                pt.Y += deltaY;
                Points[i] = pt;
            }
            Invalidate();
        }

        public void Rotate(esgPoint Center, float Angle)
        {
            // Re-projects each point around Center at its old distance and the shifted angle,
            // keeping its point type.
            for (int i = 0; i < Points.Count; i++)
            {
                var pt = Points[i];
                pt = Center.Project(Center.Distance(pt), Center.Angle(pt) + Angle, pt.PointType);
                Points[i] = pt;
            }
            Invalidate();
        }

        public esgPoint PointAlongLine(double Distance)
        {
            esgLine Line;
            return PointAlongLine(Distance, false, out Line);
        }

        public esgPoint PointAlongLine(double Distance, bool IgnoreFirstSegment, out esgLine SegmentWithPoint)
        {
            // With IgnoreFirstSegment the distance is measured from the start of segment 1. For
            // example, on (0,0), (10,0), (10,10) a distance of 15 skips segment 0 (15 - 10 = 5)
            // and returns (10,5) on segment 1. A distance past the length gives EmptyPoint and a
            // default line.
            double TheLength = Length;
            if (IgnoreFirstSegment)
                TheLength -= Segment(0).Length;
            if (Distance <= TheLength)
            {
                int i = 0;
                if (IgnoreFirstSegment)
                    i++;
                while (Distance > Segment(i).Length)
                {
                    Distance -= Segment(i).Length;
                    i++;
                }
                SegmentWithPoint = Segment(i);
                return Segment(i).PointAlongLine(Distance);
            }
            SegmentWithPoint = new esgLine();
            return esgPoint.EmptyPoint;
        }

        public esgPolyline ClipToLength(double ClipLength)
        {
            // A negative length gives null.
            if (ClipLength < 0)
                return null;
            var clip = new esgPolyline(Points[0]);
            // Points are added through AddPoint until the clip reaches or passes ClipLength. For
            // example, on (0,0), (10,0), (10,10) with ClipLength 15, the length goes 10, then 20.
            for (int i = 1; clip.Length < ClipLength && i < Points.Count; i++)
                clip.AddPoint(Points[i]);
            if (clip.Length > ClipLength)
            {
                // The overshoot pulls the last point back along the final segment. In the example
                // the overshoot is 5, so the end lands 5 along a 10-long segment, at (10,5).
                var RemainingLength = clip.Length - ClipLength;
                var lastline = clip.LastSegment();
                clip.Points[clip.Points.Count - 1] = esgMath.OffsetDistanceDegrees(lastline.Start, lastline.Length - RemainingLength, lastline.Angle);
            }
            return clip;
        }

        public void BreakAtDistance(double Distance, out esgPolyline Line1, out esgPolyline Line2)
        {
            // Past the full length, Line1 is a geometry copy and Line2 is null. TrimAtPoint relies
            // on that null.
            if (Distance > Length)
            {
                Line1 = CloneGeometry();
                Line2 = null;
                return;
            }

            Line1 = new esgPolyline(Points[0]);
            int i = 0;
            // Whole segments before the break go into Line1. For example, (0,0), (10,0), (10,10)
            // at distance 15 gives Line1 (0,0), (10,0), (10,5) and Line2 (10,5), (10,10).
            while (Distance > Segment(i).Length)
            {
                Distance -= Segment(i).Length;
                Line1.Points.Add(Points[i + 1]);
                ++i;
            }

            var BrokenPoint = Segment(i).PointAlongLine(Distance);
            Line1.Points.Add(BrokenPoint);

            ++i;
            Line2 = new esgPolyline(BrokenPoint);
            while (i < Points.Count)
            {
                Line2.Points.Add(Points[i]);
                ++i;
            }
        }

        public void ClosePolygon()
        {
            // Appends the first point through AddPoint unless the path is already closed.
            if (Points[0] != LastPoint)
                AddPoint(Points[0]);
        }

        public override bool IsValid()
        {
            // At least two points, meaning one segment, are needed.
            return Points.Count > 1;
        }

        //Dynamic transform functions
        public void Scale(double X, double Y)
        {
            // Scales each coordinate about the origin, not a reference point. For example, (2,3)
            // scaled by (2, 0.5) becomes (4, 1.5). Like both transforms below, it does not call
            // Invalidate.
            for (int i = 0; i < Points.Count; i++)
            {
                var p = Points[i];
                p.X *= X;
                p.Y *= Y;
                Points[i] = p;
            }
        }

        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            for (int i = 0; i < Points.Count; i++)
            {
                // Clockwise subtracts Degrees from each point's angle around RefPoint, and
                // counter-clockwise adds it. FixAngle normalises the result. Point types are kept.
                if (Direction == ArcDirections.Clockwise)
                    Points[i] = RefPoint.Project(RefPoint.Distance(Points[i]), esgMath.FixAngle(RefPoint.Angle(Points[i]) - Degrees), Points[i].PointType);
                else
                    Points[i] = RefPoint.Project(RefPoint.Distance(Points[i]), esgMath.FixAngle(RefPoint.Angle(Points[i]) + Degrees), Points[i].PointType);
            }
        }

        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            for (int i = 0; i < Points.Count; i++)
            {
                // Each point scales itself about RefPoint.
                var tmp = Points[i];
                tmp.Scale(RefPoint, ScaleX, ScaleY);
                Points[i] = tmp;
            }
        }
        //End Transform functions

        public bool OnLine(ref esgPoint ThePoint)
        {
            // True as soon as any segment passes the test. ThePoint is passed by ref, so a segment
            // test may change it.
            for (int i = 0; i < NumSegments; i++)
                if (Segment(i).OnLine(ref ThePoint, ProximityDistance))
                    return true;
            return false;
        }

        public bool OnSegment(ref esgPoint ThePoint)
        {
            for (int i = 0; i < NumSegments; i++)
                if (Segment(i).OnSegment(ref ThePoint, ProximityDistance))
                    return true;
            return false;
        }

        public bool OnSegmentExclusive(ref esgPoint ThePoint)
        {
            for (int i = 0; i < NumSegments; i++)
                if (Segment(i).OnSegmentExclusive(ref ThePoint, ProximityDistance))
                    return true;
            return false;
        }

        public bool Intersect(ref esgLine TheLine, out esgPoint ThePoint, out int SegmentNum)
        {
            // The first segment in path order wins. The intersection must lie within
            // ProximityDistance of both that segment and TheLine. When none does, the result is
            // EmptyPoint and SegmentNum is -1.
            for (int i = 0; i < NumSegments; i++)
            {
                var l = Segment(i);
                if (l.Intersect(TheLine, out ThePoint))
                {
                    var onseg = l.OnSegment(ref ThePoint, ProximityDistance);
                    var onlin = TheLine.OnSegment(ref ThePoint, ProximityDistance);
                    if (onseg && onlin)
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

        public esgPolyline Invert()
        {
            // Builds a reversed copy of the points with every type reset to Vertex. Colour, weight
            // and style are not copied.
            var p = new esgPolyline();
            for (int i = Points.Count - 1; i >= 0; i--)
                p.Points.Add(new esgPoint(Points[i].X, Points[i].Y, PointTypes.Vertex));
            return p;
        }

        public override string ToString()
        {
            // The format is "{x,y  x,y}", with two spaces between points.
            var bldr = new StringBuilder("{");
            for(int i=0; i < Points.Count; ++i)
            {
                if(i > 0) bldr.Append("  ");
                bldr.Append(Points[i].X + "," + Points[i].Y);
            }
            bldr.Append("}");
            return bldr.ToString();
        }

        public void Align(esgPoint PointRef, double ExcludeBuffer, ref double XTolerance, ref double YTolerance, ref double XAlign, ref double YAlign)
        {
            foreach (esgPoint p in Points)
            {
                // While InEdit, points within ExcludeBuffer of PointRef are skipped. Every other
                // point may tighten the shared tolerances and alignment values through
                // AlignHelper.
                if (InEdit && p.Distance(PointRef) <= ExcludeBuffer)
                    continue;
                p.AlignHelper(PointRef, ref XTolerance, ref YTolerance, ref XAlign, ref YAlign);
            }
        }

        public bool DistanceAlongPath(ref esgPoint ThePoint, out double TheDistance, out double TheDistanceAfter, bool ignoreFirstSegment = false, bool ignoreLastSegment = false)
        {
            // Same as the overload below, with the matched segment thrown away.
            esgLine dummy = new esgLine();
            return DistanceAlongPath(ref ThePoint, out TheDistance, out TheDistanceAfter, out dummy, ignoreFirstSegment, ignoreLastSegment);
        }

        public bool DistanceAlongPath(ref esgPoint ThePoint, out double TheDistance, out double TheDistanceAfter, out esgLine TheSegment, bool ignoreFirstSegment = false, bool ignoreLastSegment = false)
        {
            TheDistance = 0;
            TheDistanceAfter = 0;
            TheSegment = null;
            // The point is first checked against all segments, whatever the ignore flags say.
            if (!OnSegment(ref ThePoint)) return false;

            int i = 0;
            if (ignoreFirstSegment) ++i;
            int last = NumSegments;
            if (ignoreLastSegment) --last;
            bool first = true;
            // Segments before the one holding the point add their full length to TheDistance, and
            // segments after it add to TheDistanceAfter. For example, on (0,0), (10,0), (10,5) the
            // point (4,0) gives distance 4 and after 6 + 5 = 11. The ignore flags drop the first
            // and last segments from both sums.
            for (; i < last; ++i)
            {
                if (Segment(i).OnSegment(ref ThePoint, ProximityDistance))
                {
                    if (first)
                    {
                        TheDistance += Segment(i).Start.Distance(ThePoint);
                        TheDistanceAfter += Segment(i).End.Distance(ThePoint);
                        TheSegment = Segment(i);
                        first = false;
                    }
                    else
                        TheDistanceAfter += Segment(i).End.Distance(ThePoint);
                }
                else
                {
                    if(first)
                        TheDistance += Segment(i).Length;
                    else
                        TheDistanceAfter += Segment(i).Length;
                }
            }
            // False when the point lies only on ignored segments.
            if (TheSegment == null)
                return false;
            return true;
        }

        protected void VerifyPoints(ref esgPoint[] ThePoints)
        {
            // Validates each element in place in the caller's array.
            for (int i = 0; i < ThePoints.Length; i++)
                ThePoints[i].Validate();
        }

        #region VRML Functions

        public string VRML()
        {
            return VRML(false);
        }

        public string VRML(bool InvertLine)
        {
            // This local shadows the field. It refers either to this polyline or to its reversed
            // copy.
            var Points = this;
            if (InvertLine) Points = Invert();
            var outstring = new StringBuilder();
            for (int i = 0; i < Points.Points.Count; i++)
            {
                if (outstring.Length > 0) outstring.Append(", ");
                outstring.Append(Points.Points[i].X + " " + Points.Points[i].Y);
            }
            // Produces " [ x y, x y ] ".
            return " [ " + outstring + " ] ";
        }

        #endregion VRML Functions

        #region Entry point functions

        public virtual void AppendPoint()
        {
            // Extends the path by repeating the last segment. For example, (0,0), (3,4) gains
            // (6,8). At least two points are needed.
            Points.Add(LastPoint.Project(LastSegment().Length, LastSegment().Angle, PointTypes.Vertex));
        }

        public virtual void TruncatePoint()
        {
            // Never reduces the polyline below two points.
            if (Points.Count > 2)
                Points.RemoveAt(Points.Count - 1);
        }

        #endregion Entry point functions

        #region DXF Functions

        public virtual void DxfExport(StringBuilder Buffer)
        {
            // Each segment is exported as its own straight DXF line, whatever the point types.
            var lines = Lines();
            foreach (var line in lines)
                line.DxfExport(Buffer);
        }

        #endregion DXF Functions

        #region Snap helper functions

        public bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            esgPoint at;
            // The threshold starts at twice the tolerance, so any hit a segment accepts can win.
            // Only a strictly closer hit replaces the current best, so on ties the earlier segment
            // is kept.
            double minDistance = Tolerance * 2;
            foreach (var segment in Segments)
            {
                if (((esgLine)segment).SnapMiddle(PointRef, Tolerance, out at))
                {
                    if (PointRef.Distance(at) < minDistance)
                    {
                        minDistance = PointRef.Distance(at);
                        PointSnap = at;
                    }
                }
            }
            return PointSnap.IsValid;
        }

        public bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            // Same search as SnapMiddle, but over the nearest points of the segments.
            PointSnap = esgPoint.EmptyPoint;
            esgPoint at;
            double minDistance = Tolerance * 2;
            foreach (var segment in Segments)
            {
                if (((esgLine)segment).SnapNearest(PointRef, Tolerance, out at))
                {
                    if (PointRef.Distance(at) < minDistance)
                    {
                        minDistance = PointRef.Distance(at);
                        PointSnap = at;
                    }
                }
            }
            return PointSnap.IsValid;
        }

        #endregion Snap helper functions

        public void Simplify(float Threshold = 1f)
        {
            int i = 0;
            // Looks at each run of three Vertex points. The middle one is removed when it snaps
            // within Threshold onto the chord between its neighbours at a point that is not either
            // end of that chord. After a removal i stays put, so the new triple is tested too.
            // Runs that include Arc points are skipped.
            while (i + 2 < Points.Count)
            {
                if (Points[i].PointType == PointTypes.Vertex && Points[i + 1].PointType == PointTypes.Vertex && Points[i + 2].PointType == PointTypes.Vertex)
                {
                    esgPoint snap;
                    if (new esgLine(Points[i], Points[i + 2], GeometryCategories.None).SnapNearest(Points[i + 1], Threshold, out snap))
                    {
                        if (snap != Points[i] && snap != Points[i + 2])
                            Points.RemoveAt(i + 1);
                        else
                            ++i;
                    }
                    else
                        ++i;
                }
                else
                    ++i;
            }
        }

        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if (!(Compare is esgPolyline)) return false;
            var polyline = (esgPolyline)Compare;
            // Points must match in count and pairwise in order, so a reversed copy is not a
            // duplicate.
            if (polyline.Points.Count != Points.Count) return false;
            for (int i = 0; i < Points.Count; ++i)
                if (Points[i] != polyline.Points[i]) return false;
            return true;
        }

        public void InsertVertex(esgPoint pt)
        {
            for (int i = 0; i < Points.Count - 1; ++i)
            {
                esgPoint at;
                // The first segment in path order that the point snaps to within 1.0 receives the
                // snapped point right after its start. If none does, nothing changes.
                if (SegmentGraphic(i).Snap(pt, 1.0, out at))
                {
                    Points.Insert(i+1, at);
                    Invalidate();
                    return;
                }
            }
        }

        public void TrimAtPoint(esgPoint point, TrimModes mode = TrimModes.TrimShortest)
        {
            for (int i = 0; i < Points.Count - 1; ++i)
            {
                esgPoint at;
                if (SegmentGraphic(i).Snap(point, 1.0, out at))
                {
                    esgPolyline first, second;
                    BreakAtPoint(at, out first, out second);
                    // Either piece is null when the break fell past the end, and the polyline is
                    // then left unchanged.
                    if (first == null || second == null) return;
                    switch (mode)
                    {
                        case TrimModes.TrimStart:
                            Points = second.Points;
                            return;
                        case TrimModes.TrimEnd:
                            Points = first.Points;
                            return;
                        // TrimShortest keeps the longer piece. The Points list is replaced by that
                        // piece's list.
                        case TrimModes.TrimShortest:
                            if (first.Length < second.Length)
                                Points = second.Points;
                            else
                                Points = first.Points;
                            return;
                        default:
                            return;
                    }
                }
            }
        }

        public void BreakAtPoint(esgPoint point, out esgPolyline Line1, out esgPolyline Line2)
        {
            double distance = 0;
            double distanceafter = 0;
            // The boolean result is not checked. When the point is off the path, distance stays 0
            // and the break falls at the first point.
            DistanceAlongPath(ref point, out distance, out distanceafter);
            BreakAtDistance(distance, out Line1, out Line2);
        }
    }
}
