/*
 * A custom-drawn control that shows the path from a tree node up to its root as a row of clickable
 * crumbs. The path is rebuilt either by setting TreeNode or by the attached TreeView's AfterSelect
 * event. Both fill _lstCrumbNames root-first and recompute _renderOffset, the x where drawing
 * starts. Painting walks the list left to right, sizing each crumb from its measured text plus
 * padding, an optional glyph and a divider. It records the crumb under the mouse in _ciCurrent,
 * and a later click selects that crumb's node in the tree. Mouse moves and leaves repaint so the
 * hover highlight follows the cursor.
 */
using SYTAREX.UI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace Test.Prototype.BreadCrumb
{
    [ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Graphite\\AngleSelector\\AngleSelector.toolbox.png")]
    public class BreadCrumbBar : Control
    {

        /// <summary>
        /// Width in pixels of the divider placed before every crumb except the first, and before
        /// the first too when ShowHome is on.
        /// </summary>
        private const int SIZE_DIV = 9;
        /// <summary>
        /// Horizontal padding on each side of a caption, so it is added twice to each crumb's
        /// width.
        /// </summary>
        private const int PAD_CAPTION = 3;
        /// <summary>
        /// Glyph width added to a crumb when ShowGlyph is on; the glyph is also drawn scaled to
        /// this square size.
        /// </summary>
        private const int GLYPH_SIZE = 14;
        /// <summary>
        /// Fixed bar height; also used as MaximumSize height and as the height of every crumb
        /// rectangle and background strip.
        /// </summary>
        private const int BAR_HEIGHT = 18;

        private TreeView _tree;

        /// <summary>
        /// Crumb under the mouse as found by the last paint. It is reset and set during painting
        /// and read by OnMouseClick, so a click acts on whatever was highlighted when the bar was
        /// last drawn.
        /// </summary>
        private CrumbItem _ciCurrent = null;

        /// <summary>
        /// Crumbs ordered root first and selected node last; the layout and paint loops depend on
        /// this order.
        /// </summary>
        private List<CrumbItem> _lstCrumbNames = new List<CrumbItem>();
        private bool _blnShowGlyph = false;
        private bool _blnShowHome = false;
        private TreeNode _treeNode = null;
        /// <summary>
        /// Only Right alignment shifts crumbs left when the path is too wide; Left always starts at
        /// a fixed offset.
        /// </summary>
        private ToolStripItemAlignment _alignment = ToolStripItemAlignment.Right;
        /// <summary>
        /// X where the first crumb is drawn. It is 4, or 28 to leave room for the home image, and
        /// negative when a right-aligned path overflows the width.
        /// </summary>
        private int _renderOffset = 0;
        private BreadCrumbBarStyles _Style = BreadCrumbBarStyles.Grey;

        public BreadCrumbBar()
        {
            BackColor = Color.FromArgb(214, 221, 229);
            // AllPaintingInWmPaint with OptimizedDoubleBuffer avoids flicker from the repaint on
            // every mouse move; ResizeRedraw repaints the whole bar on resize.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Minimum and maximum heights are both 18, which pins the bar to BAR_HEIGHT while the
        /// width can range from 30 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BreadCrumbBar
            // 
            this.MaximumSize = new System.Drawing.Size(3000, BAR_HEIGHT);
            this.MinimumSize = new System.Drawing.Size(30, 18);
            this.Name = "BreadCrumbBar";
            this.Size = new System.Drawing.Size(30, 18);
            this.ResumeLayout(false);

        }

        public TreeView TreeView
        {

            get
            {
                return _tree;
            }
            // Unhooks the old tree before hooking the new one, so only one tree drives the bar and
            // the handler is never attached twice. Assigning a tree does not rebuild the crumbs
            // from its current selection; that waits for the next AfterSelect.
            set
            {
                if (_tree != null)
                    _tree.AfterSelect -= new TreeViewEventHandler(TreeViewAfterSelect);
                _tree = value;
                if (_tree != null)
                    _tree.AfterSelect += new TreeViewEventHandler(TreeViewAfterSelect);
            }

        }


        public bool ShowGlyph
        {
            get { return _blnShowGlyph; }
            // Does not recompute the offset or repaint; the change shows at the next paint and
            // enters the layout at the next path change or resize.
            set
            {
                _blnShowGlyph = value;
            }
        }

        public bool ShowHome
        {
            get { return _blnShowHome; }
            // Like ShowGlyph, this takes effect in the layout only at the next path change or
            // resize.
            set
            {
                _blnShowHome = value;
            }
        }

        public TreeNode TreeNode
        {
            get
            {
                return _treeNode;
            }
            // Walks up the Parent chain and inserts each node at index 0, so the list ends
            // root-first. Example: C under B under A gives [A, B, C]. A null node leaves an empty
            // list and an empty bar.
            set
            {
                _treeNode = value;

                _lstCrumbNames = new List<CrumbItem>();
                for (TreeNode tnNode = _treeNode; tnNode != null; tnNode = tnNode.Parent)
                {
                    _lstCrumbNames.Insert(0, new CrumbItem(tnNode.Text, tnNode));
                }

                CalculateRenderOffset();
                Invalidate();

            }

        }


        public ToolStripItemAlignment Alignment
        {
            get
            {
                return _alignment;
            }
            // Not followed by CalculateRenderOffset, so a new alignment applies after the next
            // path change or resize.
            set
            {
                _alignment = value;
            }
        }

        public BreadCrumbBarStyles RenderStyle
        {
            get
            {
                return _Style;
            }
            // Repaints but does not recompute the offset, even though the Grey style measures text
            // with a different font than the others.
            set
            {
                _Style = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds the path from the newly selected node in the same way the TreeNode setter does.
        /// </summary>
        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Returns early once disposed, because CalculateRenderOffset asks for this control's
            // window handle.
            if (this.IsDisposed)
                return;

            _lstCrumbNames = new List<CrumbItem>();
            for (TreeNode tnNode = e.Node; tnNode != null; tnNode = tnNode.Parent)
            {
                _lstCrumbNames.Insert(0, new CrumbItem(tnNode.Text, tnNode));
            }

            CalculateRenderOffset();
            Invalidate();

        }

        /// <summary>
        /// Recomputes where the crumbs start so a right-aligned path stays anchored to the new
        /// width; ResizeRedraw handles the repaint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CalculateRenderOffset();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Every move repaints, because the hover hit test and _ciCurrent are only updated
            // inside painting.
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (_ciCurrent != null && _tree != null)
            {
                // Setting SelectedNode raises AfterSelect on the tree, which rebuilds the bar.
                // Clicking an ancestor therefore shortens the path to end at that ancestor.
                _tree.SelectedNode = (TreeNode)_ciCurrent.Tag;
            }
        }

        /// <summary>
        /// With Right alignment, it totals the crumb widths the same way painting lays them out. If
        /// the total exceeds Width, it starts drawing at Width minus the total, pushing the root
        /// crumbs off the left edge. Example: a 4-pixel start plus 256 pixels of crumbs gives 260
        /// in a 200-wide bar, so the offset is -60 and the last crumb ends at -60+256 = 196.
        /// </summary>
        private void CalculateRenderOffset()
        {
            if (_alignment == ToolStripItemAlignment.Left)
            {
                if (_blnShowHome)
                    _renderOffset = 28;
                else
                    _renderOffset = 4;
                return;
            }
            else
            {
                int iOffset = 4;
                if (_blnShowHome)
                    iOffset = 28;
                bool blnFirst = true;
                // Measuring outside a paint event needs a Graphics from the window handle, which
                // is created here if it does not exist yet.
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    if (_lstCrumbNames != null)
                    {
                        using (StringFormat sfFormat = new StringFormat())
                        {
                            sfFormat.LineAlignment = StringAlignment.Center;
                            sfFormat.Alignment = StringAlignment.Center;
                            foreach (CrumbItem ci in _lstCrumbNames)
                            {
                                if (_blnShowHome || !blnFirst)
                                {
                                    iOffset += SIZE_DIV;
                                }

                                SizeF stringSize;
                                // Must use the same font as the painting path for the current
                                // style (bold Tahoma for Grey in DrawSimple, the control Font in
                                // OnPaint), or the computed offset will not match the drawn
                                // widths.
                                if (_Style == BreadCrumbBarStyles.Grey)
                                {
                                    using (Font font = new Font("Tahoma", 9, FontStyle.Bold))
                                    {
                                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                                        stringSize = g.MeasureString(ci.Text, font);
                                    }
                                }
                                else
                                    stringSize = g.MeasureString(ci.Text, this.Font);

                                // Truncated to whole pixels in the same way paint builds its crumb
                                // rectangles.
                                iOffset += (int)(stringSize.Width + PAD_CAPTION * 2);

                                if (_blnShowGlyph)
                                {
                                    if (ci.Tag is TreeNode)
                                    {
                                        iOffset += GLYPH_SIZE;
                                    }
                                }
                                blnFirst = false;

                            }
                        }
                    }
                }
                // Only an overflowing path gets a negative offset; a path that fits starts at the
                // fixed left position.
                if (iOffset > Width)
                {
                    _renderOffset = Width - iOffset;
                }
                else
                {
                    if (_blnShowHome)
                        _renderOffset = 28;
                    else
                        _renderOffset = 4;
                }

            }
        }

        /// <summary>
        /// Grey-style painting. It fills the background and draws top and bottom lines, optionally
        /// draws the home image at (4,1), then draws each crumb's arrow, optional glyph and text.
        /// Crumbs advance by the same widths CalculateRenderOffset adds up.
        /// </summary>
        protected void DrawSimple(Graphics g)
        {

            using (Font font = new Font("Tahoma", 9, FontStyle.Bold))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                g.FillRectangle(Brushes.WhiteSmoke, ClientRectangle);
                g.DrawLine(Pens.Gainsboro, 0, 0, Width, 0);
                g.DrawLine(Pens.DarkGray, 0, Height - 1, Width, Height - 1);

                int iOffset = _renderOffset;
                bool blnFirst = true;
                Bitmap bitmap;
                // The cursor position is read at paint time, so the highlight reflects where the
                // mouse is when the repaint happens.
                Point mouseLoc = this.PointToClient(Cursor.Position);
                if (_blnShowHome)
                {
                    using (Bitmap bmpHome = Resources.BreadCrumbHome)
                    {
                        g.DrawImage(bmpHome, new Point(4, 1));
                    }
                }
                // Cleared before the loop, so after the mouse leaves no crumb stays marked for
                // clicking.
                _ciCurrent = null;
                if (_lstCrumbNames != null)
                {
                    using (Bitmap bmpArrow = Resources.BreadCrumbArrow)
                    using (StringFormat sfFormat = new StringFormat())
                    {
                        sfFormat.LineAlignment = StringAlignment.Center;
                        sfFormat.Alignment = StringAlignment.Center;

                        foreach (CrumbItem ci in _lstCrumbNames)
                        {

                            bitmap = null;
                            if (_blnShowHome || !blnFirst)
                            {
                                g.DrawImage(bmpArrow, new Point(iOffset, 6));
                                iOffset += SIZE_DIV;
                            }
                            SizeF stringSize = g.MeasureString(ci.Text, font);
                            // Crumb width is measured text plus padding on both sides. Example:
                            // text 40.6 pixels wide gives (int)(40.6 + 6) = 46.
                            Rectangle r = new Rectangle(iOffset, 0, (int)(stringSize.Width + PAD_CAPTION * 2), BAR_HEIGHT);
                            Rectangle rText = r;

                            if (_blnShowGlyph)
                            {
                                if (ci.Tag is TreeNode)
                                {
                                    TreeNode tn = (TreeNode)ci.Tag;
                                    if (tn.TreeView != null)
                                    {
                                        // A GraphiteTree supplies the image through GetNodeImage.
                                        // Other trees look it up in their ImageList by the node's
                                        // ImageKey, and a missing key leaves no glyph drawn.
                                        if (tn.TreeView is SYTAREX.UI.Graphite.GraphiteTree)
                                        {
                                            bitmap = (Bitmap)(tn.TreeView as SYTAREX.UI.Graphite.GraphiteTree).GetNodeImage(tn);
                                        }
                                        else if (tn.TreeView.ImageList != null)
                                        {
                                            bitmap = tn.TreeView.ImageList.Images[tn.ImageKey] as Bitmap;
                                        }
                                        // The space is reserved whenever the node has a tree view,
                                        // even if no image was found. The text is moved right so
                                        // it centres in the part after the glyph.
                                        r.Width += GLYPH_SIZE;
                                        rText.X += GLYPH_SIZE;
                                    }
                                }
                            }
                            if (bitmap != null)
                            {
                                g.DrawImage(bitmap, new Rectangle(r.X + 2, r.Y + 2, GLYPH_SIZE, GLYPH_SIZE), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                            }
                            // Highlighting needs an attached tree, since a click can only act by
                            // selecting in _tree; the hit test covers the glyph too.
                            if (r.Contains(mouseLoc) && _tree != null)
                            {
                                g.DrawString(ci.Text, font, Brushes.Blue, rText, sfFormat);
                                _ciCurrent = ci;
                            }
                            else
                                g.DrawString(ci.Text, font, Brushes.Black, rText, sfFormat);

                            // Advances by the full crumb width including the glyph, matching the
                            // layout sum.
                            iOffset += r.Width;
                            blnFirst = false;

                        }
                    }
                }



            }
        }

        /// <summary>
        /// Painting for every style except Grey, built from strips of a style-specific background
        /// bitmap. The start region uses its leftmost columns, dividers use a SIZE_DIV-wide strip
        /// from x=30, each crumb body stretches a 3-pixel column at x=22, and the end cap uses 5
        /// columns from x=45.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int iOffset = _renderOffset;
            bool blnFirst = true;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            if (_Style == BreadCrumbBarStyles.Grey)
            {
                this.DrawSimple(e.Graphics);
            }
            else
            {
                Bitmap bmpBG;
                // Any style other than White or Blocks falls to BreadCrumbBGSimple; Grey never
                // reaches here because it is handled above.
                if (_Style == BreadCrumbBarStyles.White)
                    bmpBG = Resources.BreadCrumbBGLight;
                else if (_Style == BreadCrumbBarStyles.Blocks)
                    bmpBG = Resources.BreadCrumbBG;
                else
                    bmpBG = Resources.BreadCrumbBGSimple;

                // Both branches copy the first iOffset columns of the background as the area
                // before the first crumb.
                if (_blnShowHome)
                {
                    e.Graphics.DrawImage(bmpBG, 0, 0, new Rectangle(0, 0, iOffset, BAR_HEIGHT), GraphicsUnit.Pixel);
                }
                else
                {
                    e.Graphics.DrawImage(bmpBG, 0, 0, new Rectangle(0, 0, iOffset, BAR_HEIGHT), GraphicsUnit.Pixel);
                }

                Bitmap bitmap;
                Point mouseLoc = this.PointToClient(Cursor.Position);
                _ciCurrent = null;
                if (_lstCrumbNames != null)
                {
                    using (StringFormat sfFormat = new StringFormat())
                    {
                        sfFormat.LineAlignment = StringAlignment.Center;
                        sfFormat.Alignment = StringAlignment.Center;
                        foreach (CrumbItem ci in _lstCrumbNames)
                        {
                            bitmap = null;
                            if (_blnShowHome || !blnFirst)
                            {
                                e.Graphics.DrawImage(bmpBG, iOffset, 0, new Rectangle(30, 0, SIZE_DIV, BAR_HEIGHT), GraphicsUnit.Pixel);
                                iOffset += SIZE_DIV;
                            }
                            // Measures with the control Font, matching how CalculateRenderOffset
                            // measures for non-Grey styles.
                            SizeF stringSize = e.Graphics.MeasureString(ci.Text, this.Font);
                            Rectangle r = new Rectangle(iOffset, 0, (int)(stringSize.Width + PAD_CAPTION * 2), BAR_HEIGHT);
                            Rectangle rText = r;

                            if (_blnShowGlyph)
                            {
                                if (ci.Tag is TreeNode)
                                {
                                    TreeNode tn = (TreeNode)ci.Tag;
                                    if (tn.TreeView != null)
                                    {
                                        if (tn.TreeView.ImageList != null)
                                            bitmap = tn.TreeView.ImageList.Images[tn.ImageKey] as Bitmap;
                                        r.Width += GLYPH_SIZE;
                                        rText.X += GLYPH_SIZE;
                                    }
                                }
                            }

                            // Stretches the 3-pixel source column across the whole crumb
                            // rectangle, glyph area included.
                            e.Graphics.DrawImage(bmpBG, r, new Rectangle(22, 0, 3, BAR_HEIGHT), GraphicsUnit.Pixel);

                            if (bitmap != null)
                            {
                                e.Graphics.DrawImage(bitmap, new Rectangle(r.X + 2, r.Y + 2, GLYPH_SIZE, GLYPH_SIZE), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                            }

                            if (r.Contains(mouseLoc) && _tree != null)
                            {
                                e.Graphics.DrawString(ci.Text, this.Font, Brushes.Blue, rText, sfFormat);
                                _ciCurrent = ci;
                            }
                            else
                                e.Graphics.DrawString(ci.Text, this.Font, Brushes.Black, rText, sfFormat);

                            iOffset += r.Width;
                            blnFirst = false;
                        }
                    }
                }

                // Fills the space after the last crumb to the right edge.
                if (_Style == BreadCrumbBarStyles.White)
                {
                    e.Graphics.FillRectangle(Brushes.WhiteSmoke, new Rectangle(iOffset, 0, Width - iOffset, BAR_HEIGHT));
                    e.Graphics.DrawLine(Pens.Gray, iOffset, BAR_HEIGHT - 1, Width, BAR_HEIGHT - 1);
                }
                if (_Style == BreadCrumbBarStyles.Blocks)
                {
                    e.Graphics.FillRectangle(Brushes.WhiteSmoke, new Rectangle(iOffset, 0, Width - iOffset, BAR_HEIGHT));
                    e.Graphics.DrawLine(Pens.Gray, iOffset, BAR_HEIGHT - 1, Width, BAR_HEIGHT - 1);

                }
                else
                {
                    // Uses the same colour the constructor sets as BackColor.
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(214, 221, 229)), new Rectangle(iOffset, 0, Width - iOffset, BAR_HEIGHT));
                }
                // The 5-pixel end cap is drawn right after the last crumb.
                e.Graphics.DrawImage(bmpBG, iOffset, 0, new Rectangle(45, 0, 5, BAR_HEIGHT), GraphicsUnit.Pixel);


            }
        }

        /// <summary>
        /// Holds a crumb's caption and the object it came from; here the tag is always the
        /// TreeNode. The text is copied when the list is built, so a renamed node shows its new
        /// text only after the path is rebuilt.
        /// </summary>
        internal class CrumbItem
        {
            internal object Tag;
            internal string Text;

            public CrumbItem(string Text, object Tag)
            {
                this.Text = Text;
                this.Tag = Tag;
            }
        }

        /// <summary>
        /// Grey is painted by DrawSimple with drawn lines and arrows; White and Blocks are painted
        /// by OnPaint from background bitmaps.
        /// </summary>
        public enum BreadCrumbBarStyles
        {
            Grey, White, Blocks
        }

    }
}
