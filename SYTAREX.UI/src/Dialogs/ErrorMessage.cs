using System;
using System.Windows.Forms;

namespace SYTAREX.UI.Dialogs
{
    public static class ErrorMessage
    {
        /// <summary>
        /// Reports an unexpected error with the address to send it to. An empty Message shows the
        /// exception alone.
        /// </summary>
        public static void ShowException(Exception ex, string Message, string SupportEmail)
        {
            string text = string.IsNullOrEmpty(Message) ? "" : Message + "\n\n";
            text += string.Format("{0}: {1}\n\nPlease report this error to {2}.", ex.GetType().Name, ex.Message, SupportEmail);
            MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
