using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using SYTAREX.Services;
using System.Xml;

namespace MiraRa
{
    /// <summary>
    /// Graphic that accepted Polylines and Arcs.
    /// </summary>
    /// <remarks>Each line point is flagged to determine its point type.  PointType.Vertex 
    /// is a straight line point while PointType.Arc will draws an arc through it as third point.</remarks>
    public class esgCompositPolyline : esgPolyline
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public esgCompositPolyline()
        {
            CanRayTrace = true;
        }

        /// <summary>
        /// Constructor that starts with new line with one initial point.
        /// </summary>
        /// <param name="StartPoint"></param>
        public esgCompositPolyline(esgPoint StartPoint)
        {
            StartPoint.Validate();
            CanRayTrace = true;
            Points.Add(StartPoint);
        }

        /// <summary>
        /// Constructor defining a line from the start and end of a line.
        /// </summary>
        /// <param name="StartLine"></param>
        public esgCompositPolyline(esgLine StartLine)
        {
            Points.Add(StartLine.Start);
            Points.Add(StartLine.End);
            CanRayTrace = true;
        }

        /// <summary>
        /// Constructor that starts with new line with one initial point and color and weight.
        /// </summary>
        /// <param name="StartPoint"></param>
        public esgCompositPolyline(Color Color, float Weight, esgPoint StartPoint)
        {
            this.Color = Color;
            this.Weight = Weight;
            StartPoint.Validate();
            Points.Add(StartPoint);
            CanRayTrace = true;
        }

        /// <summary>
        /// Constructor that starts a new line with an initial x,y location
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public esgCompositPolyline(double X, double Y)
        {
            Points.Add(new esgPoint(X,Y,PointTypes.Vertex));
            CanRayTrace = true;
        }


        /// <summary>
        /// Constructor that starts a new line with an initial x,y location
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public esgCompositPolyline(Color Color, float Weight, double X, double Y)
        {
            this.Color = Color;
            this.Weight = Weight;
            esgPoint pt = new esgPoint(X, Y, PointTypes.Vertex);
            pt.Validate();
            Points.Add(pt);
            CanRayTrace = true;
        }

        /// <summary>
        /// Constructor that starts a new line woth an initial line definition and color and weight.
        /// </summary>
        /// <param name="ThePoints">Array of points that will define the line</param>
        /// <param name="Color"></param>
        /// <param name="Weight"></param>
        public esgCompositPolyline(Color Color, float Weight, esgPoint[] ThePoints)
        {
            this.Color = Color;
            this.Weight = Weight;
            VerifyPoints(ref ThePoints);
            Points.AddRange(ThePoints);
            CanRayTrace = true;
        }

        /// <summary>
        /// Constructor that starts ap new line with an initial line definition.
        /// </summary>
        /// <param name="ThePoints"></param>
        public esgCompositPolyline(esgPoint[] ThePoints)
        {
            VerifyPoints(ref ThePoints);
            Points.AddRange(ThePoints);
            CanRayTrace = true;
        }


        /// <summary>
        /// Returns the name of this geometry type.  Best if returned from constant such as esriGeometryTypeName.Line
        /// </summary>
        public override string GeometryTypeName
        {
            get { return "CompositPolyline"; }
        }


        public override Bitmap GeometryGlyph
        {
            get
            {
                return Properties.Resources.ToolDrawCompositPolyline;
            }
        }

        /// <summary>
        /// Returns the number of sregments in this polyline.
        /// </summary>
        public int NumSegments
        {
            get
            {
                // Starts at -1 so that N vertices give N-1 segments; an empty line reports -1 and
                // a single point reports 0.
                int _num = -1;
                // Only Vertex points are counted, so an arc's middle (Arc) point does not add a
                // segment.
                foreach (esgPoint pt in Points)
                {
                    if (pt.PointType == PointTypes.Vertex)
                        _num++;
                }
                return _num;
            }
        }

        /// <summary>
        /// Returns the length of the line
        /// </summary>
        public double Length
        {
            get
            {
                double _length = 0;
                foreach (esgGraphic seg in CompositeSegments)
                {
                    if (seg is esgArc3pt)
                        _length += ((esgArc3pt)seg).ArcLength;
                    else if (seg is esgLine)
                        _length += ((esgLine)seg).Length;
                }
                return _length;
            }
        }

        #region Overrides from esgElement

        /// <summary>
        /// Draws the line
        /// </summary>
        /// <param name="Surface"></param>
        /// <param name="dc"></param>
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            GraphicsPath _path = ConstructPath(Surface);
            if (_Hilighted)
            {
                dc.DrawPath(HilightPen, _path);
            }
            dc.DrawPath(GetDrawLineStyle(Surface), _path);
        }

        protected internal virtual GraphicsPath ConstructPath(RenderSurface Surface)
        {

            GraphicsPath _path = new GraphicsPath();

            // An empty line gives an empty path, which draws nothing and gives no hit region.
            if (Points.Count <= 0)
                return _path;

            esgPoint 
                pt1 = this.Points[0];
            _path.StartFigure();
            try 
            {
                for (int i = 1; i < Points.Count; i++)
                {
                    // A Vertex point closes a straight run from the previous point.
                    if (Points[i].PointType == PointTypes.Vertex ) 
                        _path.AddLine(Surface.TransWorldToView(pt1), Surface.TransWorldToView(Points[i]));
                    else if (Points[i].PointType == PointTypes.Arc)
                    {
                        // An Arc-typed point is the middle of a three-point arc and the point
                        // after it is the arc's end, so both are used here and the loop skips the
                        // end point.
                        esgArc3pt.AddArcToAreaPath(Surface, _path,
                        new esgArc3pt(pt1, Points[i + 1], Points[i]));
                        // Skip the arc end point so it is not drawn again as a straight line; pt1
                        // then becomes that end point.
                        i++;
                    }
                    else
                        _path.AddLine(Surface.TransWorldToView(pt1), Surface.TransWorldToView(Points[i]));
                    pt1 = Points[i];
                }
            }
            catch { }

            return _path;
        }

        /// <summary>
        /// Returns clone of geometry only without drawing properties
        /// </summary>
        /// <returns></returns>
        public virtual esgCompositPolyline CloneGeometry()
        {
            return new esgCompositPolyline(Color,Weight,Points.ToArray())
            {
                Reflective = this.Reflective
            };
        }

        /// <summary>
        /// Clone this esgLine
        /// </summary>
        /// <returns>Deep copy of this esgLine</returns>
        public override esgGraphic Clone()
        {
            esgCompositPolyline ln = new esgCompositPolyline();
            ln.Copy(this);
            return ln;
        }

        /// <summary>
        /// Copy Source to this esgLine
        /// </summary>
        /// <param name="Source"></param>
        public void Copy(esgCompositPolyline Source)
        {
            base.Copy(Source);
        }


        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = ConstructPath(Surface);
            try
            {
                // The widened outline lets a click near a thin line count as a hit; if Widen
                // throws, the unwidened path is used for the region.
                AreaPath.Widen(esgGraphic.AreaPen);
            }
            catch { }
            AreaRegion = new Region(AreaPath);
        }


        /// <summary>
        /// Moves a handle to a new positin
        /// </summary>
        /// <param name="point"></param>
        /// <param name="handleNumber"></param>
        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // The dragged point keeps the Arc type of the point it replaces, so an arc stays an
            // arc after its handle moves.
            if (Points[handleNumber - 1].PointType == PointTypes.Arc)
                point.PointType = PointTypes.Arc;
            bool closed = handleNumber == 1 && Points[0] == LastPoint;
            Points[handleNumber - 1] = point;
            // The first and last points of a closed shape are kept equal when the first handle
            // moves, so a closed shape stays closed.
            if (closed)
                Points[Points.Count - 1] = point;

            CleanArcPoints();
            Invalidate();
        }

        /// <summary>
        /// Return number of handles in this esgLine.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return Points.Count;
            }
        }

        #endregion

        #region Other line methods...

        /// <summary>
        /// Adds a new point with specified point type to the end of the line
        /// </summary>
        /// <param name="ThePoint"></param>
        /// <param name="PointType"></param>
        public void AddPoint(esgPoint ThePoint, PointTypes PointType)
        {
            ThePoint.PointType = PointType;
            AddPoint(ThePoint);
        }

        /// <summary>
        /// Adds a new point with specified point type  to the end of the line
        /// </summary>
        public void AddPoint(esgPoint ThePoint, PointTypes PointType, bool Force = true)
        {
            ThePoint.PointType = PointType;
            base.AddPoint(ThePoint, Force);
        }


        /// <summary>
        /// Adds a new point with specified point type  to the end of the line
        /// </summary>
        public void AddPoint(double X, double Y, PointTypes PointType = PointTypes.Vertex)
        {
            AddPoint(new esgPoint(X, Y, PointType));
        }

        /// <summary>
        /// Adds a new point with specified point type relative to the end of the line
        /// </summary>
        /// <param name="Distance"></param>
        /// <param name="Angle">In Degrees</param>
        /// <param name="PointType"></param>
        public void AddRelativePoint(double Distance, float Angle, PointTypes PointType = PointTypes.Vertex)
        {
            // The base call adds the point; its type is then set to PointType.
            base.AddRelativePoint(Distance, Angle);
            esgPoint pt = Points[Points.Count - 1];
            pt.PointType = PointType;
            Points[Points.Count - 1] = pt;
        }

        /// <summary>
        /// Returns a collection of segments that are either a line or arc that represent
        /// how this composit line is composed of.
        /// </summary>
        /// <remarks>This method will fail if there are not even number of points</remarks>
        public List<esgGraphic> CompositeSegments
        {
            get
            {
                List<esgGraphic> _segs = new List<esgGraphic>();
                for (int i = 0; i < Points.Count - 1; i++)
                {
                    // An Arc-typed point is taken as the middle of an arc from Points[i] to
                    // Points[i + 2], and i then moves past it so the next segment starts at the
                    // arc's end.
                    if (Points[i + 1].PointType == PointTypes.Arc)
                    {
                        // If the last point is Arc-typed, Points[i + 2] is out of range and this
                        // getter throws.
                        _segs.Add(new esgArc3pt(Points[i], Points[i + 2], Points[i + 1]));
                        i++;
                    }
                    else
                        _segs.Add(new esgLine(Points[i], Points[i + 1]));

                }
                return _segs;
            }
        }

        /// <summary>
        /// Moves a line by delta offsets
        /// </summary>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            for (int i = 0; i < Points.Count; i++)
            {
                esgPoint point = Points[i];
                point.X += deltaX;
                point.Y += deltaY;
                Points[i] = point;
            }
            Invalidate();
        }

        ////////////////////////////////////////////////////////////////////
        // Miscellaneous methods...
        ////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Returns a point along this line at a Distance
        /// </summary>
        /// <param name="Distance"></param>
        /// <returns></returns>
        public esgPoint PointAlongLine(double Distance)
        {
            // A distance past the end gives an empty point instead of extrapolating.
            if (Distance <= Length)
            {
                esgGraphic seg = null;
                foreach (esgGraphic _seg in CompositeSegments)
                {
                    seg = _seg;
                    double _length = 0;
                    if (_seg is esgArc3pt)
                        _length = ((esgArc3pt)_seg).ArcLength;
                    else if (_seg is esgLine)
                        _length = ((esgLine)_seg).Length;

                    // Distance is reduced by each whole segment until it falls inside one, so it
                    // ends up local to the segment that is returned.
                    if (Distance <= _length)
                        break;
                    Distance -= _length;
                }
                if (seg is esgArc3pt)
                    return ((esgArc3pt)seg).PointAlongArc(Distance);
                else
                    return ((esgLine)seg).PointAlongLine(Distance);
            }
            return new esgPoint(true);
        }

        /// <summary>
        /// Clips the polyline to the given length starting with the first point of the
        /// polyline.  This does not alter the original Polyline in any way.
        /// </summary>
        /// <param name="ClipLength">The length to clip or cut the polyline to.</param>
        /// <returns></returns>
        public esgPolyline ClipToLength(double ClipLength)
        {
            if (ClipLength < 0) return null;

            // The result is a plain esgPolyline, so arcs are copied as ordinary points.
            esgPolyline _newLine = new esgPolyline(Points[0]);

            // Whole points are copied until the length reaches or passes ClipLength; the last one
            // may overshoot.
            for (int i = 1; _newLine.Length < ClipLength && i < Points.Count; i++)
            {
                _newLine.AddPoint(Points[i]);
            }

            // The overshoot is removed by pulling the end point back along the last segment's
            // direction. For example, clipping 10 with a last segment of 6 and a total of 12 puts
            // the end point 4 along that segment.
            if (_newLine.Length > ClipLength)  //end point needs to be altered to
            {
                double Overshoot = _newLine.Length - ClipLength;
                esgLine _seg = _newLine.LastSegment();
                _newLine.Points[_newLine.Points.Count - 1] = esgMath.OffsetDistanceDegrees(_seg.Start, _seg.Length - Overshoot, _seg.Angle);
            }

            return _newLine;
        }

        /// <summary>
        /// Breaks the polyline at a Distance along the segment returning two more polylines.
        /// The original polyline will be unchanged.
        /// </summary>
        /// <param name="Distance">Distance along segment to break the polyline passed in</param>
        /// <param name="Line1">Reference to first segment result</param>
        /// <param name="Line2">Reference to second segmnt result</param>
        public void BreakAtDistance(double Distance, out esgCompositPolyline Line1, out esgCompositPolyline Line2)
        {
            // A distance past the end returns a copy of the whole line and a null second part.
            if (Distance > Length)
            {
                Line1 = CloneGeometry();
                Line2 = null;
                return;
            }

            Line1 = new esgCompositPolyline(Points[0]);
            List<esgGraphic> _segs = CompositeSegments;
            int i = 0;
            esgGraphic seg = null;

            for (i = 0; i < _segs.Count(); i++)
            {
                seg = _segs[i];
                double _length = 0;
                List<esgPoint> _pts = new List<esgPoint>();
                if (seg is esgArc3pt)
                {
                    _length = ((esgArc3pt)seg).ArcLength;
                    // An arc adds its middle and end points so that Line1 keeps the same
                    // Arc/Vertex pattern as the source.
                    _pts.Add(((esgArc3pt)seg).CenterArc);
                    _pts.Add(((esgArc3pt)seg).EndPoint);
                }
                else if (seg is esgLine)
                {
                    _length = ((esgLine)seg).Length;
                    _pts.Add(((esgLine)seg).EndPoint);
                }

                // The loop stops at the segment that holds the break; Distance is then local to
                // that segment.
                if (Distance <= _length)
                    break;
                Distance -= _length;
                Line1.Points.AddRange(_pts);
            }

            Line2 = new esgCompositPolyline();

            // The segment that holds the break is split, and each half is added to the line on its
            // own side.
            if (seg is esgArc3pt)
            {
                esgArc3pt _line1, _line2;
                ((esgArc3pt)seg).BreakAtDistance(Distance, out _line1, out _line2);
                Line1.AddPoint(_line1.CenterArc);
                Line1.AddPoint(_line1.End);

                Line2.AddPoint(_line2.Start);
                Line2.AddPoint(_line2.CenterArc);
                Line2.AddPoint(_line2.End);


            }
            else if (seg is esgLine)
            {
                esgPoint BreakPoint = ((esgLine)seg).PointAlongLine(Distance);
                Line1.AddPoint(BreakPoint);
                Line2.AddPoint(BreakPoint);
                Line2.AddPoint(((esgLine)seg).End);
            }

            // Starting after the split segment, all remaining segments go to Line2 unchanged.
            for (i++; i < _segs.Count(); i++)
            {
                seg = _segs[i];
                if (seg is esgArc3pt)
                {
                    Line2.Points.Add(((esgArc3pt)seg).CenterArc);
                    Line2.Points.Add(((esgArc3pt)seg).EndPoint);
                }
                else if (seg is esgLine)
                {
                    Line2.Points.Add(((esgLine)seg).EndPoint);
                }

            }
        }


        /// <summary>
        /// Determines if the passed in line intersects and of the segments of this line and returns
        /// the point of intersection and the segment number.  Point is esgPoint.EmptyPoint
        /// if no intersect exists.
        /// </summary>
        /// <param name="TheLine"></param>
        /// <param name="ThePoint"></param>
        /// <param name="SegmentNum"></param>
        /// <returns></returns>
        public Boolean Intersect(ref esgLine TheLine, out  esgPoint ThePoint, out int SegmentNum)
        {

            List<esgGraphic> _segs = CompositeSegments;
            esgGraphic seg;
            // NumSegments counts Vertex points, so it matches the number of CompositeSegments
            // entries only when each arc's middle point is Arc-typed.
            for (int i = 0; i < this.NumSegments; i++)
            {
                seg = _segs[i];
                if (seg is esgArc3pt)
                {
                    ThePoint = esgPoint.EmptyPoint;
                    esgPoint IntPt2 = esgPoint.EmptyPoint;
                    if (((esgArc3pt)seg).Intersect(TheLine, ref ThePoint, ref IntPt2))
                    {
                        SegmentNum = i;
                        return true;
                    }
                }
                else
                {
                    esgLine TheSeg = (esgLine)seg;
                    if (TheSeg.Intersect(TheLine, out ThePoint))
                    {
                        // An infinite-line hit counts only when it falls within 0.1 of both finite
                        // segments.
                        Boolean seg1Check = TheSeg.OnSegment(ref ThePoint, 0.1f);
                        Boolean seg2Check = TheLine.OnSegment(ref ThePoint, 0.1f);
                        if (seg1Check && seg2Check)
                        {
                            SegmentNum = i;
                            return true;
                        }
                    }
                }
            }
            ThePoint = esgPoint.EmptyPoint;
            SegmentNum = -1;
            return false;
        }

        /// <summary>
        /// Returns a sub polyline between two points on this polyline.  Returns null if one one or both are not on this polyline.
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public esgCompositPolyline SubPolyline(esgPoint point1, esgPoint point2)
        {
            double _len1;
            double _len2;
            if (!DistanceAlongPath(ref point1, out _len1) || !DistanceAlongPath(ref point2, out _len2)) return null;
            double _distFromStart = _len1;
            double _distFromEnd = _len2;
            // The two distances are ordered so the first break is always the nearer one; the
            // second break is measured from the start of the remainder.
            if (_len1 > _len2)
            {
                _distFromEnd = _len1;
                _distFromStart = _len2;
            }

            esgCompositPolyline BrkLine1 = null, BrkLine2 = null, BrkLine3 = null, BrkLine4 = null;
            BreakAtDistance(_distFromStart, out BrkLine1, out BrkLine2);

            // When the first break lies past the end, BrkLine2 is null and the result is null.
            if (BrkLine2 != null)
                BrkLine2.BreakAtDistance(_distFromEnd - _distFromStart, out BrkLine3, out BrkLine4);

            return BrkLine3;
        }

        /// <summary>
        /// Returns the distance along the path to the point.  Will return false if not on the path.
        /// </summary>
        /// <param name="ThePoint"></param>
        /// <param name="TheDistance"></param>
        /// <param name="ignoreFirstSegment"></param>
        /// <returns></returns>
        public Boolean DistanceAlongPath(ref esgPoint ThePoint, out double TheDistance, Boolean ignoreFirstSegment = false)
        {
            TheDistance = 0;
            // Points that are not on the path fail here before any distance is added up.
            if (!OnSegment(ref ThePoint))
                return false;
            Boolean _first = false;
            foreach (esgGraphic _graphic in CompositeSegments)
            {
                // When ignoreFirstSegment is set, the first segment is skipped and its length is
                // not counted.
                if (ignoreFirstSegment && !_first) _first = true;
                else if (_graphic is esgArc3pt)
                {
                    esgArc3pt theArc = (esgArc3pt)_graphic;
                    if (theArc.OnArc(ref ThePoint))
                    {
                        TheDistance += theArc.Distance(ThePoint);
                        break;
                    }
                    TheDistance += theArc.ArcLength;
                }
                else if (_graphic is esgLine)
                {
                    esgLine theLine = (esgLine)_graphic;
                    if (theLine.OnSegment(ref ThePoint, 0.1f))
                    {
                        TheDistance += theLine.Start.Distance(ThePoint);
                        break;
                    }
                    TheDistance += theLine.Length;
                }
            }
            return true;
        }


        /// <summary>
        /// Closes the line polygon form an enclosed shaped.  Usually only used for esgPolygon and descendents
        /// </summary>
        /// <remarks>This draws a line from end of the line to the begining of the line.</remarks>
        public void ClosePolygon()
        {
            if (!IsValid()) return;

            // A point is added only if the shape is not already closed, so calling this twice adds
            // nothing more.
            if (Points[0] != LastPoint)
                AddPoint(Points[0]);

        }

        /// <summary>
        /// Checks if the PointCollection has at least 2 points.  Must be overridden in descedents for more validation.
        /// </summary>
        /// <returns>True if valid geoetry</returns>
        public override Boolean IsValid()
        {
            return Points != null && Points.Count > 1;
        }

        /// <summary>
        /// Scales the polyline by the amount passed.
        /// </summary>
        /// <param name="X">Percent amount to scale horiztontally</param>
        /// <param name="Y">Percent amount to scale vertically</param>
        public void Scale(double X, double Y)
        {
            esgPoint pt;
            for (int i = 0; i < Points.Count; i++)
            {
                pt = Points[i];
                // The values are multipliers about the origin: 2 doubles the coordinates and 1
                // leaves them as they are.
                pt.X *= X;
                pt.Y *= Y;
                Points[i] = pt;
            }

        }

        /// <summary>
        /// Scales the esgGraphic by ScaleX and ScaleY relative to the point RefPoint.
        /// </summary>
        /// <param name="RefPoint">The reference point to scale from</param>
        /// <param name="ScaleX">The X scaling amount</param>
        /// <param name="ScaleY">The y scaling amount</param>
        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            for (int i = 0; i < Points.Count; i++)
            {
                esgPoint point = Points[i];
                point.Scale(RefPoint, ScaleX, ScaleY);
                Points[i] = point;
            }
        }
        /// <summary>
        /// Determines if a point is on the train segment the polyline represents
        /// </summary>
        /// <param name="ThePoint"></param>
        /// <returns></returns>
        public Boolean OnSegment(ref esgPoint ThePoint)
        {
            foreach (esgGraphic _graphic in CompositeSegments)
            {
                Boolean _check;
                _check= (_graphic is esgArc3pt && ((esgArc3pt)_graphic).OnArc(ref ThePoint));
                if (!_check) _check = (_graphic is esgLine && ((esgLine)_graphic).OnSegment(ref ThePoint, 0.1f));
                if (_check)
                {
                    return true;
                }
            }
            return false;
        }

        // Index in CompositeSegments of the first segment the point lies on.
        public bool FindIntersectionSegment(esgPoint ThePoint, out int SegmentIndex)
        {
            List<esgGraphic> _segs = CompositeSegments;
            for (SegmentIndex = 0; SegmentIndex < _segs.Count; SegmentIndex++)
            {
                esgGraphic _graphic = _segs[SegmentIndex];
                if ((_graphic is esgArc3pt && ((esgArc3pt)_graphic).OnArc(ref ThePoint)) || (_graphic is esgLine && ((esgLine)_graphic).OnSegment(ref ThePoint, 0.1f)))
                    return true;
            }
            SegmentIndex = -1;
            return false;
        }

        /// <summary>
        /// Determines if a point is on the train segment the polyline represents without checking small end point tolerances
        /// </summary>
        /// <param name="ThePoint"></param>
        /// <returns></returns>
        public Boolean OnSegmentExclusive(ref esgPoint ThePoint)
        {
            foreach (esgGraphic _graphic in CompositeSegments)
            {
                Boolean _check;
                _check = (_graphic is esgArc3pt && ((esgArc3pt)_graphic).OnArc(ref ThePoint));
                if (!_check) _check = (_graphic is esgLine && ((esgLine)_graphic).OnSegmentExclusive(ref ThePoint, 0.1f));
                if (_check)
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Inverts the points of the polyline in order to change the footprint in some cases
        /// </summary>
        public esgPolyline Invert()
        {
            esgPolyline _shape = new esgPolyline();

            for (int i = Points.Count - 1; i >= 0; i--)
            {
                // Every point becomes a Vertex, so arcs turn into straight runs in the reversed
                // copy.
                _shape.Points.Add(new esgPoint(Points[i].X, Points[i].Y, PointTypes.Vertex));
            }

            return _shape;
        }

        /// <summary>
        /// Returns a readable string of this polyline.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb = new StringBuilder("{");
            for (int i = 0; i < Points.Count; i++)
            {
                if (i > 0) _sb.Append("  ");
                _sb.Append(Points[i].X + "," + Points[i].Y);
            }
            _sb.Append("}");

            return _sb.ToString();
        }

        /// <summary>
        /// Save geometry values to named Xml Node (used internally).
        /// </summary>
        /// <param name="Node">Named node to save to.</param>
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Composit", true);
        }


        /// <summary>
        /// Load geometry values from named Xml Node (designed for reloading geometry from server).
        /// </summary>
        /// <param name="Node">Named node to load from.</param>
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
        }


        #endregion



    }
}
