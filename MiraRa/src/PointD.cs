/*
 * A mutable pair of double coordinates that a Matrix2 transforms in place; TransformXY applies the
 * same call to two variables passed by reference.
 */
namespace MiraRa
{
    /// <summary>
    /// A plain double-precision point.
    /// </summary>
    public struct PointD
    {
        public double X;
        public double Y;

        public PointD(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
        }

        /// <summary>
        /// Changes this value itself, so calling it on a copy leaves the original point unchanged.
        /// </summary>
        public void Transform(Matrix2 m)
        {
            m.Transform(ref X, ref Y);
        }

        public static void TransformXY(Matrix2 m, ref double x, ref double y)
        {
            m.Transform(ref x, ref y);
        }

        public override string ToString()
        {
            return X + "," + Y;
        }
    }
}
