/*
 * Edits a zone target's width and angle through two spin sliders. CopyObjectToControls loads the
 * builder's values into the sliders, and CopyControlsToObject writes them back. A change in either
 * slider raises the parameter-changed notification.
 */
using SYTAREX.UI.Graphite;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class ZoneTargetParamsFillWithAngle : ZoneTargetParams
    {
        private SpinSlider valAngle;
        private SpinSlider valWidth;

        public ZoneTargetParamsFillWithAngle()
        {
            InitializeComponent();

            // The handlers are attached only after InitializeComponent, so the initial values
            // assigned there never reach RaiseParameterChanged.
            valWidth.Changed += RaiseParameterChanged;
            valAngle.Changed += RaiseParameterChanged;
        }

        private void InitializeComponent()
        {
            this.valWidth = new SYTAREX.UI.Graphite.SpinSlider();
            this.valAngle = new SYTAREX.UI.Graphite.SpinSlider();
            this.SuspendLayout();
            this.valWidth.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.valWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWidth.CaptionWidth = 70;
            this.valWidth.DisplayMode = SpinSlider.SpinSliderDisplayModes.Always;
            this.valWidth.FillVisible = true;
            this.valWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valWidth.Format = "0.00";
            this.valWidth.Glyph = null;
            this.valWidth.HardMax = 10000000F;
            this.valWidth.HardMin = 0.1F;
            this.valWidth.HideDisabledText = true;
            this.valWidth.Increment = 1F;
            this.valWidth.Location = new System.Drawing.Point(27, 25);
            this.valWidth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valWidth.Max = 10F;
            this.valWidth.MaximumSize = new System.Drawing.Size(500, 15);
            this.valWidth.Min = 0.1F;
            this.valWidth.MinimumSize = new System.Drawing.Size(30, 15);
            this.valWidth.Name = "valWidth";
            this.valWidth.OverrideMax = true;
            this.valWidth.ScaleValue = 0.1F;
            this.valWidth.Size = new System.Drawing.Size(339, 15);
            this.valWidth.TabIndex = 3;
            this.valWidth.Text = "$1188 Diameter";
            this.valWidth.TicSpace = 0F;
            this.valWidth.UnitLabel = "mm";
            this.valWidth.UnitMode = SYTAREX.UI.UnitModes.MM;
            this.valWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Both;
            this.valWidth.UnitWidth = 45;
            this.valWidth.Value = 0.1F;
            this.valWidth.ValueCM = 0.01F;
            this.valWidth.ValueDM = 0.001F;
            this.valWidth.ValueFT = 0.0003280839F;
            this.valWidth.ValueIN = 0.003937008F;
            this.valWidth.ValueM = 0.0001F;
            this.valWidth.ValueMM = 0.1F;
            this.valAngle.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.valAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valAngle.CaptionWidth = 70;
            this.valAngle.DisplayMode = SpinSlider.SpinSliderDisplayModes.Always;
            this.valAngle.FillVisible = true;
            this.valAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngle.Format = "0.00";
            this.valAngle.Glyph = null;
            this.valAngle.HardMax = 90F;
            this.valAngle.HardMin = 0F;
            this.valAngle.HideDisabledText = true;
            this.valAngle.Increment = 1F;
            this.valAngle.Location = new System.Drawing.Point(27, 44);
            this.valAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valAngle.Max = 90F;
            this.valAngle.MaximumSize = new System.Drawing.Size(500, 15);
            this.valAngle.Min = 0F;
            this.valAngle.MinimumSize = new System.Drawing.Size(30, 15);
            this.valAngle.Name = "valAngle";
            this.valAngle.OverrideMax = true;
            this.valAngle.ScaleValue = 0F;
            this.valAngle.Size = new System.Drawing.Size(339, 15);
            this.valAngle.TabIndex = 6;
            this.valAngle.Text = "$1211 Angle";
            this.valAngle.TicSpace = 0F;
            this.valAngle.UnitLabel = "°";
            this.valAngle.UnitMode = SYTAREX.UI.UnitModes.Angle;
            this.valAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Both;
            this.valAngle.UnitWidth = 45;
            this.valAngle.Value = 0F;
            this.valAngle.ValueCM = 0F;
            this.valAngle.ValueDM = 0F;
            this.valAngle.ValueFT = 0F;
            this.valAngle.ValueIN = 0F;
            this.valAngle.ValueM = 0F;
            this.valAngle.ValueMM = 0F;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.valAngle);
            this.Controls.Add(this.valWidth);
            this.Name = "ZoneTargetParamsFillWithAngle";
            this.Size = new System.Drawing.Size(350, 63);
            this.Controls.SetChildIndex(this.valWidth, 0);
            this.Controls.SetChildIndex(this.valAngle, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
        {
            base.CopyObjectToControls(targetBuilder);

            // The base copy always runs, even for a null builder; a null builder skips only the
            // width and angle.
            if (targetBuilder == null)
                return;

            valWidth.Value = (float)targetBuilder.Width;
            valAngle.Value = (float)targetBuilder.Angle;
        }

        public override void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
        {
            base.CopyControlsToObject(targetBuilder);

            if (targetBuilder == null)
                return;

            targetBuilder.Width = valWidth.Value;
            targetBuilder.Angle = valAngle.Value;
        }

        protected override int GetHeight()
        {
            // When checked, 63 matches the designed size that shows both sliders; otherwise 21
            // cuts the panel above y=25, where the sliders start, hiding them.
            return chkEnable.Checked ? 63 : 21;
        }
    }
}
