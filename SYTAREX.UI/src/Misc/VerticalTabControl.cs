/*
 * Draws a left-aligned tab strip itself. The constructor fixes owner-draw, fixed-size,
 * left-aligned tabs, and the property overrides pin those settings whatever value a caller
 * assigns. OnPaint fills the page area with a cached brush of TabBackColor and can draw a top
 * separator. It then paints each page's button, then its image and text, then raises CustomDrawTab
 * so subscribers can draw over that tab.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SYTAREX.UI.Plastic;
using System.Drawing.Drawing2D;

namespace SYTAREX.UI.Misc {
    public class VerticalTabControl : System.Windows.Forms.TabControl {
        public event CustomDrawTabDelegate CustomDrawTab;
        public delegate void CustomDrawTabDelegate(Graphics g, int TabPageIndex);

        public enum RenderStyles {
            Normal,
            Plastic
        }

        Color _BackColor = System.Drawing.Color.White;
        System.Drawing.SolidBrush _BackBrush;
        bool _blnShowTopSeperator = true;
        RenderStyles _RenderStyle;

        public VerticalTabControl() {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint,
            // double-buffered. ResizeRedraw repaints on resize, which the background needs because
            // it is computed from Width and Height.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            base.SizeMode = TabSizeMode.Fixed;
            base.ItemSize = new System.Drawing.Size(22, 120);
            base.DrawMode = TabDrawMode.OwnerDrawFixed;
            base.Alignment = System.Windows.Forms.TabAlignment.Left;
        }

        /// <summary>
        /// Like DrawMode, Multiline and SizeMode, the setter discards the assigned value and
        /// reapplies the layout the painting relies on.
        /// </summary>
        [Browsable(false)]
        public new TabAlignment Alignment {
            get { return base.Alignment; }
            set { base.Alignment = System.Windows.Forms.TabAlignment.Left; }
        }

        [Browsable(false)]
        public new TabAppearance Appearance {
            get { return base.Appearance; }
            set { base.Appearance = TabAppearance.Normal; }
        }

        /// <summary>
        /// The brush is created on first use from _BackColor. TabBackColor disposes it and clears
        /// the field on a change, so the next read builds one in the new colour.
        /// </summary>
        SolidBrush BackBrush {
            get {
                if (_BackBrush == null) {
                    _BackBrush = new SolidBrush(_BackColor);

                }
                return _BackBrush;
            }
        }

        internal Pen HeaderPen {
            get { return Pens.Gray; }
        }

        public bool ShowTopSeperator {
            get { return _blnShowTopSeperator; }
            set {
                _blnShowTopSeperator = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "White")]
        [Browsable(true)]
        public Color TabBackColor {
            get { return _BackColor; }
            set {
                if (_BackColor != value) {
                    _BackColor = value;
                    if (_BackBrush != null) {
                        _BackBrush.Dispose();
                        _BackBrush = null;
                    }
                    this.Invalidate();
                }
            }
        }

        [Browsable(false)]
        public new TabDrawMode DrawMode {
            get { return base.DrawMode; }
            set { base.DrawMode = TabDrawMode.OwnerDrawFixed; }
        }

        [DefaultValue(typeof(System.Drawing.Color), "22, 120")]
        [Browsable(false)]
        public new Size ItemSize {
            get { return base.ItemSize; }
            set { base.ItemSize = value; }
        }

        [Browsable(false)]
        public new bool Multiline {
            get { return base.Multiline; }
            set { base.Multiline = true; }
        }

        [Browsable(false)]
        public new TabSizeMode SizeMode {
            get { return base.SizeMode; }
            set { base.SizeMode = TabSizeMode.Fixed; }
        }

        /// <summary>
        /// Exposes ItemSize with width and height swapped: setting TabSize to 120x22 stores
        /// ItemSize 22x120, the constructor's default.
        /// </summary>
        public Size TabSize {
            get { return new System.Drawing.Size(ItemSize.Height, ItemSize.Width); }
            set {
                ItemSize = new System.Drawing.Size(value.Height, value.Width);
                Invalidate();
            }
        }

        public RenderStyles RenderStyle {
            get { return _RenderStyle; }
            set { _RenderStyle = value; }
        }

        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;

            // The page area starts just right of the tab strip. A 400x300 control with ItemSize
            // 22x120 gives x 122, y 2, width 400 - 120 - 5 = 275 and height 297.
            Rectangle backgroundRect = new System.Drawing.Rectangle(ItemSize.Height + 2, 2, this.Width - ItemSize.Height - 4 - 1, this.Height - 4 + 1);
            g.FillRectangle(BackBrush, backgroundRect);
            g.DrawRectangle(System.Drawing.Pens.Gray, backgroundRect);

            if (_blnShowTopSeperator) {
                g.DrawLine(Pens.Gray, 0, 0, this.Width, 0);
            }

            // Each tab is finished (button, text, CustomDrawTab) before the next, so handlers draw
            // on top of it. With no pages, only the background is drawn.
            int maxTabIndex = TabPages.Count - 1;
            for (int tabIndex = 0; tabIndex <= maxTabIndex; tabIndex++) {
                DrawTabButton(g, tabIndex);
                DrawTabText(g, tabIndex);
                if (CustomDrawTab != null) CustomDrawTab(g, tabIndex);
            }
        }

        private void DrawTabButton(Graphics g, int TabPageIndex) {
            Rectangle rct = this.GetTabRect(TabPageIndex);

            //Let's make this tab look more like part of 
            //the selected page
            rct.X -= 1;

            if (this.SelectedIndex == TabPageIndex) {
                // After the one-pixel left shift, widening by two carries the selected tab one
                // pixel into the page border. It gets no right edge, so it reads as open into the
                // page.
                rct.Width += 2;

                g.FillRectangle(this.BackBrush, rct);

                if (this._RenderStyle == RenderStyles.Plastic) {
                    // The gradient rectangle is one pixel taller at top and bottom, and clipping
                    // to rct cuts those rows off.
                    g.SetClip(rct);
                    Rectangle renderRect = new Rectangle(rct.X, rct.Y - 1, rct.Width, rct.Height + 2);
                    PlasticGradientRenderer.DrawGradientRectangle(g, renderRect, PlasticGradientRenderer.ColorsSelected, ButtonBorders.Start);
                    g.ResetClip();
                }

                // Only the first tab draws a top edge. Every tab draws left and bottom edges, so
                // each bottom line also serves as the top of the tab below.
                if (TabPageIndex == 0) {
                    g.DrawLine(this.HeaderPen, rct.Left, rct.Top, rct.Right, rct.Top);
                }

                g.DrawLine(this.HeaderPen, rct.Left, rct.Top, rct.Left, rct.Bottom - 1);
                g.DrawLine(this.HeaderPen, rct.Left, rct.Bottom - 1, rct.Right - 1, rct.Bottom - 1);


            } else {
                Brush fillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rct, Color.WhiteSmoke, Color.Gainsboro, LinearGradientMode.Vertical);
                g.FillRectangle(fillBrush, rct);

                if (TabPageIndex == 0) {
                    g.DrawLine(this.HeaderPen, rct.Left, rct.Top, rct.Right, rct.Top);
                }

                g.DrawLine(this.HeaderPen, rct.Left, rct.Top, rct.Left, rct.Bottom - 1);
                g.DrawLine(this.HeaderPen, rct.Left, rct.Bottom - 1, rct.Right, rct.Bottom - 1);


            }
        }

        /// <summary>
        /// Text is inset two pixels. An image sits at a fixed x of 6, centred vertically, and
        /// pushes the text right by its width plus 3 while narrowing it by its width plus 10. A
        /// 16-pixel image shifts the text 19 pixels and trims 26 from its width.
        /// </summary>
        private void DrawTabText(Graphics g, int TabPageIndex) {
            TabPage tp = this.TabPages[TabPageIndex];

            Image img = this.GetPageImage(TabPageIndex);

            Rectangle rctText = this.GetTabRect(TabPageIndex);
            rctText.X += 2;
            rctText.Width -= 2;

            if (img != null) {
                g.DrawImage(img, 6, rctText.Top + rctText.Height / 2 - img.Height / 2);

                rctText.X += img.Width + 3;
                rctText.Width -= (img.Width + 10);
            }

            using (StringFormat sf = new StringFormat()) {
                sf.LineAlignment = StringAlignment.Center;

                if (this.SelectedIndex == TabPageIndex) {
                    using (Font fnt = new System.Drawing.Font(this.Font, FontStyle.Bold)) {
                        g.DrawString(tp.Text, fnt, Brushes.Black, rctText, sf);
                    }
                } else {
                    g.DrawString(tp.Text, this.Font, Brushes.Black, rctText, sf);
                }
            }
        }

        /// <summary>
        /// ImageKey wins over ImageIndex. The result is null when there is no ImageList, or no key
        /// and an index below 0.
        /// </summary>
        private Image GetPageImage(int TabPageIndex) {
            TabPage tp = this.TabPages[TabPageIndex];

            if (this.ImageList != null) {
                if (!string.IsNullOrEmpty(tp.ImageKey)) return this.ImageList.Images[tp.ImageKey];
                if (tp.ImageIndex > -1) return this.ImageList.Images[tp.ImageIndex];
            }

            return null;
        }
    }
}
