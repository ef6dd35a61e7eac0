namespace ZennoRia.Modules.HighTemp
{
    partial class frmFocalLawTemperatureVelocities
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFocalLawTemperatureVelocities));
            this.lblDescription = new System.Windows.Forms.Label();
            this.valVelocityLong = new SYTAREX.UI.Graphite.SpinSlider();
            this.valVelocityShear = new SYTAREX.UI.Graphite.SpinSlider();
            this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnNormalTemperatures = new System.Windows.Forms.Button();
            this.btnHighTemp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(80, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(488, 59);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            this.tooltip.SetToolTipImage(this.lblDescription, null);
            // 
            // valVelocityLong
            // 
            this.valVelocityLong.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valVelocityLong.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valVelocityLong.CaptionWidth = 100;
            this.valVelocityLong.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
            this.valVelocityLong.FillVisible = true;
            this.valVelocityLong.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valVelocityLong.Format = "0.000";
            this.valVelocityLong.Glyph = null;
            this.valVelocityLong.HardMax = 10000000F;
            this.valVelocityLong.HardMin = 0F;
            this.valVelocityLong.HideDisabledText = false;
            this.valVelocityLong.Increment = 0.1F;
            this.valVelocityLong.Location = new System.Drawing.Point(83, 70);
            this.valVelocityLong.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valVelocityLong.Max = 15F;
            this.valVelocityLong.MaximumSize = new System.Drawing.Size(1167, 15);
            this.valVelocityLong.Min = 0F;
            this.valVelocityLong.MinimumSize = new System.Drawing.Size(35, 15);
            this.valVelocityLong.Name = "valVelocityLong";
            this.valVelocityLong.OverrideMax = false;
            this.valVelocityLong.ScaleValue = 3.2F;
            this.valVelocityLong.ShowDisabledValue = true;
            this.valVelocityLong.Size = new System.Drawing.Size(485, 15);
            this.valVelocityLong.TabIndex = 104;
            this.valVelocityLong.Text = "$1272 Compression";
            this.valVelocityLong.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valVelocityLong, null);
            this.valVelocityLong.UnitLabel = "mm/µs";
            this.valVelocityLong.UnitMode = SYTAREX.UI.UnitModes.PlainUnits;
            this.valVelocityLong.UnitSystem = SYTAREX.UI.UnitsSystem.SI;
            this.valVelocityLong.UnitWidth = 40;
            this.valVelocityLong.Value = 3.2F;
            this.valVelocityLong.ValueCM = 0.32F;
            this.valVelocityLong.ValueDM = 0.032F;
            this.valVelocityLong.ValueFT = 0.01049869F;
            this.valVelocityLong.ValueIN = 0.1259843F;
            this.valVelocityLong.ValueM = 0.0032F;
            this.valVelocityLong.ValueMM = 3.2F;
            this.valVelocityLong.Changed += new System.EventHandler(this.valVelocityLong_Changed);
            // 
            // valVelocityShear
            // 
            this.valVelocityShear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valVelocityShear.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valVelocityShear.CaptionWidth = 100;
            this.valVelocityShear.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
            this.valVelocityShear.FillVisible = true;
            this.valVelocityShear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valVelocityShear.Format = "0.000";
            this.valVelocityShear.Glyph = null;
            this.valVelocityShear.HardMax = 10000000F;
            this.valVelocityShear.HardMin = 0F;
            this.valVelocityShear.HideDisabledText = false;
            this.valVelocityShear.Increment = 0.1F;
            this.valVelocityShear.Location = new System.Drawing.Point(83, 92);
            this.valVelocityShear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valVelocityShear.Max = 15F;
            this.valVelocityShear.MaximumSize = new System.Drawing.Size(1167, 15);
            this.valVelocityShear.Min = 0F;
            this.valVelocityShear.MinimumSize = new System.Drawing.Size(35, 15);
            this.valVelocityShear.Name = "valVelocityShear";
            this.valVelocityShear.OverrideMax = false;
            this.valVelocityShear.ScaleValue = 3.2F;
            this.valVelocityShear.ShowDisabledValue = true;
            this.valVelocityShear.Size = new System.Drawing.Size(485, 15);
            this.valVelocityShear.TabIndex = 105;
            this.valVelocityShear.Text = "$1273 Shear";
            this.valVelocityShear.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valVelocityShear, null);
            this.valVelocityShear.UnitLabel = "mm/µs";
            this.valVelocityShear.UnitMode = SYTAREX.UI.UnitModes.PlainUnits;
            this.valVelocityShear.UnitSystem = SYTAREX.UI.UnitsSystem.SI;
            this.valVelocityShear.UnitWidth = 40;
            this.valVelocityShear.Value = 3.2F;
            this.valVelocityShear.ValueCM = 0.32F;
            this.valVelocityShear.ValueDM = 0.032F;
            this.valVelocityShear.ValueFT = 0.01049869F;
            this.valVelocityShear.ValueIN = 0.1259843F;
            this.valVelocityShear.ValueM = 0.0032F;
            this.valVelocityShear.ValueMM = 3.2F;
            this.valVelocityShear.Changed += new System.EventHandler(this.valVelocityShear_Changed);
            // 
            // tooltip
            // 
            this.tooltip.InitialDelay = 1000;
            this.tooltip.ShowDelay = 10000;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZennoRia.Properties.Resources.Warning;
            this.pictureBox1.Location = new System.Drawing.Point(12, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(65, 50);
            this.pictureBox1.TabIndex = 106;
            this.pictureBox1.TabStop = false;
            this.tooltip.SetToolTipImage(this.pictureBox1, null);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // btnNormalTemperatures
            // 
            this.btnNormalTemperatures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNormalTemperatures.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNormalTemperatures.Location = new System.Drawing.Point(83, 133);
            this.btnNormalTemperatures.Name = "btnNormalTemperatures";
            this.btnNormalTemperatures.Size = new System.Drawing.Size(164, 23);
            this.btnNormalTemperatures.TabIndex = 107;
            this.btnNormalTemperatures.Text = "$2162 Normal Temperature";
            this.tooltip.SetToolTipImage(this.btnNormalTemperatures, null);
            this.btnNormalTemperatures.UseVisualStyleBackColor = true;
            this.btnNormalTemperatures.Click += new System.EventHandler(this.btnNormalTemperatures_Click);
            // 
            // btnHighTemp
            // 
            this.btnHighTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHighTemp.Location = new System.Drawing.Point(420, 133);
            this.btnHighTemp.Name = "btnHighTemp";
            this.btnHighTemp.Size = new System.Drawing.Size(150, 23);
            this.btnHighTemp.TabIndex = 108;
            this.btnHighTemp.Text = "$2161 High Temperature";
            this.tooltip.SetToolTipImage(this.btnHighTemp, null);
            this.btnHighTemp.UseVisualStyleBackColor = true;
            this.btnHighTemp.Click += new System.EventHandler(this.btnHighTemp_Click);
            // 
            // frmFocalLawTemperatureVelocities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(582, 168);
            this.ControlBox = false;
            this.Controls.Add(this.btnHighTemp);
            this.Controls.Add(this.btnNormalTemperatures);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.valVelocityLong);
            this.Controls.Add(this.valVelocityShear);
            this.Controls.Add(this.lblDescription);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmFocalLawTemperatureVelocities";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$2155 Temperature-Specific Piece Velocities";
            this.tooltip.SetToolTipImage(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
