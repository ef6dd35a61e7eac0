/*
 * A fixed 16×16 bulb icon opens a popup list of captioned values when clicked, or after the
 * pointer rests on it for one second. The popup and its InfoTipList are built on the first
 * activation. PopupOpening then fires so handlers can fill the list through AddItem or Clear,
 * which do nothing before that first activation. ShowTooltip sizes the list to its items and
 * places the popup under the icon, aligned to the icon's left or right edge. The bulb image is lit
 * while hovered, while activating or while the popup is visible, and the popup's Closed event
 * turns it off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SYTAREX.UI.Popups
{
    [ToolboxBitmapAttribute(@"P:\SYTAREX\Library\UI\Popups\InfoTip\Toolbox.png")]
    [DefaultEvent("PopupOpening")]
    public class InfoTip : Control
    {

        #region Delegates & Events

            public delegate void TipOpeningDelegate(InfoTip sender);
            /// <summary>
            /// Raised on every activation once the popup exists but before it is laid out and
            /// shown, so items added here are measured and displayed.
            /// </summary>
            public event TipOpeningDelegate PopupOpening;

        #endregion

        private Popup _popupInfoTip;
        private InfoTipList _contentInfoTip;
        private Timer timer;
        private bool _blnBulbLit = false;
        private CaptionAlignments _dropAlignment = CaptionAlignments.Left;

        public InfoTip()
        {
            // One-shot hover delay: it is enabled on mouse enter and disabled on leave or by
            // ActivateBulb, so a tick opens the popup at most once per hover.
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            Size sz;
            // Pinning minimum and maximum to the same 16×16 size stops layout from resizing the
            // icon.
            this.MinimumSize = sz = this.MaximumSize = new Size(16, 16);
            this.Size = sz;
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public CaptionAlignments DropAlignment
        {
            get { return _dropAlignment; }
            set { this._dropAlignment = value; }
        }

        private void PopupClosed(object sender,ToolStripDropDownClosedEventArgs e)
        {
            _blnBulbLit = false;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image img;
            // Because && binds tighter than ||, the lit image shows when the flag is set or when
            // an already created popup is visible.
            if (_blnBulbLit || this._popupInfoTip != null && this._popupInfoTip.Visible)
                img = Properties.Resources.BulbOn;
            else
                img = Properties.Resources.BulbOff;

            e.Graphics.DrawImage(img, 0, 0); 
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _blnBulbLit = true;
            timer.Enabled = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.timer.Enabled = false;
            _blnBulbLit = false;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ActivateBulb();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            ActivateBulb();
        }

        private void ActivateBulb()
        {
            // The content list and popup are created once and reused, so items and the Closed
            // handler carry over between openings.
            if (_popupInfoTip == null)
            {
                _contentInfoTip = new InfoTipList();
                _contentInfoTip.Size = new Size(300, 300);
                _popupInfoTip = new Popup(_contentInfoTip);
                _popupInfoTip.FocusOnOpen = true;
                _popupInfoTip.AutoClose = true;
                _popupInfoTip.Closed += PopupClosed;
            }
            this._blnBulbLit = true;
            this.timer.Enabled = false;
            this.Invalidate();
            if (this.PopupOpening != null) PopupOpening(this);
            this.ShowTooltip();
        }

        public void AddItem(string Caption, float Value, UnitModes Units, UnitsSystem System = UnitsSystem.Metric, Bitmap Image = null)
        {
            if (_contentInfoTip != null)
            {
                _contentInfoTip.AddItem(Caption, Value, Units, System, Image);
            }
        }

        public void AddItem(string Caption, string Value, Bitmap Image = null)
        {
            if (_contentInfoTip != null)
            {
                _contentInfoTip.AddItem(Caption, Value);
            }
        }

        public void Clear()
        {
            if (_contentInfoTip != null)
            {
                _contentInfoTip.Clear();
            }
        }

        private void ShowTooltip()
        {
            _contentInfoTip.DoLayout();
            // The list must be laid out first so the popup resizes to the list's new fixed size.
            _popupInfoTip.ResizeContents();
            if (this.DropAlignment == CaptionAlignments.Left)
            {
                _popupInfoTip.ShowBelow(this);
            }
            else
            {
                Point ptScreen = this.Parent.PointToScreen(this.Location);
                // Shifts the popup left so its right edge lines up with the icon's right edge: a
                // 300 px popup and the 16 px icon put its left edge 284 px left of the icon. This
                // needs a non-null Parent.
                ptScreen.X -= _popupInfoTip.Width - this.Width;
                ptScreen.Y += this.Height;
                _popupInfoTip.Show(ptScreen);
            }
        }

        private void HideTooltip()
        {
            if (_popupInfoTip != null)
            {
                if (_popupInfoTip.Visible)
                {
                    _popupInfoTip.Hide();
                    _popupInfoTip.Close();
                }
            }
        }


    }
}
