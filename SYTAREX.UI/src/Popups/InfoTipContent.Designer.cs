namespace SYTAREX.UI.Popups
{
    partial class InfoTipContent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.webHTML = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webHTML
            // 
            this.webHTML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webHTML.Location = new System.Drawing.Point(0, 0);
            this.webHTML.MinimumSize = new System.Drawing.Size(20, 20);
            this.webHTML.Name = "webHTML";
            this.webHTML.ScrollBarsEnabled = false;
            this.webHTML.Size = new System.Drawing.Size(178, 81);
            this.webHTML.TabIndex = 0;
            // 
            // InfoTipContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.webHTML);
            this.Name = "InfoTipContent";
            this.Size = new System.Drawing.Size(178, 81);
            this.Load += new System.EventHandler(this.InfoTipContent_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webHTML;
    }
}
