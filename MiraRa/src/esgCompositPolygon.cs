/*
 * Closed, optionally filled form of the composite polyline. The constructors pass points, lines,
 * polylines or material values to the base, and the static builders turn a rectangle into a closed
 * four-corner outline. The arc helpers append three-point arcs in either direction. Drawing and
 * hit testing both start from ConstructPath: with a FillStyle set, the interior is painted and
 * clickable, and without one only a widened band around the outline is clickable.
 */
using System.Linq;
using System.Drawing;
using SYTAREX;
using System.Windows.Forms;

namespace MiraRa
{
    public class esgCompositPolygon : esgCompositPolyline, IGeometryFill
    {
        public esgCompositPolygon():base()
        {
        }
        public esgCompositPolygon(esgPoint StartPoint):base(StartPoint)
        {
        }
        public esgCompositPolygon(esgLine StartLine):base(StartLine)
        {
        }
        public esgCompositPolygon(double X, double Y)
            : base(X, Y)
        {
        }
        /// <summary>
        /// Runs the parameterless base constructor, then takes its state from the given polyline
        /// through Copy.
        /// </summary>
        public esgCompositPolygon(esgPolyline Polyline)
        {
            Copy(Polyline);           
        }
        public esgCompositPolygon(MaterialInfo Material)
            : base()
        {
            // Only these three material values are kept; the MaterialInfo object itself is not
            // stored.
            _MaterialName = Material.MaterialName;
            _VelocityLong = Material.VelocityLong;
            _VelocityShear = Material.VelocityShear;
        }


        public esgCompositPolygon(Color Color, float Weight, esgPoint[] ThePoints):base(Color,Weight,ThePoints)
        {
        }
        public esgCompositPolygon(esgPoint[] ThePoints) : base(ThePoints)
        {

        }
        public override Brush FillStyle
        {
            get { return _fillStyle; }
            set
            {
                // Invalidate follows every assignment, even of the same brush or of null.
                _fillStyle = value;
                Invalidate();
            }
        }



        public override string GeometryTypeName
        {
            get { return "CompositPolygon"; }
        }
        public override System.Drawing.Bitmap GeometryGlyph
        {
            get { return MiraRa.Properties.Resources.GeometryPolygon; }
        }

        // Closed outline through the rectangle's corners.
        public static esgCompositPolygon FromRectangle(esgRectangle Rect)
        {
            esgCompositPolygon poly = new esgCompositPolygon(new esgPoint[] { Rect.TopLeft, Rect.TopRight, Rect.BottomRight, Rect.BottomLeft });
            poly.ClosePolygon();
            return poly;
        }

        public static esgCompositPolygon FromRectangle(esgRectangle2 Rect)
        {
            // Uses the corners in the order BoundingPoints returns them, then closes the outline
            // as the other overload does.
            esgCompositPolygon poly = new esgCompositPolygon(Rect.BoundingPoints());
            poly.ClosePolygon();
            return poly;
        }

        // Appends the arc as start, arc-typed middle, end (CW: Start to End; CCW: End to Start).
        public void AddArcCW(esgArc3pt Arc)
        {
            AddPoint(Arc.Start, PointTypes.Vertex);
            AddPoint(Arc.CenterArc, PointTypes.Arc);
            AddPoint(Arc.End, PointTypes.Vertex);
        }

        public void AddArcCCW(esgArc3pt Arc)
        {
            AddPoint(Arc.End, PointTypes.Vertex);
            AddPoint(Arc.CenterArc, PointTypes.Arc);
            AddPoint(Arc.Start, PointTypes.Vertex);
        }

        public virtual esgCompositPolygon CloneGeometry()
        {
            // Builds a new polygon from only the colour, weight, point list and Reflective flag,
            // so fill and material values stay at their defaults.
            return new esgCompositPolygon(Color, Weight, Points.ToArray()) { Reflective = this.Reflective };
        }
        public override esgGraphic Clone()
        {
            // Unlike CloneGeometry, this goes through Copy and so carries everything the base Copy
            // carries.
            esgCompositPolygon objNew = new esgCompositPolygon();
            objNew.Copy(this);
            return objNew;
        }
        public void Copy(esgCompositPolygon Source)
        {
            base.Copy(Source);
        }


        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // CloseFigure adds the edge from the last point back to the first to the hit area,
            // even when the point list is not closed.
            AreaPath = ConstructPath(Surface);
            AreaPath.CloseFigure();
            // Without a fill, the path is widened by AreaPen so only a band along the edges is
            // clickable. If Widen throws, the closed, unwidened path is kept.
            if (FillStyle == null)
            {
                try
                {
                    AreaPath.Widen(esgGraphic.AreaPen);
                }
                catch { }
            }
            AreaRegion = new System.Drawing.Region(AreaPath);

        }

        public override int HandleCount
        {
            get
            {
                // One handle fewer than stored points: five points give four handles, and an empty
                // list gives -1.
                return this.Points.Count - 1;
            }
        }

        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            System.Drawing.Drawing2D.GraphicsPath path = ConstructPath(Surface);
            // The highlight is stroked first, so the fill and the normal outline are painted over
            // it.
            if (_Hilighted)
            {
                dc.DrawPath(HilightPen, path);
            }
            if (FillStyle != null)
            {
                dc.FillPath(GetDrawFillStyle(Surface), path);
            }
            dc.DrawPath(GetDrawLineStyle(Surface), path);
        }
    }
}
