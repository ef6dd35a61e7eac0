/*
 * Edits a reference beamset: one start element, one refracted angle and a skip count, plus toolbar
 * toggles for the dimension, Snell's law and time-of-flight overlays. LoadBeamsetProperties and
 * SaveBeamsetProperties copy these values between the controls and the beamset. While the controls
 * are filled, _loading suppresses redraws. UpdateCalculatedProperties refreshes the element
 * preview and a text readout of the surface distance, V-path and weld reflection. The Reference
 * property casts the base beamset, so a beamset of any other type makes it throw
 * InvalidCastException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Graphite;
using ZennoRia.Controls;
using ZennoRia.UTObjects.PhasedArray.Beamsets;

namespace ZennoRia.PA
{
    /// <summary>
    /// Form of the reference beamset: one element, one angle, the reference dimensions and a
    /// readout of the surface distance, V-path and weld reflection angle.
    /// </summary>
    public class frmBSReference : BeamsetPropertiesFormCommon
    {
        private bool _loading;
        private SpinSlider valStartElement, valAngle, valSkips;
        private ToolStripButton cmdShowSnells, cmdShowTOF;
        private Label lblReadout;

        public frmBSReference()
        {
            // The sliders sit at fixed heights 19 pixels apart, with the readout label just below
            // them at 112.
            valStartElement = AddSlider("Element", 1, 128, "0", 54);
            valAngle = AddSlider("Refracted Angle", 0, 89, "0.0", 73);
            valAngle.UnitLabel = "°";
            valSkips = AddSlider("Skips", 0, 8, "0", 92);
            // Refuses element numbers outside 1 to the transducer's element count.
            valStartElement.Validate += (s, e) =>
            {
                if (!_loading && _beamset != null) e.Cancel = e.NewValue > _beamset.Probe.Transducer.TotalElements || e.NewValue < 1;
            };
            lblReadout = new Label();
            lblReadout.Location = new Point(6, 112);
            lblReadout.Size = new Size(472, 20);
            Controls.Add(lblReadout);
            // Makes the four dimension toggles of the base form visible on this form.
            foreach (ToolStripButton b in new[] { cmdShowDimVPath, cmdShowDimSurfaceDistance, cmdShowDimBeamExitWedge, cmdShowDimBeamExitWeld })
                b.Visible = true;
            cmdShowSnells = new ToolStripButton("Snell's Law", Properties.Resources.ShowSnell);
            cmdShowTOF = new ToolStripButton("Time of Flight", Properties.Resources.DimTOF);
            // Each Insert goes at the separator's current index, so Snell's law ends up before
            // time of flight, both ahead of the separator.
            foreach (ToolStripButton b in new[] { cmdShowSnells, cmdShowTOF })
            {
                b.DisplayStyle = ToolStripItemDisplayStyle.Image;
                b.CheckOnClick = true;
                b.Click += UpdateDrawing;
                toolBar.Items.Insert(toolBar.Items.IndexOf(toolStripSeparator2), b);
            }
            cmdCenterBeams.Visible = false;
            // Marker mode goes with MarkerElement, which UpdateCalculatedProperties sets from the
            // start element.
            Preview.RenderMode = ElementUsageRenderer.ElementUsageRenderModes.Marker;
            Text = "Reference Beamset Configuration";
        }

        private PABeamsetReference Reference
        {
            get { return (PABeamsetReference)_beamset; }
        }

        private SpinSlider AddSlider(string text, float min, float max, string format, int y)
        {
            SpinSlider s = new SpinSlider();
            s.Text = text;
            s.Min = min;
            s.Max = max;
            s.Format = format;
            s.Location = new Point(3, y);
            s.Size = new Size(478, 15);
            s.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The redraw is skipped while loading, so filling the sliders does not trigger it.
            s.Changed += (o, e) => { if (!_loading) UpdateDrawing(o, e); };
            Controls.Add(s);
            return s;
        }

        public override void LoadBeamsetProperties()
        {
            base.LoadBeamsetProperties();
            if (_beamset == null) return;
            _loading = true;
            try
            {
                valStartElement.Value = Reference.StartElement;
                valAngle.Value = (float)Reference.RefractedAngle;
                valSkips.Value = Reference.NumSkips;
                cmdShowDimVPath.Checked = Reference.ShowVPathDistance;
                cmdShowDimSurfaceDistance.Checked = Reference.ShowSurfaceDistance;
                cmdShowDimBeamExitWedge.Checked = Reference.ShowBeamExitWedgeDim;
                cmdShowDimBeamExitWeld.Checked = Reference.ShowBeamExitWeldDim;
                cmdShowSnells.Checked = Reference.ShowSnells;
                cmdShowTOF.Checked = Reference.ShowTOF;
            }
            finally { _loading = false; }
        }

        public override void SaveBeamsetProperties()
        {
            base.SaveBeamsetProperties();
            if (_beamset == null) return;
            Reference.StartElement = valStartElement.ValueInt;
            Reference.RefractedAngle = valAngle.Value;
            Reference.NumSkips = valSkips.ValueInt;
            Reference.ShowVPathDistance = cmdShowDimVPath.Checked;
            Reference.ShowSurfaceDistance = cmdShowDimSurfaceDistance.Checked;
            Reference.ShowBeamExitWedgeDim = cmdShowDimBeamExitWedge.Checked;
            Reference.ShowBeamExitWeldDim = cmdShowDimBeamExitWeld.Checked;
            Reference.ShowSnells = cmdShowSnells.Checked;
            Reference.ShowTOF = cmdShowTOF.Checked;
        }

        public override void UpdateCalculatedProperties()
        {
            if (_beamset == null) return;
            Preview.TxElements = _beamset.TxElementUsage;
            Preview.RxElements = _beamset.RxElementUsage;
            // The preview marks the 1-based start element.
            Preview.MarkerElement = Reference.StartElement;
            try
            {
                // The angle is shown with one decimal. Any exception while computing the readout
                // leaves it blank instead of propagating.
                lblReadout.Text = string.Format("Surface {0}   V-Path {1}   {2} {3:0.0}°", Common.FormatMeasurement(Reference.SurfaceDistance),
                    Common.FormatMeasurement(Reference.VPathDistance), Reference.WeldRefPart, Reference.WeldRefAngle);
            }
            catch (Exception) { lblReadout.Text = ""; }
        }

        public override void UpdateParameterBounds()
        {
            if (_beamset == null) return;
            _beamset.FitToTransducer();
            // Fitting first lets the reload show a start element within the new maximum.
            valStartElement.Max = _beamset.Probe.Transducer.TotalElements;
            LoadBeamsetProperties();
        }
    }
}
