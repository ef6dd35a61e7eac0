using System.Linq;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// This is a default control that is intended to be used inside of the popup as the
    /// Popup designer control. The intend of this class is to hold event code for
    /// internal popup processing.
    /// </summary>
    public class PopupContentUserControl : UserControl
    {
        /// <summary>
        /// Back-reference to the owning Popup. While it is null, ClosePopup does nothing.
        /// </summary>
        internal Popup _popup;

        /// <summary>
        /// Closes the Popup from the popup control
        /// </summary>
        public void ClosePopup()
        {
            if (_popup != null)
                _popup.Close();
        }
    }
}
