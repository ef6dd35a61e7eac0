/*
 * Renders and edits one row of a filter builder: a field picker, an operator picker, an optional
 * units picker and up to two value boxes, and turns them into a WHERE-clause fragment. The owning
 * FilterBuilder supplies the field collection and an operators XML document; Type elements in it
 * are matched on the field's type and hold Operator elements. The chosen Operator element's
 * attributes decide which boxes show, how input is validated and which criteria template is used.
 * Pickers are painted by hand and opened as popup menus on mouse-up, while the value boxes are
 * real child controls created on first use. Edits are debounced through a timer and reported with
 * FilterItemChanged, and loading must set the field before the operator because setting FieldName
 * resets the operator.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Xml;
using SYTAREX.UI.Plastic;

using SYTAREX.Services;
namespace SYTAREX.UI.Graphite
{
    public class FilterBuilderItem : UserControl
    {
        /// <summary>
        /// Pixel widths of the field, operator and units pickers. With the 3-pixel left margin and
        /// PAD they put the operator picker's right edge at 298, which DoLayout uses as the start
        /// of the value area.
        /// </summary>
        private int WIDTH_FIELD = 170;
        private int WIDTH_OPERATOR = 120;
        private int WIDTH_UNIT = 70;
        private const int COMBO_HEIGHT = 17;
        private int PAD = 5;
        /// <summary>
        /// Null while the row is the blank "Select field" row; GetTypeNode, TextValue,
        /// ValidateControl and XmlSave read it without a null check, so they need a field to be
        /// set.
        /// </summary>
        internal FilterBuilderField _field;
        /// <summary>
        /// Set to null when the row removes itself, which makes OnChanged stop notifying.
        /// </summary>
        internal FilterBuilder _filterBuilder;

        /// <summary>
        /// Hit-test and paint rectangles in client coordinates. DoLayout recomputes the remove and
        /// value rectangles and the X of the label and units rectangles; the field and operator
        /// rectangles stay fixed after construction.
        /// </summary>
        private Rectangle _rectField;
        private Rectangle _rectOperator;
        private Rectangle _rectRemove;
        private Rectangle _rectValue1;
        private Rectangle _rectValue2;
        private Rectangle _rectUnits;
        /// <summary>
        /// Last mouse-down and mouse-move positions, which pick the pressed or hover look.
        /// Point.Empty (0,0) acts as "none", since every painted rectangle starts at x 3 or more.
        /// </summary>
        private Point _ptMouseDown;
        private Point _ptMouseMove;

        /// <summary>
        /// Operator element currently applied; its attributes drive validation, the units list, the
        /// modifier and the Criteria template used by Where.
        /// </summary>
        private XmlElement _nodeOperator;
        /// <summary>
        /// One menu is reused for fields, operators and units and is cleared before each show.
        /// </summary>
        private PlasticContextMenuStrip _popupMenu = new PlasticContextMenuStrip();

        private TextBox _txtValue2;
        private ComboBox _cboValue1;
        /// <summary>
        /// Debounce timer: ValueChanged restarts it on every edit, and its Tick reports a single
        /// change once typing pauses.
        /// </summary>
        private Timer _timerTypeChange;
        /// <summary>
        /// Width comes from the measured Text2Label text; DoLayout places its X after the first
        /// value box.
        /// </summary>
        private Rectangle _rectValue2Label = Rectangle.Empty;
        private string _strText2Label = "";
        private string _strOperatorName = "";
        /// <summary>
        /// Choices parsed from the operator's comma-separated Units attribute. _strUnit holds the
        /// selected one, and an empty _strUnit hides the units picker.
        /// </summary>
        private string[] _astrUnits = new string[] { };
        private string _strUnit = "";
        /// <summary>
        /// Operator's Modifier attribute; "-" makes TextValue subtract the relative amount instead
        /// of adding it.
        /// </summary>
        private string _strModifier = "";

        /// <summary>
        /// Builds the fixed picker rectangles before the first DoLayout, because DoLayout positions
        /// everything else from _rectOperator. A row created without a field stays blank until the
        /// user picks one.
        /// </summary>
        public FilterBuilderItem(FilterBuilder FilterBuilder, FilterBuilderField Field = null)
        {
            this.SetStyle(ControlStyles.ResizeRedraw |
                        ControlStyles.Selectable |
                        ControlStyles.AllPaintingInWmPaint | 
                        ControlStyles.OptimizedDoubleBuffer, true);

            this.SuspendLayout();

            this.AutoScaleMode = AutoScaleMode.None;
            // Height is fixed at 24 pixels, and top docking stacks the rows in the parent.
            this.MaximumSize = new Size(20000, 24);
            this.MinimumSize = new Size(200, 24);
            this.Margin = new Padding(0);

            this.Dock = DockStyle.Top;
            this.Font = new Font("Tahoma", 8F, FontStyle.Bold);

            _filterBuilder = FilterBuilder;
            _field = Field;
            _popupMenu.ShowImageMargin = false;

            _rectField = new Rectangle(3, 3, WIDTH_FIELD, COMBO_HEIGHT);
            _rectOperator = new Rectangle(_rectField.Right + PAD, _rectField.Top, WIDTH_OPERATOR, COMBO_HEIGHT);
            // The label and units rectangles start as copies of the operator rectangle so they
            // keep its Y and height; DoLayout only moves their X.
            _rectValue2Label = new Rectangle(_rectOperator.Location, _rectOperator.Size);
            _rectUnits = new Rectangle(_rectOperator.X, _rectOperator.Y, WIDTH_UNIT,COMBO_HEIGHT);
            DoLayout();

            _timerTypeChange = new Timer();
            _timerTypeChange.Tick += new EventHandler(timerTypeChange_Tick);

            if (_field != null)
                SetDefaultOperator();

            this.ResumeLayout();
        }

        /// <summary>
        /// Disposes the boxes created on demand and the shared menu regardless of the disposing
        /// flag, swallowing any exception so base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (_cboValue1 != null)
                {
                    _cboValue1.Dispose();
                    _cboValue1 = null;
                }
                if (_txtValue2 != null)
                {
                    _txtValue2.Dispose();
                    _txtValue2 = null;
                }
                if (_popupMenu != null)
                {
                    _popupMenu.Dispose();
                    _popupMenu = null;
                }
            }
            catch { }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            // FilterBuilderItem
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.MaximumSize = new System.Drawing.Size(20000, 24);
            this.MinimumSize = new System.Drawing.Size(200, 24);
            this.Name = "FilterBuilderItem";
            this.Size = new System.Drawing.Size(528, 24);

            this.ResumeLayout(false);
        }

        public FilterBuilderField Field
        {
            get { return _field;}
        }

        public string FieldName
        {
            get
            {
                if (_field != null)
                    return _field.Name;
                return "";
            }
            set
            {
                // Replaces the field by name from the builder's collection and clears the
                // operator, so Operator must be set again afterwards, as XmlLoad does.
                _filterBuilder._colFields.TryGetValue(value, out _field);
                ResetOperator();

                this.Invalidate();
            }
       }
        public string Operator
        {
            get
            {
                return _strOperatorName;
            }
            set
            {
                if (_field == null)                     // blank
                {
                        ResetOperator();
                }
                else
                {
                    // Looks the operator up by Name first and then by ShortName within the field
                    // type's Type element. A missing type or operator leaves the row with no
                    // operator and hidden value boxes.
                    XmlElement nodeType = (XmlElement)_filterBuilder._docOperators.SelectSingleNode("//Type[@Name='" + _field.Type + "']");
                    if (nodeType == null)
                    {
                        ResetOperator();
                        return;
                    }
                    // This path is relative, so it searches only the operators directly under
                    // nodeType.
                    XmlElement nodeOp = (XmlElement)nodeType.SelectSingleNode("Operator[@Name='" + value + "']");
                    if (nodeOp == null)
                        nodeOp = (XmlElement)nodeType.SelectSingleNode("Operator[@ShortName='" + value + "']");
                    if (nodeOp == null)
                        ResetOperator();
                    else
                        UpdateOperatorState(nodeOp);
                }
            }
        }

        /// <summary>
        /// Writes the same text into each value box that has already been created.
        /// </summary>
        public string Value
        {
            set
            {
                if (_cboValue1 != null)
                    _cboValue1.Text = value;
                if (_txtValue2 != null)
                    _txtValue2.Text = value;

            }
        }

        private void ClearCriteria()
        {
            if (_cboValue1 != null)
                _cboValue1.Text = "";
            if (_txtValue2 != null)
                _txtValue2.Text = "";
        }
        /// <summary>
        /// A blank row draws only an empty field picker and a hint. A row with a field draws the
        /// remove button, the field and operator pickers, the units picker when a unit is set, and
        /// the second-value label when one is set. Exceptions are swallowed, so a paint error never
        /// propagates.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.WhiteSmoke), this.ClientRectangle);
                e.Graphics.DrawLine(new Pen(Color.FromArgb((Byte)248, (Byte)248, (Byte)248)), 0, 0, Width, 0);
                e.Graphics.DrawLine(new Pen(Color.FromArgb((Byte)168, (Byte)168, (Byte)168)), 0, Height - 1, Width, Height - 1);
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Color colorTop = Color.FromArgb((Byte)233, (Byte)233, (Byte)233);
                Color colorBottom = Color.FromArgb((Byte)220, (Byte)220, (Byte)220);

                if (_field == null)
                {
                    PaintCombo(e.Graphics, _rectField,"");
                    e.Graphics.DrawString("Select field to add criteria", this.Font, Brushes.DimGray, _rectField.Right + 12, 5);
                    e.Graphics.DrawString("3", new Font("Marlett", 10), Brushes.DimGray, _rectField.Right + 2, 5);
                }
                else
                {
                    if (_rectRemove.Contains(_ptMouseDown))
                        e.Graphics.DrawBox(_rectRemove, PlasticGradientRenderer.ColorsPressed, UIPalette.ButtonMouseDownBorder, _rectRemove.Height / 2, 1.5f);
                    else if (_rectRemove.Contains(_ptMouseMove))
                        e.Graphics.DrawBox(_rectRemove, PlasticGradientRenderer.ColorsSelected, UIPalette.ButtonMouseDownBorder, _rectRemove.Height / 2, 1.5f);
                    else
                        e.Graphics.DrawBox(_rectRemove, colorTop, colorBottom, Color.DimGray, _rectRemove.Height / 2, 90f, 1.5f);

                    // Draws the bar across the round remove button.
                    e.Graphics.FillRectangle(Brushes.DarkSlateGray, _rectRemove.X + 4, _rectRemove.Y + 7, 9, 3);
                    PaintCombo(e.Graphics, _rectField, Field.Caption);
                    PaintCombo(e.Graphics, _rectOperator, _strOperatorName);
                    if (_strUnit.Length > 0)
                    {
                        PaintCombo(e.Graphics, _rectUnits, _strUnit);
                    }
                    if (_strText2Label.Length > 0)
                        e.Graphics.DrawString(_strText2Label, this.Font, Brushes.Black, _rectValue2Label.Left, _rectValue2Label.Top + 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws a picker in its pressed, hover or normal state from the last mouse positions, then
        /// the up-down arrow at its right edge and the caption 5 pixels in.
        /// </summary>
        private void PaintCombo(Graphics g, Rectangle rect, string Text)
        {
            if (rect.Contains(_ptMouseDown))
                g.DrawBox(rect, PlasticGradientRenderer.ColorsPressed, UIPalette.ButtonMouseDownBorder, rect.Height / 2, 1.5f);
            else if (rect.Contains(_ptMouseMove))
                g.DrawBox(rect, PlasticGradientRenderer.ColorsSelected, UIPalette.ButtonMouseDownBorder, rect.Height / 2, 1.5f);
            else
                g.DrawBox(rect, UIPalette.ButtonNormalFillGradientTop, UIPalette.ButtonNormalFillGradientBottom, UIPalette.ButtonNormalBorder, rect.Height / 2, 90f, 1.5f);
            g.DrawImage(SYTAREX.UI.Properties.Resources.ArrowUpDown, rect.Right - 10, rect.Top + 5);

            g.DrawString(Text, this.Font, Brushes.Black, rect.Left + 5, rect.Top + 1);

        }

        /// <summary>
        /// Recomputes the value area from the control width. With Width 600 the operator ends at
        /// 298, so value 1 starts at 303. With no label or units it is 600-298-31 = 271 wide;
        /// otherwise it is (600-298)/3 = 100 wide, the label and units start at 408, and value 2
        /// follows the label with the same width. The remove button sits at 600-22 = 578.
        /// </summary>
        private void DoLayout()
        {
            _rectRemove = new Rectangle(this.Width - 22, 3, COMBO_HEIGHT, COMBO_HEIGHT);
            if (_strText2Label.Length == 0 && _strUnit.Length == 0)
                _rectValue1 = new Rectangle(_rectOperator.Right + PAD, 1, this.Width - _rectOperator.Right - 31, 20);
            else
                _rectValue1 = new Rectangle(_rectOperator.Right + PAD, 1, (this.Width - _rectOperator.Right) / 3, 20);
            _rectValue2Label.X = _rectValue1.Right + PAD;

            _rectUnits.X = _rectValue2Label.X;
            _rectValue2 = new Rectangle(_rectValue2Label.Right + PAD, _rectValue1.Top, _rectValue1.Width, _rectValue1.Height);
            // Only the combo's size is updated because its location depends only on the operator
            // rectangle, which never changes after construction.
            if (_cboValue1 != null)
            {
                _cboValue1.Size = _rectValue1.Size;
            }
            if (_txtValue2 != null)
            {
                _txtValue2.Location = _rectValue2.Location;
                _txtValue2.Size = _rectValue2.Size;
            }
        }

        /// <summary>
        /// Re-lays out the value area for the new width and repaints.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            DoLayout();
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the hover state so no picker stays highlighted after the pointer leaves.
            _ptMouseMove = Point.Empty;
            this.Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _ptMouseMove = e.Location;
            this.Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _ptMouseDown = e.Location;
            this.Invalidate();
        }

        /// <summary>
        /// Clears the pressed state first so the repaint shows the normal look, then acts on the
        /// rectangle under the pointer. The operator picker only opens once a field is set, and the
        /// units picker only while a unit is selected.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _ptMouseDown = Point.Empty;
            if (_rectRemove.Contains(e.Location))
            {
                // The builder drops the row, the reference is cleared so later change
                // notifications go nowhere, and the control disposes itself.
                _filterBuilder.RemoveCriteria(this);
                _filterBuilder = null;
                base.Dispose();
            }
            else if (_rectField.Contains(e.Location))
            {
                ShowAddFieldMenu();
            }
            else if (_rectOperator.Contains(e.Location) && _field != null)
            {
                ShowSelectOperatorMenu();
            }
            else if (_strUnit.Length > 0 && _rectUnits.Contains(e.Location))
            {
                ShowSelectUnitsMenu();
            }
            this.Invalidate();
        }

        /// <summary>
        /// Lists the fields the builder reports as available, tagging each item with its field; no
        /// menu appears when that list is empty.
        /// </summary>
        private void ShowAddFieldMenu()
        {
            _popupMenu.Items.Clear();

            List<FilterBuilderField> lstAvailable = _filterBuilder.GetAvailableFields();
            if (lstAvailable.Count > 0)
            {
                ToolStripMenuItem mi;
                foreach (FilterBuilderField field in lstAvailable)
                {
                    mi = new ToolStripMenuItem(field.Caption, null, FieldMenuItemClicked);
                    mi.Tag = field;
                    _popupMenu.Items.Add(mi);
                }
                _popupMenu.Show(this, _rectField.Location);
            }
        }

        /// <summary>
        /// On the blank row, picking a field asks the builder to add a new criteria row rather than
        /// changing this one. On a filled row it swaps the field, applies that type's default
        /// operator and clears the values.
        /// </summary>
        private void FieldMenuItemClicked(object sender, EventArgs e)
        {
            FilterBuilderField field = (FilterBuilderField)(sender as ToolStripMenuItem).Tag;

            if (_field == null)         // if that was initial, insert in the fieldlist
            {
                _filterBuilder.AddCriteria(field);
            }
            else
            {
                // else just set ourself to this one
                _field = field;
                SetDefaultOperator();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Lists the parsed units. Picking one changes only _strUnit, which TextValue and
        /// ValidateControl read, and reports the change immediately instead of waiting for the
        /// timer.
        /// </summary>
        private void ShowSelectUnitsMenu()
        {
            _popupMenu.Items.Clear();
            ToolStripMenuItem mi;
            foreach (var unit in _astrUnits)
            {
                mi = new ToolStripMenuItem(unit, null, UnitMenuItemClicked);
                _popupMenu.Items.Add(mi);
            }
            _popupMenu.Show(this, _rectUnits.Location);
        }
        private void UnitMenuItemClicked(object sender, EventArgs e)
        {
            string strUnit = (sender as ToolStripMenuItem).Text;
            _strUnit = strUnit;
            this.Invalidate();
            OnChanged();
        }

        /// <summary>
        /// Passes focus on to the first value box when it exists.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_cboValue1 != null)
                _cboValue1.Focus();
        }

        /// <summary>
        /// Returns the Type element for the current field's type; a field must be set.
        /// </summary>
        internal XmlElement GetTypeNode()
        {
            return (XmlElement)_filterBuilder._docOperators.SelectSingleNode("//Type[@Name='" + _field.Type.ToString() + "']");
        }
        /// <summary>
        /// Applies the first child of the field type's Type element as the default operator, then
        /// clears both boxes. Nothing changes if the type is not in the document.
        /// </summary>
        private void SetDefaultOperator()
        {
            XmlElement nodeType = (XmlElement)_filterBuilder._docOperators.SelectSingleNode("//Type[@Name='" + _field.Type.ToString() + "']");
            if (nodeType == null) return;
            UpdateOperatorState((XmlElement)nodeType.FirstChild);   // use the first one as our default
            ClearCriteria();

            if (_cboValue1 != null)
                _cboValue1.Focus();
        }

        /// <summary>
        /// Offers every Operator element under the field's Type, captioned by Name and tagged with
        /// the element so a selection can apply it directly.
        /// </summary>
        private void ShowSelectOperatorMenu()
        {
            _popupMenu.Items.Clear();
            ToolStripMenuItem mi;
            XmlElement nodeType = (XmlElement)_filterBuilder._docOperators.SelectSingleNode("//Type[@Name='" + _field.Type.ToString() + "']");
            if (nodeType == null) return;
            foreach (XmlElement nodeOp in nodeType.SelectNodes("Operator"))
            {
                mi = new ToolStripMenuItem(nodeOp.GetAttribute("Name"), null, OperatorMenuItemClicked);
                mi.Tag = nodeOp;
                _popupMenu.Items.Add(mi);
            }
            _popupMenu.Show(this, _rectOperator.Location);
        }

        private void OperatorMenuItemClicked(object sender, EventArgs e)
        {
            XmlElement node = (XmlElement)(sender as ToolStripMenuItem).Tag;
            UpdateOperatorState(node);
            this.Invalidate();

            OnChanged();
        }

        /// <summary>
        /// Leaves the row with no operator. Where then returns an empty string and both value boxes
        /// are hidden, though they keep their text.
        /// </summary>
        private void ResetOperator()
        {
            _strOperatorName = "";
            _nodeOperator = null;
            if (_cboValue1 != null)
                _cboValue1.Visible = false;
            Value2TextHide();
        }

        /// <summary>
        /// Applies an Operator element. It shows or hides value 1 by HideText, fills its list from
        /// the field, and reads Units, Modifier and Text2Label. Value 2 shows only when a label is
        /// given. It then re-lays out, because the label and units change the width of value 1.
        /// </summary>
        private void UpdateOperatorState(XmlElement node)
        {
            _nodeOperator = node;
            _strOperatorName = node.GetAttribute("Name");

            if (SafeDataCaster.ToBool(node.GetAttribute("HideText"), false))
            {
                if (_cboValue1 != null)
                    _cboValue1.Visible = false;
            }
            else
            {
                Value1ComboShow();
                _cboValue1.Items.Clear();
                // A field with list items gets a DropDown combo, otherwise a Simple one. A Style
                // attribute of Simple, DropDown or DropDownList then overrides that choice; any
                // other value keeps it.
                if (Field.ListItems.Count > 0)
                {
                    _cboValue1.Items.AddRange(_field.ListItems.ToArray());
                    _cboValue1.DropDownStyle = ComboBoxStyle.DropDown;
                }
                else
                    _cboValue1.DropDownStyle = ComboBoxStyle.Simple;
                switch (SafeDataCaster.ToString(node.GetAttribute("Style"), ""))
                {
                    case "Simple":
                        _cboValue1.DropDownStyle = ComboBoxStyle.Simple;
                        break;
                    case "DropDown":
                        _cboValue1.DropDownStyle = ComboBoxStyle.DropDown;
                        break;
                    case "DropDownList":
                        _cboValue1.DropDownStyle = ComboBoxStyle.DropDownList;
                        break;

                }
            }
            // Units is a comma-separated list whose first entry becomes the default; for example,
            // "Days,Weeks" gives the choices Days and Weeks with Days selected.
            _strUnit = node.GetAttribute("Units");
            if (_strUnit.Length > 0)
            {
                _astrUnits = _strUnit.Split(',');
                _strUnit = _astrUnits[0];
            }

            _strModifier = node.GetAttribute("Modifier");

            _strText2Label = node.GetAttribute("Text2Label");
 
            if (_strText2Label.Length > 0)
            {
                // Measuring needs a Graphics for the window, which creates the handle if it does
                // not exist yet. The label rectangle is sized to its text so value 2 starts right
                // after it.
                using (var g = Graphics.FromHwnd(this.Handle))
                {
                    var sz = g.MeasureString(_strText2Label,this.Font);
                    _rectValue2Label.Width = (int)sz.Width;
                    Value2TextShow();
                }
            }
            else
                Value2TextHide();

            DoLayout();
            if (_cboValue1 != null)
                _cboValue1.Focus();
        }

        protected override void OnEnter(EventArgs e)
        {
            if (_cboValue1 != null)
                _cboValue1.Focus();
        }

        /// <summary>
        /// Creates the first value box on first use, wires it to the debounce and Enter handlers,
        /// then makes it visible.
        /// </summary>
        private void Value1ComboShow()
        {
            if (_cboValue1 == null)
            {
                _cboValue1 = new ComboBox();
                _cboValue1.Size = _rectValue1.Size;
                _cboValue1.Location = _rectValue1.Location;
                _cboValue1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
                _cboValue1.TextChanged += new EventHandler(ValueChanged);
                _cboValue1.KeyUp += new KeyEventHandler(ValueKeyUp); ;
                this.Controls.Add(_cboValue1);
            }
            _cboValue1.Visible = true;

        }
        /// <summary>
        /// Same as Value1ComboShow, but for the second value box placed after the label.
        /// </summary>
        private void Value2TextShow()
        {
            if (_txtValue2 == null)
            {
                _txtValue2 = new TextBox();
                _txtValue2.Size = _rectValue2.Size;
                _txtValue2.Location = _rectValue2.Location;
                _txtValue2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
                _txtValue2.TextChanged += new EventHandler(ValueChanged);
                _txtValue2.KeyUp += new KeyEventHandler(ValueKeyUp);
                this.Controls.Add(_txtValue2);
            }
            _txtValue2.Visible = true;
        }
        private void Value2TextHide()
        {
            if (_txtValue2 != null)
            {
                _txtValue2.Visible = false;
            }

        }
        /// <summary>
        /// Toggling Enabled restarts the countdown on every keystroke, so FilterItemChanged fires
        /// once after typing stops rather than once per character.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            _timerTypeChange.Enabled = false;
            _timerTypeChange.Enabled = true;
        }

        /// <summary>
        /// Enter in either value box is passed on to the builder.
        /// </summary>
        private void ValueKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                _filterBuilder.RaiseEnterPressed();
        }

        private void timerTypeChange_Tick(object sender, EventArgs e)
        {
            _timerTypeChange.Enabled = false;
            OnChanged();
        }

        /// <summary>
        /// Validates before notifying so the boxes show their error colours. The result is not used
        /// here, because Where validates again.
        /// </summary>
        private void OnChanged()
        {
            Validate();
            if (_filterBuilder != null)
                _filterBuilder.FilterItemChanged(this);
        }

        /// <summary>
        /// True only when every visible value box passes ValidateControl, and true when neither box
        /// is visible. Because &amp;&amp; short-circuits, once value 1 fails the second box is not
        /// checked and keeps its previous colour.
        /// </summary>
        private bool Validate()
        {
            bool blnOK = true;

            if (_cboValue1 != null && _cboValue1.Visible)
            {
                blnOK = blnOK && ValidateControl(_cboValue1);
            }
            if (_txtValue2 != null && _txtValue2.Visible)
            {
                blnOK = blnOK && ValidateControl(_txtValue2);
            }
            return blnOK;

        }

        /// <summary>
        /// Chooses the check from the operator's ValitionType attribute, else Date for DateInt and
        /// DateType fields, else the field type's name. Empty text fails with a white background,
        /// failed parses turn the box MistyRose, and types other than Date and Number accept any
        /// non-empty text.
        /// </summary>
        private bool ValidateControl(Control ctl)
        {
            string strValidationType = _nodeOperator.GetAttribute("ValitionType");
            if (strValidationType.Length == 0) strValidationType = (_field.Type == FieldTypes.DateInt || _field.Type == FieldTypes.DateType) ? "Date" : _field.Type.ToString();
            if (strValidationType == "Date")
            {
                if (ctl.Text.Length == 0)
                {
                    ctl.BackColor = Color.White;
                    return false;
                }
                DateTime dteTest;
                int intTest;
                // An integer passes as a date only while a unit is selected, because TextValue
                // then treats it as a relative count.
                if (!DateTime.TryParse(ctl.Text, out dteTest) && !(_strUnit.Length > 0 && int.TryParse(ctl.Text, out intTest)))
                {
                    ctl.BackColor = Color.MistyRose;
                    return false;
                }
            }
            else if (strValidationType == "Number")
            {
                if (ctl.Text.Length == 0)
                {
                    ctl.BackColor = Color.White;
                    return false;
                }
                double num;
                if (!double.TryParse(ctl.Text, out num))
                {
                    ctl.BackColor = Color.MistyRose;
                    return false;
                }
            }
            ctl.BackColor = Color.White;
            return ctl.Text.Length > 0;
        }

        /// <summary>
        /// Fills the operator's Criteria template: {0} is the field's WhereName, {1} and {2} are
        /// the two values after TextValue conversion and quote doubling, and {NOW} becomes today's
        /// date as yyyyMMdd. Invalid input or no operator yields an empty string.
        /// </summary>
        public string Where
        {
            get
            {
                if (!Validate()) return "";
                if (_nodeOperator == null)
                {
                    return "";
                }
                else if (_nodeOperator.GetAttribute("ValueList") == "1")
                {

                    // With ValueList set to 1, value 1 is split on semicolons and each non-blank
                    // piece is formatted separately, joined by ListOp inside parentheses. For
                    // example, Criteria "{0} = '{1}'", WhereName City, ListOp OR and text "A; B"
                    // give "(City = 'A' OR City = 'B')".
                    System.Text.StringBuilder sb = new System.Text.StringBuilder("(");
                    string strCriteria;
                    string strListOp = _nodeOperator.GetAttribute("ListOp");
                    string[] astrMultiValue = TextValue(_cboValue1).Split(';');
                    foreach (string strValue in astrMultiValue)
                    {
                        if (strValue.Trim().Length > 0)
                        {
                            // The builder holds only "(" until the first criterion is added, so a
                            // separator goes in before every later piece but not the first.
                            if (sb.Length > 2)
                                sb.Append(string.Format(" {0} ", strListOp));       // and or or
                            strCriteria = _nodeOperator.GetAttribute("Criteria");
                            strCriteria = strCriteria.Replace("{NOW}", DateTime.Today.ToString("yyyyMMdd"));
                            sb.Append(string.Format(strCriteria, _field.WhereName, EscapeValue(strValue.Trim())));
                        }
                    }
                    sb.Append(")");
                    return sb.ToString();
                }
                else
                {
                    string strCriteria = _nodeOperator.GetAttribute("Criteria");
                    strCriteria = strCriteria.Replace("{NOW}", DateTime.Today.ToString("yyyyMMdd"));
                    return string.Format(strCriteria, _field.WhereName, EscapeValue(TextValue(_cboValue1)), EscapeValue(TextValue(_txtValue2)));
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in the template; null
        /// becomes empty.
        /// </summary>
        private static string EscapeValue(string strValue)
        {
            if (strValue == null)
                return "";
            return strValue.Replace("'", "''");
        }

        /// <summary>
        /// Converts a value box's text for the template. Non-date fields return the text unchanged.
        /// For DateInt and DateType fields, an integer with a selected unit becomes now offset by
        /// that many Days, Weeks, Months or Years, negated when Modifier is "-"; other text is
        /// parsed as a date. Both give yyyyMMdd; for example, unit Weeks, text 2 and Modifier "-"
        /// give the date 14 days before now.
        /// </summary>
        private string TextValue(Control ctl)
        {
            int num = 1;
            if (_strModifier == "-")
                num = -1;
            if (ctl == null)
                return "";
            if (_field.Type == FieldTypes.DateInt || _field.Type == FieldTypes.DateType)
            {
                int value;
                if (_strUnit.Length > 0)
                {
                    if (int.TryParse(ctl.Text, out value))
                    {
                        if (_strUnit == "Days")
                        {
                            var d = DateTime.Now;
                            d = d.AddDays(value * num);
                            return d.ToString("yyyyMMdd");
                        }
                        if (_strUnit == "Months")
                        {
                            var d = DateTime.Now;
                            d = d.AddMonths(value * num);
                            return d.ToString("yyyyMMdd");
                        }
                        if (_strUnit == "Weeks")
                        {
                            var d = DateTime.Now;
                            d = d.AddDays(value * 7 * num);
                            return d.ToString("yyyyMMdd");
                        }
                        if (_strUnit == "Years")
                        {
                            var d = DateTime.Now;
                            d = d.AddYears(value * num);
                            return d.ToString("yyyyMMdd");
                        }
                    }
                }
                try
                {
                    var d = DateTime.Parse(ctl.Text);
                    return d.ToString("yyyyMMdd");
                }
                catch
                {
                    // An unparseable date gives an empty value; Validate refuses such text in a
                    // visible box first, so Where adds no criteria for it.
                    return "";
                }
            }
            else
                return ctl.Text;
        }

        /// <summary>
        /// Restores a row in the order the setters need: the field first, then the operator, which
        /// creates the boxes, then values only into boxes that exist. Changing a box's text starts
        /// the debounce timer, so a change is reported shortly afterwards.
        /// </summary>
        public void XmlLoad(XmlElement node)
        {
            FieldName = node.GetAttribute("FieldName");
            Operator = node.GetAttribute("Operator");
            if (_cboValue1 != null)
                _cboValue1.Text = node.GetAttribute("Value1");
            if (_txtValue2 != null)
                _txtValue2.Text = node.GetAttribute("Value2");
        }

        /// <summary>
        /// Writes the field name, the operator's Name (which the Operator setter can look up again)
        /// and the text of each box that has been created, even if it is currently hidden. The row
        /// must have a field.
        /// </summary>
        public void XmlSave(XmlElement node)
        {
            node.SetAttribute("FieldName", _field.Name);
            node.SetAttribute("Operator", _strOperatorName);
            if (_cboValue1 != null)
                node.SetAttribute("Value1", _cboValue1.Text);
            if (_txtValue2 != null)
                node.SetAttribute("Value2", _txtValue2.Text);
        }
    }
}
