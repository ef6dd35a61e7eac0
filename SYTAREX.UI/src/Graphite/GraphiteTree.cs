using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Graphite
{
    /// <summary>
    /// A tree node carrying its own image instead of an ImageList index.
    /// </summary>
    public class TreeImageNode : TreeNode
    {
        private Image _image;

        public TreeImageNode(string Text, Image Image = null) : base(Text)
        {
            _image = Image;
        }

        public virtual Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
    }

    /// <summary>
    /// An owner-drawn tree: check glyphs, per-node images (TreeImageNode) and a coloured
    /// highlight of the selected node while Selecting is on.
    /// </summary>
    public class GraphiteTree : TreeView
    {
        private Bitmap _glyphChecked;
        private Bitmap _glyphUnChecked;
        private Color _hilightBackground = SystemColors.Highlight;
        private Color _hilightText = SystemColors.HighlightText;
        private bool _selecting = true;

        public GraphiteTree()
        {
            // With an ImageList assigned, the native tree reserves room left of each node's text,
            // and OnDrawNode paints the image there.
            ImageList = new ImageList();
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Bitmap GlyphChecked
        {
            get { return _glyphChecked; }
            set { _glyphChecked = value; Invalidate(); }
        }

        public Bitmap GlyphUnChecked
        {
            get { return _glyphUnChecked; }
            set { _glyphUnChecked = value; Invalidate(); }
        }

        public Color HilightBackground
        {
            get { return _hilightBackground; }
            set { _hilightBackground = value; Invalidate(); }
        }

        public Color HilightText
        {
            get { return _hilightText; }
            set { _hilightText = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the selected node is shown highlighted.
        /// </summary>
        public bool Selecting
        {
            get { return _selecting; }
            set { _selecting = value; Invalidate(); }
        }

        public void Clear()
        {
            Nodes.Clear();
        }

        /// <summary>
        /// A TreeImageNode's own image, else the ImageList entry named by ImageKey or ImageIndex.
        /// </summary>
        public Image GetNodeImage(TreeNode Node)
        {
            // A TreeImageNode's own image is used even when null. The ImageList is not consulted
            // for it.
            if (Node is TreeImageNode) return ((TreeImageNode)Node).Image;
            if (ImageList == null) return null;
            if (!string.IsNullOrEmpty(Node.ImageKey) && ImageList.Images.ContainsKey(Node.ImageKey)) return ImageList.Images[Node.ImageKey];
            if (Node.ImageIndex >= 0 && Node.ImageIndex < ImageList.Images.Count) return ImageList.Images[Node.ImageIndex];
            return null;
        }

        /// <summary>
        /// Parts are drawn left of the text bounds in the native order (expander, check box,
        /// image), so the tree's own hit testing still matches them.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeNode node = e.Node;
            Rectangle text = node.Bounds;
            // Bounds is empty for nodes that are not visible, e.g. under a collapsed parent.
            if (text.IsEmpty) return;
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(BackColor))
                g.FillRectangle(brush, 0, e.Bounds.Top, ClientSize.Width, e.Bounds.Height);
            int midY = text.Top + text.Height / 2;
            // x walks right to left from the text: a 2 px gap, then the image plus 1 px, the 16 px
            // check box, then Indent for the expander. With text.Left 60 and 16 px images, the
            // image starts at 41 and the check box at 25.
            int x = text.Left - 2;

            // Falls back to 16 px when there is no ImageList.
            int imageWidth = ImageList != null ? ImageList.ImageSize.Width : 16;
            Image image = GetNodeImage(node);
            x -= imageWidth + 1;
            if (image != null) g.DrawImage(image, x, midY - image.Height / 2, image.Width, image.Height);

            if (CheckBoxes)
            {
                x -= 16;
                Bitmap glyph = node.Checked ? _glyphChecked : _glyphUnChecked;
                if (glyph != null)
                    g.DrawImage(glyph, x, midY - glyph.Height / 2, glyph.Width, glyph.Height);
                else
                    ControlPaint.DrawCheckBox(g, x + 1, midY - 6, 13, 13, node.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            }

            if (node.Nodes.Count > 0 && ShowPlusMinus)
            {
                x -= Indent;
                Rectangle box = new Rectangle(x + Indent / 2 - 4, midY - 4, 8, 8);
                g.FillRectangle(Brushes.White, box);
                g.DrawRectangle(Pens.Gray, box);
                g.DrawLine(Pens.Black, box.Left + 2, midY, box.Right - 2, midY);
                if (!node.IsExpanded) g.DrawLine(Pens.Black, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
            }

            bool hilight = _selecting && node.IsSelected;
            Font font = node.NodeFont ?? Font;
            Size size = TextRenderer.MeasureText(node.Text, font);
            // The highlight covers only the measured text width, not node.Bounds.
            Rectangle back = new Rectangle(text.Left, text.Top, size.Width, text.Height);
            if (hilight)
                using (SolidBrush brush = new SolidBrush(_hilightBackground))
                    g.FillRectangle(brush, back);
            TextRenderer.DrawText(g, node.Text, font, back, hilight ? _hilightText : (node.ForeColor.IsEmpty ? ForeColor : node.ForeColor), TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
        }
    }
}
