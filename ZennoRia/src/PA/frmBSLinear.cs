/*
 * Edits linear, single, sectorial and spread beamsets through one column of spin sliders, showing
 * only those the loaded type uses. ValidateParameters first checks each slider change on a clone.
 * An accepted change is written through SaveSliders into the beamset, and a render is requested.
 * _loading guards LoadBeamsetProperties so that pushing values into the sliders neither saves nor
 * validates. UpdateParameterBounds fits the beamset to the transducer, sizes the element sliders
 * to its element count and reloads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Graphite;
using ZennoRia.UTObjects.PhasedArray.Beamsets;

namespace ZennoRia.PA
{
    /// <summary>
    /// Aperture and angle sliders for the linear family: linear, single, sectorial and spread
    /// beamsets. Sliders a type has no use for are hidden.
    /// </summary>
    public class frmBSLinear : BeamsetPropertiesFormCommon
    {
        /// <summary>
        /// Set while the sliders are filled from the beamset, so their events return at once.
        /// </summary>
        private bool _loading;
        private SpinSlider valStartElement, valAperture, valNumBeams, valElementStep, valAngle, valAngleEnd, valSkips;

        public frmBSLinear()
        {
            // Sliders stack from y = 54 in 19-pixel steps; seven of them leave y at 187, where the
            // preview is placed.
            int y = 54;
            // The lambda captures y, so each call places its slider below the previous one.
            Func<string, float, float, string, SpinSlider> add = (text, min, max, format) =>
            {
                SpinSlider s = new SpinSlider();
                s.Text = text;
                s.Min = min;
                s.Max = max;
                s.Format = format;
                s.Location = new Point(3, y);
                s.Size = new Size(478, 15);
                s.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                s.Changed += ValueChanged;
                s.Validate += ValidateParameters;
                Controls.Add(s);
                y += 19;
                return s;
            };
            valStartElement = add("Start Element", 1, 128, "0");
            valAperture = add("Aperture Elements", 1, 128, "0");
            valNumBeams = add("Number of Beams", 1, 128, "0");
            valElementStep = add("Element Step", 1, 16, "0");
            valAngle = add("Refracted Angle", 0, 89, "0.0");
            valAngleEnd = add("Refracted Angle End", 0, 89, "0.0");
            valAngle.UnitLabel = valAngleEnd.UnitLabel = "°";
            valSkips = add("Skips", 0, 8, "0");
            Preview.Top = y;
            beamStyle.Top = Preview.Bottom + 4;
            // The client height ends at the style control's bottom, below the preview.
            ClientSize = new Size(484, beamStyle.Bottom);
            Text = "Beamset Configuration";
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            // Ignores changes made while loading or when no beamset is attached.
            if (_loading || _beamset == null) return;
            SaveBeamsetProperties();
            RequestRender();
        }

        /// <summary>
        /// A slider change that would put the beamset off the transducer is refused.
        /// </summary>
        private void ValidateParameters(object sender, SpinSlider.ValidationEventArgs args)
        {
            if (_loading || _beamset == null) return;
            // Works on a clone so that a rejected value never reaches the real beamset.
            PABeamset test = _beamset.Clone();
            // The clone first takes every slider's current value, then the moving slider's
            // proposed value replaces its own field.
            SaveSliders(test);
            // Only the integer element and beam sliders are matched below. An angle or skip change
            // is checked against the values already on the sliders.
            int v = (int)args.NewValue;
            if (sender == valStartElement) test.StartElement = v;
            else if (sender == valAperture) test.ApertureElements = v;
            else if (sender == valNumBeams && !(test is PABeamsetSingle)) test.NumBeams = v;
            else if (sender == valElementStep && test is PABeamsetLinear) ((PABeamsetLinear)test).ElementStep = v;
            else if (sender == valElementStep && test is PABeamsetSpread) ((PABeamsetSpread)test).ElementStep = v;
            args.Cancel = !test.ValidateElements(false);
        }

        public override void LoadBeamsetProperties()
        {
            base.LoadBeamsetProperties();
            if (_beamset == null) return;
            _loading = true;
            try
            {
                // A single beamset has no beam count to edit, so that slider is hidden.
                bool multi = !(_beamset is PABeamsetSingle);
                valNumBeams.Visible = multi;
                valElementStep.Visible = _beamset is PABeamsetLinear || _beamset is PABeamsetSpread;
                valAngleEnd.Visible = _beamset is PABeamsetSectorial || _beamset is PABeamsetSpread;
                cmdShowDimSurfaceDistance.Visible = _beamset is PABeamsetSingle;
                valStartElement.Value = _beamset.StartElement;
                valAperture.Value = _beamset.ApertureElements;
                valNumBeams.Value = _beamset.NumBeams;
                valSkips.Value = _beamset.NumSkips;
                // Sectorial uses the two angle sliders for its minimum and maximum angles; spread
                // uses them for its start and end angles.
                if (_beamset is PABeamsetLinear l) { valElementStep.Value = l.ElementStep; valAngle.Value = (float)l.RefractedAngle; }
                else if (_beamset is PABeamsetSingle s) { valAngle.Value = (float)s.RefractedAngle; cmdShowDimSurfaceDistance.Checked = s.ShowSurfaceDistance; }
                else if (_beamset is PABeamsetSectorial c) { valAngle.Value = (float)c.AngleMin; valAngleEnd.Value = (float)c.AngleMax; }
                else if (_beamset is PABeamsetSpread p) { valElementStep.Value = p.ElementStep; valAngle.Value = (float)p.AngleStart; valAngleEnd.Value = (float)p.AngleEnd; }
            }
            finally { _loading = false; }
        }

        public override void SaveBeamsetProperties()
        {
            base.SaveBeamsetProperties();
            if (_beamset != null) SaveSliders(_beamset);
        }

        private void SaveSliders(PABeamset b)
        {
            b.StartElement = valStartElement.ValueInt;
            b.ApertureElements = valAperture.ValueInt;
            b.NumSkips = valSkips.ValueInt;
            // A single beamset never takes a beam count from the slider.
            if (!(b is PABeamsetSingle)) b.NumBeams = valNumBeams.ValueInt;
            if (b is PABeamsetLinear l) { l.ElementStep = valElementStep.ValueInt; l.RefractedAngle = valAngle.Value; }
            else if (b is PABeamsetSingle s) { s.RefractedAngle = valAngle.Value; s.ShowSurfaceDistance = cmdShowDimSurfaceDistance.Checked; }
            else if (b is PABeamsetSectorial c) { c.AngleMin = valAngle.Value; c.AngleMax = valAngleEnd.Value; }
            else if (b is PABeamsetSpread p) { p.ElementStep = valElementStep.ValueInt; p.AngleStart = valAngle.Value; p.AngleEnd = valAngleEnd.Value; }
        }

        public override void UpdateParameterBounds()
        {
            if (_beamset == null) return;
            // Fitting runs before the slider maxima change, so the reloaded values lie within the
            // new bounds.
            _beamset.FitToTransducer();
            int total = _beamset.Probe.Transducer.TotalElements;
            valStartElement.Max = total;
            valAperture.Max = total;
            valNumBeams.Max = total;
            // Reloads so that the sliders show the fitted values.
            LoadBeamsetProperties();
        }
    }
}
