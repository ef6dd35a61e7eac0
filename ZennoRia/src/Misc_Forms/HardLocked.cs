/*
 * Shows a lock panel centred in the control, with the key ID from HASPService and a red notice
 * that appears only when that service reports the key as blacklisted. The constructor builds the
 * controls, runs them through StaticLocalization, then fills the key labels, and OnResize keeps
 * the panel centred whenever the control changes size. Of the two buttons, the left one ends the
 * application and the right one opens a purchase page through Utility.OpenURL.
 */
#region Imports

using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using sytarexSoftLicense;
using HASP;

#endregion

namespace ZennoRia.Misc_Forms
{
	/// <summary>
	/// This control will show when no HASP key is found on this computer.
	/// </summary>
	public class HardLocked : System.Windows.Forms.UserControl
	{
		#region Fields

		/// <summary>
		/// Holds the message, image and button strip; OnResize recentres it, so the designer
		/// location (409, 219) applies only until the first resize.
		/// </summary>
		private Panel panel;
		private SYTAREX.UI.Plastic.Dock dock1;
		private SYTAREX.UI.Popups.SuperTooltip tooltips;
		private System.Windows.Forms.LinkLabel linkDownload;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timerHASPCheck;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button cmdPurchaseLicense;
		private System.Windows.Forms.Button cmdActivate;
		private System.Windows.Forms.Label lblHASPID;
		private System.Windows.Forms.Label lblBlacklisted;
		/// <summary>
		/// Owns the timer and tooltip provider, so Dispose releases them with the control.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructors

		public HardLocked()
		{
			// Must run first, because the localization and label updates below use the controls it
			// creates.
			InitializeComponent();

			// The key ID text is assigned after this call, so whatever localization does to that
			// label's designer text is replaced.
			StaticLocalization.LocalizeControls(this, tooltips);

			// Set up the display
			lblHASPID.Text = string.Format("KeyID: {0}", HASPService.KeyID);
			// The designer hides this label, so it appears only for a blacklisted key.
			lblBlacklisted.Visible = HASPService.IsKeyBlacklisted();
		}

		#endregion

		#region Properties

		#endregion

		#region Methods

		/// <summary>
		/// Runs on every size change; with a control narrower than the panel the offset goes
		/// negative, e.g. width 600 gives 300 - 328 = -28, and the panel is clipped on both sides.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Centres the panel using integer halves: a 1567x770 control and a 656x206 panel give
			// (455, 282).
			panel.Location = new Point(Width / 2 - panel.Width / 2, Height / 2 - panel.Height / 2);
		}

		#endregion

		#region Events

		/// <summary>
		/// Activates the licence; any level other than None shows trial details and unlocks a
		/// BeamToolView parent.
		/// </summary>
		private void cmdActivate_Click(object sender, EventArgs e)
		{
			var _License = Controller.GetLicenseManager();
			var level = _License.Active(false);
			// With no activation the serial number is only stored and the parent is not unlocked;
			// a failed registry write is ignored.
			if (level == SoftLicense.ActivationLevels.None)
			{
				// Save license number in registry so that it is picked up automatically
				try
				{
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\DorvaVio\\ZennoRia\\Setup", "SerialNumber", _License.SerialNumber);
				}
				catch
				{
				}											
			}
			else
			{
				Controller.TrialMode = level == SoftLicense.ActivationLevels.Trial;

				if (Controller.TrialMode)
				{
					// Show message
					frmTrial frm = new frmTrial();
					DateTime TrialEnds;
					int ValidInDays;
					if (_License.FullTrialPeriodActive(out TrialEnds, out ValidInDays))
					{
						frm.Title.Text = "ZennoRia is currently running in Extended Trial Mode.";
						frm.Description.Text = "ZennoRia will run un-restricted for 10 days if a network connection is available.  After 10 days ZennoRia will switch to limited mode.";
						frm.TrialState.Text = string.Format("Extended trial mode valid until {0:MMMM d, yyyy}. {1} days remaining.", TrialEnds, ValidInDays);
						// An active extended trial runs unrestricted, so the trial mode just set
						// from the activation level is cleared again.
						Controller.TrialMode = false;
					}
					else
					{
						// Title and Description keep the dialog's own text here; only the expiry
						// line is set.
						frm.TrialState.Text = string.Format("Extended trial mode expired on {0:MMMM d, yyyy}. ", TrialEnds);
					}

					frm.ShowDialog(this);
				}

				// the parent is not always a BeamToolView
				if(Parent is BeamToolView)
				{
					(Parent as BeamToolView).ActivateLicense();
				}
			}
		}

		/// <summary>
		/// Only opens the page; no licence or key state changes here.
		/// </summary>
		private void cmdPurchaseLicense_Click(object sender, System.EventArgs e)
		{
			Utility.OpenURL("http://vendor.example/purchase.html");
		}



		#endregion

		
		/// <summary>
		/// The Terminate Application button raises this handler, which ends the application.
		/// </summary>
		private void cmdActivate_Click_1(object sender, System.EventArgs e) {
			Application.Exit();
		}

		#region Component Designer generated code
		/// <summary>
		/// Components are released only on explicit disposal (disposing true); base.Dispose then
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout is suspended on the panel, strip and control while children are added and resumed
		/// at the end, so it runs once; label2's text comes from the control's resources.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardLocked));
			this.panel = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.linkDownload = new System.Windows.Forms.LinkLabel();
			this.dock1 = new SYTAREX.UI.Plastic.Dock();
			this.cmdPurchaseLicense = new System.Windows.Forms.Button();
			this.cmdActivate = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.timerHASPCheck = new System.Windows.Forms.Timer(this.components);
			this.tooltips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
			this.lblHASPID = new System.Windows.Forms.Label();
			this.lblBlacklisted = new System.Windows.Forms.Label();
			this.panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.dock1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.Color.White;
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel.Controls.Add(this.label4);
			this.panel.Controls.Add(this.pictureBox1);
			this.panel.Controls.Add(this.linkDownload);
			this.panel.Controls.Add(this.dock1);
			this.panel.Location = new System.Drawing.Point(409, 219);
			this.panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(656, 206);
			this.panel.TabIndex = 0;
			this.tooltips.SetToolTipImage(this.panel, null);
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(113, 10);
			this.label4.Margin = new System.Windows.Forms.Padding(10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(530, 61);
			this.label4.TabIndex = 9;
			this.label4.Text = "$2086 BeamTool was unable to find a HASP key attached to this computer.  " +
                "Please connect your HASP key or purchase a new key to proceed.";
			this.tooltips.SetToolTipImage(this.label4, null);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::ZennoRia.Properties.Resources.HASPKey;
			this.pictureBox1.Location = new System.Drawing.Point(12, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(88, 83);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			this.tooltips.SetToolTipImage(this.pictureBox1, null);
			// 
			// linkDownload
			// 
			this.linkDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.linkDownload.BackColor = System.Drawing.Color.Transparent;
			this.linkDownload.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkDownload.LinkArea = new System.Windows.Forms.LinkArea(30, 58);
			this.linkDownload.Location = new System.Drawing.Point(117, 68);
			this.linkDownload.Name = "linkDownload";
			this.linkDownload.Size = new System.Drawing.Size(503, 25);
			this.linkDownload.TabIndex = 7;
			this.linkDownload.TabStop = true;
			this.linkDownload.Text = "$2087 If the HASP key is connected, download the current Aladdin HASP dri" +
                "vers";
			this.linkDownload.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.tooltips.SetToolTipImage(this.linkDownload, null);
			this.linkDownload.UseCompatibleTextRendering = true;
			// 
			// dock1
			// 
			this.dock1.ColorFrom = System.Drawing.Color.WhiteSmoke;
			this.dock1.ColorTo = System.Drawing.Color.Gainsboro;
			this.dock1.Controls.Add(this.lblBlacklisted);
			this.dock1.Controls.Add(this.lblHASPID);
			this.dock1.Controls.Add(this.cmdPurchaseLicense);
			this.dock1.Controls.Add(this.cmdActivate);
			this.dock1.Controls.Add(this.label2);
			this.dock1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dock1.Location = new System.Drawing.Point(0, 106);
			this.dock1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dock1.Name = "dock1";
			this.dock1.Plastic = false;
			this.dock1.ShowSeperator = true;
			this.dock1.Size = new System.Drawing.Size(654, 98);
			this.dock1.TabIndex = 0;
			this.dock1.Text = "dock1";
			this.tooltips.SetToolTipImage(this.dock1, null);
			// 
			// cmdPurchaseLicense
			// 
			this.cmdPurchaseLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdPurchaseLicense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdPurchaseLicense.Location = new System.Drawing.Point(468, 58);
			this.cmdPurchaseLicense.Margin = new System.Windows.Forms.Padding(12);
			this.cmdPurchaseLicense.Name = "cmdPurchaseLicense";
			this.cmdPurchaseLicense.Size = new System.Drawing.Size(175, 28);
			this.cmdPurchaseLicense.TabIndex = 6;
			this.cmdPurchaseLicense.Text = "$2089 Purchase HASP Key...";
			this.tooltips.SetToolTipImage(this.cmdPurchaseLicense, null);
			this.cmdPurchaseLicense.UseVisualStyleBackColor = true;
			this.cmdPurchaseLicense.Click += new System.EventHandler(this.cmdPurchaseLicense_Click);
			// 
			// cmdActivate
			// 
			this.cmdActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdActivate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdActivate.Location = new System.Drawing.Point(12, 58);
			this.cmdActivate.Margin = new System.Windows.Forms.Padding(12);
			this.cmdActivate.Name = "cmdActivate";
			this.cmdActivate.Size = new System.Drawing.Size(177, 28);
			this.cmdActivate.TabIndex = 7;
			this.cmdActivate.Text = "$2068 Terminate Application";
			this.tooltips.SetToolTipImage(this.cmdActivate, null);
			this.cmdActivate.UseVisualStyleBackColor = true;
			this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click_1);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(7, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(644, 51);
			this.label2.TabIndex = 5;
			this.label2.Text = resources.GetString("label2.Text");
			this.tooltips.SetToolTipImage(this.label2, null);
			// 
			// timerHASPCheck
			// 
			this.timerHASPCheck.Enabled = true;
			this.timerHASPCheck.Interval = 5000;
			// 
			// tooltips
			// 
			this.tooltips.InitialDelay = 1000;
			this.tooltips.ShowDelay = 10000;
			// 
			// lblHASPID
			// 
			this.lblHASPID.BackColor = System.Drawing.Color.Transparent;
			this.lblHASPID.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHASPID.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblHASPID.Location = new System.Drawing.Point(204, 58);
			this.lblHASPID.Name = "lblHASPID";
			this.lblHASPID.Size = new System.Drawing.Size(249, 28);
			this.lblHASPID.TabIndex = 8;
			this.lblHASPID.Text = "label1";
			this.lblHASPID.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.tooltips.SetToolTipImage(this.lblHASPID, null);
			// 
			// lblBlacklisted
			// 
			this.lblBlacklisted.BackColor = System.Drawing.Color.Transparent;
			this.lblBlacklisted.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBlacklisted.ForeColor = System.Drawing.Color.Crimson;
			this.lblBlacklisted.Location = new System.Drawing.Point(204, 75);
			this.lblBlacklisted.Name = "lblBlacklisted";
			this.lblBlacklisted.Size = new System.Drawing.Size(249, 23);
			this.lblBlacklisted.TabIndex = 9;
			this.lblBlacklisted.Text = "Blacklisted";
			this.lblBlacklisted.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.tooltips.SetToolTipImage(this.lblBlacklisted, null);
			this.lblBlacklisted.Visible = false;
			// 
			// HardLocked
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.panel);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "HardLocked";
			this.Size = new System.Drawing.Size(1567, 770);
			this.tooltips.SetToolTipImage(this, null);
			this.panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.dock1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
