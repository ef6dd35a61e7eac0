namespace ZennoRia.AScan
{
	partial class frmAScan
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAScan));
			this.split = new System.Windows.Forms.SplitContainer();
			this.groupBox1 = new SYTAREX.UI.Graphite.GroupBox();
			this.plasticToolStrip1 = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdSimulationParameters = new System.Windows.Forms.ToolStripButton();
			this.lblSimulationParameters = new System.Windows.Forms.ToolStripLabel();
			this.chkShowSpread = new SYTAREX.UI.Graphite.SpinCheckbox();
			this.spinSpreadWidth = new SYTAREX.UI.Graphite.SpinSlider();
			this.chkShapeReflections = new SYTAREX.UI.Graphite.SpinCheckbox();
			this.spinSpreadDensity = new SYTAREX.UI.Graphite.SpinSlider();
			this.spinMaterialAttenuationPercent = new SYTAREX.UI.Graphite.SpinSlider();
			this.chkMaterialAttenuation = new SYTAREX.UI.Graphite.SpinCheckbox();
			this.valGrass = new SYTAREX.UI.Graphite.SpinSlider();
			this.groupPulse = new SYTAREX.UI.Graphite.GroupBox();
			this.plasticToolStrip2 = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdPulse = new System.Windows.Forms.ToolStripButton();
			this.lblPulser = new System.Windows.Forms.ToolStripLabel();
			this.spinNumberOfRings = new SYTAREX.UI.Graphite.SpinSlider();
			this.spinPulseWidth = new SYTAREX.UI.Graphite.SpinSlider();
			this.groupDisplay = new SYTAREX.UI.Graphite.GroupBox();
			this.cmdTimeAxis = new SYTAREX.UI.Plastic.ToolButton();
			this.mnuTimeAxis = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
			this.mnuTimeAxisTime = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTimeAxisDistance = new System.Windows.Forms.ToolStripMenuItem();
			this.cmdCompressionVelocity = new SYTAREX.UI.Plastic.ToolButton();
			this.cmdShearVelocity = new SYTAREX.UI.Plastic.ToolButton();
			this.lblXAxis = new System.Windows.Forms.Label();
			this.spinTimeBase = new SYTAREX.UI.Graphite.SpinSlider();
			this.plasticToolStrip3 = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdDisplay = new System.Windows.Forms.ToolStripButton();
			this.lblDisplay = new System.Windows.Forms.ToolStripLabel();
			this.spinZeroOffset = new SYTAREX.UI.Graphite.SpinSlider();
			this.cmdShowGrid = new SYTAREX.UI.Plastic.ToolButton();
			this.mnuShowGrid = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
			this.mnuShowGridX = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowGridY = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowGridBoth = new System.Windows.Forms.ToolStripMenuItem();
			this.lblShowGrid = new System.Windows.Forms.Label();
			this.cmdDisplayMode = new SYTAREX.UI.Plastic.ToolButton();
			this.mnuDisplayMode = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
			this.mnuDisplayModeShear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisplayModeCompession = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisplayModeCombined = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisplayModeInitialPulse = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisplayModeAttenuationCurve = new System.Windows.Forms.ToolStripMenuItem();
			this.spinGain = new SYTAREX.UI.Graphite.SpinSlider();
			this.label3 = new System.Windows.Forms.Label();
			this.spinRange = new SYTAREX.UI.Graphite.SpinSlider();
			this.chart = new ZennoRia.AScan.AScanChart();
			this.menuChart = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
			this.mnuChartFitSignal = new System.Windows.Forms.ToolStripMenuItem();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.mnuWaveType = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
			this.mnuWaveTypeSine = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWaveTypeSquare = new System.Windows.Forms.ToolStripMenuItem();
			this.tooltipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
			this.split.Panel1.SuspendLayout();
			this.split.Panel2.SuspendLayout();
			this.split.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.plasticToolStrip1.SuspendLayout();
			this.groupPulse.SuspendLayout();
			this.plasticToolStrip2.SuspendLayout();
			this.groupDisplay.SuspendLayout();
			this.mnuTimeAxis.SuspendLayout();
			this.plasticToolStrip3.SuspendLayout();
			this.mnuShowGrid.SuspendLayout();
			this.mnuDisplayMode.SuspendLayout();
			this.menuChart.SuspendLayout();
			this.mnuWaveType.SuspendLayout();
			this.SuspendLayout();
			// 
			// split
			// 
			this.split.BackColor = System.Drawing.Color.Silver;
			this.split.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.split.Location = new System.Drawing.Point(0, 0);
			this.split.Name = "split";
			// 
			// split.Panel1
			// 
			this.split.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.split.Panel1.Controls.Add(this.groupBox1);
			this.split.Panel1.Controls.Add(this.groupPulse);
			this.split.Panel1.Controls.Add(this.groupDisplay);
			this.tooltipProvider.SetToolTipImage(this.split.Panel1, null);
			// 
			// split.Panel2
			// 
			this.split.Panel2.Controls.Add(this.chart);
			this.tooltipProvider.SetToolTipImage(this.split.Panel2, null);
			this.split.Size = new System.Drawing.Size(773, 549);
			this.split.SplitterDistance = 289;
			this.split.TabIndex = 3;
			this.tooltipProvider.SetToolTipImage(this.split, null);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.BarHeight = 29;
			this.groupBox1.Caption = "";
			this.groupBox1.ClientColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Collapsed = false;
			this.groupBox1.Controls.Add(this.plasticToolStrip1);
			this.groupBox1.Controls.Add(this.chkShowSpread);
			this.groupBox1.Controls.Add(this.spinSpreadWidth);
			this.groupBox1.Controls.Add(this.chkShapeReflections);
			this.groupBox1.Controls.Add(this.spinSpreadDensity);
			this.groupBox1.Controls.Add(this.spinMaterialAttenuationPercent);
			this.groupBox1.Controls.Add(this.chkMaterialAttenuation);
			this.groupBox1.Controls.Add(this.valGrass);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.DrawOptions = ((SYTAREX.UI.Graphite.GroupBox.DrawFlags)((SYTAREX.UI.Graphite.GroupBox.DrawFlags.paintBackground | SYTAREX.UI.Graphite.GroupBox.DrawFlags.paintForeground)));
			this.groupBox1.Glyph = null;
			this.groupBox1.Location = new System.Drawing.Point(0, 277);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(289, 222);
			this.groupBox1.Style = ((SYTAREX.UI.Graphite.GroupBoxStyles)((SYTAREX.UI.Graphite.GroupBoxStyles.Gradient | SYTAREX.UI.Graphite.GroupBoxStyles.CanCollapse)));
			this.groupBox1.TabIndex = 4;
			this.tooltipProvider.SetToolTipImage(this.groupBox1, null);
			// 
			// plasticToolStrip1
			// 
			this.plasticToolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.plasticToolStrip1.AutoSize = false;
			this.plasticToolStrip1.ClickThrough = true;
			this.plasticToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.plasticToolStrip1.Font = new System.Drawing.Font("Calibri", 10F);
			this.plasticToolStrip1.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.plasticToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.plasticToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSimulationParameters,
            this.lblSimulationParameters});
			this.plasticToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.plasticToolStrip1.Name = "plasticToolStrip1";
			this.plasticToolStrip1.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.plasticToolStrip1.OverrideBackground = false;
			this.plasticToolStrip1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.plasticToolStrip1.ShowButtonAlways = false;
			this.plasticToolStrip1.ShowDropButtonAlways = false;
			this.plasticToolStrip1.Size = new System.Drawing.Size(290, 30);
			this.plasticToolStrip1.SuppressHighlighting = false;
			this.plasticToolStrip1.TabIndex = 11;
			this.plasticToolStrip1.Text = "plasticToolStrip1";
			this.tooltipProvider.SetToolTipImage(this.plasticToolStrip1, null);
			// 
			// cmdSimulationParameters
			// 
			this.cmdSimulationParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdSimulationParameters.Image = global::ZennoRia.Properties.Resources.GroupExpanded;
			this.cmdSimulationParameters.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdSimulationParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdSimulationParameters.Name = "cmdSimulationParameters";
			this.cmdSimulationParameters.Size = new System.Drawing.Size(23, 22);
			this.tooltipProvider.SetToolTipImage(this.cmdSimulationParameters, null);
			this.cmdSimulationParameters.Click += new System.EventHandler(this.cmdSimulationParameters_Click);
			// 
			// lblSimulationParameters
			// 
			this.lblSimulationParameters.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblSimulationParameters.Name = "lblSimulationParameters";
			this.lblSimulationParameters.Size = new System.Drawing.Size(174, 22);
			this.lblSimulationParameters.Text = "$1808 Simulation Parameters";
			this.tooltipProvider.SetToolTipImage(this.lblSimulationParameters, null);
			// 
			// chkShowSpread
			// 
			this.chkShowSpread.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.chkShowSpread.CaptionWidth = 90;
			this.chkShowSpread.Checked = false;
			this.chkShowSpread.FillVisible = true;
			this.chkShowSpread.Glyph = null;
			this.chkShowSpread.Location = new System.Drawing.Point(5, 84);
			this.chkShowSpread.MaximumSize = new System.Drawing.Size(99100, 15);
			this.chkShowSpread.MinimumSize = new System.Drawing.Size(80, 15);
			this.chkShowSpread.Name = "chkShowSpread";
			this.chkShowSpread.Size = new System.Drawing.Size(123, 15);
			this.chkShowSpread.TabIndex = 10;
			this.chkShowSpread.Text = "$1800 Show Spread";
			this.tooltipProvider.SetToolTip(this.chkShowSpread, "$1783");
			this.tooltipProvider.SetToolTipImage(this.chkShowSpread, (System.Drawing.Bitmap)resources.GetObject("chkShowSpread.ToolTipImage"));
			this.chkShowSpread.Changed += new System.EventHandler(this.chkShowSpread_CheckedChanged);
			// 
			// spinSpreadWidth
			// 
			this.spinSpreadWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinSpreadWidth.BackColor = System.Drawing.Color.Transparent;
			this.spinSpreadWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinSpreadWidth.CaptionWidth = 90;
			this.spinSpreadWidth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinSpreadWidth.FillVisible = true;
			this.spinSpreadWidth.Format = "0.0";
			this.spinSpreadWidth.Glyph = null;
			this.spinSpreadWidth.HardMax = 1E+07F;
			this.spinSpreadWidth.HardMin = -1E+07F;
			this.spinSpreadWidth.HideDisabledText = false;
			this.spinSpreadWidth.Increment = 0.1F;
			this.spinSpreadWidth.Location = new System.Drawing.Point(5, 63);
			this.spinSpreadWidth.Max = 10F;
			this.spinSpreadWidth.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinSpreadWidth.Min = 1F;
			this.spinSpreadWidth.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinSpreadWidth.Name = "spinSpreadWidth";
			this.spinSpreadWidth.OverrideMax = false;
			this.spinSpreadWidth.ScaleValue = 10F;
			this.spinSpreadWidth.Size = new System.Drawing.Size(280, 15);
			this.spinSpreadWidth.TabIndex = 8;
			this.spinSpreadWidth.Text = "$1798 Spread Width";
			this.spinSpreadWidth.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinSpreadWidth, "$1782");
			this.tooltipProvider.SetToolTipImage(this.spinSpreadWidth, (System.Drawing.Bitmap)resources.GetObject("spinSpreadWidth.ToolTipImage"));
			this.spinSpreadWidth.UnitLabel = "mm";
			this.spinSpreadWidth.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinSpreadWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinSpreadWidth.UnitWidth = 20;
			this.spinSpreadWidth.Value = 10F;
			this.spinSpreadWidth.Changed += new System.EventHandler(this.spinSpreadWidth_Changed);
			// 
			// chkShapeReflections
			// 
			this.chkShapeReflections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.chkShapeReflections.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.chkShapeReflections.CaptionWidth = 90;
			this.chkShapeReflections.Checked = false;
			this.chkShapeReflections.FillVisible = true;
			this.chkShapeReflections.Glyph = null;
			this.chkShapeReflections.Location = new System.Drawing.Point(5, 107);
			this.chkShapeReflections.MaximumSize = new System.Drawing.Size(99100, 15);
			this.chkShapeReflections.MinimumSize = new System.Drawing.Size(80, 15);
			this.chkShapeReflections.Name = "chkShapeReflections";
			this.chkShapeReflections.Size = new System.Drawing.Size(155, 15);
			this.chkShapeReflections.TabIndex = 7;
			this.chkShapeReflections.Text = "$1801 Shape spread";
			this.tooltipProvider.SetToolTip(this.chkShapeReflections, "$1784");
			this.tooltipProvider.SetToolTipImage(this.chkShapeReflections, null);
			this.chkShapeReflections.Changed += new System.EventHandler(this.chkShapeReflections_CheckedChanged);
			// 
			// spinSpreadDensity
			// 
			this.spinSpreadDensity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinSpreadDensity.BackColor = System.Drawing.Color.Transparent;
			this.spinSpreadDensity.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinSpreadDensity.CaptionWidth = 90;
			this.spinSpreadDensity.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinSpreadDensity.FillVisible = true;
			this.spinSpreadDensity.Format = "0";
			this.spinSpreadDensity.Glyph = null;
			this.spinSpreadDensity.HardMax = 1E+07F;
			this.spinSpreadDensity.HardMin = -1E+07F;
			this.spinSpreadDensity.HideDisabledText = false;
			this.spinSpreadDensity.Increment = 1F;
			this.spinSpreadDensity.Location = new System.Drawing.Point(5, 42);
			this.spinSpreadDensity.Max = 1000F;
			this.spinSpreadDensity.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinSpreadDensity.Min = 3F;
			this.spinSpreadDensity.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinSpreadDensity.Name = "spinSpreadDensity";
			this.spinSpreadDensity.OverrideMax = false;
			this.spinSpreadDensity.ScaleValue = 20F;
			this.spinSpreadDensity.Size = new System.Drawing.Size(280, 15);
			this.spinSpreadDensity.TabIndex = 6;
			this.spinSpreadDensity.Text = "$1796 Spread Density";
			this.spinSpreadDensity.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinSpreadDensity, "$1780");
			this.tooltipProvider.SetToolTipImage(this.spinSpreadDensity, (System.Drawing.Bitmap)resources.GetObject("spinSpreadDensity.ToolTipImage"));
			this.spinSpreadDensity.UnitLabel = "";
			this.spinSpreadDensity.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinSpreadDensity.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinSpreadDensity.UnitWidth = 20;
			this.spinSpreadDensity.Value = 20F;
			this.spinSpreadDensity.Changed += new System.EventHandler(this.spinSpreadDensity_Changed);
			// 
			// spinMaterialAttenuationPercent
			// 
			this.spinMaterialAttenuationPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinMaterialAttenuationPercent.BackColor = System.Drawing.Color.Transparent;
			this.spinMaterialAttenuationPercent.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinMaterialAttenuationPercent.CaptionWidth = 90;
			this.spinMaterialAttenuationPercent.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinMaterialAttenuationPercent.FillVisible = true;
			this.spinMaterialAttenuationPercent.Format = "0";
			this.spinMaterialAttenuationPercent.Glyph = null;
			this.spinMaterialAttenuationPercent.HardMax = 1E+07F;
			this.spinMaterialAttenuationPercent.HardMin = -1E+07F;
			this.spinMaterialAttenuationPercent.HideDisabledText = false;
			this.spinMaterialAttenuationPercent.Increment = 1F;
			this.spinMaterialAttenuationPercent.Location = new System.Drawing.Point(5, 153);
			this.spinMaterialAttenuationPercent.Max = 100F;
			this.spinMaterialAttenuationPercent.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinMaterialAttenuationPercent.Min = 1F;
			this.spinMaterialAttenuationPercent.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinMaterialAttenuationPercent.Name = "spinMaterialAttenuationPercent";
			this.spinMaterialAttenuationPercent.OverrideMax = false;
			this.spinMaterialAttenuationPercent.ScaleValue = 3F;
			this.spinMaterialAttenuationPercent.Size = new System.Drawing.Size(280, 15);
			this.spinMaterialAttenuationPercent.TabIndex = 5;
			this.spinMaterialAttenuationPercent.Text = "$1803 Percent";
			this.spinMaterialAttenuationPercent.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinMaterialAttenuationPercent, "$1786");
			this.tooltipProvider.SetToolTipImage(this.spinMaterialAttenuationPercent, (System.Drawing.Bitmap)resources.GetObject("spinMaterialAttenuationPercent.ToolTipImage"));
			this.spinMaterialAttenuationPercent.UnitLabel = "%";
			this.spinMaterialAttenuationPercent.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinMaterialAttenuationPercent.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinMaterialAttenuationPercent.UnitWidth = 20;
			this.spinMaterialAttenuationPercent.Value = 3F;
			this.spinMaterialAttenuationPercent.Changed += new System.EventHandler(this.spinMaterialAttenuationPercent_Changed);
			// 
			// chkMaterialAttenuation
			// 
			this.chkMaterialAttenuation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.chkMaterialAttenuation.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.chkMaterialAttenuation.CaptionWidth = 90;
			this.chkMaterialAttenuation.Checked = true;
			this.chkMaterialAttenuation.FillVisible = true;
			this.chkMaterialAttenuation.Glyph = null;
			this.chkMaterialAttenuation.Location = new System.Drawing.Point(5, 130);
			this.chkMaterialAttenuation.MaximumSize = new System.Drawing.Size(99100, 15);
			this.chkMaterialAttenuation.MinimumSize = new System.Drawing.Size(80, 15);
			this.chkMaterialAttenuation.Name = "chkMaterialAttenuation";
			this.chkMaterialAttenuation.Size = new System.Drawing.Size(182, 15);
			this.chkMaterialAttenuation.TabIndex = 4;
			this.chkMaterialAttenuation.Text = "$1802 Apply Material Attenuation";
			this.tooltipProvider.SetToolTip(this.chkMaterialAttenuation, "$1785");
			this.tooltipProvider.SetToolTipImage(this.chkMaterialAttenuation, (System.Drawing.Bitmap)resources.GetObject("chkMaterialAttenuation.ToolTipImage"));
			this.chkMaterialAttenuation.Changed += new System.EventHandler(this.chkMaterialAttenuation_CheckedChanged);
			// 
			// valGrass
			// 
			this.valGrass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.valGrass.BackColor = System.Drawing.Color.Transparent;
			this.valGrass.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valGrass.CaptionWidth = 90;
			this.valGrass.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.valGrass.FillVisible = true;
			this.valGrass.Format = "0";
			this.valGrass.Glyph = null;
			this.valGrass.HardMax = 1E+07F;
			this.valGrass.HardMin = -1E+07F;
			this.valGrass.HideDisabledText = false;
			this.valGrass.Increment = 1F;
			this.valGrass.Location = new System.Drawing.Point(5, 174);
			this.valGrass.Max = 10F;
			this.valGrass.MaximumSize = new System.Drawing.Size(99100, 15);
			this.valGrass.Min = 0F;
			this.valGrass.MinimumSize = new System.Drawing.Size(100, 15);
			this.valGrass.Name = "valGrass";
			this.valGrass.OverrideMax = true;
			this.valGrass.ScaleValue = 4F;
			this.valGrass.Size = new System.Drawing.Size(280, 15);
			this.valGrass.TabIndex = 0;
			this.valGrass.Text = "$1791 Noise";
			this.valGrass.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.valGrass, "$1774");
			this.tooltipProvider.SetToolTipImage(this.valGrass, (System.Drawing.Bitmap)resources.GetObject("valGrass.ToolTipImage"));
			this.valGrass.UnitLabel = "";
			this.valGrass.UnitMode = SYTAREX.UI.UnitModes.Position;
			this.valGrass.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.valGrass.UnitWidth = 20;
			this.valGrass.Value = 4F;
			this.valGrass.Changed += new System.EventHandler(this.valGrass_Changed);
			// 
			// groupPulse
			// 
			this.groupPulse.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupPulse.BarHeight = 29;
			this.groupPulse.Caption = "";
			this.groupPulse.ClientColor = System.Drawing.SystemColors.Control;
			this.groupPulse.Collapsed = false;
			this.groupPulse.Controls.Add(this.plasticToolStrip2);
			this.groupPulse.Controls.Add(this.spinNumberOfRings);
			this.groupPulse.Controls.Add(this.spinPulseWidth);
			this.groupPulse.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupPulse.DrawOptions = ((SYTAREX.UI.Graphite.GroupBox.DrawFlags)((SYTAREX.UI.Graphite.GroupBox.DrawFlags.paintBackground | SYTAREX.UI.Graphite.GroupBox.DrawFlags.paintForeground)));
			this.groupPulse.Glyph = null;
			this.groupPulse.Location = new System.Drawing.Point(0, 191);
			this.groupPulse.Name = "groupPulse";
			this.groupPulse.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.groupPulse.Size = new System.Drawing.Size(289, 86);
			this.groupPulse.Style = ((SYTAREX.UI.Graphite.GroupBoxStyles)((SYTAREX.UI.Graphite.GroupBoxStyles.Gradient | SYTAREX.UI.Graphite.GroupBoxStyles.CanCollapse)));
			this.groupPulse.TabIndex = 3;
			this.tooltipProvider.SetToolTipImage(this.groupPulse, null);
			// 
			// plasticToolStrip2
			// 
			this.plasticToolStrip2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.plasticToolStrip2.AutoSize = false;
			this.plasticToolStrip2.BackColor = System.Drawing.Color.Transparent;
			this.plasticToolStrip2.ClickThrough = true;
			this.plasticToolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.plasticToolStrip2.Font = new System.Drawing.Font("Calibri", 10F);
			this.plasticToolStrip2.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.plasticToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.plasticToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdPulse,
            this.lblPulser});
			this.plasticToolStrip2.Location = new System.Drawing.Point(0, 0);
			this.plasticToolStrip2.Name = "plasticToolStrip2";
			this.plasticToolStrip2.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.plasticToolStrip2.OverrideBackground = false;
			this.plasticToolStrip2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.plasticToolStrip2.ShowButtonAlways = false;
			this.plasticToolStrip2.ShowDropButtonAlways = false;
			this.plasticToolStrip2.Size = new System.Drawing.Size(289, 30);
			this.plasticToolStrip2.SuppressHighlighting = false;
			this.plasticToolStrip2.TabIndex = 2;
			this.plasticToolStrip2.Text = "plasticToolStrip2";
			this.tooltipProvider.SetToolTipImage(this.plasticToolStrip2, null);
			// 
			// cmdPulse
			// 
			this.cmdPulse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdPulse.Image = global::ZennoRia.Properties.Resources.GroupExpanded;
			this.cmdPulse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPulse.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPulse.Name = "cmdPulse";
			this.cmdPulse.Size = new System.Drawing.Size(23, 22);
			this.tooltipProvider.SetToolTipImage(this.cmdPulse, null);
			this.cmdPulse.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// lblPulser
			// 
			this.lblPulser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblPulser.Name = "lblPulser";
			this.lblPulser.Size = new System.Drawing.Size(80, 22);
			this.lblPulser.Text = "$1807 Pulser";
			this.tooltipProvider.SetToolTipImage(this.lblPulser, null);
			// 
			// spinNumberOfRings
			// 
			this.spinNumberOfRings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinNumberOfRings.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinNumberOfRings.CaptionWidth = 90;
			this.spinNumberOfRings.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinNumberOfRings.FillVisible = true;
			this.spinNumberOfRings.Format = "0";
			this.spinNumberOfRings.Glyph = null;
			this.spinNumberOfRings.HardMax = 1E+07F;
			this.spinNumberOfRings.HardMin = -1E+07F;
			this.spinNumberOfRings.HideDisabledText = false;
			this.spinNumberOfRings.Increment = 1F;
			this.spinNumberOfRings.Location = new System.Drawing.Point(5, 61);
			this.spinNumberOfRings.Max = 10F;
			this.spinNumberOfRings.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinNumberOfRings.Min = 1F;
			this.spinNumberOfRings.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinNumberOfRings.Name = "spinNumberOfRings";
			this.spinNumberOfRings.OverrideMax = false;
			this.spinNumberOfRings.ScaleValue = 3F;
			this.spinNumberOfRings.Size = new System.Drawing.Size(280, 15);
			this.spinNumberOfRings.TabIndex = 1;
			this.spinNumberOfRings.Text = "$1795 Rings";
			this.spinNumberOfRings.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinNumberOfRings, "$1779");
			this.tooltipProvider.SetToolTipImage(this.spinNumberOfRings, (System.Drawing.Bitmap)resources.GetObject("spinNumberOfRings.ToolTipImage"));
			this.spinNumberOfRings.UnitLabel = "";
			this.spinNumberOfRings.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinNumberOfRings.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinNumberOfRings.UnitWidth = 20;
			this.spinNumberOfRings.Value = 3F;
			this.spinNumberOfRings.Changed += new System.EventHandler(this.spinNumberOfRings_Changed);
			// 
			// spinPulseWidth
			// 
			this.spinPulseWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinPulseWidth.BackColor = System.Drawing.Color.Transparent;
			this.spinPulseWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinPulseWidth.CaptionWidth = 90;
			this.spinPulseWidth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinPulseWidth.FillVisible = true;
			this.spinPulseWidth.Format = "0";
			this.spinPulseWidth.Glyph = null;
			this.spinPulseWidth.HardMax = 500F;
			this.spinPulseWidth.HardMin = 2F;
			this.spinPulseWidth.HideDisabledText = false;
			this.spinPulseWidth.Increment = 1F;
			this.spinPulseWidth.Location = new System.Drawing.Point(5, 40);
			this.spinPulseWidth.Max = 500F;
			this.spinPulseWidth.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinPulseWidth.Min = 25F;
			this.spinPulseWidth.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinPulseWidth.Name = "spinPulseWidth";
			this.spinPulseWidth.OverrideMax = false;
			this.spinPulseWidth.ScaleValue = 100F;
			this.spinPulseWidth.Size = new System.Drawing.Size(280, 15);
			this.spinPulseWidth.TabIndex = 0;
			this.spinPulseWidth.Text = "$1794 Pulse Width";
			this.spinPulseWidth.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinPulseWidth, "$1778");
			this.tooltipProvider.SetToolTipImage(this.spinPulseWidth, (System.Drawing.Bitmap)resources.GetObject("spinPulseWidth.ToolTipImage"));
			this.spinPulseWidth.UnitLabel = "ns";
			this.spinPulseWidth.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinPulseWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinPulseWidth.UnitWidth = 20;
			this.spinPulseWidth.Value = 100F;
			this.spinPulseWidth.Changed += new System.EventHandler(this.spinPulseWidth_Changed);
			// 
			// groupDisplay
			// 
			this.groupDisplay.BackColor = System.Drawing.Color.Transparent;
			this.groupDisplay.BarHeight = 29;
			this.groupDisplay.Caption = "";
			this.groupDisplay.ClientColor = System.Drawing.SystemColors.Control;
			this.groupDisplay.Collapsed = false;
			this.groupDisplay.Controls.Add(this.cmdTimeAxis);
			this.groupDisplay.Controls.Add(this.cmdCompressionVelocity);
			this.groupDisplay.Controls.Add(this.cmdShearVelocity);
			this.groupDisplay.Controls.Add(this.lblXAxis);
			this.groupDisplay.Controls.Add(this.spinTimeBase);
			this.groupDisplay.Controls.Add(this.plasticToolStrip3);
			this.groupDisplay.Controls.Add(this.spinZeroOffset);
			this.groupDisplay.Controls.Add(this.cmdShowGrid);
			this.groupDisplay.Controls.Add(this.lblShowGrid);
			this.groupDisplay.Controls.Add(this.cmdDisplayMode);
			this.groupDisplay.Controls.Add(this.spinGain);
			this.groupDisplay.Controls.Add(this.label3);
			this.groupDisplay.Controls.Add(this.spinRange);
			this.groupDisplay.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupDisplay.DrawOptions = SYTAREX.UI.Graphite.GroupBox.DrawFlags.paintForeground;
			this.groupDisplay.Glyph = null;
			this.groupDisplay.Location = new System.Drawing.Point(0, 0);
			this.groupDisplay.Name = "groupDisplay";
			this.groupDisplay.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
			this.groupDisplay.Size = new System.Drawing.Size(289, 191);
			this.groupDisplay.Style = ((SYTAREX.UI.Graphite.GroupBoxStyles)((SYTAREX.UI.Graphite.GroupBoxStyles.Gradient | SYTAREX.UI.Graphite.GroupBoxStyles.CanCollapse)));
			this.groupDisplay.TabIndex = 2;
			this.tooltipProvider.SetToolTipImage(this.groupDisplay, null);
			// 
			// cmdTimeAxis
			// 
			this.cmdTimeAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdTimeAxis.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Standard;
			this.cmdTimeAxis.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Slider;
			this.cmdTimeAxis.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdTimeAxis.Checked = false;
			this.cmdTimeAxis.CustomDraw = null;
			this.cmdTimeAxis.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdTimeAxis.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowDropArrow;
			this.cmdTimeAxis.DropDownControl = null;
			this.cmdTimeAxis.DropDownMenu = this.mnuTimeAxis;
			this.cmdTimeAxis.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdTimeAxis.Image = global::ZennoRia.Properties.Resources.Time;
			this.cmdTimeAxis.Location = new System.Drawing.Point(97, 91);
			this.cmdTimeAxis.Margin = new System.Windows.Forms.Padding(2);
			this.cmdTimeAxis.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdTimeAxis.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdTimeAxis.Name = "cmdTimeAxis";
			this.cmdTimeAxis.ShowArrow = true;
			this.cmdTimeAxis.ShowDisabledBackground = true;
			this.cmdTimeAxis.Size = new System.Drawing.Size(128, 22);
			this.cmdTimeAxis.TabIndex = 18;
			this.cmdTimeAxis.Text = "$1833 Time";
			this.cmdTimeAxis.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			this.tooltipProvider.SetToolTip(this.cmdTimeAxis, "$1836");
			this.tooltipProvider.SetToolTipImage(this.cmdTimeAxis, null);
			// 
			// mnuTimeAxis
			// 
			this.mnuTimeAxis.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.mnuTimeAxis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTimeAxisTime,
            this.mnuTimeAxisDistance});
			this.mnuTimeAxis.Name = "mnuTimeAxis";
			this.mnuTimeAxis.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.mnuTimeAxis.Size = new System.Drawing.Size(166, 48);
			this.tooltipProvider.SetToolTipImage(this.mnuTimeAxis, null);
			// 
			// mnuTimeAxisTime
			// 
			this.mnuTimeAxisTime.Image = global::ZennoRia.Properties.Resources.Time;
			this.mnuTimeAxisTime.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuTimeAxisTime.Name = "mnuTimeAxisTime";
			this.mnuTimeAxisTime.Size = new System.Drawing.Size(165, 22);
			this.mnuTimeAxisTime.Text = "$1833 Time";
			this.tooltipProvider.SetToolTipImage(this.mnuTimeAxisTime, null);
			this.mnuTimeAxisTime.Click += new System.EventHandler(this.mnuTimeAxisTime_Click);
			// 
			// mnuTimeAxisDistance
			// 
			this.mnuTimeAxisDistance.Image = global::ZennoRia.Properties.Resources.Ruler;
			this.mnuTimeAxisDistance.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuTimeAxisDistance.Name = "mnuTimeAxisDistance";
			this.mnuTimeAxisDistance.Size = new System.Drawing.Size(165, 22);
			this.mnuTimeAxisDistance.Text = "$1834 Distance";
			this.tooltipProvider.SetToolTipImage(this.mnuTimeAxisDistance, null);
			this.mnuTimeAxisDistance.Click += new System.EventHandler(this.mnuTimeAxisDistance_Click);
			// 
			// cmdCompressionVelocity
			// 
			this.cmdCompressionVelocity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCompressionVelocity.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Standard;
			this.cmdCompressionVelocity.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.StickyLabel;
			this.cmdCompressionVelocity.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdCompressionVelocity.Checked = false;
			this.cmdCompressionVelocity.CustomDraw = null;
			this.cmdCompressionVelocity.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdCompressionVelocity.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowDropArrow;
			this.cmdCompressionVelocity.DropDownControl = null;
			this.cmdCompressionVelocity.DropDownMenu = null;
			this.cmdCompressionVelocity.Enabled = false;
			this.cmdCompressionVelocity.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdCompressionVelocity.Image = global::ZennoRia.Properties.Resources.AScanDisplayModeCompression;
			this.cmdCompressionVelocity.Location = new System.Drawing.Point(254, 39);
			this.cmdCompressionVelocity.Margin = new System.Windows.Forms.Padding(2);
			this.cmdCompressionVelocity.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdCompressionVelocity.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdCompressionVelocity.Name = "cmdCompressionVelocity";
			this.cmdCompressionVelocity.ShowArrow = false;
			this.cmdCompressionVelocity.ShowDisabledBackground = true;
			this.cmdCompressionVelocity.Size = new System.Drawing.Size(28, 22);
			this.cmdCompressionVelocity.TabIndex = 17;
			this.cmdCompressionVelocity.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			this.tooltipProvider.SetToolTip(this.cmdCompressionVelocity, "$1842");
			this.tooltipProvider.SetToolTipImage(this.cmdCompressionVelocity, null);
			this.cmdCompressionVelocity.Click += new System.EventHandler(this.cmdCompressionVelocity_Click);
			// 
			// cmdShearVelocity
			// 
			this.cmdShearVelocity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdShearVelocity.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Standard;
			this.cmdShearVelocity.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.StickyButton;
			this.cmdShearVelocity.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdShearVelocity.Checked = true;
			this.cmdShearVelocity.CustomDraw = null;
			this.cmdShearVelocity.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShearVelocity.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowDropArrow;
			this.cmdShearVelocity.DropDownControl = null;
			this.cmdShearVelocity.DropDownMenu = null;
			this.cmdShearVelocity.Enabled = false;
			this.cmdShearVelocity.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdShearVelocity.Image = global::ZennoRia.Properties.Resources.AScanDisplayModeShear;
			this.cmdShearVelocity.Location = new System.Drawing.Point(227, 39);
			this.cmdShearVelocity.Margin = new System.Windows.Forms.Padding(2);
			this.cmdShearVelocity.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShearVelocity.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdShearVelocity.Name = "cmdShearVelocity";
			this.cmdShearVelocity.ShowArrow = false;
			this.cmdShearVelocity.ShowDisabledBackground = true;
			this.cmdShearVelocity.Size = new System.Drawing.Size(28, 22);
			this.cmdShearVelocity.TabIndex = 16;
			this.cmdShearVelocity.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			this.tooltipProvider.SetToolTip(this.cmdShearVelocity, "$1841");
			this.tooltipProvider.SetToolTipImage(this.cmdShearVelocity, null);
			this.cmdShearVelocity.Click += new System.EventHandler(this.cmdShearVelocity_Click);
			// 
			// lblXAxis
			// 
			this.lblXAxis.AutoSize = true;
			this.lblXAxis.Location = new System.Drawing.Point(5, 95);
			this.lblXAxis.Name = "lblXAxis";
			this.lblXAxis.Size = new System.Drawing.Size(85, 13);
			this.lblXAxis.TabIndex = 12;
			this.lblXAxis.Text = "$1832 Time Axis";
			this.tooltipProvider.SetToolTip(this.lblXAxis, "$1836");
			this.tooltipProvider.SetToolTipImage(this.lblXAxis, null);
			// 
			// spinTimeBase
			// 
			this.spinTimeBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinTimeBase.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinTimeBase.CaptionWidth = 90;
			this.spinTimeBase.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinTimeBase.FillVisible = true;
			this.spinTimeBase.Format = "0";
			this.spinTimeBase.Glyph = null;
			this.spinTimeBase.HardMax = 1E+07F;
			this.spinTimeBase.HardMin = -1E+07F;
			this.spinTimeBase.HideDisabledText = false;
			this.spinTimeBase.Increment = 1F;
			this.spinTimeBase.Location = new System.Drawing.Point(5, 120);
			this.spinTimeBase.Max = 200F;
			this.spinTimeBase.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinTimeBase.Min = 1F;
			this.spinTimeBase.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinTimeBase.Name = "spinTimeBase";
			this.spinTimeBase.OverrideMax = true;
			this.spinTimeBase.ScaleValue = 100F;
			this.spinTimeBase.Size = new System.Drawing.Size(280, 15);
			this.spinTimeBase.TabIndex = 9;
			this.spinTimeBase.Text = "$1835 Time Base";
			this.spinTimeBase.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinTimeBase, "$1837");
			this.tooltipProvider.SetToolTipImage(this.spinTimeBase, null);
			this.spinTimeBase.UnitLabel = "µs";
			this.spinTimeBase.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinTimeBase.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinTimeBase.UnitWidth = 20;
			this.spinTimeBase.Value = 100F;
			this.spinTimeBase.Changed += new System.EventHandler(this.spinTimeBase_Changed);
			// 
			// plasticToolStrip3
			// 
			this.plasticToolStrip3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.plasticToolStrip3.AutoSize = false;
			this.plasticToolStrip3.ClickThrough = true;
			this.plasticToolStrip3.Dock = System.Windows.Forms.DockStyle.None;
			this.plasticToolStrip3.Font = new System.Drawing.Font("Calibri", 10F);
			this.plasticToolStrip3.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.plasticToolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.plasticToolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdDisplay,
            this.lblDisplay});
			this.plasticToolStrip3.Location = new System.Drawing.Point(0, 0);
			this.plasticToolStrip3.Name = "plasticToolStrip3";
			this.plasticToolStrip3.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.plasticToolStrip3.OverrideBackground = false;
			this.plasticToolStrip3.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.plasticToolStrip3.ShowButtonAlways = false;
			this.plasticToolStrip3.ShowDropButtonAlways = false;
			this.plasticToolStrip3.Size = new System.Drawing.Size(290, 30);
			this.plasticToolStrip3.SuppressHighlighting = false;
			this.plasticToolStrip3.TabIndex = 8;
			this.plasticToolStrip3.Text = "plasticToolStrip3";
			this.tooltipProvider.SetToolTipImage(this.plasticToolStrip3, null);
			// 
			// cmdDisplay
			// 
			this.cmdDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdDisplay.Image = global::ZennoRia.Properties.Resources.GroupExpanded;
			this.cmdDisplay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdDisplay.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdDisplay.Name = "cmdDisplay";
			this.cmdDisplay.Size = new System.Drawing.Size(23, 22);
			this.tooltipProvider.SetToolTipImage(this.cmdDisplay, null);
			this.cmdDisplay.Click += new System.EventHandler(this.cmdDisplay_Click);
			// 
			// lblDisplay
			// 
			this.lblDisplay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblDisplay.Name = "lblDisplay";
			this.lblDisplay.Size = new System.Drawing.Size(86, 22);
			this.lblDisplay.Text = "$1806 Display";
			this.tooltipProvider.SetToolTipImage(this.lblDisplay, null);
			// 
			// spinZeroOffset
			// 
			this.spinZeroOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinZeroOffset.BackColor = System.Drawing.Color.Transparent;
			this.spinZeroOffset.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinZeroOffset.CaptionWidth = 90;
			this.spinZeroOffset.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinZeroOffset.FillVisible = true;
			this.spinZeroOffset.Format = "0.0";
			this.spinZeroOffset.Glyph = null;
			this.spinZeroOffset.HardMax = 500F;
			this.spinZeroOffset.HardMin = 0F;
			this.spinZeroOffset.HideDisabledText = false;
			this.spinZeroOffset.Increment = 0.1F;
			this.spinZeroOffset.Location = new System.Drawing.Point(5, 166);
			this.spinZeroOffset.Max = 80F;
			this.spinZeroOffset.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinZeroOffset.Min = 0F;
			this.spinZeroOffset.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinZeroOffset.Name = "spinZeroOffset";
			this.spinZeroOffset.OverrideMax = false;
			this.spinZeroOffset.ScaleValue = 0F;
			this.spinZeroOffset.Size = new System.Drawing.Size(280, 15);
			this.spinZeroOffset.TabIndex = 7;
			this.spinZeroOffset.Text = "$1792 Zero Offset";
			this.spinZeroOffset.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinZeroOffset, "$1775");
			this.tooltipProvider.SetToolTipImage(this.spinZeroOffset, (System.Drawing.Bitmap)resources.GetObject("spinZeroOffset.ToolTipImage"));
			this.spinZeroOffset.UnitLabel = "µs";
			this.spinZeroOffset.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinZeroOffset.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinZeroOffset.UnitWidth = 20;
			this.spinZeroOffset.Value = 0F;
			this.spinZeroOffset.Changed += new System.EventHandler(this.spinSliderZeroOffset_Changed);
			// 
			// cmdShowGrid
			// 
			this.cmdShowGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdShowGrid.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Standard;
			this.cmdShowGrid.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Slider;
			this.cmdShowGrid.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdShowGrid.Checked = false;
			this.cmdShowGrid.CustomDraw = null;
			this.cmdShowGrid.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdShowGrid.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowDropArrow;
			this.cmdShowGrid.DropDownControl = null;
			this.cmdShowGrid.DropDownMenu = this.mnuShowGrid;
			this.cmdShowGrid.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdShowGrid.Image = global::ZennoRia.Properties.Resources.GridBoth;
			this.cmdShowGrid.Location = new System.Drawing.Point(97, 65);
			this.cmdShowGrid.Margin = new System.Windows.Forms.Padding(2);
			this.cmdShowGrid.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdShowGrid.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdShowGrid.Name = "cmdShowGrid";
			this.cmdShowGrid.ShowArrow = true;
			this.cmdShowGrid.ShowDisabledBackground = true;
			this.cmdShowGrid.Size = new System.Drawing.Size(128, 22);
			this.cmdShowGrid.TabIndex = 6;
			this.cmdShowGrid.Text = "Both Axis";
			this.cmdShowGrid.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			this.tooltipProvider.SetToolTip(this.cmdShowGrid, "$1777");
			this.tooltipProvider.SetToolTipImage(this.cmdShowGrid, null);
			// 
			// mnuShowGrid
			// 
			this.mnuShowGrid.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.mnuShowGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowGridX,
            this.mnuShowGridY,
            this.mnuShowGridBoth});
			this.mnuShowGrid.Name = "mnuShowGrid";
			this.mnuShowGrid.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.mnuShowGrid.Size = new System.Drawing.Size(132, 70);
			this.tooltipProvider.SetToolTipImage(this.mnuShowGrid, null);
			// 
			// mnuShowGridX
			// 
			this.mnuShowGridX.Image = ((System.Drawing.Image)(resources.GetObject("mnuShowGridX.Image")));
			this.mnuShowGridX.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuShowGridX.Name = "mnuShowGridX";
			this.mnuShowGridX.Size = new System.Drawing.Size(131, 22);
			this.mnuShowGridX.Text = "X Axis";
			this.tooltipProvider.SetToolTipImage(this.mnuShowGridX, null);
			this.mnuShowGridX.Click += new System.EventHandler(this.mnuShowGridX_Click);
			// 
			// mnuShowGridY
			// 
			this.mnuShowGridY.Image = ((System.Drawing.Image)(resources.GetObject("mnuShowGridY.Image")));
			this.mnuShowGridY.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuShowGridY.Name = "mnuShowGridY";
			this.mnuShowGridY.Size = new System.Drawing.Size(131, 22);
			this.mnuShowGridY.Text = "Y Axis";
			this.tooltipProvider.SetToolTipImage(this.mnuShowGridY, null);
			this.mnuShowGridY.Click += new System.EventHandler(this.mnuShowGridY_Click);
			// 
			// mnuShowGridBoth
			// 
			this.mnuShowGridBoth.Image = global::ZennoRia.Properties.Resources.GridBoth;
			this.mnuShowGridBoth.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuShowGridBoth.Name = "mnuShowGridBoth";
			this.mnuShowGridBoth.Size = new System.Drawing.Size(131, 22);
			this.mnuShowGridBoth.Text = "Both Axis";
			this.tooltipProvider.SetToolTipImage(this.mnuShowGridBoth, null);
			this.mnuShowGridBoth.Click += new System.EventHandler(this.mnuShowGridBoth_Click);
			// 
			// lblShowGrid
			// 
			this.lblShowGrid.AutoSize = true;
			this.lblShowGrid.Location = new System.Drawing.Point(5, 69);
			this.lblShowGrid.Name = "lblShowGrid";
			this.lblShowGrid.Size = new System.Drawing.Size(89, 13);
			this.lblShowGrid.TabIndex = 5;
			this.lblShowGrid.Text = "$1793 Show Grid";
			this.tooltipProvider.SetToolTip(this.lblShowGrid, "$1777");
			this.tooltipProvider.SetToolTipImage(this.lblShowGrid, null);
			// 
			// cmdDisplayMode
			// 
			this.cmdDisplayMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDisplayMode.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Standard;
			this.cmdDisplayMode.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Slider;
			this.cmdDisplayMode.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdDisplayMode.Checked = false;
			this.cmdDisplayMode.CustomDraw = null;
			this.cmdDisplayMode.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdDisplayMode.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.ShowDropArrow;
			this.cmdDisplayMode.DropDownControl = null;
			this.cmdDisplayMode.DropDownMenu = this.mnuDisplayMode;
			this.cmdDisplayMode.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdDisplayMode.Image = global::ZennoRia.Properties.Resources.SignalRF;
			this.cmdDisplayMode.Location = new System.Drawing.Point(97, 39);
			this.cmdDisplayMode.Margin = new System.Windows.Forms.Padding(2);
			this.cmdDisplayMode.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdDisplayMode.MinimumSize = new System.Drawing.Size(24, 22);
			this.cmdDisplayMode.Name = "cmdDisplayMode";
			this.cmdDisplayMode.ShowArrow = true;
			this.cmdDisplayMode.ShowDisabledBackground = true;
			this.cmdDisplayMode.Size = new System.Drawing.Size(128, 22);
			this.cmdDisplayMode.TabIndex = 1;
			this.cmdDisplayMode.Text = "Shear";
			this.cmdDisplayMode.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			this.tooltipProvider.SetToolTip(this.cmdDisplayMode, "$1776");
			this.tooltipProvider.SetToolTipImage(this.cmdDisplayMode, null);
			// 
			// mnuDisplayMode
			// 
			this.mnuDisplayMode.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.mnuDisplayMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDisplayModeShear,
            this.mnuDisplayModeCompession,
            this.mnuDisplayModeCombined,
            this.mnuDisplayModeInitialPulse,
            this.mnuDisplayModeAttenuationCurve});
			this.mnuDisplayMode.Name = "mnuDisplayMode";
			this.mnuDisplayMode.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.mnuDisplayMode.Size = new System.Drawing.Size(185, 114);
			this.mnuDisplayMode.Text = "Shear";
			this.tooltipProvider.SetToolTipImage(this.mnuDisplayMode, null);
			// 
			// mnuDisplayModeShear
			// 
			this.mnuDisplayModeShear.Image = global::ZennoRia.Properties.Resources.AScanDisplayModeShear;
			this.mnuDisplayModeShear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuDisplayModeShear.Name = "mnuDisplayModeShear";
			this.mnuDisplayModeShear.Size = new System.Drawing.Size(184, 22);
			this.mnuDisplayModeShear.Text = "Shear";
			this.tooltipProvider.SetToolTipImage(this.mnuDisplayModeShear, null);
			this.mnuDisplayModeShear.Click += new System.EventHandler(this.mnuDisplayModeShear_Click);
			// 
			// mnuDisplayModeCompession
			// 
			this.mnuDisplayModeCompession.Image = global::ZennoRia.Properties.Resources.AScanDisplayModeCompression;
			this.mnuDisplayModeCompession.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuDisplayModeCompession.Name = "mnuDisplayModeCompession";
			this.mnuDisplayModeCompession.Size = new System.Drawing.Size(184, 22);
			this.mnuDisplayModeCompession.Text = "Compression";
			this.tooltipProvider.SetToolTipImage(this.mnuDisplayModeCompession, null);
			this.mnuDisplayModeCompession.Click += new System.EventHandler(this.mnuDisplayModeCompession_Click);
			// 
			// mnuDisplayModeCombined
			// 
			this.mnuDisplayModeCombined.Image = global::ZennoRia.Properties.Resources.AScanDisplayModeCombined;
			this.mnuDisplayModeCombined.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuDisplayModeCombined.Name = "mnuDisplayModeCombined";
			this.mnuDisplayModeCombined.Size = new System.Drawing.Size(184, 22);
			this.mnuDisplayModeCombined.Text = "Combined";
			this.tooltipProvider.SetToolTipImage(this.mnuDisplayModeCombined, null);
			this.mnuDisplayModeCombined.Click += new System.EventHandler(this.CombinedmnuDisplayMode_Click);
			// 
			// mnuDisplayModeInitialPulse
			// 
			this.mnuDisplayModeInitialPulse.Image = global::ZennoRia.Properties.Resources.AScanDisplayModePulse;
			this.mnuDisplayModeInitialPulse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuDisplayModeInitialPulse.Name = "mnuDisplayModeInitialPulse";
			this.mnuDisplayModeInitialPulse.Size = new System.Drawing.Size(184, 22);
			this.mnuDisplayModeInitialPulse.Text = "Initial Pulse";
			this.tooltipProvider.SetToolTipImage(this.mnuDisplayModeInitialPulse, null);
			this.mnuDisplayModeInitialPulse.Click += new System.EventHandler(this.mnuDisplayModeInitialPulse_Click);
			// 
			// mnuDisplayModeAttenuationCurve
			// 
			this.mnuDisplayModeAttenuationCurve.Image = global::ZennoRia.Properties.Resources.AScanDisplayModeAttenuation;
			this.mnuDisplayModeAttenuationCurve.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuDisplayModeAttenuationCurve.Name = "mnuDisplayModeAttenuationCurve";
			this.mnuDisplayModeAttenuationCurve.Size = new System.Drawing.Size(184, 22);
			this.mnuDisplayModeAttenuationCurve.Text = "Attenuation Curve";
			this.tooltipProvider.SetToolTipImage(this.mnuDisplayModeAttenuationCurve, null);
			this.mnuDisplayModeAttenuationCurve.Click += new System.EventHandler(this.mnuDisplayModeAttenuationCurve_Click);
			// 
			// spinGain
			// 
			this.spinGain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.spinGain.BackColor = System.Drawing.Color.Transparent;
			this.spinGain.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinGain.CaptionWidth = 90;
			this.spinGain.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinGain.FillVisible = true;
			this.spinGain.Format = "0.0";
			this.spinGain.Glyph = null;
			this.spinGain.HardMax = 1E+07F;
			this.spinGain.HardMin = -1E+07F;
			this.spinGain.HideDisabledText = false;
			this.spinGain.Increment = 0.1F;
			this.spinGain.Location = new System.Drawing.Point(5, 143);
			this.spinGain.Max = 40F;
			this.spinGain.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinGain.Min = 0F;
			this.spinGain.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinGain.Name = "spinGain";
			this.spinGain.OverrideMax = true;
			this.spinGain.ScaleValue = 20F;
			this.spinGain.Size = new System.Drawing.Size(280, 15);
			this.spinGain.TabIndex = 0;
			this.spinGain.Text = "$1790 Gain";
			this.spinGain.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinGain, "$1773");
			this.tooltipProvider.SetToolTipImage(this.spinGain, (System.Drawing.Bitmap)resources.GetObject("spinGain.ToolTipImage"));
			this.spinGain.UnitLabel = "dB";
			this.spinGain.UnitMode = SYTAREX.UI.UnitModes.Default;
			this.spinGain.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinGain.UnitWidth = 20;
			this.spinGain.Value = 20F;
			this.spinGain.Changed += new System.EventHandler(this.spinGain_Changed);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(5, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "$1789 Display Mode";
			this.tooltipProvider.SetToolTip(this.label3, "$1776");
			this.tooltipProvider.SetToolTipImage(this.label3, null);
			// 
			// spinRange
			// 
			this.spinRange.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.spinRange.CaptionWidth = 70;
			this.spinRange.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Numeric;
			this.spinRange.FillVisible = true;
			this.spinRange.Format = "0.00";
			this.spinRange.Glyph = null;
			this.spinRange.HardMax = 1E+07F;
			this.spinRange.HardMin = -1E+07F;
			this.spinRange.HideDisabledText = false;
			this.spinRange.Increment = 1F;
			this.spinRange.Location = new System.Drawing.Point(5, 120);
			this.spinRange.Max = 500F;
			this.spinRange.MaximumSize = new System.Drawing.Size(99100, 15);
			this.spinRange.Min = 1F;
			this.spinRange.MinimumSize = new System.Drawing.Size(100, 15);
			this.spinRange.Name = "spinRange";
			this.spinRange.OverrideMax = true;
			this.spinRange.ScaleValue = 100F;
			this.spinRange.Size = new System.Drawing.Size(250, 15);
			this.spinRange.TabIndex = 13;
			this.spinRange.Text = "$1838 Range";
			this.spinRange.TicSpace = 0F;
			this.tooltipProvider.SetToolTip(this.spinRange, "$1837");
			this.tooltipProvider.SetToolTipImage(this.spinRange, null);
			this.spinRange.UnitLabel = "mm";
			this.spinRange.UnitMode = SYTAREX.UI.UnitModes.Length;
			this.spinRange.UnitSystem = SYTAREX.UI.UnitsSystem.Imperial;
			this.spinRange.UnitWidth = 20;
			this.spinRange.Value = 100F;
			this.spinRange.Visible = false;
			this.spinRange.Changed += new System.EventHandler(this.spinRange_Changed);
			// 
			// chart
			// 
			this.chart.AScan = null;
			this.chart.AScanDisplayMode = MiraRa.AScanDisplayModes.Sum;
			this.chart.AutoRefresh = false;
			this.chart.AutoRefreshInterval = 100;
			this.chart.BackColor = System.Drawing.Color.Silver;
			this.chart.ChartMargin = new System.Windows.Forms.Padding(40, 20, 15, 40);
			this.chart.ContextMenuStrip = this.menuChart;
			this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chart.Gain = 20F;
			this.chart.Grass = 5F;
			this.chart.Location = new System.Drawing.Point(0, 0);
			this.chart.MaterialAttenuationPercent = 5;
            this.chart.Name = "chart";
			this.chart.ParallelSpreadWidth = 10D;
			this.chart.PulseChargePercent = 25;
			this.chart.PulseNumberOfRings = 3;
			this.chart.PulsePolarityPositive = true;
			this.chart.PulseWidth = 100;
			this.chart.Rectified = false;
			this.chart.ScaleX = 1F;
			this.chart.ScaleY = 1F;
			this.chart.ShapeSpread = false;
			this.chart.ShowGridX = true;
			this.chart.ShowGridY = true;
			this.chart.ShowParallelBeams = false;
			this.chart.Size = new System.Drawing.Size(480, 549);
			this.chart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.chart.SpreadDensity = 20;
			this.chart.TabIndex = 1;
			this.chart.TimebaseMax = 100000;
			this.chart.TimeDistanceMode = MiraRa.AScanTimeDistanceModes.Time;
			this.tooltipProvider.SetToolTipImage(this.chart, null);
			this.chart.UseMaterialAttenuation = true;
			this.chart.Velocity = 0D;
			this.chart.ZeroOffset = 0D;
			// 
			// menuChart
			// 
			this.menuChart.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChartFitSignal});
			this.menuChart.Name = "menuChart";
			this.menuChart.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.menuChart.Size = new System.Drawing.Size(129, 26);
			this.tooltipProvider.SetToolTipImage(this.menuChart, null);
			// 
			// mnuChartFitSignal
			// 
			this.mnuChartFitSignal.Image = global::ZennoRia.Properties.Resources.ZoomFit;
			this.mnuChartFitSignal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuChartFitSignal.Name = "mnuChartFitSignal";
			this.mnuChartFitSignal.Size = new System.Drawing.Size(128, 22);
			this.mnuChartFitSignal.Text = "Fit Signal";
			this.tooltipProvider.SetToolTipImage(this.mnuChartFitSignal, null);
			this.mnuChartFitSignal.Click += new System.EventHandler(this.mnuChartFitSignal_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "ZennoRia.chm";
			// 
			// mnuWaveType
			// 
			this.mnuWaveType.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.mnuWaveType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWaveTypeSine,
            this.mnuWaveTypeSquare});
			this.mnuWaveType.Name = "mnuWaveType";
			this.mnuWaveType.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Default;
			this.mnuWaveType.Size = new System.Drawing.Size(119, 48);
			this.mnuWaveType.Text = "Sine";
			this.tooltipProvider.SetToolTipImage(this.mnuWaveType, null);
			// 
			// mnuWaveTypeSine
			// 
			this.mnuWaveTypeSine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuWaveTypeSine.Name = "mnuWaveTypeSine";
			this.mnuWaveTypeSine.Size = new System.Drawing.Size(118, 22);
			this.mnuWaveTypeSine.Text = "Sine";
			this.tooltipProvider.SetToolTipImage(this.mnuWaveTypeSine, null);
			// 
			// mnuWaveTypeSquare
			// 
			this.mnuWaveTypeSquare.Image = global::ZennoRia.Properties.Resources.Square;
			this.mnuWaveTypeSquare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuWaveTypeSquare.Name = "mnuWaveTypeSquare";
			this.mnuWaveTypeSquare.Size = new System.Drawing.Size(118, 22);
			this.mnuWaveTypeSquare.Text = "Square";
			this.tooltipProvider.SetToolTipImage(this.mnuWaveTypeSquare, null);
			// 
			// tooltipProvider
			// 
			this.tooltipProvider.InitialDelay = 1000;
			this.tooltipProvider.ShowDelay = 10000;
			// 
			// frmAScan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(773, 549);
			this.Controls.Add(this.split);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.HelpButton = true;
			this.helpProvider.SetHelpKeyword(this, "ZennoRia_A-Scan.htm");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MinimumSize = new System.Drawing.Size(587, 313);
			this.Name = "frmAScan";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.Text = "$1805 A-Scan";
			this.tooltipProvider.SetToolTipImage(this, null);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAScan_FormClosing);
			this.Load += new System.EventHandler(this.frmAScan_Load);
			this.split.Panel1.ResumeLayout(false);
			this.split.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
			this.split.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.plasticToolStrip1.ResumeLayout(false);
			this.plasticToolStrip1.PerformLayout();
			this.groupPulse.ResumeLayout(false);
			this.plasticToolStrip2.ResumeLayout(false);
			this.plasticToolStrip2.PerformLayout();
			this.groupDisplay.ResumeLayout(false);
			this.groupDisplay.PerformLayout();
			this.mnuTimeAxis.ResumeLayout(false);
			this.plasticToolStrip3.ResumeLayout(false);
			this.plasticToolStrip3.PerformLayout();
			this.mnuShowGrid.ResumeLayout(false);
			this.mnuDisplayMode.ResumeLayout(false);
			this.menuChart.ResumeLayout(false);
			this.mnuWaveType.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
