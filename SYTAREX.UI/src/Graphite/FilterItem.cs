/*
 * Provides one row of a filter builder, made of a field combo, an operator combo and up to two
 * value boxes, and turns them into a criteria string. Operator definitions come from an XML
 * resource held by each row: a Type element for each field type holds Operator elements, whose
 * attributes set which boxes show, how values are typed and checked, and a Criteria format string.
 * Choosing a field runs UpdateOpertor, which fills the operator list and calls UpdateCriteria to
 * set up the value boxes. Typing restarts a timer whose tick runs OnChanged, which colours the
 * boxes and notifies the parent. Where builds the criteria string, and XmlLoad and XmlSave store
 * the row's state.
 */
namespace SYTAREX.UI.Graphite
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using SYTAREX.UI;
    using SYTAREX.UI.Properties;

    class FilterItem : UserControl
    {
        /// <summary>
        /// Set when value box 1 is in use. While it is set, Where returns an empty string if that
        /// box is empty.
        /// </summary>
        private bool _blnShowField1 = true;
        private bool _blnShowRemove;
        /// <summary>
        /// Null means no field is chosen. UpdateCriteria then hides the operator and first value
        /// box, and Where returns an empty string.
        /// </summary>
        private FilterField _CurrentField;
        /// <summary>
        /// Reset to (-1,-1) after each release, so the pressed look and the remove click both need
        /// a new press inside the icon.
        /// </summary>
        private Point _ptMouseDown;
        private Point _ptMouseLocation;
        private FilterBuilderOLD _Parent;
        /// <summary>
        /// Holds the operator definitions that UpdateOpertor, UpdateCriteria and Where search by
        /// field type and operator name.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        private System.ComponentModel.IContainer components = null;
        private FilterCombo cboField;
        private FilterCombo cboOperator;
        private ComboBox txtValue1;
        private ComboBox txtValue2;
        private Label lblValue2;
        /// <summary>
        /// Delays change notification while the user types; the designer sets it to 1000 ms.
        /// </summary>
        private System.Windows.Forms.Timer timerTypeChange;
        
        /// <summary>
        /// InitializeComponent must run before any member that touches the child controls.
        /// ResizeRedraw repaints the whole row on resize, because the remove icon is placed from
        /// the right edge.
        /// </summary>
        public FilterItem(FilterBuilderOLD Parent)
        {
            _Parent = Parent;

            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            doc.LoadXml(Resources.OperatorsXML);
        }

        /// <summary>
        /// Clears the operator document and the parent link. Where, UpdateOpertor, UpdateCriteria
        /// and OnChanged all read one of them, so this belongs at the end of the row's use.
        /// </summary>
        public void Terminate()
        {
            doc = null;
            _Parent = null;
        }

        /// <summary>
        /// Enables removal by clicking the icon in MouseUp. The icon itself is painted whenever a
        /// field is chosen, whatever this value is.
        /// </summary>
        public bool ShowRemove
        {
            get { return _blnShowRemove; }
            set
            {
                _blnShowRemove = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Looks the caption up through the parent. An unknown caption sets _CurrentField to null
        /// and leaves the combo text as it was, while an exception blanks the combo text.
        /// UpdateOpertor then rebuilds the operator list in every case.
        /// </summary>
        public string Caption
        {
            get { return cboField.Text; }
            set
            {
                try
                {
                    _CurrentField = _Parent.GetFieldInfoByCaption(value);
                    if (_CurrentField != null)
                        cboField.Text = _CurrentField.Caption;
                }
                catch
                {
                    cboField.Text = "";
                }

                UpdateOpertor();
            }
        }

        /// <summary>
        /// The getter returns an empty string when no field is chosen. The setter works like
        /// Caption but looks the field up by its key.
        /// </summary>
        public string FieldName
        {
            get
            {
                if (_CurrentField == null)
                    return "";
                else
                    return _CurrentField.Name;
            }
            set
            {
                try
                {
                    _CurrentField = _Parent.GetFieldInfoByName(value);
                    if (_CurrentField != null)
                        cboField.Text = _CurrentField.Caption;
                }
                catch
                {
                    cboField.Text = "";
                }

                UpdateOpertor();
            }
        }

        public string Value1
        {
            get { return txtValue1.Text; }
            set { txtValue1.Text = value; }
        }

        public string Value2
        {
            get { return txtValue2.Text; }
            set { txtValue2.Text = value; }
        }

        /// <summary>
        /// Setting this runs UpdateCriteria so the value boxes follow the operator. A name that the
        /// current field type does not define matches no Operator element, so only the field-level
        /// visibility is applied.
        /// </summary>
        public string Operator
        {
            get { return cboOperator.Text; }
            set
            {
                cboOperator.Text = value;
                UpdateCriteria();
            }
        }

        /// <summary>
        /// Returns an empty string when no field is chosen, when either value fails validation, or
        /// when box 1 is shown but empty. Otherwise the operator's Criteria is filled with {0} as
        /// the field's WhereName and the formatted values.
        /// </summary>
        public string Where
        {
            get
            {
                if (_CurrentField == null || !Value1Valid() || !Value2Valid() || (txtValue1.Text.Length == 0 && _blnShowField1))
                    return "";

                // The field's FieldTypes value is joined into the XPath by its enum name, so it
                // must match a Type element's Name attribute.
                XmlElement Type = (XmlElement)doc.SelectSingleNode("//Type[@Name='" + _CurrentField.Type + "']");

                if (Type != null)
                {
                    // get the operator xml code

                    XmlElement Op = (XmlElement)Type.SelectSingleNode("Operator[@Name='" + cboOperator.Text + "']");
                    // An operator name not defined for this type yields an empty string.
                    if (Op == null)
                        return "";
                    // check if it's just a value list

                    if (Op.GetAttribute("ValueList") == "1")
                    {

                        // build a parenthesized criteria statment

                        StringBuilder Where = new StringBuilder("(");
                        string Criteria;
                        // Joins the criteria of list items, for example a ListOp of OR.
                        string ListOp = Op.GetAttribute("ListOp");

                        // Box 1 is split on ';' after TextValue has doubled its quotes. "A; B;;C"
                        // gives "A", " B", "" and "C"; the empty item is skipped and the others
                        // are trimmed. With a Criteria of "{0}='{1}'" and a ListOp of OR, "A;B"
                        // yields "(X='A' OR X='B')" for WhereName X. Text made only of separators
                        // yields "()".
                        string[] Values = TextValue(txtValue1).Split(';');

                        foreach (string Value in Values)
                        {
                            if (Value.Trim().Length > 0)
                            {
                                // Once the first criterion follows the opening parenthesis the
                                // length passes 2, so the separator goes in front of every later
                                // item only.
                                if (Where.Length > 2)
                                    Where.Append(string.Format(" {0} ", ListOp));

                                Criteria = Op.GetAttribute("Criteria");
                                // {NOW} becomes today's date as eight yyyyMMdd digits before
                                // string.Format runs.
                                Criteria = Criteria.Replace("{NOW}", DateTime.Today.ToString("yyyyMMdd"));

                                Where.Append(string.Format(
                                    Criteria,
                                    _CurrentField.WhereName,
                                    Value.Trim()));
                            }
                        }

                        Where.Append(")");

                        return Where.ToString();
                    }
                    else
                    {
                        // Single-value form: {1} and {2} come from the two boxes, and TextValue
                        // returns an empty string for a hidden box.
                        string Criteria = Op.GetAttribute("Criteria");

                        Criteria = Criteria.Replace("{NOW}", DateTime.Today.ToString("yyyyMMdd"));

                        return string.Format(
                            Criteria,
                            _CurrentField.WhereName,
                            TextValue(txtValue1),
                            TextValue(txtValue2));
                    }
            
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// The pause after the last keystroke before OnChanged runs.
        /// </summary>
        public int AutoFilterTimerInterval
        {
            get { return timerTypeChange.Interval; }
            set { timerTypeChange.Interval = value; }
        }
                  
        /// <summary>
        /// Resets only the texts. _CurrentField and the operator list stay, and each text change
        /// restarts the change timer.
        /// </summary>
        public void Clear()
        {
            cboField.Text = "";
            cboOperator.Text = "";
            txtValue1.Text = "";
            txtValue2.Text = "";
        }

        /// <summary>
        /// Empties the operator list, then lists each Operator of the field's Type in document
        /// order. The first operator is selected and the value boxes are set up for it. With no
        /// field or no matching Type it returns before UpdateCriteria, so the boxes keep their last
        /// state.
        /// </summary>
        private void UpdateOpertor()
        {
            cboOperator.ListItems.Clear();

            if (_CurrentField == null)
                return;

            XmlElement Type = (XmlElement)doc.SelectSingleNode("//Type[@Name='" + _CurrentField.Type + "']");

            if (Type == null)
                return;

            foreach (XmlElement Op in Type.SelectNodes("Operator"))
            {
                cboOperator.ListItems.Add(Op.GetAttribute("Name"));
            }

            cboOperator.Text = cboOperator.ListItems[0];
            UpdateCriteria();
        }

        /// <summary>
        /// Sets the rows' controls from the chosen field and operator, then records each value
        /// box's type in its Tag for TextValue and ValidateTextValue.
        /// </summary>
        internal void UpdateCriteria()
        {
            if (_CurrentField == null)
            {
                cboOperator.Visible = false;
                txtValue1.Visible = false;
                _blnShowField1 = false;
            }
            else
            {
                cboOperator.Visible = true;
                txtValue1.Visible = true;
                _blnShowField1 = true;
            }


            if (_CurrentField != null)
            {
                XmlElement Type = (XmlElement)doc.SelectSingleNode("//Type[@Name='" + _CurrentField.Type + "']");

                if (Type != null)
                {

                    XmlElement Op = (XmlElement)Type.SelectSingleNode("Operator[@Name='" + cboOperator.Text + "']");
                    if (Op != null)
                    {
                        // HideText="1" hides both value boxes and the label. Clearing
                        // _blnShowField1 lets Where accept an empty box 1, for operators that need
                        // no value.
                        if (Op.GetAttribute("HideText") == "1")
                        {
                            txtValue1.Visible = false;
                            lblValue2.Visible = false;
                            txtValue2.Visible = false;
                            _blnShowField1 = false;
                        }
                        else
                        {
                            txtValue1.Visible = true;
                            _blnShowField1 = true;
                            // Text2Label, when not empty, shows and labels the second box's
                            // caption. Text2Visible="1" alone decides whether the second box
                            // shows.
                            string Text2Label = Op.GetAttribute("Text2Label");
                            lblValue2.Visible = Text2Label.Length > 0;
                            lblValue2.Text = Text2Label;
                            txtValue2.Visible = Op.GetAttribute("Text2Visible") == "1";
                        }

                        // An operator's Text1Type or Text2Type overrides the field type's name.
                        // Only the exact string "Date" turns on date parsing later.
                        string type = Op.GetAttribute("Text1Type");
                        if (type.Length == 0)
                            type = Type.GetAttribute("Name");

                        txtValue1.Tag = type;

                        type = Op.GetAttribute("Text2Type");
                        if (type.Length == 0)
                            type = Type.GetAttribute("Name");

                        txtValue2.Tag = type;

                        // Reset to a plain text box each time. It becomes a drop-down only for a
                        // ValueList operator whose field has list items.
                        txtValue1.DropDownStyle = ComboBoxStyle.Simple;
                        if (Op.GetAttribute("ValueList") == "1")
                        {
                            txtValue1.Items.Clear();

                            if (_CurrentField.ListItems != null)
                            {
                                string[] list = _CurrentField.ListItems.ToArray();

                                if (list != null && list.Length > 0)
                                {
                                    txtValue1.Items.AddRange(list);
                                    txtValue1.DropDownStyle = ComboBoxStyle.DropDown;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a hidden or invalid box. A "Date" box is parsed with the
        /// current culture and written as yyyyMMdd. Any other text has each single quote doubled,
        /// so O'Brien becomes O''Brien.
        /// </summary>
        private string TextValue(ComboBox value)
        {
            if (!ValidateTextValue(value) || !value.Visible)
                return "";
            else
            {
                string type = (string)value.Tag;
                if (type == "Date")
                    return DateTime.Parse(value.Text).ToString("yyyyMMdd");
                else
                    return value.Text.Replace("'", "''");
            }
        }

        /// <summary>
        /// A hidden or empty box counts as valid; Where checks for an empty box 1 on its own. A
        /// "Date" tag must parse as a date. Otherwise, if the field is a Number, the text must
        /// parse as a double in the current culture; the check uses the field type, not the box
        /// tag.
        /// </summary>
        private bool ValidateTextValue(ComboBox value)
        {
            if (!value.Visible)
                return true;
            else if (value.Text.Length == 0)
                return true;
            else
            {
                string type = (string)value.Tag;
                if (type == "Date")
                {
                    try
                    {
                        DateTime d = DateTime.Parse(value.Text);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (_CurrentField.Type == FieldTypes.Number)
                {
                    try
                    {
                        double d = double.Parse(value.Text);
                        return true;
                    }
                    catch
                    {
                        return false;

                    }

                }
                else
                    return true;
            }
        }

        private bool Value1Valid()
        {
            return ValidateTextValue(txtValue1);
        }

        private bool Value2Valid()
        {
            return ValidateTextValue(txtValue2);
        }

        /// <summary>
        /// Colours each visible box white when valid and MistyRose when not, then notifies the
        /// parent. It runs on timer ticks and on field and operator changes.
        /// </summary>
        private void OnChanged()
        {

            if (txtValue1.Visible)
            {
                if (ValidateTextValue(txtValue1))
                    txtValue1.BackColor = Color.White;
                else
                    txtValue1.BackColor = Color.MistyRose;
            }

            if (txtValue2.Visible)
            {
                if (ValidateTextValue(txtValue2))
                    txtValue2.BackColor = Color.White;
                else
                    txtValue2.BackColor = Color.MistyRose;
            }

            _Parent.FilterItemChanged(this);
        }

        /// <summary>
        /// Both value boxes are wired to this handler, so Enter in either one notifies the parent.
        /// </summary>
        private void txtValue1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _Parent.FilterItemEnterPressed(this);
            }
        }

        /// <summary>
        /// Stores the pointer so Paint can show the pressed icon only while the pointer stays over
        /// it.
        /// </summary>
        private void FilterItem_MouseMove(object sender, MouseEventArgs e)
        {
            _ptMouseLocation = e.Location;
            this.Invalidate();
        }

        private void FilterItem_MouseDown(object sender, MouseEventArgs e)
        {
            _ptMouseDown = e.Location;
            this.Invalidate();
        }

        /// <summary>
        /// Removes the row only when the press and the release both fall inside the icon,
        /// ShowRemove is set and a field is chosen.
        /// </summary>
        private void FilterItem_MouseUp(object sender, MouseEventArgs e)
        {

            Rectangle rctRemove = LocationRemove();
            if (rctRemove.Contains(_ptMouseDown) &&
                rctRemove.Contains(e.Location) &&
                _blnShowRemove && cboField.Text.Length > 0)
            {
                _Parent.RemoveFilterItem(this);
            }

            _ptMouseDown = new Point(-1, -1);
            this.Invalidate();
        }

        /// <summary>
        /// Looks the field up through the control's container's container, which must be a
        /// FilterBuilderOLD or the cast throws. The operator list is rebuilt before the parent
        /// hears the old and new text and before validation runs.
        /// </summary>
        private void cboField_Changed(FilterCombo sender, string OldText, string NewText)
        {
            FilterBuilderOLD Filter = (FilterBuilderOLD)Parent.Parent;

            _CurrentField = Filter.Fields.GetFieldInfoByCaption(cboField.Text);

            UpdateOpertor();
            _Parent.FilterItemValueChanged(this, OldText, NewText);
            this.Invalidate();
            OnChanged();
        }

        /// <summary>
        /// Rebuilds the list each time it opens from the fields the parent offers, sorted by
        /// caption with the default string comparison.
        /// </summary>
        private void cboField_BeforeDropDown(object sender, System.EventArgs e)
        {
            cboField.ListItems.Clear();

            SortedDictionary<string, FilterField> AvailableFields;
            _Parent.GetAvailableFields(out AvailableFields);

            List<string> l = new List<string>();

            foreach (FilterField f in AvailableFields.Values)
            {
                l.Add(f.Caption);
            }

            l.Sort();

            cboField.ListItems = l;
        }

        /// <summary>
        /// Sets up the boxes for the new operator and checks them, then lays out again because the
        /// second box or label may have appeared. Focus moves to value box 1.
        /// </summary>
        private void cboOperator_Changed(FilterCombo sender, string OldText, string NewText)
        {
            UpdateCriteria();
            OnChanged();
            OnResize();
            txtValue1.Focus();
        }

        /// <summary>
        /// Turning the timer off and on restarts its countdown. With the default 1000 ms and
        /// keystrokes 300 ms apart, OnChanged runs once, a second after the last key.
        /// </summary>
        private void ValueChanged(object sender, System.EventArgs e)
        {
            timerTypeChange.Enabled = false;
            timerTypeChange.Enabled = true;
        }

        private void FilterItem_Resize(object sender, System.EventArgs e)
        {
            OnResize();
        }

        /// <summary>
        /// Splits the space right of box 1, less 75 px, between the two boxes. At the designer
        /// width of 886 and a Left of 262, each box is (886-262-75)/2 = 274 px wide, with the label
        /// and box 2 placed 4 px apart after it.
        /// </summary>
        private void OnResize()
        {
            txtValue1.Width = (this.Width - txtValue1.Left - 75) / 2;
            lblValue2.Left = txtValue1.Right + 4;
            txtValue2.Left = lblValue2.Right + 4;
            txtValue2.Width = txtValue1.Width;
        }

        /// <summary>
        /// Fires once per pause, because the tick turns the timer off again.
        /// </summary>
        private void timerTypeChange_Tick(object sender, System.EventArgs e)
        {
            timerTypeChange.Enabled = false;
            this.OnChanged();
        }

        /// <summary>
        /// FieldName is set first so the operator list exists before Operator selects one and sets
        /// up the boxes. The values are set last, and each one restarts the change timer.
        /// </summary>
        public void XmlLoad(XmlElement node)
        {
            this.FieldName = node.GetAttribute("FieldName");
            this.Operator = node.GetAttribute("Operator");
            this.txtValue1.Text = node.GetAttribute("Value1");
            this.txtValue2.Text = node.GetAttribute("Value2");

        }

        /// <summary>
        /// Stores the field's key rather than its caption, and the raw box texts rather than their
        /// formatted values.
        /// </summary>
        public void XmlSave(XmlElement node)
        {
            node.SetAttribute("FieldName", this.FieldName);
            node.SetAttribute("Operator", this.Operator);
            node.SetAttribute("Value1", this.txtValue1.Text);
            node.SetAttribute("Value2", this.txtValue2.Text);
        }

        /// <summary>
        /// Draws a light top edge and a darker bottom edge. With a field chosen, it draws the
        /// remove icon from a sprite strip of 16x16 frames stacked vertically, using frame 1 while
        /// pressed and hovered and frame 0 otherwise. With no field chosen, it draws a prompt
        /// instead.
        /// </summary>
        private void FilterItem_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(new Pen(Color.FromArgb(248, 248, 248)), 0, 0, this.Width, 0);
            e.Graphics.DrawLine(new Pen(Color.FromArgb(168, 168, 168)), 0, this.Height - 1, this.Width, this.Height - 1);
            int index = 0;

            if (cboField.Text.Length > 0)
            {
                Rectangle r = LocationRemove();

                if (r.Contains(_ptMouseDown) && r.Contains(_ptMouseLocation))
                    index = 1;
                else
                    index = 0;

                e.Graphics.DrawImage(
                    Resources.FitlerRemove,
                    LocationRemove(),
                    new Rectangle(0, 16 * index, 16, 16),
                    GraphicsUnit.Pixel);
            }
            else
            {
                e.Graphics.DrawString(
                    "Select field to add criteria",
                    this.Font,
                    Brushes.DimGray,
                    130F,
                    5F);

                e.Graphics.DrawString(
                    "3",
                    new Font("Marlett", 10),
                    Brushes.DimGray,
                    120F,
                    5F);
            }
        }

        /// <summary>
        /// Paint and MouseUp share this 16x16 rectangle, 22 px in from the right edge and 3 px from
        /// the top.
        /// </summary>
        private Rectangle LocationRemove()
        {
            return new Rectangle(this.Width - 22, 3, 16, 16);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.timerTypeChange = new System.Windows.Forms.Timer(this.components);
            this.txtValue2 = new System.Windows.Forms.ComboBox();
            this.txtValue1 = new System.Windows.Forms.ComboBox();
            this.cboOperator = new SYTAREX.UI.Graphite.FilterCombo();
            this.cboField = new SYTAREX.UI.Graphite.FilterCombo();
            this.SuspendLayout();
            // 
            // lblValue2
            // 
            this.lblValue2.AutoSize = true;
            this.lblValue2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValue2.Location = new System.Drawing.Point(453, 5);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(19, 13);
            this.lblValue2.TabIndex = 4;
            this.lblValue2.Text = "to";
            this.lblValue2.Visible = false;
            // 
            // timerTypeChange
            // 
            this.timerTypeChange.Interval = 1000;
            this.timerTypeChange.Tick += new System.EventHandler(this.timerTypeChange_Tick);
            // 
            // txtValue2
            // 
            this.txtValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.txtValue2.Font = new System.Drawing.Font("Arial", 7.75F, System.Drawing.FontStyle.Bold);
            this.txtValue2.Location = new System.Drawing.Point(477, 2);
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size(188, 20);
            this.txtValue2.TabIndex = 3;
            this.txtValue2.Visible = false;
            this.txtValue2.TextChanged += new System.EventHandler(this.ValueChanged);
            this.txtValue2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue1_KeyDown);
            // 
            // txtValue1
            // 
            this.txtValue1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.txtValue1.Font = new System.Drawing.Font("Arial", 7.75F, System.Drawing.FontStyle.Bold);
            this.txtValue1.Location = new System.Drawing.Point(262, 2);
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.Size = new System.Drawing.Size(188, 20);
            this.txtValue1.TabIndex = 2;
            this.txtValue1.TextChanged += new System.EventHandler(this.ValueChanged);
            this.txtValue1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue1_KeyDown);
            // 
            // cboOperator
            // 
            this.cboOperator.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOperator.Location = new System.Drawing.Point(127, 3);
            this.cboOperator.MaximumSize = new System.Drawing.Size(20000, 17);
            this.cboOperator.Name = "cboOperator";
            this.cboOperator.Size = new System.Drawing.Size(129, 17);
            this.cboOperator.TabIndex = 1;
            this.cboOperator.Changed += new SYTAREX.UI.Graphite.FilterCombo.ValueChangedEventHandler(this.cboOperator_Changed);
            // 
            // cboField
            // 
            this.cboField.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboField.Location = new System.Drawing.Point(3, 3);
            this.cboField.MaximumSize = new System.Drawing.Size(20000, 17);
            this.cboField.Name = "cboField";
            this.cboField.Size = new System.Drawing.Size(118, 17);
            this.cboField.TabIndex = 0;
            this.cboField.BeforeDropDown += new System.EventHandler(this.cboField_BeforeDropDown);
            this.cboField.Changed += new SYTAREX.UI.Graphite.FilterCombo.ValueChangedEventHandler(this.cboField_Changed);
            // 
            // FilterItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.txtValue2);
            this.Controls.Add(this.txtValue1);
            this.Controls.Add(this.cboOperator);
            this.Controls.Add(this.cboField);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(20000, 24);
            this.Name = "FilterItem";
            this.Size = new System.Drawing.Size(886, 24);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FilterItem_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FilterItem_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FilterItem_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FilterItem_MouseUp);
            this.Resize += new System.EventHandler(this.FilterItem_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
