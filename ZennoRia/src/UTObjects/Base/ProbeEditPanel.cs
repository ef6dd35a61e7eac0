/*
 * Base panel for placing a probe. Four spin sliders write front position, height, top-view
 * position and rotation straight to the probe and request a render. A tools menu carries delete,
 * clone, properties and check-mark display options, and a drop-down sets the wedge mode. Once a
 * probe is set, LoadProbe copies its state into every control with _loading raised, so that the
 * option handler ignores the check marks it sets. The menu actions hand the probe to Controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.Controls.DropDown.WedgeMode;
using ZennoRia.Misc_Forms;
using ZennoRia.PA;
using ZennoRia.Properties;
using ZennoRia.TOFD;

namespace ZennoRia.UTObjects.Base
{
    /// <summary>
    /// Probe panel with the position fields, the wedge mode choice and the tool menu (probe
    /// actions and display options) that the PA, UT and TOFD panels build on.
    /// </summary>
    public class ProbeEditPanel : ProbePanel
    {
        protected SpinSlider valFrontPosition;
        protected SpinSlider valFrontY;
        protected SpinSlider valTopPosition;
        protected SpinSlider valAngleOffset;
        protected InfoTip infoTip;
        protected SuperTooltip toolTips;
        protected ToolStripMenuItem optMirrorProbe;
        protected ToolStripMenuItem optTOFDDeadZone;
        protected ToolStripMenuItem optTOFDResolution;
        protected ToolStripMenuItem optTOFDShowCrossover;
        protected ToolStripMenuItem optTOFDLocusCurve;
        protected ToolStripSeparator sepTOFD;
        private ToolStripMenuItem optVisible;
        private ToolStripMenuItem mnuProperties;
        private ToolButton cmdWedgeMode;
        private ToolButton cmdTools;
        private ContextMenuStrip menuTools;
        private WedgeModeDropDown dropWedgeMode;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Raised only inside LoadProbe. option_CheckedChanged returns while it is set, so loading
        /// check marks does not write them back to the probe or trigger a render.
        /// </summary>
        private bool _loading;

        public ProbeEditPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sliders sit 19 px apart from top 53, under the tool buttons at top 26. Every
        /// CheckOnClick item in the menu at this point, that is each NewOption item, is hooked to
        /// option_CheckedChanged. The TOFD options and their separator start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTips = new SuperTooltip(components);
            SuspendLayout();
            MinimumSize = MaximumSize = Size.Empty;
            Size = new Size(274, 154);
            valFrontPosition = ProbeControls.NewSpin(this, "valFrontPosition", Resources.ProbePosition, 53, UnitModes.Length, toolTips, "$1037 Probe Position (Side View - Horizontal)");
            valFrontY = ProbeControls.NewSpin(this, "valFrontY", Resources.ProbePositionElevation, 72, UnitModes.Length, toolTips, "$1345 Probe Position (Side View - Vertical)");
            valTopPosition = ProbeControls.NewSpin(this, "valTopPosition", Resources.ProbeTopPosition, 91, UnitModes.Length, toolTips, "$1194 Probe Position (Top View)");
            valAngleOffset = ProbeControls.NewSpin(this, "valAngleOffset", Resources.ProbeAngle, 110, UnitModes.Angle, toolTips, "$1346 Probe Rotation");
            valFrontPosition.Changed += valFrontPosition_Changed;
            valFrontY.Changed += valFrontY_Changed;
            valTopPosition.Changed += valTopPosition_Changed;
            valAngleOffset.Changed += valAngleOffset_Changed;

            infoTip = new InfoTip();
            infoTip.Location = new Point(Width - 19, 3);
            infoTip.Size = new Size(16, 16);
            infoTip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            infoTip.PopupOpening += infoTip_PopupOpening;
            Controls.Add(infoTip);

            menuTools = new ContextMenuStrip(components);
            ToolStripItem item = menuTools.Items.Add("$1713 Delete Probe", Resources.ProbeDelete, mnuDelete_Click);
            menuTools.Items.Add("$1714 Clone Probe", Resources.ProbeAdd, mnuClone_Click);
            mnuProperties = (ToolStripMenuItem)menuTools.Items.Add("$1715 Probe Properties", Resources.ProbeMore, mnuProperties_Click);
            menuTools.Items.Add(new ToolStripSeparator());
            optVisible = ProbeControls.NewOption(menuTools, "$1716 Show on Drawing");
            optMirrorProbe = ProbeControls.NewOption(menuTools, "$1717 Mirror Probe");
            sepTOFD = new ToolStripSeparator();
            sepTOFD.Visible = false;
            menuTools.Items.Add(sepTOFD);
            optTOFDDeadZone = ProbeControls.NewOption(menuTools, "$1718 Show Dead Zones", false);
            optTOFDResolution = ProbeControls.NewOption(menuTools, "$1719 Show Spatial Resolution", false);
            optTOFDShowCrossover = ProbeControls.NewOption(menuTools, "$1720 Show Crossover Depth", false);
            optTOFDLocusCurve = ProbeControls.NewOption(menuTools, "$1721 Show Locus Curve", false);
            // Under Mono a ContextMenuStrip built with a container is not added to it.
            StaticLocalization.LocalizeControls(menuTools);
            foreach (ToolStripItem option in menuTools.Items)
                if (option is ToolStripMenuItem && ((ToolStripMenuItem)option).CheckOnClick)
                    ((ToolStripMenuItem)option).CheckedChanged += option_CheckedChanged;

            cmdTools = NewToolButton("cmdTools", Resources.ProbeMore, 3);
            cmdTools.DropDownMenu = menuTools;
            dropWedgeMode = new WedgeModeDropDown();
            dropWedgeMode.ProbeWedgeModeSelected += dropWedgeMode_ProbeWedgeModeSelected;
            cmdWedgeMode = NewToolButton("cmdWedgeMode", Resources.WedgeModeBlock, 31);
            cmdWedgeMode.DropDownControl = dropWedgeMode;
            toolTips.SetToolTip(cmdWedgeMode, "$1461 Block Wedge");

            Name = "ProbeEditPanel";
            ResumeLayout(false);
        }

        /// <summary>
        /// Lefts of 3 and 31 place the two 28 px buttons side by side.
        /// </summary>
        private ToolButton NewToolButton(string Name, Bitmap Image, int Left)
        {
            ToolButton b = new ToolButton();
            b.Name = Name;
            b.BackColor = Color.Transparent;
            b.Image = Image;
            b.Location = new Point(Left, 26);
            b.Size = new Size(28, 22);
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Adds an item to the panel's tool menu.
        /// </summary>
        public void AddToolDropDownItem(ToolStripItem Item)
        {
            // Items added here are not hooked to option_CheckedChanged, even with CheckOnClick,
            // because that wiring runs once in InitializeComponent. The caller handles their
            // clicks.
            menuTools.Items.Add(Item);
        }

        /// <summary>
        /// With a null probe the controls keep the last probe's values.
        /// </summary>
        protected override void OnAfterProbeSet()
        {
            base.OnAfterProbeSet();
            if (Probe != null) LoadProbe();
        }

        /// <summary>
        /// Fills the fields and options from the probe.
        /// </summary>
        protected virtual void LoadProbe()
        {
            _loading = true;
            valFrontPosition.Value = Probe.FrontPosition;
            valFrontY.Value = Probe.FrontY;
            valTopPosition.Value = Probe.SidePosition;
            valAngleOffset.Value = Probe.OffsetAngle;
            // Runs after the values are set, so height and rotation are enabled to match the
            // probe's pin mode.
            ProbeControls.EnablePosition(Probe, valFrontY, valAngleOffset);
            optVisible.Checked = Probe.DisplayOnDrawing;
            optMirrorProbe.Checked = Probe.Mirrored;
            mnuProperties.Visible = Probe is PAProbe;
            TOFDProbe tofd = Probe as TOFDProbe;
            // For other probes the TOFD check marks keep whatever they last held.
            if (tofd != null)
            {
                optTOFDDeadZone.Checked = tofd.ShowDeadZones;
                optTOFDResolution.Checked = tofd.ShowSpatialResolution;
                optTOFDShowCrossover.Checked = tofd.ShowCrossoverDim;
                optTOFDLocusCurve.Checked = tofd.ShowLocusCurve;
            }
            // Any mode other than Wedge or Contact shows the immersion image.
            cmdWedgeMode.Image = Probe.WedgeMode == ProbeWedgeModes.Wedge ? Resources.WedgeModeBlock : Probe.WedgeMode == ProbeWedgeModes.Contact ? Resources.WedgeModeContact : Resources.WedgeModeImersion;
            _loading = false;
            Invalidate();
        }

        public override void UpdateReadouts()
        {
            if (Probe != null) LoadProbe();
        }

        #region Events

        protected virtual void valFrontPosition_Changed(object sender, EventArgs e)
        {
            Probe.FrontPosition = valFrontPosition.Value;
            RequestRender();
        }

        private void valFrontY_Changed(object sender, EventArgs e)
        {
            Probe.FrontY = valFrontY.Value;
            RequestRender();
        }

        private void valTopPosition_Changed(object sender, EventArgs e)
        {
            Probe.SidePosition = valTopPosition.Value;
            RequestRender();
        }

        private void valAngleOffset_Changed(object sender, EventArgs e)
        {
            Probe.OffsetAngle = valAngleOffset.Value;
            RequestRender();
        }

        /// <summary>
        /// All option items share this handler, so every flag is rewritten from the current check
        /// marks, not only the one that changed.
        /// </summary>
        private void option_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading || Probe == null) return;
            Probe.DisplayOnDrawing = optVisible.Checked;
            ProbeControls.ApplyOptions(Probe, optMirrorProbe, optTOFDDeadZone, optTOFDResolution, optTOFDShowCrossover, optTOFDLocusCurve);
            RequestRender();
        }

        private void infoTip_PopupOpening(InfoTip sender)
        {
            // Cleared first so each opening shows only the probe's current details.
            sender.Clear();
            Probe.BuildInfoTip(sender);
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            Controller.DeleteProbe(Probe);
        }

        private void mnuClone_Click(object sender, EventArgs e)
        {
            Controller.CloneProbe(Probe);
        }

        private void mnuProperties_Click(object sender, EventArgs e)
        {
            ShowProbeProperties();
        }

        /// <summary>
        /// Choosing the block wedge for a PA probe opens the wedge catalog to pick the wedge.
        /// </summary>
        private void dropWedgeMode_ProbeWedgeModeSelected(object Sender, ProbeWedgeModes Mode)
        {
            // The mode is set before the catalog opens. The panel is then reloaded for the new
            // button image and the probe's bounds are recomputed. The undo snapshot is taken last,
            // after all these changes.
            Probe.WedgeMode = Mode;
            PAProbe pa = Probe as PAProbe;
            if (Mode == ProbeWedgeModes.Wedge && pa != null)
                frmVisualWedgePicker.ImportWedge(pa.Wedge, "");
            LoadProbe();
            Probe.UpdatePropertyBounds();
            RequestRender();
            Controller.UndoSnapshot("Wedge Mode");
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the tools menu.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
