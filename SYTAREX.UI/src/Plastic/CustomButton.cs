/*
 * A fixed-size button control that paints one frame of a vertical image strip holding five stacked
 * frames: normal, highlight, pressed, checked and disabled. The mouse handlers track hover and
 * press flags and call Invalidate, and OnPaint picks the frame from Enabled, those flags and
 * Checked. Assigning ButtonImage resizes the control to one frame of the new strip. With no image,
 * the built-in resource strip is used for both sizing and painting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace SYTAREX.UI.Plastic
{
    #region Markup

    [System.Drawing.ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\CustomButton\CustomButton.toolbox.png")]
    [System.ComponentModel.DefaultEvent("Click")]
    
    #endregion
    
    public class CustomButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// Current image strip; a null value falls back to the resource strip in both
        /// AutoSizeToolbutton and OnPaint.
        /// </summary>
        private Bitmap _bmpCustomDraw = Properties.Resources.CustomButton;
        private bool _blnChecked = false;

        public enum ToolButtonType
        {
            Normal = 0,
            Toggle = 1
        }

        /// <summary>
        /// Each value is the frame's row index within the strip, counted from the top.
        /// </summary>
        private enum ImageStateEnum
        {
            Normal = 0,
            Hilight = 1,
            Pressed = 2,
            Checked = 3,
            Disabled = 4
        }

        private bool _blnMouseDown;
        private bool _blnMouseOver;

        private void AutoSizeToolbutton()
        {
            Bitmap bmp = _bmpCustomDraw ?? Properties.Resources.CustomButton;
            // Frame height is a fifth of the strip, so a 24 by 110 strip gives a 24 by 22 button;
            // setting minimum and maximum to the same size stops the button from being resized.
            MaximumSize = new Size(bmp.Width, bmp.Height / 5);
            MinimumSize = MaximumSize;
            Size = MaximumSize;
        }

        public CustomButton()
        {
            InitializeComponent();
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (_bmpCustomDraw != null) { _bmpCustomDraw.Dispose(); }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.BackColor = System.Drawing.Color.Gainsboro;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.MaximumSize = new System.Drawing.Size(200, 22);
            this.MinimumSize = new System.Drawing.Size(24, 22);
            this.Name = "sytarexPlasticToolButton";
            this.Size = new System.Drawing.Size(24, 22);
            this.ResumeLayout(false);
        }

        #region Markup

        [System.ComponentModel.Description("The image that will appear on the tool button.")]
        [System.ComponentModel.Category("Appearance")]
        #endregion
        
        public Bitmap ButtonImage
        {
            get { return _bmpCustomDraw; }
            set
            {
                _bmpCustomDraw = value;
                // Assigning null here sizes and paints the button from the default image, as
                // OnPaint does.
                AutoSizeToolbutton();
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

        #region Markup

        [System.ComponentModel.Description("Specifies is the button should appear checked.")]
        [System.ComponentModel.Category("Appearance")]
        #endregion
        
        public bool Checked
        {
            get { return _blnChecked; }
            set
            {
                _blnChecked = value;
                Invalidate();
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics dc = e.Graphics;

            // draw toolbox icon
            Bitmap bmp;

            if (_bmpCustomDraw == null)
                bmp = Properties.Resources.CustomButton;
            else
                bmp = _bmpCustomDraw;

            // retrieve toolbutton source image
            int iHeight = bmp.Height / 5;
            ImageStateEnum imgstate = ImageStateEnum.Normal;

            // Disabled wins over everything; under the pointer the button shows pressed while a
            // mouse button is down and highlight otherwise; Checked only shows when the pointer is
            // not over the button.
            if (!Enabled)
                imgstate = ImageStateEnum.Disabled;
            else if (_blnMouseOver)
            {
                if (_blnMouseDown)
                    imgstate = ImageStateEnum.Pressed;
                else
                    imgstate = ImageStateEnum.Hilight;
            }
            else if (_blnChecked)
                imgstate = ImageStateEnum.Checked;

            // The source row is the state index times the frame height, so Pressed (2) on 22-pixel
            // frames reads from Y 44; the frame is copied unscaled to the top-left corner.
            dc.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, iHeight), new Rectangle(0, (int)imgstate * iHeight, bmp.Width, iHeight), GraphicsUnit.Pixel);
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
            // The press flag stays set if the pointer leaves while the button is held; OnPaint
            // ignores it until the pointer returns.
            _blnMouseDown = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _blnMouseDown = false;
            Invalidate();
        }
    }
}
