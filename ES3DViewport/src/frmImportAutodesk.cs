using MiraRa;
using SYTAREX.UI;

namespace ES3DViewport
{
    /// <summary>
    /// Asks for the units an imported Autodesk file is drawn in: the drawing's DXF units dialog.
    /// </summary>
    public class frmImportAutodesk : frmDXFImport
    {
        public new UnitsScales Scale
        {
            get { return Units.Text == "in" ? UnitsScales.Inches : UnitsScales.Millimetres; }
        }
    }
}
