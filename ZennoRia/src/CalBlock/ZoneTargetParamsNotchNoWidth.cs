/*
 * Edits a notch zone target's length and depth through two spin sliders, with depth at y=25 above
 * length at y=44. The two Copy overrides move values between the builder and the sliders in either
 * direction. Any slider change raises the parameter-changed notification.
 */
using SYTAREX.UI.Graphite;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class ZoneTargetParamsNotchNoWidth : ZoneTargetParams
    {
        private SpinSlider valLength;
        private SpinSlider valDepth;

        public ZoneTargetParamsNotchNoWidth()
        {
            InitializeComponent();

            // Subscribing after InitializeComponent keeps the designer's initial values of 0.1
            // from raising change notifications.
            valLength.Changed += RaiseParameterChanged;
            valDepth.Changed += RaiseParameterChanged;
        }

        private void InitializeComponent()
        {
            this.valLength = new SYTAREX.UI.Graphite.SpinSlider();
            this.valDepth = new SYTAREX.UI.Graphite.SpinSlider();
            this.SuspendLayout();
            this.valLength.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.valLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valLength.CaptionWidth = 70;
            this.valLength.DisplayMode = SpinSlider.SpinSliderDisplayModes.Always;
            this.valLength.FillVisible = true;
            this.valLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valLength.Format = "0.00";
            this.valLength.Glyph = null;
            this.valLength.HardMax = 10000000F;
            this.valLength.HardMin = 0.1F;
            this.valLength.HideDisabledText = true;
            this.valLength.Increment = 1F;
            this.valLength.Location = new System.Drawing.Point(27, 44);
            this.valLength.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valLength.Max = 25F;
            this.valLength.MaximumSize = new System.Drawing.Size(500, 15);
            this.valLength.Min = 0.1F;
            this.valLength.MinimumSize = new System.Drawing.Size(30, 15);
            this.valLength.Name = "valLength";
            this.valLength.OverrideMax = true;
            this.valLength.ScaleValue = 0.1F;
            this.valLength.Size = new System.Drawing.Size(339, 15);
            this.valLength.TabIndex = 2;
            this.valLength.Text = "$1184 Length";
            this.valLength.TicSpace = 0F;
            this.valLength.UnitLabel = "mm";
            this.valLength.UnitMode = SYTAREX.UI.UnitModes.MM;
            this.valLength.UnitSystem = SYTAREX.UI.UnitsSystem.Both;
            this.valLength.UnitWidth = 45;
            this.valLength.Value = 0.1F;
            this.valLength.ValueCM = 0.01F;
            this.valLength.ValueDM = 0.001F;
            this.valLength.ValueFT = 0.0003280839F;
            this.valLength.ValueIN = 0.003937008F;
            this.valLength.ValueM = 0.0001F;
            this.valLength.ValueMM = 0.1F;
            this.valDepth.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.valDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valDepth.CaptionWidth = 70;
            this.valDepth.DisplayMode = SpinSlider.SpinSliderDisplayModes.Always;
            this.valDepth.FillVisible = true;
            this.valDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valDepth.Format = "0.00";
            this.valDepth.Glyph = null;
            this.valDepth.HardMax = 10000000F;
            this.valDepth.HardMin = 0.1F;
            this.valDepth.HideDisabledText = true;
            this.valDepth.Increment = 1F;
            this.valDepth.Location = new System.Drawing.Point(27, 25);
            this.valDepth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valDepth.Max = 25F;
            this.valDepth.MaximumSize = new System.Drawing.Size(500, 15);
            this.valDepth.Min = 0.1F;
            this.valDepth.MinimumSize = new System.Drawing.Size(30, 15);
            this.valDepth.Name = "valDepth";
            this.valDepth.OverrideMax = true;
            this.valDepth.ScaleValue = 0.1F;
            this.valDepth.Size = new System.Drawing.Size(339, 15);
            this.valDepth.TabIndex = 3;
            this.valDepth.Text = "$1536 Depth";
            this.valDepth.TicSpace = 0F;
            this.valDepth.UnitLabel = "mm";
            this.valDepth.UnitMode = SYTAREX.UI.UnitModes.MM;
            this.valDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Both;
            this.valDepth.UnitWidth = 45;
            this.valDepth.Value = 0.1F;
            this.valDepth.ValueCM = 0.01F;
            this.valDepth.ValueDM = 0.001F;
            this.valDepth.ValueFT = 0.0003280839F;
            this.valDepth.ValueIN = 0.003937008F;
            this.valDepth.ValueM = 0.0001F;
            this.valDepth.ValueMM = 0.1F;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.valDepth);
            this.Controls.Add(this.valLength);
            this.Name = "ZoneTargetParamsNotchNoWidth";
            this.Size = new System.Drawing.Size(350, 63);
            this.Controls.SetChildIndex(this.valLength, 0);
            this.Controls.SetChildIndex(this.valDepth, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
        {
            base.CopyObjectToControls(targetBuilder);

            if (targetBuilder == null)
                return;

            valLength.Value = (float)targetBuilder.Length;
            valDepth.Value = (float)targetBuilder.Depth;
        }

        public override void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
        {
            base.CopyControlsToObject(targetBuilder);

            // A null builder still gets the base copy; only the length and depth assignments are
            // skipped.
            if (targetBuilder == null)
                return;

            targetBuilder.Length = valLength.Value;
            targetBuilder.Depth = valDepth.Value;
        }

        protected override int GetHeight()
        {
            // Returns 63 when checked, so both sliders show; returns 21 when unchecked, which
            // clips the panel before the first slider at y=25.
            return chkEnable.Checked ? 63 : 21;
        }
    }
}
