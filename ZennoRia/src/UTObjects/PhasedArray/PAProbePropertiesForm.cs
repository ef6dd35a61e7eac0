/*
 * Builds a small tool window of caption-and-control rows, each bound to a getter and a setter on
 * the probe's transducer or wedge. The constructor lays the rows out top-down by advancing _top.
 * Each row registers a loader in _loaders, and a change handler that routes through Changed.
 * CopyModelToUI runs the loaders with _loading set, so the control events they fire do not write
 * back into the probe. Changed applies a setter only when Probe is set, then marks the document
 * changed, raises ProbeValueChanged and requests a render. A user close only hides the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;

namespace ZennoRia.PA
{
    /// <summary>
    /// Edits a PA probe's transducer and wedge. Every change is written to the probe at once and
    /// reported through ProbeValueChanged.
    /// </summary>
    public class PAProbePropertiesForm : Form
    {
        /// <summary>
        /// Raised after each applied edit, once Document.Changed is set and before the render
        /// request.
        /// </summary>
        public event ProbeValueChangedHandler ProbeValueChanged;
        /// <summary>
        /// Must be assigned before CopyModelToUI, because the loaders dereference it; while it is
        /// null, Changed drops every edit.
        /// </summary>
        public PAProbe Probe;

        /// <summary>
        /// Holds one loader per row, in construction order; each copies the probe's current value
        /// into its control.
        /// </summary>
        private readonly List<Action> _loaders = new List<Action>();
        private readonly SuperTooltip toolTips = new SuperTooltip();
        /// <summary>
        /// True only while CopyModelToUI runs.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Y of the next row: AddValue advances it by 19, AddText by 23, and the constructor adds
        /// an 8-pixel gap between the transducer and wedge groups.
        /// </summary>
        private int _top = 8;

        public PAProbePropertiesForm()
        {
            Text = StaticLocalization.GetLocalizedString("$1708 PA Probe");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            Font = new Font("Tahoma", 8.25F);
            ClientSize = new Size(300, 10);
            AddText("$2041 Transducer Part #", () => Probe.Transducer.PartNumber, v => Probe.Transducer.PartNumber = v);
            AddValue("$1186 Frequency", UnitModes.Frequency, () => Probe.Transducer.Frequency, v => Probe.Transducer.Frequency = v);
            // The spin value is truncated to int and raised to at least 1, so 0.6 becomes 0 and is
            // stored as 1.
            AddValue("$1070 Total Elements", UnitModes.Quantity, () => Probe.Transducer.TotalElements, v => Probe.Transducer.TotalElements = Math.Max(1, (int)v));
            AddValue("Element Pitch", UnitModes.Length, () => Probe.Transducer.ElementPitch, v => Probe.Transducer.ElementPitch = v);
            AddValue("Element Width", UnitModes.Length, () => Probe.Transducer.ElementWidth, v => Probe.Transducer.ElementWidth = v);
            AddValue("Element Passive Width", UnitModes.Length, () => Probe.Transducer.ElementPassiveWidth, v => Probe.Transducer.ElementPassiveWidth = v);
            _top += 8;
            AddText("$2040 Wedge Part #", () => Probe.Wedge.PartNumber, v => Probe.Wedge.PartNumber = v);
            AddValue("Wedge Angle", UnitModes.Angle, () => Probe.Wedge.Angle, v => Probe.Wedge.Angle = v);
            AddValue("Wedge Velocity", UnitModes.Velocity, () => Probe.Wedge.Velocity, v => Probe.Wedge.Velocity = v);
            AddValue("Length", UnitModes.Length, () => Probe.Wedge.Length, v => Probe.Wedge.Length = v);
            AddValue("Width", UnitModes.Length, () => Probe.Wedge.Width, v => Probe.Wedge.Width = v);
            AddValue("Height", UnitModes.Length, () => Probe.Wedge.Height, v => Probe.Wedge.Height = v);
            AddValue("X", UnitModes.Length, () => Probe.Wedge.X, v => Probe.Wedge.X = v);
            AddValue("Xt", UnitModes.Length, () => Probe.Wedge.Xt, v => Probe.Wedge.Xt = v);
            AddValue("Z", UnitModes.Length, () => Probe.Wedge.Z, v => Probe.Wedge.Z = v);
            AddValue("Transducer Inset", UnitModes.Length, () => Probe.Wedge.TransducerInset, v => Probe.Wedge.TransducerInset = v);
            // Traced: starting at 8, one text row (31), five value rows (126), the gap (134), one
            // text row (157) and nine value rows (328) give a client height of 336.
            ClientSize = new Size(300, _top + 8);
        }

        private void AddValue(string Caption, UnitModes Units, Func<float> Get, Action<float> Set)
        {
            AddCaption(Caption);
            // The caption doubles as the tooltip text.
            SpinSlider spin = ProbeControls.NewSpin(this, Caption, null, _top, Units, toolTips, Caption);
            spin.Left = 130;
            spin.Width = 165;
            spin.Min = 0;
            // These unit modes get no unit label beside the spin.
            if (Units == UnitModes.Frequency || Units == UnitModes.Quantity || Units == UnitModes.Velocity) spin.UnitLabel = "";
            // The closure reads spin.Value when the event fires, not when the row is built.
            spin.Changed += (s, e) => Changed(() => Set(spin.Value));
            _loaders.Add(() => spin.Value = Get());
            _top += 19;
        }

        private void AddText(string Caption, Func<string> Get, Action<string> Set)
        {
            AddCaption(Caption);
            TextBox box = new TextBox();
            box.Location = new Point(130, _top - 2);
            box.Width = 165;
            box.TextChanged += (s, e) => Changed(() => Set(box.Text));
            Controls.Add(box);
            _loaders.Add(() => box.Text = Get());
            _top += 23;
        }

        private void AddCaption(string Caption)
        {
            Label label = new Label();
            label.Text = StaticLocalization.GetLocalizedString(Caption);
            label.Location = new Point(6, _top);
            label.Size = new Size(122, 15);
            Controls.Add(label);
        }

        private void Changed(Action Apply)
        {
            // Edits raised by the loaders, or raised before a probe is attached, stop here.
            if (_loading || Probe == null) return;
            Apply();
            Document.Changed = true;
            if (ProbeValueChanged != null) ProbeValueChanged();
            Controller.RequestRender();
        }

        /// <summary>
        /// Fills every field from the probe.
        /// </summary>
        public void CopyModelToUI()
        {
            _loading = true;
            foreach (Action load in _loaders) load();
            _loading = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The probe keeps this form; closing by the user only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form and its controls alive, so ShowProbeProperties can
                // show it again.
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
