/*
 * Draws a float-valued slider as a painted track and a bitmap handle, and maps the pointer to a
 * value. TrackRect is the shared geometry: ValueToX places the handle on it when painting, and
 * SetFromX inverts the same mapping for presses and left-button drags. The Value, Min and Max
 * setters clamp but raise nothing. SetFromX clamps too and raises Change only when the value
 * actually differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Graphite
{
    /// <summary>
    /// A plain horizontal slider from Min to Max. Dragging or clicking raises Change; setting
    /// Value from code does not.
    /// </summary>
    [DefaultEvent("Change")]
    public class Slider : Control
    {
        public event EventHandler Change;

        private float _min = 0;
        private float _max = 100;
        private float _value = 0;
        private bool _mouseOver;
        /// <summary>
        /// HandleWidth is read from the normal image only, so the highlight image is positioned by
        /// that width.
        /// </summary>
        private readonly Image _imgHandle = Properties.Resources.MetalSliderHandle4;
        private readonly Image _imgHandleHilight = Properties.Resources.SliderHandleHilight;

        public Slider()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Size = new Size(100, 15);
        }

        public float Min
        {
            get { return _min; }
            // Reassigning Value re-clamps the current value to the new bound.
            set { _min = value; Value = _value; }
        }

        public float Max
        {
            get { return _max; }
            set { _max = value; Value = _value; }
        }

        public float Value
        {
            get { return _value; }
            set
            {
                // If Min exceeds Max, the outer Math.Max wins and the value becomes Min.
                _value = Math.Max(_min, Math.Min(_max, value));
                Invalidate();
            }
        }

        private int HandleWidth
        {
            get { return _imgHandle.Width; }
        }

        /// <summary>
        /// The strip the handle travels along, inset by half a handle at each end.
        /// </summary>
        protected Rectangle TrackRect
        {
            // For a 100-pixel control with a 10-pixel handle, the track starts at x 5 and is 89
            // wide, so the handle stays inside the control at both ends.
            get { return new Rectangle(HandleWidth / 2, 0, Math.Max(1, Width - HandleWidth - 1), Height - 1); }
        }

        private int ValueToX(float value)
        {
            Rectangle track = TrackRect;
            if (_max == _min) return track.Left;
            // Float division; the result is rounded only to place the pixel.
            return track.Left + (int)Math.Round((value - _min) / (_max - _min) * track.Width);
        }

        protected virtual void PaintTrack(Graphics g, Rectangle track)
        {
            Rectangle bar = new Rectangle(track.Left, track.Top + track.Height / 2 - 2, track.Width, 4);
            g.DrawBox(bar, Enabled ? Color.LightGray : Color.Gainsboro, Color.DimGray, 2f, 1f);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintTrack(e.Graphics, TrackRect);
            Image handle = _mouseOver && Enabled ? _imgHandleHilight : _imgHandle;
            // Centres the image vertically using its own height.
            e.Graphics.DrawImage(handle, ValueToX(_value) - HandleWidth / 2, (Height - handle.Height) / 2, handle.Width, handle.Height);
        }

        private void SetFromX(int x)
        {
            Rectangle track = TrackRect;
            // No rounding is applied, so values are fractional: with track Left 5, Width 89 and
            // range 0..100, x 50 gives about 50.56. Points beyond the track fall outside the range
            // and are clamped on the next line.
            float newValue = _min + (float)(x - track.Left) / track.Width * (_max - _min);
            newValue = Math.Max(_min, Math.Min(_max, newValue));
            // Exact float comparison; a move that maps to the same value raises nothing.
            if (newValue == _value) return;
            _value = newValue;
            Refresh();
            if (Change != null) Change(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) SetFromX(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) SetFromX(e.X);
            // Repaints only on the first move after entering, not on every move.
            if (!_mouseOver)
            {
                _mouseOver = true;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            Invalidate();
        }
    }
}
