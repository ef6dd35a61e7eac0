using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using SYTAREX.UI.Services;

namespace SYTAREX.UI.DataGridView
{
    /// <summary>
    /// A column of numbers edited with a NumericUpDown. With UnitMode Distance or Velocity the
    /// stored value stays in mm (mm/µs) and the cell shows and takes inches in the imperial
    /// unit system. Minimum and Maximum bound the edited (shown) value.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
        {
        }

        public int DecimalPlaces { get; set; } = 2;
        public decimal Minimum { get; set; } = -1000000;
        public decimal Maximum { get; set; } = 1000000;
        public UnitModes UnitMode { get; set; } = UnitModes.Custom;

        /// <summary>
        /// Display units per stored unit: 1/25.4 for imperial distances and velocities, else 1.
        /// </summary>
        internal double DisplayFactor
        {
            get
            {
                if ((UnitMode == UnitModes.Distance || UnitMode == UnitModes.Velocity) && StaticLocalization.UnitSystem == UnitsSystem.Imperial)
                    return 1 / 25.4;
                return 1;
            }
        }

        public override object Clone()
        {
            DataGridViewNumericUpDownColumn column = (DataGridViewNumericUpDownColumn)base.Clone();
            column.DecimalPlaces = DecimalPlaces;
            column.Minimum = Minimum;
            column.Maximum = Maximum;
            column.UnitMode = UnitMode;
            return column;
        }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        private DataGridViewNumericUpDownColumn Column
        {
            get { return OwningColumn as DataGridViewNumericUpDownColumn; }
        }

        private double Factor
        {
            get { return Column == null ? 1 : Column.DisplayFactor; }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewNumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            get { return base.ValueType ?? typeof(decimal); }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null || value == DBNull.Value || value is string) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            double shown = Convert.ToDouble(value, CultureInfo.InvariantCulture) * Factor;
            string format = string.IsNullOrEmpty(cellStyle.Format) ? "F" + (Column == null ? 2 : Column.DecimalPlaces) : cellStyle.Format;
            return shown.ToString(format, cellStyle.FormatProvider ?? CultureInfo.CurrentCulture);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            double shown;
            if (!double.TryParse(Convert.ToString(formattedValue), NumberStyles.Float, cellStyle.FormatProvider ?? CultureInfo.CurrentCulture, out shown))
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            Type type = Nullable.GetUnderlyingType(ValueType) ?? ValueType;
            double stored = shown / Factor;
            if (type == typeof(int) || type == typeof(long) || type == typeof(short)) stored = Math.Round(stored);
            return Convert.ChangeType(stored, type, CultureInfo.InvariantCulture);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewNumericUpDownEditingControl editor = DataGridView.EditingControl as DataGridViewNumericUpDownEditingControl;
            if (editor == null || Column == null) return;
            editor.DecimalPlaces = Column.DecimalPlaces;
            editor.Minimum = Column.Minimum;
            editor.Maximum = Column.Maximum;
            editor.EditingControlFormattedValue = initialFormattedValue;
        }
    }

    public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public System.Windows.Forms.DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        /// <summary>
        /// A text out of range is clamped; one that is not a number leaves the value as it was.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get { return Value.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture); }
            set
            {
                decimal d;
                if (decimal.TryParse(Convert.ToString(value), NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                    Value = Math.Max(Minimum, Math.Min(Maximum, d));
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            Font = style.Font;
            ForeColor = style.ForeColor;
            BackColor = style.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                case Keys.Back:
                    return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) Select(0, Text.Length);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
