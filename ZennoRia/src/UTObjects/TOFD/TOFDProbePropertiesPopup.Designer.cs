using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;

namespace ZennoRia.UTObjects.TOFD
{
    /// <summary>
    /// Controls the probe editing configuration in the Inspection Geometry Editor.
    /// </summary>
    public class TOFDProbePropertiesPopup : ZennoRia.UTObjects.Base.ProbePropertiesPopup
    {

        #region Control Definition

        public TOFDProbePropertiesPopup()
            : base()
        {
            InitializeComponent();
            SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this, toolTips);

            optMirrorProbe.Visible = false;
            optTOFDDeadZone.Visible = true;
            optTOFDResolution.Visible = true;
            optTOFDShowCrossover.Visible = true;
            optTOFDLocusCurve.Visible = true;
            sepTOFD.Visible = true;
        }

        #endregion

        protected SpinSlider valBackwallDepth;
        private ToolButton cmdCrossOver;
        protected SpinSlider valWedgeElevation;
        protected SpinSlider valCrossoverDepth;
        private System.Windows.Forms.ContextMenuStrip menuCrossover;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.ComponentModel.IContainer components = null;

        public override void LoadProbe()
        {
            base.LoadProbe();
            var p = (ZennoRia.TOFD.TOFDProbe)Probe;

            optTOFDDeadZone.Checked = p.ShowDeadZones;
            optTOFDResolution.Checked = p.ShowSpatialResolution;
            optTOFDShowCrossover.Checked = p.ShowCrossoverDim;
            optTOFDLocusCurve.Checked = p.ShowLocusCurve;
            valFrontPosition.Value = p.IndexOffset;
            valCrossoverDepth.Value = p.CrossoverDepth;
            valWedgeElevation.Value = p.WedgeElevation;
            valBackwallDepth.Value = p.BackWallDepth;
        }

        private void SetCrossover(object sender, System.EventArgs e)
        {
            var crossoverRatio = double.Parse((sender as System.Windows.Forms.ToolStripMenuItem).Tag.ToString());

            // Ratio of thickness.
            double depth = Document.SubjectPiece.Thickness;

            // If custom, use the backwall depth instead.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom)
                depth = valBackwallDepth.Value;

            depth = depth * crossoverRatio / 100.0;
            valCrossoverDepth.Value = (float) depth;
            ((ZennoRia.TOFD.TOFDProbe)Probe).CrossoverDepth = valCrossoverDepth.Value;
            RequestRender();

        }
        public override void UpdateReadout()
        {
            base.UpdateReadout();

            // Wedge elevation is greyed out when axial cylindrical.
            bool gray = Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && 
                Probe.PinMode != ProbePinModes.PinNone &&
                Probe.WedgeMode == ProbeWedgeModes.Wedge;

            valWedgeElevation.Enabled = !gray;
            valBackwallDepth.Enabled = Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom;
        }

        protected void valFrontPosition_Changed(object sender, System.EventArgs e)
        {
            ((ZennoRia.TOFD.TOFDProbe)Probe).IndexOffset = valFrontPosition.Value;
            RequestRender();
        }

        private void valWedgeElevation_Changed(object sender, System.EventArgs e)
        {
            ((ZennoRia.TOFD.TOFDProbe)Probe).WedgeElevation = valWedgeElevation.Value;
            RequestRender();

        }
        private void valCrossoverDepth_Changed(object sender, System.EventArgs e)
        {
            ((ZennoRia.TOFD.TOFDProbe)Probe).CrossoverDepth = valCrossoverDepth.Value;
            RequestRender();
        }
        private void valBackwallDepth_Changed(object sender, System.EventArgs e)
        {
            ((ZennoRia.TOFD.TOFDProbe)Probe).BackWallDepth = valBackwallDepth.Value;
            Probe.UpdatePropertyBounds();
            RequestRender();
        }
        #region Control Definition

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.valBackwallDepth = new SYTAREX.UI.Graphite.SpinSlider();
            this.cmdCrossOver = new SYTAREX.UI.Plastic.ToolButton();
            this.menuCrossover = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.valWedgeElevation = new SYTAREX.UI.Graphite.SpinSlider();
            this.valCrossoverDepth = new SYTAREX.UI.Graphite.SpinSlider();
            this.menuCrossover.SuspendLayout();
            this.SuspendLayout();
            // 
            // valAngleOffset
            // 
            this.valAngleOffset.Location = new System.Drawing.Point(304, 35);
            this.valAngleOffset.Size = new System.Drawing.Size(336, 15);
            this.valAngleOffset.TabIndex = 1;
            this.toolTips.SetToolTip(this.valAngleOffset, "Probe Rotation");
            this.toolTips.SetToolTipImage(this.valAngleOffset, null);
            this.valAngleOffset.Visible = false;
            // 
            // valFrontPosition
            // 
            this.valFrontPosition.Glyph = global::ZennoRia.Properties.Resources.ProbePCS;
            this.valFrontPosition.Location = new System.Drawing.Point(4, 55);
            this.valFrontPosition.Size = new System.Drawing.Size(333, 15);
            this.valFrontPosition.TabIndex = 2;
            this.toolTips.SetToolTip(this.valFrontPosition, "$1563 Index Offset");
            this.toolTips.SetToolTipImage(this.valFrontPosition, null);
            this.valFrontPosition.UnitWidth = 27;
            this.valFrontPosition.Changed += new System.EventHandler(this.valFrontPosition_Changed);
            // 
            // valFrontY
            // 
            this.valFrontY.Location = new System.Drawing.Point(304, 23);
            this.valFrontY.Size = new System.Drawing.Size(336, 15);
            this.valFrontY.TabIndex = 0;
            this.toolTips.SetToolTip(this.valFrontY, "Probe Elevation");
            this.toolTips.SetToolTipImage(this.valFrontY, null);
            this.valFrontY.Visible = false;
            // 
            // valTopPosition
            // 
            this.valTopPosition.Location = new System.Drawing.Point(4, 94);
            this.valTopPosition.Size = new System.Drawing.Size(333, 15);
            this.valTopPosition.TabIndex = 4;
            this.toolTips.SetToolTip(this.valTopPosition, "$1194 Probe Position (Top View)");
            this.toolTips.SetToolTipImage(this.valTopPosition, null);
            this.valTopPosition.UnitWidth = 27;
            // 
            // infoTip
            // 
            this.infoTip.Location = new System.Drawing.Point(317, 3);
            // 
            // valBackwallDepth
            // 
            this.valBackwallDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valBackwallDepth.BackColor = System.Drawing.Color.Transparent;
            this.valBackwallDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valBackwallDepth.CaptionWidth = 60;
            this.valBackwallDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Textbox;
            this.valBackwallDepth.FillVisible = true;
            this.valBackwallDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valBackwallDepth.Format = "0.00";
            this.valBackwallDepth.Glyph = global::ZennoRia.Properties.Resources.ProbeTOFDBackWall;
            this.valBackwallDepth.HardMax = 10000000F;
            this.valBackwallDepth.HardMin = -10000000F;
            this.valBackwallDepth.HideDisabledText = false;
            this.valBackwallDepth.Increment = 1F;
            this.valBackwallDepth.Location = new System.Drawing.Point(4, 134);
            this.valBackwallDepth.Margin = new System.Windows.Forms.Padding(2);
            this.valBackwallDepth.Max = 100F;
            this.valBackwallDepth.MaximumSize = new System.Drawing.Size(500, 15);
            this.valBackwallDepth.Min = 0F;
            this.valBackwallDepth.MinimumSize = new System.Drawing.Size(30, 15);
            this.valBackwallDepth.Name = "valBackwallDepth";
            this.valBackwallDepth.OverrideMax = true;
            this.valBackwallDepth.ScaleValue = 23F;
            this.valBackwallDepth.Size = new System.Drawing.Size(333, 15);
            this.valBackwallDepth.TabIndex = 7;
            this.valBackwallDepth.Text = null;
            this.valBackwallDepth.TicSpace = 0F;
            this.toolTips.SetToolTip(this.valBackwallDepth, "$1564 Backwall Depth");
            this.toolTips.SetToolTipImage(this.valBackwallDepth, null);
            this.valBackwallDepth.UnitLabel = "mm";
            this.valBackwallDepth.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valBackwallDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            this.valBackwallDepth.UnitWidth = 27;
            this.valBackwallDepth.Value = 23F;
            this.valBackwallDepth.ValueCM = 2.3F;
            this.valBackwallDepth.ValueDM = 0.23F;
            this.valBackwallDepth.ValueFT = 0.07545932F;
            this.valBackwallDepth.ValueIN = 0.9055123F;
            this.valBackwallDepth.ValueM = 0.023F;
            this.valBackwallDepth.ValueMM = 23F;
            this.valBackwallDepth.Changed += new System.EventHandler(this.valBackwallDepth_Changed);
            // 
            // cmdCrossOver
            // 
            this.cmdCrossOver.BackColor = System.Drawing.Color.Transparent;
            this.cmdCrossOver.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Themed;
            this.cmdCrossOver.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.MenuButton;
            this.cmdCrossOver.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
            this.cmdCrossOver.Checked = false;
            this.cmdCrossOver.CustomDraw = null;
            this.cmdCrossOver.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCrossOver.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Default;
            this.cmdCrossOver.DropDownControl = null;
            this.cmdCrossOver.DropDownMenu = this.menuCrossover;
            this.cmdCrossOver.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdCrossOver.Image = global::ZennoRia.Properties.Resources.ProbeTOFDCrossoverDepth;
            this.cmdCrossOver.Location = new System.Drawing.Point(0, 111);
            this.cmdCrossOver.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCrossOver.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdCrossOver.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdCrossOver.Name = "cmdCrossOver";
            this.cmdCrossOver.ShowArrow = true;
            this.cmdCrossOver.ShowDisabledBackground = false;
            this.cmdCrossOver.Size = new System.Drawing.Size(24, 22);
            this.cmdCrossOver.TabIndex = 5;
            this.cmdCrossOver.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
            this.toolTips.SetToolTip(this.cmdCrossOver, "$1449 Crossover Depth");
            this.toolTips.SetToolTipImage(this.cmdCrossOver, null);
            // 
            // menuCrossover
            // 
            this.menuCrossover.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.menuCrossover.Name = "menuCrossover";
            this.menuCrossover.Size = new System.Drawing.Size(150, 92);
            this.toolTips.SetToolTipImage(this.menuCrossover, null);
            // 
            // toolStripMenuItem
            // 
            this.toolStripMenuItem.Name = "toolStripMenuItem";
            this.toolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem.Tag = "20";
            this.toolStripMenuItem.Text = "20% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem, null);
            this.toolStripMenuItem.Click += new System.EventHandler(this.SetCrossover);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem1.Tag = "66";
            this.toolStripMenuItem1.Text = "66% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem1, null);
            this.toolStripMenuItem1.Click += new System.EventHandler(this.SetCrossover);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem2.Tag = "75";
            this.toolStripMenuItem2.Text = "75% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem2, null);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.SetCrossover);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem3.Tag = "90";
            this.toolStripMenuItem3.Text = "90% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem3, null);
            this.toolStripMenuItem3.Click += new System.EventHandler(this.SetCrossover);
            // 
            // valWedgeElevation
            // 
            this.valWedgeElevation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valWedgeElevation.BackColor = System.Drawing.Color.Transparent;
            this.valWedgeElevation.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWedgeElevation.CaptionWidth = 60;
            this.valWedgeElevation.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Textbox;
            this.valWedgeElevation.FillVisible = true;
            this.valWedgeElevation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valWedgeElevation.Format = "0.00";
            this.valWedgeElevation.Glyph = global::ZennoRia.Properties.Resources.ProbeTOFDOffset;
            this.valWedgeElevation.HardMax = 10000000F;
            this.valWedgeElevation.HardMin = -10000000F;
            this.valWedgeElevation.HideDisabledText = false;
            this.valWedgeElevation.Increment = 1F;
            this.valWedgeElevation.Location = new System.Drawing.Point(4, 74);
            this.valWedgeElevation.Max = 40F;
            this.valWedgeElevation.MaximumSize = new System.Drawing.Size(500, 15);
            this.valWedgeElevation.Min = -40F;
            this.valWedgeElevation.MinimumSize = new System.Drawing.Size(30, 15);
            this.valWedgeElevation.Name = "valWedgeElevation";
            this.valWedgeElevation.OverrideMax = true;
            this.valWedgeElevation.ScaleValue = 0F;
            this.valWedgeElevation.Size = new System.Drawing.Size(333, 15);
            this.valWedgeElevation.TabIndex = 3;
            this.valWedgeElevation.Text = null;
            this.valWedgeElevation.TicSpace = 0F;
            this.toolTips.SetToolTip(this.valWedgeElevation, "$1562 Elevation Offset");
            this.toolTips.SetToolTipImage(this.valWedgeElevation, null);
            this.valWedgeElevation.UnitLabel = "mm";
            this.valWedgeElevation.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valWedgeElevation.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            this.valWedgeElevation.UnitWidth = 27;
            this.valWedgeElevation.Value = 0F;
            this.valWedgeElevation.ValueCM = 0F;
            this.valWedgeElevation.ValueDM = 0F;
            this.valWedgeElevation.ValueFT = 0F;
            this.valWedgeElevation.ValueIN = 0F;
            this.valWedgeElevation.ValueM = 0F;
            this.valWedgeElevation.ValueMM = 0F;
            this.valWedgeElevation.Changed += new System.EventHandler(this.valWedgeElevation_Changed);
            // 
            // valCrossoverDepth
            // 
            this.valCrossoverDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valCrossoverDepth.BackColor = System.Drawing.Color.Transparent;
            this.valCrossoverDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valCrossoverDepth.CaptionWidth = 60;
            this.valCrossoverDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Textbox;
            this.valCrossoverDepth.FillVisible = true;
            this.valCrossoverDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valCrossoverDepth.Format = "0.00";
            this.valCrossoverDepth.Glyph = null;
            this.valCrossoverDepth.HardMax = 10000000F;
            this.valCrossoverDepth.HardMin = -10000000F;
            this.valCrossoverDepth.HideDisabledText = false;
            this.valCrossoverDepth.Increment = 1F;
            this.valCrossoverDepth.Location = new System.Drawing.Point(23, 114);
            this.valCrossoverDepth.Max = 40F;
            this.valCrossoverDepth.MaximumSize = new System.Drawing.Size(500, 15);
            this.valCrossoverDepth.Min = 0F;
            this.valCrossoverDepth.MinimumSize = new System.Drawing.Size(30, 15);
            this.valCrossoverDepth.Name = "valCrossoverDepth";
            this.valCrossoverDepth.OverrideMax = true;
            this.valCrossoverDepth.ScaleValue = 10F;
            this.valCrossoverDepth.Size = new System.Drawing.Size(314, 15);
            this.valCrossoverDepth.TabIndex = 6;
            this.valCrossoverDepth.Text = null;
            this.valCrossoverDepth.TicSpace = 0F;
            this.toolTips.SetToolTip(this.valCrossoverDepth, "$1449 Crossover Depth");
            this.toolTips.SetToolTipImage(this.valCrossoverDepth, null);
            this.valCrossoverDepth.UnitLabel = "mm";
            this.valCrossoverDepth.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valCrossoverDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Default;
            this.valCrossoverDepth.UnitWidth = 27;
            this.valCrossoverDepth.Value = 10F;
            this.valCrossoverDepth.ValueCM = 1F;
            this.valCrossoverDepth.ValueDM = 0.1F;
            this.valCrossoverDepth.ValueFT = 0.0328084F;
            this.valCrossoverDepth.ValueIN = 0.393701F;
            this.valCrossoverDepth.ValueM = 0.01F;
            this.valCrossoverDepth.ValueMM = 10F;
            this.valCrossoverDepth.Changed += new System.EventHandler(this.valCrossoverDepth_Changed);
            // 
            // TOFDProbePropertiesPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(233)))), ((int)(((byte)(221)))));
            this.Controls.Add(this.valCrossoverDepth);
            this.Controls.Add(this.valBackwallDepth);
            this.Controls.Add(this.cmdCrossOver);
            this.Controls.Add(this.valWedgeElevation);
            this.Name = "TOFDProbePropertiesPopup";
            this.Size = new System.Drawing.Size(336, 188);
            this.toolTips.SetToolTipImage(this, null);
            this.Controls.SetChildIndex(this.infoTip, 0);
            this.Controls.SetChildIndex(this.valTopPosition, 0);
            this.Controls.SetChildIndex(this.valFrontY, 0);
            this.Controls.SetChildIndex(this.valFrontPosition, 0);
            this.Controls.SetChildIndex(this.valAngleOffset, 0);
            this.Controls.SetChildIndex(this.valWedgeElevation, 0);
            this.Controls.SetChildIndex(this.cmdCrossOver, 0);
            this.Controls.SetChildIndex(this.valBackwallDepth, 0);
            this.Controls.SetChildIndex(this.valCrossoverDepth, 0);
            this.menuCrossover.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }

}
