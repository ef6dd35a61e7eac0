/*
 * Lets the user edit a TOFD probe by extending the shared probe edit panel with sliders for wedge
 * elevation, crossover depth and backwall depth, plus a drop-down of preset crossover percentages.
 * The constructor builds the extra controls, localizes them and switches the base panel's
 * TOFD-only options on. LoadProbe copies the probe's values into the controls, and each Changed
 * handler writes one control back to the probe and then requests a render. UpdateReadouts enables
 * or disables the wedge and backwall sliders from the subject piece's mode. Every probe access
 * casts Probe to ZennoRia.TOFD.TOFDProbe, so the panel assumes a TOFD probe is loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Services;

using ZennoRia.UTObjects.Base;


namespace ZennoRia.UTObjects.TOFD
{
    /// <summary>
    /// Relies on the inherited controls (valAngleOffset, valFrontPosition, valTopPosition,
    /// valFrontY, infoTip, toolTips and the optTOFD options) already existing when
    /// InitializeComponent runs, because it sets their properties without creating them.
    /// </summary>
    class TOFDProbeEditPanel : ProbeEditPanel
    {
        /// <summary>
        /// Slider for the probe's WedgeElevation, with a default range of -40 to 40 mm;
        /// UpdateReadouts can disable it.
        /// </summary>
        protected SpinSlider valWedgeElevation;

        /// <summary>
        /// Button whose drop arrow opens menuCrossover, so a crossover depth can be set as a
        /// percentage of the part depth.
        /// </summary>
        private ToolButton cmdCrossOver;
        /// <summary>
        /// Slider for the probe's BackWallDepth, enabled only when the subject piece is in Custom
        /// mode; SetCrossover also reads it as the base depth in that mode.
        /// </summary>
        protected SpinSlider valBackwallDepth;
        /// <summary>
        /// Menu of preset crossover percentages; it is created with the components container, which
        /// makes that container its owner.
        /// </summary>
        private ContextMenuStrip menuCrossover;
        /// <summary>
        /// Container that owns menuCrossover.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The four menu items share the SetCrossover handler and differ only in the percentage
        /// string kept in their Tag.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        /// <summary>
        /// Slider for the probe's CrossoverDepth, written either directly by the user or by
        /// SetCrossover.
        /// </summary>
        protected SpinSlider valCrossoverDepth;

        public TOFDProbeEditPanel ()
        {
            // Must run before LocalizeControls so that the controls created here exist and get
            // their tooltips localized too.
            InitializeComponent ();

            // Localize AD hoc controls

            StaticLocalization.LocalizeControls (this, toolTips);

            // Icon that represents this probe type on the panel.
            Glyph = Properties.Resources.ProbeTypeTOFD;

            // The mirror option from the base panel is hidden for TOFD probes, while the four TOFD
            // display options and their separator below are shown.
            optMirrorProbe.Visible = false;

            optTOFDDeadZone.Visible = true;
            optTOFDResolution.Visible = true;
            optTOFDShowCrossover.Visible = true;
            optTOFDLocusCurve.Visible = true;

            sepTOFD.Visible = true;
        }

        void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container();
            this.valWedgeElevation = new SpinSlider();
            this.valCrossoverDepth = new SpinSlider();
            this.cmdCrossOver = new ToolButton();
            this.menuCrossover = new ContextMenuStrip(this.components);
            this.toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.valBackwallDepth = new SpinSlider();
            // Layout is suspended on the menu and the panel while controls are configured, and
            // resumed without an immediate layout pass at the end.
            this.menuCrossover.SuspendLayout();
            this.SuspendLayout();
            // 
            // valAngleOffset
            // 
            this.valAngleOffset.Size = new System.Drawing.Size(346, 15);
            // Angle offset and valFrontY from the base panel are hidden, and front position, wedge
            // elevation and top position take tab stops 0, 1 and 2.
            this.valAngleOffset.Visible = false;
            // 
            // valFrontPosition
            // 
            this.valFrontPosition.Glyph = global::ZennoRia.Properties.Resources.ProbePCS;
            this.valFrontPosition.Size = new System.Drawing.Size(346, 15);
            this.valFrontPosition.TabIndex = 0;
            // 
            // valTopPosition
            // 
            this.valTopPosition.Size = new System.Drawing.Size(346, 15);
            this.valTopPosition.TabIndex = 2;
            // 
            // valFrontY
            // 
            this.valFrontY.Size = new System.Drawing.Size(346, 15);
            this.valFrontY.Visible = false;
            // 
            // infoTip
            // 
            this.infoTip.Location = new System.Drawing.Point(334, 3);
            // 
            // valWedgeElevation
            // 
            this.valWedgeElevation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.valWedgeElevation.BackColor = System.Drawing.Color.Transparent;
            this.valWedgeElevation.CaptionAlignment = default(SYTAREX.UI.CaptionAlignments);
            this.valWedgeElevation.CaptionWidth = 60;
            // Wedge elevation defaults to 0 in every unit field, so it starts centred in its -40
            // to 40 span.
            this.valWedgeElevation.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.smAllRelative;
            this.valWedgeElevation.FillVisible = true;
            this.valWedgeElevation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valWedgeElevation.Format = "0.00";
            this.valWedgeElevation.Glyph = global::ZennoRia.Properties.Resources.ProbeTOFDOffset;
            this.valWedgeElevation.HardMax = 1E+07F;
            this.valWedgeElevation.HardMin = -1E+07F;
            this.valWedgeElevation.HideDisabledText = false;
            this.valWedgeElevation.Increment = 1F;
            this.valWedgeElevation.Location = new System.Drawing.Point(3, 72);
            this.valWedgeElevation.Max = 40F;
            this.valWedgeElevation.MaximumSize = new System.Drawing.Size(500, 15);
            this.valWedgeElevation.Min = -40F;
            this.valWedgeElevation.MinimumSize = new System.Drawing.Size(30, 15);
            this.valWedgeElevation.Name = "valWedgeElevation";
            this.valWedgeElevation.OverrideMax = true;
            this.valWedgeElevation.ScaleValue = 0F;
            this.valWedgeElevation.ShowDisabledValue = true;
            this.valWedgeElevation.Size = new System.Drawing.Size(347, 15);
            this.valWedgeElevation.TabIndex = 1;
            this.valWedgeElevation.Text = null;
            this.valWedgeElevation.TicSpace = 0F;
            // The tooltip text carries a prefix that the constructor hands to StaticLocalization
            // together with the control.
            this.toolTips.SetToolTip(this.valWedgeElevation, "$1562 Elevation Offset");
            this.toolTips.SetToolTipImage(this.valWedgeElevation, null);
            this.valWedgeElevation.UnitLabel = "mm";
            this.valWedgeElevation.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valWedgeElevation.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valWedgeElevation.UnitWidth = 23;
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
            this.valCrossoverDepth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.valCrossoverDepth.BackColor = System.Drawing.Color.Transparent;
            this.valCrossoverDepth.CaptionAlignment = default(SYTAREX.UI.CaptionAlignments);
            this.valCrossoverDepth.CaptionWidth = 60;
            this.valCrossoverDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.smAllRelative;
            this.valCrossoverDepth.FillVisible = true;
            this.valCrossoverDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valCrossoverDepth.Format = "0.00";
            this.valCrossoverDepth.Glyph = null;
            this.valCrossoverDepth.HardMax = 1E+07F;
            this.valCrossoverDepth.HardMin = -1E+07F;
            this.valCrossoverDepth.HideDisabledText = false;
            this.valCrossoverDepth.Increment = 1F;
            // Starts at x 23 and is 20 pixels narrower than the other sliders (327 against 347),
            // leaving room for cmdCrossOver, which sits at x -1 and is 24 wide on nearly the same
            // row (y 106 against 110).
            this.valCrossoverDepth.Location = new System.Drawing.Point(23, 110);
            this.valCrossoverDepth.Max = 40F;
            this.valCrossoverDepth.MaximumSize = new System.Drawing.Size(500, 15);
            this.valCrossoverDepth.Min = 0F;
            this.valCrossoverDepth.MinimumSize = new System.Drawing.Size(30, 15);
            this.valCrossoverDepth.Name = "valCrossoverDepth";
            this.valCrossoverDepth.OverrideMax = true;
            // The crossover default is 10 mm, and the unit fields below hold that same length in
            // each unit: 1 cm, 0.1 dm, 0.01 m, about 0.39 in and about 0.033 ft.
            this.valCrossoverDepth.ScaleValue = 10F;
            this.valCrossoverDepth.ShowDisabledValue = true;
            this.valCrossoverDepth.Size = new System.Drawing.Size(327, 15);
            this.valCrossoverDepth.TabIndex = 5;
            this.valCrossoverDepth.Text = null;
            this.valCrossoverDepth.TicSpace = 0F;
            this.toolTips.SetToolTip(this.valCrossoverDepth, "$1449 Crossover Depth");
            this.toolTips.SetToolTipImage(this.valCrossoverDepth, null);
            this.valCrossoverDepth.UnitLabel = "mm";
            this.valCrossoverDepth.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valCrossoverDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valCrossoverDepth.UnitWidth = 23;
            this.valCrossoverDepth.Value = 10F;
            this.valCrossoverDepth.ValueCM = 1F;
            this.valCrossoverDepth.ValueDM = 0.1F;
            this.valCrossoverDepth.ValueFT = 0.0328084F;
            this.valCrossoverDepth.ValueIN = 0.393701F;
            this.valCrossoverDepth.ValueM = 0.01F;
            this.valCrossoverDepth.ValueMM = 10F;
            this.valCrossoverDepth.Changed += new System.EventHandler(this.valCrossoverDepth_Changed);
            // 
            // cmdCrossOver
            // 
            this.cmdCrossOver.BackColor = System.Drawing.Color.Transparent;
            this.cmdCrossOver.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.tbbToolbar;
            this.cmdCrossOver.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.tbButton;
            this.cmdCrossOver.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.tbAction;
            this.cmdCrossOver.Checked = false;
            this.cmdCrossOver.CustomDraw = null;
            this.cmdCrossOver.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCrossOver.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.tbsShow;
            this.cmdCrossOver.DropDownControl = null;
            // Binding the menu here is what makes the drop arrow (ShowArrow, tbsShow) open the
            // percentage presets.
            this.cmdCrossOver.DropDownMenu = this.menuCrossover;
            this.cmdCrossOver.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmdCrossOver.Image = global::ZennoRia.Properties.Resources.ProbeTOFDCrossoverDepth;
            this.cmdCrossOver.Location = new System.Drawing.Point(-1, 106);
            this.cmdCrossOver.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCrossOver.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdCrossOver.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdCrossOver.Name = "cmdCrossOver";
            this.cmdCrossOver.ShowArrow = true;
            this.cmdCrossOver.ShowDisabledBackground = false;
            this.cmdCrossOver.Size = new System.Drawing.Size(24, 22);
            this.cmdCrossOver.TabIndex = 3;
            this.cmdCrossOver.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.taLeftJustify;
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
            this.menuCrossover.Size = new System.Drawing.Size(153, 114);
            this.toolTips.SetToolTipImage(this.menuCrossover, null);
            // 
            // toolStripMenuItem
            // 
            this.toolStripMenuItem.Name = "toolStripMenuItem";
            this.toolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            // SetCrossover parses this Tag as a percentage with Double.Parse, so each Tag must
            // stay a plain number; the Text is shown only to the user.
            this.toolStripMenuItem.Tag = "20";
            this.toolStripMenuItem.Text = "20% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem, null);
            this.toolStripMenuItem.Click += new System.EventHandler(this.SetCrossover);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem1.Tag = "66";
            this.toolStripMenuItem1.Text = "66% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem1, null);
            this.toolStripMenuItem1.Click += new System.EventHandler(this.SetCrossover);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem2.Tag = "75";
            this.toolStripMenuItem2.Text = "75% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem2, null);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.SetCrossover);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem3.Tag = "90";
            this.toolStripMenuItem3.Text = "90% crossover";
            this.toolTips.SetToolTipImage(this.toolStripMenuItem3, null);
            this.toolStripMenuItem3.Click += new System.EventHandler(this.SetCrossover);
            // 
            // valBackwallDepth
            // 
            this.valBackwallDepth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.valBackwallDepth.BackColor = System.Drawing.Color.Transparent;
            this.valBackwallDepth.CaptionAlignment = default(SYTAREX.UI.CaptionAlignments);
            this.valBackwallDepth.CaptionWidth = 60;
            this.valBackwallDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.smAllRelative;
            this.valBackwallDepth.FillVisible = true;
            this.valBackwallDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valBackwallDepth.Format = "0.00";
            this.valBackwallDepth.Glyph = global::ZennoRia.Properties.Resources.ProbeTOFDBackWall;
            this.valBackwallDepth.HardMax = 1E+07F;
            this.valBackwallDepth.HardMin = -1E+07F;
            this.valBackwallDepth.HideDisabledText = false;
            this.valBackwallDepth.Increment = 1F;
            // Backwall depth sits below the crossover row, defaults to 20 mm in a 0 to 100 span,
            // and its unit fields again hold that 20 mm in each unit.
            this.valBackwallDepth.Location = new System.Drawing.Point(3, 129);
            this.valBackwallDepth.Margin = new System.Windows.Forms.Padding(2);
            this.valBackwallDepth.Max = 100F;
            this.valBackwallDepth.MaximumSize = new System.Drawing.Size(500, 15);
            this.valBackwallDepth.Min = 0F;
            this.valBackwallDepth.MinimumSize = new System.Drawing.Size(30, 15);
            this.valBackwallDepth.Name = "valBackwallDepth";
            this.valBackwallDepth.OverrideMax = true;
            this.valBackwallDepth.ScaleValue = 20F;
            this.valBackwallDepth.ShowDisabledValue = true;
            this.valBackwallDepth.Size = new System.Drawing.Size(347, 15);
            this.valBackwallDepth.TabIndex = 6;
            this.valBackwallDepth.Text = null;
            this.valBackwallDepth.TicSpace = 0F;
            this.toolTips.SetToolTip(this.valBackwallDepth, "$1564 Backwall Depth");
            this.toolTips.SetToolTipImage(this.valBackwallDepth, null);
            this.valBackwallDepth.UnitLabel = "mm";
            this.valBackwallDepth.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valBackwallDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valBackwallDepth.UnitWidth = 23;
            this.valBackwallDepth.Value = 20F;
            this.valBackwallDepth.ValueCM = 2F;
            this.valBackwallDepth.ValueDM = 0.2F;
            this.valBackwallDepth.ValueFT = 0.0656168F;
            this.valBackwallDepth.ValueIN = 0.787402F;
            this.valBackwallDepth.ValueM = 0.02F;
            this.valBackwallDepth.ValueMM = 20F;
            this.valBackwallDepth.Changed += new System.EventHandler(this.valBackwallDepth_Changed);
            // 
            // TOFDProbeEditPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(233)))), ((int)(((byte)(221)))));
            // The four new controls are added to the panel's Controls collection alongside the
            // inherited ones.
            this.Controls.Add(this.valBackwallDepth);
            this.Controls.Add(this.cmdCrossOver);
            this.Controls.Add(this.valWedgeElevation);
            this.Controls.Add(this.valCrossoverDepth);
            this.Name = "TOFDProbeEditPanel";
            this.Size = new System.Drawing.Size(353, 154);
            this.toolTips.SetToolTipImage(this, null);
            // Each SetChildIndex call moves its control to index 0, pushing the earlier ones back,
            // so after this sequence valBackwallDepth ends up at index 0 and infoTip is the
            // furthest back of these nine.
            this.Controls.SetChildIndex(this.infoTip, 0);
            this.Controls.SetChildIndex(this.valFrontY, 0);
            this.Controls.SetChildIndex(this.valTopPosition, 0);
            this.Controls.SetChildIndex(this.valFrontPosition, 0);
            this.Controls.SetChildIndex(this.valAngleOffset, 0);
            this.Controls.SetChildIndex(this.valCrossoverDepth, 0);
            this.Controls.SetChildIndex(this.valWedgeElevation, 0);
            this.Controls.SetChildIndex(this.cmdCrossOver, 0);
            this.Controls.SetChildIndex(this.valBackwallDepth, 0);
            this.menuCrossover.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs the base readout update first, then adjusts which TOFD sliders can be edited for
        /// the current piece and probe.
        /// </summary>
        public override void UpdateReadouts ()
        {
            base.UpdateReadouts ();

            // True only when all three hold: the piece is Axial, the probe has some pin mode other
            // than PinNone, and it uses a wedge; in that case the elevation slider is locked.
            bool wedgeIsNull = (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode != ProbePinModes.PinNone
                && Probe.WedgeMode == ProbeWedgeModes.Wedge);

            valWedgeElevation.Enabled = !wedgeIsNull;
            // The backwall depth can only be edited for Custom pieces; for other piece modes
            // SetCrossover bases the crossover on the piece thickness instead.
            valBackwallDepth.Enabled = Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom;
            

        }

        /// <summary>
        /// Fills the controls from the loaded probe after the base panel has loaded the common
        /// values.
        /// </summary>
        protected override void LoadProbe ()
        {
            base.LoadProbe ();

            // The as-cast yields null for a probe that is not a TOFDProbe, and the property reads
            // below would then throw, so this panel must only be shown for TOFD probes.
            ZennoRia.TOFD.TOFDProbe tofdProbe = Probe as ZennoRia.TOFD.TOFDProbe;

            optTOFDDeadZone.Checked = tofdProbe.ShowDeadZones;
            optTOFDResolution.Checked = tofdProbe.ShowSpatialResolution;
            optTOFDShowCrossover.Checked = tofdProbe.ShowCrossoverDim;
            optTOFDLocusCurve.Checked = tofdProbe.ShowLocusCurve;

            // Overwrites whatever the base load put in the front position slider with IndexOffset,
            // matching valFrontPosition_Changed, which writes the slider into both fields.
            valFrontPosition.Value = tofdProbe.IndexOffset;

            valCrossoverDepth.Value = tofdProbe.CrossoverDepth;
            valWedgeElevation.Value = tofdProbe.WedgeElevation;
            valBackwallDepth.Value = tofdProbe.BackWallDepth;
        }

        /// <summary>
        /// Keeps FrontPosition and IndexOffset equal whenever the user moves the front slider, then
        /// requests a redraw.
        /// </summary>
        protected override void valFrontPosition_Changed (object sender, EventArgs e)
        {
            Probe.FrontPosition = valFrontPosition.Value;
            (Probe as ZennoRia.TOFD.TOFDProbe).IndexOffset = valFrontPosition.Value;
            RequestRender ();
        }

        /// <summary>
        /// Each slider handler copies its value straight into the matching TOFDProbe property and
        /// then requests a redraw so the view reflects the change.
        /// </summary>
        private void valWedgeElevation_Changed (object sender, EventArgs e)
        {
            (Probe as ZennoRia.TOFD.TOFDProbe).WedgeElevation = valWedgeElevation.Value;
            RequestRender ();
        }

        private void valCrossoverDepth_Changed (object sender, EventArgs e)
        {
            (Probe as ZennoRia.TOFD.TOFDProbe).CrossoverDepth = valCrossoverDepth.Value;
            RequestRender ();
        }

        /// <summary>
        /// After the backwall depth changes, the probe's property bounds are recomputed before the
        /// redraw is requested, so the render uses the updated bounds.
        /// </summary>
        private void valBackwallDepth_Changed (object sender, EventArgs e)
        {
            (Probe as ZennoRia.TOFD.TOFDProbe).BackWallDepth = valBackwallDepth.Value;
            Probe.UpdatePropertyBounds ();
            RequestRender ();

        }

        /// <summary>
        /// Handles all four crossover menu items by turning the clicked item's Tag percentage into
        /// a depth, showing it in the crossover slider and storing it on the probe.
        /// </summary>
        private void SetCrossover (object sender, EventArgs e)
        {
            // The sender must be a ToolStripMenuItem whose Tag parses as a number; a null Tag or
            // non-numeric text throws here.
            double backwallFactor = Double.Parse ((sender as ToolStripMenuItem).Tag.ToString ());
            double depth = Document.SubjectPiece.Thickness;
            // Custom pieces use the backwall slider value as the full depth, while all other piece
            // modes use the piece thickness.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom) depth = valBackwallDepth.Value;
            // For example, a 25 mm thick piece with the 66% item gives 25 * 66 / 100 = 16.5 mm,
            // and a Custom piece with a 20 mm backwall and the 75% item gives 15 mm.
            depth = depth * backwallFactor / 100.0;
            // The depth is narrowed to float to fit the slider; the value read back from the
            // slider is then the one stored on the probe, so both show the same number.
            valCrossoverDepth.Value = (float)depth;


            (Probe as ZennoRia.TOFD.TOFDProbe).CrossoverDepth = valCrossoverDepth.Value;
            RequestRender();
        }

        private void valCrossoverDepth_Changed_1(object sender, EventArgs e)
        {
            (Probe as ZennoRia.TOFD.TOFDProbe).CrossoverDepth = valCrossoverDepth.Value;
            RequestRender();
        }
    }
}
