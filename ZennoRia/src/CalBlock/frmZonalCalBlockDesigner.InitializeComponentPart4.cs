/*
 * Sets up the designer form's target grid columns, file dialogs, toolbar, drawing surface and
 * parameter panels, and connects their events to form handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ZennoRia.Properties;
using ZennoRia.Controls;
using ZennoRia.CalBlock;
using static ZennoRia.Document;
using System.ComponentModel;
using MiraRa;


namespace ZennoRia.CalBlock
{
    /// <summary>
    /// Form for designing ID or OD Calibration blocks
    /// </summary>
    public partial class frmZonalCalBlockDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout resumes and grid initialization ends only after all the properties above are set.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZonalCalBlockDesigner));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            dgvTargets.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTargets_CellValueChanged);
            dgvTargets.SelectionChanged += new System.EventHandler(this.dgvTargets_SelectionChanged);
            // 
            // clmName
            // 
            this.clmName.DataPropertyName = "Name";
            this.clmName.HeaderText = "$1534 Name";
            this.clmName.Name = "clmName";
            // 
            // clmZoneName
            // 
            this.clmZoneName.DataPropertyName = "ZoneName";
            this.clmZoneName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmZoneName.HeaderText = "$1582 Zone";
            this.clmZoneName.Name = "clmZoneName";
            this.clmZoneName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clmPosition
            // 
            this.clmPosition.DataPropertyName = "PositionRelative";
            dataGridViewCellStyle1.Format = "0.00";
            this.clmPosition.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmPosition.HeaderText = "$1980 Position";
            this.clmPosition.Name = "clmPosition";
            this.clmPosition.ReadOnly = true;
            // 
            // clmX
            // 
            this.clmX.DataPropertyName = "X";
            dataGridViewCellStyle2.Format = "0.00";
            this.clmX.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmX.HeaderText = "X";
            this.clmX.Name = "clmX";
            // 
            // clmY
            // 
            this.clmY.DataPropertyName = "Y";
            dataGridViewCellStyle3.Format = "0.00";
            this.clmY.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmY.HeaderText = "Y";
            this.clmY.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.clmY.Name = "clmY";
            // 
            // clmWidth
            // 
            this.clmWidth.DataPropertyName = "Width";
            dataGridViewCellStyle4.Format = "0.00";
            this.clmWidth.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmWidth.HeaderText = "$1899 Width/Diameter";
            this.clmWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.clmWidth.Name = "clmWidth";
            // 
            // clmLength
            // 
            this.clmLength.DataPropertyName = "Length";
            dataGridViewCellStyle5.Format = "0.00";
            this.clmLength.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmLength.HeaderText = "$1184 Length";
            this.clmLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.clmLength.Name = "clmLength";
            // 
            // clmDepth
            // 
            this.clmDepth.DataPropertyName = "Depth";
            dataGridViewCellStyle6.Format = "0.00";
            this.clmDepth.DefaultCellStyle = dataGridViewCellStyle6;
            this.clmDepth.HeaderText = "$1536 Depth";
            this.clmDepth.Name = "clmDepth";
            this.clmDepth.ReadOnly = true;
            // 
            // clmAngle
            // 
            this.clmAngle.DataPropertyName = "Angle";
            dataGridViewCellStyle7.Format = "0.00";
            this.clmAngle.DefaultCellStyle = dataGridViewCellStyle7;
            this.clmAngle.HeaderText = "$1211 Angle";
            this.clmAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.clmAngle.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.clmAngle.Name = "clmAngle";
            // 
            // clmNotchAngle
            // 
            this.clmNotchAngle.DataPropertyName = "NotchAngle";
            dataGridViewCellStyle8.Format = "0.00";
            this.clmNotchAngle.DefaultCellStyle = dataGridViewCellStyle8;
            this.clmNotchAngle.HeaderText = "$1900 Notch Angle";
            this.clmNotchAngle.Maximum = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.clmNotchAngle.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.clmNotchAngle.Name = "clmNotchAngle";
            // 
            // clmRadiused
            // 
            this.clmRadiused.DataPropertyName = "Radiused";
            this.clmRadiused.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmRadiused.HeaderText = "$1901 Radiused";
            this.clmRadiused.Name = "clmRadiused";
            // 
            // dlgFileExport
            // 
            this.dlgFileExport.DefaultExt = "ebcb";
            this.dlgFileExport.Filter = "Eclipse Cal Block file (*.ebcb)|*.ebcb";
            this.dlgFileExport.Title = "Export Zonal Cal Block";
            // 
            // dlgFileImport
            // 
            this.dlgFileImport.DefaultExt = "ebcb";
            this.dlgFileImport.Filter = "Eclipse Cal Block file (*.ebcb)|*.ebcb|SPS Test Piece Parameters (*.xls)|*.xls";
            this.dlgFileImport.Title = "Import Zonal Cal Block";
            // 
            // theHelpProvider
            // 
            this.theHelpProvider.HelpNamespace = "ZennoRia.chm";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "Type";
            this.dataGridViewComboBoxColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn1.HeaderText = "$1897 Type";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "CapNotch",
            "RootNotch",
            "Fill",
            "HotPass",
            "RootFill",
            "Volumetric",
            "VolumetricRoot",
            "TOFD",
            "Transverse"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.ReadOnly = true;
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // dataGridViewComboBoxColumn2
            //
            this.dataGridViewComboBoxColumn2.DataPropertyName = "Section";
            this.dataGridViewComboBoxColumn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn2.HeaderText = "$1979 Section";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // toolBar
            //
            this.toolBar.AutoSize = false;
            this.toolBar.ClickThrough = true;
            this.toolBar.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolBar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdShow,
            this.toolStripLabel8,
            this.cmdOpenCalBlock,
            this.cmdSaveCalBlock,
            this.toolStripLabel7,
            this.cmdAutoGenerate,
            this.cmdManual,
            this.toolStripLabel9,
            this.cmdGenerate,
            this.toolStripLabel6,
            this.cmdHelp,
            this.toolStripLabel5,
            this.cmdToolZoomOut,
            this.cmdToolZoomIn,
            this.cmdToolWindow,
            this.cmdToolZoomFit,
            this.toolStripLabel1,
            this.cmd3D,
            this.cmdTop,
            this.cmdSide,
            this.cmdTable,
            this.cmdAddManual,
            this.cmdCloneManual,
            this.cmdRemoveManual,
            this.toolStripLabel4,
            this.cmdFileReport,
            this.cmdDetails,
            this.toolStripLabel2,
            this.cmdRotaryPositions});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Two010;
            this.toolBar.OverrideBackground = false;
            this.toolBar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolBar.ShowButtonAlways = false;
            this.toolBar.ShowDropButtonAlways = false;
            this.toolBar.ShowItemToolTips = false;
            this.toolBar.Size = new System.Drawing.Size(1082, 30);
            this.toolBar.SuppressHighlighting = false;
            this.toolBar.TabIndex = 0;
            this.toolBar.Text = "plasticToolStrip1";
            this.toolTipProvider.SetToolTipImage(this.toolBar, null);
            // 
            // cmdShow
            // 
            this.cmdShow.CheckOnClick = true;
            this.cmdShow.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmdShow.Image = ((System.Drawing.Image)(resources.GetObject("cmdShow.Image")));
            this.cmdShow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdShow.Name = "cmdShow";
            this.cmdShow.Size = new System.Drawing.Size(96, 22);
            this.cmdShow.Text = "$1856 Show";
            this.toolTipProvider.SetToolTipImage(this.cmdShow, null);
            this.cmdShow.ToolTipText = "$1857 Show";
            this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel8.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel8, null);
            // 
            // cmdOpenCalBlock
            // 
            this.cmdOpenCalBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdOpenCalBlock.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenCalBlock.Image")));
            this.cmdOpenCalBlock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdOpenCalBlock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdOpenCalBlock.Name = "cmdOpenCalBlock";
            this.cmdOpenCalBlock.Size = new System.Drawing.Size(23, 22);
            this.cmdOpenCalBlock.Text = "$1099 Import";
            this.toolTipProvider.SetToolTip(this.cmdOpenCalBlock, "$1278 Import...");
            this.toolTipProvider.SetToolTipImage(this.cmdOpenCalBlock, null);
            this.cmdOpenCalBlock.Click += new System.EventHandler(this.cmdOpenCalBlock_Click);
            // 
            // cmdSaveCalBlock
            // 
            this.cmdSaveCalBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSaveCalBlock.Image = ((System.Drawing.Image)(resources.GetObject("cmdSaveCalBlock.Image")));
            this.cmdSaveCalBlock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSaveCalBlock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSaveCalBlock.Name = "cmdSaveCalBlock";
            this.cmdSaveCalBlock.Size = new System.Drawing.Size(23, 22);
            this.cmdSaveCalBlock.Text = "$1100 Export";
            this.toolTipProvider.SetToolTip(this.cmdSaveCalBlock, "$1402 Export...");
            this.toolTipProvider.SetToolTipImage(this.cmdSaveCalBlock, null);
            this.cmdSaveCalBlock.Click += new System.EventHandler(this.cmdSaveCalBlock_Click);
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel7.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel7, null);
            // 
            // cmdAutoGenerate
            // 
            this.cmdAutoGenerate.Checked = true;
            this.cmdAutoGenerate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdAutoGenerate.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmdAutoGenerate.Image = global::ZennoRia.Properties.Resources.Refresh;
            this.cmdAutoGenerate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAutoGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAutoGenerate.Name = "cmdAutoGenerate";
            this.cmdAutoGenerate.Size = new System.Drawing.Size(93, 22);
            this.cmdAutoGenerate.Text = "$1984 Auto";
            this.toolTipProvider.SetToolTip(this.cmdAutoGenerate, "$1986 Auto Targets");
            this.toolTipProvider.SetToolTipImage(this.cmdAutoGenerate, null);
            this.cmdAutoGenerate.Click += new System.EventHandler(this.cmdAutoGenerate_Click);
            // 
            // cmdManual
            // 
            this.cmdManual.Image = global::ZennoRia.Properties.Resources.DrawLineColor;
            this.cmdManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdManual.Name = "cmdManual";
            this.cmdManual.Size = new System.Drawing.Size(107, 22);
            this.cmdManual.Text = "$2024 Manual";
            this.toolTipProvider.SetToolTipImage(this.cmdManual, null);
            this.cmdManual.ToolTipText = "$2024 Manual";
            this.cmdManual.Click += new System.EventHandler(this.cmdManual_Click);
            // 
            // toolStripLabel9
            // 
            this.toolStripLabel9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel9.Name = "toolStripLabel9";
            this.toolStripLabel9.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel9.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel9, null);
            // 
            // cmdGenerate
            // 
            this.cmdGenerate.Image = global::ZennoRia.Properties.Resources.ReportFavorite;
            this.cmdGenerate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdGenerate.Name = "cmdGenerate";
            this.cmdGenerate.Size = new System.Drawing.Size(117, 22);
            this.cmdGenerate.Text = "$1985 Generate";
            this.toolTipProvider.SetToolTip(this.cmdGenerate, "$1987 Generate Targets");
            this.toolTipProvider.SetToolTipImage(this.cmdGenerate, null);
            this.cmdGenerate.Click += new System.EventHandler(this.cmdGenerate_Click);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel6.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel6, null);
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
            this.cmdHelp.Text = "toolStripButton2";
            this.toolTipProvider.SetToolTipImage(this.cmdHelp, null);
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel5.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel5, null);
            // 
            // cmdToolZoomOut
            // 
            this.cmdToolZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("cmdToolZoomOut.Image")));
            this.cmdToolZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolZoomOut.Name = "cmdToolZoomOut";
            this.cmdToolZoomOut.Size = new System.Drawing.Size(23, 22);
            this.cmdToolZoomOut.Text = "cmdToolZoomOut";
            this.toolTipProvider.SetToolTip(this.cmdToolZoomOut, "$1049 Zoom Out (Mouse Scroll Wheel)");
            this.toolTipProvider.SetToolTipImage(this.cmdToolZoomOut, null);
            this.cmdToolZoomOut.Click += new System.EventHandler(this.cmdToolZoomOut_Click);
            // 
            // cmdToolZoomIn
            // 
            this.cmdToolZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("cmdToolZoomIn.Image")));
            this.cmdToolZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolZoomIn.Name = "cmdToolZoomIn";
            this.cmdToolZoomIn.Size = new System.Drawing.Size(23, 22);
            this.cmdToolZoomIn.Text = "cmdToolZoomIn";
            this.toolTipProvider.SetToolTip(this.cmdToolZoomIn, "$1048 Zoom In (Mouse Scroll Wheel)");
            this.toolTipProvider.SetToolTipImage(this.cmdToolZoomIn, null);
            this.cmdToolZoomIn.Click += new System.EventHandler(this.cmdToolZoomIn_Click);
            // 
            // cmdToolWindow
            // 
            this.cmdToolWindow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolWindow.Image = ((System.Drawing.Image)(resources.GetObject("cmdToolWindow.Image")));
            this.cmdToolWindow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolWindow.Name = "cmdToolWindow";
            this.cmdToolWindow.Size = new System.Drawing.Size(23, 22);
            this.cmdToolWindow.Text = "toolStripButton12";
            this.toolTipProvider.SetToolTipImage(this.cmdToolWindow, null);
            this.cmdToolWindow.Click += new System.EventHandler(this.cmdToolWindow_Click);
            // 
            // cmdToolZoomFit
            // 
            this.cmdToolZoomFit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolZoomFit.Image = ((System.Drawing.Image)(resources.GetObject("cmdToolZoomFit.Image")));
            this.cmdToolZoomFit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolZoomFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolZoomFit.Name = "cmdToolZoomFit";
            this.cmdToolZoomFit.Size = new System.Drawing.Size(23, 22);
            this.cmdToolZoomFit.Text = "cmdToolZoomFit";
            this.toolTipProvider.SetToolTip(this.cmdToolZoomFit, "$1047 Zoom Fit");
            this.toolTipProvider.SetToolTipImage(this.cmdToolZoomFit, null);
            this.cmdToolZoomFit.Click += new System.EventHandler(this.cmdToolZoomFit_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(14, 22);
            this.toolStripLabel1.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel1, null);
            // 
            // cmd3D
            // 
            this.cmd3D.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmd3D.CheckOnClick = true;
            this.cmd3D.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmd3D.Image = ((System.Drawing.Image)(resources.GetObject("cmd3D.Image")));
            this.cmd3D.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmd3D.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmd3D.Name = "cmd3D";
            this.cmd3D.Size = new System.Drawing.Size(82, 22);
            this.cmd3D.Text = "$1854 3D";
            this.toolTipProvider.SetToolTip(this.cmd3D, "$1892 Display 3D View");
            this.toolTipProvider.SetToolTipImage(this.cmd3D, null);
            this.cmd3D.Click += new System.EventHandler(this.cmd3D_Click);
            // 
            // cmdTop
            // 
            this.cmdTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdTop.CheckOnClick = true;
            this.cmdTop.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmdTop.Image = ((System.Drawing.Image)(resources.GetObject("cmdTop.Image")));
            this.cmdTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdTop.Name = "cmdTop";
            this.cmdTop.Size = new System.Drawing.Size(86, 22);
            this.cmdTop.Text = "$1853 Top";
            this.toolTipProvider.SetToolTip(this.cmdTop, "$1198 Display Top View");
            this.toolTipProvider.SetToolTipImage(this.cmdTop, null);
            this.cmdTop.Click += new System.EventHandler(this.cmdTop_Click);
            // 
            // cmdSide
            // 
            this.cmdSide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdSide.Checked = true;
            this.cmdSide.CheckOnClick = true;
            this.cmdSide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdSide.Font = new System.Drawing.Font("Calibri", 10F);
            this.cmdSide.Image = ((System.Drawing.Image)(resources.GetObject("cmdSide.Image")));
            this.cmdSide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSide.Name = "cmdSide";
            this.cmdSide.Size = new System.Drawing.Size(89, 22);
            this.cmdSide.Text = "$1852 Side";
            this.toolTipProvider.SetToolTip(this.cmdSide, "$1197 Display Side View");
            this.toolTipProvider.SetToolTipImage(this.cmdSide, null);
            this.cmdSide.Click += new System.EventHandler(this.cmdSide_Click);
            // 
            // cmdTable
            // 
            this.cmdTable.AccessibleDescription = "";
            this.cmdTable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdTable.CheckOnClick = true;
            this.cmdTable.Image = ((System.Drawing.Image)(resources.GetObject("cmdTable.Image")));
            this.cmdTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdTable.Name = "cmdTable";
            this.cmdTable.Size = new System.Drawing.Size(97, 22);
            this.cmdTable.Text = "$1893 Table";
            this.toolTipProvider.SetToolTip(this.cmdTable, "$1855 Table");
            this.toolTipProvider.SetToolTipImage(this.cmdTable, null);
            this.cmdTable.Click += new System.EventHandler(this.cmdShowTargetTable_Click);
            // 
            // cmdAddManual
            // 
            this.cmdAddManual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAddManual.Image = global::ZennoRia.Properties.Resources.targetadd;
            this.cmdAddManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAddManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddManual.Name = "cmdAddManual";
            this.cmdAddManual.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.cmdAddManual, "$1850 Add Manual Target");
            this.toolTipProvider.SetToolTipImage(this.cmdAddManual, null);
            this.cmdAddManual.Click += new System.EventHandler(this.cmdAddManual_Click);
            // 
            // cmdCloneManual
            // 
            this.cmdCloneManual.Image = global::ZennoRia.Properties.Resources.TargetClone;
            this.cmdCloneManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdCloneManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdCloneManual.Name = "cmdCloneManual";
            this.cmdCloneManual.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.cmdCloneManual, "$1910 Clone Target");
            this.toolTipProvider.SetToolTipImage(this.cmdCloneManual, null);
            this.cmdCloneManual.Click += new System.EventHandler(this.cmdCloneManual_Click);
            // 
            // cmdRemoveManual
            // 
            this.cmdRemoveManual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdRemoveManual.Image = global::ZennoRia.Properties.Resources.targetremove;
            this.cmdRemoveManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdRemoveManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRemoveManual.Name = "cmdRemoveManual";
            this.cmdRemoveManual.Size = new System.Drawing.Size(23, 20);
            this.toolTipProvider.SetToolTip(this.cmdRemoveManual, "$1851 Remove Manual");
            this.toolTipProvider.SetToolTipImage(this.cmdRemoveManual, null);
            this.cmdRemoveManual.Click += new System.EventHandler(this.cmdRemoveManual_Click);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(14, 16);
            this.toolStripLabel4.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel4, null);
            // 
            // cmdFileReport
            // 
            this.cmdFileReport.Image = ((System.Drawing.Image)(resources.GetObject("cmdFileReport.Image")));
            this.cmdFileReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdFileReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFileReport.Name = "cmdFileReport";
            this.cmdFileReport.Size = new System.Drawing.Size(103, 20);
            this.cmdFileReport.Text = "$1423 Report";
            this.toolTipProvider.SetToolTipImage(this.cmdFileReport, null);
            this.cmdFileReport.Click += new System.EventHandler(this.cmdFileReport_Click);
            // 
            // cmdDetails
            // 
            this.cmdDetails.Image = global::ZennoRia.Properties.Resources.ReportEdit;
            this.cmdDetails.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDetails.Name = "cmdDetails";
            this.cmdDetails.Size = new System.Drawing.Size(104, 20);
            this.cmdDetails.Text = "$1848 Details";
            this.toolTipProvider.SetToolTipImage(this.cmdDetails, null);
            this.cmdDetails.ToolTipText = "Report Details";
            this.cmdDetails.Click += new System.EventHandler(this.cmdInfo_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(14, 16);
            this.toolStripLabel2.Text = "  ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel2, null);
            // 
            // cmdRotaryPositions
            // 
            this.cmdRotaryPositions.Image = ((System.Drawing.Image)(resources.GetObject("cmdRotaryPositions.Image")));
            this.cmdRotaryPositions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdRotaryPositions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRotaryPositions.Name = "cmdRotaryPositions";
            this.cmdRotaryPositions.Size = new System.Drawing.Size(148, 20);
            this.cmdRotaryPositions.Text = "$1859 Copy Positions";
            this.toolTipProvider.SetToolTipImage(this.cmdRotaryPositions, null);
            this.cmdRotaryPositions.ToolTipText = "$1860 Copy Positions";
            this.cmdRotaryPositions.Click += new System.EventHandler(this.cmdRotaryPositions_Click);
            //
            // dataGridViewComboBoxColumn3
            //
            this.dataGridViewComboBoxColumn3.DataPropertyName = "Type";
            this.dataGridViewComboBoxColumn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn3.HeaderText = "$1897 Type";
            this.dataGridViewComboBoxColumn3.Items.AddRange(new object[] {
            "CapNotch",
            "RootNotch",
            "Fill",
            "HotPass",
            "RootFill",
            "Volumetric",
            "VolumetricRoot",
            "TOFD",
            "Transverse"});
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.ReadOnly = true;
            this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // dataGridViewComboBoxColumn4
            //
            dataGridViewComboBoxColumn4.DataPropertyName = "Section";
            dataGridViewComboBoxColumn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            dataGridViewComboBoxColumn4.HeaderText = "$1979 Section";
            dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            dataGridViewComboBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewComboBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // surface
            // 
            this.surface.BackColor = System.Drawing.Color.White;
            this.surface.ConstrainAngle = false;
            this.surface.ConstrainAngleTo = 0F;
            this.surface.ConstrainDistance = false;
            this.surface.ConstrainDistanceTo = 0;
            this.surface.CrosshairStyle = MiraRa.CrosshairStyles.None;
            this.surface.CurrentTool = MiraRa.esgTools.Selection;
            this.surface.Cursor = System.Windows.Forms.Cursors.Default;
            this.surface.DefaultTool = MiraRa.esgTools.Selection;
            this.surface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.surface.DoRenderOverride = false;
            this.surface.DrawBorder = true;
            this.surface.Location = new System.Drawing.Point(0, 0);
            this.surface.MenuCommands = null;
            this.surface.MenuGeometries = null;
            this.surface.MouseWheelMode = MiraRa.MouseZoomModes.Scroll;
            this.surface.Name = "surface";
            this.surface.OrthoTolerance = 45F;
            this.surface.RetainTool = false;
            this.surface.ScaleMode = MiraRa.ScaleUnits.Pixels;
            this.surface.SelectionBox = false;
            this.surface.ShowAlignmentMarker = false;
            this.surface.ShowAnnotations = true;
            this.surface.ShowAxisLabels = false;
            this.surface.ShowCrossHair = false;
            this.surface.ShowDynamicDimensions = false;
            this.surface.ShowGrid = false;
            this.surface.ShowGridAxis = false;
            this.surface.ShowImages = true;
            this.surface.ShowRulerMarkers = true;
            this.surface.ShowRulers = true;
            this.surface.ShowViewports = true;
            this.surface.Size = new System.Drawing.Size(793, 650);
            this.surface.SnapGrid = false;
            this.surface.SnapMidPoint = false;
            this.surface.SnapNearest = false;
            this.surface.SnapOrtho = false;
            this.surface.SnapPoint = false;
            this.surface.TabIndex = 6;
            this.surface.Text = "renderSurface1";
            this.toolTipProvider.SetToolTipImage(this.surface, null);
            this.clmType.DataPropertyName = "Type";
            this.clmType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmType.HeaderText = "$1897 Type";
            this.clmType.Items.AddRange(new object[] {
            "CapNotch",
            "RootNotch",
            "Fill",
            "HotPass",
            "RootFill",
            "Volumetric",
            "VolumetricRoot",
            "TOFD",
            "Transverse"});
            this.clmType.Name = "clmType";
            this.clmType.ReadOnly = true;
            this.clmType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // clmStream
            // 
            this.clmStream.DataPropertyName = "Stream";
            this.clmStream.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmStream.HeaderText = "$1898 Stream";
            this.clmStream.Name = "clmStream";
            this.clmStream.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmStream.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // clmSection
            //
            this.clmSection.DataPropertyName = "Section";
            this.clmSection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmSection.HeaderText = "$1979 Section";
            this.clmSection.Name = "clmSection";
            this.clmSection.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmSection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // bsTargets
            //
            this.bsTargets.DataSource = typeof(ZennoRia.CalBlock.ZoneTarget);
            // 
            // mountingBracket1
            // 
            this.mountingBracket1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mountingBracket1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mountingBracket1.Location = new System.Drawing.Point(0, 30);
            this.mountingBracket1.Name = "mountingBracket1";
            this.mountingBracket1.Size = new System.Drawing.Size(273, 374);
            this.mountingBracket1.TabIndex = 1;
            this.toolTipProvider.SetToolTipImage(this.mountingBracket1, null);
            this.mountingBracket1.ParameterChanged += new System.EventHandler(this.ParameterChanged);
            // 
            // sideDrilledHoleIDParams
            // 
            this.sideDrilledHoleIDParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sideDrilledHoleIDParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.sideDrilledHoleIDParams.Location = new System.Drawing.Point(0, 175);
            this.sideDrilledHoleIDParams.Name = "sideDrilledHoleIDParams";
            this.sideDrilledHoleIDParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.sideDrilledHoleIDParams.Size = new System.Drawing.Size(273, 82);
            this.sideDrilledHoleIDParams.TabIndex = 2;
            this.sideDrilledHoleIDParams.Text = "$1950 Side-drilled Hole DS";
            this.toolTipProvider.SetToolTipImage(this.sideDrilledHoleIDParams, null);
            this.sideDrilledHoleIDParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // sideDrilledHoleODParams
            // 
            this.sideDrilledHoleODParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sideDrilledHoleODParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.sideDrilledHoleODParams.Location = new System.Drawing.Point(0, 93);
            this.sideDrilledHoleODParams.Name = "sideDrilledHoleODParams";
            this.sideDrilledHoleODParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.sideDrilledHoleODParams.Size = new System.Drawing.Size(273, 82);
            this.sideDrilledHoleODParams.TabIndex = 1;
            this.sideDrilledHoleODParams.Text = "$1949 Side-drilled Hole US";
            this.toolTipProvider.SetToolTipImage(this.sideDrilledHoleODParams, null);
            this.sideDrilledHoleODParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // wtStripParams
            // 
            this.wtStripParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wtStripParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.wtStripParams.Location = new System.Drawing.Point(0, 30);
            this.wtStripParams.Name = "wtStripParams";
            this.wtStripParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.wtStripParams.Size = new System.Drawing.Size(273, 63);
            this.wtStripParams.TabIndex = 0;
            this.wtStripParams.Text = "$1877 Wall Thickness Strip";
            this.toolTipProvider.SetToolTipImage(this.wtStripParams, null);
            this.wtStripParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // transIDParams
            // 
            this.transIDParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.transIDParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.transIDParams.Location = new System.Drawing.Point(0, 112);
            this.transIDParams.Name = "transIDParams";
            this.transIDParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.transIDParams.Size = new System.Drawing.Size(273, 82);
            this.transIDParams.TabIndex = 1;
            this.transIDParams.Text = "$1946 Transverse ID";
            this.toolTipProvider.SetToolTipImage(this.transIDParams, null);
            this.transIDParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // transODParams
            // 
            this.transODParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.transODParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.transODParams.Location = new System.Drawing.Point(0, 30);
            this.transODParams.Name = "transODParams";
            this.transODParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.transODParams.Size = new System.Drawing.Size(273, 82);
            this.transODParams.TabIndex = 0;
            this.transODParams.Text = "$1945 Transverse OD";
            this.toolTipProvider.SetToolTipImage(this.transODParams, null);
            this.transODParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // TOFDIDParams
            // 
            this.TOFDIDParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TOFDIDParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOFDIDParams.Location = new System.Drawing.Point(0, 232);
            this.TOFDIDParams.Name = "TOFDIDParams";
            this.TOFDIDParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.TOFDIDParams.Size = new System.Drawing.Size(273, 101);
            this.TOFDIDParams.TabIndex = 4;
            this.TOFDIDParams.Text = "$1943 TOFD ID";
            this.toolTipProvider.SetToolTipImage(this.TOFDIDParams, null);
            this.TOFDIDParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // TOFDOD2Params
            // 
            this.TOFDOD2Params.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TOFDOD2Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOFDOD2Params.Location = new System.Drawing.Point(0, 131);
            this.TOFDOD2Params.Name = "TOFDOD2Params";
            this.TOFDOD2Params.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.TOFDOD2Params.Size = new System.Drawing.Size(273, 101);
            this.TOFDOD2Params.TabIndex = 3;
            this.TOFDOD2Params.Text = "$1942 TOFD OD 2";
            this.toolTipProvider.SetToolTipImage(this.TOFDOD2Params, null);
            this.TOFDOD2Params.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // TOFDODParams
            // 
            this.TOFDODParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TOFDODParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.TOFDODParams.Location = new System.Drawing.Point(0, 30);
            this.TOFDODParams.Name = "TOFDODParams";
            this.TOFDODParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.TOFDODParams.Size = new System.Drawing.Size(273, 101);
            this.TOFDODParams.TabIndex = 0;
            this.TOFDODParams.Text = "$1941 TOFD OD";
            this.toolTipProvider.SetToolTipImage(this.TOFDODParams, null);
            this.TOFDODParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // volumetricRootsParams
            // 
            this.volumetricRootsParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.volumetricRootsParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.volumetricRootsParams.Location = new System.Drawing.Point(0, 131);
            this.volumetricRootsParams.Name = "volumetricRootsParams";
            this.volumetricRootsParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.volumetricRootsParams.Size = new System.Drawing.Size(273, 101);
            this.volumetricRootsParams.TabIndex = 1;
            this.volumetricRootsParams.Text = "$1939 Volumetric Roots";
            this.toolTipProvider.SetToolTipImage(this.volumetricRootsParams, null);
            this.volumetricRootsParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // volumetricsParams
            // 
            this.volumetricsParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.volumetricsParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.volumetricsParams.Location = new System.Drawing.Point(0, 30);
            this.volumetricsParams.Name = "volumetricsParams";
            this.volumetricsParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.volumetricsParams.Size = new System.Drawing.Size(273, 101);
            this.volumetricsParams.TabIndex = 0;
            this.volumetricsParams.Text = "$1938 Volumetrics";
            this.toolTipProvider.SetToolTipImage(this.volumetricsParams, null);
            this.volumetricsParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // hotPassParams
            // 
            this.hotPassParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.hotPassParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.hotPassParams.Location = new System.Drawing.Point(0, 118);
            this.hotPassParams.Name = "hotPassParams";
            this.hotPassParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.hotPassParams.Size = new System.Drawing.Size(273, 63);
            this.hotPassParams.TabIndex = 2;
            this.hotPassParams.Text = "$1937 Hot Pass";
            this.toolTipProvider.SetToolTipImage(this.hotPassParams, null);
            this.hotPassParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // rootFillsParams
            // 
            this.rootFillsParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rootFillsParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.rootFillsParams.Location = new System.Drawing.Point(0, 74);
            this.rootFillsParams.Name = "rootFillsParams";
            this.rootFillsParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.rootFillsParams.Size = new System.Drawing.Size(273, 44);
            this.rootFillsParams.TabIndex = 1;
            this.rootFillsParams.Text = "$1936 Root Fills";
            this.toolTipProvider.SetToolTipImage(this.rootFillsParams, null);
            this.rootFillsParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // fillsParams
            // 
            this.fillsParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fillsParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillsParams.Location = new System.Drawing.Point(0, 30);
            this.fillsParams.Name = "fillsParams";
            this.fillsParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.fillsParams.Size = new System.Drawing.Size(273, 44);
            this.fillsParams.TabIndex = 0;
            this.fillsParams.Text = "$1935 Fills";
            this.toolTipProvider.SetToolTipImage(this.fillsParams, null);
            this.fillsParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // rootNotchHAZParams
            // 
            this.rootNotchHAZParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rootNotchHAZParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.rootNotchHAZParams.Location = new System.Drawing.Point(0, 566);
            this.rootNotchHAZParams.Name = "rootNotchHAZParams";
            this.rootNotchHAZParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.rootNotchHAZParams.Size = new System.Drawing.Size(273, 82);
            this.rootNotchHAZParams.TabIndex = 6;
            this.rootNotchHAZParams.Text = "$1931 Root Notch HAZ";
            this.toolTipProvider.SetToolTipImage(this.rootNotchHAZParams, null);
            this.rootNotchHAZParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // rootNotch15Params
            // 
            this.rootNotch15Params.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rootNotch15Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.rootNotch15Params.Location = new System.Drawing.Point(0, 503);
            this.rootNotch15Params.Name = "rootNotch15Params";
            this.rootNotch15Params.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.rootNotch15Params.Size = new System.Drawing.Size(273, 63);
            this.rootNotch15Params.TabIndex = 7;
            this.rootNotch15Params.Text = "$1930 Root Notch 1.5";
            this.toolTipProvider.SetToolTipImage(this.rootNotch15Params, null);
            this.rootNotch15Params.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // rootNotch10Params
            // 
            this.rootNotch10Params.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rootNotch10Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.rootNotch10Params.Location = new System.Drawing.Point(0, 421);
            this.rootNotch10Params.Name = "rootNotch10Params";
            this.rootNotch10Params.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.rootNotch10Params.Size = new System.Drawing.Size(273, 82);
            this.rootNotch10Params.TabIndex = 5;
            this.rootNotch10Params.Text = "$1929 Root Notch 1.0";
            this.toolTipProvider.SetToolTipImage(this.rootNotch10Params, null);
            this.rootNotch10Params.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // rootNotch05Params
            // 
            this.rootNotch05Params.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rootNotch05Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.rootNotch05Params.Location = new System.Drawing.Point(0, 339);
            this.rootNotch05Params.Name = "rootNotch05Params";
            this.rootNotch05Params.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.rootNotch05Params.Size = new System.Drawing.Size(273, 82);
            this.rootNotch05Params.TabIndex = 4;
            this.rootNotch05Params.Text = "$1928 Root Notch 0.5";
            this.toolTipProvider.SetToolTipImage(this.rootNotch05Params, null);
            this.rootNotch05Params.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // capNotchHAZParams
            // 
            this.capNotchHAZParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.capNotchHAZParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.capNotchHAZParams.Location = new System.Drawing.Point(0, 257);
            this.capNotchHAZParams.Name = "capNotchHAZParams";
            this.capNotchHAZParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.capNotchHAZParams.Size = new System.Drawing.Size(273, 82);
            this.capNotchHAZParams.TabIndex = 3;
            this.capNotchHAZParams.Text = "$1927 Cap Notch HAZ";
            this.toolTipProvider.SetToolTipImage(this.capNotchHAZParams, null);
            this.capNotchHAZParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // capNotch10Params
            // 
            this.capNotch10Params.BackColor = System.Drawing.Color.WhiteSmoke;
            this.capNotch10Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.capNotch10Params.Location = new System.Drawing.Point(0, 175);
            this.capNotch10Params.Name = "capNotch10Params";
            this.capNotch10Params.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.capNotch10Params.Size = new System.Drawing.Size(273, 82);
            this.capNotch10Params.TabIndex = 2;
            this.capNotch10Params.Text = "$1926 Cap Notch 1.0";
            this.toolTipProvider.SetToolTipImage(this.capNotch10Params, null);
            this.capNotch10Params.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // capNotch05Params
            // 
            this.capNotch05Params.BackColor = System.Drawing.Color.WhiteSmoke;
            this.capNotch05Params.Dock = System.Windows.Forms.DockStyle.Top;
            this.capNotch05Params.Location = new System.Drawing.Point(0, 93);
            this.capNotch05Params.Name = "capNotch05Params";
            this.capNotch05Params.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.capNotch05Params.Size = new System.Drawing.Size(273, 82);
            this.capNotch05Params.TabIndex = 1;
            this.capNotch05Params.Text = "$1925 Cap Notch 0.5";
            this.toolTipProvider.SetToolTipImage(this.capNotch05Params, null);
            this.capNotch05Params.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // centerNotchParams
            // 
            this.centerNotchParams.BackColor = System.Drawing.Color.WhiteSmoke;
            this.centerNotchParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.centerNotchParams.Location = new System.Drawing.Point(0, 30);
            this.centerNotchParams.Name = "centerNotchParams";
            this.centerNotchParams.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.centerNotchParams.Size = new System.Drawing.Size(273, 63);
            this.centerNotchParams.TabIndex = 0;
            this.centerNotchParams.Text = "$1924 Center Notch";
            this.toolTipProvider.SetToolTipImage(this.centerNotchParams, null);
            this.centerNotchParams.ParameterChanged += new SYTAREX.UI.SimpleEventHandler(this.ParameterChanged);
            // 
            // frmZonalCalBlockDesigner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1082, 680);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.panelParameters);
            this.Controls.Add(this.toolBar);
            this.theHelpProvider.SetHelpKeyword(this, "ZennoRia_CalBlock.htm");
            this.theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmZonalCalBlockDesigner";
            this.theHelpProvider.SetShowHelp(this, true);
            this.Text = "Zonal Calibration Block Designer";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.frmZonalCalBlockDesigner_Load);
            this.Shown += new System.EventHandler(this.frmZonalCalBlockDesigner_Shown);
            this.panelParameters.ResumeLayout(false);
            this.groupMountingBracket.ResumeLayout(false);
            this.plasticToolStrip1.ResumeLayout(false);
            this.plasticToolStrip1.PerformLayout();
            this.groupSlots.ResumeLayout(false);
            this.toolbarSlots.ResumeLayout(false);
            this.toolbarSlots.PerformLayout();
            this.groupMisc.ResumeLayout(false);
            this.toolbarMisc.ResumeLayout(false);
            this.toolbarMisc.PerformLayout();
            this.groupTransverse.ResumeLayout(false);
            this.toolbarTransverse.ResumeLayout(false);
            this.toolbarTransverse.PerformLayout();
            this.groupTOFD.ResumeLayout(false);
            this.toolbarTOFD.ResumeLayout(false);
            this.toolbarTOFD.PerformLayout();
            this.groupVolumetrics.ResumeLayout(false);
            this.toolbarVolumetrics.ResumeLayout(false);
            this.toolbarVolumetrics.PerformLayout();
            this.groupFills.ResumeLayout(false);
            this.toolbarFills.ResumeLayout(false);
            this.toolbarFills.PerformLayout();
            this.groupNotches.ResumeLayout(false);
            this.toolbarNotches.ResumeLayout(false);
            this.toolbarNotches.PerformLayout();
            this.groupDisplay.ResumeLayout(false);
            this.groupDisplay.PerformLayout();
            this.toolbarDisplay.ResumeLayout(false);
            this.toolbarDisplay.PerformLayout();
            this.groupPositioning.ResumeLayout(false);
            this.groupPositioning.PerformLayout();
            this.panelPositionOffsets.ResumeLayout(false);
            this.panelPositionOffsets.PerformLayout();
            this.toolbarPositioning.ResumeLayout(false);
            this.toolbarPositioning.PerformLayout();
            this.groupDimensions.ResumeLayout(false);
            this.groupDimensions.PerformLayout();
            this.toolbarDimensions.ResumeLayout(false);
            this.toolbarDimensions.PerformLayout();
            this.panelDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTargets)).EndInit();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTargets)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
