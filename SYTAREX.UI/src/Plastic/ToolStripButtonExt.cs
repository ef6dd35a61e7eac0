/*
 * A ToolStripButton with an extra public ShowButtonAlways flag, false by default.
 */
using System.Windows.Forms;
namespace SYTAREX.UI.Plastic {
    public class ToolStripButtonExt : ToolStripButton {
        public bool ShowButtonAlways = false;
        // =====================================================================
        public ToolStripButtonExt() {
        }
    }
}
