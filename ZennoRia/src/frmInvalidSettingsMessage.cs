using System.Windows.Forms;

namespace ZennoRia
{
	/// <summary>
	/// Reports beamset settings that the focal-law export cannot write.
	/// </summary>
	public class frmInvalidSettingsMessage : EditForm
	{
		readonly Label lblMessage = new Label { Dock = DockStyle.Fill };

		public frmInvalidSettingsMessage() : base("Invalid Settings", 420, 200)
		{
			Table.ColumnCount = 1;
			Table.Controls.Add(lblMessage);
			cmdCancel.Visible = false;
		}

		public string MainMessage
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}
	}
}
