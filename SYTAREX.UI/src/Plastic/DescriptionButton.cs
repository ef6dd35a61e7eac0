/*
 * A button control that draws an optional glyph, a bold caption and a wrapped description, either
 * with the glyph at the left and the text to its right, or with glyph and text centred and
 * stacked. OnPaint derives a visual state from Enabled, Checked and the hover and press flags kept
 * by the mouse handlers, paints a gradient background for that state through PaintBackground, then
 * lays out the glyph and text. With AutoSize on, AutoSizeButton sets Height to fit the glyph or
 * the wrapped description, and runs when the image or description changes or the control is
 * resized. A designer class adds a dashed outline at design time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.UI.Plastic;
using System.ComponentModel.Design;

namespace SYTAREX.UI.Plastic
{
    #region Markup

    [System.Drawing.ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\DescriptionButton\DescriptionButton.toolbox.png")]
    [System.ComponentModel.DefaultEvent("Click")]
    [System.ComponentModel.Designer(typeof(sytarexPlasticDescriptionButtonDesigner))]
    
    #endregion

    public class DescriptionButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// Normal and HighlightOnHover share the value of HilightOrange, so all three compare
        /// equal.
        /// </summary>
        public enum DescriptionButtonHilightStyle
        {
            HilightOrange = 0,
            HilightBlue = 1,
            HilightGrey = 2,
            Normal = HilightOrange,
            HighlightOnHover = HilightOrange,
        }

        /// <summary>
        /// Top is painted through the same centred, stacked branch as Bottom.
        /// </summary>
        public enum CaptionPositions
        {
            Right = 0,
            Bottom = 1,
            Top = 2
        }

        /// <summary>
        /// These values are only compared against in this class.
        /// </summary>
        private enum ImageStateEnum
        {
            Disabled = -2,
            Normal = 2,
            Hilight = 0,
            Pressed = 1
        }

        private Bitmap _ButtonGlyph;

        private string _strCaption = "Caption";
        private string _strDescription = "Description";

        private bool _blnChecked = false;
        private bool _blnShowBackground = false;
        private CaptionPositions _CaptionPosition = CaptionPositions.Right;

        private bool _blnMouseDown = false;
        private bool _blnMouseOver = false;
        private DescriptionButtonHilightStyle _HilightStyle = DescriptionButtonHilightStyle.HilightOrange;
        /// <summary>
        /// Exposed as CaptionPadding: it is the starting X of the text in the right-caption layout
        /// and is added to the caption's Y position in the stacked layout.
        /// </summary>
        private int intGlyphOffset = 4;
        /// <summary>
        /// Gap in pixels between the control edge and the glyph, and between the glyph and the
        /// text.
        /// </summary>
        private const int PAD_GLYPH_CAPTION = 8;


        public DescriptionButton()
        {
            // SupportsTransparentBackColor must be set before InitializeComponent assigns a
            // Transparent BackColor, which WinForms otherwise rejects; Selectable lets the button
            // take focus.
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.Selectable | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (_ButtonGlyph != null)
                {
                    _ButtonGlyph.Dispose();
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.MinimumSize = new System.Drawing.Size(24, 22);
            this.Name = "sytarexPlasticDescriptionButton";
            this.Size = new System.Drawing.Size(24, 22);
            this.ResumeLayout(false);
        }

        #region Markup

        [System.ComponentModel.Description("The image that will appear on the tool button.")]
        [System.ComponentModel.Category("Appearance")]
        #endregion

        public Bitmap Image
        {
            get { return _ButtonGlyph; }
            set
            {
                _ButtonGlyph = value;
                // Both glyph dimensions feed the autosize calculation, so the height is recomputed
                // before repainting.
                if (AutoSize) AutoSizeButton();
                Invalidate();
            }
        }

        #region Markup

        [System.ComponentModel.Description("The caption or title that will appear on the description button in bold.")]
        [System.ComponentModel.Category("Appearance")]
        #endregion

        public string Caption
        {
            get { return _strCaption; }
            set
            {
                _strCaption = value;
                Invalidate();
            }
        }

        #region Markup

        [System.ComponentModel.Description("The caption that will appear on the tool button.")]
        [System.ComponentModel.Category("Appearance")]
        #endregion

        public string Description
        {
            get { return _strDescription; }
            set
            {
                _strDescription = value;
                if (AutoSize) AutoSizeButton();
                Invalidate();
            }
        }

        /// <summary>
        /// Override base Enabled for entire window.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                Invalidate();
            }
        }

        public DescriptionButtonHilightStyle HilightStyle
        {
            get { return _HilightStyle; }
            set
            { _HilightStyle = value; }
        }

        public CaptionPositions CaptionPosition
        {
            get { return _CaptionPosition; }
            set
            {
                _CaptionPosition = value;
                Invalidate();
            }
        }

        public bool Checked
        {
            get { return _blnChecked; }
            set
            {
                _blnChecked = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only matters in the Normal state, where PaintBackground draws nothing unless this is
        /// true.
        /// </summary>
        public bool ShowBackground
        {
            get { return _blnShowBackground; }
            set
            {
                _blnShowBackground = value;
            }
        }

        public int CaptionPadding
        {
            get { return intGlyphOffset; }
            set { intGlyphOffset = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Set Background Color
            Graphics dc = e.Graphics;

            Bitmap imgBGBrush = Properties.Resources.DButtonBG;
            if (_HilightStyle == DescriptionButtonHilightStyle.HilightBlue) imgBGBrush = Properties.Resources.DButtonBlueBG;
            if (_HilightStyle == DescriptionButtonHilightStyle.HilightGrey) imgBGBrush = Properties.Resources.DButtonGreyBG;

            int intOffset = intGlyphOffset;

            // Checked is applied first so that Disabled and the hover states below override it; a
            // checked button without the pointer over it paints as Pressed.
            ImageStateEnum State = ImageStateEnum.Normal;

            if (_blnChecked) State = ImageStateEnum.Pressed;

            if (!Enabled)
                State = ImageStateEnum.Disabled;
            else if (_blnMouseOver)
            {
                if (_blnMouseDown)
                    State = ImageStateEnum.Pressed;
                else
                    State = ImageStateEnum.Hilight;
            }

            // The background is painted first so the glyph and text are drawn on top of it.
            this.PaintBackground(dc, State);

            #region = Paint Caption and Description UNADORNED =

            // Any exception thrown while drawing the glyph or text is caught and ignored, so
            // painting stops at that point without propagating.
            try
            {
                using (Brush bfButton = new SolidBrush(Color.FromArgb(40, 40, 40)))
                {
                    #region = Right Caption, Left Icon =
                    if (_CaptionPosition == CaptionPositions.Right)
                    {
                        // Paint Button Glyph
                        if (_ButtonGlyph != null)
                        {
                            int intX = PAD_GLYPH_CAPTION;
                            // In the right-caption layout the glyph sits 8 pixels from the left
                            // and is centred vertically.
                            int intY = Height / 2 - _ButtonGlyph.Height / 2;

                            if (Enabled)
                                dc.DrawImage(_ButtonGlyph, intX, intY);
                            else
                                ControlPaint.DrawImageDisabled(dc, _ButtonGlyph, intX, intY, Color.Gray);

                            // The text starts after the padding, the glyph and a 12-pixel gap:
                            // CaptionPadding 4 and a 32-pixel glyph give X 48.
                            intOffset = intOffset + _ButtonGlyph.Width + (PAD_GLYPH_CAPTION + 4);

                        }

                        // Paint Caption
                        int intTop = DescriptionTop(dc);
                        if (_strCaption.Length > 0)
                        {
                            // The bold caption reuses the control's font name and size, and
                            // GenericTypographic draws it without extra leading space at (offset,
                            // 4).
                            Font fText = new Font(Font.Name, Font.Size, FontStyle.Bold);

                            // Draw Caption
                            if (State == ImageStateEnum.Disabled)
                                dc.DrawString(_strCaption, fText, Brushes.Gray, intOffset, 4, StringFormat.GenericTypographic);
                            else
                                dc.DrawString(_strCaption, fText, bfButton, intOffset, 4, StringFormat.GenericTypographic);

                            fText.Dispose();
                        }

                        // The description box starts under the caption area given by
                        // DescriptionTop, ends 8 pixels before the right edge and 4 above the
                        // bottom, and the text wraps within it.
                        RectangleF rectDescription = new RectangleF(intOffset, intTop, Width - intOffset - PAD_GLYPH_CAPTION, Height - intTop - 4);
                        if (State == ImageStateEnum.Disabled)
                            dc.DrawString(_strDescription, Font, Brushes.Gray, rectDescription);
                        else
                            dc.DrawString(_strDescription, Font, bfButton, rectDescription);
                    }
                    #endregion
                    #region = Bottom Caption, Center Icon =
                    else
                    {
                        // Paint Button Glyph
                        if (_ButtonGlyph != null)
                        {
                            int intY = PAD_GLYPH_CAPTION;

                            // Without a caption the glyph is centred vertically instead of sitting
                            // 8 pixels below the top.
                            if (_strCaption.Length == 0)
                                intY = Height / 2 - _ButtonGlyph.Height / 2;

                            // The glyph is centred horizontally.
                            int intX = Width / 2 - _ButtonGlyph.Width / 2;

                            if (Enabled)
                                dc.DrawImage(_ButtonGlyph, intX, intY);
                            else
                                ControlPaint.DrawImageDisabled(dc, _ButtonGlyph, intX, intY, Color.Gray);

                            // The caption's Y becomes CaptionPadding plus glyph height plus 8, so
                            // padding 4 and a 32-pixel glyph put the caption at Y 44.
                            intOffset = intOffset + _ButtonGlyph.Height + PAD_GLYPH_CAPTION;
                        }

                        // Paint Caption
                        if (_strCaption.Length > 0)
                        {
                            // In the stacked layout the description is drawn only inside this
                            // block, so an empty caption also hides the description.
                            Rectangle rectDescription = new Rectangle(0, intOffset, Width, Height);

                            using (Font fText = new Font(Font.Name, Font.Size, FontStyle.Bold))
                            {
                                using (StringFormat objStringFormat = new StringFormat())
                                {
                                    // Centred and top-aligned, so each line of the caption and the
                                    // description is centred across the full width.
                                    objStringFormat.Alignment = StringAlignment.Center;
                                    objStringFormat.LineAlignment = StringAlignment.Near;

                                    // Create Newlines
                                    string strDraw = _strCaption.Replace(@"\n", "\n");

                                    // Draw Caption
                                    if (State == ImageStateEnum.Disabled)
                                        dc.DrawString(strDraw, fText, Brushes.Gray, rectDescription, objStringFormat);
                                    else
                                        dc.DrawString(strDraw, fText, bfButton, rectDescription, objStringFormat);


                                    if (_strDescription.Length > 0)
                                    {
                                        SizeF szCaption = dc.MeasureString(strDraw, fText);
                                        // The description starts below the caption's measured
                                        // height, taken after literal backslash-n sequences became
                                        // real line breaks, so a multi-line caption pushes it
                                        // further down.
                                        rectDescription = new Rectangle(0, (int)(intOffset + szCaption.Height), Width, Height);

                                        strDraw = _strDescription.Replace(@"\n", "\n");
                                        // Draw Description
                                        if (State == ImageStateEnum.Disabled)
                                            dc.DrawString(strDraw, Font, Brushes.Gray, rectDescription, objStringFormat);
                                        else
                                            dc.DrawString(strDraw, Font, bfButton, rectDescription, objStringFormat);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            catch
            {
            }

            #endregion
        }

        private void PaintBackground(Graphics dc, ImageStateEnum State)
        {
            // In the Normal state nothing is painted unless ShowBackground is set, leaving the
            // transparent back colour visible.
            if (State == ImageStateEnum.Normal && !_blnShowBackground)
                return;

            SYTAREX.UI.Plastic.GradientItemColors bgColors;
            // Normal falls to the default case and uses the regular enabled colours.
            switch (State)
            {
                case ImageStateEnum.Hilight :
                    bgColors = SYTAREX.UI.Plastic.PlasticGradientRenderer.ColorsSelected;
                    break;
                case ImageStateEnum.Pressed :
                    bgColors = SYTAREX.UI.Plastic.PlasticGradientRenderer.ColorsPressed;
                    break;
                case ImageStateEnum.Disabled :
                    bgColors = SYTAREX.UI.Plastic.PlasticGradientRenderer.ColorsDisabled;
                    break;
                default :
                    bgColors = SYTAREX.UI.Plastic.PlasticGradientRenderer.ColorsEnabledNormal;
                    break;
            }
            PlasticGradientRenderer.DrawGradientRectangle(dc, ClientRectangle, bgColors, ButtonBorders.Full);

        }

        // Determine where to draw the description based on drawn caption
        private int DescriptionTop(Graphics dc)
        {
            // With no caption the description starts 4 pixels from the top; otherwise it starts 6
            // pixels below the bold caption's measured height, so a 13.6-pixel caption gives
            // (int)19.6 = 19.
            int intTop = 4;
            if (_strCaption.Length > 0)
            {
                Font fText = new Font(Font.Name, Font.Size, FontStyle.Bold);
                intTop = (int)(dc.MeasureString(_strCaption, fText).Height + 6);
            }
            return intTop;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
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
            _blnMouseDown = false;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The height is recomputed from the new width, since a narrower button wraps the
            // description into more lines.
            if (AutoSize)
                AutoSizeButton();
        }

        private void AutoSizeButton()
        {
            // Starts from the glyph height plus 8; without a glyph this floor is zero.
            int intHeight = 0;
            if (_ButtonGlyph != null)
            {
                intHeight = _ButtonGlyph.Height + PAD_GLYPH_CAPTION;
            }

            // Check Description Height
            using (Graphics dc = this.CreateGraphics())
            {
                using (System.Drawing.StringFormat objStringFormatDetail = new System.Drawing.StringFormat())
                {
                    objStringFormatDetail.Trimming = StringTrimming.Word;
                    int intOffset = 4;
                    // Mirrors the right-caption text offset, taking 4 as the padding, so the
                    // measuring width is Width minus this offset minus 8.
                    if (_ButtonGlyph != null) intOffset += _ButtonGlyph.Width + (PAD_GLYPH_CAPTION + 4);

                    SizeF szDescription = dc.MeasureString(_strDescription, Font, (Width - intOffset) - PAD_GLYPH_CAPTION);
                    // The needed height is the wrapped description plus the caption area above it
                    // and a 4-pixel bottom margin, and the larger of this and the glyph floor
                    // wins: a 26-pixel description under a 19-pixel caption area gives 49.
                    int intDescriptoinHeight = (int)(szDescription.Height + DescriptionTop(dc) + 4);
                    if (intDescriptoinHeight > intHeight) intHeight = intDescriptoinHeight;
                }
            }

            this.Height = intHeight;
        }

    }

    #region Markup

    /// <summary>
    /// Draws a dashed gray rectangle one pixel inside the control's bounds in the designer, so a
    /// transparent button with no background still shows its extent.
    /// </summary>
    internal class sytarexPlasticDescriptionButtonDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        private Control objControl = null;

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            // Kept so OnPaintAdornments can read the control's current size.
            objControl = (Control)component;
        }

        #region UserControl Designer Paint Adornments
        protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintAdornments(e);

            Graphics g = e.Graphics;

            // Draw A Border around the button
            using (Pen pDesignBorder = new Pen(Color.Gray, 1F))
            {
                pDesignBorder.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(pDesignBorder, 0, 0, objControl.Width - 1, objControl.Height - 1);
            }

        }
        #endregion


    }

    #endregion
}
