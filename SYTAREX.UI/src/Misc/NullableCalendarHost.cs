/*
 * Wraps a MonthCalendar in a UserControl so a popup can host it. It forwards SelectionStart and
 * DateSelected, and passes the inner calendar as sender.
 */
using System;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    public partial class NullableCalendarHost : UserControl
    {
        public NullableCalendarHost()
        {
            InitializeComponent();
        }

        public event DateRangeEventHandler DateSelected;

        public DateTime SelectionStart
        {
            get { return calendar.SelectionStart; }
            set { calendar.SelectionStart = value; }
        }

        private void calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (DateSelected != null)
                DateSelected(sender, e);
        }
    }
}
