using System.Drawing;

namespace SYTAREX.UI
{
    /// <summary>
    /// Shared button colours of the plain (non-glossy) look.
    /// </summary>
    public static class UIPalette
    {
        public static Color ButtonNormalFillGradientTop = Color.FromArgb(250, 250, 250);
        public static Color ButtonNormalFillGradientBottom = Color.FromArgb(225, 228, 232);
        public static Color ButtonNormalBorder = Color.FromArgb(160, 166, 174);
        public static Color ButtonMouseDownBorder = Color.FromArgb(194, 118, 43);
    }
}
