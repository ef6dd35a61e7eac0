using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Popups
{
    public partial class HTMLMessageBox : Form
    {
        public HTMLMessageBox()
        {
            InitializeComponent();
        }

        void HTMLMessageBox_Resize(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Displays an HTML message box by over providing the HTML
        /// as part of the message box.
        /// </summary>
        /// <param name="Caption"></param>
        /// <param name="HTML"></param>
        public static void Show(string Caption, string HTML)
        {
            using (HTMLMessageBox Form = new HTMLMessageBox())
            {
                Form.Text = Caption;

                // Every "{{HTML}}" in the template is replaced verbatim, so the caller's markup is
                // rendered, not shown as text. A null HTML removes the placeholder.
                Form.Browser.DocumentText = Resources.HTMLTemplate.Replace("{{HTML}}", HTML);
                // Blocks until the dialog ends; the using block then disposes the form and its
                // browser.
                Form.ShowDialog();
            }
        }

        /// <summary>
        /// Displays an HTML message box by over providing the HTML
        /// as part of the message box.
        /// </summary>
        /// <param name="Caption"></param>
        /// <param name="HTML"></param>
        public static void Show(IWin32Window owner, string Caption, string HTML)
        {
            using (HTMLMessageBox Form = new HTMLMessageBox())
            {
                Form.Text = Caption;

                Form.Browser.DocumentText = Resources.HTMLTemplate.Replace("{{HTML}}", HTML);
                Form.ShowDialog(owner);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Hiding a modal form ends its ShowDialog call, so control returns to Show, which
            // disposes the form.
            this.Hide();
        }
    }
}
