/*
 * Shows the subject piece's compression and shear velocities on two spin sliders seeded in the
 * constructor. On OK it copies both values back to the piece and refreshes the piece editor. Each
 * button ends by setting DialogResult, which the caller reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;

namespace ZennoRia.Modules.HighTemp {
    /// <summary>
    /// Confirms the piece's compression and shear velocities for the working temperature.
    /// </summary>
    public class frmTemperatureVelocities : Form {
        private Label lblDescription;
        private Button btnCancel;
        private Button btnOK;
        private SpinSlider valVelocityLong;
        private SpinSlider valVelocityShear;
        private SuperTooltip tooltip;
        private System.Windows.Forms.PictureBox pictureBox1;
        private IContainer components = null;

        public frmTemperatureVelocities () {
            InitializeComponent ();
            // Runs after InitializeComponent, since it works on the controls and tooltip that call
            // creates.
            StaticLocalization.LocalizeControls (this, tooltip);
            // The sliders start from the piece's current values, so OK without edits writes them
            // back unchanged.
            valVelocityLong.Value = Document.SubjectPiece.VelocityLong;
            valVelocityShear.Value = Document.SubjectPiece.VelocityShear;
        }

        /// <summary>
        /// The piece is changed only here, and the editor view is refreshed before the dialog
        /// closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            Document.SubjectPiece.VelocityLong = valVelocityLong.Value;
            Document.SubjectPiece.VelocityShear = valVelocityShear.Value;
            Controller.PieceEditor.UpdateView ();
            // btnOK has no designer DialogResult, so this assignment is what ends ShowDialog with
            // OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reached from "Don't Show Again" and from Escape through CancelButton; the piece is left
        /// unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Only components, which owns the tooltip, is disposed here; base.Dispose disposes the
        /// child controls through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both sliders share settings: mm/µs label, format 0.000, increment 0.1, Min 0, Max 15 and
        /// HardMax 1E+07. The constructor overwrites their 3.2 start values.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.valVelocityLong = new SYTAREX.UI.Graphite.SpinSlider();
            this.valVelocityShear = new SYTAREX.UI.Graphite.SpinSlider();
            this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(80, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(463, 47);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = "$2154 Accurate temperature correction relies on accurate temperature-specific pie" +
                "ce velocities.  If you have not yet set temperature-accurate piece velocities, d" +
                "o so now:";
            this.tooltip.SetToolTipImage(this.lblDescription, null);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(83, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(164, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "$2156 Don\'t Show Again";
            this.tooltip.SetToolTipImage(this.btnCancel, null);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(456, 119);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "$1000 OK";
            this.tooltip.SetToolTipImage(this.btnOK, null);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // valVelocityLong
            // 
            this.valVelocityLong.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.valVelocityLong.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valVelocityLong.CaptionWidth = 100;
            this.valVelocityLong.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueFirst;
            this.valVelocityLong.FillVisible = true;
            this.valVelocityLong.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valVelocityLong.Format = "0.000";
            this.valVelocityLong.Glyph = null;
            this.valVelocityLong.HardMax = 1E+07F;
            this.valVelocityLong.HardMin = 0F;
            this.valVelocityLong.HideDisabledText = false;
            this.valVelocityLong.Increment = 0.1F;
            this.valVelocityLong.Location = new System.Drawing.Point(83, 58);
            this.valVelocityLong.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valVelocityLong.Max = 15F;
            this.valVelocityLong.MaximumSize = new System.Drawing.Size(1167, 15);
            this.valVelocityLong.Min = 0F;
            this.valVelocityLong.MinimumSize = new System.Drawing.Size(35, 15);
            this.valVelocityLong.Name = "valVelocityLong";
            this.valVelocityLong.OverrideMax = false;
            this.valVelocityLong.ScaleValue = 3.2F;
            this.valVelocityLong.ShowDisabledValue = true;
            this.valVelocityLong.Size = new System.Drawing.Size(460, 15);
            this.valVelocityLong.TabIndex = 104;
            this.valVelocityLong.Text = "$1272 Compression";
            this.valVelocityLong.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valVelocityLong, null);
            this.valVelocityLong.UnitLabel = "mm/µs";
            this.valVelocityLong.UnitMode = SYTAREX.UI.UnitModes.Fraction;
            this.valVelocityLong.UnitSystem = SYTAREX.UI.UnitsSystem.Custom;
            this.valVelocityLong.UnitWidth = 40;
            this.valVelocityLong.Value = 3.2F;
            this.valVelocityLong.ValueCM = 0.32F;
            this.valVelocityLong.ValueDM = 0.032F;
            this.valVelocityLong.ValueFT = 0.01049869F;
            this.valVelocityLong.ValueIN = 0.1259843F;
            this.valVelocityLong.ValueM = 0.0032F;
            this.valVelocityLong.ValueMM = 3.2F;
            // 
            // valVelocityShear
            // 
            this.valVelocityShear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.valVelocityShear.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valVelocityShear.CaptionWidth = 100;
            this.valVelocityShear.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueFirst;
            this.valVelocityShear.FillVisible = true;
            this.valVelocityShear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valVelocityShear.Format = "0.000";
            this.valVelocityShear.Glyph = null;
            this.valVelocityShear.HardMax = 1E+07F;
            this.valVelocityShear.HardMin = 0F;
            this.valVelocityShear.HideDisabledText = false;
            this.valVelocityShear.Increment = 0.1F;
            this.valVelocityShear.Location = new System.Drawing.Point(83, 80);
            this.valVelocityShear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valVelocityShear.Max = 15F;
            this.valVelocityShear.MaximumSize = new System.Drawing.Size(1167, 15);
            this.valVelocityShear.Min = 0F;
            this.valVelocityShear.MinimumSize = new System.Drawing.Size(35, 15);
            this.valVelocityShear.Name = "valVelocityShear";
            this.valVelocityShear.OverrideMax = false;
            this.valVelocityShear.ScaleValue = 3.2F;
            this.valVelocityShear.ShowDisabledValue = true;
            this.valVelocityShear.Size = new System.Drawing.Size(460, 15);
            this.valVelocityShear.TabIndex = 105;
            this.valVelocityShear.Text = "$1273 Shear";
            this.valVelocityShear.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valVelocityShear, null);
            this.valVelocityShear.UnitLabel = "mm/µs";
            this.valVelocityShear.UnitMode = SYTAREX.UI.UnitModes.Fraction;
            this.valVelocityShear.UnitSystem = SYTAREX.UI.UnitsSystem.Custom;
            this.valVelocityShear.UnitWidth = 40;
            this.valVelocityShear.Value = 3.2F;
            this.valVelocityShear.ValueCM = 0.32F;
            this.valVelocityShear.ValueDM = 0.032F;
            this.valVelocityShear.ValueFT = 0.01049869F;
            this.valVelocityShear.ValueIN = 0.1259843F;
            this.valVelocityShear.ValueM = 0.0032F;
            this.valVelocityShear.ValueMM = 3.2F;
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
            // 
            // frmTemperatureVelocities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(557, 154);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.valVelocityLong);
            this.Controls.Add(this.valVelocityShear);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmTemperatureVelocities";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$2155 Temperature-Specific Piece Velocities";
            this.tooltip.SetToolTipImage(this, null);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
