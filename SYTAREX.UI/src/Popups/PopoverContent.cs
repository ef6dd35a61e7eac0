using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// This is a default control that is intended to be used inside of a popover. The intent of this
    /// control is to run Popover event code for internal Popup content. 
    /// </summary>
    public class PopoverContent : UserControl
    {
        /// <summary>
        /// Set by Popover.ShowPopup and cleared by ClosePopover, so it is null whenever the popup
        /// is closed.
        /// </summary>
        protected internal Popover _Parent;

        /// <summary>
        /// Override this method to change the size of the popup window.
        /// Returns the size of the popover by default.
        /// </summary>
        /// <param name="Parent"></param>
        /// <returns></returns>
        public virtual Size GetPopupSize(Popover Parent)
        {
            // By default the popup matches the Popover's own size, so the drop-down exactly covers
            // the control.
            return Parent.Size;
        }

        public void SetHeight(int Height)
        {
            // Minimum and maximum are pinned together on open, so both must change or Size cannot
            // move. Width is kept. SetHeight(200) on 331x82 gives 331x200.
            this.MinimumSize = this.MaximumSize = new Size(this.MinimumSize.Width, Height);
            this.Size = new Size(this.Size.Width, Height);
        }
        #region Popover Frame Handling

        public void SuspendBoundsCheck()
        {
            if (_Parent != null)
                _Parent.SuspendBoundsCheck();
        }

        public void ResumeBoundsCheck()
        {
            if (_Parent != null)
                _Parent.ResumeBoundsCheck();
        }

        /// <summary>
        /// Closes the Popup from the popup control
        /// </summary>
        public void ClosePopover()
        {
            if (_Parent != null)
                _Parent.ClosePopover();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (_Parent == null)
                return;

            if (!_Parent.DoBoundsCheck)
                return;

            // Mouse-leave also fires when the pointer moves onto a child control. Only a pointer
            // on the outermost pixel or beyond closes. With Left 100 and Right 431, that means X ≤
            // 100 or X ≥ 431.
            if (Cursor.Position.X < _Parent._dropDown.Left + 1 ||
                Cursor.Position.X > _Parent._dropDown.Right - 1 ||
                Cursor.Position.Y < _Parent._dropDown.Top + 1 ||
                Cursor.Position.Y > _Parent._dropDown.Bottom - 1)
            {
                _Parent.PopoverOnLeave(e);
            }

            base.OnMouseLeave(e);
        }
        #endregion 
        
    }
}
