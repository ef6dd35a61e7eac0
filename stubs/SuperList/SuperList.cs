// Stand-in for the SuperList list-view control, written from this project's calls (frmTableList
// and DataRowViewColumn): a details ListView showing one row per data item and one column per
// Column, with header-click sorting. Grouping, customising and drag-and-drop are not offered;
// their designer properties are kept but do nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.SuperList
{
    public enum Alignment
    {
        TopLeft
    }

    /// <summary>
    /// A column: its header and how a data item's value is read and shown.
    /// </summary>
    public abstract class Column
    {
        public string Name;
        public string Caption;
        public string Format;
        public int Width;
        public Alignment Alignment;

        protected Column(string Name, string Caption, string Format, int Width, Alignment Alignment)
        {
            this.Name = Name;
            this.Caption = Caption;
            this.Format = Format;
            this.Width = Width;
            this.Alignment = Alignment;
        }

        public abstract object GetValue(object Item);

        public string GetText(object Item)
        {
            object value = GetValue(Item);
            if (value == null || value == DBNull.Value) return "";
            if (!string.IsNullOrEmpty(Format) && value is IFormattable) return ((IFormattable)value).ToString(Format, null);
            return value.ToString();
        }
    }

    public class ColumnList : List<Column>
    {
        private readonly SuperListView _owner;

        internal ColumnList(SuperListView owner)
        {
            _owner = owner;
        }

        public new void Add(Column column)
        {
            base.Add(column);
            _owner.RebuildColumns();
        }

        public new void Clear()
        {
            base.Clear();
            _owner.RebuildColumns();
        }
    }

    /// <summary>
    /// The data items; the view shows them after SynchroniseWithUINow.
    /// </summary>
    public class ItemList : List<object>
    {
        private readonly SuperListView _owner;

        internal ItemList(SuperListView owner)
        {
            _owner = owner;
        }

        public void AddRange(IEnumerable items)
        {
            foreach (object item in items) Add(item);
        }

        public void SynchroniseWithUINow()
        {
            _owner.RebuildRows();
        }
    }

    public class SuperListView : UserControl
    {
        public event EventHandler RowDoubleClicked;

        private readonly ListView _list = new ListView();
        private int _sortColumn = -1;
        private bool _sortDescending;

        public SuperListView()
        {
            Columns = new ColumnList(this);
            Items = new ItemList(this);
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.HideSelection = false;
            _list.Dock = DockStyle.Fill;
            _list.DoubleClick += (s, e) => { if (RowDoubleClicked != null) RowDoubleClicked(this, EventArgs.Empty); };
            _list.ColumnClick += List_ColumnClick;
            Controls.Add(_list);
        }

        public ColumnList Columns { get; private set; }
        public ItemList Items { get; private set; }

        public bool AllowSorting { get; set; } = true;
        public Color AlternatingRowColor { get; set; } = Color.Empty;

        public bool MultiSelect
        {
            get { return _list.MultiSelect; }
            set { _list.MultiSelect = value; }
        }

        public bool ShowHeaderSection
        {
            get { return _list.HeaderStyle != ColumnHeaderStyle.None; }
            set { _list.HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None; }
        }

        /// <summary>
        /// ColumnHeaderFont and FocusedItem are only stored: the headers keep the list's own font
        /// and setting FocusedItem moves no focus, whereas SuperList draws its headers in that font
        /// and focuses that row.
        /// </summary>
        public Font ColumnHeaderFont { get; set; }
        public bool AllowRowDragDrop { get; set; }
        public object FocusedItem { get; set; }
        public Font GroupSectionFont { get; set; }
        public Color GroupSectionForeColor { get; set; }
        public string GroupSectionTextPlural { get; set; }
        public string GroupSectionTextSingular { get; set; }
        public Utility.WinFormsUtility.Drawing.GdiPlusEx.VAlignment GroupSectionVerticalAlignment { get; set; }
        public Color IndentColor { get; set; }
        public Sections.SectionFactory SectionFactory { get; set; }
        public Color SeparatorColor { get; set; }
        public bool ShowCustomizeSection { get; set; }
        public string XMLState { get; set; }

        /// <summary>
        /// The data items of the selected rows.
        /// </summary>
        public List<object> SelectedItems
        {
            get
            {
                List<object> items = new List<object>();
                foreach (ListViewItem row in _list.SelectedItems) items.Add(row.Tag);
                return items;
            }
        }

        public object SelectedDataItem
        {
            get { return _list.SelectedItems.Count > 0 ? _list.SelectedItems[0].Tag : null; }
        }

        internal void RebuildColumns()
        {
            _list.Columns.Clear();
            foreach (Column column in Columns) _list.Columns.Add(column.Caption, column.Width);
            _sortColumn = -1;
            RebuildRows();
        }

        internal void RebuildRows()
        {
            List<object> items = new List<object>(Items);
            if (_sortColumn >= 0 && _sortColumn < Columns.Count)
            {
                Column column = Columns[_sortColumn];
                items.Sort((a, b) => Comparer.Default.Compare(NullToEmpty(column.GetValue(a)), NullToEmpty(column.GetValue(b))) * (_sortDescending ? -1 : 1));
            }
            _list.BeginUpdate();
            _list.Items.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                ListViewItem row = new ListViewItem(Columns.Count > 0 ? Columns[0].GetText(items[i]) : items[i].ToString());
                for (int c = 1; c < Columns.Count; c++) row.SubItems.Add(Columns[c].GetText(items[i]));
                row.Tag = items[i];
                if (i % 2 == 1 && !AlternatingRowColor.IsEmpty) row.BackColor = AlternatingRowColor;
                _list.Items.Add(row);
            }
            _list.EndUpdate();
        }

        private static object NullToEmpty(object value)
        {
            return value == null || value == DBNull.Value ? "" : value;
        }

        private void List_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (!AllowSorting) return;
            _sortDescending = _sortColumn == e.Column && !_sortDescending;
            _sortColumn = e.Column;
            RebuildRows();
        }

        /// <summary>
        /// Widens each column to its longest text, header included.
        /// </summary>
        public void SizeColumnsToFit()
        {
            foreach (ColumnHeader header in _list.Columns)
            {
                header.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                int content = header.Width;
                header.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                header.Width = Math.Max(content, header.Width);
            }
        }
    }
}

namespace SYTAREX.UI.SuperList.Sections
{
    public class SectionFactory
    {
    }
}

namespace SYTAREX.UI.SuperList.Utility.WinFormsUtility.Drawing
{
    public static class GdiPlusEx
    {
        public enum VAlignment
        {
            Top,
            Middle,
            Bottom
        }
    }
}
