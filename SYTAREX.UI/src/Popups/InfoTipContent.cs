/*
 * Hosts a fill-docked web browser that renders an HTML template resource, with caller markup put
 * in place of its %%Body%% placeholder, at a size the caller can pin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
    internal partial class InfoTipContent : UserControl
    {

        public InfoTipContent()
        {
            InitializeComponent();
            webHTML.DocumentText = Properties.Resources.InfoTipTemplate;
        }

        private void InfoTipContent_Load(object sender, EventArgs e)
        {

        }

        public string HTMLBody
        {
            set { webHTML.DocumentText = Properties.Resources.InfoTipTemplate.Replace("%%Body%%", value); }
        }

        public void ChangeSize(Size NewSize)
        {
            // Setting minimum, maximum and size to one value fixes the control at NewSize.
            this.MinimumSize = NewSize;
            this.MaximumSize = NewSize;
            this.Size = NewSize;
        }

    }
}
