/*
 * Handles a change of the reference point (Center, US edge or DS edge) from which the cal block's
 * target positions are measured. When auto-positioning is off, it finds the distance between the
 * old and new reference points and adds it to every target's position. Each target then keeps its
 * place on the block. Finally it forwards the event to ParameterChanged.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using ES3DViewport;
using System.Drawing.Drawing2D;
using System.Numerics;

namespace ZennoRia.CalBlock
{
    public partial class frmZonalCalBlockDesigner : Form
    {
        private void PositionFromChanged(object sender, EventArgs e)
        {
            if (_initializing) return;

            RadioButton rdo = sender as RadioButton;
            // Radio buttons raise this both for the button being cleared and the one being set;
            // only the newly checked button continues, so the shift is applied once. Senders that
            // are not radio buttons pass through.
            if (rdo != null && !rdo.Checked) return;

            if (_calBlock.AutoPositioning)
            {

            }
            else
            {
                PositionFrom oldVal = _calBlock.PositionFrom;
                // When neither Center nor US is checked, DS is taken as the new reference.
                PositionFrom newVal = rdoCenter.Checked ? PositionFrom.Center :
                    (rdoUSEdge.Checked ? PositionFrom.US : PositionFrom.DS);

                // An unchanged choice leaves the delta at 0 and positions unchanged.
                double deltaVal = 0;
                if ((oldVal == PositionFrom.US) && (newVal == PositionFrom.Center))
                {
                    // Example: USWingLength 10 and USCenterLength 5 give -15, so a target 20 from
                    // the US edge becomes 5 from the centre.
                    deltaVal = -(_calBlock.USWingLength + _calBlock.USCenterLength);
                }
                else if ((oldVal == PositionFrom.Center) && (newVal == PositionFrom.US))
                {
                    deltaVal = _calBlock.USWingLength + _calBlock.USCenterLength;
                }
                else if ((oldVal == PositionFrom.Center) && (newVal == PositionFrom.DS))
                {
                    deltaVal = -(_calBlock.DSWingLength + _calBlock.DSCenterLength);
                }
                else if ((oldVal == PositionFrom.DS) && (newVal == PositionFrom.Center))
                {
                    deltaVal = _calBlock.DSWingLength + _calBlock.DSCenterLength;
                }
                else if ((oldVal == PositionFrom.US) && (newVal == PositionFrom.DS))
                {
                    // A US-to-DS change adds both halves of the block, the same as moving from US
                    // to Center and then from Center to DS.
                    deltaVal = -(_calBlock.USWingLength + _calBlock.USCenterLength + _calBlock.DSCenterLength + _calBlock.DSWingLength);
                }
                else if ((oldVal == PositionFrom.DS) && (newVal == PositionFrom.US))
                {
                    deltaVal = _calBlock.USWingLength + _calBlock.USCenterLength + _calBlock.DSCenterLength + _calBlock.DSWingLength;
                }

                foreach (ZoneTarget zoneTarget in _calBlock.AllTargets)
                    zoneTarget.Position += deltaVal;
            }
            // Both branches reach this call, so a change made while auto-positioning is on is
            // still forwarded.
            ParameterChanged(sender, e);
        }

        private void cmdMiscVisible_Click(object sender, EventArgs e)
        {
        }

    }
}
