/*
 * Edits an upper fill bevel region's single value, its angle. The designer limits the angle to 0
 * to 89 degrees and hides the panel's delete and move buttons. The constructor loads the angle
 * from the region. Each slider change writes the angle back through the base class's
 * WeldBevelRegion and raises the parameter-changed notification.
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
    class WeldBevelRegionParamsUpperFill : WeldBevelRegionParams
    {
        #region Data members

        private SpinSlider valAngle;

        #endregion

        #region Constructors        

        public WeldBevelRegionParamsUpperFill() { }

        /// <summary>
        /// The region is cast to WeldBevelRegionUpperFill, so a region of another type throws
        /// InvalidCastException.
        /// </summary>
        public WeldBevelRegionParamsUpperFill(WeldBevelRegion Region) : base(Region)
        {
            this.BackColor = WeldBevelRegionUpperFill.Color;
            InitializeComponent();
            // Set localized text for controls
            valAngle.Text = StaticLocalization.GetLocalizedString("$1211 Angle");
            // Set controls to data currently displayed
            CopyObjectToControls((WeldBevelRegionUpperFill)Region);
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
            this.valAngle.Location = new System.Drawing.Point(27, 18);
            this.valAngle.Max = 89F;
            this.valAngle.MaximumSize = new System.Drawing.Size(500, 15);
            this.valAngle.Min = 0F;
            this.valAngle.MinimumSize = new System.Drawing.Size(30, 15);
            this.valAngle.Name = "valAngle";
            this.valAngle.OverrideMax = false;
            this.valAngle.ScaleValue = 0F;
            this.valAngle.Size = new System.Drawing.Size(339, 15);
            this.valAngle.TabIndex = 0;
            this.valAngle.Text = "Angle";
            this.valAngle.UnitLabel = "°";
            this.valAngle.UnitMode = UnitModes.Angle;
            this.valAngle.UnitSystem = UnitsSystem.Metric;
            this.valAngle.UnitWidth = 45;
            this.valAngle.Value = 0F;
            this.valAngle.Changed += new System.EventHandler(this.valAngle_Changed);
            // 
            // WeldBevelRegionParamsUpperFill
            // 
            this.BackColor = System.Drawing.Color.LemonChiffon;
            this.Controls.Add(this.valAngle);
            this.Name = "WeldBevelRegionParamsUpperFill";
            this.Padding = new Padding(24, 15, 0, 0);
            this.ShowDelete = false;
            this.ShowMove = false;
            this.Size = new System.Drawing.Size(350, 39);
            this.Text = "$1557 Upper Fill";
            this.ResumeLayout(false);
        }
        #endregion

        #region Object methods

        private void CopyObjectToControls(WeldBevelRegionUpperFill Region)
        {
            // Copy region data into argument controls
            valAngle.Value = Region.Angle;
        }

        #endregion

        #region Event handlers

        private void valAngle_Changed(object sender, EventArgs e)
        {
            ((WeldBevelRegionUpperFill)WeldBevelRegion).Angle = valAngle.Value;
            // Raised after the region's angle is updated, so listeners see the new value.
            RaiseParameterChanged();
        }
      
        #endregion

        #region Properties

        /// <summary>
        /// The setter ignores the value it is given, so a height cap pushed to this panel changes
        /// neither the slider nor the region.
        /// </summary>
        public override float MaxHeightValue
        {
            set
            {
                // Do not change Height field for Upper Fill Region
            }
        }

        #endregion

    }
}
