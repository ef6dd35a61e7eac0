/*
 * A drop-down picker that paints a fixed-height button from a sprite strip with its Text on it. On
 * mouse release it pops up a ContextMenuStrip whose items are reached through MenuItems. Every
 * item added to the strip gets a Click handler. Clicking one copies the item's text into Text,
 * calls the DoItemClicked hook, raises Changed when the text differs, and raises MenuItemClicked.
 * ShowMenu checks the entry matching the current Text and shifts the popup up so that entry opens
 * over the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Plastic
{
    [DefaultEvent("Changed"), ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\MenuBox\MenuBox.toolBox.png")]
    public class MenuBox : Control
    {
        public delegate void ChangedHandler(object Sender, string NewValue);
        public delegate void MenuItemClickedHandler(object Sender, ToolStripItem Item);

        public event MenuItemClickedHandler MenuItemClicked;
        public event ChangedHandler Changed;

        private bool _blnMouseDown = false;

        private ContextMenuStrip menu = null;
        private IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Name = "menu";
            this.menu.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.menu_ItemAdded);
            // 
            // MenuBox
            // 
            this.MaximumSize = new System.Drawing.Size(3000, 21);
            this.MinimumSize = new System.Drawing.Size(21, 21);
            this.Size = new System.Drawing.Size(21, 21);
            this.ResumeLayout(false);

        }

        public MenuBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Must follow InitializeComponent, which is what creates menu.
            menu.Renderer = new PlasticToolStripRenderer();



        }
        public ToolStripItemCollection MenuItems
        {
            get
            {
                return menu.Items;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {

            // Vertical offset of a 21 px row in MenuBoxBackground: 0 idle, 21 hover, 42 pressed
            // while hovered, 63 disabled. Pressing without hover keeps row 0.
            int Y = 0;
            if (Enabled)
            {
                if (_blnMouseOverButton)
                {
                    Y = 21;
                    if (_blnMouseDown)
                        Y = 42;
                }
            }
            else Y = 63;
            // Three-slice draw: a 3 px left cap, a 16 px right cap starting at Width-13, and a 2
            // px middle column stretched between them. With Width 100 the middle spans x 3 to 87
            // and meets the right cap, whose last 3 columns lie past the right edge.
            e.Graphics.DrawImage(Resources.MenuBoxBackground, 0, 0, new Rectangle(0, Y, 3, 21), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.MenuBoxBackground, Width - 13, 0, new Rectangle(5, Y, 16, 21), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.MenuBoxBackground, new Rectangle(3, 0, Width - 16, 21), new Rectangle(3, Y, 2, 21), GraphicsUnit.Pixel);

            PaintButtonContent(e);
        }
        protected virtual void PaintButtonContent(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            // Text area: a 100x21 client area becomes (2,3,86,13), which keeps the text clear of
            // the arrow on the right.
            rc.Inflate(-2, -4);
            rc.Width -= 10;
            rc.Y--;
            e.Graphics.DrawString(Text, Font, Brushes.Black, rc);

        }
        private Rectangle RectButton()
        {
            return new Rectangle(Width - 17, 2, 15, 17);
        }
        private Point PointButton()
        {
            return new Point(Width - 17, 2);
        }
        private bool _blnMouseOverButton = false;
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Set for the whole control, not only the arrow area.
            _blnMouseOverButton = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOverButton = false;
            Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _blnMouseDown = true;
            Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _blnMouseDown = false;
            Invalidate();
            // MouseLeave clears this flag, so releasing after moving off the control does not open
            // the menu.
            if (_blnMouseOverButton)
            {
                ShowMenu();
            }
        }
        /// <summary>
        /// Only ToolStripMenuItem entries are checked; other item kinds such as separators are
        /// skipped. Checks the item whose text matches Text exactly, using a case-sensitive
        /// compare.
        /// </summary>
        public void ShowMenu()
        {
            int Off = 0;
            bool Found = false;
            foreach (var M in menu.Items)
            {
                if (M is ToolStripMenuItem)
                    (M as ToolStripMenuItem).Checked = false;
            }
            foreach (var M in menu.Items)
            {
                if (M is ToolStripMenuItem && string.Compare((M as ToolStripMenuItem).Text, Text)==0)
                {
                    (M as ToolStripMenuItem).Checked = true;
                    Found = true;
                    break;
                }
                // Adds the height of each item above the match, separators included. For example,
                // two 22 px items before the match give Off 44.
                Off += (M as ToolStripItem).Height;
            }

            // With no match the offset falls back to 0, so the first item lines up with the
            // control.
            if (!Found) Off = 0;
            // A negative y lifts the popup so that the matching item, rather than the menu's top
            // padding, sits over the control.
            menu.Show(this, new Point(0, -Off - menu.Padding.Top));
        }

        private void menu_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            // Runs for every item added to menu.Items, including items added through MenuItems.
            // This is how items get wired to ItemClicked.
            e.Item.Click += new EventHandler(ItemClicked);
        }

        private void ItemClicked(object Sender, EventArgs E)
        {
            string NewText = (Sender as ToolStripItem).Text;
            // Compared before Text is overwritten, so Changed fires only on a real change, while
            // MenuItemClicked fires on every click.
            bool blnChanged = string.Compare(NewText, Text) != 0;
            Text = NewText;
            DoItemClicked();
            if (blnChanged)
            {
                if (Changed != null)
                    Changed(this, NewText);
            }
            if (MenuItemClicked != null)
                MenuItemClicked(this, (Sender as ToolStripItem));
            Invalidate();
        }
        /// <summary>
        /// Hook for subclasses, called after Text is updated and before either event is raised.
        /// </summary>
        protected virtual void DoItemClicked()
        {

        }
    }
}
