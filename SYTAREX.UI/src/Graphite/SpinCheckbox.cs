/*
 * A fixed-height control that draws an optional glyph, a caption area CaptionWidth wide and a
 * checkbox image just right of that area. RectCaption and RectCheckBox derive the layout from
 * CaptionWidth, alignment and glyph width, and both painting and hit testing rely on them.
 * OnMouseDown records whether a press began on the box, and OnMouseUp then toggles the checked
 * state and raises Changed only in that case. OnPaint picks one of six checkbox images from the
 * checked, pressed and hover flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace SYTAREX.UI.Graphite
{
    [DefaultEvent("Changed")]
    public class SpinCheckbox : Control
    {
        private const int PAD = 2;
        /// <summary>
        /// Fixes the control height through its minimum and maximum sizes, and also sets the height
        /// of the caption area.
        /// </summary>
        private const int SPIN_HEIGHT = 15;
        private const int SPIN_WIDTH = 10;
        bool _blnHideDisabledText = false;
        public event EventHandler Changed;
        public event EventHandler MaxChanged;
        public event ChangeVaidationHandler Validate;
        /// <summary>
        /// Width of the caption area including any glyph; the checkbox is drawn at its right edge.
        /// </summary>
        int _intCaptionWidth = 100;
        CaptionAlignments _CaptionAlignment = CaptionAlignments.Left;
        Point _ptMouse;
        private bool _isChecked = false;
        bool _mouseOver = false;
        bool _mouseDown = false;
        Bitmap _bmpImage;


        public SpinCheckbox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Matching minimum and maximum heights pin the height at 15, while width may range
            // from 80 to 99100.
            MinimumSize = new Size(80, SPIN_HEIGHT);
            MaximumSize = new Size(99100, SPIN_HEIGHT);
        }


        public Bitmap Glyph
        {
            get { return _bmpImage; }
            set
            {
                _bmpImage = value;
                this.Invalidate();
            }
        }

        public bool FillVisible
        {
            get { return true; }
            set { }
        }
        public CaptionAlignments CaptionAlignment
        {
            get { return _CaptionAlignment; }
            set
            {
                _CaptionAlignment = value;
                this.Invalidate();
            }
        }
        public event MouseEventHandler SliderMouseDown;
        public event MouseEventHandler SliderMouseUp;
        
        public int CaptionWidth
        {
            get { return _intCaptionWidth; }
            set
            {
                _intCaptionWidth = value;
                this.Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias ;
            // The glyph always sits at the top-left corner and is drawn greyed when the control is
            // disabled.
            if (_bmpImage != null)
            {
                int x = 0;
                if (Enabled)
                    g.DrawImage(_bmpImage, x, 0);
                else
                    ControlPaint.DrawImageDisabled(g, _bmpImage, x, 0, Color.Gray);
                
            }

            Rectangle rectCaption = RectCaption;
            using (StringFormat fmt = new StringFormat())
            {
                // Any alignment other than Left right-aligns the text so it ends against the
                // checkbox.
                if (_CaptionAlignment == CaptionAlignments.Left) fmt.Alignment = StringAlignment.Near;
                else fmt.Alignment = StringAlignment.Far;
                if (Enabled)
                {
                    g.DrawString(this.Text, this.Font, Brushes.Black, rectCaption, fmt);
                }
                else
                {
                    g.DrawString(this.Text, this.Font, Brushes.DimGray, rectCaption, fmt);
                }
            }

            // The pressed state takes precedence over hover when choosing the image.
            if (Checked)
            {
                if (_mouseDown) g.DrawImage(UI.Properties.Resources.CheckBoxCheckedDown, rectCaption.Right, rectCaption.Top);
                else if (_mouseOver) g.DrawImage(UI.Properties.Resources.CheckBoxCheckedOver, rectCaption.Right, rectCaption.Top);
                else g.DrawImage(UI.Properties.Resources.CheckBoxChecked, rectCaption.Right, rectCaption.Top);
            }
            else
            {
                if (_mouseDown) g.DrawImage(UI.Properties.Resources.CheckBoxUnCheckedDown, rectCaption.Right, rectCaption.Top);
                else if (_mouseOver) g.DrawImage(UI.Properties.Resources.CheckBoxUnCheckedOver, rectCaption.Right, rectCaption.Top);
                else g.DrawImage(UI.Properties.Resources.CheckBoxUnChecked, rectCaption.Right, rectCaption.Top);
            }
        }

        /// <summary>
        /// Example: CaptionWidth 100 with a 16-pixel glyph gives width 84. With Left alignment X
        /// becomes 16 and the box starts at 100; otherwise X stays 0 and the box starts at 84.
        /// </summary>
        Rectangle RectCaption
        {
            get
            {
                Rectangle rect = new Rectangle(0, 0, _intCaptionWidth, SPIN_HEIGHT);
                if (_bmpImage != null)
                {
                    rect.Width -= _bmpImage.Width;
                    if (_CaptionAlignment == CaptionAlignments.Left)
                    {
                        rect.X += _bmpImage.Width;
                    }
                }
                return rect;
            }
        }
        /// <summary>
        /// Setting this only repaints; Changed is raised only by a mouse toggle.
        /// </summary>
        public Boolean Checked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                this.Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hover is tracked over the checkbox rectangle only, not the caption, and a repaint
            // happens only when the state changes.
            SetMouseOver(RectCheckBox().Contains(e.Location));
        }
        protected override void OnLeave(EventArgs e)
        {
            // OnLeave fires when focus leaves the control, and it clears hover then.
            SetMouseOver(false);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press counts only if it starts inside the checkbox.
            _mouseDown = RectCheckBox().Contains(e.Location);
            this.Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Toggles whenever the press began on the box, wherever the release happens. Changed
            // receives null event arguments.
            if (_mouseDown)
            {
                _isChecked = !_isChecked;
                if (Changed != null) Changed(this, null);
            }
            _mouseDown = false;
            this.Invalidate();
        }
        private void SetMouseOver(bool mouseOver)
        {
            if (_mouseOver != mouseOver)
            {
                _mouseOver = mouseOver;
                Invalidate();
            }
        }
        /// <summary>
        /// The box is as wide as the caption is high (15) and 16 pixels tall, placed at the
        /// caption's right edge.
        /// </summary>
        Rectangle RectCheckBox()
        {
            Rectangle r = RectCaption;
            return new Rectangle(r.Right, r.Top, r.Height, 16);
        }
        public delegate void ChangeVaidationHandler(object sender, ValidationEventArgs cancelEventArgs);
        /// <summary>
        /// Carries an old and a new float value plus a Cancel flag that starts false.
        /// </summary>
        public class ValidationEventArgs
        {
            float _oldValue;
            float _newValue;
            bool _cancel;
            public ValidationEventArgs(float OldValue, float NewValue)
            {
                _oldValue = OldValue;
                _newValue = NewValue;
                Cancel = false;
            }
            public float OldValue {
                get { return _oldValue; }
            }
            public float NewValue
            {
                get { return _newValue; }
            }
            public Boolean Cancel
            {
                get { return _cancel; }
                set { _cancel = value; }
            }
        }
    }
}
