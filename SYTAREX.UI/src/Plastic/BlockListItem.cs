/*
 * Holds one entry of a block list, with its title, description, optional image and identifier,
 * plus its absolute rectangle and selection flag, and paints itself when given the owning
 * BlockList, a Graphics and a vertical scroll offset. Paint reads the parent's font and block
 * colours, so it can only be called with a parent whose fields are set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYTAREX.UI.Plastic
{
    public class BlockListItem
    {
        // Rectangle of Block in Client Space (absolute)
        internal Rectangle _rectBlock = new Rectangle(0, 0, 64, 32);

        // Is this item seleceted?
        internal bool _IsSelected = false;

        // Block Metadata
        internal string _UUID;
        internal string _Title;
        internal string _Description;
        internal Bitmap _Image;

        // Block Padding
        private const int PAD = 2;

        /// <summary>
        /// Create a new block with the specified metadata.
        /// </summary>
        public BlockListItem(string Title, string Description, string UUID = "", Bitmap Image = null)
        {
            _UUID = UUID;
            _Title = Title;
            _Description = Description;
            _Image = Image;
        }

        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Bitmap Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        /// <summary>
        /// Retrieve the bounds of the block on-screen relative to offset OffsetY.
        /// </summary>
        internal Rectangle BlockOnScreen(int OffsetY)
        {
            // Only Y is shifted by the scroll offset: a block at Y 100 with OffsetY 40 is drawn at
            // Y 60, and X and size are unchanged.
            return new Rectangle(_rectBlock.X, _rectBlock.Y - OffsetY, _rectBlock.Width, _rectBlock.Height);
        }

        /// <summary>
        /// Paint this block item with the specified parent and graphics device.
        /// </summary>
        internal void Paint(BlockList Parent, Graphics g, int OffsetY)
        {

            Rectangle rect;
            GraphicsPath path;

            rect = BlockOnScreen(OffsetY);
            path = GraphicsExtenders.GetRoundedRect(rect, PAD);

            if (_IsSelected)
            {
                // Selected blocks use the shared selection gradient, drawn one pixel wider and
                // taller than the block rectangle.
                PlasticGradientRenderer.DrawGradientRectangle(g, new Rectangle(rect.X, rect.Y, rect.Width + 1, rect.Height + 1), PlasticGradientRenderer.ColorsSelected, ButtonBorders.Full);
            }
            else
            {
                // An angle of 90 degrees runs the gradient from the parent's top colour down to
                // its bottom colour.
                System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Parent._colorBlockTop, Parent._colorBlockBottom, 90.0f);
                g.FillPath(b, path);
            }

            // Clipping to the rounded path keeps the image and text inside the block's corners.
            g.SetClip(path);

            RectangleF rectText = new RectangleF(rect.X + PAD, rect.Y + PAD, rect.Width - PAD * 2, rect.Height);
            if (_Image != null)
            {
                g.DrawImage(_Image, rect.X + PAD, rect.Y + PAD);
                // The text box starts after the image, so the title and description use only the
                // space to the right of it.
                rectText.X += _Image.Width;
                rectText.Width -= _Image.Width;
            }

            using (Font FR = new System.Drawing.Font(Parent.Font, FontStyle.Bold))
            {
                g.DrawString(_Title, FR, new SolidBrush(Color.FromArgb(20, 20, 20)), rectText.X, rectText.Y);
                var size = g.MeasureString(_Title, FR);
                // The description begins under the bold title's measured height and wraps within
                // the rest of the text box.
                rectText.Y += size.Height;
                g.DrawString(_Description, Parent.Font, Brushes.Black, rectText);
            }

            // The clip is cleared before the border so the whole outline is drawn, not just its
            // inner half.
            g.ResetClip();

            // Draw Border
            Pen penBorder = new Pen(Parent._colorBlockBorder, 1.0f);
            g.DrawPath(penBorder, path);
        }

    }
}
