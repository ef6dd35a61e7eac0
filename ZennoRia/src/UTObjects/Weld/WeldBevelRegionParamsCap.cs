/*
 * Edits the cap section of a weld bevel as a parameter panel. The constructor that takes a region
 * builds the controls, localizes their captions, stores the cap type and loads the region's
 * height, overlap and auto-width into them. After that, each control event writes its value
 * straight back to the region and calls RaiseParameterChanged, so the region and panel stay in
 * step without a separate apply step. Ticking auto-width also disables the overlap slider.
 */
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.UTObjects.Weld
{
    internal class WeldBevelRegionParamsCap : WeldBevelRegionParams
    {

        private SpinSlider valOverlap;
        private CheckBox chkAutoWidth;
        private SpinSlider valHeight;
        /// <summary>
        /// Cap type passed in at construction; the shown code only stores it and hands it back
        /// through Type.
        /// </summary>
        private Regions.WeldBevelRegionCap.CapTypes _type;

        public WeldBevelRegionParamsCap() : base()
        {
        }


        public WeldBevelRegionParamsCap(Regions.WeldBevelRegionCap Region, Regions.WeldBevelRegionCap.CapTypes type)
            : base(Region)
        {

            InitializeComponent();

            valHeight.Text = StaticLocalization.GetLocalizedString("$1187 Height");
            valOverlap.Text = StaticLocalization.GetLocalizedString("$1654 Overlap");
            chkAutoWidth.Text = StaticLocalization.GetLocalizedString("$1655 Auto-Width");
            _type = type;


            // Runs after InitializeComponent has wired the handlers, so a region with AutoWidth
            // true fires CheckedChanged here and the overlap slider starts disabled.
            CopyObjectToControls(Region);
        }


        #region "Designer"
        private void InitializeComponent()
        {
            this.chkAutoWidth = new System.Windows.Forms.CheckBox();
            this.valOverlap = new SYTAREX.UI.Graphite.SpinSlider();
            this.valHeight = new SYTAREX.UI.Graphite.SpinSlider();
            this.SuspendLayout();
            // 
            // chkAutoWidth
            // 
            this.chkAutoWidth.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoWidth.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkAutoWidth.Location = new System.Drawing.Point(27, 37);
            this.chkAutoWidth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkAutoWidth.Name = "chkAutoWidth";
            this.chkAutoWidth.Size = new System.Drawing.Size(86, 17);
            this.chkAutoWidth.TabIndex = 1;
            this.chkAutoWidth.Text = "Auto-Width";
            this.chkAutoWidth.UseVisualStyleBackColor = true;
            this.chkAutoWidth.CheckedChanged += new System.EventHandler(this.chkAutoHeight_CheckedChanged);
            // 
            // valOverlap
            // 
            this.valOverlap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.valOverlap.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valOverlap.CaptionWidth = 70;
            this.valOverlap.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueAndLabel;
            this.valOverlap.FillVisible = true;
            this.valOverlap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valOverlap.Format = "0.00";
            this.valOverlap.Glyph = null;
            this.valOverlap.HardMax = 10000000F;
            this.valOverlap.HardMin = 0F;
            this.valOverlap.HideDisabledText = true;
            this.valOverlap.Increment = 1F;
            this.valOverlap.Location = new System.Drawing.Point(27, 58);
            this.valOverlap.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valOverlap.Max = 10F;
            this.valOverlap.MaximumSize = new System.Drawing.Size(500, 15);
            this.valOverlap.Min = 0F;
            this.valOverlap.MinimumSize = new System.Drawing.Size(30, 15);
            this.valOverlap.Name = "valOverlap";
            this.valOverlap.OverrideMax = true;
            this.valOverlap.ScaleValue = 0F;
            this.valOverlap.Size = new System.Drawing.Size(339, 15);
            this.valOverlap.TabIndex = 2;
            this.valOverlap.Text = "Overlap";
            this.valOverlap.UnitLabel = "mm";
            this.valOverlap.UnitMode = SYTAREX.UI.UnitModes.Toggle;
            this.valOverlap.UnitSystem = SYTAREX.UI.UnitsSystem.US;
            this.valOverlap.UnitWidth = 45;
            this.valOverlap.Value = 0F;
            this.valOverlap.Changed += new System.EventHandler(this.valRadius_Changed);
            // 
            // valHeight
            // 
            this.valHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.valHeight.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valHeight.CaptionWidth = 70;
            this.valHeight.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueAndLabel;
            this.valHeight.FillVisible = true;
            this.valHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valHeight.Format = "0.00";
            this.valHeight.Glyph = null;
            this.valHeight.HardMax = 10000000F;
            this.valHeight.HardMin = 0F;
            this.valHeight.HideDisabledText = false;
            this.valHeight.Increment = 1F;
            this.valHeight.Location = new System.Drawing.Point(27, 18);
            this.valHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valHeight.Max = 10F;
            this.valHeight.MaximumSize = new System.Drawing.Size(500, 15);
            this.valHeight.Min = 0.1F;
            this.valHeight.MinimumSize = new System.Drawing.Size(30, 15);
            this.valHeight.Name = "valHeight";
            this.valHeight.OverrideMax = true;
            this.valHeight.ScaleValue = 0.1F;
            this.valHeight.Size = new System.Drawing.Size(339, 15);
            this.valHeight.TabIndex = 0;
            this.valHeight.Text = "Height";
            this.valHeight.UnitLabel = "mm";
            this.valHeight.UnitMode = SYTAREX.UI.UnitModes.Toggle;
            this.valHeight.UnitSystem = SYTAREX.UI.UnitsSystem.US;
            this.valHeight.UnitWidth = 45;
            this.valHeight.Value = 0.1F;
            this.valHeight.Changed += new System.EventHandler(this.valHeight_Changed);
            // 
            // WeldBevelRegionParamsCap
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.valOverlap);
            this.Controls.Add(this.chkAutoWidth);
            this.Controls.Add(this.valHeight);
            this.Name = "WeldBevelRegionParamsCap";
            this.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.ShowDelete = false;
            this.ShowMove = false;
            this.Size = new System.Drawing.Size(350, 81);
            this.Text = "$1653 Cap";
            this.ResumeLayout(false);

        }
        #endregion

        private void CopyObjectToControls(Regions.WeldBevelRegionCap Region)
        {
            valOverlap.Value = Region.Overlap;
            chkAutoWidth.Checked = Region.AutoWidth;
            valHeight.Value = Region.Height;
        }

        private void valHeight_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap).Height = valHeight.Value;
            RaiseParameterChanged();
        }

        private void valRadius_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap).Overlap = valOverlap.Value;
            RaiseParameterChanged();
        }

        private void chkAutoHeight_CheckedChanged(object sender, EventArgs e)
        {
            valOverlap.Enabled = !chkAutoWidth.Checked;
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap).AutoWidth = chkAutoWidth.Checked;
            RaiseParameterChanged();
        }

        public override float MaxHeightValue
        {
            // The setter ignores the value, so this panel's height slider keeps the designer Max
            // of 10 whatever maximum is pushed in.
            set
            {
            }
        }

        public Regions.WeldBevelRegionCap.CapTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }

    }
}
