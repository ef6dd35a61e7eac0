/*
 * Edits a root fill bevel region's height in millimetres and its angle in degrees. The designer
 * limits the angle to 0 to 89. The constructor loads both values from the region. Each slider's
 * Changed handler then stores its value on the region through the base class's WeldBevelRegion and
 * raises the parameter-changed notification. MaxHeightValue caps the height slider only.
 */
#region Using directives

using ZennoRia.UTObjects.Weld.Regions;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using System;
using System.Windows.Forms;

#endregion

namespace ZennoRia.UTObjects.Weld
{
    class WeldBevelRegionParamsRootFill : WeldBevelRegionParams
    {
        #region Data members

        private SpinSlider valAngle;
        private SpinSlider valHeight;

        #endregion

        #region Constructors        

        public WeldBevelRegionParamsRootFill() { }

        /// <summary>
        /// The region is cast to WeldBevelRegionRootFill here and in each handler, so a region of
        /// another type throws InvalidCastException.
        /// </summary>
        public WeldBevelRegionParamsRootFill(WeldBevelRegion Region) : base(Region)
        {
            InitializeComponent();
            // Set localized text for controls
            valHeight.Text = StaticLocalization.GetLocalizedString("$1187 Height");
            valAngle.Text = StaticLocalization.GetLocalizedString("$1211 Angle");
            // Set controls to data currently displayed
            CopyObjectToControls((WeldBevelRegionRootFill)Region);
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valAngle = new SpinSlider();
            this.valHeight = new SpinSlider();
            this.SuspendLayout();

            this.valAngle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valAngle.CaptionAlignment = CaptionAlignments.Left;
            this.valAngle.CaptionWidth = 70;
            this.valAngle.DisplayMode = SpinSlider.SpinSliderDisplayModes.Horizontal;
            this.valAngle.FillVisible = true;
            this.valAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valAngle.Format = "0.00";
            this.valAngle.Glyph = null;
            this.valAngle.HardMax = 1E+07F;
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
            this.valAngle.UnitMode = UnitModes.Angle;
            this.valAngle.UnitSystem = UnitsSystem.Metric;
            this.valAngle.UnitWidth = 45;
            this.valAngle.Value = 0F;
            this.valAngle.Changed += new System.EventHandler(this.valAngle_Changed);

            this.valHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valHeight.CaptionAlignment = CaptionAlignments.Left;
            this.valHeight.CaptionWidth = 70;
            this.valHeight.DisplayMode = SpinSlider.SpinSliderDisplayModes.Horizontal;
            this.valHeight.FillVisible = true;
            this.valHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valHeight.Format = "0.00";
            this.valHeight.Glyph = null;
            this.valHeight.HardMax = 1E+07F;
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
            this.valHeight.UnitMode = UnitModes.Distance;
            this.valHeight.UnitSystem = UnitsSystem.Metric;
            this.valHeight.UnitWidth = 45;
            this.valHeight.Value = 0F;
            this.valHeight.Changed += new System.EventHandler(this.valHeight_Changed);
            // 
            // WeldBevelRegionParamsRootFill
            // 
            this.BackColor = System.Drawing.Color.Linen;
            this.Controls.Add(this.valHeight);
            this.Controls.Add(this.valAngle);
            this.Name = "WeldBevelRegionParamsRootFill";
            this.Padding = new Padding(24, 15, 0, 0);
            this.Size = new System.Drawing.Size(350, 74);
            this.Text = "$1556 Root Fill";
            this.ResumeLayout(false);
        }
        #endregion

        #region Object methods

        /// <summary>
        /// Values are copied without adjusting any slider limits, so the angle stays within the
        /// designer's 0 to 89 range.
        /// </summary>
        private void CopyObjectToControls(WeldBevelRegionRootFill Region)
        {
            // Copy region data into argument controls
            valHeight.Value = Region.Height;
            valAngle.Value = Region.Angle;
        }

        #endregion

        #region Event handlers        

        private void valHeight_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionRootFill)WeldBevelRegion).Height = valHeight.Value;
            // Notifies listeners only after the region's height has been set.
            RaiseParameterChanged();
        }

        private void valAngle_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionRootFill)WeldBevelRegion).Angle = valAngle.Value;
            // Notifies listeners only after the region's angle has been set.
            RaiseParameterChanged();
        }
      
        #endregion

        #region Properties

        public override float MaxHeightValue
        {
            set
            {
                // Only the height maximum follows the supplied value; the angle's 0 to 89 range is
                // left alone.
                valHeight.Max = value;
                this.Refresh();
            }
        }

        #endregion

    }
}
