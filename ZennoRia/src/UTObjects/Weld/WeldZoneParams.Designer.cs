namespace ZennoRia.UTObjects.Weld
{
    partial class WeldZoneParams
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
            components = new System.ComponentModel.Container();
            lblName = new System.Windows.Forms.Label();
            valLength = new SYTAREX.UI.Graphite.SpinSlider();
            valHeight = new SYTAREX.UI.Graphite.SpinSlider();
            valDepth = new SYTAREX.UI.Graphite.SpinSlider();
            valAngle = new SYTAREX.UI.Graphite.SpinSlider();
            tooltip = new SYTAREX.UI.Popups.SuperTooltip(components);
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblName.ForeColor = System.Drawing.Color.Gray;
            lblName.Location = new System.Drawing.Point(3, 2);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(84, 14);
            lblName.TabIndex = 0;
            lblName.Text = "$1534 Name";
            tooltip.SetToolTipImage(lblName, null);
            // 
            // valLength
            // 
            valLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            valLength.CaptionWidth = 100;
            valLength.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Command;
            valLength.FillVisible = true;
            valLength.Format = "0.00";
            valLength.Glyph = null;
            valLength.HardMax = 10000000F;
            valLength.HardMin = -10000000F;
            valLength.HideDisabledText = false;
            valLength.Increment = 1F;
            valLength.Location = new System.Drawing.Point(6, 19);
            valLength.Max = 100F;
            valLength.MaximumSize = new System.Drawing.Size(99100, 15);
            valLength.Min = 0F;
            valLength.MinimumSize = new System.Drawing.Size(80, 15);
            valLength.Name = "valLength";
            valLength.OverrideMax = true;
            valLength.ScaleValue = 0F;
            valLength.ShowDisabledValue = true;
            valLength.Size = new System.Drawing.Size(155, 15);
            valLength.TabIndex = 1;
            valLength.Text = "$1184 Length";
            valLength.TicSpace = 0F;
            tooltip.SetToolTipImage(valLength, null);
            valLength.UnitLabel = "mm";
            valLength.UnitMode = SYTAREX.UI.UnitModes.Measurement;
            valLength.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            valLength.UnitWidth = 45;
            valLength.Value = 0F;
            valLength.ValueCM = 0F;
            valLength.ValueDM = 0F;
            valLength.ValueFT = 0F;
            valLength.ValueIN = 0F;
            valLength.ValueM = 0F;
            valLength.ValueMM = 0F;
            // 
            // valHeight
            // 
            valHeight.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            valHeight.CaptionWidth = 100;
            valHeight.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Command;
            valHeight.FillVisible = true;
            valHeight.Format = "0.00";
            valHeight.Glyph = null;
            valHeight.HardMax = 10000000F;
            valHeight.HardMin = -10000000F;
            valHeight.HideDisabledText = false;
            valHeight.Increment = 1F;
            valHeight.Location = new System.Drawing.Point(6, 40);
            valHeight.Max = 100F;
            valHeight.MaximumSize = new System.Drawing.Size(99100, 15);
            valHeight.Min = 0F;
            valHeight.MinimumSize = new System.Drawing.Size(80, 15);
            valHeight.Name = "valHeight";
            valHeight.OverrideMax = true;
            valHeight.ScaleValue = 0F;
            valHeight.ShowDisabledValue = true;
            valHeight.Size = new System.Drawing.Size(155, 15);
            valHeight.TabIndex = 2;
            valHeight.Text = "$1187 Height";
            valHeight.TicSpace = 0F;
            tooltip.SetToolTipImage(valHeight, null);
            valHeight.UnitLabel = "mm";
            valHeight.UnitMode = SYTAREX.UI.UnitModes.Measurement;
            valHeight.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            valHeight.UnitWidth = 45;
            valHeight.Value = 0F;
            valHeight.ValueCM = 0F;
            valHeight.ValueDM = 0F;
            valHeight.ValueFT = 0F;
            valHeight.ValueIN = 0F;
            valHeight.ValueM = 0F;
            valHeight.ValueMM = 0F;
            // 
            // valDepth
            // 
            valDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            valDepth.CaptionWidth = 100;
            valDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Command;
            valDepth.FillVisible = true;
            valDepth.Format = "0.00";
            valDepth.Glyph = null;
            valDepth.HardMax = 10000000F;
            valDepth.HardMin = -10000000F;
            valDepth.HideDisabledText = false;
            valDepth.Increment = 1F;
            valDepth.Location = new System.Drawing.Point(6, 61);
            valDepth.Max = 100F;
            valDepth.MaximumSize = new System.Drawing.Size(99100, 15);
            valDepth.Min = 0F;
            valDepth.MinimumSize = new System.Drawing.Size(80, 15);
            valDepth.Name = "valDepth";
            valDepth.OverrideMax = true;
            valDepth.ScaleValue = 0F;
            valDepth.ShowDisabledValue = true;
            valDepth.Size = new System.Drawing.Size(155, 15);
            valDepth.TabIndex = 3;
            valDepth.Text = "$1536 Depth";
            valDepth.TicSpace = 0F;
            tooltip.SetToolTipImage(valDepth, null);
            valDepth.UnitLabel = "mm";
            valDepth.UnitMode = SYTAREX.UI.UnitModes.Measurement;
            valDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            valDepth.UnitWidth = 45;
            valDepth.Value = 0F;
            valDepth.ValueCM = 0F;
            valDepth.ValueDM = 0F;
            valDepth.ValueFT = 0F;
            valDepth.ValueIN = 0F;
            valDepth.ValueM = 0F;
            valDepth.ValueMM = 0F;
            // 
            // valAngle
            // 
            valAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            valAngle.CaptionWidth = 100;
            valAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Command;
            valAngle.FillVisible = true;
            valAngle.Format = "0.00";
            valAngle.Glyph = null;
            valAngle.HardMax = 10000000F;
            valAngle.HardMin = -10000000F;
            valAngle.HideDisabledText = false;
            valAngle.Increment = 1F;
            valAngle.Location = new System.Drawing.Point(6, 82);
            valAngle.Max = 100F;
            valAngle.MaximumSize = new System.Drawing.Size(99100, 15);
            valAngle.Min = 0F;
            valAngle.MinimumSize = new System.Drawing.Size(80, 15);
            valAngle.Name = "valAngle";
            valAngle.OverrideMax = true;
            valAngle.ScaleValue = 0F;
            valAngle.ShowDisabledValue = true;
            valAngle.Size = new System.Drawing.Size(155, 15);
            valAngle.TabIndex = 4;
            valAngle.Text = "$1211 Angle";
            valAngle.TicSpace = 0F;
            tooltip.SetToolTipImage(valAngle, null);
            valAngle.UnitLabel = "°";
            valAngle.UnitMode = SYTAREX.UI.UnitModes.Numeric;
            valAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            valAngle.UnitWidth = 45;
            valAngle.Value = 0F;
            valAngle.ValueCM = 0F;
            valAngle.ValueDM = 0F;
            valAngle.ValueFT = 0F;
            valAngle.ValueIN = 0F;
            valAngle.ValueM = 0F;
            valAngle.ValueMM = 0F;
            // 
            // tooltip
            // 
            tooltip.InitialDelay = 1000;
            tooltip.ShowDelay = 10000;
            // 
            // WeldZoneParams
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(valAngle);
            Controls.Add(valDepth);
            Controls.Add(valHeight);
            Controls.Add(valLength);
            Controls.Add(lblName);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "WeldZoneParams";
            Size = new System.Drawing.Size(150, 103);
            tooltip.SetToolTipImage(this, null);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private SYTAREX.UI.Graphite.SpinSlider valLength;
        private SYTAREX.UI.Graphite.SpinSlider valHeight;
        private SYTAREX.UI.Graphite.SpinSlider valDepth;
        private SYTAREX.UI.Graphite.SpinSlider valAngle;
        private SYTAREX.UI.Popups.SuperTooltip tooltip;
    }
}
