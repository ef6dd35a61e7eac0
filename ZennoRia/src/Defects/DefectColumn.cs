using SYTAREX.UI;

namespace ZennoRia.Defects
{
    /// <summary>
    /// One column of the indication table. Name is the Defect property it shows; the user may
    /// change the Label, the PickList of a List column and whether it is shown.
    /// </summary>
    public class DefectColumn
    {
        public enum DefectColumnType
        {
            String,
            Double,
            Int,
            Bool,
            List
        }

        public DefectColumn(DefectColumnType type, string name, string label, bool show)
        {
            Type = type;
            Name = name;
            Label = label;
            Show = show;
            PickList = "";
            // Numeric columns are lengths unless set otherwise.
            UnitMode = UnitModes.Distance;
        }

        public DefectColumnType Type { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Show { get; set; }
        /// <summary>
        /// Comma-separated choices of a List column.
        /// </summary>
        public string PickList { get; set; }
        public UnitModes UnitMode { get; set; }
    }
}
