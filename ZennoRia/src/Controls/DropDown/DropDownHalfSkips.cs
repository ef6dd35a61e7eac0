/*
 * Context menu listing the numbers 1 to 8. Clicking an item parses its text back to an int and
 * raises HalfSkipsSelected with it. The handler passed to the constructor is subscribed to that
 * event.
 */
using System;
using System.Windows.Forms;

using SYTAREX.UI.Plastic;

namespace ZennoRia.Controls.DropDown
{
    class DropDownHalfSkips : PlasticContextMenuStrip
    {
        public DropDownHalfSkips(HalfSkipsSelectedDelegate EventHalfSkipsSelected)
        {
            SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this);

            HalfSkipsSelected = EventHalfSkipsSelected;
            for (int i = 1; i < 9; i++)
                this.Items.Add(i.ToString(), null, NumHalfSkipsClicked);

            this.ShowImageMargin = false;
        }
        public event HalfSkipsSelectedDelegate HalfSkipsSelected;
        public delegate void HalfSkipsSelectedDelegate(int NumHalfSkips);

        private void NumHalfSkipsClicked(object sender, EventArgs e)
        {
            // If null was passed to the constructor and nothing has subscribed since, the click is
            // ignored.
            if (HalfSkipsSelected != null)
                HalfSkipsSelected(int.Parse((sender as ToolStripItem).Text));
        }

    }
}
