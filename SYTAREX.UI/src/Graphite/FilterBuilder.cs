/*
 * A WinForms user control that lets the user build a filter from registered fields, with one
 * FilterBuilderItem control per criterion and one trailing blank item for adding another. Fields
 * are registered first through AddField. Criteria are then added by field, by name, from XML or
 * from a semicolon-separated string, and the bulk loaders clear the current items first. Each add
 * or remove passes through UpdateListState, which moves the add-new item to the back, hides it
 * once every field is used and raises the height event. Where joins the items' clauses with AND,
 * and XML saves and loads the items under a FilterBuilderCriteria root.
 */
using SYTAREX.Services;
using SYTAREX.UI.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml;

namespace SYTAREX.UI.Graphite
{
    public class FilterBuilder : UserControl
    {
        /// <summary>
        /// Created on the first read of LayoutEngine and reused afterwards.
        /// </summary>
        private LayoutEngine _layoutEngine;

        /// <summary>
        /// Keyed by field Name; Dictionary.Add throws if the same name is registered twice.
        /// </summary>
        internal Dictionary<string, FilterBuilderField> _colFields = new Dictionary<string, FilterBuilderField>();
        /// <summary>
        /// Blank item built with a null field; it lives in Controls, so every loop over Controls
        /// also visits it and Controls.Count - 1 is the number of real criteria.
        /// </summary>
        private FilterBuilderItem _itemAddNew;
        internal XmlDocument _docOperators;

        private const string XML_NODE_NAME = "FilterBuilderCriteria";

        public event SimpleEventHandler Changed;
        public event SimpleEventHandler EnterPressed;
        public event SimpleEventHandler FilterHightChanged;

        public FilterBuilder()
        {
            InitializeComponent();
            _docOperators = new XmlDocument();
            // ClearCriteria runs last because it creates _itemAddNew, which UpdateListState and
            // the loaders dereference.
            _docOperators.LoadXml(Resources.OperatorsXML);
            ClearCriteria();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Silver;
            this.Name = "FilterBuilder";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(1011, 150);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The true flag detaches and disposes all items without creating a new add-new item.
            ClearCriteria(true);
            base.Dispose(disposing);
        }

        public override LayoutEngine LayoutEngine
        {
            get
            {
                if (_layoutEngine == null)
                {
                    _layoutEngine = new StackLayoutEngine();
                }
                return _layoutEngine;
            }
        }

        public FilterBuilderField AddField(DataColumn Column, string Caption = "")
        {
            FieldTypes colTypes;
            // Order matters: DateTime wins first, and an integer column whose lower-cased name
            // contains "date" becomes DateInt before the number check (int "OrderDate" is DateInt,
            // int "Qty" is Number); any type not listed, such as decimal or string, ends as Text.
            if (Column.DataType == typeof(DateTime))
                colTypes = FieldTypes.DateType;
            else if (Column.ColumnName.ToLower().Contains("date") && (Column.DataType == typeof(int) || Column.DataType == typeof(short) || Column.DataType == typeof(int) || Column.DataType == typeof(long)))
                colTypes = FieldTypes.DateInt;
            else if (Column.DataType == typeof(bool))
                colTypes = FieldTypes.Bool;
            else if (Column.DataType == typeof(int) || Column.DataType == typeof(short) || Column.DataType == typeof(int) || Column.DataType == typeof(long) || Column.DataType == typeof(float) || Column.DataType == typeof(double))
                colTypes = FieldTypes.Number;
            else
                colTypes = FieldTypes.Text;

            return AddField(Column.ColumnName, colTypes, Caption);
        }

        public FilterBuilderField AddField(string Name, FieldTypes Type = FieldTypes.Text, string Caption = "", List<string> ListItems = null)
        {
            // An empty caption falls back to the field name.
            if (Caption.Length == 0) Caption = Name;
            FilterBuilderField newField = new FilterBuilderField(Name, Caption, Type, ListItems);
            _colFields.Add(newField.Name, newField);
            return newField;
        }

        /// <summary>
        ///     Used as a list for combobox
        /// </summary>
        internal List<FilterBuilderField> GetAvailableFields()
        {
            // Lists only fields not already used by a current item, so a field cannot be picked
            // twice from the combo box.
            List<FilterBuilderField> newList = new List<FilterBuilderField>();
            foreach (FilterBuilderField fld in _colFields.Values)
            {
                if (!FieldInUse(fld))
                    newList.Add(fld);
            }
            return newList;
        }

        internal bool FieldInUse(FilterBuilderField Field)
        {
            // Compares fields by reference, and every control is cast to FilterBuilderItem,
            // including the add-new item.
            foreach (FilterBuilderItem itemCrit in Controls)
            {
                if (itemCrit.Field == Field)
                    return true;
            }
            return false;
        }

        public void ClearFields()
        {
            _colFields.Clear();
        }

        public FilterBuilderItem AddCriteria(FilterBuilderField Field)
        {
            // Unlike the name overload, this one does not check whether the field is already in
            // use, and it gives the new item focus.
            FilterBuilderItem newItem = new FilterBuilderItem(this, Field);
            Controls.Add(newItem);
            UpdateListState();
            newItem.Focus();
            return newItem;
        }

        public FilterBuilderItem AddCriteria(string FieldName)
        {
            FilterBuilderField fld;
            if (_colFields.TryGetValue(FieldName, out fld))
            {
                // The item is created before the duplicate check; on a FieldName match it is
                // dropped and null is returned without adding anything.
                FilterBuilderItem newItem = new FilterBuilderItem(this, fld);
                foreach (FilterBuilderItem itemFb in Controls)
                {
                    if (itemFb.FieldName == newItem.FieldName) return null;
                }
                Controls.Add(newItem);
                UpdateListState();
                return newItem;
            }
            else
                return null;
        }

        public FilterBuilderItem AddCriteria(XmlElement node)
        {
            FilterBuilderField fld;
            if (_colFields.TryGetValue(node.GetAttribute("FieldName"), out fld))
            {
                FilterBuilderItem newItem = new FilterBuilderItem(this, fld);
                // State is loaded from the node before the item joins Controls.
                newItem.XmlLoad(node);
                Controls.Add(newItem);
                UpdateListState();
                return newItem;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns false only for an unknown name; otherwise a new item is added even when the
        /// field is already in use.
        /// </summary>
        public bool SetCriteria(string fieldName, string fieldValue)
        {
            if (!_colFields.ContainsKey(fieldName))
                return false;
            FilterBuilderField fld = _colFields[fieldName];
            FilterBuilderItem fi = AddCriteria(fld);
            fi.Value = fieldValue;
            return true;
        }

        public void RemoveCriteria(FilterBuilderItem filterBuilderItem)
        {
            Controls.Remove(filterBuilderItem);
            UpdateListState();
            RaiseChanged();
        }

        public void UpdateListState()
        {
            // With 3 fields, add-new plus 2 items gives 2 < 3, so it stays visible; with 3 items,
            // 3 < 3 is false and it is hidden.
            _itemAddNew.SendToBack();
            _itemAddNew.Visible = Controls.Count - 1 < _colFields.Count;
            RaiseFilterHightChanged();
        }

        internal void FilterItemChanged(object sender)
        {
            RaiseChanged();
        }

        public void ClearCriteria(bool Disposing = false)
        {
            List<Control> removedItems = new List<Control>();
            foreach (FilterBuilderItem itemFilter in Controls)
            {
                // Items are detached and collected first, removed all at once with Controls.Clear,
                // and only then disposed; the add-new item is among them, which is why a fresh one
                // is created below.
                itemFilter._filterBuilder = null;
                removedItems.Add(itemFilter);
            }
            Controls.Clear();
            foreach (Control removedItem in removedItems)
                removedItem.Dispose();

            if (!Disposing)
            {
                // A null field marks this item as the add-new entry.
                _itemAddNew = new FilterBuilderItem(this, null);
                Controls.Add(_itemAddNew);
                RaiseFilterHightChanged();
            }
        }

        /// <summary>
        ///     Clear only the field values but keep the fields
        /// </summary>
        public void ClearValues()
        {
            foreach (FilterBuilderItem itemFi in Controls)
            {
                // Also reaches the add-new item.
                itemFi.Value = "";
            }
        }

        internal void RaiseChanged()
        {
            if (Changed != null)
                Changed(this);
        }

        internal void RaiseFilterHightChanged()
        {
            if (FilterHightChanged != null)
                FilterHightChanged(this);
        }

        internal void RaiseEnterPressed()
        {
            if (EnterPressed != null)
                EnterPressed(this);
        }

        public string Where
        {
            get
            {
                // Items yielding "A = 1" and "B > 2" give "A = 1\r\n  AND B > 2"; a clause of two
                // characters or fewer after trimming is skipped.
                StringBuilder sb = new StringBuilder("");
                string strAnd = "\r\n  AND ";
                string newWhere;
                foreach (FilterBuilderItem itemFil in Controls)
                {
                    newWhere = itemFil.Where.Trim();
                    if (newWhere.Length > 2)
                    {
                        if (sb.Length > 0) sb.Append(strAnd);
                        sb.Append(newWhere);
                    }
                }
                return sb.ToString();
            }
        }

        public int FilterHeight
        {
            get
            {
                // Each control counts 24 pixels plus vertical padding minus 1, for example 2
                // items, add-new and padding 1 give 3*24+1+1-1 = 73; when every field is used the
                // hidden add-new item's height is subtracted.
                int i = Controls.Count * 24 + Padding.Top + Padding.Bottom - 1;
                if (!(Controls.Count - 1 < _colFields.Count))
                    i = i - _itemAddNew.Height;
                return i;
            }
        }

        public int NumFields
        {
            get { return _colFields.Count; }
        }

        public string XML
        {
            set
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value);
                // Looks for FilterBuilderCriteria as the document root first and falls back to the
                // simpler Criteria format.
                XmlElement node = (XmlElement)doc.SelectSingleNode(XML_NODE_NAME);
                if (node != null)
                {
                    XmlNodeLoad(node);
                }
                else
                {
                    node = (XmlElement)doc.SelectSingleNode("Criteria");
                    if (node != null)
                    {
                        XmlNodeLoadSimpleFilter(node);
                    }
                }
                // Runs even when neither root matched, so visibility and height still refresh.
                UpdateListState();
            }

            get
            {
                XmlDocument doc = new XmlDocument();
                // The saved root becomes the document element, so the string is readable by the
                // setter.
                doc.AppendChild(XmlNodeSave(doc));
                return doc.OuterXml;
            }
        }

        public void XmlNodeLoadSimpleFilter(XmlElement node)
        {
            if (node == null) return;
            if (node.Name != "Criteria") return;
            SuspendLayout();
            ClearCriteria();

            FilterBuilderItem itemFb;
            foreach (XmlElement itemNode in node.SelectNodes("Field"))
            {
                // Unknown or duplicate names make AddCriteria return null and the entry is
                // skipped; "&&" and "||" in values are both turned into semicolons.
                itemFb = AddCriteria(itemNode.GetAttributeString("Name"));
                if (itemFb != null)
                {
                    itemFb.Operator = itemNode.GetAttributeString("Operator");
                    itemFb.Value = itemNode.GetAttributeString("Value").Replace("&&", ";").Replace("||", ";");
                    // Sending each new item to the back in turn keeps them in document order, and
                    // _itemAddNew is then sent back after them.
                    itemFb.SendToBack();
                }
            }
            _itemAddNew.SendToBack();
            ResumeLayout();
        }

        public void XmlNodeLoad(XmlElement node)
        {
            if (node == null) return;
            if (node.Name != XML_NODE_NAME) return;
            SuspendLayout();
            ClearCriteria();

            // An exception stops loading the remaining fields silently; items already added stay
            // and layout is still resumed.
            try
            {
                foreach (XmlElement itemNode in node.SelectNodes("Field"))
                {
                    FilterBuilderItem itemFb = AddCriteria(itemNode);
                    if (itemFb != null) itemFb.SendToBack();
                }
            }
            catch
            {
            }
            _itemAddNew.SendToBack();
            ResumeLayout();
        }

        public XmlElement XmlNodeSave(XmlDocument doc)
        {
            XmlElement xmlRoot = doc.CreateElement(XML_NODE_NAME);

            XmlElement itemXML;
            foreach (FilterBuilderItem itemFb in Controls)
            {
                // Items with an empty FieldName are not written.
                if (itemFb.FieldName.Length > 0)
                {
                    itemXML = doc.CreateElement("Field");
                    itemFb.XmlSave(itemXML);
                    xmlRoot.AppendChild(itemXML);
                }
            }

            return xmlRoot;
        }

        public void LoadCriteriaString(String Criteria)
        {
            SuspendLayout();
            ClearCriteria();
            FilterBuilderItem itemFb;
            string fieldname = null, oper = null, tmp;
            // Entries are separated by ";" and empty ones dropped; each entry is split by ParseKey
            // on a space into fieldname and a remainder, and the remainder again into oper and
            // tmp.
            string[] wheres = Criteria.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in wheres)
            {
                tmp = "";
                ExtensionMethods.ParseKey(item, ref fieldname, ref oper, " ", true);
                ExtensionMethods.ParseKey(oper, ref oper, ref tmp, " ", true);
                if (!string.IsNullOrEmpty(fieldname))
                {
                    itemFb = AddCriteria(fieldname);
                    if (itemFb != null)
                    {
                        if (!string.IsNullOrEmpty(oper))
                        {
                            XmlElement node = itemFb.GetTypeNode();
                            // oper is matched against an Operator ShortName in the item's type
                            // node and the item gets that operator's Name; with no match the item
                            // stays added with its default operator and value.
                            XmlElement nodeOper = (XmlElement)node.SelectSingleNode("Operator[@ShortName='" + oper + "']");
                            if (nodeOper != null)
                            {
                                itemFb.Operator = sytarexXML.GetString(nodeOper, "Name", "");
                                itemFb.Value = tmp.Replace("&&", ";").Replace("||", ";");
                            }
                        }
                    }
                }
            }
            _itemAddNew.SendToBack();
            ResumeLayout();
        }

        public void FocusFirstFilterField()
        {
            // Focuses only the first control in Controls, which is the add-new item when there are
            // no criteria; does nothing if Controls is empty.
            foreach (FilterBuilderItem itemFi in Controls)
            {
                itemFi.Focus();
                return;
            }
        }
    }
    
    
    /// <summary>
    /// A filterable column: the name used in clauses and as the builder's key, a display caption, a
    /// type that picks operators, and optional list values.
    /// </summary>
    public class FilterBuilderField
    {
        public FieldTypes Type;
        public string Name = "";
        public string Caption = "";
        public List<string> ListItems = new List<string>();


        /// <summary>
        /// Caption is set equal to the name.
        /// </summary>
        public FilterBuilderField(string Name, FieldTypes Type, List<string> ListItems = null)
        {
            this.Name = Name;
            Caption = Name;
            this.Type = Type;
            if (ListItems != null) this.ListItems = ListItems;
        }

        public FilterBuilderField(string Name, string Caption, FieldTypes Type, List<string> ListItems = null)
        {
            this.Name = Name;
            this.Caption = Caption;
            this.Type = Type;
            if (ListItems != null) this.ListItems = ListItems;
        }

        public string WhereName
        {
            get
            {
                // A name with a space not already bracketed is wrapped, "Order Date" becoming
                // "[Order Date]", and Name itself is overwritten, so after this read it no longer
                // equals the builder's dictionary key.
                if (Name.Contains(" ") && !Name.StartsWith("[")) Name = String.Format("[{0}]", Name);
                return String.Format("{0}", Name);
            }
        }
    }
}
