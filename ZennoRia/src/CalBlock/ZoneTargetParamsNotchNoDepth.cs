/*
 * Edits the length and width of a ZoneTargetBuilder through two SpinSliders. The copy methods move
 * both values between the builder and the sliders after the base version has run. A change on
 * either slider is forwarded to RaiseParameterChanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using SYTAREX.UI;
using SYTAREX.UI.Graphite;

namespace ZennoRia.CalBlock
{
	[Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
	public class ZoneTargetParamsNotchNoDepth : ZoneTargetParams
	{
		SpinSlider valLength;
		SpinSlider valWidth;

		public ZoneTargetParamsNotchNoDepth()
		{
			InitializeComponent();
			// register events
			valLength.Changed += new EventHandler(RaiseParameterChanged);
			valWidth.Changed += new EventHandler(RaiseParameterChanged);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.valLength = new SYTAREX.UI.Graphite.SpinSlider();
			this.valWidth = new SpinSlider();
			this.SuspendLayout();
			// 
			// valLength
			// 
			this.valLength.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this.valLength.CaptionAlignment = CaptionAlignments.Left;
			this.valLength.CaptionWidth = 70;
			this.valLength.DisplayMode = SpinSlider.SpinSliderDisplayModes.Combined;
			this.valLength.FillVisible = true;
			this.valLength.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.valLength.Format = "0.00";
			this.valLength.Glyph = null;
			this.valLength.HardMax = 1E+07F;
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
			this.valLength.UnitMode = UnitModes.Native;
			this.valLength.UnitSystem = UnitsSystem.Metric;
			this.valLength.UnitWidth = 45;
			this.valLength.Value = 0.1F;
			this.valLength.ValueCM = 0.01F;
			this.valLength.ValueDM = 0.001F;
			this.valLength.ValueFT = 0.0003280839F;
			this.valLength.ValueIN = 0.003937008F;
			this.valLength.ValueM = 0.0001F;
			this.valLength.ValueMM = 0.1F;
			// 
			// valWidth
			// 
			this.valWidth.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this.valWidth.CaptionAlignment = CaptionAlignments.Left;
			this.valWidth.CaptionWidth = 70;
			this.valWidth.DisplayMode = SpinSlider.SpinSliderDisplayModes.Combined;
			this.valWidth.FillVisible = true;
			this.valWidth.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.valWidth.Format = "0.00";
			this.valWidth.Glyph = null;
			this.valWidth.HardMax = 1E+07F;
			this.valWidth.HardMin = 0.1F;
			this.valWidth.HideDisabledText = true;
			this.valWidth.Increment = 1F;
			this.valWidth.Location = new System.Drawing.Point(27, 25);
			this.valWidth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valWidth.Max = 25F;
			this.valWidth.MaximumSize = new System.Drawing.Size(500, 15);
			this.valWidth.Min = 0.1F;
			this.valWidth.MinimumSize = new System.Drawing.Size(30, 15);
			this.valWidth.Name = "valWidth";
			this.valWidth.OverrideMax = true;
			this.valWidth.ScaleValue = 0.1F;
			this.valWidth.Size = new System.Drawing.Size(339, 15);
			this.valWidth.TabIndex = 3;
			this.valWidth.Text = "$1185 Width";
			this.valWidth.TicSpace = 0F;
			this.valWidth.UnitLabel = "mm";
			this.valWidth.UnitMode = UnitModes.Native;
			this.valWidth.UnitSystem = UnitsSystem.Metric;
			this.valWidth.UnitWidth = 45;
			this.valWidth.Value = 0.1F;
			this.valWidth.ValueCM = 0.01F;
			this.valWidth.ValueDM = 0.001F;
			this.valWidth.ValueFT = 0.0003280839F;
			this.valWidth.ValueIN = 0.003937008F;
			this.valWidth.ValueM = 0.0001F;
			this.valWidth.ValueMM = 0.1F;
			// 
			// ZoneTargetParamsNotchNoDepth
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.valWidth);
			this.Controls.Add(this.valLength);
			this.Name = "ZoneTargetParamsNotchNoDepth";
			this.Size = new System.Drawing.Size(350, 63);
			this.Controls.SetChildIndex(this.valLength, 0);
			this.Controls.SetChildIndex(this.valWidth, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public override void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
		{
			base.CopyObjectToControls(targetBuilder);

			// A null builder still reaches the base copy; only the length and width transfer is
			// skipped.
			if (targetBuilder == null) return;

			valLength.Value = (float)targetBuilder.Length;
			valWidth.Value = (float)targetBuilder.Width;
		}

		public override void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
		{
			base.CopyControlsToObject(targetBuilder);

			if (targetBuilder == null) return;

			targetBuilder.Length = valLength.Value;
			targetBuilder.Width = valWidth.Value;
		}

		protected override int GetHeight()
		{
			// 63 is the designed height with both sliders shown; unchecked chkEnable shrinks the
			// panel to 21.
			return chkEnable.Checked ? 63 : 21;
		}
	}
}
