// A stand-in for the outside host program (its units and geometry), written from the plug-in's
// calls. A quantity keeps the value and the unit it was created with.
namespace Zetec.Core.Units
{
	public class Unit
	{
		public Unit(string symbol) { Symbol = symbol; }
		public string Symbol { get; }
		public override string ToString() { return Symbol; }
	}

	public sealed class Degree : Unit
	{
		public static readonly Degree Instance = new Degree();
		private Degree() : base("deg") { }
	}

	public struct Distance
	{
		public static readonly Unit Millimeter = new Unit("mm");
		public double Value { get; set; }
		public Unit Unit { get; private set; }
		public static Distance CreateFrom(double value, Unit unit) { return new Distance { Value = value, Unit = unit }; }
		public static Distance operator +(Distance distance, double value) { distance.Value += value; return distance; }
		public static Distance operator -(Distance distance, double value) { distance.Value -= value; return distance; }
		public override string ToString() { return Value + " " + Unit; }
	}

	public struct Angle
	{
		public static readonly Unit Degree = Units.Degree.Instance;
		public double Value { get; set; }
		public Unit Unit { get; private set; }
		public static Angle CreateFrom(double value, Unit unit) { return new Angle { Value = value, Unit = unit }; }
		public override string ToString() { return Value + " " + Unit; }
	}

	public struct Velocity
	{
		public static readonly Unit MilliMeterPerSecond = new Unit("mm/s");
		public static readonly Unit MeterPerSecond = new Unit("m/s");
		public double Value { get; set; }
		public Unit Unit { get; private set; }
		public static Velocity CreateFrom(double value, Unit unit) { return new Velocity { Value = value, Unit = unit }; }
		public override string ToString() { return Value + " " + Unit; }
	}

	public struct Frequency
	{
		public static readonly Unit Megahertz = new Unit("MHz");
		public double Value { get; set; }
		public Unit Unit { get; private set; }
		public static Frequency CreateFrom(double value, Unit unit) { return new Frequency { Value = value, Unit = unit }; }
		public override string ToString() { return Value + " " + Unit; }
	}

	public struct AcousticTime
	{
		public static readonly Unit Second = new Unit("s");
		public double Value { get; set; }
		public Unit Unit { get; private set; }
		public static AcousticTime CreateFrom(double value, Unit unit) { return new AcousticTime { Value = value, Unit = unit }; }
		public override string ToString() { return Value + " " + Unit; }
	}
}

namespace Zetec.Core.MathUtilities
{
	public struct Point3D
	{
		public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
		public double X { get; }
		public double Y { get; }
		public double Z { get; }
		public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
	}
}
