/*
 * Lets the user resize a docked panel by dragging a grip strip painted along the edge opposite the
 * docked side. GripRect places the strip from Dock, and OnPaint and the mouse handlers all use it.
 * The mouse handlers share the drag state: OnMouseDown records the screen cursor and the size at
 * the start, OnMouseMove sets the new size from the screen delta, and OnMouseUp ends the drag.
 * Capture keeps move events coming while the cursor is outside the panel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI
{
    /// <summary>
    /// A docked panel the user resizes by dragging the grip along its free edge (the left edge
    /// when docked right, and so on). Keep Padding on that edge at least GripSize so children
    /// leave the grip clear.
    /// </summary>
    public class SizeablePanel : Panel
    {
        private int _gripSize = 6;
        private Point _dragStart;
        private Size _sizeStart;
        private bool _dragging;

        public SizeablePanel()
        {
            // ResizeRedraw repaints the whole panel on each size change, so the full-length grip
            // is redrawn cleanly while it is being dragged.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int GripSize
        {
            get { return _gripSize; }
            set { _gripSize = value; Invalidate(); }
        }

        /// <summary>
        /// Empty for Fill and None, so nothing is painted or hit-tested and the panel cannot be
        /// dragged; docked Right with the default size 6, the grip covers x 0 to 5 over the full
        /// height.
        /// </summary>
        private Rectangle GripRect
        {
            get
            {
                switch (Dock)
                {
                    case DockStyle.Right: return new Rectangle(0, 0, _gripSize, Height);
                    // Measured from the far edge: a 200 wide panel docked Left has its grip at x
                    // 194 to 199.
                    case DockStyle.Left: return new Rectangle(Width - _gripSize, 0, _gripSize, Height);
                    case DockStyle.Bottom: return new Rectangle(0, 0, Width, _gripSize);
                    case DockStyle.Top: return new Rectangle(0, Height - _gripSize, Width, _gripSize);
                    default: return Rectangle.Empty;
                }
            }
        }

        /// <summary>
        /// True when the drag changes Width; it picks the split cursor and which long sides of the
        /// strip get the etched border.
        /// </summary>
        private bool Horizontal
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle grip = GripRect;
            if (grip.IsEmpty) return;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(230, 230, 230)))
                e.Graphics.FillRectangle(brush, grip);
            // Etches the two long sides of the strip: left and right for a vertical grip, top and
            // bottom for a horizontal one.
            ControlPaint.DrawBorder3D(e.Graphics, grip, Border3DStyle.Etched, Horizontal ? Border3DSide.Left | Border3DSide.Right : Border3DSide.Top | Border3DSide.Bottom);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !GripRect.Contains(e.Location)) return;
            _dragging = true;
            // Uses screen coordinates rather than e.Location, because a panel docked Right or
            // Bottom moves its own origin as it grows, which would skew a client-relative delta.
            _dragStart = Cursor.Position;
            _sizeStart = Size;
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging)
            {
                Cursor = GripRect.Contains(e.Location) ? (Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
                return;
            }
            // The delta from the drag start is applied to the starting size, so each move sets the
            // size outright; docked Right at width 200, moving the cursor 30 px left gives dx -30
            // and width 230.
            int dx = Cursor.Position.X - _dragStart.X;
            int dy = Cursor.Position.Y - _dragStart.Y;
            // Dragging the free edge away from the docked side makes the panel larger.
            switch (Dock)
            {
                // The lower bound of GripSize keeps the grip on screen and grabbable when the
                // panel is dragged small.
                case DockStyle.Right: Width = System.Math.Max(_gripSize, _sizeStart.Width - dx); break;
                case DockStyle.Left: Width = System.Math.Max(_gripSize, _sizeStart.Width + dx); break;
                case DockStyle.Bottom: Height = System.Math.Max(_gripSize, _sizeStart.Height - dy); break;
                case DockStyle.Top: Height = System.Math.Max(_gripSize, _sizeStart.Height + dy); break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button release ends the drag and gives up the capture.
            _dragging = false;
            Capture = false;
        }
    }
}
