namespace ZennoRia.Misc_Forms
{
    partial class frmAddOnManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddOnManager));
			this.addOnSPS = new ZennoRia.Misc_Forms.AddOnStatus();
			this.addOnCalBlock = new ZennoRia.Misc_Forms.AddOnStatus();
			this.status = new SYTAREX.UI.Plastic.PlasticStatusStrip();
			this.lblSerial = new System.Windows.Forms.ToolStripStatusLabel();
			this.txtSerial = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
			this.cmdAddFeatureKey = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cmdSupport = new System.Windows.Forms.ToolStripButton();
			this.cmdHelp = new System.Windows.Forms.ToolStripButton();
			this.cmdClose = new System.Windows.Forms.ToolStripButton();
			this.menuSerial = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addOnZonal = new ZennoRia.Misc_Forms.AddOnStatus();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);
			this.addOnStatus1 = new ZennoRia.Misc_Forms.AddOnStatus();
			this.addOnHighTemp = new ZennoRia.Misc_Forms.AddOnStatus();
			this.addOnAScan = new ZennoRia.Misc_Forms.AddOnStatus();
			this.status.SuspendLayout();
			this.toolbar.SuspendLayout();
			this.menuSerial.SuspendLayout();
			this.SuspendLayout();
			// 
			// addOnSPS
			// 
			this.addOnSPS.AddOnDescription = "Provides access to Harlow Conduit Group features.";
			this.addOnSPS.AddOnName = "Harlow Conduit Group";
			this.addOnSPS.AddOnProductKey = "PRODUCT-KEY-PLACEHOLDER";
			this.addOnSPS.BackColor = System.Drawing.Color.White;
			this.addOnSPS.Dock = System.Windows.Forms.DockStyle.Top;
			this.addOnSPS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addOnSPS.InfoUrl = "http://www.corvane.example/Software/ZennoRiaCalBlock";
			this.addOnSPS.IsActive = true;
			this.addOnSPS.Location = new System.Drawing.Point(0, 407);
			this.addOnSPS.Name = "addOnSPS";
			this.addOnSPS.Size = new System.Drawing.Size(508, 60);
			this.addOnSPS.TabIndex = 6;
			this.tooltip.SetToolTipImage(this.addOnSPS, null);
			// 
			// addOnCalBlock
			// 
			this.addOnCalBlock.AddOnDescription = "Provides automated tools for designing calibration blocks and calibration block d" +
    "rawings for zonal inspections.  (Requires ZennoRia ZONAL)";
			this.addOnCalBlock.AddOnName = "Zonal Calibration Block Designer";
			this.addOnCalBlock.AddOnProductKey = "PRODUCT-KEY-PLACEHOLDER";
			this.addOnCalBlock.BackColor = System.Drawing.Color.White;
			this.addOnCalBlock.Dock = System.Windows.Forms.DockStyle.Top;
			this.addOnCalBlock.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addOnCalBlock.InfoUrl = "http://www.corvane.example/Software/ZennoRiaCalBlock";
			this.addOnCalBlock.IsActive = true;
			this.addOnCalBlock.Location = new System.Drawing.Point(0, 347);
			this.addOnCalBlock.Name = "addOnCalBlock";
			this.addOnCalBlock.Size = new System.Drawing.Size(508, 60);
			this.addOnCalBlock.TabIndex = 3;
			this.tooltip.SetToolTipImage(this.addOnCalBlock, null);
			// 
			// status
			// 
			this.status.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.status.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSerial,
            this.txtSerial});
			this.status.Location = new System.Drawing.Point(0, 507);
			this.status.Name = "status";
			this.status.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2010;
			this.status.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.status.ShowButtonAlways = false;
			this.status.ShowDropButtonAlways = false;
			this.status.Size = new System.Drawing.Size(508, 27);
			this.status.SizingGrip = false;
			this.status.TabIndex = 5;
			this.status.Text = "plasticStatusStrip1";
			this.tooltip.SetToolTipImage(this.status, null);
			// 
			// lblSerial
			// 
			this.lblSerial.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblSerial.Name = "lblSerial";
			this.lblSerial.Size = new System.Drawing.Size(88, 17);
			this.lblSerial.Text = "$2101 Serial #";
			this.tooltip.SetToolTipImage(this.lblSerial, null);
			// 
			// txtSerial
			// 
			this.txtSerial.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSerial.ForeColor = System.Drawing.Color.DarkBlue;
			this.txtSerial.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.txtSerial.Name = "txtSerial";
			this.txtSerial.Size = new System.Drawing.Size(176, 17);
			this.txtSerial.Text = "toolStripStatusLabel1";
			this.tooltip.SetToolTipImage(this.txtSerial, null);
			this.txtSerial.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtSerial_MouseDown);
			// 
			// toolbar
			// 
			this.toolbar.AutoSize = false;
			this.toolbar.ClickThrough = true;
			this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
			this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.cmdAddFeatureKey,
            this.toolStripLabel1,
            this.cmdSupport,
            this.cmdHelp,
            this.cmdClose});
			this.toolbar.Location = new System.Drawing.Point(0, 0);
			this.toolbar.Name = "toolbar";
			this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2010;
			this.toolbar.OverrideBackground = false;
			this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.toolbar.ShowButtonAlways = false;
			this.toolbar.ShowDropButtonAlways = false;
			this.toolbar.ShowItemToolTips = false;
			this.toolbar.Size = new System.Drawing.Size(508, 30);
			this.toolbar.SuppressHighlighting = false;
			this.toolbar.TabIndex = 3;
			this.toolbar.Text = "plasticToolStrip1";
			this.tooltip.SetToolTipImage(this.toolbar, null);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Image = global::ZennoRia.Properties.Resources.Refresh;
			this.cmdRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(109, 22);
			this.cmdRefresh.Text = "$2099 Refresh";
			this.tooltip.SetToolTipImage(this.cmdRefresh, null);
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// cmdAddFeatureKey
			// 
			this.cmdAddFeatureKey.Image = global::ZennoRia.Properties.Resources.FeatureKeyAdd;
			this.cmdAddFeatureKey.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdAddFeatureKey.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdAddFeatureKey.Name = "cmdAddFeatureKey";
			this.cmdAddFeatureKey.Size = new System.Drawing.Size(158, 22);
			this.cmdAddFeatureKey.Text = "$2100 Add Feature Key";
			this.tooltip.SetToolTipImage(this.cmdAddFeatureKey, null);
			this.cmdAddFeatureKey.Click += new System.EventHandler(this.cmdAddFeatureKey_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(17, 22);
			this.toolStripLabel1.Text = "   ";
			this.tooltip.SetToolTipImage(this.toolStripLabel1, null);
			// 
			// cmdSupport
			// 
			this.cmdSupport.Image = global::ZennoRia.Properties.Resources.HelpRegister;
			this.cmdSupport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdSupport.Name = "cmdSupport";
			this.cmdSupport.Size = new System.Drawing.Size(110, 22);
			this.cmdSupport.Text = "$1175 Support";
			this.tooltip.SetToolTipImage(this.cmdSupport, null);
			this.cmdSupport.Click += new System.EventHandler(this.cmdSupport_Click);
			// 
			// cmdHelp
			// 
			this.cmdHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmdHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdHelp.Image = global::ZennoRia.Properties.Resources.Help;
			this.cmdHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(23, 22);
			this.cmdHelp.Text = "toolStripButton4";
			this.tooltip.SetToolTipImage(this.cmdHelp, null);
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmdClose.Image = global::ZennoRia.Properties.Resources.FileExit;
			this.cmdClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(95, 21);
			this.cmdClose.Text = "$1514 Close";
			this.tooltip.SetToolTipImage(this.cmdClose, null);
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// menuSerial
			// 
			this.menuSerial.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuSerial.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
			this.menuSerial.Name = "menuSerial";
			this.menuSerial.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2010;
			this.menuSerial.Size = new System.Drawing.Size(107, 26);
			this.tooltip.SetToolTipImage(this.menuSerial, null);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Image = global::ZennoRia.Properties.Resources.EditCopy;
			this.copyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			this.tooltip.SetToolTipImage(this.copyToolStripMenuItem, null);
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// addOnZonal
			// 
			this.addOnZonal.AddOnDescription = resources.GetString("addOnZonal.AddOnDescription");
			this.addOnZonal.AddOnName = "ZennoRia ZONAL";
			this.addOnZonal.AddOnProductKey = "PRODUCT-KEY-PLACEHOLDER";
			this.addOnZonal.BackColor = System.Drawing.Color.White;
			this.addOnZonal.Dock = System.Windows.Forms.DockStyle.Top;
			this.addOnZonal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addOnZonal.InfoUrl = "http://www.corvane.example/Software/ZennoRiaZONAL";
			this.addOnZonal.IsActive = false;
			this.addOnZonal.Location = new System.Drawing.Point(0, 273);
			this.addOnZonal.Name = "addOnZonal";
			this.addOnZonal.Size = new System.Drawing.Size(508, 74);
			this.addOnZonal.TabIndex = 0;
			this.tooltip.SetToolTipImage(this.addOnZonal, null);
			this.addOnZonal.StateChanged += new SYTAREX.UI.SimpleEventHandler(this.AddOnStateChanged);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "ZennoRia.chm";
			// 
			// tooltip
			// 
			this.tooltip.InitialDelay = 1000;
			this.tooltip.ShowDelay = 10000;
			// 
			// addOnStatus1
			// 
			this.addOnStatus1.AddOnDescription = "Provides a visualization of the ultrasonic sound field radiated from a transduce" +
    "r.";
			this.addOnStatus1.AddOnName = "Sound Field Plotting";
			this.addOnStatus1.AddOnProductKey = "PRODUCT-KEY-PLACEHOLDER";
			this.addOnStatus1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.addOnStatus1.Dock = System.Windows.Forms.DockStyle.Top;
			this.addOnStatus1.Enabled = false;
			this.addOnStatus1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addOnStatus1.InfoUrl = "http://www.corvane.example/Software/ZennoRiaCalBlock";
			this.addOnStatus1.IsActive = false;
			this.addOnStatus1.Location = new System.Drawing.Point(0, 226);
			this.addOnStatus1.Name = "addOnStatus1";
			this.addOnStatus1.Size = new System.Drawing.Size(508, 47);
			this.addOnStatus1.TabIndex = 4;
			this.tooltip.SetToolTipImage(this.addOnStatus1, null);
			this.addOnStatus1.Visible = false;
			// 
			// addOnHighTemp
			// 
			this.addOnHighTemp.AddOnDescription = "Provides tools for simulating the effect of inspecting high temperature subjects" +
    " including calculation of beam deflection due to temperature gradations effect o" +
    "n material velocity.";
			this.addOnHighTemp.AddOnName = "High Temperature";
			this.addOnHighTemp.AddOnProductKey = "PRODUCT-KEY-PLACEHOLDER";
			this.addOnHighTemp.BackColor = System.Drawing.Color.White;
			this.addOnHighTemp.Dock = System.Windows.Forms.DockStyle.Top;
			this.addOnHighTemp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addOnHighTemp.InfoUrl = "http://www.corvane.example/Software/ZennoRiaHighTemp";
			this.addOnHighTemp.IsActive = true;
			this.addOnHighTemp.Location = new System.Drawing.Point(0, 150);
			this.addOnHighTemp.Name = "addOnHighTemp";
			this.addOnHighTemp.Size = new System.Drawing.Size(508, 76);
			this.addOnHighTemp.TabIndex = 2;
			this.tooltip.SetToolTipImage(this.addOnHighTemp, null);
			// 
			// addOnAScan
			// 
			this.addOnAScan.AddOnDescription = resources.GetString("addOnAScan.AddOnDescription");
			this.addOnAScan.AddOnName = "Simulation";
			this.addOnAScan.AddOnProductKey = "PRODUCT-KEY-PLACEHOLDER";
			this.addOnAScan.BackColor = System.Drawing.Color.White;
			this.addOnAScan.Dock = System.Windows.Forms.DockStyle.Top;
			this.addOnAScan.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addOnAScan.InfoUrl = "http://www.corvane.example/Software/ZennoRiaAScan";
			this.addOnAScan.IsActive = true;
			this.addOnAScan.Location = new System.Drawing.Point(0, 30);
			this.addOnAScan.Name = "addOnAScan";
			this.addOnAScan.Size = new System.Drawing.Size(508, 120);
			this.addOnAScan.TabIndex = 1;
			this.tooltip.SetToolTipImage(this.addOnAScan, null);
			// 
			// frmAddOnManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(508, 534);
			this.Controls.Add(this.addOnSPS);
			this.Controls.Add(this.addOnCalBlock);
			this.Controls.Add(this.status);
			this.Controls.Add(this.addOnZonal);
			this.Controls.Add(this.addOnStatus1);
			this.Controls.Add(this.addOnHighTemp);
			this.Controls.Add(this.addOnAScan);
			this.Controls.Add(this.toolbar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider.SetHelpKeyword(this, "Add-Ons.html");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this, "");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddOnManager";
			this.helpProvider.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$1515 Add-on Manager";
			this.tooltip.SetToolTipImage(this, null);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmAddOnManager_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmAddOnManager_Load);
			this.status.ResumeLayout(false);
			this.status.PerformLayout();
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			this.menuSerial.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion
		private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
		private System.Windows.Forms.ToolStripButton cmdRefresh;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton cmdSupport;
		private System.Windows.Forms.ToolStripButton cmdHelp;
		private System.Windows.Forms.ToolStripButton cmdClose;
		private AddOnStatus addOnZonal;
		private AddOnStatus addOnCalBlock;
		private AddOnStatus addOnHighTemp;
		private AddOnStatus addOnAScan;
		private AddOnStatus addOnStatus1;
		private System.Windows.Forms.ToolStripButton cmdAddFeatureKey;
		private SYTAREX.UI.Plastic.PlasticStatusStrip status;
		private System.Windows.Forms.ToolStripStatusLabel lblSerial;
		private System.Windows.Forms.ToolStripStatusLabel txtSerial;
		private SYTAREX.UI.Plastic.PlasticContextMenuStrip menuSerial;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		protected System.Windows.Forms.HelpProvider helpProvider;
		private SYTAREX.UI.Popups.SuperTooltip tooltip;
		private AddOnStatus addOnSPS;

    }
}
