/*
 * Draws a button with an optional picture and caption, framed by slices cut from a shared
 * background image. The mouse overrides only set two flags and invalidate. OnPaint combines them
 * with Enabled into a state that picks a 66-pixel row of the background, or no frame at all. The
 * glyph position depends on whether a caption exists, and the caption's x position depends on the
 * glyph width. Setting Caption while AutoSize is on measures the content and raises MinimumSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    [System.ComponentModel.Designer(typeof(sytarexPlasticDescriptionButtonDesigner))]
    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\PictureButton\PictureButton.toolbox.png"), DefaultEvent("Click")]
    public class PictureButton : Control
    {
        #region Enumerations

        /// <summary>
        /// Values at or above zero are row indexes in the background image; negative values mark
        /// states drawn with no frame.
        /// </summary>
        private enum ImageStateEnum
        {
            Disabled = -2,
            Normal = -1,
            /// <summary>
            /// OnPaint multiplies these by 66, so the Hilight frame starts at y 0 and the Pressed
            /// frame at y 66.
            /// </summary>
            Hilight = 0,
            Pressed = 1,
        }

        #endregion

        /// <summary>
        /// Used in both OnPaint and AutoSizeToolbutton, so the measured width matches the drawn
        /// layout.
        /// </summary>
        private const int PAD_GLYPH_CAPTION = 3;
        #region Fields

        private Bitmap _ButtonGlyph;
        /// <summary>
        /// Starts empty, so a new button has no caption and its glyph is centred.
        /// </summary>
        private string _strCaption = "";

        /// <summary>
        /// OnPaint shows Pressed only while both flags are set, so dragging off the button shows
        /// the normal look.
        /// </summary>
        private bool _blnMouseOver = false;
        private bool _blnMouseDown = false;
        #endregion

        public PictureButton()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Releases the reference to the assigned Picture; the bitmap itself stays owned by the
        /// code that assigned it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            base.Dispose(disposing);
            if (disposing)
            {
                _ButtonGlyph = null;
            }
        }

        /// <summary>
        /// When Caption is set with AutoSize on, AutoSizeToolbutton replaces this minimum.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(24, 22);
            this.Name = "sytarexPlasticPictureButton";
            this.Size = new Size(24, 22);
            this.ResumeLayout(false);

        }
        [Category("Appearance"), Description("The image that will appear on the tool button.")]
        public Bitmap Picture
        {
            get
            {
                return _ButtonGlyph;
            }
            set
            {
                _ButtonGlyph = value;
                Invalidate();
            }
        }
        [Category("Appearance"), Description("The caption that will appear on the tool button.")]
        public string Caption
        {
            get
            {
                return _strCaption;
            }
            set
            {
                _strCaption = value;
                // Only the Caption setter resizes; assigning a new Picture does not recompute the
                // minimum size.
                if (AutoSize) AutoSizeToolbutton();
                Invalidate();
            }
        }
        /// <summary>
        /// Hides base Enabled only to force a repaint; a call made through a Control reference
        /// skips the repaint.
        /// </summary>
        new public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Bitmap ButtonPic = Properties.Resources.PlasticPictureButtonBG;

            // Four pixels: the 3-pixel border plus a 1-pixel gap. Caption drawing uses the same
            // value as its top offset.
            int intStart = 3 + 1;
            ImageStateEnum ImagePart = ImageStateEnum.Normal;
            if (!Enabled) ImagePart = ImageStateEnum.Disabled;
            else if (_blnMouseOver)
            {
                if (_blnMouseDown) ImagePart = ImageStateEnum.Pressed;
                else ImagePart = ImageStateEnum.Hilight;
            }
            //draw the back image border[edge effect]

            if (ImagePart > ImageStateEnum.Normal)
            {

                // This first slice stretches a 1-pixel column over the full height between the
                // side borders, so it also fills the interior. The sides come from 3x60 strips at
                // x 0 and x 4, and the corners are 3x3. For Pressed, the bottom corners are read
                // from y 66+63=129.
                g.DrawImage(ButtonPic, new Rectangle(3, 0, Width - 3 - 3, Height),
                    new Rectangle(2, 66 * (int)ImagePart, 1, 66), GraphicsUnit.Pixel);
                g.DrawImage(ButtonPic, new Rectangle(0, 3, 3, Height - 3 - 3),
                    new Rectangle(0, 66 * (int)ImagePart + 3, 3, 60), GraphicsUnit.Pixel);
                g.DrawImage(ButtonPic, new Rectangle(Width - 3, 3, 3, Height - 3 - 3),
                    new Rectangle(4, 66 * (int)ImagePart + 3, 3, 60), GraphicsUnit.Pixel);
                g.DrawImage(ButtonPic, new Rectangle(0, 0, 3, 3),
                    new Rectangle(0, 66 * (int)ImagePart, 3, 3), GraphicsUnit.Pixel);
                g.DrawImage(ButtonPic, new Rectangle(Width - 3, 0, 3, 3),
                    new Rectangle(4, 66 * (int)ImagePart, 3, 3), GraphicsUnit.Pixel);
                g.DrawImage(ButtonPic, new Rectangle(0, Height - 3, 3, 3),
                    new Rectangle(0, 66 * (int)ImagePart + 66 - 3, 3, 3), GraphicsUnit.Pixel);
                g.DrawImage(ButtonPic, new Rectangle(Width - 3, Height - 3, 3, 3),
                    new Rectangle(4, 66 * (int)ImagePart + 66 - 3, 3, 3), GraphicsUnit.Pixel);
            }
            if (_ButtonGlyph != null)
            {
                // The glyph is centred on the whole button when there is no caption; otherwise it
                // starts at intStart and intStart moves the caption past the glyph width.
                int intXOff = (Width / 2) - (_ButtonGlyph.Width / 2);
                if (_strCaption.Length > 0) intXOff = intStart;
                // Integer halves. With Height 22 and a 16-pixel glyph, intYOff is 11-8=3.
                int intYOff = (Height / 2) - (_ButtonGlyph.Height / 2);
                if (Enabled)
                    g.DrawImage(_ButtonGlyph, intXOff, intYOff);
                else
                    ControlPaint.DrawImageDisabled(g, _ButtonGlyph, intXOff, intYOff, Color.Gray);
                // With a 16-pixel glyph, intStart becomes 4+16+3=23, where the caption begins.
                intStart += _ButtonGlyph.Width + PAD_GLYPH_CAPTION;
            }
            // Fill[Draw] the caption
            if (ImagePart == ImageStateEnum.Disabled)
                g.DrawString(_strCaption, Font, Brushes.Gray, intStart, 3 + 1, StringFormat.GenericTypographic);
            else
                g.DrawString(_strCaption, Font, Brushes.Black, intStart, 3 + 1, StringFormat.GenericTypographic);
        }
        private void AutoSizeToolbutton()
        {
            // Starts with 6 pixels for the two 3-pixel borders. Only MinimumSize is changed, so a
            // larger current size is kept.
            int Width = 3 + 3;
            if (_ButtonGlyph != null)
                Width += _ButtonGlyph.Width + PAD_GLYPH_CAPTION;
            if (_strCaption.Length > 0)
            {
                // Measuring happens outside a paint event, so a Graphics is created here and
                // disposed straight after.
                Graphics g = CreateGraphics();
                Width += (int)g.MeasureString(_strCaption, Font).Width;
                g.Dispose();
            }
            // With a 16-pixel glyph and text measured at 40.7, the width is 6+19+40=65, giving a
            // minimum of 65x23; the cast drops the fraction.
            this.MinimumSize = new Size(Width, 23);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hilight and Pressed depend on this flag, so leaving returns the button to its
            // frameless Normal look.
            _blnMouseOver = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _blnMouseDown = true;
            Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The flag clears on any release, and the repaint redraws the button as Hilight or
            // Normal.
            _blnMouseDown = false;
            Invalidate();
        }

    }
}
