/*
 * Edits a K-fill weld bevel region through four spin sliders and a mirror check box. The Region
 * constructor builds the controls, localizes their captions and loads the region's values into
 * them. Each change handler writes its control's value back into the region before raising the
 * parameter-changed notification, so listeners see the updated region.
 */
using ZennoRia.UTObjects.Weld.Regions;
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;

namespace ZennoRia.UTObjects.Weld
{
internal class WeldBevelRegionParamsKFill : WeldBevelRegionParams
{
    private SpinSlider valUpperHeight;
    private SpinSlider valUpperAngle;
    private SpinSlider valLowerHeight;
    private SpinSlider valLowerAngle;
    private CheckBox chkMirror;

    /// <summary>
    /// Builds no controls, so the slider and check box fields stay null when this constructor is
    /// used.
    /// </summary>
    public WeldBevelRegionParamsKFill()
    {
    }

    public WeldBevelRegionParamsKFill(WeldBevelRegion Region) : base(Region)
    {
        InitializeComponent();

        valUpperAngle.Text = StaticLocalization.GetLocalizedString("$1545 Upper Angle");
        valUpperHeight.Text = StaticLocalization.GetLocalizedString("$1546 Upper Height");
        valLowerHeight.Text = StaticLocalization.GetLocalizedString("$1547 Lower Height");
        valLowerAngle.Text = StaticLocalization.GetLocalizedString("$1548 Lower Angle");
        chkMirror.Text = StaticLocalization.GetLocalizedString("$1549 Mirror");

        // Must run after InitializeComponent, which creates the controls being filled; the cast
        // throws if the region is not a K-fill region.
        CopyObjectToControls((WeldBevelRegionKFill)(object)Region);
    }
    private void InitializeComponent()
    {
    		this.valUpperAngle = new SpinSlider();
    		this.valUpperHeight = new SpinSlider();
    		this.valLowerHeight = new SpinSlider();
    		this.valLowerAngle = new SpinSlider();
    		this.chkMirror = new CheckBox();
    		this.SuspendLayout();
    		// 
    		// valUpperAngle
    		// 
    		this.valUpperAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
    		            | System.Windows.Forms.AnchorStyles.Right)));
    		this.valUpperAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
    		this.valUpperAngle.CaptionWidth = 80;
    		this.valUpperAngle.DisplayMode = SpinSlider.SpinSliderDisplayModes.Abosolute;
    		this.valUpperAngle.FillVisible = true;
    		this.valUpperAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    		this.valUpperAngle.Format = "0.00";
    		this.valUpperAngle.Glyph = null;
    		this.valUpperAngle.HardMax = 10000000F;
    		this.valUpperAngle.HardMin = 0F;
    		this.valUpperAngle.HideDisabledText = false;
    		this.valUpperAngle.Increment = 1F;
    		this.valUpperAngle.Location = new System.Drawing.Point(27, 37);
    		this.valUpperAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
    		this.valUpperAngle.Max = 89F;
    		this.valUpperAngle.MaximumSize = new System.Drawing.Size(500, 15);
    		this.valUpperAngle.Min = 0F;
    		this.valUpperAngle.MinimumSize = new System.Drawing.Size(30, 15);
    		this.valUpperAngle.Name = "valUpperAngle";
    		this.valUpperAngle.OverrideMax = false;
    		this.valUpperAngle.ScaleValue = 0F;
    		this.valUpperAngle.Size = new System.Drawing.Size(339, 15);
    		this.valUpperAngle.TabIndex = 1;
    		this.valUpperAngle.Text = "Upper Angle";
    		this.valUpperAngle.UnitLabel = "°";
    		this.valUpperAngle.UnitMode = SYTAREX.UI.UnitModes.Absolute;
    		this.valUpperAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
    		this.valUpperAngle.UnitWidth = 45;
    		this.valUpperAngle.Value = 0F;
    		this.valUpperAngle.Changed += new System.EventHandler(this.valUpperAngle_Changed);
    		// 
    		// valUpperHeight
    		// 
    		this.valUpperHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
    		            | System.Windows.Forms.AnchorStyles.Right)));
    		this.valUpperHeight.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
    		this.valUpperHeight.CaptionWidth = 80;
    		this.valUpperHeight.DisplayMode = SpinSlider.SpinSliderDisplayModes.Abosolute;
    		this.valUpperHeight.FillVisible = true;
    		this.valUpperHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    		this.valUpperHeight.Format = "0.00";
    		this.valUpperHeight.Glyph = null;
    		this.valUpperHeight.HardMax = 10000000F;
    		this.valUpperHeight.HardMin = 0F;
    		this.valUpperHeight.HideDisabledText = false;
    		this.valUpperHeight.Increment = 1F;
    		this.valUpperHeight.Location = new System.Drawing.Point(27, 18);
    		this.valUpperHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
    		this.valUpperHeight.Max = 100F;
    		this.valUpperHeight.MaximumSize = new System.Drawing.Size(500, 15);
    		this.valUpperHeight.Min = 0F;
    		this.valUpperHeight.MinimumSize = new System.Drawing.Size(30, 15);
    		this.valUpperHeight.Name = "valUpperHeight";
    		this.valUpperHeight.OverrideMax = false;
    		this.valUpperHeight.ScaleValue = 0F;
    		this.valUpperHeight.Size = new System.Drawing.Size(339, 15);
    		this.valUpperHeight.TabIndex = 0;
    		this.valUpperHeight.Text = "Upper Height";
    		this.valUpperHeight.UnitLabel = "mm";
    		this.valUpperHeight.UnitMode = SYTAREX.UI.UnitModes.Height;
    		this.valUpperHeight.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
    		this.valUpperHeight.UnitWidth = 45;
    		this.valUpperHeight.Value = 0F;
    		this.valUpperHeight.Changed += new System.EventHandler(this.valUpperHeight_Changed);
    		// 
    		// valLowerHeight
    		// 
    		this.valLowerHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
    		            | System.Windows.Forms.AnchorStyles.Right)));
    		this.valLowerHeight.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
    		this.valLowerHeight.CaptionWidth = 80;
    		this.valLowerHeight.DisplayMode = SpinSlider.SpinSliderDisplayModes.Abosolute;
    		this.valLowerHeight.FillVisible = true;
    		this.valLowerHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    		this.valLowerHeight.Format = "0.00";
    		this.valLowerHeight.Glyph = null;
    		this.valLowerHeight.HardMax = 10000000F;
    		this.valLowerHeight.HardMin = 0F;
    		this.valLowerHeight.HideDisabledText = false;
    		this.valLowerHeight.Increment = 1F;
    		this.valLowerHeight.Location = new System.Drawing.Point(27, 56);
    		this.valLowerHeight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
    		this.valLowerHeight.Max = 100F;
    		this.valLowerHeight.MaximumSize = new System.Drawing.Size(500, 15);
    		this.valLowerHeight.Min = 0F;
    		this.valLowerHeight.MinimumSize = new System.Drawing.Size(30, 15);
    		this.valLowerHeight.Name = "valLowerHeight";
    		this.valLowerHeight.OverrideMax = false;
    		this.valLowerHeight.ScaleValue = 0F;
    		this.valLowerHeight.Size = new System.Drawing.Size(339, 15);
    		this.valLowerHeight.TabIndex = 2;
    		this.valLowerHeight.Text = "Lower Height";
    		this.valLowerHeight.UnitLabel = "mm";
    		this.valLowerHeight.UnitMode = SYTAREX.UI.UnitModes.Height;
    		this.valLowerHeight.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
    		this.valLowerHeight.UnitWidth = 45;
    		this.valLowerHeight.Value = 0F;
    		this.valLowerHeight.Changed += new System.EventHandler(this.valLowerHeight_Changed);
    		// 
    		// valLowerAngle
    		// 
    		this.valLowerAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
    		            | System.Windows.Forms.AnchorStyles.Right)));
    		this.valLowerAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
    		this.valLowerAngle.CaptionWidth = 80;
    		this.valLowerAngle.DisplayMode = SpinSlider.SpinSliderDisplayModes.Abosolute;
    		this.valLowerAngle.FillVisible = true;
    		this.valLowerAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    		this.valLowerAngle.Format = "0.00";
    		this.valLowerAngle.Glyph = null;
    		this.valLowerAngle.HardMax = 10000000F;
    		this.valLowerAngle.HardMin = 0F;
    		this.valLowerAngle.HideDisabledText = false;
    		this.valLowerAngle.Increment = 1F;
    		this.valLowerAngle.Location = new System.Drawing.Point(27, 75);
    		this.valLowerAngle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
    		this.valLowerAngle.Max = 89F;
    		this.valLowerAngle.MaximumSize = new System.Drawing.Size(500, 15);
    		this.valLowerAngle.Min = 0F;
    		this.valLowerAngle.MinimumSize = new System.Drawing.Size(30, 15);
    		this.valLowerAngle.Name = "valLowerAngle";
    		this.valLowerAngle.OverrideMax = false;
    		this.valLowerAngle.ScaleValue = 0F;
    		this.valLowerAngle.Size = new System.Drawing.Size(339, 15);
    		this.valLowerAngle.TabIndex = 3;
    		this.valLowerAngle.Text = "Lower Angle";
    		this.valLowerAngle.UnitLabel = "°";
    		this.valLowerAngle.UnitMode = SYTAREX.UI.UnitModes.Absolute;
    		this.valLowerAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
    		this.valLowerAngle.UnitWidth = 45;
    		this.valLowerAngle.Value = 0F;
    		this.valLowerAngle.Changed += new System.EventHandler(this.valLowerAngle_Changed);
    		// 
    		// chkMirror
    		// 
    		this.chkMirror.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
    		this.chkMirror.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    		this.chkMirror.Location = new System.Drawing.Point(27, 94);
    		this.chkMirror.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
    		this.chkMirror.Name = "chkMirror";
    		this.chkMirror.Size = new System.Drawing.Size(96, 15);
    		this.chkMirror.TabIndex = 4;
    		this.chkMirror.Text = "Mirror";
    		this.chkMirror.UseVisualStyleBackColor = true;
    		this.chkMirror.CheckedChanged += new System.EventHandler(this.chkMirror_CheckedChanged);
    		// 
    		// WeldBevelRegionParamsKFill
    		// 
    		this.BackColor = System.Drawing.Color.WhiteSmoke;
    		this.Controls.Add(this.chkMirror);
    		this.Controls.Add(this.valLowerHeight);
    		this.Controls.Add(this.valLowerAngle);
    		this.Controls.Add(this.valUpperHeight);
    		this.Controls.Add(this.valUpperAngle);
    		this.Name = "WeldBevelRegionParamsKFill";
    		this.Padding = new System.Windows.Forms.Padding(24, 15, 0, 0);
    		this.ShowDelete = false;
    		this.ShowMove = false;
    		this.Size = new System.Drawing.Size(350, 113);
    		this.Text = "$1544 K-Fill";
    		this.ResumeLayout(false);
    }
    private void CopyObjectToControls(WeldBevelRegionKFill Region)
    {
        valUpperHeight.Value = Region.UpperHeight;
        valUpperAngle.Value = Region.UpperAngle;
        valLowerHeight.Value = Region.LowerHeight;
        valLowerAngle.Value = Region.LowerAngle;
        chkMirror.Checked = Region.Mirror;
    }
    /// <summary>
    /// Same pattern as every handler below: update the region first, then notify, so listeners read
    /// the new value.
    /// </summary>
    private void valUpperHeight_Changed(object sender, EventArgs e)
    {
        (WeldBevelRegion as WeldBevelRegionKFill).UpperHeight = valUpperHeight.Value;
        RaiseParameterChanged();
    }
    private void valUpperAngle_Changed(object sender, EventArgs e)
    {
        (WeldBevelRegion as WeldBevelRegionKFill).UpperAngle = valUpperAngle.Value;
        RaiseParameterChanged();
    }
    private void valLowerHeight_Changed(object sender, EventArgs e)
    {
        (WeldBevelRegion as WeldBevelRegionKFill).LowerHeight = valLowerHeight.Value;
        RaiseParameterChanged();
    }
    private void valLowerAngle_Changed(object sender, EventArgs e)
    {
        (WeldBevelRegion as WeldBevelRegionKFill).LowerAngle = valLowerAngle.Value;
        RaiseParameterChanged();
    }
    private void chkMirror_CheckedChanged(object sender, EventArgs e)
    {
        (WeldBevelRegion as WeldBevelRegionKFill).Mirror = chkMirror.Checked;
        RaiseParameterChanged();
    }

    /// <summary>
    /// Caps only the two height sliders; the angle sliders keep their 89 degree limit. Refresh
    /// repaints the panel with the new limit.
    /// </summary>
    public override float MaxHeightValue
    {
        set
        {
            valUpperHeight.Max = value;
            valLowerHeight.Max = value;
            this.Refresh();
        }
    }
}
}
