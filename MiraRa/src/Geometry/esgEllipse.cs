/*
 * An axis-aligned ellipse stored as the rectangle it is inscribed in. It reuses the rectangle's
 * Start, End, Center, Width and Height for all its geometry, with radii of half the width and half
 * the height. It draws and hit-tests through GDI+ ellipses and approximates its outline as chords.
 * Line intersection and the on-outline test work in a space where the ellipse becomes the unit
 * circle. DxfExport writes a DXF ELLIPSE entity and SVGElement an SVG ellipse element.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml;
using MiraRa.Properties;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// An axis-aligned ellipse inscribed in the rectangle from Start to End.
    /// </summary>
    public class esgEllipse : esgRectangle
    {
        public esgEllipse() : base()
        {
        }

        public esgEllipse(double StartX, double StartY, double EndX, double EndY) : base(StartX, StartY, EndX, EndY)
        {
        }

        // A circle of the given radius about Center.
        public esgEllipse(esgPoint Center, double Radius)
            : base(Center.X - Radius, Center.Y + Radius, Center.X + Radius, Center.Y - Radius)
        {
        }

        public override string GeometryTypeName { get { return "Ellipse"; } }

        public override Bitmap GeometryGlyph { get { return Resources.GeometryEllipse; } }

        public override esgGraphic Clone()
        {
            // A new esgEllipse is built so the clone keeps this type; Copy then takes over the
            // style, acoustic and 3D settings.
            esgEllipse clone = new esgEllipse();
            clone.Copy(this);
            return clone;
        }

        public void ConstructEllipse(esgPoint Start, esgPoint End)
        {
            this.Start = Start;
            this.End = End;
            // SetUpABC is rerun after the corners change, as Transform does for lines, and
            // Invalidate drops the cached hit region.
            SetUpABC();
            Invalidate();
        }

        private double RadiusX { get { return Width / 2.0; } }
        private double RadiusY { get { return Height / 2.0; } }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            RectangleF rect = ViewRectangle(Surface);
            // The highlight is drawn first, so the fill and the outline paint over it and leave a
            // gold band around the shape.
            if (_Hilighted) dc.DrawEllipse(HilightPen, rect);
            if (FillStyle != null) dc.FillEllipse(FillStyle, rect);
            dc.DrawEllipse(GetDrawLineStyle(Surface), rect);
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = new GraphicsPath();
            AreaPath.AddEllipse(ViewRectangle(Surface));
            // An unfilled ellipse is picked only near its outline, so the path is widened to the
            // AreaPen band. If Widen throws, the thin path is kept, and PointInInteractiveRegion
            // still tests its outline with AreaPen.
            if (FillStyle == null)
            {
                try { AreaPath.Widen(AreaPen); }
                catch { }
            }
            AreaRegion = new Region(AreaPath);
        }

        // The outline as 72 chords.
        public override esgLine[] Lines()
        {
            // 72 chords of 5 degrees each. prev starts on the +X axis and the loop runs i = 1 to
            // n, so the last chord ends where the first began.
            const int n = 72;
            esgPoint c = Center;
            esgLine[] lines = new esgLine[n];
            esgPoint prev = new esgPoint(c.X + RadiusX, c.Y);
            for (int i = 1; i <= n; i++)
            {
                double a = 2 * Math.PI * i / n;
                esgPoint next = new esgPoint(c.X + RadiusX * Math.Cos(a), c.Y + RadiusY * Math.Sin(a));
                lines[i - 1] = new esgLine(prev, next, GeometryCategories.None);
                prev = next;
            }
            return lines;
        }

        /// <summary>
        /// Where the infinite line through TheLine crosses the ellipse; false when it misses.
        /// Point1 is nearer TheLine.Start.
        /// </summary>
        public bool Intersect(esgLine TheLine, ref esgPoint Point1, ref esgPoint Point2)
        {
            double a = RadiusX, b = RadiusY;
            if (a == 0 || b == 0) return false;
            esgPoint c = Center;
            // The line is mapped so the ellipse becomes the unit circle, and |P + tD|^2 = 1 is
            // solved as a quadratic in t. Example: centre (0,0), a 2, b 1, line (-4,0)-(4,0) gives
            // x0 -2, dx 4, qa 16, qb -16, qc 3 and disc 64. Then t is 0.25 and 0.75, which gives
            // the points (-2,0) and (2,0).
            double x0 = (TheLine.Start.X - c.X) / a, y0 = (TheLine.Start.Y - c.Y) / b;
            double dx = (TheLine.End.X - TheLine.Start.X) / a, dy = (TheLine.End.Y - TheLine.Start.Y) / b;
            double qa = dx * dx + dy * dy, qb = 2 * (x0 * dx + y0 * dy), qc = x0 * x0 + y0 * y0 - 1;
            double disc = qb * qb - 4 * qa * qc;
            // qa is 0 when Start equals End. A tangent line gives disc 0 and two equal points.
            if (qa == 0 || disc < 0) return false;
            double s = Math.Sqrt(disc);
            // qa is positive, so t1 <= t2. t may fall outside 0..1 when the crossing lies beyond
            // the segment's ends.
            double t1 = (-qb - s) / (2 * qa), t2 = (-qb + s) / (2 * qa);
            Point1 = new esgPoint(TheLine.Start.X + t1 * (TheLine.End.X - TheLine.Start.X), TheLine.Start.Y + t1 * (TheLine.End.Y - TheLine.Start.Y));
            Point2 = new esgPoint(TheLine.Start.X + t2 * (TheLine.End.X - TheLine.Start.X), TheLine.Start.Y + t2 * (TheLine.End.Y - TheLine.Start.Y));
            return true;
        }

        // The point lies on the outline within Tolerance.
        public override bool OnSegment(ref esgPoint ThePoint, double Tolerance = 0.1f)
        {
            double a = RadiusX, b = RadiusY;
            esgPoint c = Center;
            // The point is scaled along the ray from the centre onto the outline, and its distance
            // to that outline point is compared with Tolerance. Example: circle of radius 10 at
            // the origin and point (11,0) give r 1.1, outline point (10,0) and distance 1. At the
            // centre, r is 0 and the test returns false.
            double u = (ThePoint.X - c.X) / a, v = (ThePoint.Y - c.Y) / b;
            double r = Math.Sqrt(u * u + v * v);
            if (r == 0 || double.IsNaN(r)) return false;
            esgPoint onOutline = new esgPoint(c.X + (ThePoint.X - c.X) / r, c.Y + (ThePoint.Y - c.Y) / r);
            return onOutline.Distance(ThePoint) <= Tolerance;
        }

        // Tangent segment through Intersect, reaching the larger radius either way.
        public esgLine AngleCord(esgPoint Intersect)
        {
            esgPoint c = Center;
            // The gradient of (x/a)^2 + (y/b)^2 at the point gives the normal direction, and the
            // segment runs at 90 degrees either side of it. Example: a circle of radius 5 and
            // point (5,0) give normal angle 0 and a segment 10 long.
            double nx = (Intersect.X - c.X) / (RadiusX * RadiusX), ny = (Intersect.Y - c.Y) / (RadiusY * RadiusY);
            double normal = esgMath.Degrees(Math.Atan2(ny, nx));
            double reach = Math.Max(RadiusX, RadiusY);
            return new esgLine(Intersect.Project(reach, normal + 90), Intersect.Project(reach, normal - 90), GeometryCategories.None);
        }

        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // Any esgEllipse subclass passes here, but the base test still requires exactly the
            // same runtime type.
            if (!(Compare is esgEllipse)) return false;
            return base.IsGeometryDuplicate(Compare);
        }

        public override void DxfExport(StringBuilder Buffer)
        {
            // ELLIPSE: centre (10/20), major axis end relative to the centre (11/21), minor/major
            // ratio (40) and a full turn (41/42).
            bool wide = RadiusX >= RadiusY;
            // The DXF major axis is the longer radius; a circle counts as wide and is written
            // along X.
            double major = wide ? RadiusX : RadiusY, minor = wide ? RadiusY : RadiusX;
            Buffer.AppendLine("0");
            Buffer.AppendLine("ELLIPSE");
            Buffer.AppendLine(DXF.DatabaseHandle());
            // Group 8 names the layer, so the shape goes on layer "0".
            Buffer.AppendLine("8");
            Buffer.AppendLine("0");
            Buffer.AppendLine(DXF.ExportPoint(0, Center));
            Buffer.AppendLine(DXF.ExportPoint(1, wide ? new esgPoint(major, 0) : new esgPoint(0, major)));
            Buffer.AppendLine("40");
            // A zero-size ellipse writes ratio 1 instead of dividing 0 by 0.
            Buffer.AppendLine((major == 0 ? 1 : minor / major).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Buffer.AppendLine("41");
            Buffer.AppendLine("0");
            Buffer.AppendLine("42");
            Buffer.AppendLine((2 * Math.PI).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public override XmlElement SVGElement(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("ellipse");
            SVGNodeSave(node);
            return node;
        }

        public override void SVGNodeSave(XmlElement node)
        {
            esgPoint c = Center;
            node.AddAttribute("cx", c.X);
            node.AddAttribute("cy", c.Y);
            // SVG takes radii rather than the full width and height.
            node.AddAttribute("rx", RadiusX);
            node.AddAttribute("ry", RadiusY);
            SVGStyle(node);
        }
    }
}
