/*
 * Edits a volumetric target's diameter and three angles in slider rows under the inherited enable
 * checkbox. Slider changes go to the base RaiseParameterChanged handler. CopyObjectToControls and
 * CopyControlsToObject move the four values between the sliders and a ZoneTargetBuilder, after the
 * base class handles its own fields. GetHeight shrinks the panel to its top strip when the target
 * is disabled.
 */
using SYTAREX.UI.Graphite;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// Provides a control for editing the parameters for a volumetric target.
	/// </summary>
	[System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	public class ZoneTargetParamsVolumetric : ZoneTargetParams
	{
		#region Objects and Variables

		private SpinSlider valAngle;
		private SpinSlider valAngle2;
		private SpinSlider valAngle3;
		private SpinSlider valWidth;

		#endregion

		#region Construction and Destruction

		public ZoneTargetParamsVolumetric() : base()
		{
			InitializeComponent();

			// This has to follow InitializeComponent, which is what creates the sliders.
			valAngle.Changed += new System.EventHandler(this.RaiseParameterChanged);
			valAngle2.Changed += new System.EventHandler(this.RaiseParameterChanged);
			valAngle3.Changed += new System.EventHandler(this.RaiseParameterChanged);
			valWidth.Changed += new System.EventHandler(this.RaiseParameterChanged);
		}

		#endregion    
    
		#region Private Methods

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.valAngle = new SpinSlider();
            this.valWidth = new SpinSlider();
            this.valAngle2 = new SpinSlider();
            this.valAngle3 = new SpinSlider();
            this.SuspendLayout();
            // 
            // valAngle
            // 
            this.valAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.valAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valAngle.CaptionWidth = 70;
            this.valAngle.DisplayMode = SpinSlider.SpinSliderDisplayModes.Both;
            this.valAngle.FillVisible = true;
            this.valAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngle.Format = "0.00";
            this.valAngle.Glyph = null;
            this.valAngle.HardMax = 180F;
            this.valAngle.HardMin = -180F;
            this.valAngle.HideDisabledText = true;
            this.valAngle.Increment = 1F;
            this.valAngle.Location = new System.Drawing.Point(27, 44);
            this.valAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valAngle.Max = 180F;
            this.valAngle.MaximumSize = new System.Drawing.Size(500, 15);
            this.valAngle.Min = -180F;
            this.valAngle.MinimumSize = new System.Drawing.Size(30, 15);
            this.valAngle.Name = "valAngle";
            this.valAngle.OverrideMax = true;
            this.valAngle.ScaleValue = 0F;
            this.valAngle.Size = new System.Drawing.Size(339, 15);
            this.valAngle.TabIndex = 2;
            this.valAngle.Text = "$1932 V1 Angle";
            this.valAngle.TicSpace = 0F;
            this.valAngle.UnitLabel = "°";
            this.valAngle.UnitMode = SYTAREX.UI.UnitModes.CustomUnits;
            this.valAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
            this.valAngle.UnitWidth = 45;
            this.valAngle.Value = 0F;
            this.valAngle.ValueCM = 0F;
            this.valAngle.ValueDM = 0F;
            this.valAngle.ValueFT = 0F;
            this.valAngle.ValueIN = 0F;
            this.valAngle.ValueM = 0F;
            this.valAngle.ValueMM = 0F;
            // 
            // valWidth
            // 
            this.valWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.valWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valWidth.CaptionWidth = 70;
            this.valWidth.DisplayMode = SpinSlider.SpinSliderDisplayModes.Both;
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
            this.valWidth.UnitMode = SYTAREX.UI.UnitModes.Length;
            this.valWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
            this.valWidth.UnitWidth = 45;
            this.valWidth.Value = 0.1F;
            this.valWidth.ValueCM = 0.01F;
            this.valWidth.ValueDM = 0.001F;
            this.valWidth.ValueFT = 0.000328084F;
            this.valWidth.ValueIN = 0.003937008F;
            this.valWidth.ValueM = 0.0001F;
            this.valWidth.ValueMM = 0.1F;
            // 
            // valAngle2
            // 
            this.valAngle2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.valAngle2.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valAngle2.CaptionWidth = 70;
            this.valAngle2.DisplayMode = SpinSlider.SpinSliderDisplayModes.Both;
            this.valAngle2.FillVisible = true;
            this.valAngle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngle2.Format = "0.00";
            this.valAngle2.Glyph = null;
            this.valAngle2.HardMax = 180F;
            this.valAngle2.HardMin = -180F;
            this.valAngle2.HideDisabledText = true;
            this.valAngle2.Increment = 1F;
            this.valAngle2.Location = new System.Drawing.Point(27, 63);
            this.valAngle2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valAngle2.Max = 180F;
            this.valAngle2.MaximumSize = new System.Drawing.Size(500, 15);
            this.valAngle2.Min = -180F;
            this.valAngle2.MinimumSize = new System.Drawing.Size(30, 15);
            this.valAngle2.Name = "valAngle2";
            this.valAngle2.OverrideMax = true;
            this.valAngle2.ScaleValue = 0F;
            this.valAngle2.Size = new System.Drawing.Size(339, 15);
            this.valAngle2.TabIndex = 6;
            this.valAngle2.Text = "$1933 V2 Angle";
            this.valAngle2.TicSpace = 0F;
            this.valAngle2.UnitLabel = "°";
            this.valAngle2.UnitMode = SYTAREX.UI.UnitModes.CustomUnits;
            this.valAngle2.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
            this.valAngle2.UnitWidth = 45;
            this.valAngle2.Value = 0F;
            this.valAngle2.ValueCM = 0F;
            this.valAngle2.ValueDM = 0F;
            this.valAngle2.ValueFT = 0F;
            this.valAngle2.ValueIN = 0F;
            this.valAngle2.ValueM = 0F;
            this.valAngle2.ValueMM = 0F;
            // 
            // valAngle3
            // 
            this.valAngle3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.valAngle3.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valAngle3.CaptionWidth = 70;
            this.valAngle3.DisplayMode = SpinSlider.SpinSliderDisplayModes.Both;
            this.valAngle3.FillVisible = true;
            this.valAngle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngle3.Format = "0.00";
            this.valAngle3.Glyph = null;
            this.valAngle3.HardMax = 180F;
            this.valAngle3.HardMin = -180F;
            this.valAngle3.HideDisabledText = true;
            this.valAngle3.Increment = 1F;
            this.valAngle3.Location = new System.Drawing.Point(27, 82);
            this.valAngle3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valAngle3.Max = 180F;
            this.valAngle3.MaximumSize = new System.Drawing.Size(500, 15);
            this.valAngle3.Min = -180F;
            this.valAngle3.MinimumSize = new System.Drawing.Size(30, 15);
            this.valAngle3.Name = "valAngle3";
            this.valAngle3.OverrideMax = true;
            this.valAngle3.ScaleValue = 0F;
            this.valAngle3.Size = new System.Drawing.Size(339, 15);
            this.valAngle3.TabIndex = 7;
            this.valAngle3.Text = "$1934 VX Angle";
            this.valAngle3.TicSpace = 0F;
            this.valAngle3.UnitLabel = "°";
            this.valAngle3.UnitMode = SYTAREX.UI.UnitModes.CustomUnits;
            this.valAngle3.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
            this.valAngle3.UnitWidth = 45;
            this.valAngle3.Value = 0F;
            this.valAngle3.ValueCM = 0F;
            this.valAngle3.ValueDM = 0F;
            this.valAngle3.ValueFT = 0F;
            this.valAngle3.ValueIN = 0F;
            this.valAngle3.ValueM = 0F;
            this.valAngle3.ValueMM = 0F;
            // 
            // ZoneTargetParamsVolumetric
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.valAngle3);
            this.Controls.Add(this.valAngle2);
            this.Controls.Add(this.valWidth);
            this.Controls.Add(this.valAngle);
            this.Name = "ZoneTargetParamsVolumetric";
            this.Size = new System.Drawing.Size(350, 101);
            this.Controls.SetChildIndex(this.valAngle, 0);
            this.Controls.SetChildIndex(this.valWidth, 0);
            this.Controls.SetChildIndex(this.valAngle2, 0);
            this.Controls.SetChildIndex(this.valAngle3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion   
  
		#region Public Methods
        public override void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
		{
			base.CopyObjectToControls( targetBuilder );

            if (targetBuilder == null) return;

			// The slider captioned as diameter is stored in the builder's Width. The three angle
			// sliders map to Angle, Angle2 and Angle3, and the designer limits each to -180 to 180
			// degrees.
			valWidth.Value     = (float)targetBuilder.Width;
            valAngle.Value     = (float)targetBuilder.Angle;
            valAngle2.Value    = (float)targetBuilder.Angle2;
            valAngle3.Value    = (float)targetBuilder.Angle3;
		}

        public override void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
		{
			base.CopyControlsToObject( targetBuilder );

            // The base call runs before this check, so a null builder still reaches the base
            // method; only this class's four fields are skipped.
            if (targetBuilder == null) return;
			
			targetBuilder.Width      = valWidth.Value;
            targetBuilder.Angle      = valAngle.Value;
            targetBuilder.Angle2     = valAngle2.Value;
            targetBuilder.Angle3     = valAngle3.Value;
		}
		#endregion   
 
		#region Properties

		protected override int GetHeight()
		{
			return chkEnable.Checked ? 101 : 21;
		}

		#endregion
	}
}
