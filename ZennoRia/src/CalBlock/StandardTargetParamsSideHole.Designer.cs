using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Controls;
using System;

namespace ZennoRia.CalBlock
{
    using System.ComponentModel;
    using System = global::System;

    [System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class StandardTargetParamsSideHole : StandardTargetParams
    {
        //members
        private SYTAREX.UI.Graphite.SpinSlider valDiameter;
        private ZennoRia.Controls.FactorSpinSlider valY;
        private ZennoRia.Controls.FactorSpinSlider valDepth;

        private SYTAREX.UI.Popups.SuperTooltip tooltip;
        private ZennoRia.Controls.FactorSpinSlider valX;
        private IContainer components;

        public StandardTargetParamsSideHole()
        {
            InitializeComponent();
            SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this, tooltip);
            label.Text = SYTAREX.UI.Services.StaticLocalization.GetLocalizedString("$2107 Side Drilled Hole");
            label.Image = ZennoRia.Properties.Resources.TargetTypeHole;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.valX = new ZennoRia.Controls.FactorSpinSlider();
            this.valY = new ZennoRia.Controls.FactorSpinSlider();
            this.valDepth = new ZennoRia.Controls.FactorSpinSlider();
            this.valDiameter = new SYTAREX.UI.Graphite.SpinSlider();
            this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);

            this.SuspendLayout();

            // 
            // Anchor
            // 
            this.Anchor.AnchorCorner = ZennoRia.Controls.Misc_IU.TargetAnchorCorners.TL;
            this.Anchor.Location = new System.Drawing.Point(0, 29);
            this.Anchor.MinimumSize = new System.Drawing.Size(63, 33);
            this.Anchor.Size = new System.Drawing.Size(63, 58);
            this.tooltip.SetToolTipImage(this.Anchor, null);
            // 
            // TargetFace
            // 
            this.TargetFace.Location = new System.Drawing.Point(0, 143 - 57);
            this.tooltip.SetToolTipImage(this.TargetFace, null);

            // 
            // valX
            // 
            this.valX.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.valX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valX.CaptionWidth = 100;
            this.valX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.NormalTextBox;
            this.valX.Factor = 0.5F;
            this.valX.FactorMode = FactorModes.Absolute;
            this.valX.Format = "0.00";
            this.valX.FillVisible = true;
            this.valX.Glyph = null;
            this.valX.HardMax = 1.0E+007F;
            this.valX.HardMin = -1.0E+007F;
            this.valX.HideDisabledText = false;
            this.valX.Increment = 1F;
            this.valX.Location = new System.Drawing.Point(73, 33);
            this.valX.Max = 100F;
            this.valX.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valX.Min = 0F;
            this.valX.MinimumSize = new System.Drawing.Size(80, 15);
            this.valX.Name = "valX";
            this.valX.OverrideMax = true;
            this.valX.ScaleValue = 0F;
            this.valX.ShowDisabledValue = true;
            this.valX.Size = new System.Drawing.Size(599, 15);
            this.valX.TabIndex = 4;
            this.valX.Text = "$1445 X";
            this.valX.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valX, null);
            this.valX.UnitLabel = "mm";
            this.valX.UnitMode = SYTAREX.UI.UnitModes.Both;
            this.valX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valX.UnitWidth = 25;
            this.valX.Value = 0F;
            this.valX.ValueCM = 0F;
            this.valX.ValueDM = 0F;
            this.valX.ValueFT = 0F;
            this.valX.ValueIN = 0F;
            this.valX.ValueM = 0F;
            this.valX.ValueMM = 0F;
            this.valX.Changed += new System.EventHandler(this.valX_Changed);
            // 
            // valY
            // 
            this.valY.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.valY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valY.CaptionWidth = 100;
            this.valY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.NormalTextBox;
            this.valY.Factor = 0.5F;
            this.valY.FactorMode = FactorModes.Absolute;
            valY.Format = "0.00";
            valY.FillVisible = true;
            valY.Glyph = null;
            valY.HardMax = 1.0E+007F;
            valY.HardMin = -1.0E+007F;
            valY.HideDisabledText = false;
            valY.Increment = 1F;
            valY.Location = new System.Drawing.Point(73, 52);
            valY.Max = 100F;
            valY.MaximumSize = new System.Drawing.Size(99100, 15);
            valY.Min = 0F;
            valY.MinimumSize = new System.Drawing.Size(80, 15);
            valY.Name = "valY";
            valY.OverrideMax = true;
            valY.ScaleValue = 0F;
            valY.ShowDisabledValue = true;
            valY.Size = new System.Drawing.Size(599, 15);
            valY.TabIndex = 4;
            valY.Text = "$2106 Y";
            valY.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valY, null);
            valY.UnitLabel = "mm";
            valY.UnitMode = SYTAREX.UI.UnitModes.Both;
            valY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            valY.UnitWidth = 25;
            valY.Value = 0F;
            valY.ValueCM = 0F;
            valY.ValueDM = 0F;
            valY.ValueFT = 0F;
            valY.ValueIN = 0F;
            valY.ValueM = 0F;
            valY.ValueMM = 0F;
            valY.Changed += new System.EventHandler(this.valY_Changed);
           // 
            // valDepth
            // 
            this.valDepth.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.valDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valDepth.CaptionWidth = 100;
            this.valDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.NormalTextBox;
            this.valDepth.Factor = 0.5F;
            this.valDepth.FactorMode = FactorModes.Absolute;
            this.valDepth.Format = "0.00";
            valDepth.FillVisible = true;
            valDepth.Glyph = null;
            valDepth.HardMax = 1.0E+007F;
            valDepth.HardMin = -1.0E+007F;
            valDepth.HideDisabledText = false;
            valDepth.Increment = 1F;
            valDepth.Location = new System.Drawing.Point(73, 71);
            valDepth.Max = 100F;
            valDepth.MaximumSize = new System.Drawing.Size(99100, 15);
            valDepth.Min = 0F;
            valDepth.MinimumSize = new System.Drawing.Size(80, 15);
            valDepth.Name = "valDepth";
            valDepth.OverrideMax = true;
            valDepth.ScaleValue = 0F;
            valDepth.ShowDisabledValue = true;
            valDepth.Size = new System.Drawing.Size(599, 15);
            valDepth.TabIndex = 4;
            valDepth.Text = "$1536 Depth";
            valDepth.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valDepth, null);
            valDepth.UnitLabel = "mm";
            valDepth.UnitMode = SYTAREX.UI.UnitModes.Both;
            valDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            valDepth.UnitWidth = 25;
            valDepth.Value = 0F;
            valDepth.ValueCM = 0F;
            valDepth.ValueDM = 0F;
            valDepth.ValueFT = 0F;
            valDepth.ValueIN = 0F;
            valDepth.ValueM = 0F;
            valDepth.ValueMM = 0F;
            valDepth.Changed += new System.EventHandler(this.valDepth_Changed);
            // 
            // valDiameter
            // 
            this.valDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.valDiameter.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
            this.valDiameter.CaptionWidth = 100;
            this.valDiameter.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.NormalTextBox;
            this.valDiameter.FillVisible = true;
            this.valDiameter.Format = "0.00";
            valDiameter.Glyph = null;
            valDiameter.HardMax = 1.0E+007F;
            valDiameter.HardMin = -1.0E+007F;
            valDiameter.HideDisabledText = false;
            valDiameter.Increment = 1F;
            valDiameter.Location = new System.Drawing.Point(73, 90);
            valDiameter.Max = 100F;
            valDiameter.MaximumSize = new System.Drawing.Size(99100, 15);
            valDiameter.Min = 0F;
            valDiameter.MinimumSize = new System.Drawing.Size(80, 15);
            valDiameter.Name = "valDiameter";
            valDiameter.OverrideMax = true;
            valDiameter.ScaleValue = 0F;
            valDiameter.ShowDisabledValue = true;
            valDiameter.Size = new System.Drawing.Size(599, 15);
            valDiameter.TabIndex = 5;
            valDiameter.Text = "$1188 Diameter";
            valDiameter.TicSpace = 0F;
            this.tooltip.SetToolTipImage(this.valDiameter, null);
            valDiameter.UnitLabel = "mm";
            valDiameter.UnitMode = SYTAREX.UI.UnitModes.Both;
            valDiameter.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            valDiameter.UnitWidth = 25;
            valDiameter.Value = 0F;
            valDiameter.ValueCM = 0F;
            valDiameter.ValueDM = 0F;
            valDiameter.ValueFT = 0F;
            valDiameter.ValueIN = 0F;
            valDiameter.ValueM = 0F;
            valDiameter.ValueMM = 0F;
            valDiameter.Changed += new System.EventHandler(this.valDiameter_Changed);
                      
            // tooltip
            //
             tooltip.InitialDelay = 1000;
            tooltip.ShowDelay = 10000;
            // 
            // StandardTargetParamsSideHole
            //
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.valDiameter);
            this.Controls.Add(this.valDepth);
            this.Controls.Add(this.valY);
            this.Controls.Add(this.valX);
            this.Name = "StandardTargetParamsSideHole";
            this.Size = new System.Drawing.Size(672, 110);
            this.tooltip.SetToolTipImage(this, null);
            
            this.Controls.SetChildIndex(this.TargetFace, 0);
            this.Controls.SetChildIndex(this.Anchor, 0);
            this.Controls.SetChildIndex(this.valX, 0);
            this.Controls.SetChildIndex(this.valY, 0);
            this.Controls.SetChildIndex(this.valDepth, 0);
            this.Controls.SetChildIndex(this.valDiameter, 0);
            this.ResumeLayout(false);

        }
        
        protected internal override void CopyModelToUI()
        {
            base.CopyModelToUI();
            StandardTargetSDH TypedTarget=(StandardTargetSDH)_target;
            valX.FactorMode = TypedTarget.XMode;
            valX.Value = TypedTarget.Xabs;
            valX.Factor = TypedTarget.Xfactor;

            valY.FactorMode = TypedTarget.YMode;
            valY.Value = TypedTarget.Yabs;
            valY.Factor = TypedTarget.Yfactor;

            valDepth.FactorMode = TypedTarget.DepthMode;
            valDepth.Value = TypedTarget.DepthAbs;
            valDepth.Factor = TypedTarget.DepthFactor;

            valDiameter.Value = TypedTarget.Diameter;
            UpdateReadouts();
        }

        private void valX_Changed(object sender, System.EventArgs e)
        {
            StandardTargetSDH TypedTarget = _target as StandardTargetSDH;
            TypedTarget.Xabs = valX.Value;
            TypedTarget.Xfactor = valX.Factor;
            TypedTarget.XMode = valX.FactorMode;
            UpdateReadouts();
            Controller.RequestRender();
        }

        private void valY_Changed(object sender, System.EventArgs e)
        {
            StandardTargetSDH TypedTarget = _target as StandardTargetSDH;
            TypedTarget.Yabs = valY.Value;
            TypedTarget.Yfactor = valY.Factor;
            TypedTarget.YMode = valY.FactorMode;
            UpdateReadouts();
            Controller.RequestRender();
        }

        private void valDepth_Changed(object sender, System.EventArgs e)
        {
            StandardTargetSDH TypedTarget = _target as StandardTargetSDH;
            TypedTarget.DepthAbs = valDepth.Value;
            TypedTarget.DepthFactor = valDepth.Factor;
            TypedTarget.DepthMode = valDepth.FactorMode;
            UpdateReadouts();
            Controller.RequestRender();
        }

        private void valDiameter_Changed(object sender, System.EventArgs e)
        {
           ((StandardTargetSDH) _target).Diameter = valDiameter.Value;
            UpdateReadouts();
            Controller.RequestRender();
        }


        public override void UpdateReadouts()
        {
            
            StandardTargetSDH TypedTarget = (StandardTargetSDH)_target;
            if (TypedTarget.XMode != FactorModes.Absolute)
                valX.Value = TypedTarget.X;
            if (TypedTarget.YMode != FactorModes.Absolute)
                valY.Value = TypedTarget.Y;
            if (TypedTarget.DepthMode != FactorModes.Absolute)
                valDepth.Value = TypedTarget.Depth;

        }

       }
}
