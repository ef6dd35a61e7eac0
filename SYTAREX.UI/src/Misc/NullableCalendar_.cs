/*
 * Date field that can hold "no date". It is drawn like a combo button from a sprite sheet.
 * Pressing it opens a NullableCalendarHost in a popup below it. _blnIsNull and _dtValue are kept
 * apart, so clearing keeps the last date for the next popup. Changed is raised by the Value and
 * ValueInt setters, by a calendar pick and by the clear area.
 */
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.UI.Popups;
using System;

namespace SYTAREX.UI.Misc
{
    public class NullableCalendar_ : Control
    {
        private bool _blnMouseDown;
        private bool _blnMouseOver;

        private NullableCalendarHost _ctlCalendar;
        private Popup _popup;

        public event SimpleEventHandler Changed;

        /// <summary>
        /// Starts empty, while _dtValue already holds the current time. Opening the popup before
        /// any value is set starts on now.
        /// </summary>
        private bool _blnIsNull = true;
        private DateTime _dtValue = DateTime.Now;
        private string _strFormat = "MMMM d, yyyy";

        public NullableCalendar_()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            _ctlCalendar = new NullableCalendarHost();
            _ctlCalendar.Name = "Test";

            _popup = new SYTAREX.UI.Popups.Popup(_ctlCalendar);
            _popup.ResizeContents();
            _popup.Closed += new ToolStripDropDownClosedEventHandler(_popup_Closed);

            // Picking a date fires this handler. It stores the date and closes the popup.
            _ctlCalendar.DateSelected += new DateRangeEventHandler(_ctlCalendar_DateSelected);

        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MaximumSize = new System.Drawing.Size(1000, 21);
            this.MinimumSize = new System.Drawing.Size(21, 21);
            this.Size = new System.Drawing.Size(21, 21);
            this.ResumeLayout(false);
        }

        public string Format
        {
            get { return _strFormat; }
            set
            {
                _strFormat = value;
                Invalidate();
            }
        }

        public bool IsDateNull
        {
            get { return _blnIsNull; }
        }

        public object Value
        {
            get
            {
                // null and DBNull.Value both mean empty. Any other non-DateTime value clears the
                // empty flag but leaves the stored date as it was.
                if (_blnIsNull == true) return null;
                return _dtValue;
            }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    _blnIsNull = true;
                }
                else
                {
                    _blnIsNull = false;
                    if (value is DateTime)
                        _dtValue = (DateTime)value;
                }
                Invalidate();
                if (Changed != null)
                    Changed(this);
            }
        }

        public DateTime ValueDate
        {
            get
            {
                // Empty gives today's date rather than null, unlike Value.
                if (_blnIsNull == true) return DateTime.Today;
                return _dtValue;
            }
        }

        public int ValueInt
        {
            get
            {
                if (_blnIsNull == true) return 0;
                // Encodes the date as yyyyMMdd digits, and 0 when empty. The setter reads that
                // same form back.
                return int.Parse(_dtValue.ToString("yyyyMMdd"));
            }
            set
            {
                if (value == 0)
                {
                    _blnIsNull = true;
                }
                else
                {
                    try
                    {
                        _blnIsNull = false;
                        // Zeros are padded so the substrings always exist. For 123 the string is
                        // "12300000000", giving year 1230 and month 0. DateTime then throws, and
                        // the catch marks the field empty.
                        string stValue = value + "00000000";
                        int iY = int.Parse(stValue.Substring(0, 4));
                        int iM = int.Parse(stValue.Substring(4, 2));
                        int iD = int.Parse(stValue.Substring(6, 2));
                        _dtValue = new DateTime(iY, iM, iD);
                    }
                    catch
                    {
                        _blnIsNull = true;
                    }
                }
                Invalidate();
                if (Changed != null)
                    Changed(this);
            }
        }

        void _ctlCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // No Invalidate here. The repaint comes from _popup_Closed once Close runs.
            _dtValue = e.Start;
            _blnIsNull = false;
            _popup.Close();
            if (Changed != null)
                Changed(this);
        }

        void _popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            int y = 0;
            if (this.Enabled == true)
            {
                if (_blnMouseOver == true)
                {
                    y = 21;
                    if (_blnMouseDown == true)
                        y = 42;
                }
            }
            else
                y = 63;
            // An open popup forces the pressed row whatever the mouse state.
            if (_popup.Visible == true)
                y = 42;

            e.Graphics.DrawImage(Properties.Resources.ComboButtonBackground, 0, 0, new Rectangle(0, y, 3, 21), GraphicsUnit.Pixel);
            // The 31-pixel right piece holds the button. With Width 100, the left edge covers 0 to
            // 3, the stretched middle 3 to 69, and the button 69 to 100.
            e.Graphics.DrawImage(Properties.Resources.ComboButtonBackground, Width - 31, 0, new Rectangle(5, y, 31, 21), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Properties.Resources.ComboButtonBackground, new Rectangle(3, 0, Width - 34, 21), new Rectangle(3, y, 1, 21), GraphicsUnit.Pixel);

            Rectangle rectText = this.ClientRectangle;
            rectText.Inflate(-2, -4);
            rectText.Width -= 10;
            rectText.Y -= 1;

            if (_blnIsNull == true)
                e.Graphics.DrawString("-", Font, Brushes.Black, rectText);
            else
                e.Graphics.DrawString(_dtValue.ToString(_strFormat), Font, Brushes.Black, rectText);
        }

        private Rectangle RegionClear()
        {
            // The first 15 pixels of the button piece. A press there empties the field instead of
            // opening the calendar.
            return new Rectangle(Width - 31, 0, 15, 20);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            _blnMouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _blnMouseDown = true;
            // A press in the clear area sets the empty flag and raises Changed. The date is kept, so the next
            // popup opens on it. A press anywhere else opens the calendar on the current date.
            if (RegionClear().Contains(e.Location) == true)
            {
                _blnIsNull = true;
                if (Changed != null)
                    Changed(this);
            }
            else
            {
                _ctlCalendar.SelectionStart = _dtValue;
                _popup.ShowBelow(this);
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _blnMouseDown = false;
            Invalidate();
        }
    }
}
