/*
 * Shows BlockListItem entries as stacked, fixed-height blocks. LayoutBlocks gives each item a
 * rectangle in unscrolled list space; OnPaint and OnMouseDown both lay out again before use.
 * _offsetY shifts those rectangles to the screen through each item's Paint and BlockOnScreen.
 * Selection is a flag on each item, which SelectedItem reads and rewrites across the list. Changes
 * to the public Items list show at the next paint or click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    /// <summary>
    /// A vertical list of blocks, one per row, scrolled with the mouse wheel; a click selects.
    /// </summary>
    public class BlockList : Control
    {
        public event EventHandler SelectionChanged;

        internal Color _colorBlockTop = Color.White;
        internal Color _colorBlockBottom = Color.FromArgb(232, 235, 239);
        internal Color _colorBlockBorder = Color.FromArgb(165, 172, 181);

        private const int PAD = 4;
        private int _blockHeight = 40;
        /// <summary>
        /// Scroll position in pixels from the top of list space, kept between 0 and MaxOffset.
        /// </summary>
        private int _offsetY;

        public List<BlockListItem> Items = new List<BlockListItem>();

        public BlockList()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            BackColor = Color.WhiteSmoke;
        }

        public int BlockHeight
        {
            get { return _blockHeight; }
            set { _blockHeight = value; Invalidate(); }
        }

        public BlockListItem SelectedItem
        {
            // Returns the first flagged item, or null when none is flagged.
            get { return Items.Find(i => i._IsSelected); }
            set
            {
                // Assigning null clears every item. SelectionChanged fires on every assignment,
                // even when the selection is unchanged.
                foreach (BlockListItem item in Items) item._IsSelected = item == value;
                Invalidate();
                if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lays the blocks out top to bottom in list space (before scrolling).
        /// </summary>
        private void LayoutBlocks()
        {
            int y = PAD;
            foreach (BlockListItem item in Items)
            {
                // Leaves PAD on each side plus one pixel. A client 200 wide gives blocks 191 wide
                // at x 4, with rows at y 4, 48 and 92 for a height of 40.
                item._rectBlock = new Rectangle(PAD, y, Math.Max(1, ClientSize.Width - PAD * 2 - 1), _blockHeight);
                y += _blockHeight + PAD;
            }
        }

        private int MaxOffset
        {
            // Content height minus visible height: 5 blocks of 40 with PAD 4 need 5 * 44 + 4 = 224
            // pixels, so a client 150 high scrolls up to 74.
            get { return Math.Max(0, Items.Count * (_blockHeight + PAD) + PAD - ClientSize.Height); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LayoutBlocks();
            // Pulls the offset back when the client grows or items go away, so the list does not
            // stay scrolled past its end.
            _offsetY = Math.Min(_offsetY, MaxOffset);
            foreach (BlockListItem item in Items)
                item.Paint(this, e.Graphics, _offsetY);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            LayoutBlocks();
            BlockListItem hit = Items.Find(i => i.BlockOnScreen(_offsetY).Contains(e.Location));
            // Clicking the block that is already selected raises nothing.
            if (hit != null && !hit._IsSelected) SelectedItem = hit;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One wheel notch (Delta 120) scrolls one row. Integer division turns a delta below
            // 120 into no scroll, and a negative delta scrolls toward the end.
            _offsetY = Math.Max(0, Math.Min(MaxOffset, _offsetY - e.Delta / 120 * (_blockHeight + PAD)));
            Invalidate();
        }
    }
}
