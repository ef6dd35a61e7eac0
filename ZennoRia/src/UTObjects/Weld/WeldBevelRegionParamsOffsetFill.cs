/*
 * Edits an offset-fill region of a weld bevel: fill height, fill angle, contact angle and a mirror
 * flag. The constructor that takes a region builds the controls, localizes their captions and
 * loads the region's current values. From then on, each control's change event writes that one
 * value back to the region and calls RaiseParameterChanged. MaxHeightValue lets the owner cap the
 * fill height slider.
 */
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.UTObjects.Weld
{
    internal class WeldBevelRegionParamsOffsetFill : WeldBevelRegionParams
    {
        private SpinSlider valFillHeight;
        private SpinSlider valFillAngle;
        private SpinSlider valContactAngle;
        private CheckBox chkMirror;
        public WeldBevelRegionParamsOffsetFill()
            : base()
        {
        }


        public WeldBevelRegionParamsOffsetFill(Regions.WeldBevelRegion Region)
            : base(Region)
        {

            InitializeComponent();

            valFillHeight.Text = StaticLocalization.GetLocalizedString("$1551 Fill Height");
            valFillAngle.Text = StaticLocalization.GetLocalizedString("$1552 Fill Angle");
            valContactAngle.Text = StaticLocalization.GetLocalizedString("$1553 Contact Angle");

            chkMirror.Text = StaticLocalization.GetLocalizedString("$1549 Mirror");



            // The direct cast throws InvalidCastException when the region passed in is not an
            // offset-fill region, so only that region type can build this panel.
            CopyObjectToControls((Regions.WeldBevelRegionOffsetFill)Region);
        }

        #region "Designer"
        private void InitializeComponent()
        {
            this.valFillAngle = new SYTAREX.UI.Graphite.SpinSlider();
            this.valFillHeight = new SYTAREX.UI.Graphite.SpinSlider();
            this.valContactAngle = new SYTAREX.UI.Graphite.SpinSlider();
            this.chkMirror = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // valFillAngle
            // 
            this.valFillAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.valFillAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valFillAngle.CaptionWidth = 80;
            this.valFillAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueAndLabel;
            this.valFillAngle.FillVisible = true;
            this.valFillAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valFillAngle.Format = "0.00";
            this.valFillAngle.Glyph = null;
            this.valFillAngle.HardMax = 10000000F;
            this.valFillAngle.HardMin = 0F;
            this.valFillAngle.HideDisabledText = false;
            this.valFillAngle.Increment = 1F;
            this.valFillAngle.Location = new System.Drawing.Point(27, 37);
            this.valFillAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valFillAngle.Max = 89F;
            this.valFillAngle.MaximumSize = new System.Drawing.Size(500, 15);
            this.valFillAngle.Min = 0F;
            this.valFillAngle.MinimumSize = new System.Drawing.Size(30, 15);
            this.valFillAngle.Name = "valFillAngle";
            this.valFillAngle.OverrideMax = false;
            this.valFillAngle.ScaleValue = 0F;
            this.valFillAngle.Size = new System.Drawing.Size(339, 15);
            this.valFillAngle.TabIndex = 1;
            this.valFillAngle.Text = "Fill Angle";
            this.valFillAngle.UnitLabel = "°";
            this.valFillAngle.UnitMode = SYTAREX.UI.UnitModes.Always;
            this.valFillAngle.UnitSystem = SYTAREX.UI.UnitsSystem.US;
            this.valFillAngle.UnitWidth = 45;
            this.valFillAngle.Value = 0F;
            this.valFillAngle.Changed += new System.EventHandler(this.valFillAngle_Changed);
            // 
            // valFillHeight
            // 
            this.valFillHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.valFillHeight.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valFillHeight.CaptionWidth = 80;
            this.valFillHeight.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueAndLabel;
            this.valFillHeight.FillVisible = true;
            this.valFillHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valFillHeight.Format = "0.00";
            this.valFillHeight.Glyph = null;
            this.valFillHeight.HardMax = 10000000F;
            this.valFillHeight.HardMin = 0.01F;
            this.valFillHeight.HideDisabledText = false;
            this.valFillHeight.Increment = 1F;
            this.valFillHeight.Location = new System.Drawing.Point(27, 18);
            this.valFillHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valFillHeight.Max = 100F;
            this.valFillHeight.MaximumSize = new System.Drawing.Size(500, 15);
            this.valFillHeight.Min = 0.1F;
            this.valFillHeight.MinimumSize = new System.Drawing.Size(30, 15);
            this.valFillHeight.Name = "valFillHeight";
            this.valFillHeight.OverrideMax = false;
            this.valFillHeight.ScaleValue = 0.1F;
            this.valFillHeight.Size = new System.Drawing.Size(339, 15);
            this.valFillHeight.TabIndex = 0;
            this.valFillHeight.Text = "Fill Height";
            this.valFillHeight.UnitLabel = "mm";
            this.valFillHeight.UnitMode = SYTAREX.UI.UnitModes.Toggle;
            this.valFillHeight.UnitSystem = SYTAREX.UI.UnitsSystem.US;
            this.valFillHeight.UnitWidth = 45;
            this.valFillHeight.Value = 0.1F;
            this.valFillHeight.Changed += new System.EventHandler(this.valFillHeight_Changed);
            // 
            // valContactAngle
            // 
            this.valContactAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.valContactAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valContactAngle.CaptionWidth = 80;
            this.valContactAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueAndLabel;
            this.valContactAngle.FillVisible = true;
            this.valContactAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valContactAngle.Format = "0.00";
            this.valContactAngle.Glyph = null;
            this.valContactAngle.HardMax = 10000000F;
            this.valContactAngle.HardMin = 0F;
            this.valContactAngle.HideDisabledText = false;
            this.valContactAngle.Increment = 1F;
            this.valContactAngle.Location = new System.Drawing.Point(27, 56);
            this.valContactAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.valContactAngle.Max = 89F;
            this.valContactAngle.MaximumSize = new System.Drawing.Size(500, 15);
            this.valContactAngle.Min = 0F;
            this.valContactAngle.MinimumSize = new System.Drawing.Size(30, 15);
            this.valContactAngle.Name = "valContactAngle";
            this.valContactAngle.OverrideMax = false;
            this.valContactAngle.ScaleValue = 0F;
            this.valContactAngle.Size = new System.Drawing.Size(339, 15);
            this.valContactAngle.TabIndex = 2;
            this.valContactAngle.Text = "Contact Angle";
            this.valContactAngle.UnitLabel = "°";
            this.valContactAngle.UnitMode = SYTAREX.UI.UnitModes.Always;
            this.valContactAngle.UnitSystem = SYTAREX.UI.UnitsSystem.US;
            this.valContactAngle.UnitWidth = 45;
            this.valContactAngle.Value = 0F;
            this.valContactAngle.Changed += new System.EventHandler(this.valContactAngle_Changed);
            // 
            // chkMirror
            // 
            this.chkMirror.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMirror.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMirror.Location = new System.Drawing.Point(27, 75);
            this.chkMirror.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkMirror.Name = "chkMirror";
            this.chkMirror.Size = new System.Drawing.Size(96, 15);
            this.chkMirror.TabIndex = 3;
            this.chkMirror.Text = "Mirror";
            this.chkMirror.UseVisualStyleBackColor = true;
            this.chkMirror.CheckedChanged += new System.EventHandler(this.chkMirror_CheckedChanged);
            // 
            // WeldBevelRegionParamsOffsetFill
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.chkMirror);
            this.Controls.Add(this.valContactAngle);
            this.Controls.Add(this.valFillHeight);
            this.Controls.Add(this.valFillAngle);
            this.Name = "WeldBevelRegionParamsOffsetFill";
            this.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
            this.ShowDelete = false;
            this.ShowMove = false;
            this.Size = new System.Drawing.Size(350, 95);
            this.Text = "$1550 Offset Fill";
            this.ResumeLayout(false);

        }
        #endregion
        private void CopyObjectToControls(Regions.WeldBevelRegionOffsetFill Region)
        {
            valFillHeight.Value = Region.FillHeight;
            valFillAngle.Value = Region.FillAngle;
            valContactAngle.Value = Region.ContactAngle;
            // Values go in after the handlers are wired, so a region with Mirror true fires
            // CheckedChanged here, which writes the same flag back and calls
            // RaiseParameterChanged.
            chkMirror.Checked = Region.Mirror;
        }

        private void valFillHeight_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionOffsetFill).FillHeight = valFillHeight.Value;
            RaiseParameterChanged();
        }

        private void valFillAngle_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionOffsetFill).FillAngle = valFillAngle.Value;
            RaiseParameterChanged();
        }

        private void valContactAngle_Changed(object sender, EventArgs e)
        {
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionOffsetFill).ContactAngle = valContactAngle.Value;
            RaiseParameterChanged();
        }

        private void chkMirror_CheckedChanged(object sender, EventArgs e)
        {
            (WeldBevelRegion as ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionOffsetFill).Mirror = chkMirror.Checked;
            RaiseParameterChanged();
        }

        public override float MaxHeightValue
        {
            set
            {
                // Replaces the designer maximum of 100; for example, a value of 12 lets the slider
                // run from its minimum of 0.1 up to 12. Refresh redraws the panel so the new range
                // shows.
                valFillHeight.Max = value;
                this.Refresh();
            }
        }

    }
}
