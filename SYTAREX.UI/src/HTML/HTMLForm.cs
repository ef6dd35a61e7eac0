/*
 * Shows an HTMLBrowser filling the form and routes both its find-link and HTTP-link click events
 * through one handler into the protected virtual OnLinkClicked. That method is empty here, so a
 * subclass can override it to act on the clicked link's parameter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SYTAREX.UI.HTML
{
    public class HTMLForm : Form
    {

        public HTMLBrowser HTML;

        private System.ComponentModel.IContainer components = null;
        public HTMLForm()
        {
            InitializeComponent();
        }

        private void HTML_HTTPLinkClicked(string Param)
        {
            OnLinkClicked(Param);
        }

        protected virtual void OnLinkClicked(string Find)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HTMLForm));
            this.HTML = new SYTAREX.UI.HTML.HTMLBrowser();
            this.SuspendLayout();
            // 
            // HTML
            // 
            this.HTML.DateFormat = "yyyy.MM.dd";
            this.HTML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTML.HTMLPath = "";
            this.HTML.Location = new System.Drawing.Point(0, 0);
            this.HTML.MailBody = "";
            this.HTML.MailTo = "";
            this.HTML.MailToCc = "";
            this.HTML.Name = "HTML";
            this.HTML.ShowToolbar = true;
            this.HTML.Size = new System.Drawing.Size(927, 616);
            this.HTML.TabIndex = 0;
            this.HTML.FindLinkClicked += new SYTAREX.UI.HTML.HTMLBrowser.LinkClickedDelegate(this.HTML_HTTPLinkClicked);
            this.HTML.HTTPLinkClicked += new SYTAREX.UI.HTML.HTMLBrowser.LinkClickedDelegate(this.HTML_HTTPLinkClicked);
            // 
            // HTMLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(927, 616);
            this.Controls.Add(this.HTML);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTMLForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HTMLForm";
            this.ResumeLayout(false);

        }


    }

}
