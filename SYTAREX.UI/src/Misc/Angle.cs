using System;
using System.ComponentModel;
using System.Drawing;

namespace SYTAREX.UI.Misc
{
    /// <summary>
    /// An angle held in radians. Screen Y grows downward, so positive angles turn clockwise.
    /// </summary>
    [TypeConverter(typeof(AngleTypeConverter))]
    public struct Angle
    {
        public static readonly Angle Empty = new Angle(0);

        private readonly double _radiants;

        public Angle(double Radiants)
        {
            _radiants = Radiants;
        }

        public static Angle FromRadiants(double Radiants) { return new Angle(Radiants); }
        public static Angle FromDegree(int Degree) { return new Angle(Degree * Math.PI / 180d); }

        public double ToRadiants() { return _radiants; }
        public int ToDegree() { return (int)Math.Round(_radiants * 180d / Math.PI); }

        /// <summary>
        /// Snaps to the nearest multiple of 45°.
        /// </summary>
        public static double GetNearestEigth(double Radiants)
        {
            double step = Math.PI / 4d;
            return Math.Round(Radiants / step) * step;
        }

        /// <summary>
        /// The point at this angle on the ellipse inscribed in the rectangle.
        /// </summary>
        public PointF MapToEllipse(RectangleF Bounds)
        {
            return new PointF(
                Bounds.X + Bounds.Width / 2f + (float)(Math.Cos(_radiants) * Bounds.Width / 2d),
                Bounds.Y + Bounds.Height / 2f + (float)(Math.Sin(_radiants) * Bounds.Height / 2d));
        }

        public static explicit operator Angle(double Radiants) { return new Angle(Radiants); }
        public static explicit operator double(Angle Value) { return Value._radiants; }
        public static bool operator ==(Angle a, Angle b) { return a._radiants == b._radiants; }
        public static bool operator !=(Angle a, Angle b) { return a._radiants != b._radiants; }
        public override bool Equals(object obj) { return obj is Angle && (Angle)obj == this; }
        public override int GetHashCode() { return _radiants.GetHashCode(); }
    }

    /// <summary>
    /// A 3D rotation as the direction of the roll and its amount (0 to π/2).
    /// </summary>
    public struct Roll
    {
        public static readonly Roll Empty = new Roll(Angle.Empty, Angle.Empty);

        public Angle RollDirection;
        public Angle RollAmount;

        public Roll(Angle RollDirection, Angle RollAmount)
        {
            this.RollDirection = RollDirection;
            this.RollAmount = RollAmount;
        }

        public static double Square(double Value) { return Value * Value; }

        /// <summary>
        /// Inverse of AngleHeightButton.SetValueToPosition: an amount of π/2 lands on the rim of a
        /// circle of the given radius, whose centre is at (Radius, Radius).
        /// </summary>
        public Point MapToCircle(double Radius)
        {
            double distance = (double)RollAmount * 2d * Radius / Math.PI;
            double direction = (double)RollDirection;
            return new Point((int)Math.Round(Radius + Math.Cos(direction) * distance), (int)Math.Round(Radius + Math.Sin(direction) * distance));
        }

        public static bool operator ==(Roll a, Roll b) { return a.RollDirection == b.RollDirection && a.RollAmount == b.RollAmount; }
        public static bool operator !=(Roll a, Roll b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Roll && (Roll)obj == this; }
        public override int GetHashCode() { return RollDirection.GetHashCode() ^ RollAmount.GetHashCode(); }
    }
}
