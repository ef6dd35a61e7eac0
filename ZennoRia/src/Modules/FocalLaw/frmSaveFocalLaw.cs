/*
 * Modal dialog shown before focal laws are saved. LoadBeamset decides which options are visible
 * and enabled for the given beamset, and AnyOptions reports whether any are. The Options object
 * exposes the checked states to FocalLawHelper.MakeFocalLaws. When the high-temperature panel is
 * shown, OK requires a temperature choice and writes the edited velocities back to the subject
 * piece.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Services;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using MiraRa.Utilities;
using ZennoRia.PA;
using GroupBox = System.Windows.Forms.GroupBox;

namespace ZennoRia.Modules.FocalLaw
{
    public class frmSaveFocalLaw : Form
    {
        ZennoRia.PA.PABeamset _bs;

        private CheckBox chkOverideDisplayAngle;
        private Button btnCancel;
        private Button btnSave;
        private PictureBox pictureBox1;
        private SpinSlider valVelocityLong;
        private SpinSlider valVelocityShear;
        private Label lblDescription;
        private Panel panelHighTemp;
        private GroupBox groupBoxHighTemp;
        private RadioButton rdoNormalTemp;
        private RadioButton rdoHighTemp;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel2;
        private SuperTooltip superTooltip1;
        private IContainer components = null;

        /// <summary>
        /// Loads the subject piece's velocities into the sliders, then localizes the controls once
        /// InitializeComponent has created them.
        /// </summary>
        public frmSaveFocalLaw()
        {
            InitializeComponent();


            valVelocityLong.Value = Document.SubjectPiece.VelocityLong;
            valVelocityShear.Value = Document.SubjectPiece.VelocityShear;
            StaticLocalization.LocalizeControls(this, superTooltip1);
        }

        /// <summary>
        /// Depends on LoadBeamset having set the Enabled flags. Before that call, it reflects the
        /// designer defaults.
        /// </summary>
        public bool AnyOptions()
        {
            if (this.panelHighTemp.Enabled)
                return true;
            else if (this.chkOverideDisplayAngle.Enabled)
                return true;
            else
                return false;
        }

        public Options MyOptions
        {
            get
            {
                return new Options(this);
            }
        }

        /// <summary>
        /// Keeps a reference to the form and reads the controls on each property get, so it returns
        /// the states current at the time of reading, not a snapshot.
        /// </summary>
        public class Options
        {
            frmSaveFocalLaw _parent;
            public Options(frmSaveFocalLaw parent) { _parent = parent; }

            public bool SetRefractedAngleToZero
            {
                get
                {
                    return _parent.chkOverideDisplayAngle.Checked;
                }
            }
            public bool UseHighTempFocalLaws
            {
                get
                {
                    return _parent.rdoHighTemp.Checked;
                }
            }

        }

        /// <summary>
        /// The high-temperature panel is shown only if the probe renders high temperature. The
        /// angle override is shown only for a spread beamset on an axial piece.
        /// </summary>
        public void LoadBeamset(ZennoRia.PA.PABeamset bs)
        {
            _bs = bs;
            panelHighTemp.Visible = panelHighTemp.Enabled = _bs.Probe.RenderHighTemp;
            chkOverideDisplayAngle.Visible = chkOverideDisplayAngle.Enabled = ((_bs as ZennoRia.PA.PABeamsetSpread) != null) && (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Neither temperature button is checked initially, so the user must pick one.
            // Returning without setting DialogResult leaves the dialog open, with the group box
            // marked red.
            if (panelHighTemp.Visible)
            {
                if (rdoNormalTemp.Checked == false &&
                    rdoHighTemp.Checked == false)
                {
                    groupBoxHighTemp.BackColor = Color.Red;
                    return;
                }
                else
                    groupBoxHighTemp.BackColor = Color.FromKnownColor(KnownColor.Control);

                // The velocities are written back only when the high-temperature panel is visible.
                // Otherwise the slider edits are discarded.
                Document.SubjectPiece.VelocityLong = valVelocityLong.Value;
                Document.SubjectPiece.VelocityShear = valVelocityShear.Value;
                Controller.PieceEditor.UpdateView();
            }

            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSaveFocalLaw));
            this.chkOverideDisplayAngle = new CheckBox();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.pictureBox1 = new PictureBox();
            this.valVelocityLong = new SpinSlider();
            this.valVelocityShear = new SpinSlider();
            this.lblDescription = new Label();
            this.panelHighTemp = new Panel();
            this.groupBoxHighTemp = new GroupBox();
            this.rdoNormalTemp = new RadioButton();
            this.rdoHighTemp = new RadioButton();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.panel2 = new Panel();
            this.superTooltip1 = new SuperTooltip(this.components);
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelHighTemp.SuspendLayout();
            this.groupBoxHighTemp.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOverideDisplayAngle
            // 
            this.chkOverideDisplayAngle.AutoSize = true;
            this.chkOverideDisplayAngle.Location = new Point(3, 171);
            this.chkOverideDisplayAngle.Name = "chkOverideDisplayAngle";
            this.chkOverideDisplayAngle.Size = new Size(163, 17);
            this.chkOverideDisplayAngle.TabIndex = 0;
            this.chkOverideDisplayAngle.Text = "$2177 Override display angle";
            this.superTooltip1.SetToolTip(this.chkOverideDisplayAngle, resources.GetString("chkOverideDisplayAngle.ToolTip"));
            this.superTooltip1.SetToolTipImage(this.chkOverideDisplayAngle, null);
            this.chkOverideDisplayAngle.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(498, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "$1001 Cancel";
            this.superTooltip1.SetToolTipImage(this.btnCancel, null);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(417, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "$1000 Ok";
            this.superTooltip1.SetToolTipImage(this.btnSave, null);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ZennoRia.Properties.Resources.Warning;
            this.pictureBox1.Location = new Point(9, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(65, 50);
            this.pictureBox1.TabIndex = 112;
            this.pictureBox1.TabStop = false;
            this.superTooltip1.SetToolTipImage(this.pictureBox1, null);
            // 
            // valVelocityLong
            // 
            this.valVelocityLong.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valVelocityLong.CaptionAlignment = CaptionAlignments.Left;
            this.valVelocityLong.CaptionWidth = 100;
            this.valVelocityLong.DisplayMode = SpinSlider.SpinSliderDisplayModes.Slider;
            this.valVelocityLong.FillVisible = true;
            this.valVelocityLong.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.valVelocityLong.Format = "0.000";
            this.valVelocityLong.Glyph = null;
            this.valVelocityLong.HardMax = 1E+07F;
            this.valVelocityLong.HardMin = 0F;
            this.valVelocityLong.HideDisabledText = false;
            this.valVelocityLong.Increment = 0.1F;
            this.valVelocityLong.Key = null;
            this.valVelocityLong.Location = new Point(83, 72);
            this.valVelocityLong.Margin = new Padding(3, 2, 3, 2);
            this.valVelocityLong.Max = 15F;
            this.valVelocityLong.MaximumSize = new Size(1167, 15);
            this.valVelocityLong.Min = 0F;
            this.valVelocityLong.MinimumSize = new Size(35, 15);
            this.valVelocityLong.Name = "valVelocityLong";
            this.valVelocityLong.OverrideMax = false;
            this.valVelocityLong.ScaleValue = 3.2F;
            this.valVelocityLong.ShowDisabledValue = true;
            this.valVelocityLong.Size = new Size(468, 15);
            this.valVelocityLong.TabIndex = 110;
            this.valVelocityLong.Text = "$1272 Compression";
            this.valVelocityLong.TicSpace = 0F;
            this.superTooltip1.SetToolTipImage(this.valVelocityLong, null);
            this.valVelocityLong.UnitLabel = "mm/µs";
            this.valVelocityLong.UnitMode = UnitModes.Velocity;
            this.valVelocityLong.UnitSystem = UnitsSystem.Metric;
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
            this.valVelocityShear.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valVelocityShear.CaptionAlignment = CaptionAlignments.Left;
            this.valVelocityShear.CaptionWidth = 100;
            this.valVelocityShear.DisplayMode = SpinSlider.SpinSliderDisplayModes.Slider;
            this.valVelocityShear.FillVisible = true;
            this.valVelocityShear.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.valVelocityShear.Format = "0.000";
            this.valVelocityShear.Glyph = null;
            this.valVelocityShear.HardMax = 1E+07F;
            this.valVelocityShear.HardMin = 0F;
            this.valVelocityShear.HideDisabledText = false;
            this.valVelocityShear.Increment = 0.1F;
            this.valVelocityShear.Key = null;
            this.valVelocityShear.Location = new Point(83, 94);
            this.valVelocityShear.Margin = new Padding(3, 2, 3, 2);
            this.valVelocityShear.Max = 15F;
            this.valVelocityShear.MaximumSize = new Size(1167, 15);
            this.valVelocityShear.Min = 0F;
            this.valVelocityShear.MinimumSize = new Size(35, 15);
            this.valVelocityShear.Name = "valVelocityShear";
            this.valVelocityShear.OverrideMax = false;
            this.valVelocityShear.ScaleValue = 3.2F;
            this.valVelocityShear.ShowDisabledValue = true;
            this.valVelocityShear.Size = new Size(468, 15);
            this.valVelocityShear.TabIndex = 111;
            this.valVelocityShear.Text = "$1273 Shear";
            this.valVelocityShear.TicSpace = 0F;
            this.superTooltip1.SetToolTipImage(this.valVelocityShear, null);
            this.valVelocityShear.UnitLabel = "mm/µs";
            this.valVelocityShear.UnitMode = UnitModes.Velocity;
            this.valVelocityShear.UnitSystem = UnitsSystem.Metric;
            this.valVelocityShear.UnitWidth = 40;
            this.valVelocityShear.Value = 3.2F;
            this.valVelocityShear.ValueCM = 0.32F;
            this.valVelocityShear.ValueDM = 0.032F;
            this.valVelocityShear.ValueFT = 0.01049869F;
            this.valVelocityShear.ValueIN = 0.1259843F;
            this.valVelocityShear.ValueM = 0.0032F;
            this.valVelocityShear.ValueMM = 3.2F;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescription.Location = new Point(80, 11);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(471, 59);
            this.lblDescription.TabIndex = 109;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            this.superTooltip1.SetToolTipImage(this.lblDescription, null);
            // 
            // panelHighTemp
            // 
            this.panelHighTemp.Controls.Add(this.groupBoxHighTemp);
            this.panelHighTemp.Controls.Add(this.lblDescription);
            this.panelHighTemp.Controls.Add(this.valVelocityShear);
            this.panelHighTemp.Controls.Add(this.valVelocityLong);
            this.panelHighTemp.Controls.Add(this.pictureBox1);
            this.panelHighTemp.Location = new Point(3, 3);
            this.panelHighTemp.Name = "panelHighTemp";
            this.panelHighTemp.Size = new Size(581, 162);
            this.panelHighTemp.TabIndex = 115;
            this.superTooltip1.SetToolTipImage(this.panelHighTemp, null);
            // 
            // groupBoxHighTemp
            // 
            this.groupBoxHighTemp.Controls.Add(this.rdoNormalTemp);
            this.groupBoxHighTemp.Controls.Add(this.rdoHighTemp);
            this.groupBoxHighTemp.Location = new Point(83, 114);
            this.groupBoxHighTemp.Name = "groupBoxHighTemp";
            this.groupBoxHighTemp.Size = new Size(485, 34);
            this.groupBoxHighTemp.TabIndex = 117;
            this.groupBoxHighTemp.TabStop = false;
            this.superTooltip1.SetToolTipImage(this.groupBoxHighTemp, null);
            // 
            // rdoNormalTemp
            // 
            this.rdoNormalTemp.AutoSize = true;
            this.rdoNormalTemp.Location = new Point(6, 9);
            this.rdoNormalTemp.Name = "rdoNormalTemp";
            this.rdoNormalTemp.Size = new Size(154, 17);
            this.rdoNormalTemp.TabIndex = 115;
            this.rdoNormalTemp.TabStop = true;
            this.rdoNormalTemp.Text = "$2162 Normal Temperature";
            this.superTooltip1.SetToolTipImage(this.rdoNormalTemp, null);
            this.rdoNormalTemp.UseVisualStyleBackColor = true;
            // 
            // rdoHighTemp
            // 
            this.rdoHighTemp.AutoSize = true;
            this.rdoHighTemp.Location = new Point(336, 9);
            this.rdoHighTemp.Name = "rdoHighTemp";
            this.rdoHighTemp.Size = new Size(143, 17);
            this.rdoHighTemp.TabIndex = 116;
            this.rdoHighTemp.TabStop = true;
            this.rdoHighTemp.Text = "$2161 High Temperature";
            this.superTooltip1.SetToolTipImage(this.rdoHighTemp, null);
            this.rdoHighTemp.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panelHighTemp);
            this.flowLayoutPanel1.Controls.Add(this.chkOverideDisplayAngle);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(588, 229);
            this.flowLayoutPanel1.TabIndex = 116;
            this.superTooltip1.SetToolTipImage(this.flowLayoutPanel1, null);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Location = new Point(3, 194);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(581, 30);
            this.panel2.TabIndex = 117;
            this.superTooltip1.SetToolTipImage(this.panel2, null);
            // 
            // superTooltip1
            // 
            this.superTooltip1.InitialDelay = 1000;
            this.superTooltip1.ShowDelay = 10000;
            // 
            // frmSaveFocalLaw
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(588, 229);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "frmSaveFocalLaw";
            this.Text = "$2176 Focal Law Options";
            this.superTooltip1.SetToolTipImage(this, null);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelHighTemp.ResumeLayout(false);
            this.groupBoxHighTemp.ResumeLayout(false);
            this.groupBoxHighTemp.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
