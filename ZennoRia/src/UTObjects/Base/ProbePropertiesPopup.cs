/*
 * Popover content that edits one probe's position and rotation and its display options. Each spin
 * field writes straight to a probe property. RequestRender then marks the document changed, asks
 * for a render, and makes the probe recompute its beams and calculated properties. LoadProbe fills
 * the fields and option checks from the probe. The _loading flag stops those checks from being
 * written back. Derived popups can override LoadProbe, UpdateReadout and the front-position
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.Properties;
using ZennoRia.TOFD;

namespace ZennoRia.UTObjects.Base
{
    /// <summary>
    /// Popover content for a probe in the compact probe bar: the position fields and the display
    /// options. The PA, UT and TOFD popups add their own controls.
    /// </summary>
    public class ProbePropertiesPopup : PopoverContent
    {
        /// <summary>
        /// The Probe property only stores this; setting it does not fill any field until LoadProbe
        /// or UpdateReadout runs.
        /// </summary>
        protected internal ProbeBase _probe;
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
        private ContextMenuStrip menuOptions;
        private ToolButton cmdOptions;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True only while LoadProbe sets the option checks, so option_CheckedChanged ignores the
        /// changes it makes itself.
        /// </summary>
        private bool _loading;

        public ProbePropertiesPopup()
        {
            components = new System.ComponentModel.Container();
            toolTips = new SuperTooltip(components);
            SuspendLayout();
            // A fixed size; GetPopupSize returns it, so the popover is always this size.
            Size = new Size(265, 162);
            Font = new Font("Tahoma", 8.25F);
            // The four fields sit 19 pixels apart (55, 74, 93, 112). The first three use length
            // units and the rotation uses angle units.
            valFrontPosition = ProbeControls.NewSpin(this, "valFrontPosition", Resources.ProbePosition, 55, UnitModes.Length, toolTips, "$1037 Probe Position (Side View - Horizontal)");
            valFrontY = ProbeControls.NewSpin(this, "valFrontY", Resources.ProbePositionElevation, 74, UnitModes.Length, toolTips, "$1345 Probe Position (Side View - Vertical)");
            valTopPosition = ProbeControls.NewSpin(this, "valTopPosition", Resources.ProbeTopPosition, 93, UnitModes.Length, toolTips, "$1194 Probe Position (Top View)");
            valAngleOffset = ProbeControls.NewSpin(this, "valAngleOffset", Resources.ProbeAngle, 112, UnitModes.Angle, toolTips, "$1346 Probe Rotation");
            valFrontPosition.Changed += valFrontPosition_Changed;
            // These three handlers are fixed lambdas. Only the front position goes through a
            // virtual method, so derived popups can change it alone.
            valFrontY.Changed += (s, e) => { Probe.FrontY = valFrontY.Value; RequestRender(); };
            valTopPosition.Changed += (s, e) => { Probe.SidePosition = valTopPosition.Value; RequestRender(); };
            valAngleOffset.Changed += (s, e) => { Probe.OffsetAngle = valAngleOffset.Value; RequestRender(); };

            infoTip = new InfoTip();
            // Width - 19 with a 16-pixel width leaves a 3-pixel right margin, and the right anchor
            // keeps it there if the popup is resized.
            infoTip.Location = new Point(Width - 19, 3);
            infoTip.Size = new Size(16, 16);
            infoTip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The tip is cleared and rebuilt from the probe each time it opens, so it shows
            // current values.
            infoTip.PopupOpening += sender => { sender.Clear(); Probe.BuildInfoTip(sender); };
            Controls.Add(infoTip);

            menuOptions = new ContextMenuStrip(components);
            optMirrorProbe = ProbeControls.NewOption(menuOptions, "$1717 Mirror Probe");
            sepTOFD = new ToolStripSeparator();
            // The separator starts hidden and this class never shows it.
            sepTOFD.Visible = false;
            menuOptions.Items.Add(sepTOFD);
            optTOFDDeadZone = ProbeControls.NewOption(menuOptions, "$1718 Show Dead Zones", false);
            optTOFDResolution = ProbeControls.NewOption(menuOptions, "$1719 Show Spatial Resolution", false);
            optTOFDShowCrossover = ProbeControls.NewOption(menuOptions, "$1720 Show Crossover Depth", false);
            optTOFDLocusCurve = ProbeControls.NewOption(menuOptions, "$1721 Show Locus Curve", false);
            // Under Mono a ContextMenuStrip built with a container is not added to it.
            StaticLocalization.LocalizeControls(menuOptions);
            // Only menu items get the handler; the separator is skipped by the type test.
            foreach (ToolStripItem option in menuOptions.Items)
                if (option is ToolStripMenuItem) ((ToolStripMenuItem)option).CheckedChanged += option_CheckedChanged;
            // The menu stays open over the popover, so bounds checks wait until it closes.
            menuOptions.Opening += (s, e) => SuspendBoundsCheck();
            menuOptions.Closed += (s, e) => ResumeBoundsCheck();
            cmdOptions = new ToolButton();
            cmdOptions.BackColor = Color.Transparent;
            cmdOptions.Image = Resources.ProbeMore;
            cmdOptions.Location = new Point(3, 28);
            cmdOptions.Size = new Size(28, 22);
            cmdOptions.DropDownMenu = menuOptions;
            Controls.Add(cmdOptions);
            Name = "ProbePropertiesPopup";
            ResumeLayout(false);
        }

        public ProbeBase Probe
        {
            get { return _probe; }
            set { _probe = value; }
        }

        public override Size GetPopupSize(Popover Parent)
        {
            return Size;
        }

        /// <summary>
        /// Fills the fields and the option checks from the probe.
        /// </summary>
        public virtual void LoadProbe()
        {
            // UpdateReadout runs inside the guard, so the fields and the checks are filled in one
            // pass.
            _loading = true;
            UpdateReadout();
            optMirrorProbe.Checked = Probe.Mirrored;
            TOFDProbe tofd = Probe as TOFDProbe;
            // Only TOFD probes set the four TOFD checks; for other probes they keep their current
            // state.
            if (tofd != null)
            {
                optTOFDDeadZone.Checked = tofd.ShowDeadZones;
                optTOFDResolution.Checked = tofd.ShowSpatialResolution;
                optTOFDShowCrossover.Checked = tofd.ShowCrossoverDim;
                optTOFDLocusCurve.Checked = tofd.ShowLocusCurve;
            }
            _loading = false;
        }

        /// <summary>
        /// Refreshes the position fields only.
        /// </summary>
        public virtual void UpdateReadout()
        {
            // The null check lets this run before a probe is set.
            if (Probe == null) return;
            valFrontPosition.Value = Probe.FrontPosition;
            valFrontY.Value = Probe.FrontY;
            valTopPosition.Value = Probe.SidePosition;
            valAngleOffset.Value = Probe.OffsetAngle;
            // Whether the elevation and rotation fields are enabled is decided from the probe.
            ProbeControls.EnablePosition(Probe, valFrontY, valAngleOffset);
        }

        public void UpdateReadoutUnits()
        {
            // Only direct child controls are walked, so a SpinSlider inside a nested container is
            // not refreshed.
            foreach (Control c in Controls)
                if (c is SpinSlider)
                {
                    ((SpinSlider)c).UpdateUnitState();
                    c.Invalidate();
                }
        }

        public void RequestRender()
        {
            // The document is marked changed before the render request, then the probe recomputes
            // its beams before its calculated properties.
            Document.Changed = true;
            Controller.RequestRender();
            Probe.UpdateCalculatedBeams();
            Probe.UpdateCalculatedProperties();
        }

        protected virtual void valFrontPosition_Changed(object sender, EventArgs e)
        {
            Probe.FrontPosition = valFrontPosition.Value;
            RequestRender();
        }

        private void option_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores checks set by LoadProbe and clicks made while no probe is bound.
            if (_loading || Probe == null) return;
            // All five options are passed whatever the probe type, and ApplyOptions decides which
            // of them apply.
            ProbeControls.ApplyOptions(Probe, optMirrorProbe, optTOFDDeadZone, optTOFDResolution, optTOFDShowCrossover, optTOFDLocusCurve);
            RequestRender();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltips and the options menu, so disposing it frees both along
            // with the popup.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
