/*
 * Draws a rounded or pill-shaped button with a centred caption. It repaints whenever a look
 * property changes or the mouse enters, leaves, presses or releases. The mouse handlers only flip
 * two flags and invalidate. OnPaint reads those flags and, with HotTracking on, picks the pressed
 * fill over the hover fill over ButtonColor. A corner radius of -1 or lower switches to half the
 * height, which gives round ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace SYTAREX.UI.Graphite
{
    public class BadgeButton : System.Windows.Forms.Control
    {
        private Color _colorButton = Color.Red;

        private Color _colorBorder = Color.White;

        private int _intBorderSize = 2;

        private string _strText = "";

        private bool _blnHotTracking = false;

        private bool _mouseOver = false;

        private bool _mouseDown = false;

        /// <summary>
        /// Values of -1 or lower make OnPaint use half the control height instead of this radius.
        /// </summary>
        private int _cornerRadius = 3;

        public BadgeButton()
        {
            // Double buffering with all painting done in WM_PAINT skips a separate background
            // erase, and ResizeRedraw repaints the whole control on every size change so the shape
            // scales with it.
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            get
            {
                // Never null: Mono reads it as the window caption when the handle is made.
                return _strText ?? "";
            }

            set
            {
                _strText = value;
                Invalidate();
            }
        }

        public Color ButtonColor
        {
            get
            {
                return _colorButton;
            }

            set
            {
                _colorButton = value;
                Invalidate();
            }
        }

        public Color BorderColor
        {
            get
            {
                return _colorBorder;
            }

            set
            {
                _colorBorder = value;
                Invalidate();
            }
        }

        public int BorderSize
        {
            get
            {
                return _intBorderSize;
            }

            set
            {
                _intBorderSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only when this is true does OnPaint swap the fill for the pressed or hover colours; the
        /// mouse flags are tracked either way.
        /// </summary>
        public bool HotTracking
        {
            get
            {
                return _blnHotTracking;
            }

            set
            {
                _blnHotTracking = value;
            }
        }

        public int CornerRadius
        {
            get
            {
                return _cornerRadius;
            }

            set
            {
                _cornerRadius = value;
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            Invalidate();
        }

        /// <summary>
        /// The pressed flag is set for any mouse button, not only the left one.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mouseDown = true;
            Invalidate();
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _mouseDown = false;
            Invalidate();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            float corner = 0;
            // Example: a radius of 3 gives a corner of 3, while a radius of -1 on a 25-pixel-high
            // control gives 25 / 2 = 12 by integer division.
            if (_cornerRadius > -1)
                corner = _cornerRadius;
            else
                // Circle or ellipse
                corner = this.Height / 2;
            // Two pixels come off the width and height so the border fits in the client area; an
            // 80x25 control yields a 78x23 box at the origin.
            RectangleF rect = new RectangleF(0f,0f,this.Width-2,this.Height-2);
            Color p_color = _colorButton;
            if (_blnHotTracking)
            {
                // Pressed is tested before hover, so holding a button down inside the control
                // shows the pressed fill rather than the hover fill.
                if (_mouseDown)
                    graph.DrawBox(rect, SYTAREX.UI.Plastic.PlasticGradientRenderer.ColorsPressed, _colorBorder, corner, 1);
                else if (_mouseOver)
                    graph.DrawBox(rect, SYTAREX.UI.Plastic.PlasticGradientRenderer.ColorsSelected, _colorBorder, corner, 1);
                else
                    graph.DrawBox(rect, p_color, _colorBorder, corner, 1);
            }
            else
            {
                     graph.DrawBox(rect, p_color, _colorBorder, corner, 1);   
            }

            // Shrinking by 2 on each side keeps the caption off the border: the 78x23 box becomes
            // 74x19, starting at (2,2).
            rect.Inflate(-2, -2);
            // The format centres the caption both ways inside the inner box, and DrawString wraps
            // it there when it is wider than the box.
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                Brush textBrush = new SolidBrush(this.ForeColor);
                graph.DrawString(this.Text, this.Font, textBrush, rect, format);
            }
        }
    }
}
