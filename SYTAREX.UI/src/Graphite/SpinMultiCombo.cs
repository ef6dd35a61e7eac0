/*
 * A single-line WinForms control that shows a caption on the left and, in a skinned box to the
 * right, the comma-joined list of selected options. Clicking the box opens a context menu, and its
 * check marks are set from the current selection. Toggling an item rebuilds the selected texts and
 * tags from every checked item in menu order, then raises Changed. Values and ValueTags hold the
 * selection, and Value and ValueTag are their ", "-joined string forms. Setting tags re-derives
 * the texts from the menu items, so tags select nothing until matching items have been added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Graphite
{
    public class SpinMultiCombo : UserControl
    {
        #region "vars"
        /// <summary>
        /// SPIN_HEIGHT fixes the control's height, and SPIN_WIDTH is the width of each end cap of
        /// the skinned box.
        /// </summary>
        private const int PAD = 2, SPIN_HEIGHT = 15, SPIN_WIDTH = 10;
        #endregion
        #region "event"
        public event EventHandler Changed;
        #endregion
        #region "fields"
        ContextMenuStrip menu = new ContextMenuStrip();
        private List<String> _values = new List<String>();
        private List<Object> _valueTags = new List<object>();
        private int _intSpinWidth = 61;
        private int _intUnitWidth = 45;
        private bool _blnShowUnits = true;
        private ContentAlignment _TextAlign = ContentAlignment.MiddleLeft;
        private ContentAlignment _ValueTextAlign = ContentAlignment.MiddleCenter;
        private SpinMultiComboDisplayModes _Mode = SpinMultiComboDisplayModes.Edit;
        #endregion
        #region "contructor"
        public SpinMultiCombo()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Equal minimum and maximum heights pin the control at 15 pixels tall while its width
            // stays free.
            MinimumSize = new Size(100, SPIN_HEIGHT);
            MaximumSize = new Size(99100, SPIN_HEIGHT);
            Padding = new Padding(0, 0, 47, 0);
            menu.Name = "menu";
            menu.ShowImageMargin = true;
            menu.ShowItemToolTips = false;
        }
        #endregion
        #region "drawing"
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A disabled control uses the readout skin. When enabled, Readout mode uses the skin
            // without the drop-down button.
            Bitmap bmp;
            if (Enabled)
            {
                if (_Mode == SpinMultiComboDisplayModes.Readout)
                    bmp = Resources.SpinLabeNoButtonlBG;
                else
                    bmp = Resources.SpinLabelDropDown;
            }
            else
                bmp = Resources.SpinLabelReadout;
            Rectangle r = RectSpinner;
            // draw text
            Rectangle rcText = new Rectangle(0, 0, r.Left - PAD, r.Height);
            using (StringFormat tFormat = GraphicsExtenders.FormatFromContentAlignment(_TextAlign))
            {
                using (StringFormat vFormat = GraphicsExtenders.FormatFromContentAlignment(_ValueTextAlign))
                {
                    if (Enabled)
                    {
                        g.DrawString(Text, Font, Brushes.Black, rcText, tFormat);
                    }
                    else
                    {
                        g.DrawString(Text, Font, Brushes.DimGray, rcText, tFormat);
                    }


                    // draw background
                    g.DrawImage(bmp,
                        new Rectangle(r.Left + SPIN_WIDTH, 0, r.Width - 20, SPIN_HEIGHT),
                        new Rectangle(SPIN_WIDTH, 0, 1, SPIN_HEIGHT),
                        GraphicsUnit.Pixel);
                    // With the stretched draw just above, this forms a three-slice box. Source
                    // columns 0–10 and 12–22 become fixed end caps, and the single column at x=10
                    // is stretched across the r.Width-20 pixels between them.
                    g.DrawImage(bmp,
                            new Rectangle(r.Left, 0, SPIN_WIDTH, SPIN_HEIGHT),
                            new Rectangle(0, 0, SPIN_WIDTH, SPIN_HEIGHT),
                            GraphicsUnit.Pixel);
                    g.DrawImage(bmp,
                            new Rectangle(r.Right - SPIN_WIDTH, 0, SPIN_WIDTH, SPIN_HEIGHT),
                            new Rectangle(12, 0, SPIN_WIDTH, SPIN_HEIGHT),
                            GraphicsUnit.Pixel);

                    // draw value
                    if (Enabled)
                    {
                        // The value text is inset 4 pixels on each side and is drawn only while
                        // enabled.
                        r.Inflate(-4, 0);
                        String value = String.Join(", ",_values);
                        g.DrawString(value, Font, Brushes.Black, r, vFormat);
                    }
                }
            }

        }
        #endregion
        #region "propeties"
        /// <summary>
        /// The box is measured back from the right edge. With Width 200 and the default widths, X =
        /// 200 − 45 − 61 − 2 = 92 with units shown, or 200 − 61 − 2 = 137 without.
        /// </summary>
        private Rectangle RectSpinner
        {
            get
            {
                if (_blnShowUnits)
                    return new Rectangle(Width - _intUnitWidth - _intSpinWidth - PAD, 0, _intSpinWidth, SPIN_HEIGHT);
                else
                    return new Rectangle(Width - _intSpinWidth - PAD, 0, _intSpinWidth, SPIN_HEIGHT);
            }
        }
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            // Never null: Mono cannot create the window with a null caption.
            get { return _strText ?? ""; }
            set { _strText = value; }
        }
        private string _strText;
        [Description("Specifies the value.")]
        [Category("Data")]
        public List<String> Values { 
            get { return _values;} 
            // The list is replaced, and the control repainted, only when some value is new or the
            // count differs. A reorder alone, such as [a, b] → [b, a], is ignored and the old
            // order stays. This setter does not raise Changed.
            set {
                List<String> NewValues = new List<string>();
                bool blnDirty = false;
                foreach (String V in value)
                {
                    NewValues.Add(V);
                    if (!_values.Contains(V)) blnDirty = true;
                }
                if (NewValues.Count != _values.Count) blnDirty = true;
                if (!blnDirty) return;
                _values = NewValues;
                Invalidate(); 
            } 
        }
        public String Value { get { return String.Join(", ", _values); } 
            set {
                String[] sep = {", "};
                // The split is on ", " exactly: "x, y" gives [x, y], and an empty string gives one
                // empty entry.
                String[] a=value.Split(sep,StringSplitOptions.None);
                this.Values = a.ToList<String>();
            } }

        public List<Object> ValueTags
        {
            get { return _valueTags; }
            // Texts are rebuilt from the menu items whose tag string matches one of the new tags.
            // Tags are matched by ToString; an item without a Tag keeps its text only if it is
            // already among Values.
            set
            {
                List<string> NewValues = new List<string>();
                List<Object> NewTags = new List<Object>();
                List<String> NewTagsStrings = new List<String>();
                bool blnDirty = false;
                foreach (Object V in value)
                {
                    NewTags.Add(V);
                    // Null tags still count toward the tag list, but they can never match a menu
                    // item's tag string.
                    if (V != null) NewTagsStrings.Add(V.ToString());
                    if (!_valueTags.Contains(V)) blnDirty = true;
                }
                if (NewTags.Count != _valueTags.Count) blnDirty = true;
                _valueTags = NewTags;
                foreach (ToolStripMenuItem tsi in MenuItems)
                    if (tsi.Tag == null ? _values.Contains(tsi.Text) : NewTagsStrings.Contains(tsi.Tag.ToString())) NewValues.Add(tsi.Text);
                // Values is reassigned whether or not the tags changed. Its own setter repaints
                // when the texts differ, and the Invalidate below covers changes to the tags
                // alone.
                Values = NewValues;
                if (!blnDirty) return;
                Invalidate();
            }
        }

        public String ValueTag
        {
            get { return String.Join(", ", _valueTags); }
            set
            {
                String[] sep = { ", " };
                String[] a = value.Split(sep, StringSplitOptions.None);
                List<Object> js = new List<Object>();
                foreach (ToolStripMenuItem tsi in MenuItems)
                    if (tsi.Tag != null && a.Contains(tsi.Tag.ToString())) js.Add(tsi.Tag);
                ValueTags = js;
            }
        }

        public System.Drawing.ContentAlignment TextAlign { 
            get { return _TextAlign; }
            set { 
                _TextAlign = value; 
                Invalidate(); 
            } 
        }
        public System.Drawing.ContentAlignment ValueTextAlign
        {
            get { return _ValueTextAlign; }
            set
            {
                _ValueTextAlign = value;
                Invalidate();
            }
        }
        public ToolStripItemCollection MenuItems {
            get
            {
                // The menu is created on demand when missing, so both accessors return a usable
                // menu.
                if (menu == null) menu = new ContextMenuStrip();
                return menu.Items;
            }
            set
            {
                if (value == null) return;
                menu.Items.Clear();
                menu.Items.AddRange(value);
            }
        }
        public ContextMenuStrip DropDownMenu
        {
          get
            {
                if (menu == null) menu = new ContextMenuStrip();
                return menu;
            }
       }
        /// <summary>
        /// Changes to the layout widths and to ShowUnits show at the next repaint, because these
        /// setters do not invalidate.
        /// </summary>
        public int SpinWidth { get { return _intSpinWidth; } set { 
            _intSpinWidth = value; } }
        public int UnitWidth { get { return _intUnitWidth; } set { 
            _intUnitWidth = value; } }

        public bool ShowUnits { get { return _blnShowUnits; } set { _blnShowUnits = value; } }

        public SpinMultiComboDisplayModes DisplayMode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        #endregion
        #region public methods
        /// <summary>
        /// Every item added here shares the toggle handler, so it takes part in the multi-select. An
        /// item with a null Tag is matched by its text only.
        /// </summary>
        public ToolStripMenuItem AddMenuItem(String Name, Object Tag = null)
        {
            ToolStripMenuItem tsi = new ToolStripMenuItem(Name, null, new EventHandler(MenuItemClicked));
            tsi.Tag = Tag;
            menu.Items.Add(tsi);

            return tsi;
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Readout mode returns before the base call, so MouseClick handlers are not raised
            // either.
            if (_Mode == SpinMultiComboDisplayModes.Readout) return;
            base.OnMouseClick(e);
            Rectangle r = RectSpinner;
            // Only clicks inside the box open the menu. Check marks are refreshed from the current
            // selection first, then the menu opens just below the box.
            if (!r.Contains(e.Location)) return;
            foreach (ToolStripMenuItem tsi in MenuItems)
                tsi.Checked = _values.Contains(tsi.Text) || (tsi.Tag != null && _valueTags.Contains(tsi.Tag.ToString()));
            menu.Show(PointToScreen(new Point(r.X, r.Bottom)));
        }
        #endregion
        #region "events"
        private void MenuItemClicked(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;

            // toggle our item
            item.Checked = !item.Checked;
            List<String> NewValues = new List<string>();
            List<Object> NewValueTags = new List<object>();
            foreach (ToolStripMenuItem tsi in MenuItems)
            {
                if (tsi.Checked) { NewValues.Add(tsi.Text); NewValueTags.Add(tsi.Tag); }
            }
            // Values must be set before ValueTags, because the tags setter looks up untagged items
            // by their text in Values. Checked items with null tags are still added to the tag
            // list.
            Values = NewValues;
            ValueTags = NewValueTags;
            // Changed is raised only here, after a menu toggle, and not from any property setter.
            Invalidate();

            // raise event
            if (this.Changed != null)
                this.Changed(this, new EventArgs());
        }
        #endregion
        #region "enums"
        public enum SpinMultiComboDisplayModes
        {
            Edit=0,
            Readout=1,
            /// <summary>
            /// Normal is an alias of Edit, so the two compare equal.
            /// </summary>
            Normal=Edit
        }
    }
    #endregion
}
