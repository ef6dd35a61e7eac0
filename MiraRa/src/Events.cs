/*
 * Delegates for notices that a constraint changed and for callbacks that return dimension text
 * from a measurement, or from a length with velocities.
 */
namespace MiraRa
{
    public delegate void AngleConstraintChangedDelegate(object sender, bool constrained, double constrainTo);
    public delegate void DistanceConstraintChangedDelegate(object sender, bool constrained, double constrainTo);
    public delegate string FormatDimensionArgs(object sender, float Measurement);
    public delegate string FormatPolyDimensionArgs(object sender, double Length, float VelocityShear, float VelocityLong);
}
