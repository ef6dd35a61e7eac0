using ZennoRia.UTObjects;
using ZennoRia.UTObjects.CalBlock;

namespace ZennoRia.CalBlock
{
    partial class frmStandardCalBlockDesigner
    {
        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        protected System.Windows.Forms.HelpProvider theHelpProvider;
        private System.Windows.Forms.BindingSource bsTargets;
        private System.Windows.Forms.SaveFileDialog dlgFileExport;
        private System.Windows.Forms.OpenFileDialog dlgFileImport;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripDropDownButton cmdAddTarget;
        private System.Windows.Forms.ToolStripButton cmdHelp;
        private SYTAREX.UI.Plastic.PlasticToolStrip miniToolStrip;
        private System.Windows.Forms.Panel panel;
        private ZennoRia.UTObjects.CalBlock.CalBlockParams BlockParams;
        private System.Windows.Forms.ToolStripButton cmdShowDims;
        private System.Windows.Forms.ToolStripButton cmdImport;
        private System.Windows.Forms.ToolStripButton cmdExport;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton cmdAddDrawingset;
        private System.Windows.Forms.ToolStripButton cmdAutoBlock;
        private System.Windows.Forms.ToolStripButton cmdDimFactors;

        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdImport = new System.Windows.Forms.ToolStripButton();
            this.cmdExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cmdAutoBlock = new System.Windows.Forms.ToolStripButton();
            this.cmdAddTarget = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmdShowDims = new System.Windows.Forms.ToolStripButton();
            this.cmdDimFactors = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmdAddDrawingset = new System.Windows.Forms.ToolStripButton();
            this.miniToolStrip = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.panel = new System.Windows.Forms.Panel();
            this.BlockParams = new ZennoRia.UTObjects.CalBlock.CalBlockParams();
            this.theHelpProvider = new System.Windows.Forms.HelpProvider();
            this.dlgFileExport = new System.Windows.Forms.SaveFileDialog();
            this.dlgFileImport = new System.Windows.Forms.OpenFileDialog();
            this.bsTargets = new System.Windows.Forms.BindingSource(this.components);
            this.toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTargets)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdImport,
            this.cmdExport,
            this.toolStripLabel3,
            this.cmdAutoBlock,
            this.cmdAddTarget,
            this.cmdHelp,
            this.toolStripLabel1,
            this.cmdShowDims,
            this.cmdDimFactors,
            this.toolStripLabel2,
            this.cmdAddDrawingset});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2007;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.ShowItemToolTips = false;
            this.toolbar.Size = new System.Drawing.Size(389, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "plasticToolStrip1";
            this.toolTipProvider.SetToolTip(this.toolbar, "$2042 Show Dimension Factors");
            this.toolTipProvider.SetToolTipImage(this.toolbar, null);
            // 
            // cmdImport
            // 
            this.cmdImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdImport.Image = global::ZennoRia.Properties.Resources.FileOpen;
            this.cmdImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(23, 22);
            this.cmdImport.Text = "$1099 Import";
            this.toolTipProvider.SetToolTip(this.cmdImport, "$1278 Import...");
            this.toolTipProvider.SetToolTipImage(this.cmdImport, null);
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdExport.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.cmdExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(23, 22);
            this.cmdExport.Text = "$1100 Export";
            this.toolTipProvider.SetToolTip(this.cmdExport, "$1402 Export...");
            this.toolTipProvider.SetToolTipImage(this.cmdExport, null);
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel3.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel3, null);
            // 
            // cmdAutoBlock
            // 
            this.cmdAutoBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAutoBlock.Image = global::ZennoRia.Properties.Resources.AutoCalBlock;
            this.cmdAutoBlock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAutoBlock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAutoBlock.Name = "cmdAutoBlock";
            this.cmdAutoBlock.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.cmdAutoBlock, "$2039 Auto Cal Block");
            this.toolTipProvider.SetToolTipImage(this.cmdAutoBlock, null);
            this.cmdAutoBlock.Click += new System.EventHandler(this.cmdAutoBlock_Click);
            // 
            // cmdAddTarget
            // 
            this.cmdAddTarget.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAddTarget.Image = global::ZennoRia.Properties.Resources.targetadd;
            this.cmdAddTarget.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAddTarget.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddTarget.Name = "cmdAddTarget";
            this.cmdAddTarget.Size = new System.Drawing.Size(29, 22);
            this.cmdAddTarget.Text = "$1846 Add Target";
            this.toolTipProvider.SetToolTip(this.cmdAddTarget, "$1846 Add Target");
            this.toolTipProvider.SetToolTipImage(this.cmdAddTarget, null);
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
            this.toolTipProvider.SetToolTipImage(this.cmdHelp, null);
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel1.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel1, null);
            // 
            // cmdShowDims
            // 
            this.cmdShowDims.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdShowDims.Image = global::ZennoRia.Properties.Resources.ShowDimensions;
            this.cmdShowDims.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdShowDims.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdShowDims.Name = "cmdShowDims";
            this.cmdShowDims.Size = new System.Drawing.Size(23, 22);
            this.cmdShowDims.Text = "Dimensions";
            this.toolTipProvider.SetToolTip(this.cmdShowDims, "$2038 Show Dimensions");
            this.toolTipProvider.SetToolTipImage(this.cmdShowDims, null);
            this.cmdShowDims.Click += new System.EventHandler(this.cmdShowDims_Click);
            // 
            // cmdDimFactors
            // 
            this.cmdDimFactors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdDimFactors.Image = global::ZennoRia.Properties.Resources.DimFactors;
            this.cmdDimFactors.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDimFactors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDimFactors.Name = "cmdDimFactors";
            this.cmdDimFactors.Size = new System.Drawing.Size(23, 22);
            this.cmdDimFactors.Text = "toolStripButton1";
            this.toolTipProvider.SetToolTip(this.cmdDimFactors, "$2042 Show Dimension Factors");
            this.toolTipProvider.SetToolTipImage(this.cmdDimFactors, null);
            this.cmdDimFactors.Click += new System.EventHandler(this.cmdDimFactors_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel2.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel2, null);
            // 
            // cmdAddDrawingset
            // 
            this.cmdAddDrawingset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAddDrawingset.Image = global::ZennoRia.Properties.Resources.DrawingAdd;
            this.cmdAddDrawingset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAddDrawingset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddDrawingset.Name = "cmdAddDrawingset";
            this.cmdAddDrawingset.Size = new System.Drawing.Size(23, 22);
            this.cmdAddDrawingset.Text = "toolStripButton3";
            this.toolTipProvider.SetToolTip(this.cmdAddDrawingset, "$1858 Add Drawingsets");
            this.toolTipProvider.SetToolTipImage(this.cmdAddDrawingset, null);
            this.cmdAddDrawingset.Click += new System.EventHandler(this.cmdAddDrawingset_Click);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.ClickThrough = true;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.miniToolStrip.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(0, 0);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2007;
            this.miniToolStrip.OverrideBackground = false;
            this.miniToolStrip.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.miniToolStrip.ShowButtonAlways = true;
            this.miniToolStrip.ShowDropButtonAlways = false;
            this.miniToolStrip.ShowItemToolTips = false;
            this.miniToolStrip.Size = new System.Drawing.Size(290, 30);
            this.miniToolStrip.SuppressHighlighting = false;
            this.miniToolStrip.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.miniToolStrip, null);
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 178);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(389, 393);
            this.panel.TabIndex = 5;
            this.toolTipProvider.SetToolTipImage(this.panel, null);
            // 
            // BlockParams
            // 
            this.BlockParams.BarHeight = 29;
            this.BlockParams.Caption = "Caption";
            this.BlockParams.ClientColor = System.Drawing.SystemColors.Control;
            this.BlockParams.Collapsed = false;
            this.BlockParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.BlockParams.DrawOptions = SYTAREX.UI.Graphite.GroupBox.DrawFlags.Caption | SYTAREX.UI.Graphite.GroupBox.DrawFlags.Border;
            this.BlockParams.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BlockParams.Glyph = null;
            this.BlockParams.Location = new System.Drawing.Point(0, 30);
            this.BlockParams.Name = "BlockParams";
            this.BlockParams.Size = new System.Drawing.Size(389, 148);
            this.BlockParams.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Office2007;
            this.BlockParams.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.BlockParams, null);
            // 
            // theHelpProvider
            // 
            this.theHelpProvider.HelpNamespace = "ZennoRia.chm";
            // 
            // dlgFileExport
            // 
            this.dlgFileExport.DefaultExt = "ebi";
            this.dlgFileExport.Filter = "Contoso Beam Indications file (*.ebi)|*.ebi";
            this.dlgFileExport.Title = "Export Cal Block";
            // 
            // dlgFileImport
            // 
            this.dlgFileImport.Filter = "Contoso Beam Indications file (*.ebi)|*.ebi";
            this.dlgFileImport.Title = "Import Cal Block";
            // 
            // bsTargets
            // 
            this.bsTargets.DataSource = typeof(ZoneTarget);
            // 
            // frmStandardCalBlockDesigner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(389, 571);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.BlockParams);
            this.Controls.Add(this.toolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.theHelpProvider.SetHelpKeyword(this, "Targets_Table.htm");
            this.theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximumSize = new System.Drawing.Size(534, 822);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 192);
            this.Name = "frmStandardCalBlockDesigner";
            this.theHelpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "$2108 Calibration Block Designer";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStandardCalBlockDesigner_FormClosing);
            this.Load += new System.EventHandler(this.frmStandardCalBlockDesigner_Load);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTargets)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
