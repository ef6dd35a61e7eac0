/*
 * Draws a column of selectable 21-pixel rows: a Default row for the layer states of an esgLayers,
 * then one row per viewport. Assigning Layers rebuilds the rows and selects the first one.
 * Painting records each row's rectangle, and mouse clicks are tested against those stored
 * rectangles, so a row can only be hit after it has been painted. A click selects a row and raises
 * ViewSelected, and a click on a viewport row's print icon also toggles its PrintView. StartRename
 * lays a text box over the selected row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MiraRa.Views;
using SYTAREX.UI;

namespace MiraRa.Controls.ViewList
{
    class ViewList : Control
    {
        esgLayers _Layers;
        ViewListItem _selectedItem;
        List<ViewListItem> _items = new List<ViewListItem>();

        public event SimpleEventHandler ViewSelected;
        public event SimpleEventHandler RefreshDrawing;


        public ViewList()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// A null value is stored but leaves the current rows in place; any other value replaces
        /// all rows.
        /// </summary>
        public esgLayers Layers
        {
            set 
            { 
                _Layers = value;
                if (value == null)
                    return;
                LoadViewList();
            }
            get { return _Layers; }
        }

        /// <summary>
        /// The setter repaints and raises ViewSelected on every assignment, even when the same item
        /// is set again.
        /// </summary>
        public ViewListItem SelectedView
        {
            set
            {
                _selectedItem = value;
                Invalidate();
                if (ViewSelected != null)
                    ViewSelected(this);
            }
            get { return _selectedItem; }
        }


        /// <summary>
        /// Total height at 21 pixels per row; a Default row plus three viewports gives 4 × 21 = 84.
        /// </summary>
        public int ListHeight { get { return _items.Count * 21;}}


        protected override void OnPaint(PaintEventArgs e)
        {
            using (Font font = new Font("Tahoma", 9, FontStyle.Bold))
            {
                e.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);
                Rectangle Rect = new Rectangle(0, 0, this.ClientRectangle.Width, 21);
                foreach (ViewListItem item in _items)
                {
                    item.Paint(e.Graphics, Rect, font, item==_selectedItem);
                    Rect.Y += Rect.Height;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Regions come from the last paint, and a row that was never painted keeps an empty
            // region that contains no point.
            foreach (ViewListItem item in _items)
                if (item.region.Contains(e.Location))
                {
                    SelectedView = item;
                    // Only viewport rows have a print button, and the toggle runs after the
                    // selection, so ViewSelected has already fired.
                    if (SelectedView.ViewPort != null)
                        if (SelectedView.RectPrintButton.Contains(e.Location))
                            SelectedView.ViewPort.PrintView = !SelectedView.ViewPort.PrintView;

                }
        }

        private void LoadViewList()
        {
            _items.Clear();
            // The Default row always sits at index 0, so the selection below still has an item
            // when the viewport layer is empty.
            _items.Add(new ViewListItem(_Layers.LayerStates));
            foreach (esgViewPort vp in _Layers.ViewportLayer)
                _items.Add(new ViewListItem(vp));
            SelectedView = _items[0];
            Invalidate();
        }


        TextBox txtRename;
        public void StartRename()
        {
            if (txtRename == null)
            {
                txtRename = new TextBox();
                this.Controls.Add(txtRename);
                txtRename.BorderStyle = BorderStyle.FixedSingle;
                txtRename.KeyDown += new KeyEventHandler(txtRename_KeyDown);
                txtRename.Leave += new EventHandler(txtRename_Leave);
            }

            // The box is placed over the selected row, past its 20-pixel icon column, and needs a
            // selected item.
            txtRename.Top = _selectedItem.region.Top;
            txtRename.Left = _selectedItem.region.Left + 20;
            txtRename.Height = _selectedItem.region.Height;
            txtRename.Width = _selectedItem.region.Width - 20;
            txtRename.Visible = true;
            txtRename.Text = SelectedView.Name;
            txtRename.SelectAll();
            txtRename.Focus();
        }

        void txtRename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return commits the text to the row and, for a viewport row, to the viewport's
                // Text, then asks the owner to redraw.
                SelectedView.Name = txtRename.Text;
                if (SelectedView.ViewPort != null)
                    SelectedView.ViewPort.Text = SelectedView.Name;
                txtRename.Visible = false;
                if (RefreshDrawing != null)
                    RefreshDrawing(this);
                Invalidate();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                txtRename.Visible = false;
                Invalidate();
            }
        }

        void txtRename_Leave(object sender, EventArgs e)
        {
            txtRename.Visible = false;
            Invalidate();
        }
    }

    /// <summary>
    /// One row: a display name, the layer states it shows, an optional viewport, and the rectangle
    /// it was last painted into.
    /// </summary>
    class ViewListItem
    {
        internal string Name;
        internal LayerStates layerStates;
        public esgViewPort ViewPort;
        internal Rectangle region;

        public ViewListItem(esgViewPort ViewPort)
        {
            this.ViewPort = ViewPort;
            this.Name = ViewPort.Text;
            layerStates = ViewPort.LayerStates;
        }

        public ViewListItem(LayerStates LayerStates)
        {
            // The Default row has no viewport, so it gets no print button and a rename changes
            // only its Name.
            this.Name = "Default";
            this.ViewPort = null;
            this.layerStates = LayerStates;
        }

        public void Paint(Graphics g, Rectangle Rect, Font font, bool Selected)
        {
            region = Rect;
            if (Selected)
                g.DrawBox(Rect, Color.Orange, Color.Transparent, 0f, 1f);
            g.DrawImage(Properties.Resources.ViewSmall, 3, Rect.Top + 2);
            Rect.X += 20;
            Rect.Inflate(0, -3);
            using (StringFormat format = GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft))
            {
                g.DrawString(Name, font, Brushes.Black, Rect);
            }

            if (ViewPort != null)
            {
                Rectangle imgRect = RectPrintButton;
                if (ViewPort.PrintView)
                    g.DrawImage(Properties.Resources.FilePrint, imgRect.X, imgRect.Y);
                else
                    g.DrawImage(Properties.Resources.FileNoPrint, imgRect.X, imgRect.Y);
            }
        }


        internal Rectangle RectPrintButton
        {
            get
            {
                // A 16-pixel square 2 pixels in from the right edge; for a row 246 wide with its
                // top at 21, it sits at (228, 24).
                return new Rectangle(region.Width - 18, region.Top+3, 16, 16);
            }
        }
    }
}
