/*
 * A WinForms color button that shows the current color as a swatch and opens a palette popup when
 * clicked. Two colors are kept: _Color is what is painted and _OldColor is the last committed
 * choice. OnMouseDown copies _Color into _OldColor before showing the popup. While the popup is
 * open, the public methods copy the palette's PreviewColor into one or both fields. When the popup
 * closes, _Color falls back to _OldColor and Changed is raised. Those methods read _objPalette,
 * which is only created on the first click inside the button area.
 */
namespace SYTAREX.UI.Style
{
    using global::SYTAREX.UI.Plastic;
    using global::SYTAREX.UI.Popups;
    using global::SYTAREX.UI.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    [ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Style\\Resources\\Toolbar\\ToolBoxColor.png"), DefaultEvent("Changed")]
    public class StyleColor : Control, IColorPicker
    {
        // Color preview styles

        public enum ColorPreviewStyles
        {
            Solid,
            Line,
            /// <summary>
            /// Normal, Basic and ColorBox take Solid's value, so they compare equal to Solid and
            /// cannot be told apart from it.
            /// </summary>
            Normal = Solid,
            Basic = Solid,
            ColorBox = Solid
        }

        // Events

        public event EventHandler Changed;

        // Private Member Variables

        private bool _blnShowAlpha;
        /// <summary>
        /// Only read when the popup opens, where it adds a row to the palette height.
        /// </summary>
        private bool _blnShowNone;
        /// <summary>
        /// True while the pointer is inside rectButton; it drives the hover look of the background
        /// gradient.
        /// </summary>
        private bool _blnMouseOver;
        private sytarexColorPickerPalette _objPalette;
        private Popup _objPopup;
        /// <summary>
        /// The last committed color; closing the popup restores _Color to this value.
        /// </summary>
        private Color _OldColor;
        private Color _Color = Color.Red;
        private ColorPreviewStyles _PreviewStyle = ColorPreviewStyles.Solid;
        private Bitmap _bmpGlyph;

        public StyleColor()
        {
            // ResizeRedraw is needed because the swatch and arrow positions depend on Width;
            // double buffering with AllPaintingInWmPaint avoids flicker.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The palette and popup are created lazily on the first click, so either may still be
            // null here.
            if (disposing && _objPalette != null)
            {
                _objPalette._Parent = null;
                _objPalette.Dispose();
            }

            if (disposing && _objPopup != null)
            {
                _objPopup.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum height are both 16, so only the width can change, between 18 and
        /// 200.
        /// </summary>
        private void InitializeComponent()
        {
            MaximumSize = new Size(200, 16);
            MinimumSize = new Size(18, 16);
            Size = new Size(60, 16);
        }

        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
                Invalidate();
            }
        }

        public bool ShowAlpha
        {
            get
            {
                return _blnShowAlpha;
            }
            set
            {
                _blnShowAlpha = value;
                Invalidate();
            }
        }

        public ColorPreviewStyles PreviewStyle
        {
            get
            {
                return _PreviewStyle;
            }
            set
            {
                _PreviewStyle = value;
                Invalidate();
            }
        }

        public bool ShowNone
        {
            get
            {
                return _blnShowNone;
            }
            // No Invalidate here, because this value does not affect painting, only the popup
            // layout.
            set
            {
                _blnShowNone = value;
            }
        }

        public Bitmap Glyph
        {
            get
            {
                return _bmpGlyph;
            }
            // A glyph is drawn at the top-left corner and shifts the button area right by its
            // width plus 2.
            set
            {
                _bmpGlyph = value;
                Invalidate();
            }
        }

        private void CreatePopup()
        {
            _objPalette = new sytarexColorPickerPalette(this);

            _objPopup = new Popup(_objPalette);
            _objPopup.Closed += new ToolStripDropDownClosedEventHandler(popup_Closed);
        }

        /// <summary>
        /// Any color that was only previewed is dropped in favor of _OldColor. Changed is raised on
        /// every close, even when the color did not change.
        /// </summary>
        private void popup_Closed(object sender, EventArgs e)
        {
            _Color = _OldColor;
            Invalidate();

            // Trigger our changed eventhandler
            if (Changed != null)
                Changed(this, e);
        }

        // Sets the current color to the previously selected color

        public void ColorReset()
        {
            _Color = _OldColor;
            Invalidate();
        }

        // Sets the current color

        public void ColorChanged()
        {
            _OldColor = _objPalette.PreviewColor;
        }

        /// <summary>
        /// Keeps the RGB of _OldColor and takes only the alpha from the preview. For example, old
        /// (255,10,20,30) with a preview alpha of 128 gives (128,10,20,30) for both fields.
        /// </summary>
        public void AlphaChanged()
        {
            sytarexColorPickerPalette objPalette = _objPalette;
            _Color = _OldColor = Color.FromArgb(objPalette.PreviewColor.A, _OldColor);
            Invalidate();
        }

        // Sets the current color

        public void ColorPreview()
        {
            _Color = _objPalette.PreviewColor;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            try
            {
                Rectangle rect = rectButton;
                if (_bmpGlyph != null) e.Graphics.DrawImage(_bmpGlyph, 0, 0);

                PlasticGradientRenderer.PaintBackground(e.Graphics, rect, Enabled, _blnMouseOver, false, false, ButtonBorders.Full, null);
                e.Graphics.DrawImage(Resources.PickerArrow, Width - 11, 6);

                // The left 15 pixels hold the SMStyleColor icon and the right 14 hold the arrow.
                // With no glyph and a 60x16 control this gives X=15, Y=3, 31x9, ending before the
                // arrow at x=49.
                Rectangle colorRect = new Rectangle(rectButton.X + 15, rectButton.Y + 3, rectButton.Width - 29, rectButton.Height - 7);

                if (Enabled)
                {
                    g.DrawImage(Resources.SMStyleColor, rect.X + 2, 2);
                    // no color
                    if (_Color == Color.Empty)
                    {
                        // Only Color.Empty itself draws the cross; a fully transparent color still
                        // draws as a filled swatch.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.DrawLine(Pens.Black, colorRect.Left, colorRect.Top, colorRect.Right, colorRect.Bottom);
                        g.DrawLine(Pens.Black, colorRect.Left, colorRect.Bottom, colorRect.Right, colorRect.Top);
                    }
                    else
                    {
                        // An opaque copy of the color, so the left half can show the color without
                        // its alpha.
                        using (SolidBrush br = new SolidBrush(Color.FromArgb(255, _Color)))
                        {
                            // if alpha is shown
                            if (_blnShowAlpha)
                            {
                                // transparency pattern
                                using (TextureBrush brush = new TextureBrush(Resources.TransPat))
                                {
                                    g.FillRectangle(brush, colorRect);
                                }

                                // left half
                                Rectangle leftRect = colorRect;
                                // The whole rectangle gets the translucent color over the checker
                                // pattern, then the left half is painted over opaque, giving a
                                // side-by-side comparison.
                                leftRect.Width /= 2;

                                // color with alpha
                                g.FillRectangle(new SolidBrush(_Color), colorRect);

                                // left half without alpha
                                g.FillRectangle(br, leftRect);
                            }
                            else
                            {
                                g.FillRectangle(br, colorRect);
                            }
                        }
                    }

                    // The border is drawn after the fill so the fill cannot cover it.
                    g.DrawRectangle(Pens.SlateGray, colorRect);
                }
                else
                {
                    // When disabled, only a grayed icon is drawn, with no swatch and no border.
                    ControlPaint.DrawImageDisabled(g, Resources.SMStyleColor, rect.X + 2, 2, Color.Gray);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For a glyph 16 wide on a 60-wide control this gives X=18 and Width=42.
        /// </summary>
        private Rectangle rectButton
        {
            get
            {
                if (Glyph == null)
                    return ClientRectangle;

                Rectangle rect = this.ClientRectangle;
                rect.X += Glyph.Width + 2;
                rect.Width -= Glyph.Width + 2;
                return rect;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Clicks on the glyph area are ignored.
            if (!rectButton.Contains(e.Location))
            {
                return;
            }
            if (_objPalette == null)
            {
                this.CreatePopup();
            }
            if (_Color == Color.Empty)
            {
                // The palette's Alpha value holds transparency rather than opacity: A=200 gives
                // 55, while both opaque and Empty give 0.
                _objPalette.Alpha.Value = 0f;
            }
            else
            {
                _objPalette.Alpha.Value = 0xff - _Color.A;
            }
            // Snapshot taken before showing, so closing without a commit restores this color.
            _OldColor = _Color;
            _objPalette.PreviewColor = _Color;
            _objPalette.ShowAlpha = _blnShowAlpha;
            _objPalette.ShowNone = _blnShowNone;
            // The base height is 103; the alpha row adds 15 and the None row adds 13, so both rows
            // give 131.
            int num = 103;
            if (_blnShowAlpha)
            {
                num += 15;
            }
            if (_blnShowNone)
            {
                num += 13;
            }
            Size size = new Size(_objPalette.Width, num);
            // Setting the minimum and maximum to the same size locks the palette at that size.
            _objPalette.MaximumSize = size;
            _objPalette.MinimumSize = size;
            _objPalette.Size = size;
            // The popup is sized to match the palette before its contents are laid out and it is
            // shown under this control.
            _objPopup.Size = _objPalette.Size;
            _objPopup.ResizeContents();
            _objPopup.Show(this);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool flag = rectButton.Contains(e.Location);
            // Repaints only when the hover state flips, not on every move.
            if (_blnMouseOver != flag)
            {
                _blnMouseOver = flag;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }
    }
}
