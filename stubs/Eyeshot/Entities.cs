// A stand-in for the 3D control library, written from this project's calls: the entities
// (curves and meshes). Curves and the mesh builders compute real coordinates, so a scene can be
// read back; nothing here draws.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public interface ICurve { }

    public abstract class Entity
    {
        public Color Color { get; set; }
        public float LineWeight { get; set; }
        public int LayerIndex { get; set; }
        public Point3D[] Vertices { get; protected set; }

        public virtual void TransformBy(Transformation transform)
        {
            if (Vertices != null) foreach (Point3D p in Vertices) transform.Apply(p);
        }

        public void Translate(double x, double y, double z)
        {
            Transformation t = new Transformation();
            t.Translation(x, y, z);
            TransformBy(t);
        }

        public void Translate(Vector3D v) { Translate(v.X, v.Y, v.Z); }

        /// <summary>Rotates by angle (radians) about the axis running from first to second.</summary>
        public void Rotate(double angle, Point3D first, Point3D second)
        {
            Point3D o = new Point3D(first.X, first.Y, first.Z);
            Translate(-o.X, -o.Y, -o.Z);
            Transformation t = new Transformation();
            t.Rotation(angle, new Vector3D(second.X - o.X, second.Y - o.Y, second.Z - o.Z));
            TransformBy(t);
            Translate(o.X, o.Y, o.Z);
        }

        public void Scale(double x, double y, double z)
        {
            TransformBy(new Transformation(new double[] { x, 0, 0, 0, y, 0, 0, 0, z }));
        }

        public virtual void Regen(double tolerance) { }

        protected virtual void DrawHiddenLines(DrawParams data) { }

        protected virtual void DrawHiddenLinesFast(DrawParams data) { }

        /// <summary>Points along the entity, at most tolerance away from a curved path.</summary>
        internal virtual Point3D[] Points(double tolerance) { return Vertices ?? new Point3D[0]; }

        internal static Point3D Copy(Point3D p) { return new Point3D(p.X, p.Y, p.Z); }

        /// <summary>Segments for a sweep of angle (radians) on the radius within the tolerance.</summary>
        internal static int Segments(double radius, double angle, double tolerance)
        {
            double step = tolerance < radius ? 2 * Math.Acos(1 - tolerance / radius) : Math.PI / 4;
            return Math.Max(1, Math.Min(360, (int)Math.Ceiling(Math.Abs(angle) / step)));
        }
    }

    public class Line : Entity, ICurve
    {
        public Point3D StartPoint { get { return Vertices[0]; } }
        public Point3D EndPoint { get { return Vertices[1]; } }

        public Line(double x1, double y1, double x2, double y2) : this(x1, y1, 0, x2, y2, 0) { }

        public Line(Plane sketchPlane, double x1, double y1, double x2, double y2)
            : this(sketchPlane.PointAt(x1, y1), sketchPlane.PointAt(x2, y2)) { }

        public Line(Plane sketchPlane, Point2D startPoint, Point2D endPoint)
            : this(sketchPlane, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y) { }

        public Line(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            Vertices = new[] { new Point3D(x1, y1, z1), new Point3D(x2, y2, z2) };
        }

        public Line(Point3D start, Point3D end) { Vertices = new[] { Copy(start), Copy(end) }; }

        public Line(Segment2D seg) : this(seg.P0.X, seg.P0.Y, seg.P1.X, seg.P1.Y) { }

        public Line(Segment3D seg) : this(seg.P0, seg.P1) { }

        protected Line(Line another) : this(another.StartPoint, another.EndPoint)
        {
            Color = another.Color;
            LineWeight = another.LineWeight;
            LayerIndex = another.LayerIndex;
        }

        protected Line(SerializationInfo info, StreamingContext context) : this(0, 0, 0, 0, 0, 0) { }
    }

    /// <summary>A circular arc from start to end about center, the short way round.</summary>
    public class Arc : Entity, ICurve
    {
        Point3D _center, _start, _end;

        public Point3D StartPoint { get { return _start; } }
        public Point3D EndPoint { get { return _end; } }
        public Point3D MidPoint { get { return PointAt(0.5); } }

        public Arc(Point3D center, Point3D start, Point3D end)
        {
            _center = Copy(center); _start = Copy(start); _end = Copy(end);
        }

        public override void TransformBy(Transformation transform)
        {
            transform.Apply(_center); transform.Apply(_start); transform.Apply(_end);
        }

        double Radius { get { return _center.DistanceTo(_start); } }

        /// <summary>The sweep angle (radians), with u towards the start and w towards the end in the arc's plane.</summary>
        double Sweep(out Vector3D u, out Vector3D w)
        {
            Vector3D a = new Vector3D(_start.X - _center.X, _start.Y - _center.Y, _start.Z - _center.Z);
            Vector3D b = new Vector3D(_end.X - _center.X, _end.Y - _center.Y, _end.Z - _center.Z);
            u = a.Unit;
            Vector3D n = Vector3D.Cross(a, b);
            // A half circle has no plane of its own; it is taken to lie across the scene's Y axis.
            n = n.Length < 1e-12 * a.Length * b.Length ? new Vector3D(0, 1, 0) : n.Unit;
            w = Vector3D.Cross(n, u);
            double cos = (a.X * b.X + a.Y * b.Y + a.Z * b.Z) / (a.Length * b.Length);
            return Math.Acos(Math.Max(-1, Math.Min(1, cos)));
        }

        Point3D PointAt(double fraction)
        {
            Vector3D u, w;
            double angle = Sweep(out u, out w) * fraction, r = Radius;
            double c = Math.Cos(angle) * r, s = Math.Sin(angle) * r;
            return new Point3D(_center.X + c * u.X + s * w.X, _center.Y + c * u.Y + s * w.Y, _center.Z + c * u.Z + s * w.Z);
        }

        internal override Point3D[] Points(double tolerance)
        {
            Vector3D u, w;
            int n = Segments(Radius, Sweep(out u, out w), tolerance);
            return Enumerable.Range(0, n + 1).Select(i => i == 0 ? Copy(_start) : i == n ? Copy(_end) : PointAt((double)i / n)).ToArray();
        }
    }

    public class Circle : Entity, ICurve
    {
        public Point3D Center { get; set; }
        public double Radius { get; set; }
    }

    public class Ellipse : Entity, ICurve
    {
        Plane _plane;
        double _radiusX, _radiusY;

        /// <summary>radiusX runs along the plane's X axis and radiusY along its Y axis.</summary>
        public Ellipse(Plane plane, Point3D center, double radiusX, double radiusY)
        {
            _plane = new Plane(center, plane.AxisX, plane.AxisY);
            _radiusX = radiusX; _radiusY = radiusY;
        }

        public override void TransformBy(Transformation transform)
        {
            Point3D o = _plane.Origin, x = _plane.PointAt(1, 0), y = _plane.PointAt(0, 1);
            transform.Apply(o); transform.Apply(x); transform.Apply(y);
            _plane = new Plane(o, new Vector3D(x.X - o.X, x.Y - o.Y, x.Z - o.Z), new Vector3D(y.X - o.X, y.Y - o.Y, y.Z - o.Z));
        }

        internal override Point3D[] Points(double tolerance)
        {
            int n = Segments(Math.Max(_radiusX, _radiusY), 2 * Math.PI, tolerance);
            return Enumerable.Range(0, n + 1).Select(i => _plane.PointAt(_radiusX * Math.Cos(2 * Math.PI * i / n), _radiusY * Math.Sin(2 * Math.PI * i / n))).ToArray();
        }
    }

    public class EllipticalArc : Entity, ICurve { }

    public class CompositeCurve : Entity, ICurve
    {
        public List<ICurve> CurveList { get; private set; }

        public CompositeCurve(params ICurve[] curves) { CurveList = new List<ICurve>(curves); }

        public override void TransformBy(Transformation transform)
        {
            foreach (ICurve c in CurveList) ((Entity)c).TransformBy(transform);
        }

        internal override Point3D[] Points(double tolerance)
        {
            List<Point3D> pts = new List<Point3D>();
            foreach (ICurve c in CurveList)
                foreach (Point3D p in ((Entity)c).Points(tolerance))
                    // A part that starts where the last one ended does not repeat the joint.
                    if (pts.Count == 0 || pts[pts.Count - 1].DistanceTo(p) > 1e-9) pts.Add(p);
            return pts.ToArray();
        }
    }

    public class LinearPath : Entity, ICurve
    {
        public LinearPath(IList<Point3D> points) { Vertices = points.Select(Copy).ToArray(); }

        internal override Point3D[] Points(double tolerance) { return Vertices.Select(Copy).ToArray(); }
    }

    public class LinearDim : Entity { }

    public class DiametricDim : Entity { }

    public class BlockReference : Entity { }

    /// <summary>A mesh kept as its vertices: rows of profile points, one row per step along the path.</summary>
    public class Mesh : Entity
    {
        public enum natureType { SmoothPlain, PlainWithSharpEdges }

        Mesh(IEnumerable<Point3D> points) { Vertices = points.ToArray(); }

        /// <summary>The section moved along the rail: one copy of the section per rail point.</summary>
        public static Mesh Sweep(ICurve rail, ICurve section, double tolerance, bool closed, natureType nature)
        {
            Point3D[] path = ((Entity)rail).Points(tolerance), profile = ((Entity)section).Points(tolerance);
            Point3D r0 = path[0];
            return new Mesh(path.SelectMany(r => profile.Select(p => new Point3D(p.X + r.X - r0.X, p.Y + r.Y - r0.Y, p.Z + r.Z - r0.Z))));
        }

        /// <summary>The section turned about the axis through origin, from startAngle over sweepAngle (radians) in slices steps.</summary>
        public static Mesh Revolve(ICurve section, double tolerance, double startAngle, double sweepAngle, Vector3D axis, Point3D origin, int slices, bool capped, natureType nature)
        {
            Point3D[] profile = ((Entity)section).Points(tolerance);
            List<Point3D> pts = new List<Point3D>();
            Transformation t = new Transformation();
            for (int i = 0; i <= slices; i++)
            {
                t.Rotation(startAngle + sweepAngle * i / slices, axis);
                foreach (Point3D p in profile)
                {
                    Point3D q = new Point3D(p.X - origin.X, p.Y - origin.Y, p.Z - origin.Z);
                    t.Apply(q);
                    pts.Add(new Point3D(q.X + origin.X, q.Y + origin.Y, q.Z + origin.Z));
                }
            }
            return new Mesh(pts);
        }

        /// <summary>Two rings of slices points about the axis from bottom to top.</summary>
        public static Mesh CreateCylinder(double radius, Point3D bottom, Point3D top, int slices, natureType nature)
        {
            Plane ring = new Plane(bottom, new Vector3D(top.X - bottom.X, top.Y - bottom.Y, top.Z - bottom.Z));
            List<Point3D> pts = new List<Point3D>();
            foreach (Point3D end in new[] { bottom, top })
                for (int i = 0; i < slices; i++)
                {
                    Point3D p = ring.PointAt(radius * Math.Cos(2 * Math.PI * i / slices), radius * Math.Sin(2 * Math.PI * i / slices));
                    pts.Add(new Point3D(p.X + end.X - bottom.X, p.Y + end.Y - bottom.Y, p.Z + end.Z - bottom.Z));
                }
            return new Mesh(pts);
        }

        /// <summary>A sphere about the origin, stacks rows from pole to pole of slices points each.</summary>
        public static Mesh CreateSphere(double radius, int slices, int stacks)
        {
            List<Point3D> pts = new List<Point3D>();
            for (int i = 0; i <= stacks; i++)
                for (int j = 0; j < slices; j++)
                {
                    double phi = Math.PI * i / stacks, theta = 2 * Math.PI * j / slices;
                    pts.Add(new Point3D(radius * Math.Sin(phi) * Math.Cos(theta), radius * Math.Sin(phi) * Math.Sin(theta), radius * Math.Cos(phi)));
                }
            return new Mesh(pts);
        }
    }
}
