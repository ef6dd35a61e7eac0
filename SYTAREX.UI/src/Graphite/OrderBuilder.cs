/*
 * A one-row WinForms control for building a sort specification from a set of fields registered by
 * name with AddField. Each chosen field becomes an OrderBuilderItem in _colItems, and OrderBy
 * joins the items' own OrderBy texts in list order. OnPaint lays the items out left to right after
 * the optional Text caption and stores _rectAdd. OnMouseUp then hit-tests _rectAdd and each item's
 * rect and OrderRect. Clicking an item's order area flips its direction, while clicking its body
 * or the add glyph opens a menu of unused fields whose handlers add, replace or remove an item and
 * raise Changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace SYTAREX.UI.Graphite
{
    public class OrderBuilder : Control
    {
        /// <summary>
        /// Hit area of the add glyph, rebuilt on every paint. When it has zero width and height,
        /// Contains never matches, so clicks there do nothing.
        /// </summary>
        Rectangle _rectAdd = new Rectangle();
        /// <summary>
        /// Dictionary.Add is used for registration, so registering the same name twice throws
        /// ArgumentException.
        /// </summary>
        Dictionary<string, OrderBuilderField> _colFields = new Dictionary<string, OrderBuilderField>();
        /// <summary>
        /// Criteria in sort order. AddCriteria and the popup menu only offer fields that FieldInUse
        /// reports as free, so a field is used by at most one item.
        /// </summary>
        List<OrderBuilderItem> _colItems = new List<OrderBuilderItem>();
        ContextMenuStrip _menuFields;
        /// <summary>
        /// Set by OnMouseUp before the menu opens. When it is null, a menu pick adds a new item;
        /// otherwise it replaces this item's field.
        /// </summary>
        internal OrderBuilderItem _selectedItem;
        /// <summary>
        /// Cleared only when the user adds a field through the menu; AddCriteria leaves the hint
        /// visible.
        /// </summary>
        bool _blnShowStartupHelp = true;
        /// <summary>
        /// The matching minimum and maximum heights pin the control at 24 pixels high, while width
        /// may range from 24 to 10000.
        /// </summary>
        public OrderBuilder()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.Text = "";
            this.MaximumSize=new Size(10000, 24);
            this.MinimumSize=new Size(24,24);
            this.Height=24;
        }

        /// <summary>
        /// Raised for user actions only (toggling, adding, replacing or removing an item), not for
        /// AddField or AddCriteria.
        /// </summary>
        public event SimpleEventHandler Changed;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Repaint is needed because the caption's width shifts where every item and the
                // add glyph are drawn.
                this.Invalidate();
            }
        }
        /// <summary>
        /// Returns an empty string when there are no items. For example, three items give "a, b,
        /// c", where each part is that item's own OrderBy text.
        /// </summary>
        public string OrderBy
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (OrderBuilderItem item in _colItems)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append(item.OrderBy);
                }
                return sb.ToString();
            }
        }
        public void AddField(string Name, string Caption = "")
        {
            OrderBuilderField field = new OrderBuilderField(Name, Caption);
            _colFields.Add(Name, field);
        }
        /// <summary>
        /// Unknown names and fields already in use are ignored silently. The new item goes to the
        /// end of the sort order, and there is no repaint or Changed event.
        /// </summary>
        public void AddCriteria(string FieldName, bool DESC = false)
        {
            OrderBuilderField field;
            if (!_colFields.TryGetValue(FieldName, out field)) return;
            if (FieldInUse(field)) return;
            _colItems.Add(new OrderBuilderItem(field, DESC));
        }
        /// <summary>
        /// Lists fields in dictionary enumeration order that no item uses yet, running one linear
        /// FieldInUse scan per field.
        /// </summary>
        List<OrderBuilderField> AvailableFields()
        {
            List<OrderBuilderField> cols = new List<OrderBuilderField>();
            foreach (OrderBuilderField col in _colFields.Values)
            {
                if (!FieldInUse(col)) cols.Add(col);
            }
            return cols;
        }

        /// <summary>
        /// Comparison is by reference, so only the exact instance held in _colFields counts as in
        /// use.
        /// </summary>
        bool FieldInUse(OrderBuilderField field)
        {
            foreach (OrderBuilderItem item in _colItems)
                if (item.Field == field) return true;
            return false;
        }

        /// <summary>
        /// Only the registry is emptied. Existing items stay in _colItems and still contribute to
        /// OrderBy.
        /// </summary>
        public void ClearFields()
        {
            _colFields.Clear();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(232, 232, 232)), this.ClientRectangle);
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(168, 168, 168)), 0, 0, this.Width - 1, this.Height - 1);

            // x is the running left edge for layout, starting at a 3-pixel margin.
            int x = 3;
            if (this.Text.Length > 0)
            {
                using (Font fontBright = new Font("Tahoma", 9))
                {
                    System.Drawing.SizeF size = e.Graphics.MeasureString(this.Text, fontBright);
                    e.Graphics.DrawString(this.Text, fontBright, System.Drawing.Brushes.Black, 3, 4);
                    // Example: a caption 50 pixels wide puts the first item at 3 + 50 + 3 + 3 =
                    // 59.
                    x += (int)size.Width + 3 + 3;
                }
            }
            foreach (OrderBuilderItem item in _colItems)
            {
                item.Paint(e.Graphics, x);
                // Each item's width is read from item.rect after its Paint call, plus a 3-pixel
                // gap.
                x += item.rect.Width + 3;
            }

            // The glyph is shown while some registered field is unused, or when no fields exist at
            // all. With 3 fields and 3 items it is hidden.
            if (_colFields.Count > _colItems.Count || _colFields.Count == 0)
            {
                _rectAdd = new Rectangle(x, 3, 17, 17);
                e.Graphics.DrawImage(UI.Properties.Resources.OrderBuilderAdd, _rectAdd, new Rectangle(0, 0, 17, 17), GraphicsUnit.Pixel);
            }
            else
            {
                // Keeping X while the size is zero lets the startup hint still anchor just after
                // the last item.
                _rectAdd = new Rectangle(x, 3, 0, 0);
            }
            // Draws a Marlett glyph and a hint text starting at the right edge of the add area.
            if (_blnShowStartupHelp)
                using (Font fontSmall = new Font("Tahoma", 8))
                {
                    e.Graphics.DrawString("3", new Font("Marlett", 10), System.Drawing.Brushes.DimGray, _rectAdd.Right, _rectAdd.Top + 2);
                    e.Graphics.DrawString("Click the add to add a field to sort", fontSmall, System.Drawing.Brushes.DimGray, _rectAdd.Right + 9, _rectAdd.Top + 2);
                }

        }

        /// <summary>
        /// Clearing the selection first means a click on the add glyph opens the menu in add mode.
        /// For each item, OrderRect is tested before rect, so a point inside both toggles direction
        /// rather than opening the menu.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _selectedItem = null;
            foreach (OrderBuilderItem item in _colItems)
            {
                if (item.OrderRect.Contains(e.Location))
                {
                    item.DESC = !item.DESC;
                    this.Invalidate();
                    RaiseChanged();
                    return;
                }
                if (item.rect.Contains(e.Location))
                {
                    _selectedItem = item;
                    ShowPopupMenu(item.rect);
                    return;
                }
            }
            if (_rectAdd.Contains(e.Location))
            {
                ShowPopupMenu(_rectAdd);
            }
        }

        /// <summary>
        /// The menu is rebuilt on every call, listing captions of unused fields plus Remove Item
        /// when an item is selected. If nothing would be listed, for example no fields registered
        /// and no selection, the menu is not shown at all.
        /// </summary>
        void ShowPopupMenu(Rectangle rect)
        {
            if (_menuFields == null)
            {
                _menuFields = new ContextMenuStrip();
            }
            ToolStripMenuItem item;
            _menuFields.Items.Clear();
            foreach (OrderBuilderField field in _colFields.Values)
            {
                if (!FieldInUse(field))
                {
                    item = new ToolStripMenuItem(field.Caption, null, OrderBuilderFieldClicked);
                    item.Tag = field;
                    _menuFields.Items.Add(item);
                }
            }
            if (_selectedItem != null)
            {
                _menuFields.Items.Add(new ToolStripSeparator());
                item = (ToolStripMenuItem)_menuFields.Items.Add("Remove Item", UI.Properties.Resources.SortArrowRemove, RemoveItemClicked);
            }
            if (_menuFields.Items.Count > 0)
            {
                _menuFields.Show(this, rect.Location);
            }
        }
        void RemoveItemClicked(Object sender, EventArgs e)
        {
            // Removes the item that was selected when the menu opened; any other items keep their
            // order.
            this._colItems.Remove(_selectedItem);
            _selectedItem=null;
            this.Invalidate();
            RaiseChanged();
        }
        /// <summary>
        /// Tag carries the field set in ShowPopupMenu. Replacing a field leaves the item's DESC
        /// unchanged, while new items start ascending.
        /// </summary>
        void OrderBuilderFieldClicked(Object sender, EventArgs e)
        {
            OrderBuilderField field = (sender as ToolStripMenuItem).Tag as OrderBuilderField;
            if (_selectedItem == null)
            {
                _colItems.Add(new OrderBuilderItem(field, false));
                _blnShowStartupHelp = false;
            }
            else
                _selectedItem.Field = field;

            this.Invalidate();
            RaiseChanged();
        }
        void RaiseChanged()
        {
            // Handlers receive only the sender.
            if (Changed != null) Changed(this);
        }
    }
}
