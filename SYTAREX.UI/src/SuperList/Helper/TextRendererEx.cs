#if !(NETCOREAPP || NETSTANDARD)
namespace SYTAREX.UI.SuperList.Helper
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public static class TextRendererEx
    {
        public static void DrawText(IDeviceContext dc, string text, Font font, Rectangle rc, Color foreColor, TextFormatFlags flags)
        {
            if (dc is Graphics graph)
            {
                rc.X += (int)graph.Transform.OffsetX;
                rc.Y += (int)graph.Transform.OffsetY;
            }
            TextRenderer.DrawText(dc, text, font, rc, foreColor, flags);
        }
    }
}
#endif
