/*
 * A tool strip drop-down button whose drop-down is a Popup wrapping a control the caller supplies,
 * so opening the button shows that control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.UI.Popups;
namespace SYTAREX.UI.Plastic {
    // =========================================================================
    public class ToolStripDropDownControlButton : ToolStripDropDownButton {
        private Popup _popup;
        // =====================================================================
        public ToolStripDropDownControlButton(string text, Control content) :
        base(text, null, (EventHandler)null) {
            Init(content);
        }
        // =====================================================================
        public ToolStripDropDownControlButton(Image image, Control content) :
        base(null, image, (EventHandler)null) {
            Init(content);
        }
        // =====================================================================
        public ToolStripDropDownControlButton(string text, Image image, Control content) :
        base(text, image, (EventHandler)null) {
            Init(content);
        }
        // =====================================================================
        public ToolStripDropDownControlButton
           (string text, Image image, Control content, EventHandler onClick = null) :
        base(text, image, onClick) {
            Init(content);
        }
        // =====================================================================
        private void Init(Control content) {
            // Every constructor routes here, so each button owns its own Popup, held in _popup.
            _popup = new Popup(content);
            DropDown = _popup;
        }
    }
}
