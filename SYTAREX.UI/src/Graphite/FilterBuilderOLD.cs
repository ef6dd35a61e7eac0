/*
 * A Windows Forms control that builds a filter from a vertical stack of FilterItem rows held in
 * panelFields, one condition per row. Rows call back into it (FilterItemChanged,
 * FilterItemValueChanged, FilterItemEnterPressed, RemoveFilterItem), and it raises Changed,
 * EnterPressed and FilterHightChanged to the host. The Where property joins each row's clause with
 * AND or OR, depending on the header combo. XML saves the rows that have a field name, and loading
 * XML first resets to one row, then rebuilds the rows. _LastFilterItem tracks the trailing row,
 * and _blnSuspended mutes Changed while ResetCriteria removes rows in bulk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml;


namespace SYTAREX.UI.Graphite
{
    [ToolboxBitmap(@"P:\SYTAREX\Library\Data\UI\FilterBuilder\Resources\Toolbox.png")]
    public class FilterBuilderOLD: UserControl
    {

        /// <summary>
        /// While true, OnChanged raises nothing, so that a reset causes no burst of Changed events.
        /// </summary>
        private bool _blnSuspended = false;
        internal Graphite.FilterFieldList _Fields = new Graphite.FilterFieldList();
        private FilterItem _LastFilterItem = null;
        public enum SQLModes
        {
            SQL,
            DataView
        }
        private SQLModes _SQLMode;
        private LayoutEngine _layoutEngine;

        private System.Windows.Forms.Panel panelFields;
        private FilterCombo cboAND;
        private System.Windows.Forms.Panel panelHeader;
        private System.ComponentModel.IContainer components = null;

        public delegate void GetListItemsHandler(string FieldName, out string[] Items);
        public event GetListItemsHandler GetListItems;

        public event SimpleEventHandler Changed;
        public event SimpleEventHandler EnterPressed;
        public event SimpleEventHandler FilterHightChanged;

        public FilterBuilderOLD()
        {
           
            // The combo offers All and Any, and Where reads its text. Clearing the field list also
            // clears the criteria. The control starts with one empty row, which has no remove icon
            // because no other row exists.
            this.InitializeComponent();
            cboAND.ListItems.Add("All");
            cboAND.ListItems.Add("Any");
            cboAND.Text = "All";
            _Fields.Cleared += new BasicEventHandler(_Fields_Cleared);
            AddFilterItem();

        }

        public override LayoutEngine LayoutEngine
        {
            get
            {
                // Created on first request and reused afterwards.
                if (this._layoutEngine == null)
                {
                    this._layoutEngine = new StackLayoutEngine();
                }
                return this._layoutEngine;
            }
        }
        private void _Fields_Cleared()
        {
            ResetCriteria();
        }

        internal void FilterItemEnterPressed(object sender)
        {
            if (EnterPressed != null) EnterPressed(this);
        }

        public Graphite.FilterFieldList Fields
        {
            get { return _Fields; }
        }

        public int FilterHeight
        {
            get
            {
                // Gives 24 pixels per row plus this control's top and bottom padding plus 1. For
                // example, three rows with zero padding give 3*24+0+0+1 = 73.
                return (this.panelFields.Controls.Count * 24) + this.Padding.Top + this.Padding.Bottom + 1;
            }
        }

        public string Where
        {
            get {
                System.Text.StringBuilder sb = new StringBuilder("");
                string TerminatorString = "\r\n  AND ";
                if (cboAND.Text == "Any") TerminatorString = "\r\n   OR ";
                string sStatement;
                bool blnFirst = true;
                // Rows are read in Controls index order. A row whose clause is two characters or
                // shorter is skipped, and no separator is added for it.
                foreach (FilterItem v in panelFields.Controls)
                {
                    sStatement = v.Where;
                    if (sStatement.Length>2)
                    {
                        // The separator goes before every kept clause except the first. With All,
                        // the clauses "A=1" and "B=2" give "A=1\r\n  AND B=2".
                        if (blnFirst) blnFirst = false; else sb.Append(TerminatorString);
                        sb.Append(sStatement);
                    }
                }
                return sb.ToString();
                
                
            }
        }

        public bool ShowHeader
        {
            get
            {
                return this.panelHeader.Visible;   
            }
            set
            {
                this.panelHeader.Visible = value;
            }
        }

        #region Methods
        public void AddCriteria(string Field, string Value="")
        {
            // The current trailing row is captured before the new row is added. Bringing it to the
            // front again afterwards keeps it last in the docked stack, below the new criteria
            // row.
            FilterItem lastItem = LastFilterItem();
            FilterItem item = AddFilterItem();
            item.FieldName = Field;
            item.Value1 = Value;
            item.BringToFront();
            lastItem.BringToFront();
            _LastFilterItem = lastItem; 
        }
        public void ResetCriteria()
        {
            // RemoveFilterItem calls OnChanged for each row, and this flag silences those calls.
            // FilterHightChanged is still raised once per removal.
            _blnSuspended = true;
            // Removes from the highest index down until only Controls[0] is left. That row is then
            // cleared and becomes the trailing row.
            while (panelFields.Controls.Count > 1)
            {
                RemoveFilterItem((FilterItem)panelFields.Controls[panelFields.Controls.Count-1]);
            }
            _LastFilterItem = FirstFilterItem();
            _LastFilterItem.Clear();
            _blnSuspended = false;
        }
        private FilterItem LastFilterItem()
        {
            // Falls back to the row at index 0 if no trailing row has been recorded yet.
            if (_LastFilterItem == null)  _LastFilterItem = (FilterItem)this.panelFields.Controls[0];
            return _LastFilterItem;
        }
        private FilterItem FirstFilterItem()
        {
            return (FilterItem)panelFields.Controls[0];
        }
        private void AddFilterItem(object sender, EventArgs e)
        {
             AddFilterItem();
        }

        private FilterItem AddFilterItem()
        {

            panelFields.SuspendLayout();

            // When exactly one row exists, a second is about to join, so the first row now gets a
            // remove icon as well.
            if (this.panelFields.Controls.Count == 1)
            {
                //  Show remove icon on first item 
                _LastFilterItem = (FilterItem)this.panelFields.Controls[0];
                _LastFilterItem.ShowRemove = true;
            }
            _LastFilterItem = new FilterItem(this);
            // The very first row, created by the constructor, gets no remove icon because the
            // panel is still empty.
            _LastFilterItem.ShowRemove = this.panelFields.Controls.Count > 0;
            _LastFilterItem.UpdateCriteria();
            _LastFilterItem.Dock= DockStyle.Top;
            
            this.panelFields.Controls.Add(_LastFilterItem);
            // With Dock Top, the control at the front of the z-order is docked last, so the new
            // row appears at the bottom of the stack.
            _LastFilterItem.BringToFront();
            if (FilterHightChanged != null) FilterHightChanged(this);
            panelFields.ResumeLayout();
            return _LastFilterItem;
        }

        internal Graphite.FilterField GetFieldInfoByName(string key)
        {
            return this._Fields.GetFieldInfoByName(key);
        }
        internal Graphite.FilterField GetFieldInfoByCaption(string key)
        {
            return this._Fields.GetFieldInfoByCaption(key);
        }

        private void GetFieldListItems(string FieldName, out string[] Items)
        {
            // Stays null when no GetListItems handler is attached.
            Items=null;
            if (this.GetListItems != null)
            {
                GetListItems(FieldName, out Items);
            }
         
        }

        internal void FilterItemChanged(object sender)
        {
            OnChanged();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the fields whose caption is not yet used by any row, keyed and sorted by field
        /// Name, so each field is offered only once.
        /// </summary>
        internal void GetAvailableFields(out System.Collections.Generic.SortedDictionary<string, FilterField> Fields)
        {
            Fields = new System.Collections.Generic.SortedDictionary<string, FilterField>();
            foreach (Graphite.FilterField f in this._Fields.Values)
            {
                if (this.GetFilterItemByCaption(f.Caption) == null)
                {
                    Fields.Add(f.Name, f);
                }
            }
        }

        internal FilterItem GetFilterItemByCaption(string Caption)
        {
            foreach (FilterItem f in this.panelFields.Controls)
            {
                if (f.Caption == Caption) return f;
            }
            return null;
        }

        internal void RemoveFilterItem(FilterItem Item)
        {
            panelFields.SuspendLayout();
            panelFields.Controls.Remove(Item);
            // Once a single row remains, its remove icon is hidden, so at least one row stays in
            // the panel.
            if (panelFields.Controls.Count == 1) ((FilterItem)panelFields.Controls[0]).ShowRemove = false;
            // The row is taken out of the panel before it is terminated and disposed. The host
            // then learns of the change and of the new height.
            Item.Terminate();
            Item.Dispose();
            OnChanged();
            panelFields.ResumeLayout();
            if (this.FilterHightChanged != null) FilterHightChanged(this);
        }
        #endregion

        private void panelHeader_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            LinearGradientBrush b = new LinearGradientBrush(
                new Point(0, 0),
                new Point(0, panelHeader.Height),
                Color.FromArgb(249, 249, 249), Color.FromArgb(200, 200, 200));
            // Paints a vertical gradient from light grey down to a darker grey, with a dark line
            // along the top edge.
            e.Graphics.FillRectangle(b, panelHeader.ClientRectangle);
            e.Graphics.DrawLine(Pens.DarkGray, 0, 0, Width, 0);
            using (Font fntBold = new Font("Arial", 8.25F, FontStyle.Bold))
            {
                e.Graphics.DrawString("Display records which match",fntBold , Brushes.Black, 4, 5);
                // The two strings sit on either side of cboAND, at x 164, so the header reads as
                // one sentence around the All/Any choice.
                e.Graphics.DrawString("of the following conditions", fntBold, Brushes.Black, 208,5);
            }
        }

        internal void FilterItemValueChanged(FilterItem sender, string OldText, string NewText)
        {
            // When a row's value goes from empty to non-empty, a fresh empty row is appended below
            // it for the next condition.
            if (OldText.Length == 0 && NewText.Length > 0) AddFilterItem();
        }

        private void OnChanged()
        {

            // Raised only when a handler is attached and no reset is in progress.
            if (Changed != null && !_blnSuspended) Changed(this);
        }
        #region XML HIGH

        public string XML
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(XmlNodeSave(doc));
                // Produces a single FilterBuilderCriteria root element with one Field child per
                // row that has a field name.
                return doc.OuterXml;
            }
            set
            {
                XmlDocument doc = new XmlDocument();
                // LoadXml throws on malformed text.
                doc.LoadXml(value);
                // Finds the root element only when it is named FilterBuilderCriteria. Otherwise
                // node is null, and XmlNodeLoad leaves the current criteria unchanged.
                XmlElement node = (XmlElement)doc.SelectSingleNode(XML_NODE_NAME);
                XmlNodeLoad(node);
            }
        }
        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        public SQLModes SqlMode { get => _SQLMode; set => _SQLMode = value; }
        #endregion


        #region XML
        private const string XML_NODE_NAME = "FilterBuilderCriteria";
        public void XmlNodeLoad(XmlElement node)
        {
            if (node == null) return;
            // An element with any other name is ignored.
            if (node.Name != XML_NODE_NAME) return;
            this.SuspendLayout();
            // Existing rows are cleared before loading, so the load replaces the criteria rather
            // than adding to them.
            ResetCriteria();
            FilterItem item;
            foreach (XmlNode f in node.SelectNodes("Field"))
            {
                item = AddFilterItem();
                item.XmlLoad((XmlElement)f);
                // AddFilterItem puts each row at the front of the z-order, so SendToBack moves the
                // loaded row above the empty row left by the reset.
                item.SendToBack();
            }
            this.ResumeLayout();
        }

        public XmlElement XmlNodeSave(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(XML_NODE_NAME);
            XmlElement f;
            foreach (FilterItem item in this.panelFields.Controls)
            {
                // Rows with no field chosen, such as the trailing empty row, are left out of the
                // saved XML.
                if (item.FieldName.Length > 0)
                {
                    f = doc.CreateElement("Field");
                    item.XmlSave(f);
                    node.AppendChild(f);
                }
            }
            return node;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container, then lets the base class dispose the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelFields fills the client area, and the header is docked on top but starts hidden.
        /// Because panelHeader is added after panelFields, it is docked first and takes the top 24
        /// pixels, and panelFields fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFields = new System.Windows.Forms.Panel();
            this.cboAND = new FilterCombo();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFields
            // 
            this.panelFields.AutoScroll = true;
            this.panelFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFields.Location = new System.Drawing.Point(0, 24);
            this.panelFields.Margin = new System.Windows.Forms.Padding(0);
            this.panelFields.Name = "panelFields";
            this.panelFields.Padding = new System.Windows.Forms.Padding(1);
            this.panelFields.Size = new System.Drawing.Size(898, 130);
            this.panelFields.TabIndex = 1;
            // 
            // cboAND
            // 
            this.cboAND.BackColor = System.Drawing.Color.Transparent;
            this.cboAND.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboAND.Location = new System.Drawing.Point(164, 4);
            this.cboAND.MaximumSize = new System.Drawing.Size(43227, 17);
            this.cboAND.Name = "cboAND";
            this.cboAND.Size = new System.Drawing.Size(42, 17);
            this.cboAND.TabIndex = 0;
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.panelHeader.Controls.Add(this.cboAND);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(898, 24);
            this.panelHeader.TabIndex = 2;
            this.panelHeader.Visible = false;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHeader_Paint);
            // 
            // FilterBuilderOLD
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.panelFields);
            this.Controls.Add(this.panelHeader);
            this.Name = "FilterBuilder";
            this.Size = new System.Drawing.Size(898, 154);
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
