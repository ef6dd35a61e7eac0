/*
 * Edits one width value of a ZoneTargetBuilder through a single SpinSlider. CopyObjectToControls
 * fills the slider from the builder's Width, and CopyControlsToObject writes it back. Each calls
 * the base version first, and every slider change is passed on through RaiseParameterChanged.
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
	public class ZoneTargetParamsFill : ZoneTargetParams
	{
		SpinSlider valWidth;

		public ZoneTargetParamsFill()
		{
			InitializeComponent();
			valWidth.Changed += new EventHandler(RaiseParameterChanged);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.valWidth = new SpinSlider();
			this.SuspendLayout();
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
			// ZoneTargetParamsFill
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.valWidth);
			this.Name = "ZoneTargetParamsFill";
			this.Size = new System.Drawing.Size(350, 44);
			this.Controls.SetChildIndex(this.valWidth, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public override void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
		{
			base.CopyObjectToControls(targetBuilder);

			// The base copy still runs for a null builder; only the Width transfer is skipped.
			if (targetBuilder == null) return;

			valWidth.Value = (float)targetBuilder.Width;
		}

		public override void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
		{
			base.CopyControlsToObject(targetBuilder);

			if (targetBuilder == null) return;

			targetBuilder.Width = valWidth.Value;
		}

		/// <summary>
		/// Returns 44, the designed panel height with the slider shown, while chkEnable is checked,
		/// and 21 otherwise.
		/// </summary>
		protected override int GetHeight()
		{
			return chkEnable.Checked ? 44 : 21;
		}
	}
}
