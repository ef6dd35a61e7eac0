using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// A drop-down that hosts one control. The content is parented to the popup while it is
    /// hosted, so content code can reach the popup through its Parent.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private Control _content;
        private ToolStripControlHost _host;
        private bool _focusOnOpen = true;

        public Popup(Control content)
        {
            AutoSize = false;
            DoubleBuffered = true;
            Padding = Margin = Padding.Empty;
            Content = content;
        }

        /// <summary>
        /// Assigning hosts the control again, e.g. after it was moved back to another parent.
        /// </summary>
        public Control Content
        {
            get { return _content; }
            set
            {
                // Removing the old host without disposing it keeps the content control alive.
                if (_host != null)
                {
                    Items.Remove(_host);
                    _host = null;
                }
                _content = value;
                if (_content == null) return;

                _host = new ToolStripControlHost(_content);
                _host.AutoSize = false;
                _host.Padding = _host.Margin = Padding.Empty;
                Items.Add(_host);

                if (_content is PopupContentControl) (_content as PopupContentControl)._popup = this;
                if (_content is PopupContentUserControl) (_content as PopupContentUserControl)._popup = this;
                ResizeContents();
            }
        }

        /// <summary>
        /// Whether the content takes the focus when the popup opens.
        /// </summary>
        public bool FocusOnOpen
        {
            get { return _focusOnOpen; }
            set { _focusOnOpen = value; }
        }

        /// <summary>
        /// Sizes host and popup to the content's current size; call after the content resizes.
        /// </summary>
        public void ResizeContents()
        {
            if (_content == null) return;
            _host.Size = _content.Size;
            Size = new Size(_content.Width + Padding.Horizontal, _content.Height + Padding.Vertical);
        }

        /// <summary>
        /// Gives the content a new size, then fits the popup to it.
        /// </summary>
        public void ResizeContents(Size size)
        {
            if (_content != null) _content.Size = size;
            ResizeContents();
        }

        /// <summary>
        /// Opens under the control, aligned with its left edge.
        /// </summary>
        public void Show(Control control)
        {
            Show(control, 0, control.Height);
        }

        public void ShowBelow(Control control)
        {
            Show(control);
        }

        /// <summary>
        /// Opens over the control, its bottom edge on the control's top edge.
        /// </summary>
        public void ShowAbove(Control control)
        {
            Show(control, 0, -Height);
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            if (_focusOnOpen && _content != null) _content.Focus();
        }
    }
}
