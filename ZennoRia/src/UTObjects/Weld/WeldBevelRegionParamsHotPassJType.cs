/*
 * Edits a J-type hot pass bevel region through four controls: a radius slider, an auto-height
 * check box, a height slider and a landing-width slider. The region constructor builds the
 * controls, localizes their captions and loads the region's values into them. After that, each
 * control's change handler writes its value to the region held by the base class and then raises
 * the parameter-changed notification. Radius bounds the other two: height may not exceed it and
 * landing may not go below its negative. These limits are reapplied on load, on each radius change
 * and whenever MaxHeightValue is set.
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
    class WeldBevelRegionParamsHotPassJType : WeldBevelRegionParams
    {
        #region Data members
        private SpinSlider valRadius;
        private SpinSlider valLanding;
        private CheckBox chkAutoHeight;
        private SpinSlider valHeight;
        #endregion

        #region Constructors        

        public WeldBevelRegionParamsHotPassJType() { }

        /// <summary>
        /// InitializeComponent has to run first, because the caption assignments and
        /// CopyObjectToControls below dereference the slider and check box fields it creates.
        /// </summary>
        public WeldBevelRegionParamsHotPassJType(WeldBevelRegionHotPassJType Region) : base(Region)
        {
            InitializeComponent();
            // Set localized text for controls
            valHeight.Text = StaticLocalization.GetLocalizedString("$1187 Height");
            valRadius.Text = StaticLocalization.GetLocalizedString("$1539 Radius");
            chkAutoHeight.Text = StaticLocalization.GetLocalizedString("$1540 Auto-Height");
            valLanding.Text = StaticLocalization.GetLocalizedString("$1541 Landing");
            // Set controls to data currently displayed
            CopyObjectToControls(Region);
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valRadius = new SpinSlider();
            this.chkAutoHeight = new CheckBox();
            this.valHeight = new SpinSlider();
            this.valLanding = new SpinSlider();
            this.SuspendLayout();

            this.valRadius.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valRadius.CaptionAlignment = CaptionAlignments.Left;
            this.valRadius.CaptionWidth = 70;
            this.valRadius.DisplayMode = SpinSlider.SpinSliderDisplayModes.Horizontal;
            this.valRadius.FillVisible = true;
            this.valRadius.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valRadius.Format = "0.00";
            this.valRadius.Glyph = null;
            this.valRadius.HardMax = 1E+07F;
            this.valRadius.HardMin = 0.1F;
            this.valRadius.HideDisabledText = false;
            this.valRadius.Increment = 1F;
            this.valRadius.Location = new System.Drawing.Point(27, 18);
            this.valRadius.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valRadius.Max = 100F;
            this.valRadius.MaximumSize = new System.Drawing.Size(500, 15);
            this.valRadius.Min = 0.1F;
            this.valRadius.MinimumSize = new System.Drawing.Size(30, 15);
            this.valRadius.Name = "valRadius";
            this.valRadius.OverrideMax = false;
            this.valRadius.ScaleValue = 0.1F;
            this.valRadius.Size = new System.Drawing.Size(339, 15);
            this.valRadius.TabIndex = 0;
            this.valRadius.Text = "Radius";
            this.valRadius.UnitLabel = "mm";
            this.valRadius.UnitMode = UnitModes.Distance;
            this.valRadius.UnitSystem = UnitsSystem.Metric;
            this.valRadius.UnitWidth = 45;
            this.valRadius.Value = 0.1F;
            this.valRadius.Changed += new System.EventHandler(this.valRadius_Changed);

            this.chkAutoHeight.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoHeight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkAutoHeight.Location = new System.Drawing.Point(26, 37);
            this.chkAutoHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkAutoHeight.Name = "chkAutoHeight";
            this.chkAutoHeight.Size = new System.Drawing.Size(86, 17);
            this.chkAutoHeight.TabIndex = 1;
            this.chkAutoHeight.Text = "Auto-Height";
            this.chkAutoHeight.UseVisualStyleBackColor = true;
            this.chkAutoHeight.CheckedChanged += new System.EventHandler(this.chkAutoHeight_CheckedChanged);

            this.valHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valHeight.CaptionAlignment = CaptionAlignments.Left;
            this.valHeight.CaptionWidth = 70;
            this.valHeight.DisplayMode = SpinSlider.SpinSliderDisplayModes.Horizontal;
            this.valHeight.FillVisible = true;
            this.valHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valHeight.Format = "0.00";
            this.valHeight.Glyph = null;
            this.valHeight.HardMax = 1E+07F;
            this.valHeight.HardMin = 0.1F;
            this.valHeight.HideDisabledText = true;
            this.valHeight.Increment = 1F;
            this.valHeight.Location = new System.Drawing.Point(26, 58);
            this.valHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valHeight.Max = 70F;
            this.valHeight.MaximumSize = new System.Drawing.Size(500, 15);
            this.valHeight.Min = 0.1F;
            this.valHeight.MinimumSize = new System.Drawing.Size(30, 15);
            this.valHeight.Name = "valHeight";
            this.valHeight.OverrideMax = false;
            this.valHeight.ScaleValue = 0.1F;
            this.valHeight.Size = new System.Drawing.Size(339, 15);
            this.valHeight.TabIndex = 2;
            this.valHeight.Text = "Height";
            this.valHeight.UnitLabel = "mm";
            this.valHeight.UnitMode = UnitModes.Distance;
            this.valHeight.UnitSystem = UnitsSystem.Metric;
            this.valHeight.UnitWidth = 45;
            this.valHeight.Value = 0.1F;
            this.valHeight.Changed += new System.EventHandler(this.valHeight_Changed);

            this.valLanding.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valLanding.CaptionAlignment = CaptionAlignments.Left;
            this.valLanding.CaptionWidth = 70;
            this.valLanding.DisplayMode = SpinSlider.SpinSliderDisplayModes.Horizontal;
            this.valLanding.FillVisible = true;
            this.valLanding.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valLanding.Format = "0.00";
            this.valLanding.Glyph = null;
            this.valLanding.HardMax = 1E+07F;
            this.valLanding.HardMin = -100F;
            this.valLanding.HideDisabledText = false;
            this.valLanding.Increment = 1F;
            this.valLanding.Location = new System.Drawing.Point(27, 77);
            this.valLanding.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valLanding.Max = 100F;
            this.valLanding.MaximumSize = new System.Drawing.Size(500, 15);
            this.valLanding.Min = -100F;
            this.valLanding.MinimumSize = new System.Drawing.Size(30, 15);
            this.valLanding.Name = "valLanding";
            this.valLanding.OverrideMax = true;
            this.valLanding.ScaleValue = 0F;
            this.valLanding.Size = new System.Drawing.Size(339, 15);
            this.valLanding.TabIndex = 3;
            this.valLanding.Text = "Landing";
            this.valLanding.UnitLabel = "mm";
            this.valLanding.UnitMode = UnitModes.Distance;
            this.valLanding.UnitSystem = UnitsSystem.Metric;
            this.valLanding.UnitWidth = 45;
            this.valLanding.Value = 0F;
            this.valLanding.Changed += new System.EventHandler(this.valLanding_Changed);
            // 
            // WeldBevelRegionParamsHotPassJType
            // 
            this.BackColor = System.Drawing.Color.LavenderBlush;
            this.Controls.Add(this.valRadius);
            this.Controls.Add(this.chkAutoHeight);
            this.Controls.Add(this.valHeight);
            this.Controls.Add(this.valLanding);
            this.Name = "WeldBevelRegionParamsHotPassJType";
            this.Padding = new Padding(24, 15, 0, 0);
            this.ShowMove = false;
            this.Size = new System.Drawing.Size(350, 98);
            this.Text = "$1542 Hot Pass - J-Type";
            this.ResumeLayout(false);
        }
        #endregion

        #region Object methods

        private void CopyObjectToControls(WeldBevelRegionHotPassJType Region)
        {
            // Copy region data into argument controls
            valRadius.Value = Region.Radius;
            // CheckedChanged fires only when Checked actually changes, so loading a region whose
            // AutoHeight is true runs chkAutoHeight_CheckedChanged, which disables the height
            // slider and writes the flag back.
            chkAutoHeight.Checked = Region.AutoHeight;
            valHeight.Value = Region.Height;
            valLanding.Value = Region.LandingWidth;
            // Limits are derived from the loaded radius: a radius of 5 lets height reach at most 5
            // and lets landing go down to -5.
            valHeight.Max = Region.Radius;
            valLanding.Min = -valRadius.Value;
            this.Refresh();
        }

        #endregion

        #region Event handlers     

        private void valHeight_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionHotPassJType)WeldBevelRegion).Height = valHeight.Value;
            RaiseParameterChanged();
        }

        private void valRadius_Changed(object sender, EventArgs e)
        {
            // Keeps height within the new radius and landing at or above its negative before the
            // region is updated; for example, a radius of 8 sets height max 8 and landing min -8.
            valHeight.Max = valRadius.Value;
            valLanding.Min = -valRadius.Value;
            this.Refresh();
            ((WeldBevelRegionHotPassJType)WeldBevelRegion).Radius = valRadius.Value;
            RaiseParameterChanged();
        }

        private void valLanding_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionHotPassJType)WeldBevelRegion).LandingWidth = valLanding.Value;
            RaiseParameterChanged();
        }

        private void chkAutoHeight_CheckedChanged(object sender, EventArgs e)
        {
            // While auto height is on, the height slider is disabled so it cannot be edited.
            valHeight.Enabled = !chkAutoHeight.Checked;
            ((WeldBevelRegionHotPassJType)WeldBevelRegion).AutoHeight = chkAutoHeight.Checked;
            RaiseParameterChanged();
        }
      
        #endregion

        #region Properties

        public override float MaxHeightValue
        {
            set
            {
                // The cap applies to the radius and also to the height. For example, a value of 6
                // with radius 8 gives radius max 6 and height max min(6, 8) = 6, while a current
                // radius of 4 gives height max 4.
                valRadius.Max = value;
                valHeight.Max = Math.Min(value, valRadius.Value);
                this.Refresh();
            }
        }

        #endregion

    }
}
