using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    /// <summary>
    /// Base of the small sliders: holds the value (0..100) and the thumb, and turns
    /// mouse input into SetValue calls. A derived class lays out and paints the thumb.
    /// </summary>
    public abstract class MiniTracker : Control
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// Thumb states in the order of the visual-style states less one.
        /// </summary>
        protected enum TrackerStates { Normal, Hot, Pressed }

        protected class Tracker
        {
            public Rectangle Bounds;
            public TrackerStates State = TrackerStates.Normal;
        }

        protected Tracker _tracker = new Tracker();
        private int _value;
        private const int _minimum = 0;
        private const int _maximum = 100;

        protected MiniTracker()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Setting from code clamps to the range and raises no ValueChanged.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(_minimum, Math.Min(_maximum, value));
                UpdateTrackerPosition();
                Invalidate();
            }
        }

        /// <summary>
        /// Handles a press or drag at (x, y); returns false when the position is refused.
        /// </summary>
        protected abstract bool SetValue(int x, int y);

        protected abstract void UpdateTrackerPosition();

        protected void RaiseValueChanged()
        {
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the value from a position within a travel range; true when the value changed.
        /// </summary>
        protected bool SetPercentage(int Position, int Range)
        {
            if (Range <= 0) return false;
            int newValue = _minimum + (int)Math.Round((double)Position * (_maximum - _minimum) / Range);
            newValue = Math.Max(_minimum, Math.Min(_maximum, newValue));
            if (newValue == _value) return false;
            _value = newValue;
            UpdateTrackerPosition();
            Invalidate();
            return true;
        }

        /// <summary>
        /// The value's position within a travel range.
        /// </summary>
        protected int GetPercentage(int Range)
        {
            if (_maximum == _minimum) return 0;
            return (int)Math.Round((double)(_value - _minimum) * Range / (_maximum - _minimum));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateTrackerPosition();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            _tracker.State = TrackerStates.Pressed;
            SetValue(e.X, e.Y);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                SetValue(e.X, e.Y);
            else
                _tracker.State = _tracker.Bounds.Contains(e.Location) ? TrackerStates.Hot : TrackerStates.Normal;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _tracker.State = _tracker.Bounds.Contains(e.Location) ? TrackerStates.Hot : TrackerStates.Normal;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _tracker.State = TrackerStates.Normal;
            Invalidate();
        }
    }
}
