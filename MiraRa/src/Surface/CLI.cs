using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiraRa
{
	/// <summary>
	/// A command typed on the command line and the parameter its prompt asked for.
	/// </summary>
	public class CLIArgs
	{
		public string Command;
		public string Parameter;
		// Set by a handler that has dealt with the command, so the active tool does not get it.
		public bool Handled;

		public CLIArgs(string Command, string Parameter)
		{
			this.Command = Command;
			this.Parameter = Parameter;
		}
	}
}

namespace MiraRa.Controls
{
	/// <summary>
	/// One-line command prompt: a prompt label and an entry box. Enter raises CommandEntered,
	/// Escape and keys the box has no use for go to UnhandledKeyDown.
	/// </summary>
	public class CLI : UserControl
	{
		private readonly Label lblPrompt = new Label();
		private readonly TextBox txtCommand = new TextBox();
		private string _Parameter = "";

		public event CommandEnteredDelegate CommandEntered;
		public event KeyEventHandler UnhandledKeyDown;

		public CLI()
		{
			lblPrompt.AutoSize = true;
			lblPrompt.Dock = DockStyle.Left;
			txtCommand.BorderStyle = BorderStyle.None;
			txtCommand.Dock = DockStyle.Fill;
			txtCommand.KeyDown += txtCommand_KeyDown;
			Controls.Add(txtCommand);
			Controls.Add(lblPrompt);
		}

		public string Prompt
		{
			get { return lblPrompt.Text.TrimEnd(':', ' '); }
			set { lblPrompt.Text = string.IsNullOrEmpty(value) ? "" : value + ": "; }
		}

		// The parameter the active tool asked for; it is passed back with the command.
		public string Parameter
		{
			get { return _Parameter; }
			set { _Parameter = value ?? ""; }
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			txtCommand.Focus();
		}

		private void txtCommand_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				string command = txtCommand.Text.Trim();
				txtCommand.Clear();
				CommandEntered?.Invoke(new CLIArgs(command, _Parameter));
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				txtCommand.Clear();
				UnhandledKeyDown?.Invoke(this, e);
			}
			else if (txtCommand.TextLength == 0 && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.Control || e.Alt))
			{
				UnhandledKeyDown?.Invoke(this, e);
			}
		}
	}
}
