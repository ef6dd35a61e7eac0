/*
 * An empty ToolStripDropDown subclass that adds nothing to its base.
 */
using System.Windows.Forms;

namespace ZennoRia.Controls.DropDown
{
  public class ProbePickerDropDown : ToolStripDropDown
  {

    public ProbePickerDropDown()
    {
    }
  }
}
