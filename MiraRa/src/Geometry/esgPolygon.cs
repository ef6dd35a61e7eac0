/*
 * Treats a polyline's point list as a closed shape for drawing, hit-testing, nearest-point and ray
 * queries, and SVG export. Lines builds the edge list and adds a closing edge back to the first
 * point unless the last point already repeats it. ClosestPointTo and the ray methods walk that
 * list, so a Segment index they report is the edge starting at Points[index]. Draw and the
 * interactive region both start from DrawPath's surface points. The region covers the inside when
 * FillStyle is set and a pen-widened band along the outline otherwise, while ContainsPoint always
 * tests the inside.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using MiraRa.Properties;

namespace MiraRa
{
    /// <summary>
    /// A closed polyline: the last point joins the first (a repeated first point is allowed).
    /// Hit-testing covers the inside when filled, the outline otherwise.
    /// </summary>
    public class esgPolygon : esgPolyline, IGeometryFill, IIsPolygon
    {
        public esgPolygon()
        {
        }

        public esgPolygon(params esgPoint[] ThePoints) : base(ThePoints)
        {
        }

        // A polygon with the points and settings of Polyline.
        public esgPolygon(esgPolyline Polyline)
        {
            Copy(Polyline);
        }

        public esgPolygon(Color Color, float Weight, esgPoint[] ThePoints) : base(Color, Weight, ThePoints)
        {
        }

        public override string GeometryTypeName { get { return "Polygon"; } }

        public override Bitmap GeometryGlyph { get { return Resources.GeometryPolygon; } }

        public override esgGraphic Clone()
        {
            // Built as a new esgPolygon and then filled by Copy, so the clone is itself an
            // esgPolygon.
            esgPolygon clone = new esgPolygon();
            clone.Copy(this);
            return clone;
        }

        public esgPolygon GetPolygon(float StrokeStep = 1F)
        {
            return (esgPolygon)Clone();
        }

        public override bool IsValid()
        {
            // Counts stored points, so a closing point that repeats the first also counts: three
            // points with the last equal to the first pass.
            return Points.Count > 2;
        }

        // The edges, including the closing one.
        public override esgLine[] Lines()
        {
            int n = Points.Count;
            if (n < 2) return new esgLine[0];
            // When the last point equals the first under esgPoint's == operator, no extra edge is
            // added. Example: A,B,C,D gives four edges, the last being D-A through (3+1)%4 = 0.
            // A,B,C,D,A also gives four, and the modulo never wraps.
            bool closed = Points[0] == Points[n - 1];
            int count = closed ? n - 1 : n;
            esgLine[] lines = new esgLine[count];
            for (int i = 0; i < count; i++)
                lines[i] = new esgLine(Points[i], Points[(i + 1) % n], GeometryCategories.None);
            return lines;
        }

        // Closed outline in view coordinates.
        public GraphicsPath ConstructAreaPath(RenderSurface Surface)
        {
            GraphicsPath path = new GraphicsPath();
            // AddPolygon closes the figure itself; with fewer than two points the path is returned
            // empty.
            if (Points.Count > 1) path.AddPolygon(DrawPath(Surface));
            return path;
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            if (Points.Count < 2) return;
            PointF[] pts = DrawPath(Surface);
            // Filling needs at least three surface points, and the highlight pen is drawn before
            // the line style so the ordinary outline lies on top of it.
            if (FillStyle != null && pts.Length > 2) dc.FillPolygon(FillStyle, pts);
            if (_Hilighted) dc.DrawPolygon(HilightPen, pts);
            dc.DrawPolygon(GetDrawLineStyle(Surface), pts);
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = ConstructAreaPath(Surface);
            if (FillStyle == null)
            {
                // Without a fill, the area path is widened by AreaPen so only a band around the
                // outline is hit; an exception from Widen is ignored and the region is still built
                // from AreaPath.
                try { AreaPath.Widen(AreaPen); }
                catch { }
            }
            AreaRegion = new Region(AreaPath);
        }

        // Even-odd ray test against the closed outline.
        public bool IsPointInPolygon(double X, double Y)
        {
            bool inside = false;
            int n = Points.Count;
            // j trails i, starting at the last point, so the last-to-first pair is tested even
            // when no closing point is stored; a stored repeat gives an edge with equal Y values,
            // which never toggles.
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                esgPoint a = Points[i], b = Points[j];
                // Toggles for each edge that spans Y and is crossed right of X; the division is
                // reached only when the ends' Y values differ. Example: square
                // (0,0),(10,0),(10,10),(0,10) and point (5,5): the right edge crosses at x 10,
                // toggling, and the left at x 0 does not, so the point is inside.
                if ((a.Y > Y) != (b.Y > Y) && X < (b.X - a.X) * (Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }

        public override bool ContainsPoint(esgPoint Point)
        {
            return IsPointInPolygon(Point.X, Point.Y);
        }

        public bool IsPointOnPolygonOutline(esgPoint Point, double Tolerance)
        {
            return ClosestPointTo(Point).Distance(Point) <= Tolerance;
        }

        // The point of the outline nearest to Point.
        public esgPoint ClosestPointTo(esgPoint Point)
        {
            // Stays EmptyPoint when Lines returns no edges; on equal distances the earlier edge
            // wins.
            esgPoint best = esgPoint.EmptyPoint;
            double bestDist = double.MaxValue;
            foreach (esgLine edge in Lines())
            {
                esgPoint p = ClosestOnSegment(edge, Point);
                double d = p.Distance(Point);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = p;
                }
            }
            return best;
        }

        private static esgPoint ClosestOnSegment(esgLine edge, esgPoint p)
        {
            double dx = edge.End.X - edge.Start.X, dy = edge.End.Y - edge.Start.Y;
            double len2 = dx * dx + dy * dy;
            // t is p's projection along the edge as a fraction of its length; a zero-length edge
            // gives t = 0 and returns Start. Example: edge (0,0)-(10,0), p (4,3) gives t 0.4 and
            // (4,0); p (-5,2) gives -0.5, clamped to (0,0).
            double t = len2 == 0 ? 0 : ((p.X - edge.Start.X) * dx + (p.Y - edge.Start.Y) * dy) / len2;
            t = Math.Max(0, Math.Min(1, t));
            return new esgPoint(edge.Start.X + t * dx, edge.Start.Y + t * dy);
        }

        /// <summary>
        /// First crossing of the outline by a ray from Point at Angle (degrees); Segment is the
        /// index of the edge hit.
        /// </summary>
        public bool IntersectClosestAlongRay(esgPoint Point, double Angle, out esgPoint Exit, out int Segment)
        {
            double rx = Math.Cos(esgMath.Radians(Angle)), ry = Math.Sin(esgMath.Radians(Angle));
            // The 1e-9 minimum keeps a ray that starts on the outline from reporting its own
            // starting point.
            return IntersectRay(Point, rx, ry, 1e-9, out Exit, out Segment);
        }

        private bool IntersectRay(esgPoint Point, double rx, double ry, double minT, out esgPoint Exit, out int Segment)
        {
            Exit = esgPoint.EmptyPoint;
            Segment = -1;
            double bestT = double.MaxValue;
            esgLine[] edges = Lines();
            for (int i = 0; i < edges.Length; i++)
            {
                double ex = edges[i].End.X - edges[i].Start.X, ey = edges[i].End.Y - edges[i].Start.Y;
                // Solves Point + t·r = Start + u·e by 2D cross products; den 0 means parallel, so
                // the edge is skipped. Example: Point (5,5), r (1,0), edge (10,0)-(10,10): den 10,
                // t 5, u 0.5, exit (10,5).
                double den = rx * ey - ry * ex;
                if (den == 0) continue;
                double qx = edges[i].Start.X - Point.X, qy = edges[i].Start.Y - Point.Y;
                double t = (qx * ey - qy * ex) / den;
                double u = (qx * ry - qy * rx) / den;
                if (t > minT && u >= 0 && u <= 1 && t < bestT)
                {
                    bestT = t;
                    Segment = i;
                    Exit = new esgPoint(Point.X + t * rx, Point.Y + t * ry);
                }
            }
            return Segment >= 0;
        }

        /// <summary>
        /// Moves Line along itself so that its middle sits where its direction (from Start)
        /// leaves the outline; the line is left as it was when it never crosses.
        /// </summary>
        public void StraddlePolygon(esgLine Line)
        {
            double len = Line.Length;
            if (len == 0) return;
            // The zero-length return above keeps this division safe; dividing by the length makes
            // t a distance.
            double rx = (Line.End.X - Line.Start.X) / len, ry = (Line.End.Y - Line.Start.Y) / len;
            esgPoint exit;
            int seg;
            if (!IntersectRay(Line.Start, rx, ry, 1e-9, out exit, out seg)) return;
            esgPoint mid = Line.Center;
            // Example: Start (2,5), End (6,5) in the square 0 to 10: exit (10,5), center (4,5), so
            // the line moves by (6,0) to (8,5)-(12,5).
            Line.Move(exit.X - mid.X, exit.Y - mid.Y);
        }

        public override XmlElement SVGElement(XmlDocument doc)
        {
            XmlElement elem = doc.CreateElement("polygon");
            SVGNodeSave(elem);
            return elem;
        }
    }
}
