using System.Data;
using SYTAREX.UI.SuperList;

namespace SYTAREX.UI.DataGridView
{
    /// <summary>
    /// A list column showing one field of DataRowView items, found by the column's Name.
    /// </summary>
    public class DataRowViewColumn : Column
    {
        public DataRowViewColumn(string Name, string Caption, string Format, int Width, Alignment Alignment)
            : base(Name, Caption, Format, Width, Alignment)
        {
        }

        public override object GetValue(object Item)
        {
            DataRowView row = Item as DataRowView;
            return row == null ? null : row[Name];
        }
    }
}
