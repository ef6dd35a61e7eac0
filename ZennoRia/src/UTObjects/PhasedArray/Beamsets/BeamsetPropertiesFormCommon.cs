/*
 * Base beamset form that builds a shared toolbar of toggles, drop-downs and sliders and copies
 * their state to and from the bound beamset. LoadBeamsetProperties fills the controls under the
 * _loading guard, then refreshes the element preview. Toggle clicks and slider changes go through
 * UpdateDrawing, which saves every control back to the beamset and requests a render. Beam mode
 * and crop type are written by their own handlers, which reload the form afterwards. Closing by
 * the user records an undo snapshot and hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using ZennoRia.AScan;
using ZennoRia.Controls;
using ZennoRia.PA;

namespace ZennoRia.UTObjects.PhasedArray.Beamsets
{
    /// <summary>
    /// Beamset form with the toolbar every beamset type shares (display toggles, focus, gate,
    /// crop, wave mode, A-scan and focal-law export), the element preview and the beam style.
    /// Derived forms add their sliders below the toolbar and hide what does not apply.
    /// </summary>
    public class BeamsetPropertiesFormCommon : BeamsetPropertiesForm
    {
        /// <summary>
        /// True while LoadBeamsetProperties fills the controls, so their change events do not write
        /// half-loaded values back to the beamset.
        /// </summary>
        private bool _loading;

        protected ToolStrip toolBar;
        protected ToolStripButton cmdShowAScan, cmdShowGate, cmdShowNearField, cmdShowBeamSpread, cmdShowWeldRefAngle, cmdCatch,
            cmdShowDimVPath, cmdShowDimSurfaceDistance, cmdShowDimBeamExitWedge, cmdShowDimBeamExitWeld, cmdCenterBeams,
            cmdShowWavelets, cmdExportFocalLaw, cmdShowFocusLines, cmdShowElements, cmdBeamModeShear, cmdBeamModeLong, cmdBeamModeBoth;
        protected ToolStripDropDownButton cmdFocusType, cmdCropMode;
        protected ToolStripSeparator sepAScan, toolStripSeparator2, sep2, sep4, sepSpread, sep6;
        protected SpinSlider valCrop, valFocusLength, valGateStart, valGateLength;
        protected ElementUsageRenderer Preview;
        protected BeamStyle beamStyle;
        protected HelpProvider theHelpProvider;

        public BeamsetPropertiesFormCommon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Buttons join the toolbar in creation order. Every button, toggle or not, also runs
        /// UpdateDrawing on click, ahead of any handler attached later.
        /// </summary>
        private ToolStripButton NewButton(string text, Image image, bool toggle = true)
        {
            ToolStripButton b = new ToolStripButton(text, image);
            b.DisplayStyle = ToolStripItemDisplayStyle.Image;
            b.CheckOnClick = toggle;
            b.Click += UpdateDrawing;
            toolBar.Items.Add(b);
            return b;
        }

        private ToolStripSeparator NewSeparator()
        {
            ToolStripSeparator s = new ToolStripSeparator();
            toolBar.Items.Add(s);
            return s;
        }

        /// <summary>
        /// Each slider starts at 300 by 15 pixels; the crop slider is resized after it is made.
        /// </summary>
        private static SpinSlider NewSlider(string text, float min, float max, UnitModes unitMode)
        {
            SpinSlider s = new SpinSlider();
            s.Text = text;
            s.Min = min;
            s.Max = max;
            s.UnitMode = unitMode;
            s.Size = new Size(300, 15);
            return s;
        }

        /// <summary>
        /// Builds the toolbar in display order. The focus-length slider is hosted inside the focus
        /// drop-down, and the gate sliders appear on a right-click of the gate button. Each crop
        /// value gets one menu item. The four dimension buttons start hidden. The crop slider,
        /// preview and beam style sit below the toolbar at fixed positions.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            theHelpProvider = new HelpProvider();
            toolBar = new ToolStrip();
            toolBar.GripStyle = ToolStripGripStyle.Hidden;
            toolBar.Dock = DockStyle.Top;

            cmdBeamModeShear = NewButton("Shear", Properties.Resources.BeamTypeShear, false);
            cmdBeamModeLong = NewButton("Compression", Properties.Resources.BeamTypeLong, false);
            cmdBeamModeBoth = NewButton("Shear and Compression", Properties.Resources.BeamType, false);
            cmdBeamModeBoth.Visible = false;
            cmdBeamModeShear.Click += (s, e) => SetVelocityMode(VelocityModes.Shear);
            cmdBeamModeLong.Click += (s, e) => SetVelocityMode(VelocityModes.Longitudinal);
            cmdBeamModeBoth.Click += (s, e) => SetVelocityMode(VelocityModes.Both);
            sep2 = NewSeparator();

            cmdFocusType = new ToolStripDropDownButton("Focus", Properties.Resources.FocusNone);
            cmdFocusType.DisplayStyle = ToolStripItemDisplayStyle.Image;
            AddFocusItem(FocusTypes.None, "No Focus", Properties.Resources.FocusNone);
            AddFocusItem(FocusTypes.Depth, "Depth", Properties.Resources.FocusDepth);
            AddFocusItem(FocusTypes.Projection, "Projection", Properties.Resources.FocusProjection);
            AddFocusItem(FocusTypes.HalfPath, "Half Path", Properties.Resources.FocusHalfPath);
            valFocusLength = NewSlider("Focus Length", 0, 300, UnitModes.Length);
            valFocusLength.Changed += UpdateDrawing;
            cmdFocusType.DropDownItems.Add(new ToolStripControlHost(valFocusLength));
            toolBar.Items.Add(cmdFocusType);

            cmdShowGate = NewButton("Gate", Properties.Resources.Gate);
            valGateStart = NewSlider("Gate Start", 0, 500, UnitModes.Length);
            valGateLength = NewSlider("Gate Length", 0, 500, UnitModes.Length);
            valGateStart.Changed += UpdateDrawing;
            valGateLength.Changed += UpdateDrawing;
            cmdShowGate.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowGateSliders(); };
            cmdShowNearField = NewButton("Near Field", Properties.Resources.NearField);
            cmdShowBeamSpread = NewButton("Beam Spread", Properties.Resources.BeamSpread);
            sepSpread = NewSeparator();
            cmdShowWeldRefAngle = NewButton("Weld Reflection Angle", Properties.Resources.BeamReflectWeld);
            cmdCatch = NewButton("Catch", Properties.Resources.BeamCatch);
            cmdShowElements = NewButton("Show Elements", Properties.Resources.ShowElements);
            cmdCenterBeams = NewButton("Show Beams", Properties.Resources.BeamCoverage);
            sep4 = NewSeparator();

            cmdCropMode = new ToolStripDropDownButton("Crop", Properties.Resources.CropOff);
            cmdCropMode.DisplayStyle = ToolStripItemDisplayStyle.Image;
            foreach (PABeamset.CroppingTypeEnum crop in Enum.GetValues(typeof(PABeamset.CroppingTypeEnum)))
            {
                PABeamset.CroppingTypeEnum value = crop;
                ToolStripMenuItem item = new ToolStripMenuItem(crop.ToString());
                item.Tag = value;
                item.Click += (s, e) => SetCropType(value);
                cmdCropMode.DropDownItems.Add(item);
            }
            toolBar.Items.Add(cmdCropMode);

            cmdShowDimVPath = NewButton("V-Path Distance", Properties.Resources.DimV);
            cmdShowDimSurfaceDistance = NewButton("Surface Distance", Properties.Resources.DimSurface);
            cmdShowDimBeamExitWedge = NewButton("Beam Exit to Wedge Front", Properties.Resources.DimBeamExit);
            cmdShowDimBeamExitWeld = NewButton("Beam Exit to Weld", Properties.Resources.DimWedge);
            toolStripSeparator2 = NewSeparator();
            cmdShowFocusLines = NewButton("Focus Lines", Properties.Resources.BeamShowFocusLines);
            cmdShowWavelets = NewButton("Wavelets", Properties.Resources.beamWavelets);
            sep6 = NewSeparator();
            cmdShowAScan = NewButton("A-Scan", Properties.Resources.AScan, false);
            cmdShowAScan.Click += (s, e) => { if (_beamset is IAScanDataProvider) Controller.AttachAScan((IAScanDataProvider)_beamset); };
            sepAScan = NewSeparator();
            cmdExportFocalLaw = NewButton("Export Focal Laws", Properties.Resources.SaveFocalLaw, false);
            cmdExportFocalLaw.Click += (s, e) => _beamset.SaveFocalLaw();
            foreach (ToolStripButton b in new[] { cmdShowDimVPath, cmdShowDimSurfaceDistance, cmdShowDimBeamExitWedge, cmdShowDimBeamExitWeld })
                b.Visible = false;

            valCrop = NewSlider("Crop", 0, 500, UnitModes.Length);
            valCrop.Location = new Point(3, 33);
            valCrop.Size = new Size(478, 15);
            valCrop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valCrop.Changed += UpdateDrawing;

            Preview = new ElementUsageRenderer();
            Preview.Location = new Point(4, 135);
            Preview.Size = new Size(475, 70);
            Preview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            beamStyle = new BeamStyle();
            beamStyle.Location = new Point(0, 211);
            beamStyle.Size = new Size(484, 27);
            beamStyle.Changed += UpdateDrawing;

            Controls.Add(valCrop);
            Controls.Add(Preview);
            Controls.Add(beamStyle);
            Controls.Add(toolBar);
            ClientSize = new Size(484, 238);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Items are added in the order None, Depth, Projection, Half Path, ahead of the
        /// focus-length host. LoadBeamsetProperties picks the button image by item index, taking
        /// each FocusTypes value as its index.
        /// </summary>
        private void AddFocusItem(FocusTypes type, string text, Image image)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, image);
            // The focus type is set directly, and then UpdateDrawing saves the other controls and
            // renders.
            item.Click += (s, e) => { if (_loading) return; _beamset.FocusType = type; cmdFocusType.Image = image; UpdateDrawing(s, e); };
            cmdFocusType.DropDownItems.Add(item);
        }

        private void ShowGateSliders()
        {
            // Each right-click builds a new drop-down around the same two gate sliders and opens
            // it just below the gate button.
            ToolStripDropDown drop = new ToolStripDropDown();
            drop.Items.Add(new ToolStripControlHost(valGateStart));
            drop.Items.Add(new ToolStripControlHost(valGateLength));
            drop.Show(toolBar, cmdShowGate.Bounds.Left, cmdShowGate.Bounds.Bottom);
        }

        private void SetVelocityMode(VelocityModes mode)
        {
            if (_loading || _beamset == null) return;
            _beamset.VelocityMode = mode;
            // The beam-mode buttons do not toggle themselves, so the reload sets their checks to
            // match the new mode.
            LoadBeamsetProperties();
            RequestRender();
        }

        private void SetCropType(PABeamset.CroppingTypeEnum crop)
        {
            if (_loading || _beamset == null) return;
            _beamset.BeamCropType = crop;
            // The reload switches the slider's visibility, the crop image and the slider value to
            // the new crop type.
            LoadBeamsetProperties();
            RequestRender();
        }

        protected void UpdateDrawing(object sender, EventArgs e)
        {
            // Changes are ignored while loading or when no beamset is bound.
            if (_loading || _beamset == null) return;
            SaveBeamsetProperties();
            RequestRender();
        }

        /// <summary>
        /// The crop slider edits the value of the selected crop type: a distance, a signal level
        /// or a time.
        /// </summary>
        private void LoadCropSlider()
        {
            // Signal crop loads BeamCropSignal, and Time or TimeProbe loads BeamCropTime. Any
            // other type, None included, loads BeamCropDistance, though the slider is hidden for
            // None.
            PABeamset.CroppingTypeEnum crop = _beamset.BeamCropType;
            valCrop.Visible = crop != PABeamset.CroppingTypeEnum.None;
            cmdCropMode.Image = crop == PABeamset.CroppingTypeEnum.None ? Properties.Resources.CropOff : Properties.Resources.CropOn;
            if (crop == PABeamset.CroppingTypeEnum.Signal) valCrop.Value = (float)_beamset.BeamCropSignal;
            else if (crop == PABeamset.CroppingTypeEnum.Time || crop == PABeamset.CroppingTypeEnum.TimeProbe) valCrop.Value = (float)_beamset.BeamCropTime;
            else valCrop.Value = (float)_beamset.BeamCropDistance;
        }

        public override void LoadBeamsetProperties()
        {
            if (_beamset == null) return;
            // finally clears the guard even if a getter throws, so later edits are not silently
            // dropped.
            _loading = true;
            try
            {
                cmdShowGate.Checked = _beamset.GateShow;
                cmdShowNearField.Checked = _beamset.ShowNearField;
                cmdShowBeamSpread.Checked = _beamset.ShowBeamSpread;
                cmdShowWeldRefAngle.Checked = _beamset.ShowWeldRefAngle;
                cmdCatch.Checked = _beamset.ShowCatch;
                cmdShowElements.Checked = _beamset.ShowElements;
                cmdCenterBeams.Checked = _beamset.ShowCenterBeams;
                cmdShowFocusLines.Checked = _beamset.ShowFocusLines;
                cmdShowWavelets.Checked = _beamset.ShowWavelets;
                // The A-scan button and its separator show only when the beamset can supply A-scan
                // data.
                cmdShowAScan.Visible = sepAScan.Visible = _beamset is IAScanDataProvider;
                cmdBeamModeShear.Checked = _beamset.VelocityMode == VelocityModes.Shear;
                cmdBeamModeLong.Checked = _beamset.VelocityMode == VelocityModes.Longitudinal;
                cmdBeamModeBoth.Checked = _beamset.VelocityMode == VelocityModes.Both;
                // Looks up the drop-down item whose index equals the focus type's numeric value,
                // which is how AddFocusItem ordered them.
                cmdFocusType.Image = cmdFocusType.DropDownItems[(int)_beamset.FocusType].Image;
                valFocusLength.Value = _beamset.FocusLength;
                valGateStart.Value = _beamset.GateStart;
                valGateLength.Value = _beamset.GateLength;
                LoadCropSlider();
                beamStyle.CopyBeamsetToParameters(_beamset);
            }
            finally { _loading = false; }
            // Runs after the guard is cleared, so the preview refreshes on every load.
            UpdateCalculatedProperties();
        }

        public override void SaveBeamsetProperties()
        {
            if (_beamset == null) return;
            // Velocity mode, focus type and crop type are not saved here; only their own handlers
            // set them.
            _beamset.GateShow = cmdShowGate.Checked;
            _beamset.ShowNearField = cmdShowNearField.Checked;
            _beamset.ShowBeamSpread = cmdShowBeamSpread.Checked;
            _beamset.ShowWeldRefAngle = cmdShowWeldRefAngle.Checked;
            _beamset.ShowCatch = cmdCatch.Checked;
            _beamset.ShowElements = cmdShowElements.Checked;
            _beamset.ShowCenterBeams = cmdCenterBeams.Checked;
            _beamset.ShowFocusLines = cmdShowFocusLines.Checked;
            _beamset.ShowWavelets = cmdShowWavelets.Checked;
            _beamset.FocusLength = valFocusLength.Value;
            _beamset.GateStart = valGateStart.Value;
            _beamset.GateLength = valGateLength.Value;
            // The crop value goes only to the field of the current crop type, and None writes
            // nothing.
            if (_beamset.BeamCropType == PABeamset.CroppingTypeEnum.Signal) _beamset.BeamCropSignal = valCrop.Value;
            else if (_beamset.BeamCropType == PABeamset.CroppingTypeEnum.Time || _beamset.BeamCropType == PABeamset.CroppingTypeEnum.TimeProbe) _beamset.BeamCropTime = valCrop.Value;
            else if (_beamset.BeamCropType != PABeamset.CroppingTypeEnum.None) _beamset.BeamCropDistance = valCrop.Value;
            beamStyle.CopyParametersToBeamset(_beamset);
        }

        public override void UpdateCalculatedProperties()
        {
            if (_beamset == null) return;
            // The preview shows which elements transmit and which receive.
            Preview.TxElements = _beamset.TxElementUsage;
            Preview.RxElements = _beamset.RxElementUsage;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base handler runs first, so a cancel it sets is respected.
            base.OnFormClosing(e);
            // Closing by the user only hides the form, so it opens again as it was.
            if (!e.Cancel && e.CloseReason == CloseReason.UserClosing && _beamset != null)
            {
                // A user close records one undo step for the edits, then cancels the close and
                // hides the form, so it reopens as it was.
                Controller.UndoSnapshot(string.Format("Edits to Beamset \"{0}\" Parameters", _beamset.Label));
                e.Cancel = true;
                Hide();
            }
        }
    }
}
