/*
 * Offers a fixed list of text scales through the StyleMenuPicker drop-down and paints the current
 * one as "A" followed by the factor. Values are whole tenths, so 15 shows as 1.5 and 10 as 1.0.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Style
{
    /// <summary>
    /// Picks a text scale, given in tenths (10 is 1:1).
    /// </summary>
    [System.ComponentModel.DefaultEvent("Changed")]
    public class StyleFontScale : StyleMenuPicker
    {
        /// <summary>
        /// Each value is boxed into its menu item's Tag, and SelectChoice casts it back to int.
        /// </summary>
        private static readonly int[] Scales = { 2, 4, 6, 8, 10, 12, 15, 20, 30, 40 };

        private int _fontScale = 10;

        public int FontScale
        {
            get { return _fontScale; }
            set { _fontScale = value; Invalidate(); }
        }

        protected override void PaintPreview(Graphics g, Rectangle Area)
        {
            TextRenderer.DrawText(g, "A " + (_fontScale / 10f).ToString("0.0#"), Font, Area, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        protected override void FillMenu(ContextMenuStrip Menu)
        {
            Menu.ImageScalingSize = new Size(16, 16);
            foreach (int scale in Scales)
                AddMenuItem(Menu, (scale / 10f).ToString("0.0#"), null, scale);
        }

        protected override void SelectChoice(object Choice)
        {
            // Sets the field only; the base click handler repaints and raises Changed right after.
            _fontScale = (int)Choice;
        }
    }
}
