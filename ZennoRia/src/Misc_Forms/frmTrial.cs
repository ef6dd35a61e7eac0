/*
 * Shows a fixed dialog telling the user the program runs in limited trial mode, with links to
 * email or order online. The constructor builds the controls and then localizes them with the
 * tooltip. Load adds a second link range to the order label. Link clicks hand a mailto or web
 * address to the shell. OK hides the form rather than closing it, and callers can set the public
 * Title, Description and TrialState labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Services;


namespace ZennoRia.Misc_Forms
{

    /// <summary>
    /// This form informs the user that he's using a trial version rather than a registered copy
    /// </summary>
    public class frmTrial : Form
    {
        private Label label3;
        private LinkLabel linkEMail;
        private Button cmdOK;
        private LinkLabel linkOrder;
        public Label Title;
        public Label Description;
        public Label TrialState;
        private SYTAREX.UI.Popups.SuperTooltip tooltip;
        // #################################################################
        // FORM OWN METHODS
        // #################################################################
  
        /// <summary>
        /// Constructor of the form frmTrial returning no value
        /// </summary>
        public frmTrial()
        {
            //
            // Necessaire pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            
            // Runs after InitializeComponent because the controls and the tooltip must already
            // exist to be localized.
            StaticLocalization.LocalizeControls(this, tooltip);
        }
        
        private void frmTrial_Load(object sender, System.EventArgs e)
        {
            // Adds a link at characters 5 to 18, alongside the designer's LinkArea(37, 49). The
            // two ranges do not overlap.
            this.linkOrder.Links.Add(5, 14);
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Hiding leaves the instance undisposed so it can be shown again.
            this.Hide();
        }

        private void linkEMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string targetURL;
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            targetURL = "mailto:beamtool-sale@softvendor.example?subject=ZennoRia Purchase";
            myProcess.StartInfo.FileName = targetURL;
            // Shell execution lets the system's default mail handler open the mailto address, with
            // the subject taken from its query.
            myProcess.StartInfo.UseShellExecute = true;
            myProcess.StartInfo.RedirectStandardOutput = false;
            myProcess.Start();
        }

        private void linkOrder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string targetURL;
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            // Only the designer link opens the page. For example, Start 37 is greater than 15 and
            // opens it, while the link added in Load has Start 5 and does nothing.
            if (e.Link.Start > 15)
            {
                targetURL = "http://www.softvendor.example/purchase.html";
                myProcess.StartInfo.FileName = targetURL;
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.StartInfo.RedirectStandardOutput = false;
                myProcess.Start();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tooltip, only on an explicit Dispose
            // and not from the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        // #################################################################
        // Windows Form AUTOMATIC CODE
        // #################################################################
		
        private System.ComponentModel.IContainer components = null;
		
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Title = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkEMail = new System.Windows.Forms.LinkLabel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.linkOrder = new System.Windows.Forms.LinkLabel();
            this.TrialState = new System.Windows.Forms.Label();
            this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.Title.Location = new System.Drawing.Point(12, 9);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(398, 16);
            this.Title.TabIndex = 0;
            this.Title.Text = "$2070 ZennoRia is currently running in Limited Trial Mode.";
            this.tooltip.SetToolTipImage(this.Title, (System.Drawing.Bitmap)null);
            // 
            // Description
            // 
            this.Description.Font = new System.Drawing.Font("Arial", 9F);
            this.Description.Location = new System.Drawing.Point(12, 51);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(428, 54);
            this.Description.TabIndex = 1;
            this.Description.Text = "$2072 In Limited Trial Mode many commands like New, Save, Add Probes and Beamsets" +
    ", CAD functions, etc .. are not available.  You can open sample workspaces, move" +
    " probes  and view reports.";
            this.tooltip.SetToolTipImage(this.Description, (System.Drawing.Bitmap)null);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F);
            this.label3.Location = new System.Drawing.Point(12, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(443, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "$2073 To purchase a serial number to activate this copy of ZennoRia, please";
            this.tooltip.SetToolTipImage(this.label3, (System.Drawing.Bitmap)null);
            // 
            // linkEMail
            // 
            this.linkEMail.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.linkEMail.AutoSize = true;
            this.linkEMail.Font = new System.Drawing.Font("Arial", 9F);
            this.linkEMail.LinkArea = new System.Windows.Forms.LinkArea(6, 33);
            this.linkEMail.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkEMail.Location = new System.Drawing.Point(15, 149);
            this.linkEMail.Name = "linkEMail";
            this.linkEMail.Size = new System.Drawing.Size(391, 19);
            this.linkEMail.TabIndex = 4;
            this.linkEMail.TabStop = true;
            this.linkEMail.Text = "$2075 Email beamtool-sale@softvendor.example for more information.";
            this.tooltip.SetToolTipImage(this.linkEMail, (System.Drawing.Bitmap)null);
            this.linkEMail.UseCompatibleTextRendering = true;
            this.linkEMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEMail_LinkClicked);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(180, 179);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "$1000 OK";
            this.tooltip.SetToolTipImage(this.cmdOK, (System.Drawing.Bitmap)null);
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // linkOrder
            // 
            this.linkOrder.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.linkOrder.AutoSize = true;
            this.linkOrder.Font = new System.Drawing.Font("Arial", 9F);
            this.linkOrder.LinkArea = new System.Windows.Forms.LinkArea(37, 49);
            this.linkOrder.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkOrder.Location = new System.Drawing.Point(15, 123);
            this.linkOrder.Name = "linkOrder";
            this.linkOrder.Size = new System.Drawing.Size(307, 19);
            this.linkOrder.TabIndex = 8;
            this.linkOrder.TabStop = true;
            this.linkOrder.Text = "$2074 call (555) 010-0100 or click here to Order Online";
            this.tooltip.SetToolTipImage(this.linkOrder, (System.Drawing.Bitmap)null);
            this.linkOrder.UseCompatibleTextRendering = true;
            this.linkOrder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOrder_LinkClicked);
            // 
            // TrialState
            // 
            this.TrialState.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.TrialState.AutoSize = true;
            this.TrialState.Font = new System.Drawing.Font("Arial", 9F);
            this.TrialState.Location = new System.Drawing.Point(12, 31);
            this.TrialState.Name = "TrialState";
            this.TrialState.Size = new System.Drawing.Size(443, 15);
            this.TrialState.TabIndex = 9;
            this.TrialState.Text = "$2071 To purchase a serial number to activate this copy of ZennoRia, please";
            this.tooltip.SetToolTipImage(this.TrialState, (System.Drawing.Bitmap)null);
            // 
            // tooltip
            // 
            this.tooltip.InitialDelay = 1000;
            this.tooltip.ShowDelay = 10000;
            // 
            // frmTrial
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(435, 215);
            this.ControlBox = false;
            this.Controls.Add(this.TrialState);
            this.Controls.Add(this.linkOrder);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.linkEMail);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmTrial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$2069 TRIAL MODE";
            this.tooltip.SetToolTipImage(this, (System.Drawing.Bitmap)null);
            this.Load += new System.EventHandler(this.frmTrial_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
