using System.Drawing;
using System.Resources;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;

namespace MiraRa
{
	partial class CADSurface
	{
		/// <summary>
		/// Sets up the dimension menu, print handlers, the property panel and the toolbar groups.
		/// </summary>
		private void InitializeComponentPart2()
		{
			this.superTooltips.SetToolTipImage(this.menuDimension, null);
			this.mnuDimLinear.Image = global::MiraRa.Properties.Resources.tbbToolDrawDimension;
			this.mnuDimLinear.Name = "mnuDimLinear";
			this.mnuDimLinear.Size = new System.Drawing.Size(150, 22);
			this.mnuDimLinear.Text = "Linear";
			this.superTooltips.SetToolTip(this.mnuDimLinear, "$1313 Draw Linear Dimension");
			this.superTooltips.SetToolTipImage(this.mnuDimLinear, null);
			this.mnuDimLinear.Click += new System.EventHandler(this.drawDimLinear_Click);
			this.mnuDimArc.Image = global::MiraRa.Properties.Resources.GeometriesDrawArcDim;
			this.mnuDimArc.Name = "mnuDimArc";
			this.mnuDimArc.Size = new System.Drawing.Size(150, 22);
			this.mnuDimArc.Text = "Arc";
			this.superTooltips.SetToolTip(this.mnuDimArc, "$1374 Draw Arc Dimension");
			this.superTooltips.SetToolTipImage(this.mnuDimArc, null);
			this.mnuDimArc.Click += new System.EventHandler(this.cmdDrawArcDim_Click);
			this.mnuDimAngle.Image = global::MiraRa.Properties.Resources.GeometriesDrawAngle;
			this.mnuDimAngle.Name = "mnuDimAngle";
			this.mnuDimAngle.Size = new System.Drawing.Size(150, 22);
			this.mnuDimAngle.Text = "Angle";
			this.superTooltips.SetToolTip(this.mnuDimAngle, "$1322 Draw Angular Dimension");
			this.superTooltips.SetToolTipImage(this.mnuDimAngle, null);
			this.mnuDimAngle.Click += new System.EventHandler(this.drawDimAngle_Click);

			this.mnuDimPoly.Image = global::MiraRa.Properties.Resources.GeometriesDrawPolyDim;
			this.mnuDimPoly.Name = "mnuDimPoly";
			this.mnuDimPoly.Size = new System.Drawing.Size(150, 22);
			this.mnuDimPoly.Text = "Polydim";
			this.superTooltips.SetToolTip(this.mnuDimPoly, "$1364 Draw Polydimension");
			this.superTooltips.SetToolTipImage(this.mnuDimPoly, null);
			this.mnuDimPoly.Click += new System.EventHandler(this.drawDimPoly_Click);

			this.mnuDimCallOut.Image = global::MiraRa.Properties.Resources.GeometriesDrawCallOut;
			this.mnuDimCallOut.Name = "mnuDimCallOut";
			this.mnuDimCallOut.Size = new System.Drawing.Size(150, 22);
			this.mnuDimCallOut.Text = "$1423 Call Out";
			this.superTooltips.SetToolTip(this.mnuDimCallOut, "$1481 Draw Call Out");
			this.superTooltips.SetToolTipImage(this.mnuDimCallOut, null);
			this.mnuDimCallOut.Click += new System.EventHandler(this.mnuDimCallOut_Click);
            this.cmdDrawLegend.Image = global::MiraRa.Properties.Resources.ToolDrawLegend;
			this.cmdDrawLegend.Name = "cmdDrawLegend";
			this.cmdDrawLegend.Size = new System.Drawing.Size(150, 22);
			this.cmdDrawLegend.Text = "Legend";
			this.superTooltips.SetToolTip(this.cmdDrawLegend, "$1504 Draw Legend");
			this.superTooltips.SetToolTipImage(this.cmdDrawLegend, null);
			this.cmdDrawLegend.Click += new System.EventHandler(this.legendToolStripMenuItem_Click);
			this.cmdDrawViewPort.Image = global::MiraRa.Properties.Resources.View;
			this.cmdDrawViewPort.Name = "cmdDrawViewPort";
			this.cmdDrawViewPort.Size = new System.Drawing.Size(150, 22);
			this.cmdDrawViewPort.Text = "Viewport";
			this.superTooltips.SetToolTip(this.cmdDrawViewPort, "$1505 Draw Viewport");
			this.superTooltips.SetToolTipImage(this.cmdDrawViewPort, null);
			this.cmdDrawViewPort.Click += new System.EventHandler(this.cmdDrawViewPort_Click);

			this.cmdDrawZone.Image = global::MiraRa.Properties.Resources.ToolDrawZone;
			this.cmdDrawZone.Name = "cmdDrawZone";
			this.cmdDrawZone.Size = new System.Drawing.Size(150, 22);
			this.cmdDrawZone.Text = "Zone";
			this.superTooltips.SetToolTipImage(this.cmdDrawZone, null);
			this.cmdDrawZone.Click += new System.EventHandler(this.cmdDrawZone_Click);

			this.menuSnapSettings.Name = "menuSnapSettings";
			this.menuSnapSettings.Size = new System.Drawing.Size(61, 4);
			this.superTooltips.SetToolTipImage(this.menuSnapSettings, null);

			this.PrintDocument.OriginAtMargins = true;
			this.PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
			this.PrintDocument.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);

			this.panelGeometryBrowser.BackColor = Color.White;
			this.panelGeometryBrowser.Controls.Add(this.geometryProperties);
			this.panelGeometryBrowser.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelGeometryBrowser.GripSize = 6;
			this.panelGeometryBrowser.Location = new System.Drawing.Point(1092, 0);
			this.panelGeometryBrowser.Name = "panelGeometryBrowser";
			this.panelGeometryBrowser.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.panelGeometryBrowser.Size = new System.Drawing.Size(295, 397);
			this.panelGeometryBrowser.TabIndex = 1;

			this.superTooltips.SetToolTipImage(this.panelGeometryBrowser, null);
			this.panelGeometryBrowser.Visible = false;
			this.panelGeometryBrowser.SizeChanged += new System.EventHandler(this.panelGeometryBrowser_SizeChanged);

			this.geometryProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.geometryProperties.HelpBackColor = Color.White;
			this.geometryProperties.HelpVisible = false;
			this.geometryProperties.Location = new System.Drawing.Point(6, 0);
			this.geometryProperties.Name = "geometryProperties";
			this.geometryProperties.Size = new System.Drawing.Size(289, 397);
			this.geometryProperties.TabIndex = 0;
			this.geometryProperties.TabStop = false;
			this.geometryProperties.ToolbarVisible = false;
			this.superTooltips.SetToolTipImage(this.geometryProperties, null);
			this.geometryProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.Inspector_PropertyValueChanged);
			// 
			// toolbar
			// 
			this.toolbar.AllowRename = false;
			this.toolbar.BorderColor = Color.DimGray;
			this.toolbar.Controls.Add(this.panelAids);
			this.toolbar.Controls.Add(this.panelStyle);
			this.toolbar.Controls.Add(this.panelGeometry);
			this.toolbar.Controls.Add(this.panelEdit);
			this.toolbar.Controls.Add(this.panelSnap);
			this.toolbar.Controls.Add(this.panelTools);
			this.toolbar.Cursor = System.Windows.Forms.Cursors.Default;
			this.toolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolbar.FillGradientEnd = Color.FromArgb(234, 237, 241);
			this.toolbar.FillGradientStart = Color.White;
			this.toolbar.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.toolbar.ForeColor = Color.FromArgb(64, 64, 64);
			this.toolbar.Location = new System.Drawing.Point(0, 414);
			this.toolbar.MaximumSize = new System.Drawing.Size(12333, 73);
			this.toolbar.MinimumSize = new System.Drawing.Size(30, 71);
			this.toolbar.Name = "toolbar";
			this.toolbar.ShowCaption = true;
			this.toolbar.ShowOptionButton = false;
			this.toolbar.Size = new System.Drawing.Size(1387, 71);
			this.toolbar.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Vista;
			this.toolbar.TabIndex = 3;
            this.toolbar.Text = " ";
			this.toolbar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolbar.TextShadow = false;
			this.superTooltips.SetToolTipImage(this.toolbar, null);
			this.toolbar.Visible = false;
			// 
			// panelAids
			// 
			this.panelAids.AllowRename = false;
			this.panelAids.BackColor = Color.Transparent;
			this.panelAids.BorderColor = Color.DimGray;
			this.panelAids.Controls.Add(this.pictureBox12);
			this.panelAids.Controls.Add(this.cmdLockAngle);
			this.panelAids.Controls.Add(this.txtCalloutID);
			this.panelAids.Controls.Add(this.pictureBox9);
			this.panelAids.Controls.Add(this.pictureBox10);
			this.panelAids.Controls.Add(this.txtLocationY);
			this.panelAids.Controls.Add(this.cmdRotateSelected);
			this.panelAids.Controls.Add(this.txtLocationX);
			this.panelAids.Controls.Add(this.pictureBox3);
			this.panelAids.Controls.Add(this.pictureBox7);
			this.panelAids.Controls.Add(this.cmdLockDistance);
			this.panelAids.Controls.Add(this.pictureBox8);
			this.panelAids.Controls.Add(this.txtLockAngle);
			this.panelAids.Controls.Add(this.txtHeight);
			this.panelAids.Controls.Add(this.alignSelected);
			this.panelAids.Controls.Add(this.txtWidth);
			this.panelAids.Controls.Add(this.txtLockDistance);
			this.panelAids.Controls.Add(this.cmdClickReletivePoint);
			this.panelAids.Controls.Add(this.lockSize);
			this.panelAids.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAids.FillGradientEnd = Color.FromArgb(234, 237, 241);
			this.panelAids.FillGradientStart = Color.White;
			this.panelAids.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.panelAids.ForeColor = Color.FromArgb(64, 64, 64);
			this.panelAids.Location = new System.Drawing.Point(861, 0);
			this.panelAids.Margin = new System.Windows.Forms.Padding(0);
			this.panelAids.MaximumSize = new System.Drawing.Size(2333, 85);
			this.panelAids.MinimumSize = new System.Drawing.Size(29, 15);
			this.panelAids.Name = "panelAids";
			this.panelAids.Padding = new System.Windows.Forms.Padding(3, 3, 3, 16);
			this.panelAids.ShowCaption = true;
			this.panelAids.ShowOptionButton = false;
			this.panelAids.Size = new System.Drawing.Size(373, 71);
			this.panelAids.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Vista;
			this.panelAids.TabIndex = 5;
            this.panelAids.Text = "$1386 Construction Aids";
			this.panelAids.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panelAids.TextShadow = false;
            this.superTooltips.SetToolTip(this.panelAids, "$1346 Construction Aids");
			this.superTooltips.SetToolTipImage(this.panelAids, null);
			// 
			// pictureBox12
			// 
			this.pictureBox12.BackColor = Color.Transparent;
			this.pictureBox12.Image = global::MiraRa.Properties.Resources.ToolDrawLegend;
			this.pictureBox12.Location = new System.Drawing.Point(7, 50);
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.Size = new System.Drawing.Size(16, 16);
			this.pictureBox12.TabIndex = 27;
			this.pictureBox12.TabStop = false;
            this.superTooltips.SetToolTip(this.pictureBox12, "$1507 Legend ID\n");
			this.superTooltips.SetToolTipImage(this.pictureBox12, null);
			// 
			// cmdLockAngle
			// 
			this.cmdLockAngle.BackColor = Color.Gainsboro;
			this.cmdLockAngle.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
			this.cmdLockAngle.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Vista;
			this.cmdLockAngle.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.CheckBox;
			this.cmdLockAngle.Checked = false;
			this.cmdLockAngle.CustomDraw = null;
			this.cmdLockAngle.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdLockAngle.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
			this.cmdLockAngle.DropDownControl = null;
			this.cmdLockAngle.DropDownMenu = null;
			this.cmdLockAngle.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdLockAngle.Image = global::MiraRa.Properties.Resources.LockAngle;
			this.cmdLockAngle.Location = new System.Drawing.Point(3, 25);
			this.cmdLockAngle.Margin = new System.Windows.Forms.Padding(2);
			this.cmdLockAngle.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdLockAngle.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdLockAngle.Name = "cmdLockAngle";
			this.cmdLockAngle.ShowArrow = false;
			this.cmdLockAngle.ShowDisabledBackground = true;
			this.cmdLockAngle.Size = new System.Drawing.Size(24, 22);
			this.cmdLockAngle.TabIndex = 2;
			this.cmdLockAngle.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.superTooltips.SetToolTip(this.cmdLockAngle, "$1348 Lock Angle");
			this.superTooltips.SetToolTipImage(this.cmdLockAngle, null);
			this.cmdLockAngle.Click += new System.EventHandler(this.cmdLockAngle_Click);
			// 
			// txtCalloutID
			// 
			this.txtCalloutID.Location = new System.Drawing.Point(27, 48);
			this.txtCalloutID.Name = "txtCalloutID";
			this.txtCalloutID.Size = new System.Drawing.Size(48, 20);
			this.txtCalloutID.TabIndex = 0;
            this.superTooltips.SetToolTip(this.txtCalloutID, "Callout ID\nSpecifies the ID to identify this callout value in the legend.");
			this.superTooltips.SetToolTipImage(this.txtCalloutID, null);
			this.txtCalloutID.Enter += new System.EventHandler(this.txtCalloutID_Enter);
			this.txtCalloutID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCalloutID_KeyPress);
			// 
			// pictureBox9
			// 
			this.pictureBox9.BackColor = Color.Transparent;
			this.pictureBox9.Image = global::MiraRa.Properties.Resources.LocationY;
			this.pictureBox9.Location = new System.Drawing.Point(111, 32);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(16, 16);
			this.pictureBox9.TabIndex = 28;
			this.pictureBox9.TabStop = false;
            this.superTooltips.SetToolTip(this.pictureBox9, "$1482 Vertical distance from 0");
			this.superTooltips.SetToolTipImage(this.pictureBox9, null);
			// 
			// pictureBox10
			// 
			this.pictureBox10.BackColor = Color.Transparent;
			this.pictureBox10.Image = global::MiraRa.Properties.Resources.LocationX;
			this.pictureBox10.Location = new System.Drawing.Point(111, 7);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(16, 16);
			this.pictureBox10.TabIndex = 27;
			this.pictureBox10.TabStop = false;
            this.superTooltips.SetToolTip(this.pictureBox10, "$1484 Horizontal distance from 0");
			this.superTooltips.SetToolTipImage(this.pictureBox10, null);
			// 
			// txtLocationY
			// 
			this.txtLocationY.Location = new System.Drawing.Point(130, 30);
			this.txtLocationY.Name = "txtLocationY";
			this.txtLocationY.Size = new System.Drawing.Size(52, 20);
			this.txtLocationY.TabIndex = 6;
			this.txtLocationY.Text = "0";
			this.txtLocationY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.superTooltips.SetToolTipImage(this.txtLocationY, null);
			this.txtLocationY.Enter += new System.EventHandler(this.txtLocationY_Enter);
			this.txtLocationY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLocationX_KeyPress);
			// 
			// cmdRotateSelected
			// 
			this.cmdRotateSelected.Angle = 0F;
			this.cmdRotateSelected.BackColor = Color.Transparent;
			this.cmdRotateSelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.cmdRotateSelected.Location = new System.Drawing.Point(283, 6);
			this.cmdRotateSelected.MaximumSize = new System.Drawing.Size(45, 45);
			this.cmdRotateSelected.MinimumSize = new System.Drawing.Size(45, 45);
			this.cmdRotateSelected.Name = "cmdRotateSelected";
			this.cmdRotateSelected.Padding = new System.Windows.Forms.Padding(2);
			this.cmdRotateSelected.Size = new System.Drawing.Size(45, 45);
			this.cmdRotateSelected.TabIndex = 10;
            this.superTooltips.SetToolTip(this.cmdRotateSelected, "$1487 Rotate Selected Geometrie(s)");
			this.superTooltips.SetToolTipImage(this.cmdRotateSelected, null);
			this.cmdRotateSelected.AngleChanged += new RotationSelector.AngleChangedHandler(this.cmdRotateSelected_AngleChanged);
			// 
			// txtLocationX
			// 
			this.txtLocationX.Location = new System.Drawing.Point(130, 5);
			this.txtLocationX.Name = "txtLocationX";
			this.txtLocationX.Size = new System.Drawing.Size(52, 20);
			this.txtLocationX.TabIndex = 5;
			this.txtLocationX.Text = "0";
			this.txtLocationX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.superTooltips.SetToolTipImage(this.txtLocationX, null);
			this.txtLocationX.Enter += new System.EventHandler(this.txtLocationX_Enter);
			this.txtLocationX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLocationX_KeyPress);
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = Color.LightGray;
			this.pictureBox3.Location = new System.Drawing.Point(105, 2);
			this.pictureBox3.MaximumSize = new System.Drawing.Size(2, 100);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(2, 53);
			this.pictureBox3.TabIndex = 17;
			this.pictureBox3.TabStop = false;
			this.superTooltips.SetToolTipImage(this.pictureBox3, null);
			// 
			// pictureBox7
			// 
			this.pictureBox7.BackColor = Color.Transparent;
			this.pictureBox7.Image = global::MiraRa.Properties.Resources.Width;
			this.pictureBox7.Location = new System.Drawing.Point(188, 7);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(16, 16);
			this.pictureBox7.TabIndex = 21;
			this.pictureBox7.TabStop = false;
			this.superTooltips.SetToolTipImage(this.pictureBox7, null);
			// 
			// cmdLockDistance
			// 
			this.cmdLockDistance.BackColor = Color.Gainsboro;
			this.cmdLockDistance.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
			this.cmdLockDistance.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Vista;
			this.cmdLockDistance.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.CheckBox;
			this.cmdLockDistance.Checked = false;
			this.cmdLockDistance.CustomDraw = null;
			this.cmdLockDistance.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdLockDistance.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
			this.cmdLockDistance.DropDownControl = null;
			this.cmdLockDistance.DropDownMenu = null;
			this.cmdLockDistance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdLockDistance.Image = global::MiraRa.Properties.Resources.LockDistance;
			this.cmdLockDistance.Location = new System.Drawing.Point(3, 2);
			this.cmdLockDistance.Margin = new System.Windows.Forms.Padding(2);
			this.cmdLockDistance.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdLockDistance.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdLockDistance.Name = "cmdLockDistance";
			this.cmdLockDistance.ShowArrow = false;
			this.cmdLockDistance.ShowDisabledBackground = true;
			this.cmdLockDistance.Size = new System.Drawing.Size(24, 22);
			this.cmdLockDistance.TabIndex = 0;
			this.cmdLockDistance.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.superTooltips.SetToolTip(this.cmdLockDistance, "$1347 Lock Distance");
			this.superTooltips.SetToolTipImage(this.cmdLockDistance, null);
			this.cmdLockDistance.Click += new System.EventHandler(this.cmdLockDistance_Click);
			// 
			// pictureBox8
			// 
			this.pictureBox8.BackColor = Color.Transparent;
			this.pictureBox8.Image = global::MiraRa.Properties.Resources.Height;
			this.pictureBox8.Location = new System.Drawing.Point(188, 32);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(16, 16);
			this.pictureBox8.TabIndex = 22;
			this.pictureBox8.TabStop = false;
			this.superTooltips.SetToolTipImage(this.pictureBox8, null);
			// 
			// txtLockAngle
			// 
			this.txtLockAngle.Location = new System.Drawing.Point(25, 26);
			this.txtLockAngle.Name = "txtLockAngle";
			this.txtLockAngle.Size = new System.Drawing.Size(50, 20);
			this.txtLockAngle.TabIndex = 3;
			this.txtLockAngle.Text = "0";
			this.txtLockAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.superTooltips.SetToolTipImage(this.txtLockAngle, null);
			this.txtLockAngle.TextChanged += new System.EventHandler(this.txtLockAngle_TextChanged);
			this.txtLockAngle.Enter += new System.EventHandler(this.txtLockAngle_Enter);
			// 
			// txtHeight
			// 
			this.txtHeight.Location = new System.Drawing.Point(207, 30);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new System.Drawing.Size(52, 20);
			this.txtHeight.TabIndex = 8;
			this.txtHeight.Text = "0";
			this.txtHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.superTooltips.SetToolTipImage(this.txtHeight, null);
			this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
			this.txtHeight.Enter += new System.EventHandler(this.txtHeight_Enter);
			this.txtHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DimensionsKeyPress);
			this.txtHeight.Leave += new System.EventHandler(this.txtHeight_Leave);
			// 
			// alignSelected
			// 
			this.alignSelected.Alignment = SYTAREX.UI.Style.StyleAlignment.StyleAlignments.TopCenter;
			this.alignSelected.CellSize = SYTAREX.UI.Style.StyleAlignment.StyleAlignmentSize.Small;
			this.alignSelected.Location = new System.Drawing.Point(333, 17);
			this.alignSelected.MaximumSize = new System.Drawing.Size(34, 34);
			this.alignSelected.MinimumSize = new System.Drawing.Size(34, 34);
			this.alignSelected.Name = "alignSelected";
			this.alignSelected.Size = new System.Drawing.Size(34, 34);
			this.alignSelected.TabIndex = 11;
            this.superTooltips.SetToolTip(this.alignSelected, "$1486 Handle position");
			this.superTooltips.SetToolTipImage(this.alignSelected, null);
			this.alignSelected.Changed += new System.EventHandler(this.alignSelected_Changed);
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point(207, 5);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size(52, 20);
			this.txtWidth.TabIndex = 7;
			this.txtWidth.Text = "0";
			this.txtWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.superTooltips.SetToolTipImage(this.txtWidth, null);
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
			this.txtWidth.Enter += new System.EventHandler(this.txtWidth_Enter);
			this.txtWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DimensionsKeyPress);
			this.txtWidth.Leave += new System.EventHandler(this.txtWidth_Leave);
			// 
			// txtLockDistance
			// 
			this.txtLockDistance.Location = new System.Drawing.Point(25, 3);
			this.txtLockDistance.Name = "txtLockDistance";
			this.txtLockDistance.Size = new System.Drawing.Size(50, 20);
			this.txtLockDistance.TabIndex = 1;
			this.txtLockDistance.Text = "0";
			this.txtLockDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.superTooltips.SetToolTipImage(this.txtLockDistance, null);
			this.txtLockDistance.TextChanged += new System.EventHandler(this.txtLockDistance_TextChanged);
			this.txtLockDistance.Enter += new System.EventHandler(this.txtLockDistance_Enter);
			// 
			// cmdClickReletivePoint
			// 
			this.cmdClickReletivePoint.BackColor = Color.Transparent;
            this.cmdClickReletivePoint.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Latent;
			this.cmdClickReletivePoint.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Vista;
			this.cmdClickReletivePoint.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdClickReletivePoint.Checked = false;
			this.cmdClickReletivePoint.CustomDraw = null;
			this.cmdClickReletivePoint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdClickReletivePoint.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
			this.cmdClickReletivePoint.DropDownControl = null;
			this.cmdClickReletivePoint.DropDownMenu = null;
			this.cmdClickReletivePoint.Enabled = false;
			this.cmdClickReletivePoint.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdClickReletivePoint.Image = global::MiraRa.Properties.Resources.ClickRelativePoint;
			this.cmdClickReletivePoint.Location = new System.Drawing.Point(80, 14);
			this.cmdClickReletivePoint.Margin = new System.Windows.Forms.Padding(2);
			this.cmdClickReletivePoint.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdClickReletivePoint.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdClickReletivePoint.Name = "cmdClickReletivePoint";
			this.cmdClickReletivePoint.ShowArrow = false;
			this.cmdClickReletivePoint.ShowDisabledBackground = true;
			this.cmdClickReletivePoint.Size = new System.Drawing.Size(24, 22);
			this.cmdClickReletivePoint.TabIndex = 4;
			this.cmdClickReletivePoint.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.superTooltips.SetToolTip(this.cmdClickReletivePoint, "$1351 Draw Relative");
			this.superTooltips.SetToolTipImage(this.cmdClickReletivePoint, null);
			this.cmdClickReletivePoint.Click += new System.EventHandler(this.cmdClickReletivePoint_Click);
			// 
			// lockSize
			// 
			this.lockSize.BackColor = Color.Transparent;
			this.lockSize.Checked = false;
			this.lockSize.Location = new System.Drawing.Point(244, 4);
			this.lockSize.LockRatio = 1;
			this.lockSize.LockSide = SYTAREX.UI.Plastic.LockBar.LockSides.Left;
			this.lockSize.MaximumSize = new System.Drawing.Size(370, 201);
			this.lockSize.MinimumSize = new System.Drawing.Size(33, 19);
			this.lockSize.Name = "lockSize";
			this.lockSize.OffsetPad = 7;
			this.lockSize.Size = new System.Drawing.Size(33, 48);
			this.lockSize.TabIndex = 9;
            this.superTooltips.SetToolTip(this.lockSize, "$1485 Lock aspect ratio");
			this.superTooltips.SetToolTipImage(this.lockSize, null);
			this.lockSize.Changed += new System.EventHandler(this.lockSize_Changed);
			this.lockSize.Click += new System.EventHandler(this.lockSize_Click);
			// 
			// panelStyle
			// 
			this.panelStyle.AllowRename = false;
			this.panelStyle.BorderColor = Color.DimGray;
			this.panelStyle.Controls.Add(this.pictureBox1);
			this.panelStyle.Controls.Add(this.label3);
			this.panelStyle.Controls.Add(this.textSize);
			this.panelStyle.Controls.Add(this.lineCapEnd);
			this.panelStyle.Controls.Add(this.pictureBox2);
			this.panelStyle.Controls.Add(this.label2);
			this.panelStyle.Controls.Add(this.textColor);
			this.panelStyle.Controls.Add(this.pictureBox4);
			this.panelStyle.Controls.Add(this.lineCapStart);
			this.panelStyle.Controls.Add(this.lineColor);
			this.panelStyle.Controls.Add(this.lineWeight);
			this.panelStyle.Controls.Add(this.lineStyle);
			this.panelStyle.Controls.Add(this.fillColor);
			this.panelStyle.Controls.Add(this.pictureBox6);
			this.panelStyle.Controls.Add(this.label1);
			this.panelStyle.Controls.Add(this.pictureBox5);
			this.panelStyle.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelStyle.FillGradientEnd = Color.FromArgb(234, 237, 241);
			this.panelStyle.FillGradientStart = Color.White;
			this.panelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.panelStyle.ForeColor = Color.FromArgb(64, 64, 64);
			this.panelStyle.Location = new System.Drawing.Point(590, 0);
			this.panelStyle.Margin = new System.Windows.Forms.Padding(0);
			this.panelStyle.MaximumSize = new System.Drawing.Size(2333, 85);
			this.panelStyle.MinimumSize = new System.Drawing.Size(29, 15);
			this.panelStyle.Name = "panelStyle";
			this.panelStyle.Padding = new System.Windows.Forms.Padding(3, 3, 3, 16);
			this.panelStyle.ShowCaption = true;
			this.panelStyle.ShowOptionButton = true;
			this.panelStyle.Size = new System.Drawing.Size(271, 71);
			this.panelStyle.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Vista;
			this.panelStyle.TabIndex = 4;
            this.panelStyle.Text = "$1381 Style";
			this.panelStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panelStyle.TextShadow = false;
            this.superTooltips.SetToolTip(this.panelStyle, "$1340 Style");
			this.superTooltips.SetToolTipImage(this.panelStyle, null);
			this.panelStyle.OptionsClicked += new System.EventHandler(this.cmdGeometryProperties_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.LightGray;
			this.pictureBox1.Location = new System.Drawing.Point(214, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(2, 53);
			this.pictureBox1.TabIndex = 21;
			this.pictureBox1.TabStop = false;
			this.superTooltips.SetToolTipImage(this.pictureBox1, null);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label3.Location = new System.Drawing.Point(236, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 14);
			this.label3.TabIndex = 8;
            this.label3.Text = "$1383 Text";
            this.superTooltips.SetToolTip(this.label3, "$1354 Text Properties");
			this.superTooltips.SetToolTipImage(this.label3, null);
			// 
			// textSize
			// 
			this.textSize.BackColor = Color.Transparent;
			this.textSize.FontScale = 6;
			this.textSize.Glyph = null;
			this.textSize.Location = new System.Drawing.Point(220, 37);
			this.textSize.MaximumSize = new System.Drawing.Size(200, 15);
			this.textSize.MinimumSize = new System.Drawing.Size(18, 15);
			this.textSize.Name = "textSize";
			this.textSize.Size = new System.Drawing.Size(46, 15);
			this.textSize.TabIndex = 10;
            this.superTooltips.SetToolTip(this.textSize, "$1353 Text Scale");
			this.superTooltips.SetToolTipImage(this.textSize, null);
			this.textSize.Changed += new System.EventHandler(this.textSize_Changed);
			// 
			// lineCapEnd
			// 
			this.lineCapEnd.BackColor = Color.Transparent;
			this.lineCapEnd.Glyph = null;
			this.lineCapEnd.LineCapStyle = System.Drawing.Drawing2D.LineCap.RoundAnchor;
			this.lineCapEnd.Location = new System.Drawing.Point(54, 38);
			this.lineCapEnd.MaximumSize = new System.Drawing.Size(200, 15);
			this.lineCapEnd.MinimumSize = new System.Drawing.Size(18, 15);
			this.lineCapEnd.Name = "lineCapEnd";
			this.lineCapEnd.PreviewStyle = SYTAREX.UI.Style.StyleLineEnd.LineCapModes.End;
			this.lineCapEnd.Size = new System.Drawing.Size(46, 15);
			this.lineCapEnd.TabIndex = 6;
            this.superTooltips.SetToolTip(this.lineCapEnd, "$1327 End Cap");
			this.superTooltips.SetToolTipImage(this.lineCapEnd, null);
			this.lineCapEnd.Changed += new System.EventHandler(this.lineCapEnd_Changed);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = Color.Transparent;
			this.pictureBox2.Image = global::MiraRa.Properties.Resources.StyleText;
			this.pictureBox2.Location = new System.Drawing.Point(220, 3);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(40, 16);
			this.pictureBox2.TabIndex = 19;
			this.pictureBox2.TabStop = false;
            this.superTooltips.SetToolTip(this.pictureBox2, "$1354 Text Properties");
			this.superTooltips.SetToolTipImage(this.pictureBox2, null);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label2.Location = new System.Drawing.Point(180, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 14);
			this.label2.TabIndex = 0;
            this.label2.Text = "$1384 Fill";
            this.superTooltips.SetToolTip(this.label2, "$1345 Fill Properties");
			this.superTooltips.SetToolTipImage(this.label2, null);
			// 
			// textColor
			// 
			this.textColor.Color = Color.Red;
			this.textColor.Glyph = null;
			this.textColor.Location = new System.Drawing.Point(220, 21);
			this.textColor.MaximumSize = new System.Drawing.Size(200, 15);
			this.textColor.MinimumSize = new System.Drawing.Size(18, 15);
			this.textColor.Name = "textColor";
			this.textColor.PreviewStyle = SYTAREX.UI.Style.StyleColor.ColorPreviewStyles.Normal;
			this.textColor.ShowAlpha = true;
			this.textColor.ShowNone = false;
			this.textColor.Size = new System.Drawing.Size(46, 15);
			this.textColor.TabIndex = 9;
            this.superTooltips.SetToolTip(this.textColor, "$1352 Text Color");
			this.superTooltips.SetToolTipImage(this.textColor, null);
			this.textColor.Changed += new System.EventHandler(this.textColor_Changed);
			// 
			// pictureBox4
			// 
			this.pictureBox4.BackColor = Color.LightGray;
			this.pictureBox4.Location = new System.Drawing.Point(156, 2);
			this.pictureBox4.MaximumSize = new System.Drawing.Size(2, 100);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(2, 53);
			this.pictureBox4.TabIndex = 16;
			this.pictureBox4.TabStop = false;
			this.superTooltips.SetToolTipImage(this.pictureBox4, null);
			// 
			// lineCapStart
			// 
			this.lineCapStart.BackColor = Color.Transparent;
			this.lineCapStart.Glyph = null;
			this.lineCapStart.LineCapStyle = System.Drawing.Drawing2D.LineCap.RoundAnchor;
			this.lineCapStart.Location = new System.Drawing.Point(4, 38);
			this.lineCapStart.MaximumSize = new System.Drawing.Size(200, 15);
			this.lineCapStart.MinimumSize = new System.Drawing.Size(18, 15);
			this.lineCapStart.Name = "lineCapStart";
			this.lineCapStart.PreviewStyle = SYTAREX.UI.Style.StyleLineEnd.LineCapModes.Start;
			this.lineCapStart.Size = new System.Drawing.Size(46, 15);
			this.lineCapStart.TabIndex = 5;
            this.superTooltips.SetToolTip(this.lineCapStart, "$1326 Start Cap");
			this.superTooltips.SetToolTipImage(this.lineCapStart, null);
			this.lineCapStart.Changed += new System.EventHandler(this.lineCapStart_Changed);
			// 
			// lineColor
			// 
			this.lineColor.Color = Color.Red;
			this.lineColor.Glyph = null;
			this.lineColor.Location = new System.Drawing.Point(104, 22);
			this.lineColor.MaximumSize = new System.Drawing.Size(200, 15);
			this.lineColor.MinimumSize = new System.Drawing.Size(18, 15);
			this.lineColor.Name = "lineColor";
			this.lineColor.PreviewStyle = SYTAREX.UI.Style.StyleColor.ColorPreviewStyles.Normal;
			this.lineColor.ShowAlpha = true;
			this.lineColor.ShowNone = true;
			this.lineColor.Size = new System.Drawing.Size(46, 15);
			this.lineColor.TabIndex = 4;
            this.superTooltips.SetToolTip(this.lineColor, "$1323 Line Color");
			this.superTooltips.SetToolTipImage(this.lineColor, null);
			this.lineColor.Changed += new System.EventHandler(this.lineColor_Changed);
			// 
			// lineWeight
			// 
			this.lineWeight.Glyph = null;
			this.lineWeight.LineWeight = 1F;
			this.lineWeight.Location = new System.Drawing.Point(4, 22);
			this.lineWeight.MaximumSize = new System.Drawing.Size(200, 15);
			this.lineWeight.MinimumSize = new System.Drawing.Size(18, 15);
			this.lineWeight.Name = "lineWeight";
			this.lineWeight.Size = new System.Drawing.Size(46, 15);
			this.lineWeight.TabIndex = 2;
            this.superTooltips.SetToolTip(this.lineWeight, "$1324 Line Weight");
			this.superTooltips.SetToolTipImage(this.lineWeight, null);
			this.lineWeight.Changed += new System.EventHandler(this.lineWeight_Changed);
			// 
			// lineStyle
			// 
			this.lineStyle.BackColor = Color.Transparent;
			this.lineStyle.Glyph = null;
			this.lineStyle.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.lineStyle.Location = new System.Drawing.Point(54, 22);
			this.lineStyle.MaximumSize = new System.Drawing.Size(200, 15);
			this.lineStyle.MinimumSize = new System.Drawing.Size(18, 15);
			this.lineStyle.Name = "lineStyle";
			this.lineStyle.Size = new System.Drawing.Size(46, 15);
			this.lineStyle.TabIndex = 3;
            this.superTooltips.SetToolTip(this.lineStyle, "$1325 Line Style");
			this.superTooltips.SetToolTipImage(this.lineStyle, null);
			this.lineStyle.Changed += new System.EventHandler(this.lineStyle_Changed);
			// 
			// fillColor
			// 
			this.fillColor.Color = Color.Red;
			this.fillColor.Glyph = null;
			this.fillColor.Location = new System.Drawing.Point(162, 22);
			this.fillColor.MaximumSize = new System.Drawing.Size(200, 15);
			this.fillColor.MinimumSize = new System.Drawing.Size(18, 15);
			this.fillColor.Name = "fillColor";
			this.fillColor.PreviewStyle = SYTAREX.UI.Style.StyleColor.ColorPreviewStyles.Normal;
			this.fillColor.ShowAlpha = true;
			this.fillColor.ShowNone = true;
			this.fillColor.Size = new System.Drawing.Size(46, 15);
			this.fillColor.TabIndex = 7;
            this.superTooltips.SetToolTip(this.fillColor, "$1328 Fill Color");
			this.superTooltips.SetToolTipImage(this.fillColor, null);
			this.fillColor.Changed += new System.EventHandler(this.fillColor_Changed);
			// 
			// pictureBox6
			// 
			this.pictureBox6.BackColor = Color.Transparent;
			this.pictureBox6.Image = global::MiraRa.Properties.Resources.StyleFill;
			this.pictureBox6.Location = new System.Drawing.Point(162, 4);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(40, 16);
			this.pictureBox6.TabIndex = 13;
			this.pictureBox6.TabStop = false;
            this.superTooltips.SetToolTip(this.pictureBox6, "$1345 Fill Properties");
			this.superTooltips.SetToolTipImage(this.pictureBox6, null);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.Location = new System.Drawing.Point(20, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 14);
			this.label1.TabIndex = 1;
            this.label1.Text = "$1382 Line";
            this.superTooltips.SetToolTip(this.label1, "$1344 Line Properties");
			this.superTooltips.SetToolTipImage(this.label1, null);
			// 
			// pictureBox5
			// 
			this.pictureBox5.BackColor = Color.Transparent;
			this.pictureBox5.Image = global::MiraRa.Properties.Resources.StyleLine;
			this.pictureBox5.Location = new System.Drawing.Point(4, 4);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(126, 16);
			this.pictureBox5.TabIndex = 8;
			this.pictureBox5.TabStop = false;
            this.superTooltips.SetToolTip(this.pictureBox5, "$1344 Line Properties");
			this.superTooltips.SetToolTipImage(this.pictureBox5, null);
			// 
			// panelGeometry
			// 
			this.panelGeometry.AllowRename = false;
			this.panelGeometry.BorderColor = Color.DimGray;
			this.panelGeometry.Controls.Add(this.pictureBox11);
			this.panelGeometry.Controls.Add(this.drawLine);
			this.panelGeometry.Controls.Add(this.drawPieceLine);
			this.panelGeometry.Controls.Add(this.drawPiecePolyline);
			this.panelGeometry.Controls.Add(this.drawPieceArc);
			this.panelGeometry.Controls.Add(this.drawPieceRectangle);
			this.panelGeometry.Controls.Add(this.drawCircleGeometry);
			this.panelGeometry.Controls.Add(this.drawPiecePolygon);
			this.panelGeometry.Controls.Add(this.drawPolyline);
			this.panelGeometry.Controls.Add(this.drawArc);
			this.panelGeometry.Controls.Add(this.drawPieceCircleGeometry);
			this.panelGeometry.Controls.Add(this.drawRectangle);
			this.panelGeometry.Controls.Add(this.drawText);
			this.panelGeometry.Controls.Add(this.drawPolygon);
			this.panelGeometry.Controls.Add(this.drawDimLinear);
			this.panelGeometry.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelGeometry.FillGradientEnd = Color.FromArgb(234, 237, 241);
			this.panelGeometry.FillGradientStart = Color.White;
			this.panelGeometry.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.panelGeometry.ForeColor = Color.FromArgb(64, 64, 64);
			this.panelGeometry.Location = new System.Drawing.Point(391, 0);
			this.panelGeometry.Margin = new System.Windows.Forms.Padding(0);
			this.panelGeometry.MaximumSize = new System.Drawing.Size(2333, 85);
			this.panelGeometry.MinimumSize = new System.Drawing.Size(29, 25);
			this.panelGeometry.Name = "panelGeometry";
			this.panelGeometry.Padding = new System.Windows.Forms.Padding(3, 3, 3, 16);
			this.panelGeometry.ShowCaption = true;
			this.panelGeometry.ShowOptionButton = false;
			this.panelGeometry.Size = new System.Drawing.Size(199, 71);
			this.panelGeometry.Style = SYTAREX.UI.Plastic.ToolGroup.ToolGroupStyles.Vista;
			this.panelGeometry.TabIndex = 3;
            this.panelGeometry.Text = "$1385 Add Geometry";
			this.panelGeometry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.panelGeometry.TextShadow = false;
			this.panelGeometry.Load += new System.EventHandler(this.panelPiece_Load);
            this.superTooltips.SetToolTip(this.panelGeometry, "$1342 Add Geometry");
			this.superTooltips.SetToolTipImage(this.panelGeometry, null);
			// 
			// pictureBox11
			// 
			this.pictureBox11.BackColor = Color.LightGray;
			this.pictureBox11.Location = new System.Drawing.Point(81, 2);
			this.pictureBox11.MaximumSize = new System.Drawing.Size(2, 100);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(2, 53);
			this.pictureBox11.TabIndex = 55;
			this.pictureBox11.TabStop = false;
			this.superTooltips.SetToolTipImage(this.pictureBox11, null);
			// 
			// drawLine
			// 
			this.drawLine.BackColor = Color.Transparent;
			this.drawLine.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Latent;
			this.drawLine.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Vista;
			this.drawLine.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.drawLine.Checked = false;
			this.drawLine.CustomDraw = null;
			this.drawLine.DialogResult = System.Windows.Forms.DialogResult.None;
			this.drawLine.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
			this.drawLine.DropDownControl = null;
			this.drawLine.DropDownMenu = null;
			this.drawLine.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.drawLine.Image = global::MiraRa.Properties.Resources.tbbToolDrawLine;
			this.drawLine.Location = new System.Drawing.Point(86, 5);
			this.drawLine.Margin = new System.Windows.Forms.Padding(0);
			this.drawLine.MaximumSize = new System.Drawing.Size(200, 22);
			this.drawLine.MinimumSize = new System.Drawing.Size(25, 22);
			this.drawLine.Name = "drawLine";
			this.drawLine.ShowArrow = false;
			this.drawLine.ShowDisabledBackground = true;
			this.drawLine.Size = new System.Drawing.Size(25, 22);
			this.drawLine.TabIndex = 3;
			this.drawLine.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.superTooltips.SetToolTip(this.drawLine, "$1307 Draw Annotation Line");
			this.superTooltips.SetToolTipImage(this.drawLine, null);
			this.drawLine.Click += new System.EventHandler(this.drawLine_Click);
			// 
			// drawPieceLine
			// 
			this.drawPieceLine.BackColor = Color.Transparent;
			this.drawPieceLine.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Latent;
			this.drawPieceLine.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Vista;
			this.drawPieceLine.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.drawPieceLine.Checked = false;
			this.drawPieceLine.CustomDraw = null;
			this.drawPieceLine.DialogResult = System.Windows.Forms.DialogResult.None;
			this.drawPieceLine.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
			this.drawPieceLine.DropDownControl = null;
			this.drawPieceLine.DropDownMenu = null;
			this.drawPieceLine.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.drawPieceLine.Image = global::MiraRa.Properties.Resources.redToolDrawLine;
			this.drawPieceLine.Location = new System.Drawing.Point(3, 5);
			this.drawPieceLine.Margin = new System.Windows.Forms.Padding(0);
			this.drawPieceLine.MaximumSize = new System.Drawing.Size(200, 22);
			this.drawPieceLine.MinimumSize = new System.Drawing.Size(25, 22);
			this.drawPieceLine.Name = "drawPieceLine";
			this.drawPieceLine.ShowArrow = false;
			this.drawPieceLine.ShowDisabledBackground = true;
			this.drawPieceLine.Size = new System.Drawing.Size(25, 22);
			this.drawPieceLine.TabIndex = 0;
			this.drawPieceLine.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.superTooltips.SetToolTip(this.drawPieceLine, "$1304 Draw piece line");
			this.superTooltips.SetToolTipImage(this.drawPieceLine, null);
			this.drawPieceLine.Click += new System.EventHandler(this.drawPieceLine_Click);
			// 
			// drawPiecePolyline
			// 
			this.drawPiecePolyline.BackColor = Color.Transparent;
			this.drawPiecePolyline.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Latent;
			this.drawPiecePolyline.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Vista;
			this.drawPiecePolyline.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.drawPiecePolyline.Checked = false;
			this.drawPiecePolyline.CustomDraw = null;
			this.drawPiecePolyline.DialogResult = System.Windows.Forms.DialogResult.None;
			this.drawPiecePolyline.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
			this.drawPiecePolyline.DropDownControl = null;
			this.drawPiecePolyline.DropDownMenu = null;
			this.drawPiecePolyline.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.drawPiecePolyline.Image = global::MiraRa.Properties.Resources.redToolDrawPolyline;
			this.drawPiecePolyline.Location = new System.Drawing.Point(28, 5);
			this.drawPiecePolyline.Margin = new System.Windows.Forms.Padding(0);
			this.drawPiecePolyline.MaximumSize = new System.Drawing.Size(200, 22);
			this.drawPiecePolyline.MinimumSize = new System.Drawing.Size(25, 22);
			this.drawPiecePolyline.Name = "drawPiecePolyline";
			this.drawPiecePolyline.ShowArrow = false;
			this.drawPiecePolyline.ShowDisabledBackground = true;
			this.drawPiecePolyline.Size = new System.Drawing.Size(25, 22);
			this.drawPiecePolyline.TabIndex = 1;
			this.drawPiecePolyline.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
		}
	}
}
