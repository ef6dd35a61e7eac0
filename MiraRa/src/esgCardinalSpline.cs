/*
 * Holds a list of typed points and draws them as a smooth GDI+ cardinal curve through their view
 * positions. Length and CompositeSegments read the same points instead as a chain of straight
 * lines and three-point arcs, where an Arc-typed point marks the middle of an arc. Move and the
 * scale methods rewrite the point list in place; Invert copies it into a new polyline. XML saving
 * adds a marker attribute on top of the base polyline data.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgCardinalSpline : esgCompositPolyline
    {
        public esgCardinalSpline() : base()
        {
            CanRayTrace = false;
        }
        public esgCardinalSpline(System.Drawing.Color Color, float Weight, esgPoint[] ThePoints)
          : base()
        {
            this.Color = Color;
            this.Weight = Weight;
            VerifyPoints(ref ThePoints);
            this.Points.AddRange(ThePoints);
            CanRayTrace = false;
        }
        //- Geometry Interface -------------------------------------------------
        public override string GeometryTypeName
        {
            get { return "CardinalPolyline"; }
        }
        public int NumSegments
        {
            get
            {
                // Starts at -1 so it counts the gaps between Vertex points: three vertices give 2
                // and no vertices give -1. Arc points are not counted.
                int intValue = -1;
                foreach (esgPoint ptVertex in Points)
                    if (ptVertex.PointType == PointTypes.Vertex)
                        intValue++;
                return intValue;
            }
        }

        public double Length
        {
            get
            {
                double dblValue = 0;
                // Sums arc lengths and line lengths over CompositeSegments, so the value follows
                // the line-and-arc reading, not the drawn curve.
                foreach (esgGraphic geoSeg in CompositeSegments)
                    if (geoSeg is esgArc3pt)
                        dblValue += ((esgArc3pt)geoSeg).ArcLength;
                    else if(geoSeg is esgLine)
                        dblValue +=((esgLine)geoSeg).Length;
                return dblValue;

            }
        }
        //- Geometry Methods ---------------------------------------------------
        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            System.Drawing.Pen drawPen = new System.Drawing.Pen(this.Color, this.Weight);            

            System.Drawing.PointF[] Pts = Surface.TransWorldToView(Points);            
            // DrawCurve needs at least two points; with fewer, nothing is drawn.
            if (Pts.Length > 1)
                dc.DrawCurve(drawPen, Pts);            
        }
        public virtual esgCardinalSpline CloneGeometry()
        {
            // Rebuilds from an array of the current points and clears Reflective on the result.
            return new esgCardinalSpline(Color,Weight,Points.ToArray()) { Reflective = false};
        }
        public override esgGraphic Clone()
        {
            esgCardinalSpline geoClone = new esgCardinalSpline();
            geoClone.Copy(this);
            return geoClone;
        }
        public void Copy(esgCardinalSpline Source)
        {
            base.Copy(Source);
        }      
        public void AddPoint(esgPoint ThePoint, PointTypes PointType)
        {

            // A call with exactly two arguments binds to this overload rather than the one with
            // the optional Force flag.
            ThePoint.PointType = PointType;
            AddPoint(ThePoint);
        }
        
        public void AddPoint(esgPoint ThePoint, PointTypes PointType, bool Force = true)
        {
            ThePoint.PointType = PointType;
            AddPoint(ThePoint, Force);
        }

        public void AddPoint(double X, double Y, PointTypes PointType = PointTypes.Vertex)
        {
            AddPoint(new esgPoint(X, Y, PointType));
           
        }

        public void AddRelativePoint(double Distance, float Angle, PointTypes PointType = PointTypes.Vertex)
        {
            // The point is added with the given PointType.
            base.AddRelativePoint(Distance, Angle, PointType);            
        }

        public List<esgGraphic> CompositeSegments
        {
            get
            {
               List<esgGraphic> list = new List<esgGraphic>();
               for (int i = 0; i < Points.Count - 1;i++ )
               {
                   // An Arc point after point i makes one arc from i through i+1 to i+2. The extra
                   // i++ makes the next segment start at i+2, so V,A,V,V gives an arc and then a
                   // line.
                   if (Points[i+1].PointType == PointTypes.Arc && i + 2 < Points.Count)
                   {
                       // An Arc point in the last position has no point after it, so it is joined
                       // by a line instead and Points[i + 2] is in range here.
                       list.Add(new esgArc3pt(Points[i], Points[i + 2], Points[i + 1]));
                       i++;
                   }
                   else
                       list.Add(new esgLine(Points[i], Points[i + 1]));

               }
               return list;
            }
        }
        public override void Move(double deltaX, double deltaY, RenderSurface surface)
        {

            for (int i = 0; i < Points.Count; i++)
            {
                esgPoint ThePoint = Points[i];
                ThePoint.X = ThePoint.X + deltaX;
                ThePoint.Y = ThePoint.Y + deltaY;
                // Each point is read, shifted and stored back at its index; the drawing is
                // invalidated once all are moved.
                Points[i] = ThePoint;
            }
            Invalidate();
            
        }
        public override bool IsValid()
        {
            // A spline needs at least two points.
            return (Points != null && Points.Count > 1);
        }

        /// <summary>
        /// Scales about the origin and, unlike Move, does not call Invalidate.
        /// </summary>
        public void Scale(double X, double Y)
        {
            for (int i = 0; i < Points.Count; i++)
            {
                esgPoint pt = Points[i];
                pt.X = pt.X * X;
                pt.Y = pt.Y * Y;
                Points[i] = pt;
            }
        }

        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            
            for (int i = 0; i < Points.Count; i++)
            {
                esgPoint ThePoint = Points[i];
                ThePoint.Scale(RefPoint, ScaleX, ScaleY);
                Points[i] = ThePoint;
            }
        }
        public esgPolyline Invert()
        {
            esgPolyline geo = new esgPolyline();
            for (int i = Points.Count - 1; i >= 0;i-- )            
                geo.Points.Add(new esgPoint(Points[i].X, Points[i].Y, PointTypes.Vertex));
            return geo;

        }
        public override string  ToString()
        {
        	StringBuilder sb = new StringBuilder("{");
            for (int i = 0; i < Points.Count;i++ )
            {
                if (i > 0)
                    sb.Append("  ");
                // Produces "{x,y  x,y}", with two spaces between points.
                sb.Append(Points[i].X + "," + Points[i].Y);
            }
            sb.Append("}");
            return sb.ToString();
        }
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            // Marks the node as a cardinal spline; loading reads nothing extra.
            Node.AddAttribute("CardinalSpline", true);
        }
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
        }
    }
}
