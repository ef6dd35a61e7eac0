/*
 * Menu item preset with the text "Loading..." and the Hourglass image; failures while setting them
 * are ignored.
 */
using System.Windows.Forms;
using SYTAREX.UI.Properties;
using SYTAREX.UI.Dialogs;
using System;

namespace SYTAREX.UI.Plastic
{
	public class ToolStripMenuWaitItem : ToolStripMenuItem
	{
		public ToolStripMenuWaitItem()
		{
			try
			{
				this.Text = "Loading...";
				this.Image = Resources.Hourglass;
			}
			catch (Exception)
			{
			}
		}
	}
}
