namespace ZennoRia.Modules.CalBlock.Zonal
{
    partial class MountingBracket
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkEnableMountingBracket = new System.Windows.Forms.CheckBox();
            this.valHoleDiameter = new SYTAREX.UI.Graphite.SpinSlider();
            this.sldBracketOffsetBottom = new SYTAREX.UI.Graphite.SpinSlider();
            this.sldBracketOffsetTop = new SYTAREX.UI.Graphite.SpinSlider();
            this.sldBracketLength = new SYTAREX.UI.Graphite.SpinSlider();
            this.valWInnerInnerX = new SYTAREX.UI.Graphite.SpinSlider();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.valWInnerInnerY = new SYTAREX.UI.Graphite.SpinSlider();
            this.label4 = new System.Windows.Forms.Label();
            this.valWInnerOuterY = new SYTAREX.UI.Graphite.SpinSlider();
            this.valWInnerOuterX = new SYTAREX.UI.Graphite.SpinSlider();
            this.valWOuterOuterY = new SYTAREX.UI.Graphite.SpinSlider();
            this.valWOuterOuterX = new SYTAREX.UI.Graphite.SpinSlider();
            this.label5 = new System.Windows.Forms.Label();
            this.valWOuterInnerY = new SYTAREX.UI.Graphite.SpinSlider();
            this.label6 = new System.Windows.Forms.Label();
            this.valWOuterInnerX = new SYTAREX.UI.Graphite.SpinSlider();
            this.SuspendLayout();
            // 
            // chkEnableMountingBracket
            // 
            this.chkEnableMountingBracket.AutoSize = true;
            this.chkEnableMountingBracket.Checked = true;
            this.chkEnableMountingBracket.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableMountingBracket.Location = new System.Drawing.Point(3, 3);
            this.chkEnableMountingBracket.Name = "chkEnableMountingBracket";
            this.chkEnableMountingBracket.Size = new System.Drawing.Size(110, 17);
            this.chkEnableMountingBracket.TabIndex = 6;
            this.chkEnableMountingBracket.Text = "Mounting Bracket";
            this.chkEnableMountingBracket.UseVisualStyleBackColor = true;
            this.chkEnableMountingBracket.CheckedChanged += new System.EventHandler(this.chkEnableMountingBracket_CheckedChanged);
            // 
            // valHoleDiameter
            // 
            this.valHoleDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valHoleDiameter.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valHoleDiameter.CaptionWidth = 70;
            this.valHoleDiameter.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valHoleDiameter.FillVisible = true;
            this.valHoleDiameter.Format = "0.00";
            this.valHoleDiameter.Glyph = null;
            this.valHoleDiameter.HardMax = 1E+07F;
            this.valHoleDiameter.HardMin = 0F;
            this.valHoleDiameter.HideDisabledText = false;
            this.valHoleDiameter.Increment = 1F;
            this.valHoleDiameter.Key = null;
            this.valHoleDiameter.Location = new System.Drawing.Point(28, 88);
            this.valHoleDiameter.Max = 30F;
            this.valHoleDiameter.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valHoleDiameter.Min = 0F;
            this.valHoleDiameter.MinimumSize = new System.Drawing.Size(80, 15);
            this.valHoleDiameter.Name = "valHoleDiameter";
            this.valHoleDiameter.OverrideMax = true;
            this.valHoleDiameter.ScaleValue = 0F;
            this.valHoleDiameter.ShowDisabledValue = true;
            this.valHoleDiameter.Size = new System.Drawing.Size(384, 15);
            this.valHoleDiameter.TabIndex = 11;
            this.valHoleDiameter.Text = "$1188 Diameter";
            this.valHoleDiameter.TicSpace = 0F;
            this.valHoleDiameter.UnitLabel = "mm";
            this.valHoleDiameter.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valHoleDiameter.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valHoleDiameter.UnitWidth = 45;
            this.valHoleDiameter.Value = 0F;
            this.valHoleDiameter.ValueCM = 0F;
            this.valHoleDiameter.ValueDM = 0F;
            this.valHoleDiameter.ValueFT = 0F;
            this.valHoleDiameter.ValueIN = 0F;
            this.valHoleDiameter.ValueM = 0F;
            this.valHoleDiameter.ValueMM = 0F;
            this.valHoleDiameter.Changed += new System.EventHandler(this.valHoleDiameter_Changed);
            // 
            // sldBracketOffsetBottom
            // 
            this.sldBracketOffsetBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sldBracketOffsetBottom.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.sldBracketOffsetBottom.CaptionWidth = 70;
            this.sldBracketOffsetBottom.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.sldBracketOffsetBottom.FillVisible = true;
            this.sldBracketOffsetBottom.Format = "0.00";
            this.sldBracketOffsetBottom.Glyph = null;
            this.sldBracketOffsetBottom.HardMax = 1E+07F;
            this.sldBracketOffsetBottom.HardMin = -1E+07F;
            this.sldBracketOffsetBottom.HideDisabledText = false;
            this.sldBracketOffsetBottom.Increment = 1F;
            this.sldBracketOffsetBottom.Key = null;
            this.sldBracketOffsetBottom.Location = new System.Drawing.Point(28, 67);
            this.sldBracketOffsetBottom.Max = 30F;
            this.sldBracketOffsetBottom.MaximumSize = new System.Drawing.Size(99100, 15);
            this.sldBracketOffsetBottom.Min = -30F;
            this.sldBracketOffsetBottom.MinimumSize = new System.Drawing.Size(80, 15);
            this.sldBracketOffsetBottom.Name = "sldBracketOffsetBottom";
            this.sldBracketOffsetBottom.OverrideMax = true;
            this.sldBracketOffsetBottom.ScaleValue = 0F;
            this.sldBracketOffsetBottom.ShowDisabledValue = true;
            this.sldBracketOffsetBottom.Size = new System.Drawing.Size(384, 15);
            this.sldBracketOffsetBottom.TabIndex = 9;
            this.sldBracketOffsetBottom.Text = "Offset Bottom";
            this.sldBracketOffsetBottom.TicSpace = 0F;
            this.sldBracketOffsetBottom.UnitLabel = "mm";
            this.sldBracketOffsetBottom.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.sldBracketOffsetBottom.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.sldBracketOffsetBottom.UnitWidth = 45;
            this.sldBracketOffsetBottom.Value = 0F;
            this.sldBracketOffsetBottom.ValueCM = 0F;
            this.sldBracketOffsetBottom.ValueDM = 0F;
            this.sldBracketOffsetBottom.ValueFT = 0F;
            this.sldBracketOffsetBottom.ValueIN = 0F;
            this.sldBracketOffsetBottom.ValueM = 0F;
            this.sldBracketOffsetBottom.ValueMM = 0F;
            this.sldBracketOffsetBottom.Changed += new System.EventHandler(this.sldOffsetBottom_Changed);
            // 
            // sldBracketOffsetTop
            // 
            this.sldBracketOffsetTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sldBracketOffsetTop.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.sldBracketOffsetTop.CaptionWidth = 70;
            this.sldBracketOffsetTop.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.sldBracketOffsetTop.FillVisible = true;
            this.sldBracketOffsetTop.Format = "0.00";
            this.sldBracketOffsetTop.Glyph = null;
            this.sldBracketOffsetTop.HardMax = 1E+07F;
            this.sldBracketOffsetTop.HardMin = -1E+07F;
            this.sldBracketOffsetTop.HideDisabledText = false;
            this.sldBracketOffsetTop.Increment = 1F;
            this.sldBracketOffsetTop.Key = null;
            this.sldBracketOffsetTop.Location = new System.Drawing.Point(28, 46);
            this.sldBracketOffsetTop.Max = 30F;
            this.sldBracketOffsetTop.MaximumSize = new System.Drawing.Size(99100, 15);
            this.sldBracketOffsetTop.Min = -30F;
            this.sldBracketOffsetTop.MinimumSize = new System.Drawing.Size(80, 15);
            this.sldBracketOffsetTop.Name = "sldBracketOffsetTop";
            this.sldBracketOffsetTop.OverrideMax = true;
            this.sldBracketOffsetTop.ScaleValue = 0F;
            this.sldBracketOffsetTop.ShowDisabledValue = true;
            this.sldBracketOffsetTop.Size = new System.Drawing.Size(384, 15);
            this.sldBracketOffsetTop.TabIndex = 8;
            this.sldBracketOffsetTop.Text = "Offset Top";
            this.sldBracketOffsetTop.TicSpace = 0F;
            this.sldBracketOffsetTop.UnitLabel = "mm";
            this.sldBracketOffsetTop.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.sldBracketOffsetTop.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.sldBracketOffsetTop.UnitWidth = 45;
            this.sldBracketOffsetTop.Value = 0F;
            this.sldBracketOffsetTop.ValueCM = 0F;
            this.sldBracketOffsetTop.ValueDM = 0F;
            this.sldBracketOffsetTop.ValueFT = 0F;
            this.sldBracketOffsetTop.ValueIN = 0F;
            this.sldBracketOffsetTop.ValueM = 0F;
            this.sldBracketOffsetTop.ValueMM = 0F;
            this.sldBracketOffsetTop.Changed += new System.EventHandler(this.sldBracketOffsetTop_Changed);
            // 
            // sldBracketLength
            // 
            this.sldBracketLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sldBracketLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.sldBracketLength.CaptionWidth = 70;
            this.sldBracketLength.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.sldBracketLength.FillVisible = true;
            this.sldBracketLength.Format = "0.00";
            this.sldBracketLength.Glyph = null;
            this.sldBracketLength.HardMax = 1E+07F;
            this.sldBracketLength.HardMin = -1E+07F;
            this.sldBracketLength.HideDisabledText = false;
            this.sldBracketLength.Increment = 1F;
            this.sldBracketLength.Key = null;
            this.sldBracketLength.Location = new System.Drawing.Point(27, 25);
            this.sldBracketLength.Max = 100F;
            this.sldBracketLength.MaximumSize = new System.Drawing.Size(99100, 15);
            this.sldBracketLength.Min = 0F;
            this.sldBracketLength.MinimumSize = new System.Drawing.Size(80, 15);
            this.sldBracketLength.Name = "sldBracketLength";
            this.sldBracketLength.OverrideMax = true;
            this.sldBracketLength.ScaleValue = 0F;
            this.sldBracketLength.ShowDisabledValue = true;
            this.sldBracketLength.Size = new System.Drawing.Size(384, 15);
            this.sldBracketLength.TabIndex = 7;
            this.sldBracketLength.Text = "Length";
            this.sldBracketLength.TicSpace = 0F;
            this.sldBracketLength.UnitLabel = "mm";
            this.sldBracketLength.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.sldBracketLength.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.sldBracketLength.UnitWidth = 45;
            this.sldBracketLength.Value = 0F;
            this.sldBracketLength.ValueCM = 0F;
            this.sldBracketLength.ValueDM = 0F;
            this.sldBracketLength.ValueFT = 0F;
            this.sldBracketLength.ValueIN = 0F;
            this.sldBracketLength.ValueM = 0F;
            this.sldBracketLength.ValueMM = 0F;
            this.sldBracketLength.Changed += new System.EventHandler(this.sldBracketLength_Changed);
            // 
            // valWInnerInnerX
            // 
            this.valWInnerInnerX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWInnerInnerX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWInnerInnerX.CaptionWidth = 70;
            this.valWInnerInnerX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWInnerInnerX.FillVisible = true;
            this.valWInnerInnerX.Format = "0.00";
            this.valWInnerInnerX.Glyph = null;
            this.valWInnerInnerX.HardMax = 1E+07F;
            this.valWInnerInnerX.HardMin = 0F;
            this.valWInnerInnerX.HideDisabledText = false;
            this.valWInnerInnerX.Increment = 1F;
            this.valWInnerInnerX.Key = null;
            this.valWInnerInnerX.Location = new System.Drawing.Point(28, 145);
            this.valWInnerInnerX.Max = 50F;
            this.valWInnerInnerX.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWInnerInnerX.Min = 0F;
            this.valWInnerInnerX.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWInnerInnerX.Name = "valWInnerInnerX";
            this.valWInnerInnerX.OverrideMax = true;
            this.valWInnerInnerX.ScaleValue = 0F;
            this.valWInnerInnerX.ShowDisabledValue = true;
            this.valWInnerInnerX.Size = new System.Drawing.Size(384, 15);
            this.valWInnerInnerX.TabIndex = 12;
            this.valWInnerInnerX.Text = "X offset";
            this.valWInnerInnerX.TicSpace = 0F;
            this.valWInnerInnerX.UnitLabel = "mm";
            this.valWInnerInnerX.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWInnerInnerX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWInnerInnerX.UnitWidth = 45;
            this.valWInnerInnerX.Value = 0F;
            this.valWInnerInnerX.ValueCM = 0F;
            this.valWInnerInnerX.ValueDM = 0F;
            this.valWInnerInnerX.ValueFT = 0F;
            this.valWInnerInnerX.ValueIN = 0F;
            this.valWInnerInnerX.ValueM = 0F;
            this.valWInnerInnerX.ValueMM = 0F;
            this.valWInnerInnerX.Changed += new System.EventHandler(this.valWInnerInnerX_Changed);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "$2211 Middle Brackets";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "$2212 End Brackets";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "$2213 Inner Holes";
            // 
            // valWInnerInnerY
            // 
            this.valWInnerInnerY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWInnerInnerY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWInnerInnerY.CaptionWidth = 70;
            this.valWInnerInnerY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWInnerInnerY.FillVisible = true;
            this.valWInnerInnerY.Format = "0.00";
            this.valWInnerInnerY.Glyph = null;
            this.valWInnerInnerY.HardMax = 1E+07F;
            this.valWInnerInnerY.HardMin = 0F;
            this.valWInnerInnerY.HideDisabledText = false;
            this.valWInnerInnerY.Increment = 1F;
            this.valWInnerInnerY.Key = null;
            this.valWInnerInnerY.Location = new System.Drawing.Point(28, 164);
            this.valWInnerInnerY.Max = 50F;
            this.valWInnerInnerY.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWInnerInnerY.Min = 0F;
            this.valWInnerInnerY.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWInnerInnerY.Name = "valWInnerInnerY";
            this.valWInnerInnerY.OverrideMax = true;
            this.valWInnerInnerY.ScaleValue = 0F;
            this.valWInnerInnerY.ShowDisabledValue = true;
            this.valWInnerInnerY.Size = new System.Drawing.Size(384, 15);
            this.valWInnerInnerY.TabIndex = 16;
            this.valWInnerInnerY.Text = "Y offset";
            this.valWInnerInnerY.TicSpace = 0F;
            this.valWInnerInnerY.UnitLabel = "mm";
            this.valWInnerInnerY.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWInnerInnerY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWInnerInnerY.UnitWidth = 45;
            this.valWInnerInnerY.Value = 0F;
            this.valWInnerInnerY.ValueCM = 0F;
            this.valWInnerInnerY.ValueDM = 0F;
            this.valWInnerInnerY.ValueFT = 0F;
            this.valWInnerInnerY.ValueIN = 0F;
            this.valWInnerInnerY.ValueM = 0F;
            this.valWInnerInnerY.ValueMM = 0F;
            this.valWInnerInnerY.Changed += new System.EventHandler(this.valWInnerInnerY_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "$2214 Outer Holes";
            // 
            // valWInnerOuterY
            // 
            this.valWInnerOuterY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWInnerOuterY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWInnerOuterY.CaptionWidth = 70;
            this.valWInnerOuterY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWInnerOuterY.FillVisible = true;
            this.valWInnerOuterY.Format = "0.00";
            this.valWInnerOuterY.Glyph = null;
            this.valWInnerOuterY.HardMax = 1E+07F;
            this.valWInnerOuterY.HardMin = 0F;
            this.valWInnerOuterY.HideDisabledText = false;
            this.valWInnerOuterY.Increment = 1F;
            this.valWInnerOuterY.Key = null;
            this.valWInnerOuterY.Location = new System.Drawing.Point(28, 217);
            this.valWInnerOuterY.Max = 50F;
            this.valWInnerOuterY.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWInnerOuterY.Min = 0F;
            this.valWInnerOuterY.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWInnerOuterY.Name = "valWInnerOuterY";
            this.valWInnerOuterY.OverrideMax = true;
            this.valWInnerOuterY.ScaleValue = 0F;
            this.valWInnerOuterY.ShowDisabledValue = true;
            this.valWInnerOuterY.Size = new System.Drawing.Size(384, 15);
            this.valWInnerOuterY.TabIndex = 19;
            this.valWInnerOuterY.Text = "Y offset";
            this.valWInnerOuterY.TicSpace = 0F;
            this.valWInnerOuterY.UnitLabel = "mm";
            this.valWInnerOuterY.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWInnerOuterY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWInnerOuterY.UnitWidth = 45;
            this.valWInnerOuterY.Value = 0F;
            this.valWInnerOuterY.ValueCM = 0F;
            this.valWInnerOuterY.ValueDM = 0F;
            this.valWInnerOuterY.ValueFT = 0F;
            this.valWInnerOuterY.ValueIN = 0F;
            this.valWInnerOuterY.ValueM = 0F;
            this.valWInnerOuterY.ValueMM = 0F;
            this.valWInnerOuterY.Changed += new System.EventHandler(this.valWInnerOuterY_Changed);
            // 
            // valWInnerOuterX
            // 
            this.valWInnerOuterX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWInnerOuterX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWInnerOuterX.CaptionWidth = 70;
            this.valWInnerOuterX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWInnerOuterX.FillVisible = true;
            this.valWInnerOuterX.Format = "0.00";
            this.valWInnerOuterX.Glyph = null;
            this.valWInnerOuterX.HardMax = 1E+07F;
            this.valWInnerOuterX.HardMin = 0F;
            this.valWInnerOuterX.HideDisabledText = false;
            this.valWInnerOuterX.Increment = 1F;
            this.valWInnerOuterX.Key = null;
            this.valWInnerOuterX.Location = new System.Drawing.Point(28, 198);
            this.valWInnerOuterX.Max = 50F;
            this.valWInnerOuterX.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWInnerOuterX.Min = 0F;
            this.valWInnerOuterX.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWInnerOuterX.Name = "valWInnerOuterX";
            this.valWInnerOuterX.OverrideMax = true;
            this.valWInnerOuterX.ScaleValue = 0F;
            this.valWInnerOuterX.ShowDisabledValue = true;
            this.valWInnerOuterX.Size = new System.Drawing.Size(384, 15);
            this.valWInnerOuterX.TabIndex = 18;
            this.valWInnerOuterX.Text = "X offset";
            this.valWInnerOuterX.TicSpace = 0F;
            this.valWInnerOuterX.UnitLabel = "mm";
            this.valWInnerOuterX.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWInnerOuterX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWInnerOuterX.UnitWidth = 45;
            this.valWInnerOuterX.Value = 0F;
            this.valWInnerOuterX.ValueCM = 0F;
            this.valWInnerOuterX.ValueDM = 0F;
            this.valWInnerOuterX.ValueFT = 0F;
            this.valWInnerOuterX.ValueIN = 0F;
            this.valWInnerOuterX.ValueM = 0F;
            this.valWInnerOuterX.ValueMM = 0F;
            this.valWInnerOuterX.Changed += new System.EventHandler(this.valWInnerOuterX_Changed);
            // 
            // valWOuterOuterY
            // 
            this.valWOuterOuterY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWOuterOuterY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWOuterOuterY.CaptionWidth = 70;
            this.valWOuterOuterY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWOuterOuterY.FillVisible = true;
            this.valWOuterOuterY.Format = "0.00";
            this.valWOuterOuterY.Glyph = null;
            this.valWOuterOuterY.HardMax = 1E+07F;
            this.valWOuterOuterY.HardMin = 0F;
            this.valWOuterOuterY.HideDisabledText = false;
            this.valWOuterOuterY.Increment = 1F;
            this.valWOuterOuterY.Key = null;
            this.valWOuterOuterY.Location = new System.Drawing.Point(27, 348);
            this.valWOuterOuterY.Max = 50F;
            this.valWOuterOuterY.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWOuterOuterY.Min = 0F;
            this.valWOuterOuterY.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWOuterOuterY.Name = "valWOuterOuterY";
            this.valWOuterOuterY.OverrideMax = true;
            this.valWOuterOuterY.ScaleValue = 0F;
            this.valWOuterOuterY.ShowDisabledValue = true;
            this.valWOuterOuterY.Size = new System.Drawing.Size(384, 15);
            this.valWOuterOuterY.TabIndex = 25;
            this.valWOuterOuterY.Text = "Y offset";
            this.valWOuterOuterY.TicSpace = 0F;
            this.valWOuterOuterY.UnitLabel = "mm";
            this.valWOuterOuterY.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWOuterOuterY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWOuterOuterY.UnitWidth = 45;
            this.valWOuterOuterY.Value = 0F;
            this.valWOuterOuterY.ValueCM = 0F;
            this.valWOuterOuterY.ValueDM = 0F;
            this.valWOuterOuterY.ValueFT = 0F;
            this.valWOuterOuterY.ValueIN = 0F;
            this.valWOuterOuterY.ValueM = 0F;
            this.valWOuterOuterY.ValueMM = 0F;
            this.valWOuterOuterY.Changed += new System.EventHandler(this.valWOuterOuterY_Changed);
            // 
            // valWOuterOuterX
            // 
            this.valWOuterOuterX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWOuterOuterX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWOuterOuterX.CaptionWidth = 70;
            this.valWOuterOuterX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWOuterOuterX.FillVisible = true;
            this.valWOuterOuterX.Format = "0.00";
            this.valWOuterOuterX.Glyph = null;
            this.valWOuterOuterX.HardMax = 1E+07F;
            this.valWOuterOuterX.HardMin = 0F;
            this.valWOuterOuterX.HideDisabledText = false;
            this.valWOuterOuterX.Increment = 1F;
            this.valWOuterOuterX.Key = null;
            this.valWOuterOuterX.Location = new System.Drawing.Point(27, 329);
            this.valWOuterOuterX.Max = 50F;
            this.valWOuterOuterX.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWOuterOuterX.Min = 0F;
            this.valWOuterOuterX.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWOuterOuterX.Name = "valWOuterOuterX";
            this.valWOuterOuterX.OverrideMax = true;
            this.valWOuterOuterX.ScaleValue = 0F;
            this.valWOuterOuterX.ShowDisabledValue = true;
            this.valWOuterOuterX.Size = new System.Drawing.Size(384, 15);
            this.valWOuterOuterX.TabIndex = 24;
            this.valWOuterOuterX.Text = "X offset";
            this.valWOuterOuterX.TicSpace = 0F;
            this.valWOuterOuterX.UnitLabel = "mm";
            this.valWOuterOuterX.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWOuterOuterX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWOuterOuterX.UnitWidth = 45;
            this.valWOuterOuterX.Value = 0F;
            this.valWOuterOuterX.ValueCM = 0F;
            this.valWOuterOuterX.ValueDM = 0F;
            this.valWOuterOuterX.ValueFT = 0F;
            this.valWOuterOuterX.ValueIN = 0F;
            this.valWOuterOuterX.ValueM = 0F;
            this.valWOuterOuterX.ValueMM = 0F;
            this.valWOuterOuterX.Changed += new System.EventHandler(this.valWOuterOuterX_Changed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 313);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "$2214 Outer Holes";
            // 
            // valWOuterInnerY
            // 
            this.valWOuterInnerY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWOuterInnerY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWOuterInnerY.CaptionWidth = 70;
            this.valWOuterInnerY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWOuterInnerY.FillVisible = true;
            this.valWOuterInnerY.Format = "0.00";
            this.valWOuterInnerY.Glyph = null;
            this.valWOuterInnerY.HardMax = 1E+07F;
            this.valWOuterInnerY.HardMin = 0F;
            this.valWOuterInnerY.HideDisabledText = false;
            this.valWOuterInnerY.Increment = 1F;
            this.valWOuterInnerY.Key = null;
            this.valWOuterInnerY.Location = new System.Drawing.Point(27, 295);
            this.valWOuterInnerY.Max = 50F;
            this.valWOuterInnerY.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWOuterInnerY.Min = 0F;
            this.valWOuterInnerY.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWOuterInnerY.Name = "valWOuterInnerY";
            this.valWOuterInnerY.OverrideMax = true;
            this.valWOuterInnerY.ScaleValue = 0F;
            this.valWOuterInnerY.ShowDisabledValue = true;
            this.valWOuterInnerY.Size = new System.Drawing.Size(384, 15);
            this.valWOuterInnerY.TabIndex = 22;
            this.valWOuterInnerY.Text = "Y offset";
            this.valWOuterInnerY.TicSpace = 0F;
            this.valWOuterInnerY.UnitLabel = "mm";
            this.valWOuterInnerY.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWOuterInnerY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWOuterInnerY.UnitWidth = 45;
            this.valWOuterInnerY.Value = 0F;
            this.valWOuterInnerY.ValueCM = 0F;
            this.valWOuterInnerY.ValueDM = 0F;
            this.valWOuterInnerY.ValueFT = 0F;
            this.valWOuterInnerY.ValueIN = 0F;
            this.valWOuterInnerY.ValueM = 0F;
            this.valWOuterInnerY.ValueMM = 0F;
            this.valWOuterInnerY.Changed += new System.EventHandler(this.valWOuterInnerY_Changed);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 260);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "$2213 Inner Holes";
            // 
            // valWOuterInnerX
            // 
            this.valWOuterInnerX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWOuterInnerX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWOuterInnerX.CaptionWidth = 70;
            this.valWOuterInnerX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
            this.valWOuterInnerX.FillVisible = true;
            this.valWOuterInnerX.Format = "0.00";
            this.valWOuterInnerX.Glyph = null;
            this.valWOuterInnerX.HardMax = 1E+07F;
            this.valWOuterInnerX.HardMin = 0F;
            this.valWOuterInnerX.HideDisabledText = false;
            this.valWOuterInnerX.Increment = 1F;
            this.valWOuterInnerX.Key = null;
            this.valWOuterInnerX.Location = new System.Drawing.Point(27, 276);
            this.valWOuterInnerX.Max = 50F;
            this.valWOuterInnerX.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valWOuterInnerX.Min = 0F;
            this.valWOuterInnerX.MinimumSize = new System.Drawing.Size(80, 15);
            this.valWOuterInnerX.Name = "valWOuterInnerX";
            this.valWOuterInnerX.OverrideMax = true;
            this.valWOuterInnerX.ScaleValue = 0F;
            this.valWOuterInnerX.ShowDisabledValue = true;
            this.valWOuterInnerX.Size = new System.Drawing.Size(384, 15);
            this.valWOuterInnerX.TabIndex = 20;
            this.valWOuterInnerX.Text = "X offset";
            this.valWOuterInnerX.TicSpace = 0F;
            this.valWOuterInnerX.UnitLabel = "mm";
            this.valWOuterInnerX.UnitMode = SYTAREX.UI.UnitModes.Metric;
            this.valWOuterInnerX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWOuterInnerX.UnitWidth = 45;
            this.valWOuterInnerX.Value = 0F;
            this.valWOuterInnerX.ValueCM = 0F;
            this.valWOuterInnerX.ValueDM = 0F;
            this.valWOuterInnerX.ValueFT = 0F;
            this.valWOuterInnerX.ValueIN = 0F;
            this.valWOuterInnerX.ValueM = 0F;
            this.valWOuterInnerX.ValueMM = 0F;
            this.valWOuterInnerX.Changed += new System.EventHandler(this.valWOuterInnerX_Changed);
            // 
            // MountingBracket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.valWOuterOuterY);
            this.Controls.Add(this.valWOuterOuterX);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.valWOuterInnerY);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.valWOuterInnerX);
            this.Controls.Add(this.valWInnerOuterY);
            this.Controls.Add(this.valWInnerOuterX);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.valWInnerInnerY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.valWInnerInnerX);
            this.Controls.Add(this.valHoleDiameter);
            this.Controls.Add(this.sldBracketOffsetBottom);
            this.Controls.Add(this.sldBracketOffsetTop);
            this.Controls.Add(this.sldBracketLength);
            this.Controls.Add(this.chkEnableMountingBracket);
            this.Name = "MountingBracket";
            this.Size = new System.Drawing.Size(396, 377);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal System.Windows.Forms.CheckBox chkEnableMountingBracket;
        private SYTAREX.UI.Graphite.SpinSlider sldBracketLength;
        private SYTAREX.UI.Graphite.SpinSlider sldBracketOffsetTop;
        private SYTAREX.UI.Graphite.SpinSlider sldBracketOffsetBottom;
        private SYTAREX.UI.Graphite.SpinSlider valHoleDiameter;
        private SYTAREX.UI.Graphite.SpinSlider valWInnerInnerX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private SYTAREX.UI.Graphite.SpinSlider valWInnerInnerY;
        private System.Windows.Forms.Label label4;
        private SYTAREX.UI.Graphite.SpinSlider valWInnerOuterY;
        private SYTAREX.UI.Graphite.SpinSlider valWInnerOuterX;
        private SYTAREX.UI.Graphite.SpinSlider valWOuterOuterY;
        private SYTAREX.UI.Graphite.SpinSlider valWOuterOuterX;
        private System.Windows.Forms.Label label5;
        private SYTAREX.UI.Graphite.SpinSlider valWOuterInnerY;
        private System.Windows.Forms.Label label6;
        private SYTAREX.UI.Graphite.SpinSlider valWOuterInnerX;
    }
}
