/*
 * Edits four TOFD target values (width, depth, length and notch angle) in slider rows stacked
 * under the inherited enable checkbox. Every slider change is forwarded to the base
 * RaiseParameterChanged handler. CopyObjectToControls fills the sliders from a ZoneTargetBuilder,
 * and CopyControlsToObject writes them back; both let the base class handle its own fields first.
 * GetHeight collapses the panel when the target is disabled.
 */
using SYTAREX.UI.Graphite;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// Provides a control for editing the parameters for a TOFD target.
	/// </summary>
	[System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	public class ZoneTargetParamsTofd : ZoneTargetParams
	{
		#region Objects and Variables
		private SpinSlider valLength;
		private SpinSlider valDepth;
		private SpinSlider valVAngle;
		private SpinSlider valWidth;
		#endregion

		#region Construction and Destruction
		public ZoneTargetParamsTofd() : base()
		{
			InitializeComponent();
			// Subscribing has to come after InitializeComponent, because the sliders are null
			// until it creates them.
			valDepth.Changed += new System.EventHandler(this.RaiseParameterChanged);
			valLength.Changed += new System.EventHandler(this.RaiseParameterChanged);
			valWidth.Changed += new System.EventHandler(this.RaiseParameterChanged);
			valVAngle.Changed += new System.EventHandler(this.RaiseParameterChanged);
		}

		#endregion    
    
		#region Private Methods

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.valLength = new SpinSlider();
			this.valDepth = new SpinSlider();
			this.valWidth = new SpinSlider();
			this.valVAngle = new SpinSlider();
			this.SuspendLayout();
			// 
			// valLength
			// 
			this.valLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.valLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valLength.CaptionWidth = 70;
			this.valLength.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
			this.valLength.FillVisible = true;
			this.valLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valLength.Format = "0.00";
			this.valLength.Glyph = null;
			this.valLength.HardMax = 10000000F;
			this.valLength.HardMin = 0.1F;
			this.valLength.HideDisabledText = true;
			this.valLength.Increment = 1F;
			this.valLength.Location = new System.Drawing.Point(27, 63);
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
			this.valLength.UnitMode = SYTAREX.UI.UnitModes.Length;
			this.valLength.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
			this.valLength.UnitWidth = 45;
			this.valLength.Value = 0.1F;
			this.valLength.ValueCM = 0.01F;
			this.valLength.ValueDM = 0.001F;
			this.valLength.ValueFT = 0.0003280839F;
			this.valLength.ValueIN = 0.003937008F;
			this.valLength.ValueM = 0.0001F;
			this.valLength.ValueMM = 0.1F;
			// 
			// valDepth
			// 
			this.valDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.valDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valDepth.CaptionWidth = 70;
			this.valDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
			this.valDepth.FillVisible = true;
			this.valDepth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valDepth.Format = "0.00";
			this.valDepth.Glyph = null;
			this.valDepth.HardMax = 10000000F;
			this.valDepth.HardMin = 0.1F;
			this.valDepth.HideDisabledText = false;
			this.valDepth.Increment = 1F;
			this.valDepth.Location = new System.Drawing.Point(27, 44);
			this.valDepth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valDepth.Max = 25F;
			this.valDepth.MaximumSize = new System.Drawing.Size(500, 15);
			this.valDepth.Min = 0.1F;
			this.valDepth.MinimumSize = new System.Drawing.Size(30, 15);
			this.valDepth.Name = "valDepth";
			this.valDepth.OverrideMax = true;
			this.valDepth.ScaleValue = 0.1F;
			this.valDepth.Size = new System.Drawing.Size(339, 15);
			this.valDepth.TabIndex = 0;
			this.valDepth.Text = "$1536 Depth";
			this.valDepth.TicSpace = 0F;
			this.valDepth.UnitLabel = "mm";
			this.valDepth.UnitMode = SYTAREX.UI.UnitModes.Length;
			this.valDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
			this.valDepth.UnitWidth = 45;
			this.valDepth.Value = 0.1F;
			this.valDepth.ValueCM = 0.01F;
			this.valDepth.ValueDM = 0.001F;
			this.valDepth.ValueFT = 0.0003280839F;
			this.valDepth.ValueIN = 0.003937008F;
			this.valDepth.ValueM = 0.0001F;
			this.valDepth.ValueMM = 0.1F;
			// 
			// valWidth
			// 
			this.valWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.valWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valWidth.CaptionWidth = 70;
			this.valWidth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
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
			this.valWidth.Text = "$1185 Width";
			this.valWidth.TicSpace = 0F;
			this.valWidth.UnitLabel = "mm";
			this.valWidth.UnitMode = SYTAREX.UI.UnitModes.Length;
			this.valWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
			this.valWidth.UnitWidth = 45;
			this.valWidth.Value = 0.1F;
			this.valWidth.ValueCM = 0.01F;
			this.valWidth.ValueDM = 0.001F;
			this.valWidth.ValueFT = 0.0003280839F;
			this.valWidth.ValueIN = 0.003937008F;
			this.valWidth.ValueM = 0.0001F;
			this.valWidth.ValueMM = 0.1F;
			// 
			// valVAngle
			// 
			this.valVAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.valVAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valVAngle.CaptionWidth = 70;
			this.valVAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Both;
			this.valVAngle.FillVisible = true;
			this.valVAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.valVAngle.Format = "0.00";
			this.valVAngle.Glyph = null;
			this.valVAngle.HardMax = 89F;
			this.valVAngle.HardMin = 0F;
			this.valVAngle.HideDisabledText = true;
			this.valVAngle.Increment = 1F;
			this.valVAngle.Location = new System.Drawing.Point(27, 82);
			this.valVAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valVAngle.Max = 89F;
			this.valVAngle.MaximumSize = new System.Drawing.Size(500, 15);
			this.valVAngle.Min = 0F;
			this.valVAngle.MinimumSize = new System.Drawing.Size(30, 15);
			this.valVAngle.Name = "valVAngle";
			this.valVAngle.OverrideMax = true;
			this.valVAngle.ScaleValue = 0F;
			this.valVAngle.Size = new System.Drawing.Size(339, 15);
			this.valVAngle.TabIndex = 6;
			this.valVAngle.Text = "$1900 Notch Angle";
			this.valVAngle.TicSpace = 0F;
			this.valVAngle.UnitLabel = "°";
			this.valVAngle.UnitMode = SYTAREX.UI.UnitModes.CustomUnits;
			this.valVAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Unified;
			this.valVAngle.UnitWidth = 45;
			this.valVAngle.Value = 0F;
			this.valVAngle.ValueCM = 0F;
			this.valVAngle.ValueDM = 0F;
			this.valVAngle.ValueFT = 0F;
			this.valVAngle.ValueIN = 0F;
			this.valVAngle.ValueM = 0F;
			this.valVAngle.ValueMM = 0F;
			// 
			// ZoneTargetParamsTofd
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.valVAngle);
			this.Controls.Add(this.valWidth);
			this.Controls.Add(this.valDepth);
			this.Controls.Add(this.valLength);
			this.Name = "ZoneTargetParamsTofd";
			this.Size = new System.Drawing.Size(350, 101);
			this.Controls.SetChildIndex(this.valLength, 0);
			this.Controls.SetChildIndex(this.valDepth, 0);
			this.Controls.SetChildIndex(this.valWidth, 0);
			this.Controls.SetChildIndex(this.valVAngle, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion  
  
		#region Public Methods

        public override void CopyObjectToControls(ZoneTargetBuilder targetBuilder)
        {
			base.CopyObjectToControls( targetBuilder );

            if (targetBuilder == null) return;

           	// The notch angle slider reads and writes the builder's Angle2, and its designer range
           	// is 0 to 89 degrees.
           	valLength.Value    = (float)targetBuilder.Length;
			valDepth.Value     = (float)targetBuilder.Depth;
			valWidth.Value     = (float)targetBuilder.Width;
			valVAngle.Value     = (float)targetBuilder.Angle2;
        }

        public override void CopyControlsToObject(ZoneTargetBuilder targetBuilder)
        {
			base.CopyControlsToObject( targetBuilder );

            if (targetBuilder == null) return;

			targetBuilder.Length      = valLength.Value;
			targetBuilder.Depth       = valDepth.Value;
			targetBuilder.Width       = valWidth.Value;
			targetBuilder.Angle2      = valVAngle.Value;
        }
		#endregion   
 
		#region Properties

		protected override int GetHeight()
		{
			// 101 is the designer height with all four rows showing; 21 keeps only the strip above
			// the first slider row, which starts at y 25.
			return chkEnable.Checked ? 101 : 21;
		}

		#endregion
    }
}
