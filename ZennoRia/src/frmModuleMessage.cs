using System.Windows.Forms;

namespace ZennoRia
{
	/// <summary>
	/// Tells the user that an add-on module is not licensed, and offers the add-on manager.
	/// </summary>
	public class frmModuleMessage : EditForm
	{
		public frmModuleMessage(string Module) : base(Module, 420, 180)
		{
			Table.ColumnCount = 1;
			Table.Controls.Add(new Label { Dock = DockStyle.Fill, Text = string.Format(
				"The {0} module is not active on your license key.\n\nThe Add-on Manager shows the modules on your key and how to obtain them.", Module) });
			var cmdAddOns = new Button { Text = "Add-on Manager...", AutoSize = true };
			cmdAddOns.Click += (sender, e) => { Close(); Controller.View.ShowAddonManager(); };
			Buttons.Controls.Add(cmdAddOns);
			cmdCancel.Visible = false;
		}
	}
}
