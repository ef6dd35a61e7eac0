/*
 * Draws an integer range over a tick scale and lets the left mouse button reshape it. ValueToX and
 * DeltaToValue convert between scale values and pixels inside BarRect, which ThumbRect and OnPaint
 * share. OnMouseDown picks a drag mode and records the pointer X and the range at that moment.
 * Each OnMouseMove rebuilds the range from that record, not from the previous move, so rounding
 * never accumulates, and OnMouseUp ends the drag. The property setters only store and repaint:
 * they clamp nothing and keep no order between Start and End.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Graphite
{
    /// <summary>
    /// A horizontal bar over a tick scale from Min to Max with a thumb spanning Start to End.
    /// Dragging the thumb moves the range, dragging an edge of it moves that end. Only user
    /// drags raise Changed; the bar is laid out inside Padding.
    /// </summary>
    [DefaultEvent("Changed")]
    public class ScaleScrollBarH : Control
    {
        public event SimpleEventHandler Changed;

        /// <summary>
        /// Pixel tolerance on either side of a thumb edge that counts as grabbing that edge.
        /// OnMouseDown tests Start first, so on a thumb 6 pixels wide or less, where the two zones
        /// overlap, the Start edge wins.
        /// </summary>
        private const int EDGE = 3;
        private int _min = 0;
        private int _max = 100;
        private int _start = 10;
        private int _end = 60;

        /// <summary>
        /// None means no drag is active; each other mode names the part of the range a drag
        /// rewrites.
        /// </summary>
        private enum DragModes { None, Start, End, Move }
        private DragModes _drag = DragModes.None;
        /// <summary>
        /// Pointer X and range captured at the press; every move is measured against these.
        /// </summary>
        private int _dragX;
        private int _dragStart;
        private int _dragEnd;

        public ScaleScrollBarH()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public int Min
        {
            get { return _min; }
            set { _min = value; Invalidate(); }
        }

        public int Max
        {
            get { return _max; }
            set { _max = value; Invalidate(); }
        }

        public int Start
        {
            get { return _start; }
            set { _start = value; Invalidate(); }
        }

        public int End
        {
            get { return _end; }
            set { _end = value; Invalidate(); }
        }

        /// <summary>
        /// End - Start; setting it moves End.
        /// </summary>
        public int Length
        {
            get { return _end - _start; }
            set { End = _start + value; }
        }

        private Rectangle BarRect
        {
            // The extra pixel taken off keeps DrawRectangle's outline, which reaches Right and
            // Bottom, inside the client. Math.Max keeps the width at least 1, so DeltaToValue
            // never divides by zero.
            get { return new Rectangle(Padding.Left, Padding.Top, Math.Max(1, Width - Padding.Horizontal - 1), Math.Max(1, Height - Padding.Vertical - 1)); }
        }

        private int ValueToX(int value)
        {
            Rectangle bar = BarRect;
            // A zero-span scale puts every value at the left edge instead of dividing by zero.
            if (_max == _min) return bar.Left;
            // With Min 0, Max 100 and a bar at Left 0 and Width 200, value 60 maps to round(60 *
            // 200 / 100) = 120.
            return bar.Left + (int)Math.Round((double)(value - _min) * bar.Width / (_max - _min));
        }

        private int DeltaToValue(int dx)
        {
            // Converts a distance, not a position, so no Min offset is applied. With span 100 over
            // a 200-pixel bar, dx 10 gives 5.
            return (int)Math.Round((double)dx * (_max - _min) / BarRect.Width);
        }

        private Rectangle ThumbRect
        {
            get
            {
                Rectangle bar = BarRect;
                // Clipping happens here only for drawing, so a Start or End outside the scale
                // still paints inside the bar. The width floor of 2 keeps an empty or inverted
                // range visible and grabbable.
                int x1 = ValueToX(Math.Max(_min, _start));
                int x2 = ValueToX(Math.Min(_max, _end));
                return new Rectangle(x1, bar.Top, Math.Max(2, x2 - x1), bar.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle bar = BarRect;
            g.FillRectangle(Brushes.Gainsboro, bar);
            // Ten scale divisions, drawn as ticks across the lower half.
            for (int i = 0; i <= 10; i++)
            {
                // Integer arithmetic; at i = 10 the tick lands on bar.Right, under the border.
                int x = bar.Left + bar.Width * i / 10;
                g.DrawLine(Pens.Gray, x, bar.Top + bar.Height / 2, x, bar.Bottom);
            }
            // The thumb is drawn before the outline, so the outline stays on top.
            g.DrawBox(ThumbRect, Color.SteelBlue, Color.DarkSlateBlue, 2f, 1f);
            g.DrawRectangle(Pens.DimGray, bar);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            Rectangle thumb = ThumbRect;
            if (Math.Abs(e.X - thumb.Left) <= EDGE) _drag = DragModes.Start;
            else if (Math.Abs(e.X - thumb.Right) <= EDGE) _drag = DragModes.End;
            else if (thumb.Contains(e.Location)) _drag = DragModes.Move;
            else return;
            // Reached only when a mode was chosen, because a press outside the thumb returns early
            // and leaves _drag at None.
            _dragX = e.X;
            _dragStart = _start;
            _dragEnd = _end;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_drag == DragModes.None)
            {
                Rectangle thumb = ThumbRect;
                // Hovering shows the resize cursor over either edge zone, the same zones
                // OnMouseDown tests.
                Cursor = Math.Abs(e.X - thumb.Left) <= EDGE || Math.Abs(e.X - thumb.Right) <= EDGE ? Cursors.SizeWE : Cursors.Default;
                return;
            }
            int delta = DeltaToValue(e.X - _dragX);
            // Both values start from the current range, so each mode rewrites only the side it
            // moves. An edge drag is clamped between the scale limit and the other edge, so Start
            // cannot pass End.
            int start = _start, end = _end;
            if (_drag == DragModes.Move)
            {
                // The range keeps its length and stops at either end of the scale.
                delta = Math.Max(_min - _dragStart, Math.Min(_max - _dragEnd, delta));
                // With a range of 10..60 on 0..100, a delta of 50 is cut to 40, giving 50..100.
                start = _dragStart + delta;
                end = _dragEnd + delta;
            }
            else if (_drag == DragModes.Start)
                start = Math.Max(_min, Math.Min(_end, _dragStart + delta));
            else
                end = Math.Min(_max, Math.Max(_start, _dragEnd + delta));
            // Skips the repaint and the event when rounding leaves the range unchanged.
            if (start == _start && end == _end) return;
            _start = start;
            _end = end;
            // Refresh paints at once, so the bar is up to date before Changed handlers run.
            Refresh();
            if (Changed != null) Changed(this);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any button ends the drag.
            _drag = DragModes.None;
        }
    }
}
