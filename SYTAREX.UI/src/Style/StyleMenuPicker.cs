/*
 * Base for small pickers that show the current choice in a button and offer the alternatives in a
 * drop-down menu. A derived class paints the choice, fills the menu and stores a picked value;
 * this class draws the glyph and button, tracks hover and owns the menu. A mouse down on the
 * button builds the menu on first use and shows it below the control. A click on an item passes
 * its Tag to SelectChoice, then repaints and raises Changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Style
{
    /// <summary>
    /// Shared body of StyleLineEnd and StyleFontScale: an optional glyph, then a picker button
    /// whose drop-down menu offers the choices. Picking one raises Changed.
    /// </summary>
    public abstract class StyleMenuPicker : Control
    {
        public event EventHandler Changed;

        private Bitmap _bmpGlyph;
        private bool _blnMouseOver;
        private ContextMenuStrip _menuPopup;

        protected StyleMenuPicker()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // The height is held at 16 and the width between 18 and 200, matching the fixed arrow
            // and preview offsets used in OnPaint.
            MaximumSize = new Size(200, 16);
            MinimumSize = new Size(18, 16);
            Size = new Size(60, 16);
        }

        protected override void Dispose(bool disposing)
        {
            // The menu is created and owned here, so it is disposed with the control.
            if (disposing && _menuPopup != null) _menuPopup.Dispose();
            base.Dispose(disposing);
        }

        public Bitmap Glyph
        {
            get { return _bmpGlyph; }
            set { _bmpGlyph = value; Invalidate(); }
        }

        /// <summary>
        /// Draws the current choice into the button area left of the drop arrow.
        /// </summary>
        protected abstract void PaintPreview(Graphics g, Rectangle Area);

        /// <summary>
        /// Adds one menu item per choice; each item's Tag holds the choice.
        /// </summary>
        protected abstract void FillMenu(ContextMenuStrip Menu);

        /// <summary>
        /// Receives the clicked item's Tag before the repaint and Changed, so it must store the
        /// value that PaintPreview reads.
        /// </summary>
        protected abstract void SelectChoice(object Choice);

        /// <summary>
        /// Client area minus the glyph and a 2 px gap: a 16 px glyph on a 60 px control leaves the
        /// button at x 18, 42 wide.
        /// </summary>
        private Rectangle RectButton
        {
            get
            {
                Rectangle r = ClientRectangle;
                if (_bmpGlyph != null)
                {
                    r.X += _bmpGlyph.Width + 2;
                    r.Width -= _bmpGlyph.Width + 2;
                }
                return r;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = RectButton;
            // The glyph is drawn unscaled at the top-left corner.
            if (_bmpGlyph != null) e.Graphics.DrawImage(_bmpGlyph, 0, 0);
            Plastic.PlasticGradientRenderer.PaintBackground(e.Graphics, rect, Enabled, _blnMouseOver, false, false, ButtonBorders.Full, null);
            e.Graphics.DrawImage(Properties.Resources.PickerArrow, Width - 11, 6);
            // The preview starts 3 px inside the button and stops 14 px short of the right edge,
            // clear of the arrow; with a 16 px glyph on a 60 px control it spans x 21, 25 wide.
            // Nothing is previewed while disabled.
            if (Enabled) PaintPreview(e.Graphics, new Rectangle(rect.X + 3, rect.Y, Width - 14 - rect.X - 3, rect.Height));
        }

        protected void AddMenuItem(ContextMenuStrip Menu, string Text, Image Image, object Choice)
        {
            ToolStripItem item = Menu.Items.Add(Text, Image, Item_Click);
            item.Tag = Choice;
        }

        private void Item_Click(object sender, EventArgs e)
        {
            SelectChoice(((ToolStripItem)sender).Tag);
            Invalidate();
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!RectButton.Contains(e.Location)) return;
            // FillMenu runs only on the first open, with ImageScalingSize already set to 60 x 16
            // so derived classes can size their images from it or replace it.
            if (_menuPopup == null)
            {
                _menuPopup = new ContextMenuStrip();
                _menuPopup.Renderer = Plastic.StaticPlasticToolStripRenderer.Renderer;
                _menuPopup.ImageScalingSize = new Size(60, 16);
                FillMenu(_menuPopup);
            }
            // Opens below the control, aligned with its left edge.
            _menuPopup.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool over = RectButton.Contains(e.Location);
            // Repaints only when the hover state flips, not on every move.
            if (_blnMouseOver != over)
            {
                _blnMouseOver = over;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }
    }
}
