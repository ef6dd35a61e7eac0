using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// This class implements a tooltip like control except that it doesn't
    /// pop up a window of its own. Instead it pops up a ToolStripDropDown
    /// item and embeds the Popover content in that.
    /// 
    /// Content is either set at design time using a custom control - aka PopoverContent
    /// in the container or by adding code that creates the content at runtime. 
    /// If you need additional complex data content, you'll probably create the popup content
    /// at runtime.
    /// 
    /// Independent of how the parent Popover Content item is created either in the
    /// designer or runtime, the Popover control automatically attaches the content
    /// to the Popup when the popup is displayed.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class Popover : UserControl
    {
        /// <summary>
        /// This control is what holds the popover content.
        /// </summary>
        protected PopoverContent _content;

        /// <summary>
        /// Non-null only while the popup is open. It is created in ShowPopup and cleared in
        /// ClosePopover, which uses it to tell whether anything is open.
        /// </summary>
        internal ToolStripDropDown _dropDown;

        /// <summary>
        /// One timer does two jobs: the opening delay after the pointer enters, then a 500 ms poll
        /// of the pointer position while the popup is open.
        /// </summary>
        private Timer _timer = new Timer();

        private ToolStripControlHost _host;

        /// <summary>
        /// PopoverContent.OnMouseLeave also reads this flag, so clearing it stops both the timer
        /// close and the mouse-leave close.
        /// </summary>
        internal bool DoBoundsCheck = true;

        public event SimpleEventHandler BeforePopoverOpen;

        public event SimpleEventHandler AfterPopoverOpen;

        public event SimpleEventHandler BeforePopoverClose;

        public event SimpleEventHandler AfterPopoverClose;


        private int _popupDelay = 100;
        /// <summary>
        /// Tells TimerTick which job the current tick belongs to: the opening delay when false,
        /// monitoring when true.
        /// </summary>
        private bool IsPopupVisible = false;


        public Popover()
        {
            this.SetStyle(ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer,
                      true);
            InitializeComponent();

            _timer.Tick += TimerTick;
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Popover
            // 
            this.Name = "Popover";
            this.Size = new System.Drawing.Size(331, 82);
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        [Browsable(true)]
        public PopoverContent Content
        {
            get { return _content; }
            set
            {
                _content = value;

                if (_content != null)
                {


                    if (_host != null)
                    {
                        _host.Dispose();
                        _host = null;
                    }

                    // The host is built once for each content assignment and reused by every
                    // drop-down that ShowPopup creates later.
                    _host = new ToolStripControlHost(_content);
                    _host.Padding = _host.Margin = Padding.Empty;
                }
            }
        }

        /// <summary>
        /// Popup Delay in Milliseconds
        /// </summary>
        public int PopupDelay
        {
            get
            {
                return _popupDelay;
            }
            set
            {
                // Must be at least 1, because the value goes straight into Timer.Interval, which
                // rejects zero or negative values.
                _popupDelay = value;
            }
        }
        #endregion

        /// <summary>
        /// Allows you to set the Popover's content if none is currently set.
        /// You can use this method if you can't load the popover in
        /// the designer and have to use code to create it.
        /// 
        /// Simply don't set content to leave the 
        /// control without content and managed by the containing
        /// form.
        /// </summary>
        protected virtual void LoadContents()
        {

        }

        /// <summary>
        /// This method fires when the popover is opened, before the drop down is created.
        /// 
        /// To set the Popover contents you need to override this method and
        /// create the contents and override:
        /// 
        ///     OnContentLoad to handle popup contents
        ///     OnAfterPopoverClosed to handle cleanup of contents
        /// 
        /// </summary>
        protected virtual void OnBeforePopoverOpen()
        {
        }

        /// <summary>
        /// Cleanup code after popover is dismissed
        /// </summary>
        protected virtual void OnAfterPopoverClosed()
        {

        }

        /// <summary>
        /// Creation of the popover window's content. Override to modify
        /// the content and load per instance data. 
        /// 
        /// Called before the popover is displayed.
        /// </summary>
        protected virtual void OnContentLoad()
        {

        }

        /// <summary>
        /// Starts the Popup Trigger timer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // Read on every enter, so a changed PopupDelay applies from the next hover.
            _timer.Interval = _popupDelay;
            _timer.Start();
        }


        private void ShowPopup()
        {
            if (_dropDown != null)
                return;

            // LoadContents is only consulted when no content is set. If it still leaves none, the
            // open is abandoned before any event fires.
            if (_content == null)
                LoadContents();

            if (_content == null)
                return;


            OnBeforePopoverOpen();
            if (BeforePopoverOpen != null)
                BeforePopoverOpen(this);


            // A fresh drop-down on every open; ClosePopover drops the reference, so nothing
            // carries over between opens.
            _dropDown = new ToolStripDropDown();

            // keep popup open while interacting with controls inside the content
            _dropDown.AutoClose = false;

            // keep a reference around in the Popup content
            _content._Parent = this;

            OnContentLoad();

            // Set before Show so the next tick runs bounds monitoring instead of trying to open
            // again.
            IsPopupVisible = true;
            _timer.Interval = 500;
            _timer.Start();

            // Force the correct size
            _content.MinimumSize = _content.MaximumSize = _content.GetPopupSize(this);
            _content.Size = _content.MinimumSize;

            _dropDown.Items.Add(_host);
            _dropDown.Padding = _dropDown.Margin = Padding.Empty;
            // Location is relative to Parent, so this places the drop-down over the Popover itself
            // in screen coordinates. Parent must be set.
            _dropDown.Show(Parent.PointToScreen(Location));

            if (AfterPopoverOpen != null)
                AfterPopoverOpen(this);

            // re-enable bounds checks (disable temporarily when editing sub items)
            ResumeBoundsCheck();
        }

        internal void PopoverOnLeave(EventArgs e)
        {
            ClosePopover();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click opens at once, without waiting for PopupDelay.
            ShowPopup();
        }

        public void ClosePopover()
        {
            // A second call, or a call with nothing open, returns here without firing the close
            // events.
            if (_dropDown == null)
                return;

            _timer.Stop();
            IsPopupVisible = false;

            if (BeforePopoverClose != null)
                BeforePopoverClose(this);

            _dropDown.Close();


            // Clearing the back-reference makes the content's own SuspendBoundsCheck,
            // ResumeBoundsCheck and ClosePopover do nothing until the next open.
            _content._Parent = null;
            _dropDown = null;

            OnAfterPopoverClosed();

            if (AfterPopoverClose != null)
                AfterPopoverClose(this);
        }


        /// <summary>
        /// This timer monitors whether the popup is still active
        /// and forces closing when the mouse is out of bounds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TimerTick(object sender, EventArgs e)
        {
            // popup open delay
            if (!IsPopupVisible)
            {
                // The delay has elapsed. If the pointer already left the control, nothing opens
                // and the timer stays stopped. ShowPopup restarts it at 500 ms.
                _timer.Stop();

                if (IsCursorInControlBounds())
                    ShowPopup();
            }

            // Popover UI monitoring
            if (_dropDown == null)
                return;

            // While checks are suspended the popup stays open wherever the pointer goes.
            if (!DoBoundsCheck)
                return;

            if (IsCursorInPopupBounds())
            {
            }
            else
            {
                ClosePopover();
            }
        }


        /// <summary>
        /// Edges are inclusive and in screen coordinates. For example, at screen (100, 50) with
        /// size 331x82 it accepts X 100..431 and Y 50..132.
        /// </summary>
        private bool IsCursorInControlBounds()
        {
            // check that the mouse is within the control bounds
            Point clientLocation = PointToScreen(new Point(0, 0));
            Point clientRightBottom = PointToScreen(new Point(Width, Height));

            if (Cursor.Position.X >= clientLocation.X &&
                Cursor.Position.X <= clientRightBottom.X &&
                Cursor.Position.Y >= clientLocation.Y &&
                Cursor.Position.Y <= clientRightBottom.Y)
                return true;

            return false;
        }

        /// <summary>
        /// The drop-down is a top-level window, so its Left, Top, Right and Bottom are already
        /// screen coordinates. Edges are inclusive.
        /// </summary>
        private bool IsCursorInPopupBounds()
        {
            if (_dropDown == null)
                return false;

            if (Cursor.Position.X >= _dropDown.Left &&
                Cursor.Position.X <= _dropDown.Right &&
                Cursor.Position.Y >= _dropDown.Top &&
                Cursor.Position.Y <= _dropDown.Bottom)
                return true;

            return false;
        }

        /// <summary>
        /// This method allows the temporary suspension of the
        /// popup checking - meaning you can temporarily exit the
        /// dropdown's bounds without causing the popup to automatically close if the
        /// popup is supposed to stay open
        /// </summary>
        public void SuspendBoundsCheck()
        {
            DoBoundsCheck = false;
        }

        /// <summary>
        /// Called to override a SuspendBoundsCheck() call in case were proactively
        /// bringing up a popup that otherwise might not be able to 
        /// close anymore. This flag is automatically reset when the popup is shown
        /// </summary>
        public void ResumeBoundsCheck()
        {
            DoBoundsCheck = true;
        }
    }
}
