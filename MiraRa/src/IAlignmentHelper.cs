/*
 * Alignment against a point and a buffer, with four ref doubles passed in and out.
 */
namespace MiraRa
{
    public interface IAlignmentHelper
    {
        void Align(MiraRa.esgPoint PointRef, double ExcludeBuffer, ref double XTolerance, ref double YTolerance, ref double XAlign, ref double YAlign);
    }

}
