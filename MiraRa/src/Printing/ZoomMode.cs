using System.Drawing.Printing;
using System.Windows.Forms;

namespace MiraRa.Printing
{
    /// <summary>
    /// Specifies how a document is to be viewed in the Preview Dialog
    /// </summary>
    internal enum ZoomMode
    {
        /// <summary>
        /// Custom covers any zoom factor that does not match the fixed presets.
        /// </summary>
        ActualSize,
        FullPage,
        PageWidth,
        TwoPages,
        Custom
    }
}
