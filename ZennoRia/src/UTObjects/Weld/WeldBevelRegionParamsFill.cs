/*
 * Panel for a fill region with two sliders: height in millimetres (0-100) and angle in degrees
 * (0-89). The sliders are loaded from the region when the panel is constructed. Each slider change
 * writes its value back into the region and raises ParameterChanged through the base panel.
 * MaxHeightValue lets the owner change the height slider's upper limit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZennoRia.UTObjects.Weld.Regions;

using SYTAREX;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;

namespace  ZennoRia.UTObjects.Weld
{
    internal class WeldBevelRegionParamsFill : WeldBevelRegionParams
    {
        private SpinSlider valAngle;
        private SpinSlider valHeight;

        public WeldBevelRegionParamsFill()
		{
		}
		
		public WeldBevelRegionParamsFill(WeldBevelRegion Region)
			: base(Region)
		{
            BackColor = WeldBevelRegionFill.Color;
			// The sliders are created here, so this must run before their captions and values are
			// set below.
			InitializeComponent();

            valHeight.Text = StaticLocalization.GetLocalizedString("$1187 Height");
            valAngle.Text = StaticLocalization.GetLocalizedString("$1211 Angle");

            // The region must be a fill region; otherwise the cast throws InvalidCastException.
            CopyObjectToControls((WeldBevelRegionFill)Region);
		}

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valAngle = new SYTAREX.UI.Graphite.SpinSlider();
            this.valHeight = new SYTAREX.UI.Graphite.SpinSlider();
            this.SuspendLayout();
            // 
            // valAngle
            // 
            this.valAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valAngle.CaptionWidth = ((int)(70));
            this.valAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.AlwaysSlider;
            this.valAngle.FillVisible = true;
            this.valAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngle.Format = "0.00";
            this.valAngle.Glyph = null;
            this.valAngle.HardMax = 10000000F;
            this.valAngle.HardMin = 0F;
            this.valAngle.HideDisabledText = false;
            this.valAngle.Increment = 1F;
            this.valAngle.Location = new System.Drawing.Point(27, 39);
            this.valAngle.Max = 89F;
            this.valAngle.MaximumSize = new System.Drawing.Size(500, 15);
            this.valAngle.Min = 0F;
            this.valAngle.MinimumSize = new System.Drawing.Size(30, 15);
            this.valAngle.Name = "valAngle";
            this.valAngle.OverrideMax = false;
            this.valAngle.ScaleValue = 0F;
            this.valAngle.Size = new System.Drawing.Size(339, 15);
            this.valAngle.TabIndex = 1;
            this.valAngle.Text = "Angle";
            this.valAngle.UnitLabel = "°";
            this.valAngle.UnitMode = SYTAREX.UI.UnitModes.Angle;
            this.valAngle.UnitSystem = SYTAREX.UI.UnitsSystem.SI;
            this.valAngle.UnitWidth = ((int)(45));
            this.valAngle.Value = 0F;
            this.valAngle.Changed += new System.EventHandler(this.valAngle_Changed);
            // 
            // valHeight
            // 
            this.valHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valHeight.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valHeight.CaptionWidth = ((int)(70));
            this.valHeight.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.AlwaysSlider;
            this.valHeight.FillVisible = true;
            this.valHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valHeight.Format = "0.00";
            this.valHeight.Glyph = null;
            this.valHeight.HardMax = 10000000F;
            this.valHeight.HardMin = 0F;
            this.valHeight.HideDisabledText = false;
            this.valHeight.Increment = 1F;
            this.valHeight.Location = new System.Drawing.Point(27, 18);
            this.valHeight.Max = 100F;
            this.valHeight.MaximumSize = new System.Drawing.Size(500, 15);
            this.valHeight.Min = 0F;
            this.valHeight.MinimumSize = new System.Drawing.Size(30, 15);
            this.valHeight.Name = "valHeight";
            this.valHeight.OverrideMax = false;
            this.valHeight.ScaleValue = 0F;
            this.valHeight.Size = new System.Drawing.Size(339, 15);
            this.valHeight.TabIndex = 0;
            this.valHeight.Text = "Height";
            this.valHeight.UnitLabel = "mm";
            this.valHeight.UnitMode = SYTAREX.UI.UnitModes.Dimensional;
            this.valHeight.UnitSystem = SYTAREX.UI.UnitsSystem.SI;
            this.valHeight.UnitWidth = ((int)(45));
            this.valHeight.Value = 0F;
            this.valHeight.Changed += new System.EventHandler(this.valHeight_Changed);
            // 
            // WeldBevelRegionParams_Fill
            // 
            this.BackColor = System.Drawing.Color.Azure;
            this.Controls.Add(this.valHeight);
            this.Controls.Add(this.valAngle);
            this.Name = "WeldBevelRegionParamsFill";
            this.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.Size = new System.Drawing.Size(350, 74);
            this.Text = "$1537 Fill";
            this.ResumeLayout(false);
        }
        
        #endregion


        private void CopyObjectToControls(WeldBevelRegionFill Region)
        {
            valHeight.Value = Region.Height;
            valAngle.Value = Region.Angle;
        }

        /// <summary>
        /// Writes directly into the region held by the base panel and then notifies listeners.
        /// </summary>
        private void valHeight_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as WeldBevelRegionFill).Height = valHeight.Value;
            RaiseParameterChanged();
        }

        private void valAngle_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as WeldBevelRegionFill).Angle = valAngle.Value;
            RaiseParameterChanged();
        }

        #region "Set/Get Properties"

        /// <summary>
        /// Replaces the height slider's default Max of 100 and repaints; for example, 50 caps the
        /// slider at 50.
        /// </summary>
        public override float MaxHeightValue {
            set {
                valHeight.Max = value;
                Refresh();
            }
        }
		#endregion
	}
}
