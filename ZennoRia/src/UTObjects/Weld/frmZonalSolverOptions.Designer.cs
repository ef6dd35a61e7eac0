namespace ZennoRia.UTObjects.Weld
{
    partial class frmZonalSolverOptions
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZonalSolverOptions));
            this.dockToolbar = new SYTAREX.UI.Plastic.Dock();
            this.optInstructions = new SYTAREX.UI.Plastic.DescriptionButton();
            this.optGeneral = new SYTAREX.UI.Plastic.DescriptionButton();
            this.dockBottom = new SYTAREX.UI.Plastic.Dock();
            this.cmdExport = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdImport = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdCancel = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdOK = new SYTAREX.UI.Plastic.ToolButton();
            this.toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.groupBox3 = new SYTAREX.UI.Graphite.GroupBox();
            this.valPresentationsVol = new SYTAREX.UI.Graphite.SpinMultiCombo();
            this.valPresentationsFill = new SYTAREX.UI.Graphite.SpinMultiCombo();
            this.groupBox2 = new SYTAREX.UI.Graphite.GroupBox();
            this.valVolDistAfterWeld = new SYTAREX.UI.Graphite.SpinSlider();
            this.valVolDistBeforeWeld = new SYTAREX.UI.Graphite.SpinSlider();
            this.valFusionDistAfterCenter = new SYTAREX.UI.Graphite.SpinSlider();
            this.valFusionDistBeforeWeld = new SYTAREX.UI.Graphite.SpinSlider();
            this.groupBox1 = new SYTAREX.UI.Graphite.GroupBox();
            this.valTargetThreshold = new SYTAREX.UI.Graphite.SpinSlider();
            this.valMaxSkips = new SYTAREX.UI.Graphite.SpinSlider();
            this.valAngleIncrement = new SYTAREX.UI.Graphite.SpinSlider();
            this.panelInstructions = new System.Windows.Forms.Panel();
            this.beamsToolStrip = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdAddInstruction = new System.Windows.Forms.ToolStripButton();
            this.cmdRemoveInstruction = new System.Windows.Forms.ToolStripButton();
            this.dgvInstructions = new SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered();
            this.clmZoneType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmZoneAngleStart = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmZoneAngleEnd = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmPerpendicular = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmAngleOptimal = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmAngleMin = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmAngleMax = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmAperture = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmPathType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmReceiveMode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmGain = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmGlobalGain = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmGateThreshold = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmReflectorSize = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.clmSizingCorrectionFactor = new SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn();
            this.bsInstructions = new System.Windows.Forms.BindingSource(this.components);
            this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.dockToolbar.SuspendLayout();
            this.dockBottom.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelInstructions.SuspendLayout();
            this.beamsToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsInstructions)).BeginInit();
            this.SuspendLayout();
            // 
            // dockToolbar
            // 
            this.dockToolbar.ColorFrom = System.Drawing.Color.WhiteSmoke;
            this.dockToolbar.ColorTo = System.Drawing.Color.Gainsboro;
            this.dockToolbar.Controls.Add(this.optInstructions);
            this.dockToolbar.Controls.Add(this.optGeneral);
            this.dockToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockToolbar.Location = new System.Drawing.Point(0, 0);
            this.dockToolbar.Name = "dockToolbar";
            this.dockToolbar.Plastic = false;
            this.dockToolbar.ShowSeperator = false;
            this.dockToolbar.Size = new System.Drawing.Size(1077, 68);
            this.dockToolbar.TabIndex = 1;
            this.toolTipProvider.SetToolTipImage(this.dockToolbar, null);
            // 
            // optInstructions
            // 
            this.optInstructions.BackColor = System.Drawing.Color.Transparent;
            this.optInstructions.Caption = "$1713 Instuctions";
            this.optInstructions.CaptionPadding = 4;
            this.optInstructions.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Bottom;
            this.optInstructions.Checked = false;
            this.optInstructions.Description = "";
            this.optInstructions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optInstructions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.optInstructions.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.Normal;
            this.optInstructions.Image = global::ZennoRia.Properties.Resources.PrefAdvanced;
            this.optInstructions.Location = new System.Drawing.Point(85, 3);
            this.optInstructions.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.optInstructions.MinimumSize = new System.Drawing.Size(24, 22);
            this.optInstructions.Name = "optInstructions";
            this.optInstructions.ShowBackground = false;
            this.optInstructions.Size = new System.Drawing.Size(79, 62);
            this.optInstructions.TabIndex = 1;
            this.toolTipProvider.SetToolTipImage(this.optInstructions, null);
            this.optInstructions.Click += new System.EventHandler(this.optInstructions_Click);
            // 
            // optGeneral
            // 
            this.optGeneral.BackColor = System.Drawing.Color.Transparent;
            this.optGeneral.Caption = "$1002 General";
            this.optGeneral.CaptionPadding = 4;
            this.optGeneral.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Bottom;
            this.optGeneral.Checked = false;
            this.optGeneral.Description = "";
            this.optGeneral.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optGeneral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.optGeneral.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.Normal;
            this.optGeneral.Image = global::ZennoRia.Properties.Resources.PrefGeneral;
            this.optGeneral.Location = new System.Drawing.Point(3, 3);
            this.optGeneral.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.optGeneral.MinimumSize = new System.Drawing.Size(24, 22);
            this.optGeneral.Name = "optGeneral";
            this.optGeneral.ShowBackground = false;
            this.optGeneral.Size = new System.Drawing.Size(79, 62);
            this.optGeneral.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.optGeneral, null);
            this.optGeneral.Click += new System.EventHandler(this.optGeneral_Click);
            // 
            // dockBottom
            // 
            this.dockBottom.ColorFrom = System.Drawing.Color.WhiteSmoke;
            this.dockBottom.ColorTo = System.Drawing.Color.LightGray;
            this.dockBottom.Controls.Add(this.cmdExport);
            this.dockBottom.Controls.Add(this.cmdImport);
            this.dockBottom.Controls.Add(this.cmdCancel);
            this.dockBottom.Controls.Add(this.cmdOK);
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 415);
            this.dockBottom.Name = "dockBottom";
            this.dockBottom.Plastic = false;
            this.dockBottom.ShowSeperator = false;
            this.dockBottom.Size = new System.Drawing.Size(1077, 30);
            this.dockBottom.TabIndex = 5;
            this.toolTipProvider.SetToolTipImage(this.dockBottom, null);
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdExport.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdExport.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
            this.cmdExport.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdExport.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdExport.Checked = false;
            this.cmdExport.CustomDraw = null;
            this.cmdExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdExport.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
            this.cmdExport.DropDownControl = null;
            this.cmdExport.DropDownMenu = null;
            this.cmdExport.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdExport.Image = global::ZennoRia.Properties.Resources.FileExport;
            this.cmdExport.Location = new System.Drawing.Point(152, 4);
            this.cmdExport.Margin = new System.Windows.Forms.Padding(2);
            this.cmdExport.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdExport.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.ShowArrow = false;
            this.cmdExport.ShowDisabledBackground = true;
            this.cmdExport.Size = new System.Drawing.Size(63, 22);
            this.cmdExport.TabIndex = 4;
            this.cmdExport.Text = "$1100 Export";
            this.cmdExport.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTipProvider.SetToolTipImage(this.cmdExport, null);
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdImport.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdImport.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
            this.cmdImport.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdImport.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdImport.Checked = false;
            this.cmdImport.CustomDraw = null;
            this.cmdImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdImport.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
            this.cmdImport.DropDownControl = null;
            this.cmdImport.DropDownMenu = null;
            this.cmdImport.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdImport.Image = global::ZennoRia.Properties.Resources.FileImport;
            this.cmdImport.Location = new System.Drawing.Point(85, 4);
            this.cmdImport.Margin = new System.Windows.Forms.Padding(2);
            this.cmdImport.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdImport.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.ShowArrow = false;
            this.cmdImport.ShowDisabledBackground = true;
            this.cmdImport.Size = new System.Drawing.Size(63, 22);
            this.cmdImport.TabIndex = 3;
            this.cmdImport.Text = "$1099 Import";
            this.cmdImport.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTipProvider.SetToolTipImage(this.cmdImport, null);
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdCancel.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
            this.cmdCancel.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdCancel.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdCancel.Checked = false;
            this.cmdCancel.CustomDraw = null;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
            this.cmdCancel.DropDownControl = null;
            this.cmdCancel.DropDownMenu = null;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdCancel.Image = global::ZennoRia.Properties.Resources.FileExit;
            this.cmdCancel.Location = new System.Drawing.Point(1009, 4);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdCancel.MinimumSize = new System.Drawing.Size(61, 22);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.ShowArrow = false;
            this.cmdCancel.ShowDisabledBackground = true;
            this.cmdCancel.Size = new System.Drawing.Size(61, 22);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "$1001 Cancel";
            this.cmdCancel.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTipProvider.SetToolTipImage(this.cmdCancel, null);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdOK.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Normal;
            this.cmdOK.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageAndText;
            this.cmdOK.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdOK.Checked = false;
            this.cmdOK.CustomDraw = null;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOK.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Normal;
            this.cmdOK.DropDownControl = null;
            this.cmdOK.DropDownMenu = null;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdOK.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.cmdOK.Location = new System.Drawing.Point(6, 4);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOK.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdOK.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.ShowArrow = false;
            this.cmdOK.ShowDisabledBackground = true;
            this.cmdOK.Size = new System.Drawing.Size(46, 22);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "$1000 OK";
            this.cmdOK.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTipProvider.SetToolTipImage(this.cmdOK, null);
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.groupBox3);
            this.panelGeneral.Controls.Add(this.groupBox2);
            this.panelGeneral.Controls.Add(this.groupBox1);
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Location = new System.Drawing.Point(0, 68);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(1077, 347);
            this.panelGeneral.TabIndex = 6;
            this.toolTipProvider.SetToolTipImage(this.panelGeneral, null);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.BarHeight = 20;
            this.groupBox3.Caption = "$2025 Presentations";
            this.groupBox3.ClientColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupBox3.Collapsed = false;
            this.groupBox3.Controls.Add(this.valPresentationsVol);
            this.groupBox3.Controls.Add(this.valPresentationsFill);
            this.groupBox3.DrawOptions = ((SYTAREX.UI.Graphite.GroupBox.DrawFlags)((SYTAREX.UI.Graphite.GroupBox.DrawFlags.Caption | SYTAREX.UI.Graphite.GroupBox.DrawFlags.Border)));
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox3.Glyph = null;
            this.groupBox3.Location = new System.Drawing.Point(0, 126);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
            this.groupBox3.Size = new System.Drawing.Size(522, 127);
            this.groupBox3.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Graphite;
            this.groupBox3.TabIndex = 4;
            this.toolTipProvider.SetToolTipImage(this.groupBox3, null);
            // 
            // valPresentationsVol
            // 
            this.valPresentationsVol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valPresentationsVol.DisplayMode = SYTAREX.UI.Graphite.SpinMultiCombo.SpinMultiComboDisplayModes.Normal;
            this.valPresentationsVol.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valPresentationsVol.Location = new System.Drawing.Point(5, 46);
            this.valPresentationsVol.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valPresentationsVol.MinimumSize = new System.Drawing.Size(100, 15);
            this.valPresentationsVol.Name = "valPresentationsVol";
            this.valPresentationsVol.Padding = new System.Windows.Forms.Padding(0, 0, 47, 0);
            this.valPresentationsVol.ShowUnits = true;
            this.valPresentationsVol.Size = new System.Drawing.Size(514, 15);
            this.valPresentationsVol.SpinWidth = 386;
            this.valPresentationsVol.TabIndex = 9;
            this.valPresentationsVol.Text = "$1938 Volumetrics";
            this.valPresentationsVol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipProvider.SetToolTipImage(this.valPresentationsVol, null);
            this.valPresentationsVol.UnitWidth = 24;
            this.valPresentationsVol.Value = "";
            this.valPresentationsVol.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("valPresentationsVol.Values")));
            this.valPresentationsVol.ValueTag = "";
            this.valPresentationsVol.ValueTags = ((System.Collections.Generic.List<object>)(resources.GetObject("valPresentationsVol.ValueTags")));
            this.valPresentationsVol.ValueTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // valPresentationsFill
            // 
            this.valPresentationsFill.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valPresentationsFill.DisplayMode = SYTAREX.UI.Graphite.SpinMultiCombo.SpinMultiComboDisplayModes.Normal;
            this.valPresentationsFill.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valPresentationsFill.Location = new System.Drawing.Point(5, 26);
            this.valPresentationsFill.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valPresentationsFill.MinimumSize = new System.Drawing.Size(100, 15);
            this.valPresentationsFill.Name = "valPresentationsFill";
            this.valPresentationsFill.Padding = new System.Windows.Forms.Padding(0, 0, 47, 0);
            this.valPresentationsFill.ShowUnits = true;
            this.valPresentationsFill.Size = new System.Drawing.Size(514, 15);
            this.valPresentationsFill.SpinWidth = 386;
            this.valPresentationsFill.TabIndex = 8;
            this.valPresentationsFill.Text = "$1935 Fill";
            this.valPresentationsFill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipProvider.SetToolTipImage(this.valPresentationsFill, null);
            this.valPresentationsFill.UnitWidth = 24;
            this.valPresentationsFill.Value = "";
            this.valPresentationsFill.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("valPresentationsFill.Values")));
            this.valPresentationsFill.ValueTag = "";
            this.valPresentationsFill.ValueTags = ((System.Collections.Generic.List<object>)(resources.GetObject("valPresentationsFill.ValueTags")));
            this.valPresentationsFill.ValueTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.BarHeight = 20;
            this.groupBox2.Caption = "$1766 Gating";
            this.groupBox2.ClientColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupBox2.Collapsed = false;
            this.groupBox2.Controls.Add(this.valVolDistAfterWeld);
            this.groupBox2.Controls.Add(this.valVolDistBeforeWeld);
            this.groupBox2.Controls.Add(this.valFusionDistAfterCenter);
            this.groupBox2.Controls.Add(this.valFusionDistBeforeWeld);
            this.groupBox2.DrawOptions = ((SYTAREX.UI.Graphite.GroupBox.DrawFlags)((SYTAREX.UI.Graphite.GroupBox.DrawFlags.Caption | SYTAREX.UI.Graphite.GroupBox.DrawFlags.Border)));
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox2.Glyph = null;
            this.groupBox2.Location = new System.Drawing.Point(527, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
            this.groupBox2.Size = new System.Drawing.Size(551, 347);
            this.groupBox2.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Graphite;
            this.groupBox2.TabIndex = 3;
            this.toolTipProvider.SetToolTipImage(this.groupBox2, null);
            // 
            // valVolDistAfterWeld
            // 
            this.valVolDistAfterWeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valVolDistAfterWeld.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valVolDistAfterWeld.CaptionWidth = 120;
            this.valVolDistAfterWeld.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valVolDistAfterWeld.FillVisible = true;
            this.valVolDistAfterWeld.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valVolDistAfterWeld.Format = "0.00";
            this.valVolDistAfterWeld.Glyph = null;
            this.valVolDistAfterWeld.HardMax = 100F;
            this.valVolDistAfterWeld.HardMin = 0F;
            this.valVolDistAfterWeld.HideDisabledText = false;
            this.valVolDistAfterWeld.Increment = 1F;
            this.valVolDistAfterWeld.Location = new System.Drawing.Point(5, 90);
            this.valVolDistAfterWeld.Max = 10F;
            this.valVolDistAfterWeld.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valVolDistAfterWeld.Min = 0F;
            this.valVolDistAfterWeld.MinimumSize = new System.Drawing.Size(80, 15);
            this.valVolDistAfterWeld.Name = "valVolDistAfterWeld";
            this.valVolDistAfterWeld.OverrideMax = true;
            this.valVolDistAfterWeld.ScaleValue = 0F;
            this.valVolDistAfterWeld.ShowDisabledValue = true;
            this.valVolDistAfterWeld.Size = new System.Drawing.Size(545, 15);
            this.valVolDistAfterWeld.TabIndex = 8;
            this.valVolDistAfterWeld.Text = "$1728 Vol. - After Weld";
            this.valVolDistAfterWeld.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valVolDistAfterWeld, "$1729 Vol. - After Weld");
            this.toolTipProvider.SetToolTipImage(this.valVolDistAfterWeld, null);
            this.valVolDistAfterWeld.UnitLabel = "mm";
            this.valVolDistAfterWeld.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valVolDistAfterWeld.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valVolDistAfterWeld.UnitWidth = 25;
            this.valVolDistAfterWeld.Value = 0F;
            this.valVolDistAfterWeld.ValueCM = 0F;
            this.valVolDistAfterWeld.ValueDM = 0F;
            this.valVolDistAfterWeld.ValueFT = 0F;
            this.valVolDistAfterWeld.ValueIN = 0F;
            this.valVolDistAfterWeld.ValueM = 0F;
            this.valVolDistAfterWeld.ValueMM = 0F;
            // 
            // valVolDistBeforeWeld
            // 
            this.valVolDistBeforeWeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valVolDistBeforeWeld.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valVolDistBeforeWeld.CaptionWidth = 120;
            this.valVolDistBeforeWeld.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valVolDistBeforeWeld.FillVisible = true;
            this.valVolDistBeforeWeld.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valVolDistBeforeWeld.Format = "0.00";
            this.valVolDistBeforeWeld.Glyph = null;
            this.valVolDistBeforeWeld.HardMax = 100F;
            this.valVolDistBeforeWeld.HardMin = 0F;
            this.valVolDistBeforeWeld.HideDisabledText = false;
            this.valVolDistBeforeWeld.Increment = 1F;
            this.valVolDistBeforeWeld.Location = new System.Drawing.Point(5, 69);
            this.valVolDistBeforeWeld.Max = 10F;
            this.valVolDistBeforeWeld.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valVolDistBeforeWeld.Min = 0F;
            this.valVolDistBeforeWeld.MinimumSize = new System.Drawing.Size(80, 15);
            this.valVolDistBeforeWeld.Name = "valVolDistBeforeWeld";
            this.valVolDistBeforeWeld.OverrideMax = true;
            this.valVolDistBeforeWeld.ScaleValue = 0F;
            this.valVolDistBeforeWeld.ShowDisabledValue = true;
            this.valVolDistBeforeWeld.Size = new System.Drawing.Size(545, 15);
            this.valVolDistBeforeWeld.TabIndex = 7;
            this.valVolDistBeforeWeld.Text = "$1726 Vol. - Before Weld";
            this.valVolDistBeforeWeld.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valVolDistBeforeWeld, "$1726 Vol. - Before Weld");
            this.toolTipProvider.SetToolTipImage(this.valVolDistBeforeWeld, null);
            this.valVolDistBeforeWeld.UnitLabel = "mm";
            this.valVolDistBeforeWeld.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valVolDistBeforeWeld.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valVolDistBeforeWeld.UnitWidth = 25;
            this.valVolDistBeforeWeld.Value = 0F;
            this.valVolDistBeforeWeld.ValueCM = 0F;
            this.valVolDistBeforeWeld.ValueDM = 0F;
            this.valVolDistBeforeWeld.ValueFT = 0F;
            this.valVolDistBeforeWeld.ValueIN = 0F;
            this.valVolDistBeforeWeld.ValueM = 0F;
            this.valVolDistBeforeWeld.ValueMM = 0F;
            // 
            // valFusionDistAfterCenter
            // 
            this.valFusionDistAfterCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valFusionDistAfterCenter.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valFusionDistAfterCenter.CaptionWidth = 120;
            this.valFusionDistAfterCenter.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valFusionDistAfterCenter.FillVisible = true;
            this.valFusionDistAfterCenter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valFusionDistAfterCenter.Format = "0.00";
            this.valFusionDistAfterCenter.Glyph = null;
            this.valFusionDistAfterCenter.HardMax = 100F;
            this.valFusionDistAfterCenter.HardMin = 0F;
            this.valFusionDistAfterCenter.HideDisabledText = false;
            this.valFusionDistAfterCenter.Increment = 1F;
            this.valFusionDistAfterCenter.Location = new System.Drawing.Point(5, 48);
            this.valFusionDistAfterCenter.Max = 10F;
            this.valFusionDistAfterCenter.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valFusionDistAfterCenter.Min = 0F;
            this.valFusionDistAfterCenter.MinimumSize = new System.Drawing.Size(80, 15);
            this.valFusionDistAfterCenter.Name = "valFusionDistAfterCenter";
            this.valFusionDistAfterCenter.OverrideMax = true;
            this.valFusionDistAfterCenter.ScaleValue = 0F;
            this.valFusionDistAfterCenter.ShowDisabledValue = true;
            this.valFusionDistAfterCenter.Size = new System.Drawing.Size(545, 15);
            this.valFusionDistAfterCenter.TabIndex = 6;
            this.valFusionDistAfterCenter.Text = "$1724 Fusion - After Center";
            this.valFusionDistAfterCenter.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valFusionDistAfterCenter, "$1725 Fusion - After Center");
            this.toolTipProvider.SetToolTipImage(this.valFusionDistAfterCenter, null);
            this.valFusionDistAfterCenter.UnitLabel = "mm";
            this.valFusionDistAfterCenter.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valFusionDistAfterCenter.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valFusionDistAfterCenter.UnitWidth = 25;
            this.valFusionDistAfterCenter.Value = 0F;
            this.valFusionDistAfterCenter.ValueCM = 0F;
            this.valFusionDistAfterCenter.ValueDM = 0F;
            this.valFusionDistAfterCenter.ValueFT = 0F;
            this.valFusionDistAfterCenter.ValueIN = 0F;
            this.valFusionDistAfterCenter.ValueM = 0F;
            this.valFusionDistAfterCenter.ValueMM = 0F;
            // 
            // valFusionDistBeforeWeld
            // 
            this.valFusionDistBeforeWeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valFusionDistBeforeWeld.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valFusionDistBeforeWeld.CaptionWidth = 120;
            this.valFusionDistBeforeWeld.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valFusionDistBeforeWeld.FillVisible = true;
            this.valFusionDistBeforeWeld.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valFusionDistBeforeWeld.Format = "0.00";
            this.valFusionDistBeforeWeld.Glyph = null;
            this.valFusionDistBeforeWeld.HardMax = 100F;
            this.valFusionDistBeforeWeld.HardMin = 0F;
            this.valFusionDistBeforeWeld.HideDisabledText = false;
            this.valFusionDistBeforeWeld.Increment = 1F;
            this.valFusionDistBeforeWeld.Location = new System.Drawing.Point(5, 27);
            this.valFusionDistBeforeWeld.Max = 10F;
            this.valFusionDistBeforeWeld.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valFusionDistBeforeWeld.Min = 0F;
            this.valFusionDistBeforeWeld.MinimumSize = new System.Drawing.Size(80, 15);
            this.valFusionDistBeforeWeld.Name = "valFusionDistBeforeWeld";
            this.valFusionDistBeforeWeld.OverrideMax = true;
            this.valFusionDistBeforeWeld.ScaleValue = 0F;
            this.valFusionDistBeforeWeld.ShowDisabledValue = true;
            this.valFusionDistBeforeWeld.Size = new System.Drawing.Size(545, 15);
            this.valFusionDistBeforeWeld.TabIndex = 5;
            this.valFusionDistBeforeWeld.Text = "$1722 Fusion - Before Weld";
            this.valFusionDistBeforeWeld.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valFusionDistBeforeWeld, "$1723 Fusion - Before Weld");
            this.toolTipProvider.SetToolTipImage(this.valFusionDistBeforeWeld, null);
            this.valFusionDistBeforeWeld.UnitLabel = "mm";
            this.valFusionDistBeforeWeld.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valFusionDistBeforeWeld.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valFusionDistBeforeWeld.UnitWidth = 25;
            this.valFusionDistBeforeWeld.Value = 0F;
            this.valFusionDistBeforeWeld.ValueCM = 0F;
            this.valFusionDistBeforeWeld.ValueDM = 0F;
            this.valFusionDistBeforeWeld.ValueFT = 0F;
            this.valFusionDistBeforeWeld.ValueIN = 0F;
            this.valFusionDistBeforeWeld.ValueM = 0F;
            this.valFusionDistBeforeWeld.ValueMM = 0F;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.BarHeight = 20;
            this.groupBox1.Caption = "$1002 General";
            this.groupBox1.ClientColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupBox1.Collapsed = false;
            this.groupBox1.Controls.Add(this.valTargetThreshold);
            this.groupBox1.Controls.Add(this.valMaxSkips);
            this.groupBox1.Controls.Add(this.valAngleIncrement);
            this.groupBox1.DrawOptions = ((SYTAREX.UI.Graphite.GroupBox.DrawFlags)((SYTAREX.UI.Graphite.GroupBox.DrawFlags.Caption | SYTAREX.UI.Graphite.GroupBox.DrawFlags.Border)));
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox1.Glyph = null;
            this.groupBox1.Location = new System.Drawing.Point(-1, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(522, 127);
            this.groupBox1.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Graphite;
            this.groupBox1.TabIndex = 2;
            this.toolTipProvider.SetToolTipImage(this.groupBox1, null);
            // 
            // valTargetThreshold
            // 
            this.valTargetThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valTargetThreshold.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valTargetThreshold.CaptionWidth = 100;
            this.valTargetThreshold.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valTargetThreshold.FillVisible = true;
            this.valTargetThreshold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valTargetThreshold.Format = "0.00";
            this.valTargetThreshold.Glyph = null;
            this.valTargetThreshold.HardMax = 10F;
            this.valTargetThreshold.HardMin = 0F;
            this.valTargetThreshold.HideDisabledText = false;
            this.valTargetThreshold.Increment = 1F;
            this.valTargetThreshold.Location = new System.Drawing.Point(5, 48);
            this.valTargetThreshold.Max = 1F;
            this.valTargetThreshold.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valTargetThreshold.Min = 0F;
            this.valTargetThreshold.MinimumSize = new System.Drawing.Size(80, 15);
            this.valTargetThreshold.Name = "valTargetThreshold";
            this.valTargetThreshold.OverrideMax = true;
            this.valTargetThreshold.ScaleValue = 0F;
            this.valTargetThreshold.ShowDisabledValue = true;
            this.valTargetThreshold.Size = new System.Drawing.Size(514, 15);
            this.valTargetThreshold.TabIndex = 7;
            this.valTargetThreshold.Text = "$1716 Target Threshold";
            this.valTargetThreshold.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valTargetThreshold, "$1717 Target Threshold");
            this.toolTipProvider.SetToolTipImage(this.valTargetThreshold, null);
            this.valTargetThreshold.UnitLabel = "mm";
            this.valTargetThreshold.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valTargetThreshold.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valTargetThreshold.UnitWidth = 25;
            this.valTargetThreshold.Value = 0F;
            this.valTargetThreshold.ValueCM = 0F;
            this.valTargetThreshold.ValueDM = 0F;
            this.valTargetThreshold.ValueFT = 0F;
            this.valTargetThreshold.ValueIN = 0F;
            this.valTargetThreshold.ValueM = 0F;
            this.valTargetThreshold.ValueMM = 0F;
            // 
            // valMaxSkips
            // 
            this.valMaxSkips.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valMaxSkips.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valMaxSkips.CaptionWidth = 100;
            this.valMaxSkips.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valMaxSkips.FillVisible = true;
            this.valMaxSkips.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valMaxSkips.Format = "0";
            this.valMaxSkips.Glyph = null;
            this.valMaxSkips.HardMax = 100F;
            this.valMaxSkips.HardMin = 1F;
            this.valMaxSkips.HideDisabledText = false;
            this.valMaxSkips.Increment = 1F;
            this.valMaxSkips.Location = new System.Drawing.Point(5, 69);
            this.valMaxSkips.Max = 10F;
            this.valMaxSkips.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valMaxSkips.Min = 1F;
            this.valMaxSkips.MinimumSize = new System.Drawing.Size(80, 15);
            this.valMaxSkips.Name = "valMaxSkips";
            this.valMaxSkips.OverrideMax = true;
            this.valMaxSkips.ScaleValue = 1F;
            this.valMaxSkips.ShowDisabledValue = true;
            this.valMaxSkips.Size = new System.Drawing.Size(514, 15);
            this.valMaxSkips.TabIndex = 5;
            this.valMaxSkips.Text = "$1720 Max Skips";
            this.valMaxSkips.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valMaxSkips, "$1721 Max Skips");
            this.toolTipProvider.SetToolTipImage(this.valMaxSkips, null);
            this.valMaxSkips.UnitLabel = "";
            this.valMaxSkips.UnitMode = SYTAREX.UI.UnitModes.None;
            this.valMaxSkips.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valMaxSkips.UnitWidth = 25;
            this.valMaxSkips.Value = 1F;
            this.valMaxSkips.ValueCM = 0.1F;
            this.valMaxSkips.ValueDM = 0.01F;
            this.valMaxSkips.ValueFT = 0.00328084F;
            this.valMaxSkips.ValueIN = 0.0393701F;
            this.valMaxSkips.ValueM = 0.001F;
            this.valMaxSkips.ValueMM = 1F;
            // 
            // valAngleIncrement
            // 
            this.valAngleIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valAngleIncrement.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valAngleIncrement.CaptionWidth = 100;
            this.valAngleIncrement.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
            this.valAngleIncrement.FillVisible = true;
            this.valAngleIncrement.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngleIncrement.Format = "0.00";
            this.valAngleIncrement.Glyph = null;
            this.valAngleIncrement.HardMax = 10F;
            this.valAngleIncrement.HardMin = 0F;
            this.valAngleIncrement.HideDisabledText = false;
            this.valAngleIncrement.Increment = 1F;
            this.valAngleIncrement.Location = new System.Drawing.Point(5, 27);
            this.valAngleIncrement.Max = 1F;
            this.valAngleIncrement.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valAngleIncrement.Min = 0F;
            this.valAngleIncrement.MinimumSize = new System.Drawing.Size(80, 15);
            this.valAngleIncrement.Name = "valAngleIncrement";
            this.valAngleIncrement.OverrideMax = true;
            this.valAngleIncrement.ScaleValue = 0F;
            this.valAngleIncrement.ShowDisabledValue = true;
            this.valAngleIncrement.Size = new System.Drawing.Size(514, 15);
            this.valAngleIncrement.TabIndex = 4;
            this.valAngleIncrement.Text = "$1714 Angle Increment";
            this.valAngleIncrement.TicSpace = 0F;
            this.toolTipProvider.SetToolTip(this.valAngleIncrement, "$1715 Angle Increment");
            this.toolTipProvider.SetToolTipImage(this.valAngleIncrement, null);
            this.valAngleIncrement.UnitLabel = "mm";
            this.valAngleIncrement.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valAngleIncrement.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valAngleIncrement.UnitWidth = 25;
            this.valAngleIncrement.Value = 0F;
            this.valAngleIncrement.ValueCM = 0F;
            this.valAngleIncrement.ValueDM = 0F;
            this.valAngleIncrement.ValueFT = 0F;
            this.valAngleIncrement.ValueIN = 0F;
            this.valAngleIncrement.ValueM = 0F;
            this.valAngleIncrement.ValueMM = 0F;
            // 
            // panelInstructions
            // 
            this.panelInstructions.Controls.Add(this.beamsToolStrip);
            this.panelInstructions.Controls.Add(this.dgvInstructions);
            this.panelInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInstructions.Location = new System.Drawing.Point(0, 68);
            this.panelInstructions.Name = "panelInstructions";
            this.panelInstructions.Size = new System.Drawing.Size(1077, 347);
            this.panelInstructions.TabIndex = 7;
            this.toolTipProvider.SetToolTipImage(this.panelInstructions, null);
            // 
            // beamsToolStrip
            // 
            this.beamsToolStrip.AutoSize = false;
            this.beamsToolStrip.ClickThrough = true;
            this.beamsToolStrip.Font = new System.Drawing.Font("Calibri", 10F);
            this.beamsToolStrip.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.beamsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.beamsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAddInstruction,
            this.cmdRemoveInstruction});
            this.beamsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.beamsToolStrip.Name = "beamsToolStrip";
            this.beamsToolStrip.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2007;
            this.beamsToolStrip.OverrideBackground = false;
            this.beamsToolStrip.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.beamsToolStrip.ShowButtonAlways = false;
            this.beamsToolStrip.ShowDropButtonAlways = false;
            this.beamsToolStrip.ShowItemToolTips = false;
            this.beamsToolStrip.Size = new System.Drawing.Size(1077, 28);
            this.beamsToolStrip.SuppressHighlighting = false;
            this.beamsToolStrip.TabIndex = 1;
            this.beamsToolStrip.Text = "toolStrip1";
            this.toolTipProvider.SetToolTipImage(this.beamsToolStrip, null);
            // 
            // cmdAddInstruction
            // 
            this.cmdAddInstruction.Image = global::ZennoRia.Properties.Resources.RecordAdd;
            this.cmdAddInstruction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAddInstruction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddInstruction.Name = "cmdAddInstruction";
            this.cmdAddInstruction.Size = new System.Drawing.Size(114, 20);
            this.cmdAddInstruction.Text = "Add Instruction";
            this.toolTipProvider.SetToolTipImage(this.cmdAddInstruction, null);
            this.cmdAddInstruction.Click += new System.EventHandler(this.cmdAddInstruction_Click);
            // 
            // cmdRemoveInstruction
            // 
            this.cmdRemoveInstruction.Image = global::ZennoRia.Properties.Resources.RecordDelete;
            this.cmdRemoveInstruction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdRemoveInstruction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRemoveInstruction.Name = "cmdRemoveInstruction";
            this.cmdRemoveInstruction.Size = new System.Drawing.Size(138, 20);
            this.cmdRemoveInstruction.Text = "Remove Instruction";
            this.toolTipProvider.SetToolTipImage(this.cmdRemoveInstruction, null);
            this.cmdRemoveInstruction.Click += new System.EventHandler(this.cmdRemoveInstruction_Click);
            // 
            // dgvInstructions
            // 
            this.dgvInstructions.AllowUserToAddRows = false;
            this.dgvInstructions.AllowUserToDeleteRows = false;
            this.dgvInstructions.AllowUserToResizeRows = false;
            this.dgvInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInstructions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInstructions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmZoneType,
            this.clmZoneAngleStart,
            this.clmZoneAngleEnd,
            this.clmPerpendicular,
            this.clmAngleOptimal,
            this.clmAngleMin,
            this.clmAngleMax,
            this.clmAperture,
            this.clmPathType,
            this.clmReceiveMode,
            this.clmGain,
            this.clmGlobalGain,
            this.clmGateThreshold,
            this.clmReflectorSize,
            this.clmSizingCorrectionFactor});
            this.dgvInstructions.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvInstructions.Location = new System.Drawing.Point(0, 27);
            this.dgvInstructions.MultiSelect = false;
            this.dgvInstructions.Name = "dgvInstructions";
            this.dgvInstructions.RowHeadersVisible = false;
            this.dgvInstructions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInstructions.Size = new System.Drawing.Size(1077, 320);
            this.dgvInstructions.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.dgvInstructions, null);
            this.dgvInstructions.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInstructions_CellValueChanged);
            this.dgvInstructions.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvInstructions_RowsAdded);
            // 
            // clmZoneType
            // 
            this.clmZoneType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmZoneType.DataPropertyName = "ZoneTypeString";
            this.clmZoneType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmZoneType.HeaderText = "$1730 Zone Type";
            this.clmZoneType.Name = "clmZoneType";
            this.clmZoneType.ToolTipText = "$1731 Zone Type";
            this.clmZoneType.Width = 67;
            // 
            // clmZoneAngleStart
            // 
            this.clmZoneAngleStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmZoneAngleStart.DataPropertyName = "ZoneAngleRangeStart";
            this.clmZoneAngleStart.HeaderText = "$1732 Zone Angle From";
            this.clmZoneAngleStart.Name = "clmZoneAngleStart";
            this.clmZoneAngleStart.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmZoneAngleStart.ToolTipText = "$1733 Zone Angle From";
            this.clmZoneAngleStart.Width = 94;
            // 
            // clmZoneAngleEnd
            // 
            this.clmZoneAngleEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmZoneAngleEnd.DataPropertyName = "ZoneAngleRangeEnd";
            this.clmZoneAngleEnd.DividerWidth = 2;
            this.clmZoneAngleEnd.HeaderText = "$1734 Zone Angle To";
            this.clmZoneAngleEnd.Name = "clmZoneAngleEnd";
            this.clmZoneAngleEnd.ToolTipText = "$1735 Zone Angle To";
            this.clmZoneAngleEnd.Width = 96;
            // 
            // clmPerpendicular
            // 
            this.clmPerpendicular.DataPropertyName = "BeamPerpendicular";
            this.clmPerpendicular.HeaderText = "$1736 Perpendicular";
            this.clmPerpendicular.Name = "clmPerpendicular";
            this.clmPerpendicular.ToolTipText = "$1737 Perpendicular";
            // 
            // clmAngleOptimal
            // 
            this.clmAngleOptimal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAngleOptimal.DataPropertyName = "BeamAngleOptimal";
            this.clmAngleOptimal.HeaderText = "$1738 Angle Optimal";
            this.clmAngleOptimal.Name = "clmAngleOptimal";
            this.clmAngleOptimal.ToolTipText = "$1739 Angle Optimal";
            // 
            // clmAngleMin
            // 
            this.clmAngleMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAngleMin.DataPropertyName = "BeamAngleMin";
            this.clmAngleMin.HeaderText = "$1740 Angle Min";
            this.clmAngleMin.Name = "clmAngleMin";
            this.clmAngleMin.ToolTipText = "$1741 Angle Optimal";
            this.clmAngleMin.Width = 68;
            // 
            // clmAngleMax
            // 
            this.clmAngleMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAngleMax.DataPropertyName = "BeamAngleMax";
            this.clmAngleMax.HeaderText = "$1742 Angle Max";
            this.clmAngleMax.Name = "clmAngleMax";
            this.clmAngleMax.ToolTipText = "$1743 Angle Max";
            this.clmAngleMax.Width = 68;
            // 
            // clmAperture
            // 
            this.clmAperture.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAperture.DataPropertyName = "BeamAperture";
            this.clmAperture.HeaderText = "$1744 Aperture";
            this.clmAperture.Name = "clmAperture";
            this.clmAperture.ToolTipText = "$1745 Aperture";
            this.clmAperture.Width = 77;
            // 
            // clmPathType
            // 
            this.clmPathType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmPathType.DataPropertyName = "PathTypeString";
            this.clmPathType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmPathType.HeaderText = "$1746 Path Type";
            this.clmPathType.Name = "clmPathType";
            this.clmPathType.ToolTipText = "$1747 Path Type";
            this.clmPathType.Width = 64;
            // 
            // clmReceiveMode
            // 
            this.clmReceiveMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmReceiveMode.DataPropertyName = "ReceiveModeString";
            this.clmReceiveMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmReceiveMode.HeaderText = "$1748 Receive Mode";
            this.clmReceiveMode.Name = "clmReceiveMode";
            this.clmReceiveMode.ToolTipText = "$1749 Receive Mode";
            this.clmReceiveMode.Width = 104;
            // 
            // clmGain
            // 
            this.clmGain.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmGain.DataPropertyName = "Gain";
            this.clmGain.HeaderText = "$1751 Gain";
            this.clmGain.Name = "clmGain";
            this.clmGain.ToolTipText = "$1751 Gain";
            this.clmGain.Width = 61;
            // 
            // clmGlobalGain
            // 
            this.clmGlobalGain.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmGlobalGain.DataPropertyName = "GlobalGain";
            this.clmGlobalGain.HeaderText = "$1752 Global Gain";
            this.clmGlobalGain.Name = "clmGlobalGain";
            this.clmGlobalGain.ToolTipText = "$1752 Global Gain";
            this.clmGlobalGain.Width = 71;
            // 
            // clmGateThreshold
            // 
            this.clmGateThreshold.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmGateThreshold.DataPropertyName = "GateThreshold";
            this.clmGateThreshold.HeaderText = "$1753 Gate Threshold";
            this.clmGateThreshold.Name = "clmGateThreshold";
            this.clmGateThreshold.ToolTipText = "$1753 Gate Threshold";
            this.clmGateThreshold.Width = 107;
            // 
            // clmReflectorSize
            // 
            this.clmReflectorSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmReflectorSize.DataPropertyName = "ReflectorSize";
            this.clmReflectorSize.HeaderText = "$1756 Reflector Size";
            this.clmReflectorSize.Name = "clmReflectorSize";
            this.clmReflectorSize.ToolTipText = "$1756 Reflector Size";
            this.clmReflectorSize.Width = 83;
            // 
            // clmSizingCorrectionFactor
            // 
            this.clmSizingCorrectionFactor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmSizingCorrectionFactor.DataPropertyName = "SizingCorrectionFactor";
            this.clmSizingCorrectionFactor.HeaderText = "$1757 Sizing Factor";
            this.clmSizingCorrectionFactor.Name = "clmSizingCorrectionFactor";
            this.clmSizingCorrectionFactor.ToolTipText = "$1757 Sizing Factor";
            this.clmSizingCorrectionFactor.Width = 96;
            // 
            // dlgFileSave
            // 
            this.dlgFileSave.DefaultExt = "ebsi";
            this.dlgFileSave.Filter = "Zentrix Beam Solver Instructions file (*.ebsi)|*.ebsi";
            // 
            // dlgFileOpen
            // 
            this.dlgFileOpen.DefaultExt = "ebsi";
            this.dlgFileOpen.Filter = "Zentrix Beam Solver Instructions file (*.ebsi)|*.ebsi";
            // 
            // frmZonalSolverOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1077, 445);
            this.Controls.Add(this.panelGeneral);
            this.Controls.Add(this.panelInstructions);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockToolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmZonalSolverOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$2118 Zonal Solver Options";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.dockToolbar.ResumeLayout(false);
            this.dockBottom.ResumeLayout(false);
            this.panelGeneral.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelInstructions.ResumeLayout(false);
            this.beamsToolStrip.ResumeLayout(false);
            this.beamsToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsInstructions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SYTAREX.UI.Plastic.Dock dockToolbar;
        private SYTAREX.UI.Plastic.DescriptionButton optInstructions;
        private SYTAREX.UI.Plastic.DescriptionButton optGeneral;
        private SYTAREX.UI.Plastic.Dock dockBottom;
        private SYTAREX.UI.Plastic.ToolButton cmdCancel;
        private SYTAREX.UI.Plastic.ToolButton cmdOK;
        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.Panel panelInstructions;
        private SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered dgvInstructions;
        private System.Windows.Forms.BindingSource bsInstructions;
        private SYTAREX.UI.Graphite.GroupBox groupBox1;
        private SYTAREX.UI.Graphite.SpinSlider valAngleIncrement;
        private SYTAREX.UI.Graphite.GroupBox groupBox2;
        private SYTAREX.UI.Graphite.SpinSlider valTargetThreshold;
        private SYTAREX.UI.Graphite.SpinSlider valMaxSkips;
        private SYTAREX.UI.Graphite.SpinSlider valVolDistAfterWeld;
        private SYTAREX.UI.Graphite.SpinSlider valVolDistBeforeWeld;
        private SYTAREX.UI.Graphite.SpinSlider valFusionDistAfterCenter;
        private SYTAREX.UI.Graphite.SpinSlider valFusionDistBeforeWeld;
        private SYTAREX.UI.Plastic.ToolButton cmdImport;
        private SYTAREX.UI.Plastic.ToolButton cmdExport;
        private System.Windows.Forms.SaveFileDialog dlgFileSave;
        private System.Windows.Forms.OpenFileDialog dlgFileOpen;
        private SYTAREX.UI.Plastic.PlasticToolStrip beamsToolStrip;
        private System.Windows.Forms.ToolStripButton cmdAddInstruction;
        private System.Windows.Forms.ToolStripButton cmdRemoveInstruction;
        private SYTAREX.UI.Graphite.GroupBox groupBox3;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmZoneType;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmZoneAngleStart;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmZoneAngleEnd;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmPerpendicular;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmAngleOptimal;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmAngleMin;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmAngleMax;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmAperture;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmPathType;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmReceiveMode;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmGain;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmGlobalGain;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmGateThreshold;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmReflectorSize;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmSizingCorrectionFactor;
        private SYTAREX.UI.Graphite.SpinMultiCombo valPresentationsVol;
        private SYTAREX.UI.Graphite.SpinMultiCombo valPresentationsFill;
    }
}
