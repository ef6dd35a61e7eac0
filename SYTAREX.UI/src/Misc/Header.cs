/*
 * A Label that can paint a two-color background through GraphicsExtenders.DrawBox. A border is
 * drawn only when BorderStyle is FixedSingle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    public class Header : Label
    {
        private Color _backColor2 = Color.Empty;

        public Color BackColor2
        {
            get { return _backColor2; }
            set
            {
                _backColor2 = value;
                // Invalidate repaints the control with the new second color. The BorderColor
                // setter only stores its value.
                Invalidate();
            }
        }

        private Color _borderColor = Color.Black;

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            // Color.Empty means no second color was set, so the Label paints its normal
            // background.
            if (BackColor2 == Color.Empty)
                base.OnPaintBackground(e);
            else
            {
                // The width and height are reduced by one so the border's right and bottom lines
                // fall inside the client area.
                var borRect = new Rectangle(0, 0, Width - 1, Height - 1);
                if (BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
                    GraphicsExtenders.DrawBox(e.Graphics, borRect, BackColor, _backColor2, _borderColor, 0f, 90f, 1f);
                else
                    GraphicsExtenders.DrawBox(e.Graphics, this.ClientRectangle, BackColor, _backColor2, Color.Empty, 0f, 90f, 1f);
            }
        }
    }
}
