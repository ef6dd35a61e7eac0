/*
 * A container control that paints itself as a rounded box with optional aligned text. The fill
 * comes from FillColor, or, when IsClickable is set, from PressColor while a mouse button is down
 * and from HilightColor while the pointer is over it. The mouse enter, leave, down and up handlers
 * only update two flags and repaint; they raise no events of their own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace SYTAREX.UI.Plastic {
    // now draws its own background
    public class RoundedButton : ContainerControl {

        #region Constructors and Lifetime

        public RoundedButton() {
            SetStyle(ControlStyles.ContainerControl | ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Pointer state read by OnPaint. Both flags are tracked even when the control is not
        /// clickable, but they change the color only when it is.
        /// </summary>
        bool _blnMouseDown, _blnMouseOver;
        #region Properties

        public Color BorderColor {
            get { return _BorderColor; }
            set {
                _BorderColor = value;
                Invalidate();
            }
        }
        public Color FillColor {
            get { return _FillColor; }
            set {
                _FillColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Also sets the text inset in OnPaint, so a larger radius narrows the text area.
        /// </summary>
        public float CornerRadius {
            get { return _CornerRadius; }
            set {
                _CornerRadius = value;
                Invalidate();
            }
        }
        public ContentAlignment TextAlign {
            get { return _TextAlign; }
            set {
                _TextAlign = value;
                Invalidate();
            }
        }
        public bool IsClickable {
            get { return _isClickable; }
            set {
                _isClickable = value; 
            }
        }
        public Color HilightColor {
            get { return _HilightColor; }
            set { _HilightColor = value; Invalidate(); }
        }
        public Color PressColor {
            get { return _PressColor; }
            set { _PressColor = value; Invalidate(); }
        }
        #endregion

        #region Fields

        private Color _BorderColor = Color.Black;
        private Color _FillColor = Color.DarkGray;
        private Color _HilightColor = Color.Orange;
        private Color _PressColor = Color.DarkOrange;

        private float _CornerRadius = 7f;
        /// <summary>
        /// Off by default, so the button keeps FillColor whatever the mouse does.
        /// </summary>
        private bool _isClickable = false;
        private ContentAlignment _TextAlign = ContentAlignment.TopLeft;
        #endregion

        #region Methods

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            var rect = (RectangleF)ClientRectangle;
            rect.Width -= 1;        // needed so that borders are drawn fully
            rect.Height -= 1;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Color c = _FillColor;
            if (_isClickable) {
                // Pressed wins over hover.
                if (_blnMouseDown) c = _PressColor;
                else if (_blnMouseOver) c = _HilightColor; 
            }
            // With BorderColor set to Color.Empty the whole box, fill included, is skipped,
            // leaving only the text over the background.
            if (_BorderColor != Color.Empty) {
                e.Graphics.DrawBox(rect, c, _BorderColor, _CornerRadius);
            }
            if (!string.IsNullOrEmpty(Text)) {
                var textRect = rect;
                // The text is inset by half the corner radius on every side to keep it clear of
                // the rounded corners; with the default radius of 7 that is 3.5 pixels.
                textRect.Inflate(-CornerRadius / 2, -CornerRadius / 2);
                using (var format = new StringFormat()) {
                    format.LoadContentAlignment(_TextAlign);
                    e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), textRect, format);
                }
            }
        }
        // -------------------------------------------------------------------------
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            _blnMouseOver = true;
            Invalidate();
        }
        // -------------------------------------------------------------------------
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            _blnMouseDown = true;
            Invalidate();
        }
        // -------------------------------------------------------------------------
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            _blnMouseDown = false;
            Invalidate();
        }
        // -------------------------------------------------------------------------

        #endregion



        protected override void Dispose(bool disposing) {
            // components is created in InitializeComponent and is disposed before the base
            // control.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
