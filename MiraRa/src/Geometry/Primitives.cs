using System;
using System.Drawing;

namespace MiraRa.Primitives
{
    /// <summary>
    /// A solid given directly in 3D (Z across the drawing plane) for the 3D view.
    /// </summary>
    public abstract class esg3DPrimitive : esgGraphic
    {
        protected esg3DPrimitive()
        {
            CanRayTrace = false;
            Snappable = false;
        }

        // 2D outline (X,Y) that Draw fills and strokes.
        protected abstract esgPoint[] Outline();

        public override esgPoint[] BoundingPoints()
        {
            return Outline();
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            esgPoint[] pts = Outline();
            PointF[] view = new PointF[pts.Length];
            for (int i = 0; i < pts.Length; i++) view[i] = Surface.TransWorldToView(pts[i]);
            if (FillStyle != null) dc.FillPolygon(FillStyle, view);
            dc.DrawPolygon(GetDrawLineStyle(Surface), view);
        }
    }

    /// <summary>
    /// A cylinder of Radius around the axis Start-End, built from Slices faces.
    /// </summary>
    public class esg3DCylinder : esg3DPrimitive
    {
        public esgPoint Start;
        public esgPoint End;
        public double Radius;
        public int Slices;

        public esg3DCylinder(esgPoint Start, esgPoint End, double Radius, int Slices)
        {
            this.Start = Start;
            this.End = End;
            this.Radius = Radius;
            this.Slices = Slices;
        }

        // Side view: the axis widened by Radius on both sides.
        protected override esgPoint[] Outline()
        {
            double angle = Start.Angle(End);
            return new esgPoint[] { Start.Project(Radius, angle + 90), End.Project(Radius, angle + 90), End.Project(Radius, angle - 90), Start.Project(Radius, angle - 90) };
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            Start.Move(deltaX, deltaY);
            End.Move(deltaX, deltaY);
            base.Move(deltaX, deltaY, surface);
        }
    }

    /// <summary>
    /// An ellipsoid about Center with full extents Width (X), Height (Y) and Length (Z).
    /// </summary>
    public class esg3DEllipsoid : esg3DPrimitive
    {
        public esgPoint Center3D;
        public double Width;
        public double Height;
        public double Length;

        public esg3DEllipsoid(esgPoint Center, double Width, double Height, double Length)
        {
            Center3D = Center;
            this.Width = Width;
            this.Height = Height;
            this.Length = Length;
        }

        public override esgPoint Center
        {
            get { return Center3D; }
            set { Center3D = value; }
        }

        protected override esgPoint[] Outline()
        {
            esgPoint[] pts = new esgPoint[36];
            for (int i = 0; i < pts.Length; i++)
            {
                double a = 2 * Math.PI * i / pts.Length;
                pts[i] = new esgPoint(Center3D.X + Width / 2 * Math.Cos(a), Center3D.Y + Height / 2 * Math.Sin(a));
            }
            return pts;
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            Center3D.Move(deltaX, deltaY);
            base.Move(deltaX, deltaY, surface);
        }
    }

    /// <summary>
    /// A polygon extruded by its own extrude settings.
    /// </summary>
    public class esg3DPolygon : esg3DPrimitive
    {
        public esgPolygon Polygon;

        public esg3DPolygon(esgPolygon Polygon)
        {
            this.Polygon = Polygon;
        }

        protected override esgPoint[] Outline()
        {
            return Polygon.Points.ToArray();
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            Polygon.Move(deltaX, deltaY, surface);
            base.Move(deltaX, deltaY, surface);
        }
    }
}
