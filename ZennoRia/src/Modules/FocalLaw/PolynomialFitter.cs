/*
 * Fits a third-order polynomial to a list of points by ordinary least squares and evaluates it.
 * The constructor that takes points passes them to BuildCoefficients, which builds and inverts the
 * 4x4 normal-equation matrix and multiplies the inverse by the vector of y-weighted power sums.
 * The resulting coefficients are stored and read by CalcPoint. The fit is always cubic, whatever
 * degree is passed in.
 */
using System.Collections.Generic;

using MiraRa;
using MiraRa.Utilities;

namespace ZennoRia.Modules.FocalLaw
{
    public class PolynomialFitter
    {
        #region _Fields..

        /// <summary>
        /// Coefficients a0..a3 in ascending power order, set only by the constructor that takes
        /// points.
        /// </summary>
        private double[] _coefficients;
        private List<PointD> _points;
        private int _degree;

        private static double[] c3;
        private static double[] c9;

        #endregion

        private void Test()
        {
            var lsx = new List<LeastSquaresX>();
            int step = 10;

            System.Console.WriteLine();
            foreach (var item in _points)
            {
                System.Console.WriteLine(item.X + " " + item.Y);
            }

            for (int i = 0; i < step; i++)
            {
                lsx.Add(new LeastSquaresX(_points, i));
            }

            List<double> mselist = new List<double>();
            for (int i = 0; i < lsx.Count - 1; i++)
            {
                mselist.Add(lsx[i].MSE() - lsx[i + 1].MSE());
            }

            var mseArr = mselist.ToArray();

            int a = 3;
        }

        public PolynomialFitter(List<PointD> points, int degree)
        {
            this._points = points;
            this._degree = degree;

            this._coefficients = BuildCoefficients(points);
        }



        /// <summary>
        /// Needs at least four distinct X values, or the matrix of power sums is singular.
        /// </summary>
        private static double[] BuildCoefficients(List<PointD> points)
        {
            var vx = new double[points.Count];
            var vy = new double[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                vx[i] = points[i].X;
                vy[i] = points[i].Y;
            }

            // For 3 degree
            double n = vx.Length;
            double sumx = 0;
            double sumx2 = 0;
            double sumx3 = 0;
            double sumx4 = 0;
            double sumx5 = 0;
            double sumx6 = 0;

            // Entry (i, j) of the cubic normal matrix is the sum of x^(i+j) with i and j in 0..3,
            // so powers up to six are needed.
            for (int i = 0; i < vx.Length; i++)
            {
                sumx += vx[i];
                sumx2 += System.Math.Pow(vx[i], 2);
                sumx3 += System.Math.Pow(vx[i], 3);
                sumx4 += System.Math.Pow(vx[i], 4);
                sumx5 += System.Math.Pow(vx[i], 5);
                sumx6 += System.Math.Pow(vx[i], 6);
            }

            ThirdPartyMatrix.Matrix matrix = new ThirdPartyMatrix.Matrix(4, 4);

            matrix[0, 0] = n;
            matrix[0, 1] = sumx;
            matrix[0, 2] = sumx2;
            matrix[0, 3] = sumx3;

            // Each entry depends only on i+j, so later rows reuse entries of earlier rows that
            // share the same exponent.
            matrix[1, 0] = matrix[0, 1];
            matrix[1, 1] = matrix[0, 2];
            matrix[1, 2] = matrix[0, 3];
            matrix[1, 3] = sumx4;

            matrix[2, 0] = matrix[0, 2];
            matrix[2, 1] = matrix[1, 2];
            matrix[2, 2] = matrix[1, 3];
            matrix[2, 3] = sumx5;

            matrix[3, 0] = matrix[0, 3];
            matrix[3, 1] = matrix[1, 3];
            matrix[3, 2] = matrix[2, 3];
            matrix[3, 3] = sumx6;

            var matrixInv = matrix.Invert();

            double[] result = new double[4];
            double sumy = 0;
            double sumxy = 0;
            double sumx2y = 0;
            double sumx3y = 0;
            for (int i = 0; i < vy.Length; i++)
            {
                sumy += vy[i];
                sumxy += vx[i] * vy[i];
                sumx2y += System.Math.Pow(vx[i], 2) * vy[i];
                sumx3y += System.Math.Pow(vx[i], 3) * vy[i];
            }


            // Row i of the inverse dotted with [sumy, sumxy, sumx2y, sumx3y] gives the coefficient
            // of x^i. For points lying exactly on y = 2 + x, the result is [2, 1, 0, 0].
            result[0] = matrixInv[0, 0] * sumy + matrixInv[0, 1] * sumxy + matrixInv[0, 2] * sumx2y + matrixInv[0, 3] * sumx3y;
            result[1] = matrixInv[1, 0] * sumy + matrixInv[1, 1] * sumxy + matrixInv[1, 2] * sumx2y + matrixInv[1, 3] * sumx3y;
            result[2] = matrixInv[2, 0] * sumy + matrixInv[2, 1] * sumxy + matrixInv[2, 2] * sumx2y + matrixInv[2, 3] * sumx3y;
            result[3] = matrixInv[3, 0] * sumy + matrixInv[3, 1] * sumxy + matrixInv[3, 2] * sumx2y + matrixInv[3, 3] * sumx3y;

            return result;
        }

        /// <summary>
        /// Leaves the points and coefficients null, so CalcPoint only works on an instance built
        /// with the points constructor.
        /// </summary>
        public PolynomialFitter(int degree)
        {
            this._degree = degree;
        }

        public List<PointD> Points
        {
            get
            {
                return this._points;
            }
        }

        /// <summary>
        /// Evaluates a0 + a1·x + a2·x² + a3·x³. With coefficients [1, 0, 0, 2] and x = 2, this
        /// gives 1 + 2·8 = 17.
        /// </summary>
        public double CalcPoint(double x)
        {
            double result =
                this._coefficients[0] +
                this._coefficients[1] * x +
                this._coefficients[2] * System.Math.Pow(x, 2) +
                this._coefficients[3] * System.Math.Pow(x, 3);

            return result;
        }
    }
}
