/*
 * Builds 3x3 rotation matrices about X and Y from an Angle, stored row-major in nine doubles, and
 * composes them by multiplication; no method changes a matrix once built, and AsArray returns a
 * copy.
 */
using System;
using SYTAREX.UI.Misc;

namespace ZennoRia.CalBlock
{
	// A 3x3 rotation matrix (row-major), as ZonalCalBlock.Render3DView turns the bracket holes.
	public class Matrix3
	{
		private readonly double[] _m;

		private Matrix3(double[] m) { _m = m; }

		public static Matrix3 RotateX(Angle a)
		{
			double c = Math.Cos(a.ToRadiants()), s = Math.Sin(a.ToRadiants());
			return new Matrix3(new[] { 1, 0, 0, 0, c, -s, 0, s, c });
		}

		public static Matrix3 RotateY(Angle a)
		{
			double c = Math.Cos(a.ToRadiants()), s = Math.Sin(a.ToRadiants());
			return new Matrix3(new[] { c, 0, s, 0, 1, 0, -s, 0, c });
		}

		public static Matrix3 operator *(Matrix3 a, Matrix3 b)
		{
			var m = new double[9];
			for (int r = 0; r < 3; r++)
				for (int c = 0; c < 3; c++)
					for (int k = 0; k < 3; k++)
						m[r * 3 + c] += a._m[r * 3 + k] * b._m[k * 3 + c];
			return new Matrix3(m);
		}

		public double[] AsArray { get { return (double[])_m.Clone(); } }
	}
}
