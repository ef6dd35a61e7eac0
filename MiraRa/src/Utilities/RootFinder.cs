/*
 * Runs Newton iteration from x0, returning the first iterate whose f value lies strictly within
 * ±tol, or NaN after maxIter steps.
 */
using System;

namespace MiraRa.Utilities
{
    public static class RootFinder
    {
        public static double NewtonsMethod(Func<double, double> f, Func<double, double> df, double x0, double tol = 0.00001, int maxIter = 100)
        {
            double mtol = -tol;
            for (int i = 0; i < maxIter; i++)
            {
                double fx = f(x0);

                if (fx < tol && fx > mtol)
                    return x0;
                // A zero derivative makes this step infinite or NaN.
                x0 -= fx / df(x0);

            }
            return double.NaN;

        }
    }
}
