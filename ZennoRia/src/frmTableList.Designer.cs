namespace ZennoRia
{
	partial class frmTableList : global::System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		public SYTAREX.UI.Graphite.FilterBuilder filterBuilder;
		private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
		private System.Windows.Forms.ToolStripButton cmdImport;
		private System.Windows.Forms.ToolStripButton cmdCancel;
		private SYTAREX.UI.SuperList.SuperListView lstTable;
		private System.Windows.Forms.ToolStripButton cmdFavourite;

		private SYTAREX.UI.Popups.SuperTooltip tooltip;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			SYTAREX.UI.SuperList.Sections.SectionFactory sectionFactory_C02A963FD57D4D4F82EFBD2157F64642 = new SYTAREX.UI.SuperList.Sections.SectionFactory();
			this.dbc = new global::System.Windows.Forms.BindingSource(this.components);
			this.filterBuilder = new SYTAREX.UI.Graphite.FilterBuilder();
			this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdImport = new System.Windows.Forms.ToolStripButton();
			this.cmdCancel = new System.Windows.Forms.ToolStripButton();
			this.cmdFavourite = new System.Windows.Forms.ToolStripButton();
			this.lstTable = new SYTAREX.UI.SuperList.SuperListView();
			this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(components);

			((System.ComponentModel.ISupportInitialize)(this.dbc)).BeginInit();
			this.toolbar.SuspendLayout();
			this.SuspendLayout();
			//
			//filterBuilder
			//
			this.filterBuilder.BackColor = System.Drawing.Color.Silver;
			this.filterBuilder.Dock = System.Windows.Forms.DockStyle.Top;
			this.filterBuilder.Location = new System.Drawing.Point(0, 30);
			this.filterBuilder.Name = "filterBuilder";
			this.filterBuilder.Padding = new System.Windows.Forms.Padding(1);
			this.filterBuilder.Size = new System.Drawing.Size(684, 115);
			this.filterBuilder.TabIndex = 3;
			this.tooltip.SetToolTipImage(this.filterBuilder, null);
			this.filterBuilder.XML = "<FilterBuilderCriteria />";
			this.filterBuilder.Changed += filterBuilder_Changed;
			this.filterBuilder.FilterHightChanged += filterBuilder_FilterHightChanged;
			//
			//toolbar
			//
			this.toolbar.AutoSize = false;
			this.toolbar.ClickThrough = true;
			this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
			this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[3] { this.cmdImport, this.cmdCancel, this.cmdFavourite });
			this.toolbar.Location = new System.Drawing.Point(0, 0);
			this.toolbar.Name = "toolbar";
			this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.FlatLight;
			this.toolbar.OverrideBackground = false;
			this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.toolbar.ShowButtonAlways = false;
			this.toolbar.ShowDropButtonAlways = false;
			this.toolbar.Size = new System.Drawing.Size(684, 30);
			this.toolbar.SuppressHighlighting = false;
			this.toolbar.TabIndex = 4;
			this.toolbar.Text = "plasticToolStrip1";
			this.tooltip.SetToolTipImage(this.toolbar, null);
			//
			//cmdImport
			//
			this.cmdImport.Image = global::ZennoRia.Properties.Resources.OK;
			this.cmdImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(105, 22);
			this.cmdImport.Text = "$1099 Import";
			this.tooltip.SetToolTipImage(this.cmdImport, null);
			this.cmdImport.Click += cmdImport_Click;
			//
			//cmdCancel
			//
			this.cmdCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmdCancel.Image = global::ZennoRia.Properties.Resources.FileExit;
			this.cmdCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(103, 22);
			this.cmdCancel.Text = "$1001 Cancel";
			this.tooltip.SetToolTipImage(this.cmdCancel, null);
			this.cmdCancel.Click += cmdCancel_Click;
			//
			//cmdFavourite
			//
			this.cmdFavourite.Image = global::ZennoRia.Properties.Resources.Favourite;
			this.cmdFavourite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdFavourite.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdFavourite.Name = "cmdFavourite";
			this.cmdFavourite.Size = new System.Drawing.Size(112, 22);
			this.cmdFavourite.Text = "$2047 Favorite";
			this.tooltip.SetToolTipImage(this.cmdFavourite, null);
			this.cmdFavourite.Visible = false;
			this.cmdFavourite.Click += cmdFavourite_Click;
			//
			//lstTable
			//
			this.lstTable.AllowDrop = true;
			this.lstTable.AllowRowDragDrop = false;
			this.lstTable.AllowSorting = true;
			this.lstTable.AlternatingRowColor = System.Drawing.Color.WhiteSmoke;
			this.lstTable.ColumnHeaderFont = null;
			this.lstTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstTable.FocusedItem = null;
			this.lstTable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
			this.lstTable.GroupSectionFont = null;
			this.lstTable.GroupSectionForeColor = System.Drawing.SystemColors.WindowText;
			this.lstTable.GroupSectionTextPlural = "Items";
			this.lstTable.GroupSectionTextSingular = "Item";
			this.lstTable.GroupSectionVerticalAlignment = SYTAREX.UI.SuperList.Utility.WinFormsUtility.Drawing.GdiPlusEx.VAlignment.Middle;
			this.lstTable.IndentColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lstTable.Location = new System.Drawing.Point(0, 145);
			this.lstTable.MultiSelect = true;
			this.lstTable.Name = "lstTable";
			this.lstTable.SectionFactory = sectionFactory_C02A963FD57D4D4F82EFBD2157F64642;
			this.lstTable.SeparatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
			this.lstTable.ShowCustomizeSection = false;
			this.lstTable.ShowHeaderSection = true;
			this.lstTable.Size = new System.Drawing.Size(684, 264);
			this.lstTable.TabIndex = 5;
			this.tooltip.SetToolTipImage(this.lstTable, null);
			this.lstTable.XMLState = "<ColumnStates />";
			this.lstTable.RowDoubleClicked += lstTable_RowDoubleClicked;
			//
			//tooltip
			//
			this.tooltip.InitialDelay = 1000;
			this.tooltip.ShowDelay = 10000;
			//
			//frmTableList
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(684, 409);
			this.ControlBox = false;
			this.Controls.Add(lstTable);
			this.Controls.Add(filterBuilder);
			this.Controls.Add(toolbar);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTableList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$2045 Import Wedge";
			this.tooltip.SetToolTipImage(this, null);

			this.Load += frmTableList_Load;
			((System.ComponentModel.ISupportInitialize)(this.dbc)).EndInit();
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
