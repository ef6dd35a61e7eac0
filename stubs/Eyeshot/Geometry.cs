// A stand-in for the 3D control library, written from this project's calls: the geometry types.
using System;

namespace devDept.Geometry
{
    public class Point3D
    {
        public double X, Y, Z;

        public Point3D(double x, double y) : this(x, y, 0) { }
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double DistanceTo(Point3D p)
        {
            return Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y) + (p.Z - Z) * (p.Z - Z));
        }
    }

    public class Vector3D
    {
        public double X, Y, Z;

        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        internal static Vector3D Cross(Vector3D a, Vector3D b)
        {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        internal double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }

        internal Vector3D Unit { get { double l = Length; return new Vector3D(X / l, Y / l, Z / l); } }
    }

    public class Point2D
    {
        public double X, Y;

        public Point2D(double x, double y) { X = x; Y = y; }
    }

    public class Segment2D
    {
        public Point2D P0, P1;

        public Segment2D(Point2D p0, Point2D p1) { P0 = p0; P1 = p1; }
    }

    public class Segment3D
    {
        public Point3D P0, P1;

        public Segment3D(Point3D p0, Point3D p1) { P0 = p0; P1 = p1; }
    }

    public class Quaternion
    {
        public Quaternion(double x, double y, double z, double w) { }
    }

    /// <summary>A plane through Origin spanned by AxisX and AxisY.</summary>
    public class Plane
    {
        public Point3D Origin;
        public Vector3D AxisX, AxisY;

        /// <summary>The plane whose X axis is the world Z and whose Y axis is the world X.</summary>
        public static Plane ZX { get { return new Plane(new Point3D(0, 0, 0), new Vector3D(0, 0, 1), new Vector3D(1, 0, 0)); } }

        internal Plane(Point3D origin, Vector3D axisX, Vector3D axisY) { Origin = origin; AxisX = axisX; AxisY = axisY; }

        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = origin;
            Vector3D n = normal.Unit;
            // Any axis perpendicular to the normal; world X where it can be.
            Vector3D seed = Math.Abs(n.X) < 0.9 ? new Vector3D(1, 0, 0) : new Vector3D(0, 1, 0);
            AxisY = Vector3D.Cross(n, seed).Unit;
            AxisX = Vector3D.Cross(AxisY, n);
        }

        internal Point3D PointAt(double u, double v)
        {
            return new Point3D(Origin.X + u * AxisX.X + v * AxisY.X, Origin.Y + u * AxisX.Y + v * AxisY.Y, Origin.Z + u * AxisX.Z + v * AxisY.Z);
        }
    }

    /// <summary>A 4x4 affine transformation. Translation and Rotation replace the whole matrix.</summary>
    public class Transformation
    {
        internal double[,] M = new double[4, 4];

        public Transformation() { Identity(); }

        /// <summary>A row-major 4x4 (16 values) or 3x3 linear (9 values) matrix.</summary>
        public Transformation(double[] matrix)
        {
            Identity();
            int n = matrix.Length == 9 ? 3 : 4;
            for (int r = 0; r < n; r++)
                for (int c = 0; c < n; c++)
                    M[r, c] = matrix[r * n + c];
        }

        void Identity()
        {
            Array.Clear(M, 0, 16);
            for (int i = 0; i < 4; i++) M[i, i] = 1;
        }

        public void Translation(double x, double y, double z)
        {
            Identity();
            M[0, 3] = x; M[1, 3] = y; M[2, 3] = z;
        }

        /// <summary>Rotation by angle (radians) about an axis through the origin (Rodrigues).</summary>
        public void Rotation(double angle, Vector3D axis)
        {
            Identity();
            Vector3D u = axis.Unit;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            M[0, 0] = t * u.X * u.X + c; M[0, 1] = t * u.X * u.Y - s * u.Z; M[0, 2] = t * u.X * u.Z + s * u.Y;
            M[1, 0] = t * u.X * u.Y + s * u.Z; M[1, 1] = t * u.Y * u.Y + c; M[1, 2] = t * u.Y * u.Z - s * u.X;
            M[2, 0] = t * u.X * u.Z - s * u.Y; M[2, 1] = t * u.Y * u.Z + s * u.X; M[2, 2] = t * u.Z * u.Z + c;
        }

        internal void Apply(Point3D p)
        {
            double x = M[0, 0] * p.X + M[0, 1] * p.Y + M[0, 2] * p.Z + M[0, 3];
            double y = M[1, 0] * p.X + M[1, 1] * p.Y + M[1, 2] * p.Z + M[1, 3];
            double z = M[2, 0] * p.X + M[2, 1] * p.Y + M[2, 2] * p.Z + M[2, 3];
            p.X = x; p.Y = y; p.Z = z;
        }
    }
}
