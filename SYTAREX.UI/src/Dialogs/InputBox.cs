/*
 * Reuses the message-box form as a one-line prompt: it hides the icon and No button, widens the
 * label across the form, adds a text box under it and puts Cancel beside OK. The caller's Value is
 * written back only when the dialog returns OK.
 */
using System.Windows.Forms;
using SYTAREX.UI.Popups;

namespace SYTAREX.UI.Dialogs
{
    /// <summary>
    /// Asks for one line of text in the message-box dialog. Value is changed only on OK.
    /// </summary>
    public static class InputBox
    {
        /// <summary>
        /// The box starts with Value, or DefaultValue when Value is null.
        /// </summary>
        public static DialogResult ShowDialog(string Caption, string Prompt, ref string Value, string DefaultValue, string OKText, string CancelText)
        {
            // Disposing the form also disposes the text box added to it, after its text has been
            // read.
            using (frmMessageBox Dialog = new frmMessageBox())
            {
                Dialog.Text = Caption;
                Dialog.imgIcon.Visible = false;
                Dialog.lblMessage.Left = 12;
                Dialog.lblMessage.Width = Dialog.ClientSize.Width - 24;
                Dialog.lblMessage.Text = Prompt;

                TextBox txtValue = new TextBox();
                // The box sits 6 pixels under the label and matches its margin and width, so the
                // label is laid out first.
                txtValue.SetBounds(12, Dialog.lblMessage.Bottom + 6, Dialog.ClientSize.Width - 24, txtValue.Height);
                txtValue.Text = Value ?? DefaultValue;
                Dialog.Controls.Add(txtValue);
                Dialog.ActiveControl = txtValue;

                Dialog.cmdOK.Text = OKText;
                Dialog.cmdNo.Visible = false;
                Dialog.cmdCancel.Text = CancelText;
                Dialog.cmdCancel.Visible = true;
                // Cancel goes 6 pixels left of OK.
                Dialog.cmdCancel.Left = Dialog.cmdOK.Left - Dialog.cmdCancel.Width - 6;
                // Escape now presses Cancel.
                Dialog.CancelButton = Dialog.cmdCancel;

                DialogResult Result = Dialog.ShowDialog(Form.ActiveForm);
                // Any other result leaves Value as it was passed in.
                if (Result == DialogResult.OK)
                    Value = txtValue.Text;
                return Result;
            }
        }
    }
}
