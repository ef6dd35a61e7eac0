/*
 * A horizontal strip of keyed, selectable items, each drawn as a box with an optional image and
 * text. OnPaint lays the items out left to right and writes each item's Region. Mouse moves then
 * hit-test those regions to track the hovered item, and a click makes the hovered item the
 * selected one and raises Changed. Because regions are computed while painting, hit testing relies
 * on the layout from the most recent paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
namespace SYTAREX.UI.Plastic {
    public class RecordStatusBar : Control {
        private RecordStatusBarItem _itemSelected;
        private RecordStatusBarItem _itemOver;
        public event SimpleEventHandler Changed;
        /// <summary>
        /// The order in which Values enumerates is the left-to-right drawing order.
        /// </summary>
        public Dictionary<string, RecordStatusBarItem> Items = new Dictionary<string, RecordStatusBarItem>();

        public RecordStatusBar() {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public RecordStatusBarItem SelectedItem {
            get { return _itemSelected; }
            set {
                // Assigning the current item again does nothing, so Changed fires only on a real
                // change; assigning null clears the selection and does fire.
                if (value == _itemSelected) return;
                _itemSelected = value;
                Invalidate();
                if (Changed != null) Changed(this);
            }
        }

        int _intButtonBorderWidth = 2;
        public int ButtonBorderWidth {
            get { return _intButtonBorderWidth; }
            // Width of the inner colored border. The setter does not repaint, so a new value shows
            // on the next paint.
            set { _intButtonBorderWidth = value; }
        }

        public RecordStatusBarItem AddItem(string Key, string Text, Color Color, Image Image) {
            var item = new RecordStatusBarItem(Key, Text, Color, Image);
            // Dictionary.Add throws on a duplicate or null key before the item gets its height.
            // Only the height is set here, from the current client height; OnPaint fills in X and
            // Width.
            Items.Add(Key, item);
            item.Region.Height = ClientSize.Height;
            Invalidate();
            return item;
        }
        void SetItemOver(RecordStatusBarItem item) {
            // Repaints only when the hovered item actually changes, so moves within one item cause
            // no redraw.
            if (_itemOver != item) {
                _itemOver = item;
                Invalidate();
            }
        }
        #region - Mouse Events/Triggers -

        RecordStatusBarItem GetItemAtLocation(Point pt) {
            // Returns the first item whose region contains the point, or null. Items are separated
            // by a 4-pixel gap, so regions do not overlap.
            foreach (var item in Items.Values) {
                if (item.Region.Contains(pt)) return item;
            }
            return null;
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            SetItemOver(GetItemAtLocation(e.Location));
        }
        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            // The click acts on the item recorded by the last mouse move rather than hit-testing
            // the click point, and it mirrors the SelectedItem setter.
            if (_itemOver != null) {
                if (_itemOver != _itemSelected) {
                    _itemSelected = _itemOver;
                    Invalidate();
                    if (Changed != null) Changed(this);
                }
            }
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            SetItemOver(null);
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e) {

            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int x = 0;
            int ItemWidth;
            SizeF size;
            foreach (var item in Items.Values) {
                size = e.Graphics.MeasureString(item._Text, Font);
                // Width is 8 plus the measured text width, plus the image width and 4 more when
                // there is an image. Text 40 px wide with a 16 px image gives 8 + 40 + 20 = 68,
                // and the next item starts at 0 + 68 + 4 = 72.
                ItemWidth = (int)(8 + size.Width);
                if (item._Image != null) {
                    ItemWidth += item._Image.Width + 4;
                }
                item.Region.Width = ItemWidth;
                item.Region.X = x;
                // Hover styling takes precedence over selection, so a hovered selected item shows
                // the orange hover box.
                if (item == _itemOver) {
                    e.Graphics.DrawBox(item.Region, Color.Orange, Color.Empty, 2f, 1f);
                }
                else if (item == _itemSelected) {
                    e.Graphics.DrawBox(item.Region,
                                          Color.FromArgb(255, 216, 108), Color.Empty, 2f, 1f);
                }
                else {
                    e.Graphics.DrawBox(item.Region,
                                        Color.White, Color.Gainsboro, Color.Empty,
                                        2f, 90f, 1f);
                }
                var r = (RectangleF)item.Region;
                // The inner box, shrunk by one pixel on each side, carries the item's own color at
                // ButtonBorderWidth and bounds the image and text.
                r.Inflate(-1, -1);


                e.Graphics.DrawBox(r, Color.Empty, item.Color, 2f, _intButtonBorderWidth);
                if (item._Image != null) {
                    if (Enabled) {
                        e.Graphics.DrawImage(item.Image, r.X + 2, r.Y + 2);
                    }
                    else {
                        ControlPaint.DrawImageDisabled(e.Graphics, item.Image, (int)r.X + 2, (int)r.Y + 2, Color.Gray);
                    }
                    // x is borrowed here as the image offset, which shifts the text area past the
                    // image; the end of the loop resets x from the item's right edge.
                    x = item.Image.Width + 4;
                    r.X += x;
                    r.Width -= x;
                }
                if (!Enabled) {
                    // Disabled text is bold dark gray. Enabled text is bold black for the selected
                    // item and regular black otherwise. All text is left-aligned and vertically
                    // centered.
                    using (var itemFont = new Font(Font, FontStyle.Bold))
                    e.Graphics.DrawString(item._Text, itemFont, Brushes.DarkGray,
                                                    r, GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft));
                }
                else {
                    if (item == _itemSelected)
                    {
                        using (var itemFont = new Font(Font, FontStyle.Bold))
                        e.Graphics.DrawString(item._Text, itemFont, Brushes.Black,
                                                        r, GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft));
                    }
                    else {
                        using (var itemFont = new Font(Font, FontStyle.Regular))
                        e.Graphics.DrawString(item._Text, itemFont, Brushes.Black,
                                                        r, GraphicsExtenders.FormatFromContentAlignment(ContentAlignment.MiddleLeft));
                    }
                }
                x = item.Region.Right + 4;
            }
        }
    }
    public class RecordStatusBarItem {
        internal Rectangle Region;
        internal string _Key;
        internal string _Text;
        internal Color _Color;
        internal Image _Image;

        public RecordStatusBarItem(string Key, string Text, Color Color, Image Image) {
            _Key = Key;
            _Text = Text;
            _Color = Color;
            _Image = Image;
        }
        public string Text {
            get { return _Text; }
            set { _Text = value; }
        }
        public string Key {
            get { return _Key; }
        }
        public Color Color {
            get { return _Color; }
            set { _Color = value; }
        }
        public Image Image {
            get { return _Image; }
            set { _Image = value; }
        }
    }
}
