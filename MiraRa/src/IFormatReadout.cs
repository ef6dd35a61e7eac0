/*
 * Formats distance and angle values into display strings.
 */
namespace MiraRa
{
    public interface IFormatReadout
    {
        string FormatDistance(double Value);
        string FormatAngle(double Value);
    }
}
