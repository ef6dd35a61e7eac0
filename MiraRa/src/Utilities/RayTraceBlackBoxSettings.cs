/*
 * Holds one public Enabled flag, false until set.
 */
namespace MiraRa.Utilities
{
    public class RayTraceBlackBoxSettings
    {
        public bool Enabled;
    }
}
