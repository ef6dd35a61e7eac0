using System;
using System.Windows.Forms;

namespace SYTAREX.UI
{
    /// <summary>
    /// A form that turns half transparent while it is being moved or sized, so what lies
    /// beneath stays visible.
    /// </summary>
    public class TransparentMoveForm : Form
    {
        private double _opacity = 1;

        protected override void OnResizeBegin(EventArgs e)
        {
            base.OnResizeBegin(e);
            _opacity = Opacity;
            Opacity = 0.6 * _opacity;
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            Opacity = _opacity;
        }
    }
}
