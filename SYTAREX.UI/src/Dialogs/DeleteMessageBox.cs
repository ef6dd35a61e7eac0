using System.Windows.Forms;
using SYTAREX.UI.Popups;

namespace SYTAREX.UI.Dialogs
{
    /// <summary>
    /// Asks to confirm a deletion: OK for the delete button, No for the keep button.
    /// </summary>
    public static class DeleteMessageBox
    {
        public static DialogResult ShowDialog(string Message, string Caption, string DeleteText, string KeepText)
        {
            return VerboseMessageBox.Show(Message, Caption, MessageBoxIcon.Question, DeleteText, KeepText);
        }
    }
}
