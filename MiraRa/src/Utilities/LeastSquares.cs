/*
 * Fits polynomials by ordinary least squares. PolynomialFitMatrix builds a design matrix whose row
 * i holds 1, x, x², … for point i, SolveLeastSquares solves the normal equations, and
 * CalcPolynomialResult evaluates the coefficients, lowest power first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiraRa.Utilities
{
    public class LeastSquares
    {
        /// <summary>
        /// betahat = (X'X)⁻¹X'y
        /// </summary>
        public static double[] SolveLeastSquares(ThirdPartyMatrix.Matrix X, double[] Y)
        {
            // Solves (XᵀX)b = Xᵀy with the library's SolveWith against Xᵀy made into a column,
            // then reads b from the first column.
            ThirdPartyMatrix.Matrix XT = X.TransposeClone();
            ThirdPartyMatrix.Matrix XX = XT * X;
            double[] XY = XT.MultVec(Y);
            ThirdPartyMatrix.Matrix xxinv = XX.SolveWith(XY.MakeVector());
            double[] result = xxinv.GetColumn(0);

            return result;
        }

        public static void PolynomialFitMatrix(List<PointD> points, int degree, out ThirdPartyMatrix.Matrix X, out double[] Y)
        {
            //for y = b + mx think of exactly two points for linear least squares
            if ((degree + 1) >= points.Count)
                degree = points.Count - 1;
            // Degree is capped at points.Count − 1 so columns never outnumber rows; for example, 3
            // points at degree 5 give a 3×3 matrix.
            X = new ThirdPartyMatrix.Matrix(points.Count, degree+1);
            Y = new double[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                for (int j = 0; j < (degree+1); j++)
                {
                    // Math.Pow(x, 0) is 1 even for x = 0, so column 0 is the intercept.
                    X[i, j] = Math.Pow(points[i].X, j);

                }
                Y[i] = points[i].Y;
            }
        }

        public static double[] PolynomialFit(List<PointD> points, int degree)
        {

            double[] Y;
            ThirdPartyMatrix.Matrix X;
            PolynomialFitMatrix(points, degree, out X, out Y);
            return SolveLeastSquares(X, Y);

        }

        public static double CalcPolynomialResult(double x, double[] coefficents)
        {
            
            // For example, coefficients [1, 2, 3] at x = 2 give 1 + 2·2 + 3·4 = 17; an empty array
            // gives 0.
            int p = coefficents.Count() - 1;
            double result = 0;
            double xparam = 1;
            for (int i = 0; i < p + 1; i++)
            {
                result += coefficents[i] * xparam;
                xparam *= x;
            }
            return result;

        }
    }
}
