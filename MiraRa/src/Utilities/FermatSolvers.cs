/*
 * Finds refraction paths by Fermat's principle of least travel time, locating where a ray crosses
 * from a medium of speed c1 into one of speed c2, or through three layers. For a straight
 * interface the problem becomes a one-dimensional root of a Snell's-law balance in the horizontal
 * offset, which MathNet's Brent or Newton-Raphson finder solves. The circular case solves for an
 * angle on the circle instead. CalculateDistance and CalculateDistanceTest pass point geometry to
 * FermatSolve or FermatSolveTest, then rebuild the distances and travel time from the point found.
 * FermatSolveBounce sorts three layers by speed before calling _FermatSolveBounce, and the static
 * counters allc and goodc are shared by every caller of CalculateDistanceTest.
 */
using System;
using System.Linq;
using MathNet;

namespace MiraRa.Utilities
{
    public static class FermatSolvers
    {
        #region New solvers

        /// <summary>
        /// Finds where a ray from p0 to p crosses a circle of radius r centred on r0, making travel
        /// time stationary with respect to the angle theta of the crossing, measured from the
        /// centre-to-p0 line; c1 applies to the p0 leg and c2 to the p leg. It returns false with
        /// zeroed outputs when Brent finds no root, and draws the centre-to-crossing radius on
        /// layer when one is given.
        /// </summary>
        public static bool TryCalculateDistanceCircle(esgPoint p0, esgPoint p,
            double c1, double c2, esgPoint r0, double r, out double distance,
            out esgPoint ptIntersect, out double travelTime, esgLayer layer = null)
        {
            
            double l0 = r0.Distance(p0);
            // l1 is p0's gap outside the circle, so l0 = l1 + r in dl below.
            double l1 = l0-r;
            double w0 = r0.Distance(p);
            esgLine l = new esgLine(r0, p0);
            esgLine w = new esgLine(r0, p);
            // The unsigned angle between the two centre lines goes through esgMath.Radians so the
            // trig below works in radians; the side p lies on is restored after the solve.
            double angle = Math.Abs( l.RelativeAngle(w));
            angle = esgMath.Radians(angle);
            // Derivative with respect to theta of the p-to-crossing distance, from d² = r² + w0² −
            // 2·r·w0·cos(angle − theta).
            Func<double, double> dl2 = (double theta) =>
            {
                double nom = r * w0 * Math.Sin(angle - theta);
                double denom = -2 * r * w0 * Math.Cos(angle - theta) + r * r + w0 * w0;

                double result = -nom / Math.Sqrt(denom);

                return result;
            };
            // Derivative of the p0-to-crossing distance, using d² = l1² + 2r(l1 + r)(1 − cos
            // theta), the law of cosines rewritten with l0 = l1 + r.
            Func<double, double> dl = (double theta) =>
            {
                double nom = r * (l1 + r) * Math.Sin(theta);
                double denom = l1 * l1 + 2 * r * (l1 + r) * (1 - Math.Cos(theta));

                double result = nom / Math.Sqrt(denom);

                return result;
            };
            // This is dT/dtheta = dl/c1 + dl2/c2 multiplied through by c1·c2, so its zero is the
            // stationary travel time.
            Func<double, double> fermat = (double theta) =>
            {
                double result = c2 * dl.Invoke(theta) + c1 * dl2.Invoke(theta);
                return result;
            };
            double angleresult;
            esgLine line1 = new esgLine(r0, p0);
            // Theta is searched only within ±π/4 of the centre-to-p0 line, with tolerance 0.001
            // and 100 iterations; a crossing outside that sector gives false.
            if (MathNet.Numerics.RootFinding.Brent.TryFindRoot(fermat, -Math.PI / 4, Math.PI / 4, 0.001, 100, out angleresult))
            {
                // The solve used an unsigned angle, so a p on the right of the centre-to-p0 line
                // mirrors theta to the other side.
                if (l.PointOnSide(p) == LineSides.Right)
                    angleresult = -angleresult;
                // Converts back to degrees and offsets from the line's own angle before projecting
                // r from r0 to get the crossing.
                double angleDegrees = line1.Angle - esgMath.Degrees(angleresult);
                ptIntersect = esgPoint.Project(r0, r, (float)angleDegrees, PointTypes.Vertex);
                double d1 = p0.Distance(ptIntersect);
                double d2 = p.Distance(ptIntersect);

                travelTime = d1 / c1 + d2 / c2;

                if (layer != null)
                {
                    esgLine runit = new esgLine(r0, ptIntersect);
                    runit.Color = System.Drawing.Color.Red;
                    layer.Add(runit);
                    runit.LineWidth = 2.0f;
                }
                distance = d1 + d2;
                return true;
            }
            else
            {
                travelTime = 0.0;
                distance = 0.0;
                ptIntersect = new esgPoint();
                return false;
            }
            
        }

        #endregion

        #region Fermat Solvers

        //A refracted ray is supposed to travel in a straight line between transmitter and reciever
        //but if one of these points is under a liquid surface, they need adjusting.
        //p1.Y += interface
        //p2.Y += interface
        public static double CalculateDistance(double interfaceY, esgPoint p1, esgPoint p2,
                                            double c1, double c2,
                                            out esgPoint ptIntersect, out double travelTime,
                                            double tolerance = 0.0001, bool test = false)
        {
            esgPoint pp1 = p1;
            esgPoint pp2 = p2;
            // Both points are shifted by adding interfaceY so the two-point overload, whose
            // interface is y = 0, can be reused; the found point is shifted back by the same
            // amount.
            pp1.Y += interfaceY;
            pp2.Y += interfaceY;
            double d = CalculateDistance(pp1, pp2, c1, c2, out ptIntersect, out travelTime, tolerance, test);
            ptIntersect.Y -= interfaceY;
            return d;
        }

        /// <summary>
        /// Solves for the refraction point on y = 0 between p1 (speed c1) and p2 (speed c2),
        /// returning total path length and setting travel time. For example, p1 = (0, 10), p2 =
        /// (20, −10) and c1 = c2 give a crossing at x = 10, two legs of about 14.14, a distance of
        /// 28.28 and a time of 28.28/c1.
        /// </summary>
        public static double CalculateDistance(esgPoint p1, esgPoint p2,
                                    double c1, double c2,
                                    out esgPoint ptRefract, out double travelTime,
                                    double tolerance = 0.0001, bool test = false)
        {

            double totalX = Math.Abs(p2.X - p1.X);
            double xValue;

            // Points closer horizontally than tolerance are taken as a vertical path, which also
            // keeps FermatSolve off a zero-width bracket.
            if (tolerance - Math.Abs(totalX) > 0)
            {  xValue = 0.0;
                
            
            }
            else
            {
                // The solver works on the unsigned run and p2's depth as a positive number,
                // bracketing the whole run [0, totalX].
                xValue = FermatSolve(p1.Y, Math.Abs(p2.Y),
                    Math.Abs(p2.X - p1.X), c1, c2, 0, totalX, tolerance, test);

                // The offset is signed to point from p1 toward p2, negative when p2 lies to the
                // left.
                xValue = Math.Abs(xValue);
                if (p1.X > p2.X)
                    xValue = -xValue;
            }
         
            // The refraction point always has Y = 0, so the interface is the x-axis in this frame.
            esgPoint px = new esgPoint(p1.X + xValue, 0.0, PointTypes.Vertex);
     
            double r1 = esgMath.Distance(p1, px);
            double r2 = esgMath.Distance(px, p2);

            travelTime = r1 / c1 + r2 / c2;

            ptRefract = px;
            return r1 + r2;
        }

        /// <summary>
        /// allc counts calls of CalculateDistanceTest that take the bounded branch; goodc counts
        /// those where Newton-Raphson succeeds.
        /// </summary>
        public static int allc = 0;
        public static int goodc = 0;

        /// <summary>
        /// Tries Newton-Raphson inside a caller-given window [minX, maxX] of crossing X values, and
        /// falls back to Brent over the whole run if that fails. Without both bounds, or with p2.Y
        /// at or above −1, it defers to CalculateDistance.
        /// </summary>
        public static double CalculateDistanceTest(esgPoint p1, esgPoint p2,
                                   double c1, double c2,
                                   out esgPoint ptRefract, out double travelTime,
                                   double tolerance = 0.0001, bool test = false, double minX = double.NaN, double maxX = double.NaN)
        {

            if (!double.IsNaN(minX) && !double.IsNaN(maxX) && p2.Y < -1)
            {
                // The window becomes ordered unsigned offsets from p1.X to match the unsigned
                // offset that FermatSolveTest works with.
                double minOffset = Math.Abs(minX - p1.X);
                double maxOffset = Math.Abs(maxX - p1.X);
                if (minOffset > maxOffset)
                {
                    double tempx = minOffset;
                    minOffset = maxOffset;
                    maxOffset = tempx;
                }
                allc++;
                double xValue;
                if (p1.X == p2.X)
                {
                    xValue = 0.0;
                }
                else
                {
                    bool z = FermatSolveTest(out xValue, p1.Y, Math.Abs(p2.Y), Math.Abs(p2.X - p1.X), c1, c2, minOffset, maxOffset, tolerance, test);

                    if (z)
                    {
                        
                        goodc++;
                    }
                    else {
                        // Fallback: Brent over the full run from 0 to |p2.X − p1.X|, which throws
                        // if it does not converge either.
                        xValue = FermatSolve(p1.Y, Math.Abs(p2.Y),
                        Math.Abs(p2.X - p1.X), c1, c2, 0, Math.Abs(p2.X-p1.X), tolerance, test);
                    }
                }
                xValue = Math.Abs(xValue);
                if (p1.X > p2.X)
                    xValue = -xValue;

                esgPoint px = new esgPoint(p1.X + xValue, 0.0, PointTypes.Vertex);

                double r1 = esgMath.Distance(p1, px);
                double r2 = esgMath.Distance(px, p2);

                travelTime = r1 / c1 + r2 / c2;

                ptRefract = px;
                return r1 + r2;
            }
            else {
                return CalculateDistance(p1, p2, c1, c2, out ptRefract, out travelTime, tolerance, test);
            }
        }

        private static void swap(ref double a, ref double b)
        {
            double temp = a;
            a = b;
            b = temp;
        }

        //Y1 is the portion above the refraction point
        public static void FermatSolveBounce(
                double y1, double y2, double y3,
                double xtotal,
                double c1, double c2, double c3,
                double x1min, double x1max,
                double tolerance,
                out double x1, out double x2, out double x3)
        {
            // A strict order is needed below, so equal speeds are rejected; NaN speeds pass this
            // check, match no branch and reach the ApplicationException.
            if (c1 == c2 || c2 == c3 || c1 == c3)
                throw new NotSupportedException();
            // Each branch passes depths and speeds sorted by ascending speed and binds the outputs
            // in the same permuted order, so the results land on the caller's layers. For example,
            // c1 = 1500, c2 = 3000 and c3 = 2000 match c1 < c3 < c2, so layer 3's y and c go
            // second and its run returns through x3.
            if (c1 < c2 && c2 < c3)
                _FermatSolveBounce(y1,y2,y3,xtotal,c1,c2,c3,x1min,x1max,tolerance,out x1,out x2,out x3);
            else
                if (c1 < c3 && c3 < c2)
                    _FermatSolveBounce(y1, y3, y2, xtotal, c1, c3, c2, x1min, x1max, tolerance, out x1, out x3, out x2);
                else
                    if (c2 < c3 && c3 < c1)
                        _FermatSolveBounce(y2, y3, y1, xtotal, c2, c3, c1, x1min, x1max, tolerance, out x2, out x3, out x1);
                    else
                        if (c2 < c1 && c1 < c3)
                            _FermatSolveBounce(y2, y1, y3, xtotal, c2, c1, c3, x1min, x1max, tolerance, out x2, out x1, out x3);
                        else
                            if (c3 < c1 && c1 < c2)
                                _FermatSolveBounce(y3, y1, y2, xtotal, c3, c1, c2, x1min, x1max, tolerance, out x3, out x1, out x2);
                            else
                                if (c3 < c2 && c2 < c1)
                                    _FermatSolveBounce(y3, y2, y1, xtotal, c3, c2, c1, x1min, x1max, tolerance, out x3, out x2, out x1);

                                else throw new ApplicationException("Should not be possible, c1=" + c1.ToString() + " c2=" + c2.ToString() + "c3=" + c3.ToString());



        }


        //c1<c2<c3 for this solver
        //Y1 is the portion above the refraction point
        public static void _FermatSolveBounce(
                double y1, double y2, double y3,
                double xtotal,
                double c1, double c2, double c3,
                double x1min, double x1max,
                double tolerance,
                out double x1, out double x2, out double x3)
        {
            // After these swaps the third slot holds the middle speed and the second slot the
            // fastest; x2 and x3 are swapped back at the end to keep the caller's layer order.
            swap(ref c2, ref c3);
            swap(ref y2, ref y3);

            // CC is (c1/c3)². The x1max argument is replaced by y1·c1/√(c3² − c1²), the offset
            // where X1/h1 reaches c1/c3; beyond it Snell's law gives no real angle in the c3
            // layer.
            double CC = c1 * c1 / (c3 * c3);
            x1max = Math.Sqrt(CC * y1 * y1 / (1.0 -CC));
       

            Func<double, double> fermat = (double X1) =>
                {
                    double one = X1 * X1;
                    double h1 = Math.Sqrt(X1*X1 + y1 * y1);
                    double two = h1*h1;
                    // three is clamped at zero so the root stays real; four is then y3·tan of the
                    // c3-layer angle, whose sine is (c3/c1)·X1/h1.
                    double three = CC*two - one;
                    if (three < 0) three = 0;
                    double four = y3 * X1 / Math.Sqrt(three);

                    // five is the run left for the c2 layer, and seven − eight is zero when that
                    // leg's sine five/six equals (c2/c1)·X1/h1.
                    double five = xtotal - X1 - four;
                    double six = Math.Sqrt(five*five +  y2 * y2);
                    double seven = c1 * h1 * five;
                    double eight = c2 * six * X1;


                    // A NaN residual is returned as 0 instead of being passed to Brent.
                    if (double.IsNaN(seven - eight))
                        return 0;
                    else
                        return (seven - eight);

                };

            // FindRoot throws if no root is found within 1000 iterations.
            x1 = MathNet.Numerics.RootFinding.Brent.FindRoot(fermat, x1min, x1max, tolerance, 1000);


            // ff1 is c1 divided by the first leg's sine; x3 recomputes y3·tan of the c3-layer
            // angle from it, and x2 takes what remains of xtotal.
            double ff1 = c1 * Math.Sqrt(x1 * x1 + y1 * y1) / x1;
            x3 = y3 / Math.Sqrt(1.0 / (c3 * c3) * ff1 * ff1 - 1.0);
            x2 = xtotal - x1 - x3;

            swap(ref x2, ref x3);

        }

        /// <summary>
        /// Same three-layer solve as _FermatSolveBounce but without speed sorting, so c1 must be
        /// below c2 and c3 for the bounds to be real. It sets its own search window and returns
        /// zero for all three runs when anything throws.
        /// </summary>
        public static void FermatSolveBounce2(
        double y1, double y2, double y3,
        double xtotal,
        double c1, double c2, double c3,
        double x1min, double x1max,
        double tolerance,
        out double x1, out double x2, out double x3)
        {
            //Need c1<c2<c3 for this solver
            swap(ref y2, ref y3);
            swap(ref c2, ref c3);

            // The upper bound is the smaller of the two critical offsets y1/√((c/c1)² − 1), pulled
            // in by 0.1, and the lower bound is fixed at 0.1, so the caller's bounds are unused.
            // For example, y1 = 10, c1 = 1500 and c3 = 3000 give 10/√3 − 0.1 ≈ 5.67.
            x1max = y1 / Math.Sqrt(c3 * c3 / (c1 * c1) - 1.0) - 0.1;
            double secondMax = y1 / Math.Sqrt(c2 * c2 / (c1 * c1) - 1.0) - 0.1;
            x1max = Math.Min(secondMax, x1max);
            x1min = 0.1;


            Func<double, double> fermat = (double X1) =>
                {
                    double h1 = Math.Sqrt(X1 * X1 + y1 * y1);


                    // x3t follows the same Snell relation as _FermatSolveBounce; the residual
                    // c1·h1 − c2·h2·X1/x2t vanishes when the remaining layer obeys Snell's law
                    // too.
                    double x3t = y3 / Math.Sqrt(1.0 / (c3 * c3) * (c1 / X1 * h1) * (c1 / X1 * h1) - 1.0);
                    double x2t = xtotal - X1 - x3t;
                    double h2 = Math.Sqrt(x2t * x2t + y2 * y2);



                    double soundPathOne = c1 * h1;
                    double soundPathTwo = c2 / x2t * h2 * X1;

                    return (soundPathOne - soundPathTwo);
                };


            try
            {

                x1 = MathNet.Numerics.RootFinding.Brent.FindRoot(fermat, x1min, x1max, tolerance, 1000);


                double ffx = c1 * Math.Sqrt(x1 * x1 + y1 * y1) / x1;
                x3 = y3 / Math.Sqrt(1.0 / (c3 * c3) * ffx * ffx - 1.0);
                x2 = xtotal - x1 - x3;

                swap(ref x2, ref x3);

            }
            catch (Exception)
            {
                x1 = 0.0;
                x2 = 0;
                x3 = 0;
            }
        }

        /// <summary>
        /// Finds the crossing offset x in [min, max] where c2·x/h1 = c1·(xtotal − x)/h2, with h1 =
        /// √(x² + y1²) and h2 = √((xtotal − x)² + y2²), so that sine over speed matches on both
        /// legs. It throws if Brent finds no root within 100 iterations.
        /// </summary>
        public static double FermatSolve(double y1, double y2,
                       double xtotal, double c1, double c2, double min, double max, double tolerance, bool test = true)
        {


            Func<double, double> fermat =
                (x) =>
                {
                    double aa = xtotal - x;
                    double bb = y2 / aa;
                    bb *= bb;
                    double cc = y1 / x;
                    cc *= cc;
                    // dd and ee are h1/x and h2/(xtotal − x); at a bracket end with nonzero depth
                    // the division gives infinity, so that sine term becomes 0 instead of failing.
                    double dd = Math.Sqrt(1 + cc);
                    double ee = Math.Sqrt(1 + bb);
                    double ff = c1 / ee - c2 / dd;

                    return ff;

                };

            double xValue = MathNet.Numerics.RootFinding.Brent.FindRoot(fermat, min, max, tolerance, 100);

            return xValue;


        }

        /// <summary>
        /// Solves the same balance as FermatSolve by Newton-Raphson from the midpoint of [min,
        /// max], returning false rather than throwing.
        /// </summary>
        public static bool FermatSolveTest(out double root, double y1, double y2,
                       double xtotal, double c1, double c2, double min, double max, double tolerance, bool test = true)
        {


            Func<double, double> fermat =
                (x) =>
                {
                    double aa = xtotal - x;
                    double bb = y2 / aa;
                    bb *= bb;
                    double cc = y1 / x;
                    cc *= cc;
                    double dd = Math.Sqrt(1 + cc);
                    double ee = Math.Sqrt(1 + bb);
                    double ff = c1 / ee - c2 / dd;

                    return ff;

                };
            // This is the exact derivative of fermat, −c1·y2²/h2³ − c2·y1²/h1³, with each h³
            // written as (1 + (y/run)²)^1.5·run³.
            Func<double,double> derivative =
                (x) => 
                {

                    double xp2 = x * x;
                    double xp3 = xp2 * x;
                    double y2p2 = y2 * y2;
                    double y1p2 = y1 * y1;
                    double xmxp = xtotal - x;
                    double xmxp2 = xmxp * xmxp;
                    double xmxp3 = xmxp2 * xmxp;
                 
                    double aa = y2 / xmxp;
                    aa *= aa;
                    double cc = y1 / x;
                    cc *= cc;
                    double dd = Math.Pow(1 + cc, 1.5) * xp3;
                    double ee = Math.Pow(1 + aa, 1.5) * xmxp3;
                    double ff = (-c1 * y2p2) / ee - (c2 * y1p2) / dd;


                    return ff;
                
                };

            bool retVal = MathNet.Numerics.RootFinding.NewtonRaphson.TryFindRoot(fermat, derivative, (max+min)/2, min, max, tolerance, 100, out root);
            return retVal;

         

        }

        #endregion
    }
}
