/*
 * A user control that edits the mounting bracket settings of a zonal cal block: one enable
 * checkbox and twelve spin sliders. CopyModelToControls loads a ZonalCalBlock into the controls,
 * and CopyControlsToModel writes them back. Every change handler forwards to
 * RaiseParameterChanged, so a host can subscribe to ParameterChanged and react to any edit.
 * Setting the checkbox to a different state during CopyModelToControls raises CheckedChanged, so
 * loading a model can itself raise ParameterChanged.
 */
using System;
using System.Windows.Forms;
using SYTAREX.Services;

namespace ZennoRia.Modules.CalBlock.Zonal
{
    public partial class MountingBracket : UserControl
    {
        public MountingBracket()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the checkbox state and all twelve slider values into calBlock. calBlock is
        /// dereferenced with no null check, so a null argument throws NullReferenceException on the
        /// first assignment.
        /// </summary>
        public void CopyControlsToModel(ZennoRia.CalBlock.ZonalCalBlock calBlock)
        {
            calBlock.BracketEnabled = chkEnableMountingBracket.Checked;
            calBlock.BracketLength = this.sldBracketLength.Value;
            calBlock.BracketOffsetTop = this.sldBracketOffsetTop.Value;
            calBlock.BracketOffsetBottom = this.sldBracketOffsetBottom.Value;
            calBlock.BracketHoleDiameter = this.valHoleDiameter.Value;

            // The eight W values form two groups of four: the middle brackets (WInner) and the end
            // brackets (WOuter). Each group has an inner and an outer hole, and each hole has an X
            // and a Y offset.
            calBlock.BracketWInnerInnerX = this.valWInnerInnerX.Value;
            calBlock.BracketWInnerInnerY = this.valWInnerInnerY.Value;
            calBlock.BracketWInnerOuterX = this.valWInnerOuterX.Value;
            calBlock.BracketWInnerOuterY = this.valWInnerOuterY.Value;

            calBlock.BracketWOuterInnerX = this.valWOuterInnerX.Value;
            calBlock.BracketWOuterInnerY = this.valWOuterInnerY.Value;
            calBlock.BracketWOuterOuterX = this.valWOuterOuterX.Value;
            calBlock.BracketWOuterOuterY = this.valWOuterOuterY.Value;
            
        }

        /// <summary>
        /// The reverse of CopyControlsToModel. Each model value is cast to float because the
        /// sliders hold float values.
        /// </summary>
        public void CopyModelToControls(ZennoRia.CalBlock.ZonalCalBlock calBlock)
        {
            // Changing the checkbox here can raise ParameterChanged while the model is still only
            // partly copied into the controls.
            this.chkEnableMountingBracket.Checked = calBlock.BracketEnabled;
            this.sldBracketLength.Value = (float)calBlock.BracketLength;
            this.sldBracketOffsetTop.Value = (float)calBlock.BracketOffsetTop;
            this.sldBracketOffsetBottom.Value = (float)calBlock.BracketOffsetBottom;
            this.valHoleDiameter.Value = (float)calBlock.BracketHoleDiameter;

            this.valWInnerInnerX.Value = (float)calBlock.BracketWInnerInnerX;
            this.valWInnerInnerY.Value = (float)calBlock.BracketWInnerInnerY;
            this.valWInnerOuterX.Value = (float)calBlock.BracketWInnerOuterX;
            this.valWInnerOuterY.Value = (float)calBlock.BracketWInnerOuterY;

            this.valWOuterInnerX.Value = (float)calBlock.BracketWOuterInnerX;
            this.valWOuterInnerY.Value = (float)calBlock.BracketWOuterInnerY;
            this.valWOuterOuterX.Value = (float)calBlock.BracketWOuterOuterX;
            this.valWOuterOuterY.Value = (float)calBlock.BracketWOuterOuterY;
        }

        /// <summary>
        /// Event that is raised every time one of the bracket parameters is changed
        /// </summary>
        public event EventHandler ParameterChanged;

        /// <summary>
        /// Raises the ParameterChanged event.
        /// </summary>
        private void RaiseParameterChanged()
        {
            if (ParameterChanged != null)
            {
                // The sender is always this control, never the individual slider, and a new empty
                // EventArgs is passed each time.
                ParameterChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// This handler and the ones below carry no logic of their own. Subscribers learn only that
        /// some parameter changed, not which one, and must read the model again to see the new
        /// values.
        /// </summary>
        private void sldBracketLength_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void sldBracketOffsetTop_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void sldOffsetBottom_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valHoleOffset_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valHoleDiameter_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void chkEnableMountingBracket_CheckedChanged(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWInnerInnerX_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWInnerInnerY_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWInnerOuterX_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWInnerOuterY_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWOuterInnerX_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWOuterInnerY_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWOuterOuterX_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }

        private void valWOuterOuterY_Changed(object sender, EventArgs e)
        {
            RaiseParameterChanged();
        }
    }
}
