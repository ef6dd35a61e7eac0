using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;

namespace ZennoRia.Misc_Forms
{
    partial class frmVisualWedgePicker
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdImport = new System.Windows.Forms.ToolStripButton();
            this.dbc = new System.Windows.Forms.BindingSource(this.components);
            this.filterBuilder = new SYTAREX.UI.Graphite.FilterBuilder();
            this.cmdCancel = new System.Windows.Forms.ToolStripButton();
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.flowList = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dbc)).BeginInit();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdImport
            // 
            this.cmdImport.Image = global::ZennoRia.Properties.Resources.OK;
            this.cmdImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(105, 22);
            this.cmdImport.Text = "$1099 Import";
            // 
            // filterBuilder
            // 
            this.filterBuilder.BackColor = System.Drawing.Color.Silver;
            this.filterBuilder.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterBuilder.Location = new System.Drawing.Point(0, 30);
            this.filterBuilder.Name = "filterBuilder";
            this.filterBuilder.Padding = new System.Windows.Forms.Padding(1);
            this.filterBuilder.Size = new System.Drawing.Size(678, 115);
            this.filterBuilder.TabIndex = 6;
            this.filterBuilder.XML = "<FilterBuilderCriteria />";
            this.filterBuilder.Changed += new SimpleEventHandler(this.filterBuilder_Changed);
            this.filterBuilder.FilterHightChanged += new SimpleEventHandler(this.filterBuilder_FilterHightChanged);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdCancel.Image = global::ZennoRia.Properties.Resources.FileExit;
            this.cmdCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(103, 22);
            this.cmdCancel.Text = "$1001 Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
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
            this.toolStripButton1,
            this.cmdCancel});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Silver;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.Size = new System.Drawing.Size(678, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 7;
            this.toolbar.Text = "plasticToolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(90, 22);
            this.toolStripButton1.Text = "ExportXML";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // flowList
            // 
            this.flowList.AutoScroll = true;
            this.flowList.BackColor = System.Drawing.Color.White;
            this.flowList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowList.Location = new System.Drawing.Point(0, 145);
            this.flowList.Name = "flowList";
            this.flowList.Size = new System.Drawing.Size(678, 483);
            this.flowList.TabIndex = 8;
            // 
            // frmVisualWedgePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 628);
            this.ControlBox = false;
            this.Controls.Add(this.flowList);
            this.Controls.Add(this.filterBuilder);
            this.Controls.Add(this.toolbar);
            this.Name = "frmVisualWedgePicker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$2059 Import High Temperature Wedge";
            this.Load += new System.EventHandler(this.frmVisualWedgePicker_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbc)).EndInit();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripButton cmdImport;
        private System.Windows.Forms.BindingSource dbc;
        public SYTAREX.UI.Graphite.FilterBuilder filterBuilder;
        private System.Windows.Forms.ToolStripButton cmdCancel;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.FlowLayoutPanel flowList;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
