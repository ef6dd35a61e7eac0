namespace MiraRa.Controls
{
    partial class ViewManager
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lstViews = new MiraRa.Controls.ViewList.ViewList();
            this.lstLayers = new LayerList();
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdWindowToView = new System.Windows.Forms.ToolStripButton();
            this.cmdAddView = new System.Windows.Forms.ToolStripButton();
            this.cmdRenameView = new System.Windows.Forms.ToolStripButton();
            this.tips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.BackColor = System.Drawing.Color.DarkGray;
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 32);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.lstViews);
            this.tips.SetToolTipImage(this.splitMain.Panel1, null);
            this.splitMain.Panel1MinSize = 21;
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lstLayers);
            this.tips.SetToolTipImage(this.splitMain.Panel2, null);
            this.splitMain.Size = new System.Drawing.Size(246, 389);
            this.splitMain.SplitterDistance = 134;
            this.splitMain.TabIndex = 4;
            this.tips.SetToolTipImage(this.splitMain, null);
            // 
            // lstViews
            // 
            this.lstViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViews.Layers = null;
            this.lstViews.Location = new System.Drawing.Point(0, 0);
            this.lstViews.Name = "lstViews";
            this.lstViews.SelectedView = null;
            this.lstViews.Size = new System.Drawing.Size(246, 134);
            this.lstViews.TabIndex = 0;
            this.lstViews.Text = "viewList1";
            this.tips.SetToolTipImage(this.lstViews, null);
            this.lstViews.ViewSelected += new SimpleEventHandler(this.lstViews_LayerSelected);
            this.lstViews.RefreshDrawing += new SimpleEventHandler(this.lstViews_RefreshDrawing);
            // 
            // lstLayers
            // 
            this.lstLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLayers.Layers = null;
            this.lstLayers.LayerStates = null;
            this.lstLayers.Location = new System.Drawing.Point(0, 0);
            this.lstLayers.Name = "lstLayers";
            this.lstLayers.ShowActiveLayer = false;
            this.lstLayers.ShowLockState = false;
            this.lstLayers.ShowToolbar = false;
            this.lstLayers.Size = new System.Drawing.Size(246, 251);
            this.lstLayers.TabIndex = 0;
            this.tips.SetToolTipImage(this.lstLayers, null);
            this.lstLayers.UpdateLayers = true;
            this.lstLayers.Click += new System.EventHandler(this.lstLayers_LayerVisibilityChanged);
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdWindowToView,
            this.cmdAddView,
            this.cmdRenameView});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Silver;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.ShowItemToolTips = false;
            this.toolbar.Size = new System.Drawing.Size(246, 32);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 3;
            this.toolbar.Text = "plasticToolStrip1";
            this.tips.SetToolTipImage(this.toolbar, null);
            // 
            // cmdWindowToView
            // 
            this.cmdWindowToView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdWindowToView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdWindowToView.Image = global::MiraRa.Properties.Resources.ViewManager;
            this.cmdWindowToView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdWindowToView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdWindowToView.Name = "cmdWindowToView";
            this.cmdWindowToView.Size = new System.Drawing.Size(23, 24);
            this.cmdWindowToView.Text = "Show View";
            this.tips.SetToolTip(this.cmdWindowToView, "Show View\nWindow to the selected viewport");
            this.tips.SetToolTipImage(this.cmdWindowToView, null);
            this.cmdWindowToView.Click += new System.EventHandler(this.cmdWindowToView_Click);
            // 
            // cmdAddView
            // 
            this.cmdAddView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAddView.Image = global::MiraRa.Properties.Resources.ViewAdd;
            this.cmdAddView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAddView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddView.Name = "cmdAddView";
            this.cmdAddView.Size = new System.Drawing.Size(23, 24);
            this.cmdAddView.Text = "toolStripButton1";
            this.tips.SetToolTip(this.cmdAddView, "Add Viewport\nDraw a new viewport");
            this.tips.SetToolTipImage(this.cmdAddView, null);
            this.cmdAddView.Click += new System.EventHandler(this.cmdAddView_Click);
            // 
            // cmdRenameView
            // 
            this.cmdRenameView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdRenameView.Image = global::MiraRa.Properties.Resources.Rename;
            this.cmdRenameView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdRenameView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRenameView.Name = "cmdRenameView";
            this.cmdRenameView.Size = new System.Drawing.Size(23, 24);
            this.cmdRenameView.Text = "Rename View";
            this.tips.SetToolTip(this.cmdRenameView, "Rename View\nRename the selected viewport");
            this.tips.SetToolTipImage(this.cmdRenameView, null);
            this.cmdRenameView.Click += new System.EventHandler(this.cmdRenameView_Click);
            // 
            // tips
            // 
            this.tips.InitialDelay = 1000;
            this.tips.ShowDelay = 10000;
            // 
            // ViewManager
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.toolbar);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ViewManager";
            this.Size = new System.Drawing.Size(246, 421);
            this.tips.SetToolTipImage(this, null);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitMain;
        private LayerList lstLayers;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton cmdWindowToView;
        private MiraRa.Controls.ViewList.ViewList lstViews;
        private System.Windows.Forms.ToolStripButton cmdRenameView;
        private SYTAREX.UI.Popups.SuperTooltip tips;
        private System.Windows.Forms.ToolStripButton cmdAddView;
    }
}
