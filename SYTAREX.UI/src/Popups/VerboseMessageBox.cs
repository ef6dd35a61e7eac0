/*
 * Shows a modal message box whose button texts the caller chooses, with an optional second button,
 * an optional Cancel button and an optional system icon. The three shorter Show overloads fill in
 * defaults and pass everything to the six-argument Show. That overload sets up an frmMessageBox's
 * caption, message and buttons, and places the buttons and the label from the form's client width.
 * It then shows the form over the active form and disposes it before returning the result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
	public static class VerboseMessageBox
	{
		/// <summary>
		/// Margin in pixels between the dialog edges, the icon and the message label.
		/// </summary>
		private const int PAD = 12;

		public static DialogResult Show(string Message, string Caption, MessageBoxIcon Icon, string OKText, string NoText)
		{
			return Show(Message, Caption, Icon, OKText, NoText, false);
		}

		/// <summary>
		/// Passing null as NoText keeps the second button hidden, so only OK shows, plus Cancel
		/// when ShowCancel is true.
		/// </summary>
		public static DialogResult Show(string Message, string Caption, MessageBoxIcon Icon, string OKText, bool ShowCancel)
		{
			return Show(Message, Caption, Icon, OKText, null, ShowCancel);
		}

		/// <summary>
		/// With no caption and no icon, the title falls back to Application.ProductName and the
		/// label starts at the left margin.
		/// </summary>
		public static DialogResult Show(string Message, string OKText, string NoText, bool ShowCancel)
		{
			return Show(Message, null, MessageBoxIcon.None, OKText, NoText, ShowCancel);
		}

		public static DialogResult Show(string Message, string Caption, MessageBoxIcon Icon, string OKText, string NoText, bool ShowCancel)
		{
			frmMessageBox Dialog = new frmMessageBox();
			
			// Setup text
			if (Caption == null)
				Dialog.Text = Application.ProductName;
			else
				Dialog.Text = Caption;

			Dialog.lblMessage.Text = Message;
			
			if (OKText == null)
			{
				Dialog.cmdOK.Text = "OK";
			}
			else
			{
				Dialog.cmdOK.Text = OKText;
			}

			// A null NoText hides the second button. Otherwise that button becomes the form's
			// CancelButton, so Escape picks it unless a visible Cancel button takes that role
			// below.
			if (NoText == null)
			{
				Dialog.cmdNo.Visible = false;
				Dialog.cmdNo.Text = "";
			}
			else
			{
				Dialog.cmdNo.Text = NoText;
				Dialog.CancelButton = Dialog.cmdNo;
			}

			if (NoText == null && ShowCancel == false)
			{
				// An Ok button by itself
				Dialog.cmdOK.Left = Dialog.ClientSize.Width / 2 - Dialog.cmdOK.Width / 2;
			}
			else
			{
				// OK and No/Cancel buttons			
				Dialog.cmdOK.Left = Dialog.ClientSize.Width - Dialog.cmdOK.Width - PAD;
			}
			// Cancel sits 6 pixels left of OK. For example, with client width 400 and buttons 75
			// wide, OK.Left = 400 - 75 - 12 = 313 and Cancel.Left = 313 - 75 - 6 = 232.
			if (ShowCancel)
			{
				// Make Cancel button visible
				Dialog.cmdCancel.Visible = true;

				Dialog.cmdCancel.Left = Dialog.cmdOK.Left - Dialog.cmdCancel.Width - 6;

				Dialog.CancelButton = Dialog.cmdCancel;
			}

			if (Icon == MessageBoxIcon.None)
			{
				Dialog.imgIcon.Visible = false;
				Dialog.lblMessage.Left = PAD;
			}
			else
			{
				// Setup icon
				Dialog.imgIcon.AutoSize = true;
				if (Icon == MessageBoxIcon.Question)
					Dialog.imgIcon.Image = SystemIcons.Question.ToBitmap();
				else if (Icon == MessageBoxIcon.Information)
					Dialog.imgIcon.Image = SystemIcons.Asterisk.ToBitmap();
				else if (Icon == MessageBoxIcon.Error)
					Dialog.imgIcon.Image = SystemIcons.Error.ToBitmap();
				else if (Icon == MessageBoxIcon.Exclamation)
					Dialog.imgIcon.Image = SystemIcons.Exclamation.ToBitmap();
				else if (Icon == MessageBoxIcon.Hand)
					Dialog.imgIcon.Image = SystemIcons.Hand.ToBitmap();
				else if (Icon == MessageBoxIcon.Asterisk)
					Dialog.imgIcon.Image = SystemIcons.Information.ToBitmap();
				else if (Icon == MessageBoxIcon.Stop)
					Dialog.imgIcon.Image = SystemIcons.Hand.ToBitmap();
				else if (Icon == MessageBoxIcon.Warning)
					Dialog.imgIcon.Image = SystemIcons.Warning.ToBitmap();
				
				// The label starts one margin to the right of the icon's right edge, and the width
				// set below is measured from this Left.
				Dialog.lblMessage.Left = Dialog.imgIcon.Right + PAD;
			}

			// Do the width last, depends on lblMessage.Left
			Dialog.lblMessage.Width = Dialog.ClientSize.Width - Dialog.lblMessage.Left - 24;
			
			// ShowDialog blocks until the form closes, and the result is kept so the form can be
			// disposed before returning.
			DialogResult Result = Dialog.ShowDialog(Form.ActiveForm);
			Dialog.Dispose();

			return Result;
		}
	}
}
