/*
 * Holds shared application data: the material list, parsed once from an embedded XML resource on
 * first access and then reused, and format strings that print a dimension in millimetres with two
 * decimals and in inches with three.
 */
using System.Windows.Forms;
using System.Xml;
using SYTAREX.UI.Style;

namespace MiraRa
{
    public static class StaticReference
    {
        static XmlDocument _Materials;
        public static XmlDocument Materials
        {
            get
            {
                if (_Materials == null)
                {
                    _Materials = new XmlDocument();
                    _Materials.LoadXml(Properties.Resources.Material);
                }
                return _Materials;
            }
        }
    }

    public static class RenderPreferences
    {
        public static string DimensionFormat = "{0:0.00}mm ({1:0.000}in)";
        public static string DimensionFormatNoUnit = "{0:0.00} ({1:0.000})";
    }
}
