/*
 * Text log panel: a toolbar with Close, Clear and Copy buttons above a FastColoredTextBox. Append
 * is the entry point, callable from any thread. It trims the log by wiping it once it grows past
 * 10000 characters. Closing is left to whoever handles ClosePressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Misc\LogView\Toolbox.png")]
    public partial class DiagLogView : UserControl
    {
        public DiagLogView()
        {
            InitializeComponent();
        }

        public event EventHandler ClosePressed;


        public void Append(string Text)
        {
            // Calls from another thread are re-sent to the UI thread. AppendDelegate takes a
            // single string, so it binds to the Append(string) overload.
            if (txtDebug.InvokeRequired)
            {
                txtDebug.Invoke(new AppendDelegate(Append), Text);
                return;
            }

            try
            {
                // Replace is one left-to-right pass. Four newlines become three, because only the
                // first three are collapsed; the run is not fully squeezed.
                Text = Text.Replace("\r", "").Replace("\n\n\n", "\n\n");
                // The whole log is dropped before adding, so the text is at most 10000 characters
                // plus the new piece.
                if (txtDebug.Text.Length > 10000)
                    txtDebug.Text = "";
                txtDebug.Text = txtDebug.Text + Text;
                txtDebug.Selection.GoLast(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Braces in Format are read as placeholders.
        /// </summary>
        public void Append(string Format, params object[] args)
        {
            Append(string.Format(Format, args));
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            txtDebug.Text = "";
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Passes null instead of EventArgs.Empty. The control does not hide itself.
            if (ClosePressed != null)
                ClosePressed(this, null);
        }

        private void cmdCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(txtDebug.Text);
            }
            catch
            {
            }
        }


        public override string Text
        {
            get
            {
                return txtDebug.Text;
            }
            set
            {
                txtDebug.Text = value;
            }
        }

        private delegate void AppendDelegate(string text);
    }

}
