/*
 * Shows the result of an update check and can download the update. The caller sets the public
 * fields and then calls SetNoUpdatesAvailable or SetUpdateAvailable, both of which end in
 * ShowNextVersion. The download runs asynchronously through the WebClient held in _client; the
 * completion handler releases it and closes the dialog with OK on success, while closing the form
 * cancels a download still running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace SYTAREX.UI.WebUpdate
{
    /// <summary>
    /// The update dialog of sytarexWebUpdate. With an update available, Download fetches
    /// DownloadURL into DownloadFileName and the dialog closes with OK.
    /// </summary>
    public class frmWebUpdate : Form
    {
        internal PictureBox AppIcon;
        private Label lblTitle;
        private HtmlPanel htmlRelease;
        private LinkLabel lnkNextVersion;
        private ProgressBar progress;
        private Button cmdDownload;
        private Button cmdClose;
        private WebClient _client;

        /// <summary>
        /// Hides Control.ProductName, which reads the assembly attribute.
        /// </summary>
        public new string ProductName = "";
        /// <summary>
        /// Needs to be an absolute URI, because new Uri throws on a relative or empty string when
        /// Download is clicked.
        /// </summary>
        public string DownloadURL = "";
        public string DownloadFileName = "";
        public string NextVersionSplash = "";
        public string NextVersionURL = "";

        public frmWebUpdate()
        {
            InitializeComponent();
        }

        public void SetNoUpdatesAvailable()
        {
            // ProductName must be set before this call to appear in the heading.
            lblTitle.Text = string.Format("{0} is up to date.", ProductName);
            htmlRelease.Text = "<p>No updates are available.</p>";
            cmdDownload.Visible = false;
            ShowNextVersion();
        }

        /// <summary>
        /// Shows the release notes; a non-empty Message replaces the default heading.
        /// </summary>
        public void SetUpdateAvailable(string ReleaseHTML, string Message)
        {
            lblTitle.Text = string.IsNullOrEmpty(Message) ? string.Format("A new version of {0} is available.", ProductName) : Message;
            htmlRelease.Text = ReleaseHTML;
            cmdDownload.Visible = true;
            ShowNextVersion();
        }

        private void ShowNextVersion()
        {
            // Hidden when there is no URL; the text falls back to the URL when no splash text is
            // set.
            lnkNextVersion.Visible = !string.IsNullOrEmpty(NextVersionURL);
            lnkNextVersion.Text = string.IsNullOrEmpty(NextVersionSplash) ? NextVersionURL : NextVersionSplash;
        }

        private void lnkNextVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(NextVersionURL);
        }

        private void cmdDownload_Click(object sender, EventArgs e)
        {
            cmdDownload.Enabled = false;
            progress.Visible = true;
            _client = new WebClient();
            // WebClient raises its events through the UI thread that started the download, so the
            // handler can set the progress bar directly.
            _client.DownloadProgressChanged += (s, a) => progress.Value = a.ProgressPercentage;
            _client.DownloadFileCompleted += Download_Completed;
            _client.DownloadFileAsync(new Uri(DownloadURL), DownloadFileName);
        }

        private void Download_Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Released and cleared before any outcome is handled, so OnFormClosing will not cancel
            // a finished client.
            _client.Dispose();
            _client = null;
            // Cancellation only comes from closing the form, so there is nothing to show.
            if (e.Cancelled) return;
            if (e.Error != null)
            {
                MessageBox.Show(this, string.Format("Unable to download the update:\n{0}", e.Error.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                progress.Visible = false;
                // After a failure the button is enabled again so the user can retry.
                cmdDownload.Enabled = true;
                return;
            }
            // Setting DialogResult closes the modal dialog; the caller then finds the file at
            // DownloadFileName.
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // CancelAsync ends in Download_Completed with Cancelled set.
            if (_client != null) _client.CancelAsync();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Bottom-anchored controls follow the form as it is resized, and cmdClose is both the
        /// CancelButton and a Cancel result, so Esc and Close both return Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.AppIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.htmlRelease = new System.Windows.Forms.HtmlPanel();
            this.lnkNextVersion = new System.Windows.Forms.LinkLabel();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.cmdDownload = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AppIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // AppIcon
            // 
            this.AppIcon.Location = new System.Drawing.Point(12, 12);
            this.AppIcon.Name = "AppIcon";
            this.AppIcon.Size = new System.Drawing.Size(48, 48);
            this.AppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(72, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 48);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // htmlRelease
            // 
            this.htmlRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlRelease.AutoScroll = true;
            this.htmlRelease.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.htmlRelease.Location = new System.Drawing.Point(12, 72);
            this.htmlRelease.Name = "htmlRelease";
            this.htmlRelease.Padding = new System.Windows.Forms.Padding(6);
            this.htmlRelease.Size = new System.Drawing.Size(460, 220);
            // 
            // lnkNextVersion
            // 
            this.lnkNextVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkNextVersion.AutoSize = true;
            this.lnkNextVersion.Location = new System.Drawing.Point(12, 300);
            this.lnkNextVersion.Name = "lnkNextVersion";
            this.lnkNextVersion.Visible = false;
            this.lnkNextVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextVersion_LinkClicked);
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progress.Location = new System.Drawing.Point(12, 324);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(200, 23);
            this.progress.Visible = false;
            // 
            // cmdDownload
            // 
            this.cmdDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDownload.Location = new System.Drawing.Point(256, 324);
            this.cmdDownload.Name = "cmdDownload";
            this.cmdDownload.Size = new System.Drawing.Size(130, 23);
            this.cmdDownload.Text = "Download and Install";
            this.cmdDownload.Click += new System.EventHandler(this.cmdDownload_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(392, 324);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(80, 23);
            this.cmdClose.Text = "Close";
            // 
            // frmWebUpdate
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(484, 359);
            this.Controls.Add(this.AppIcon);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.htmlRelease);
            this.Controls.Add(this.lnkNextVersion);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.cmdDownload);
            this.Controls.Add(this.cmdClose);
            this.MinimizeBox = false;
            this.Name = "frmWebUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.AppIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
