using System.Drawing;
using SYTAREX.UI.Graphite;

namespace SYTAREX.UI.Style
{
    /// <summary>
    /// A slider whose track shows a gradient image, e.g. a colour fading to transparent; the
    /// owner may draw into GradientImage and then Invalidate.
    /// </summary>
    public class StyleLevelSlider : Slider
    {
        private Bitmap _gradientImage;

        public Bitmap GradientImage
        {
            get { return _gradientImage; }
            set { _gradientImage = value; Invalidate(); }
        }

        protected override void PaintTrack(Graphics g, Rectangle track)
        {
            if (_gradientImage == null)
            {
                base.PaintTrack(g, track);
                return;
            }
            Rectangle bar = new Rectangle(track.Left, track.Top + 3, track.Width, track.Height - 6);
            g.DrawImage(_gradientImage, bar);
            g.DrawRectangle(Pens.DimGray, bar);
        }
    }
}
