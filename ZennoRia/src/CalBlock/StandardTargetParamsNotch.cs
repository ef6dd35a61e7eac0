/*
 * Edits a notch calibration target through five sliders: X, a vertical coordinate captioned Z,
 * length, depth and width. CopyModelToUI casts the shared _target to StandardTargetNotch and loads
 * each slider's mode, value and factor from it. Each slider's Changed handler writes back the
 * other way, then calls UpdateReadouts and asks the controller to render. UpdateReadouts shows the
 * model's computed values in sliders whose mode isn't Absolute, and disables the vertical slider
 * while the target face is Middle.
 */
using ZennoRia.Controls.Misc_IU;
using System;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
    /// <summary>
    /// ParentControlDesigner lets this panel hold child controls in the Windows Forms designer.
    /// </summary>
    [System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class StandardTargetParamsNotch : StandardTargetParams
    {
		private Controls.FactorSpinSlider valLength;
		/// <summary>
		/// Width is a plain SpinSlider with no factor or mode, so the model keeps only its absolute
		/// value.
		/// </summary>
		private SYTAREX.UI.Graphite.SpinSlider valWidth;
		private Controls.FactorSpinSlider valDepth;
		private Controls.FactorSpinSlider valY;
		private Controls.FactorSpinSlider valX;

		public StandardTargetParamsNotch() : base()
        {
			InitializeComponent();
			this.label.Text = "Notch";
			this.label.Image = Properties.Resources.TargetTypeNotch;
        }

    
        private void InitializeComponent()
        {
			this.valX = new ZennoRia.Controls.FactorSpinSlider();
			this.valLength = new ZennoRia.Controls.FactorSpinSlider();
			this.valWidth = new SYTAREX.UI.Graphite.SpinSlider();
			this.valDepth = new ZennoRia.Controls.FactorSpinSlider();
			this.valY = new ZennoRia.Controls.FactorSpinSlider();
			this.SuspendLayout();
			// 
			// Anchor
			// 
			this.Anchor.AnchorTypes = ZennoRia.Controls.Misc_IU.TargetAnchorTypes.Notch;
			this.Anchor.Location = new System.Drawing.Point(0, 29);
			this.Anchor.MinimumSize = new System.Drawing.Size(23, 23);
			this.Anchor.Size = new System.Drawing.Size(63, 77);
			// 
			// TargetFace
			// 
			this.TargetFace.Location = new System.Drawing.Point(0, 105);
			this.TargetFace.ShowMiddle = true;
			// 
			// valX
			// 
			this.valX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Fixed;
			this.valX.CaptionWidth = 100;
			this.valX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
			this.valX.Factor = 0.5F;
			this.valX.FactorMode = ZennoRia.FactorModes.Absolute;
			this.valX.FillVisible = true;
			this.valX.Format = "0.00";
			this.valX.Glyph = null;
			this.valX.HardMax = 10000000F;
			this.valX.HardMin = -10000000F;
			this.valX.HideDisabledText = false;
			this.valX.Increment = 1F;
			this.valX.Location = new System.Drawing.Point(73, 33);
			this.valX.Margin = new System.Windows.Forms.Padding(2);
			this.valX.Max = 100F;
			this.valX.MaximumSize = new System.Drawing.Size(99100, 15);
			this.valX.Min = 0F;
			this.valX.MinimumSize = new System.Drawing.Size(80, 15);
			this.valX.Name = "valX";
			this.valX.OverrideMax = true;
			this.valX.ScaleValue = 0F;
			this.valX.ShowDisabledValue = true;
			this.valX.Size = new System.Drawing.Size(599, 15);
			this.valX.TabIndex = 4;
			this.valX.Text = "X";
			this.valX.TicSpace = 0F;
			this.valX.UnitLabel = "mm";
			this.valX.UnitMode = SYTAREX.UI.UnitModes.Metric;
			this.valX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.valX.UnitWidth = 25;
			this.valX.Value = 0F;
			this.valX.ValueCM = 0F;
			this.valX.ValueDM = 0F;
			this.valX.ValueFT = 0F;
			this.valX.ValueIN = 0F;
			this.valX.ValueM = 0F;
			this.valX.ValueMM = 0F;
			this.valX.Changed += new System.EventHandler(this.valX_Changed);
			// 
			// valLength
			// 
			this.valLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Fixed;
			this.valLength.CaptionWidth = 100;
			this.valLength.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
			this.valLength.Factor = 0.5F;
			this.valLength.FactorMode = ZennoRia.FactorModes.Absolute;
			this.valLength.FillVisible = true;
			this.valLength.Format = "0.00";
			this.valLength.Glyph = null;
			this.valLength.HardMax = 10000000F;
			this.valLength.HardMin = -10000000F;
			this.valLength.HideDisabledText = false;
			this.valLength.Increment = 1F;
			this.valLength.Location = new System.Drawing.Point(73, 71);
			this.valLength.Margin = new System.Windows.Forms.Padding(2);
			this.valLength.Max = 100F;
			this.valLength.MaximumSize = new System.Drawing.Size(99100, 15);
			this.valLength.Min = 0F;
			this.valLength.MinimumSize = new System.Drawing.Size(80, 15);
			this.valLength.Name = "valLength";
			this.valLength.OverrideMax = true;
			this.valLength.ScaleValue = 0F;
			this.valLength.ShowDisabledValue = true;
			this.valLength.Size = new System.Drawing.Size(599, 15);
			this.valLength.TabIndex = 4;
			this.valLength.Text = "Length";
			this.valLength.TicSpace = 0F;
			this.valLength.UnitLabel = "mm";
			this.valLength.UnitMode = SYTAREX.UI.UnitModes.Metric;
			this.valLength.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.valLength.UnitWidth = 25;
			this.valLength.Value = 0F;
			this.valLength.ValueCM = 0F;
			this.valLength.ValueDM = 0F;
			this.valLength.ValueFT = 0F;
			this.valLength.ValueIN = 0F;
			this.valLength.ValueM = 0F;
			this.valLength.ValueMM = 0F;
			this.valLength.Changed += new System.EventHandler(this.valLength_Changed);
			// 
			// valWidth
			// 
			this.valWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Fixed;
			this.valWidth.CaptionWidth = 100;
			this.valWidth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
			this.valWidth.FillVisible = true;
			this.valWidth.Format = "0.00";
			this.valWidth.Glyph = null;
			this.valWidth.HardMax = 10000000F;
			this.valWidth.HardMin = -10000000F;
			this.valWidth.HideDisabledText = false;
			this.valWidth.Increment = 1F;
			this.valWidth.Location = new System.Drawing.Point(73, 109);
			this.valWidth.Margin = new System.Windows.Forms.Padding(2);
			this.valWidth.Max = 100F;
			this.valWidth.MaximumSize = new System.Drawing.Size(99100, 15);
			this.valWidth.Min = 0F;
			this.valWidth.MinimumSize = new System.Drawing.Size(80, 15);
			this.valWidth.Name = "valWidth";
			this.valWidth.OverrideMax = true;
			this.valWidth.ScaleValue = 0F;
			this.valWidth.ShowDisabledValue = true;
			this.valWidth.Size = new System.Drawing.Size(599, 15);
			this.valWidth.TabIndex = 5;
			this.valWidth.Text = "Width";
			this.valWidth.TicSpace = 0F;
			this.valWidth.UnitLabel = "mm";
			this.valWidth.UnitMode = SYTAREX.UI.UnitModes.Metric;
			this.valWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.valWidth.UnitWidth = 25;
			this.valWidth.Value = 0F;
			this.valWidth.ValueCM = 0F;
			this.valWidth.ValueDM = 0F;
			this.valWidth.ValueFT = 0F;
			this.valWidth.ValueIN = 0F;
			this.valWidth.ValueM = 0F;
			this.valWidth.ValueMM = 0F;
			this.valWidth.Changed += new System.EventHandler(this.valWidth_Changed);
			// 
			// valDepth
			// 
			this.valDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Fixed;
			this.valDepth.CaptionWidth = 100;
			this.valDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
			this.valDepth.Factor = 0.5F;
			this.valDepth.FactorMode = ZennoRia.FactorModes.Absolute;
			this.valDepth.FillVisible = true;
			this.valDepth.Format = "0.00";
			this.valDepth.Glyph = null;
			this.valDepth.HardMax = 10000000F;
			this.valDepth.HardMin = -10000000F;
			this.valDepth.HideDisabledText = false;
			this.valDepth.Increment = 1F;
			this.valDepth.Location = new System.Drawing.Point(73, 90);
			this.valDepth.Margin = new System.Windows.Forms.Padding(2);
			this.valDepth.Max = 100F;
			this.valDepth.MaximumSize = new System.Drawing.Size(99100, 15);
			this.valDepth.Min = 0F;
			this.valDepth.MinimumSize = new System.Drawing.Size(80, 15);
			this.valDepth.Name = "valDepth";
			this.valDepth.OverrideMax = true;
			this.valDepth.ScaleValue = 0F;
			this.valDepth.ShowDisabledValue = true;
			this.valDepth.Size = new System.Drawing.Size(599, 15);
			this.valDepth.TabIndex = 5;
			this.valDepth.Text = "Depth";
			this.valDepth.TicSpace = 0F;
			this.valDepth.UnitLabel = "mm";
			this.valDepth.UnitMode = SYTAREX.UI.UnitModes.Metric;
			this.valDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.valDepth.UnitWidth = 25;
			this.valDepth.Value = 0F;
			this.valDepth.ValueCM = 0F;
			this.valDepth.ValueDM = 0F;
			this.valDepth.ValueFT = 0F;
			this.valDepth.ValueIN = 0F;
			this.valDepth.ValueM = 0F;
			this.valDepth.ValueMM = 0F;
			this.valDepth.Changed += new System.EventHandler(this.valDepth_Changed);
			// 
			// valY
			// 
			this.valY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Fixed;
			this.valY.CaptionWidth = 100;
			this.valY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Slider;
			this.valY.Factor = 0.5F;
			this.valY.FactorMode = ZennoRia.FactorModes.Absolute;
			this.valY.FillVisible = true;
			this.valY.Format = "0.00";
			this.valY.Glyph = null;
			this.valY.HardMax = 10000000F;
			this.valY.HardMin = -10000000F;
			this.valY.HideDisabledText = false;
			this.valY.Increment = 1F;
			this.valY.Location = new System.Drawing.Point(73, 52);
			this.valY.Margin = new System.Windows.Forms.Padding(2);
			this.valY.Max = 100F;
			this.valY.MaximumSize = new System.Drawing.Size(99100, 15);
			this.valY.Min = 0F;
			this.valY.MinimumSize = new System.Drawing.Size(80, 15);
			this.valY.Name = "valY";
			this.valY.OverrideMax = true;
			this.valY.ScaleValue = 0F;
			this.valY.ShowDisabledValue = true;
			this.valY.Size = new System.Drawing.Size(599, 15);
			this.valY.TabIndex = 4;
			this.valY.Text = "Z";
			this.valY.TicSpace = 0F;
			this.valY.UnitLabel = "mm";
			this.valY.UnitMode = SYTAREX.UI.UnitModes.Metric;
			this.valY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.valY.UnitWidth = 25;
			this.valY.Value = 0F;
			this.valY.ValueCM = 0F;
			this.valY.ValueDM = 0F;
			this.valY.ValueFT = 0F;
			this.valY.ValueIN = 0F;
			this.valY.ValueM = 0F;
			this.valY.ValueMM = 0F;
			this.valY.Changed += new System.EventHandler(this.valY_Changed);
			// 
			// StandardTargetParamsNotch
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.valDepth);
			this.Controls.Add(this.valWidth);
			this.Controls.Add(this.valLength);
			this.Controls.Add(this.valY);
			this.Controls.Add(this.valX);
			this.Name = "StandardTargetParamsNotch";
			this.Size = new System.Drawing.Size(672, 129);
			this.Controls.SetChildIndex(this.TargetFace, 0);
			this.Controls.SetChildIndex(this.Anchor, 0);
			this.Controls.SetChildIndex(this.valX, 0);
			this.Controls.SetChildIndex(this.valY, 0);
			this.Controls.SetChildIndex(this.valLength, 0);
			this.Controls.SetChildIndex(this.valWidth, 0);
			this.Controls.SetChildIndex(this.valDepth, 0);
			this.ResumeLayout(false);
		}

		protected internal override void CopyModelToUI()
        {
            base.CopyModelToUI();

			// A hard cast: if _target is another target type, this throws InvalidCastException.
			StandardTargetNotch thisTarget = (StandardTargetNotch)_target;

			// X
			valX.FactorMode = thisTarget.XMode;
			valX.Value = thisTarget.Xabs;
			valX.Factor = thisTarget.Xfactor;

			// Y
			valY.FactorMode = thisTarget.YMode;
			valY.Value = thisTarget.Zabs;
			valY.Factor = thisTarget.Zfactor;
            

			// length
			valLength.FactorMode = thisTarget.LengthMode;
			valLength.Value = thisTarget.LengthAbs;
			valLength.Factor = thisTarget.LengthFactor;


			// depth
			valDepth.FactorMode = thisTarget.DepthMode;
			valDepth.Value = thisTarget.Depth;
			valDepth.Factor = thisTarget.DepthFactor;

			// width
			valWidth.Value = thisTarget.Width;

			// Loaded values of non-Absolute sliders are replaced here by the model's computed
			// results.
			UpdateReadouts();
        }

        private void valX_Changed(object sender, EventArgs e)
        {
			// Stores all three slider settings; in a non-Absolute mode, UpdateReadouts then
			// overwrites the slider's Value with thisTarget.X.
			StandardTargetNotch thisTarget =  this._target as StandardTargetNotch;
			thisTarget.Xabs = valX.Value;
			thisTarget.Xfactor = valX.Factor;
			thisTarget.XMode = valX.FactorMode;

			UpdateReadouts();
            // Render is requested only after the model and readouts are updated, so the redraw
            // sees the new values.
            Controller.RequestRender();
        }

        /// <summary>
        /// Only sliders that have a mode are refreshed; Width has none, so it keeps the value last
        /// typed.
        /// </summary>
        public override void UpdateReadouts()
        {
			StandardTargetNotch thisTarget = (StandardTargetNotch)_target;
			if (thisTarget.XMode != FactorModes.Absolute)
				valX.Value = thisTarget.X;

			if (thisTarget.LengthMode != FactorModes.Absolute)
				valLength.Value = thisTarget.Length;
			
			if (thisTarget.YMode != FactorModes.Absolute)
				valY.Value = thisTarget.Y;

			if (thisTarget.DepthMode != FactorModes.Absolute)
				valDepth.Value = thisTarget.Depth;

			// disabled
			this.valY.Enabled = thisTarget.TargetFace != CalTargetFaces.Middle;
		}

		private void valLength_Changed(object sender, EventArgs e)
        {
            StandardTargetNotch thisTarget = this._target as StandardTargetNotch;
            thisTarget.LengthAbs = valLength.Value;
            thisTarget.LengthFactor = valLength.Factor;
            thisTarget.LengthMode = valLength.FactorMode;

            UpdateReadouts();
            Controller.RequestRender();
        }

        private void valDepth_Changed(object sender, EventArgs e)
        {
            StandardTargetNotch thisTarget = this._target as StandardTargetNotch;
            thisTarget.DepthAbs = valDepth.Value;
            thisTarget.DepthFactor = valDepth.Factor;
            thisTarget.DepthMode = valDepth.FactorMode;

            UpdateReadouts();
            Controller.RequestRender();
        }

        private void valWidth_Changed(object sender, EventArgs e)
        {
            StandardTargetNotch thisTarget = this._target as StandardTargetNotch;
            // UpdateReadouts still runs, so the computed sliders and the vertical slider's enabled
            // state are refreshed.
            thisTarget.Width = valWidth.Value;

            UpdateReadouts();
            Controller.RequestRender();
        }

        private void valY_Changed(object sender, EventArgs e)
        {
            StandardTargetNotch thisTarget = this._target as StandardTargetNotch;
            // The slider captioned Z stores into Zabs and Zfactor but its mode into YMode, the
            // same fields CopyModelToUI loads it from.
            thisTarget.Zabs = valY.Value;
            thisTarget.Zfactor = valY.Factor;
            thisTarget.YMode = valY.FactorMode;

            UpdateReadouts();
            Controller.RequestRender();
        }
    }
}
