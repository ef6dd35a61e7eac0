/*
 * Describes an object animated across a start-to-end position range over a set number of frames,
 * plus a four-level render quality scale.
 */
namespace ZennoRia.Modules.Visualizations
{
    public interface IAnimatedObject
    {
        void UpdatePosition(int frameIndex, double position, bool playing);

        double StartPosition { get; }
        double EndPosition { get; }
        int NumFrames { get; }
        string PositionUnits { get; }
        double Speed { get; }
        string SpeedUnits { get; }
    }

    public enum RenderQuality
    {
        Low = 0,
        Medium = 1,
        High = 2,
        UltraHigh = 3,
    }
}
