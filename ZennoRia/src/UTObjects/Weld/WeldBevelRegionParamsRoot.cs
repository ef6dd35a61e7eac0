/*
 * Edits a root bevel region's height and gap width with two sliders. Values flow from the region
 * into the sliders once, at construction. After that, each slider change writes back to the region
 * through the base class's WeldBevelRegion and raises the parameter-changed notification.
 * MaxHeightValue caps only the height slider.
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
    class WeldBevelRegionParamsRoot : WeldBevelRegionParams
    {
        #region Data members

        private SpinSlider valGap;
        private SpinSlider valHeight;

        #endregion

        #region Constructors        

        public WeldBevelRegionParamsRoot() { }

        /// <summary>
        /// The region is typed as the base WeldBevelRegion but is cast to WeldBevelRegionRoot here
        /// and in both handlers, so passing any other region type throws InvalidCastException.
        /// </summary>
        public WeldBevelRegionParamsRoot(WeldBevelRegion Region) : base(Region)
        {
            InitializeComponent();
            // Set localized text for controls
            valHeight.Text = StaticLocalization.GetLocalizedString("$1187 Height");
            valGap.Text = StaticLocalization.GetLocalizedString("$1555 Gap Width");
            // Set controls to data currently displayed
            CopyObjectToControls((WeldBevelRegionRoot)Region);
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valGap = new SpinSlider();
            this.valHeight = new SpinSlider();
            this.SuspendLayout();

            this.valGap.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.valGap.CaptionAlignment = CaptionAlignments.Left;
            this.valGap.CaptionWidth = 70;
            this.valGap.DisplayMode = SpinSlider.SpinSliderDisplayModes.Horizontal;
            this.valGap.FillVisible = true;
            this.valGap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valGap.Format = "0.00";
            this.valGap.Glyph = null;
            this.valGap.HardMax = 1E+07F;
            this.valGap.HardMin = 0F;
            this.valGap.HideDisabledText = false;
            this.valGap.Increment = 1F;
            this.valGap.Location = new System.Drawing.Point(27, 37);
            this.valGap.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valGap.Max = 100F;
            this.valGap.MaximumSize = new System.Drawing.Size(500, 15);
            this.valGap.Min = 0F;
            this.valGap.MinimumSize = new System.Drawing.Size(30, 15);
            this.valGap.Name = "valGap";
            this.valGap.OverrideMax = false;
            this.valGap.ScaleValue = 0F;
            this.valGap.Size = new System.Drawing.Size(339, 15);
            this.valGap.TabIndex = 1;
            this.valGap.Text = "Gap Width";
            this.valGap.UnitLabel = "mm";
            this.valGap.UnitMode = UnitModes.Distance;
            this.valGap.UnitSystem = UnitsSystem.Metric;
            this.valGap.UnitWidth = 45;
            this.valGap.Value = 0F;
            this.valGap.Changed += new System.EventHandler(this.valGap_Changed);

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
            this.valHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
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
            // WeldBevelRegionParamsRoot
            // 
            this.BackColor = System.Drawing.Color.Honeydew;
            this.Controls.Add(this.valHeight);
            this.Controls.Add(this.valGap);
            this.Name = "WeldBevelRegionParamsRoot";
            this.Padding = new Padding(24, 15, 0, 0);
            this.ShowMove = false;
            this.Size = new System.Drawing.Size(350, 58);
            this.Text = "$1554 Root";
            this.ResumeLayout(false);
        }
        #endregion

        #region Object methods

        /// <summary>
        /// Values are copied as they are; unlike the J-type panel, no slider limits are derived
        /// from them.
        /// </summary>
        private void CopyObjectToControls(WeldBevelRegionRoot Region)
        {
            // Copy region data into argument controls
            valHeight.Value = Region.Height;
            valGap.Value = Region.GapWidth;
        }

        #endregion

        #region Event handlers        

        private void valHeight_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionRoot)WeldBevelRegion).Height = valHeight.Value;
            // Raised after the region is updated, so listeners read the new height.
            RaiseParameterChanged();
        }

        private void valGap_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionRoot)WeldBevelRegion).GapWidth = valGap.Value;
            RaiseParameterChanged();
        }
       
        #endregion

        #region Properties

        public override float MaxHeightValue
        {
            set
            {
                // Only the height slider is capped; the gap slider keeps its own 0 to 100 range.
                valHeight.Max = value;
                this.Refresh();
            }
        }

        #endregion

    }
}
