/*
 * Drop-down field for choosing several key/label pairs. The field is painted from a sprite sheet.
 * Clicking it opens a popup ListView with checkboxes, filled from Items. Checked labels are shown
 * as the field text, and checked keys are exposed as a comma-joined Value. Ticking a box only
 * repaints. Changed is raised only by UpdateState, which popupMultiComboBox calls.
 */
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.UI.Popups;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;

namespace SYTAREX.UI.Misc
{
    [Designer(typeof(MultiComboBoxDesigner))]
    public class MultiComboBox : Control
    {
        private bool _blnMouseDown;
        private bool _blnMouseOverButton;

        private Popup _popupAttributes;
        private ListView _popupListView;
        private Dictionary<string, string> _items = new Dictionary<string, string>();

        public event System.EventHandler Changed;
        public MultiComboBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            _popupListView = new ListView();
            _popupListView.Size = new Size(400, 200);
            // The Popup owns the ListView as its content. CheckBoxes and View are set after it is
            // wrapped, before the first show.
            _popupAttributes = new Popup(_popupListView);
            _popupListView.CheckBoxes = true;
            _popupListView.View = View.List;
            // Item checks repaint the field so its text follows the ticks.
            _popupListView.ItemChecked += new ItemCheckedEventHandler(UpdateValue);
            // Closing the popup repaints so the field leaves its pressed look.
            _popupAttributes.Closed += new ToolStripDropDownClosedEventHandler(_popupAttributes_Closed);

            _items = new Dictionary<string, string>();
        }

        void _popupAttributes_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Invalidate();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MaximumSize = new System.Drawing.Size(2000, 21);
            this.MinimumSize = new System.Drawing.Size(21, 21);
            this.Size = new System.Drawing.Size(21, 21);
            this.ResumeLayout(false);

        }

        internal void ClosePopup()
        {
            _popupAttributes.Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // y picks a 21-pixel row of the sprite sheet: 0 normal, 21 hover, 42 hover while
            // pressed, 63 disabled.
            int y = 0;
            if (this.Enabled == true)
            {
                if (_blnMouseOverButton == true)
                {
                    y = 21;
                    if (_blnMouseDown == true)
                        y = 42;
                }
            }
            else
                y = 63;
            // Three slices are drawn: a 3-pixel left edge, the button piece at Width-13, and a
            // 2-pixel column stretched between them. With Width 100, the middle runs from 3 to 87.
            e.Graphics.DrawImage(Properties.Resources.ComboButtonBackground2, 0, 0, new Rectangle(0, y, 3, 21), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Properties.Resources.ComboButtonBackground2, Width - 13, 0, new Rectangle(5, y, 16, 21), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Properties.Resources.ComboButtonBackground2, new Rectangle(3, 0, Width - 16, 21), new Rectangle(3, y, 2, 21), GraphicsUnit.Pixel);

            Rectangle rectText = this.ClientRectangle;
            rectText.Inflate(-2, -4);
            rectText.Width -= 10;
            rectText.Y -= 1;

            Font f = new Font("Tahoma", 9, FontStyle.Regular);
            // Text resolves to this class's Text: the checked labels, or "(ALL)" when none are
            // ticked.
            e.Graphics.DrawString(Text, f, Brushes.Black, 4, 3);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            _blnMouseOverButton = true;
            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOverButton = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _blnMouseDown = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _blnMouseDown = false;
            Invalidate();

        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);

            // The popup is shown before resizing, and both the popup and the list are set to 200
            // pixels high.
            _popupAttributes.Show(this);

            int iSelectAll = 10;

            iSelectAll = 200;
            _popupAttributes.Size = new Size(_popupAttributes.Width, iSelectAll);
            _popupListView.Size = new Size(_popupListView.Width, iSelectAll);
        }

        public void UpdateState()
        {
            Invalidate();
            if (Changed != null)
                Changed(this, null);
        }

        /// <summary>
        /// Labels are joined with ", " for display. Value joins keys with a bare ",".
        /// </summary>
        public string Text
        {
            get
            {
                List<string> lst = new List<string>();

                foreach (ListViewItem lv in _popupListView.Items)
                {
                    if (lv.Checked == true)
                        lst.Add(lv.Text);
                }
                if (lst.Count > 0)
                    return string.Join(", ", lst);
                else
                    return "(ALL)";
            }
        }

        public string Value
        {
            get
            {
                List<string> lst = new List<string>();

                foreach (ListViewItem lv in _popupListView.Items)
                {
                    if (lv.Checked == true)
                        lst.Add(lv.Tag.ToString());
                }
                return string.Join(",", lst);
            }
            set
            {
                // Split is on commas with no trimming. "a,b" ticks items whose keys are exactly
                // "a" and "b", and unticks every other item.
                List<string> lst = new List<string>(value.Split(','));

                foreach (ListViewItem lb in _popupListView.Items)
                {
                    lb.Checked = lst.Contains(lb.Tag.ToString());
                }
                Invalidate();
            }
        }

        public Dictionary<string, string> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Each set adds one list item per pair, with the label as text and the key as Tag.
                // A null dictionary is stored, but no items are added.
                _items = value;
                if (value == null)
                    return;

                foreach (KeyValuePair<string, string> keyPair in value)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = keyPair.Value;
                    item.Tag = keyPair.Key;
                    _popupListView.Items.Add(item);
                }

                Invalidate();
            }
        }

        private void UpdateValue(object sender, System.EventArgs e)
        {
            Invalidate();
        }

        public void Clear()
        {
            _items = new Dictionary<string, string>();
        }
    }

    class MultiComboBoxDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public override IList SnapLines
        {
            get
            {
                IList snapLines = base.SnapLines;
                snapLines.Add(new System.Windows.Forms.Design.Behavior.SnapLine(System.Windows.Forms.Design.Behavior.SnapLineType.Baseline, 15));
                return snapLines;
            }
        }
    }
}
