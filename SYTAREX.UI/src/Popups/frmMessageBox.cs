/*
 * Builds a fixed-border dialog with an icon, a wrapping label and three buttons whose DialogResult
 * values close it. InitializeComponent must run before OnLoad, which reads the icon, the label and
 * the OK button to compute the client height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// The dialog behind VerboseMessageBox. Buttons give OK, No and Cancel; Cancel starts hidden.
    /// On load the height follows the wrapped message and any control added below it.
    /// </summary>
    internal class frmMessageBox : Form
    {
        internal sytarexWrapLabel lblMessage;
        internal Button cmdOK;
        internal Button cmdNo;
        internal Button cmdCancel;
        internal PictureBox imgIcon;

        private const int PAD = 12;

        public frmMessageBox()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Child Visible reads false until the form shows, so the icon counts when it has an
            // image, and every other control that is not a button counts.
            int bottom = lblMessage.Bottom;
            if (imgIcon.Image != null) bottom = Math.Max(bottom, imgIcon.Bottom);
            foreach (Control c in Controls)
                if (!(c is Button) && c != imgIcon)
                    bottom = Math.Max(bottom, c.Bottom);
            // The buttons are anchored to the bottom, so growing the client moves them down with
            // it.
            ClientSize = new Size(ClientSize.Width, bottom + PAD + cmdOK.Height + PAD);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new SYTAREX.UI.Popups.sytarexWrapLabel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdNo = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcon
            // 
            this.imgIcon.Location = new System.Drawing.Point(12, 12);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(32, 32);
            this.imgIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(56, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(320, 32);
            this.lblMessage.TabIndex = 3;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(301, 76);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            // 
            // cmdNo
            // 
            this.cmdNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.cmdNo.Location = new System.Drawing.Point(220, 76);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new System.Drawing.Size(75, 23);
            this.cmdNo.TabIndex = 1;
            this.cmdNo.Text = "No";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(139, 76);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Visible = false;
            // 
            // frmMessageBox
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(388, 111);
            this.Controls.Add(this.imgIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdNo);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
