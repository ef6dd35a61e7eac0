/*
 * Offers the GDI+ line caps in a StyleMenuPicker drop-down, drawing each as a sample line in its
 * menu image and the current one as the control's preview. DrawCap puts the cap on the line's
 * start or end as PreviewStyle says, so one choice list serves both ends.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Style
{
    /// <summary>
    /// Picks the cap of a line's start or end (PreviewStyle says which end the preview shows).
    /// </summary>
    [System.ComponentModel.DefaultEvent("Changed")]
    public class StyleLineEnd : StyleMenuPicker
    {
        public enum LineCapModes
        {
            Start,
            End
        }

        /// <summary>
        /// Menu order; each cap is boxed into its item's Tag and cast back in SelectChoice.
        /// </summary>
        private static readonly LineCap[] Caps = { LineCap.Flat, LineCap.Round, LineCap.Square, LineCap.Triangle, LineCap.ArrowAnchor, LineCap.RoundAnchor, LineCap.SquareAnchor, LineCap.DiamondAnchor };

        private LineCap _lineCap = LineCap.Flat;
        private LineCapModes _previewStyle = LineCapModes.End;

        public LineCap LineCapStyle
        {
            get { return _lineCap; }
            set { _lineCap = value; Invalidate(); }
        }

        public LineCapModes PreviewStyle
        {
            get { return _previewStyle; }
            set { _previewStyle = value; Invalidate(); }
        }

        private void DrawCap(Graphics g, LineCap cap, int x1, int x2, int y)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen p = new Pen(Color.Black, 2))
            {
                // Only one end of the pen gets the cap, and the other keeps the pen's default flat
                // end.
                if (_previewStyle == LineCapModes.Start) p.StartCap = cap; else p.EndCap = cap;
                g.DrawLine(p, x1, y, x2, y);
            }
        }

        protected override void PaintPreview(Graphics g, Rectangle Area)
        {
            DrawCap(g, _lineCap, Area.Left + 4, Area.Right - 4, Area.Top + Area.Height / 2);
        }

        protected override void FillMenu(ContextMenuStrip Menu)
        {
            foreach (LineCap cap in Caps)
            {
                // The width follows ImageScalingSize, which the base sets to 60 x 16 before
                // calling FillMenu, so each sample runs from x 8 to 52 at y 8.
                Bitmap img = new Bitmap(Menu.ImageScalingSize.Width, 16);
                using (Graphics g = Graphics.FromImage(img))
                    DrawCap(g, cap, 8, img.Width - 8, 8);
                AddMenuItem(Menu, cap.ToString(), img, cap);
            }
        }

        protected override void SelectChoice(object Choice)
        {
            // Sets the field only; the base click handler repaints and raises Changed.
            _lineCap = (LineCap)Choice;
        }
    }
}
