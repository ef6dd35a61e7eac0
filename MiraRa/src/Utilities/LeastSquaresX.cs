/*
 * Runs a least-squares fit on construction, from a given matrix or from points and a degree, and
 * keeps the coefficients, fitted values, residuals and their sum of squares for MSE.
 */
using System.Collections.Generic;
using ThirdPartyMatrix;

namespace MiraRa.Utilities
{
    public class LeastSquaresX
    {
        private double[] _b;
        private Matrix _X;
        private double[] _Y;
        private double[] _Yhat;
        private double[] _e;
        private double _SSE;

        private double Dot(double[] a, double[] b)
        {
            double s = 0;
            for (int i = 0; i < a.Length; i++)
                s += a[i] * b[i];
            return s;
        }
        private double[] Subtract(double[] a, double[] b)
        {
            double[] result = new double[a.Length];
            for (int i = 0; i < a.Length; i++)
                result[i] = a[i] - b[i];
            return result;
        }

        public LeastSquaresX(Matrix X, double[] Y)
        {
            _X = X;
            _Y = Y;
            go();
        }

        public LeastSquaresX(List< PointD> points, int degree)
        {
            LeastSquares.PolynomialFitMatrix(points, degree, out _X, out _Y);
            go();
        }

        /// <summary>
        /// Each step needs the last: b, then fitted values X·b, residuals y − ŷ, and SSE as e·e.
        /// </summary>
        private void go()
        {

            _b = LeastSquares.SolveLeastSquares(_X, _Y);
            _Yhat = _X.MultVec(_b);
            _e = Subtract(_Y, _Yhat);
            _SSE = Dot(_e, _e);

        }

        public double MSE()
        {
            // The divisor is rows − columns; a square X, which the point constructor yields at
            // degree points.Count − 1, gives infinity or NaN.
            return _SSE / (_X.rows - _X.cols);
        }

    }
}
