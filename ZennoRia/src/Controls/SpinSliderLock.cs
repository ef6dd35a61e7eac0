/*
 * Adds a lock toggle to SpinSlider. A mouse release inside the 16x16 glyph area at the top-left
 * corner flips IsLocked and then raises LockStateChanged. Setting IsLocked, whether from code or
 * by a click, runs UpdateLockState, which swaps both the glyph and the display mode to match the
 * flag.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZennoRia.Properties;
using SYTAREX.UI.Graphite;
using SYTAREX.UI;
using Image = System.Drawing.Image;
using SYTAREX.UI.Plastic;

namespace ZennoRia.Controls
{
    public class SpinSliderLock : SpinSlider
    {
        #region Declarations
        public event SimpleEventHandler LockStateChanged;

        private bool _isLocked = false;
        #endregion

        #region Constructors
        public SpinSliderLock()
        {
            // Applies the unlocked look at creation, because _isLocked starts false and nothing
            // else sets the glyph.
            UpdateLockState();
        }
        #endregion


        #region Public Properties
        public bool IsLocked { get { return _isLocked; }
            set 
            {
                _isLocked = value;
                UpdateLockState();
            }
        }
        #endregion

        #region Private Functions
        private void UpdateLockState()
        {
            // Locked shows the Combined display; unlocked reduces the control to the spin control
            // only.
            if (_isLocked)
            {
                Glyph = SYTAREX.UI.Properties.Resources.ValLocked;
                DisplayMode = SpinSliderDisplayModes.Combined;
            }
            else
            {
                Glyph = SYTAREX.UI.Properties.Resources.ValUnLocked;
                DisplayMode = SpinSliderDisplayModes.SpinCtrlOnly;
            }
        }


        #endregion


        #region Overriden  Functions


        Rectangle RectGlyph()
        {
            return new Rectangle(0, 0, 16, 16);
        }
        #endregion

        #region Event Overrides
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (RectGlyph().Contains(e.Location))
            {
                // Goes through the property rather than the field, so the glyph and display mode
                // are updated before any listener is notified.
                IsLocked = !IsLocked;

                if (LockStateChanged != null)
                    LockStateChanged(this);
            }
        }
        #endregion
    }
}
