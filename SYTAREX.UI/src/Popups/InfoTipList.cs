/*
 * Draws a fixed-size table of InfoTipItem rows: caption on the left, value right-aligned in its
 * own column and unit label at the right edge, with a copy button in the bottom-right corner.
 * DoLayout must run after items change, because it measures each caption and value to set the
 * column widths and pins the control to the resulting size. OnPaint relies on those widths. The
 * mouse handlers track hover and press over the copy button, and a release inside it puts all rows
 * on the clipboard as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SYTAREX.UI.Plastic;

namespace SYTAREX.UI.Popups
{
    public class InfoTipList : PopupContentControl
    {

        private List<InfoTipItem> items = new List<InfoTipItem>();
        private int _captionWidth = 0;
        private int _valueWidth = 0;
        private Bitmap bmpCopy = Properties.Resources.EditCopy;
        private const int CELL_HEIGHT = 20;
        private const int UNIT_WIDTH = 40;
        private const int PAD = 2;
        private Point _ptMouse = Point.Empty;
        private Boolean _isMouseDown = false;

        public InfoTipList(): base()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Font = new Font("Tahoma",10f,FontStyle.Bold);
        }

        public void DoLayout()
        {
            // The columns start at 50 and 70 px and grow to the widest measured text, then each
            // gets 8 px of padding.
            _captionWidth = 50;
            _valueWidth = 70;
            SizeF sz;
            // Graphics.FromHwnd needs the window handle, and reading Handle creates it if it does
            // not exist yet.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                foreach (InfoTipItem item in items)
                {
                    sz = g.MeasureString(item.Caption, Font);
                    if (sz.Width > _captionWidth)
                        _captionWidth = (int)sz.Width;
                    sz = g.MeasureString(item.ValueString, Font);
                    if (sz.Width > _valueWidth)
                        _valueWidth = (int)sz.Width;
                }
            }
            _captionWidth += 8;
            _valueWidth += 8;

            int intWidth, intHeight;
            // The width covers both columns, the 40 px unit column and 4 px of padding. The height
            // is 20 px per row plus 26 for the top pad and the copy button. Example: two rows with
            // a widest caption of 90 and values under 70 give 98 + 78 + 40 + 4 = 220 wide by 2 ×
            // 20 + 26 = 66 high.
            intWidth = _captionWidth + _valueWidth + UNIT_WIDTH + 4;
            intHeight = items.Count * CELL_HEIGHT + 26;

            Size sz1;
            this.MinimumSize = sz1 = this.MaximumSize = new Size(intWidth, intHeight);
            this.Size = sz1;
        }

        public void AddItem(string Caption, float Value, UnitModes Units, UnitsSystem System = UnitsSystem.Metric, Bitmap Image = null)
        {
            items.Add(new InfoTipItem(Caption,Value,Units,System,Image));
        }

        public void AddItem(string Caption, string Value, Bitmap Image = null)
        {
            items.Add(new InfoTipItem(Caption, Value, Image));
        }

        public void Clear()
        {
            items.Clear();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _ptMouse = e.Location;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press counts only if it starts on the button, and _isMouseDown then gives the
            // button its pressed look.
            if (RectCopyButton().Contains(e.Location))
            {
                _isMouseDown = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _isMouseDown = false;
            // Copying happens only if the release is also over the button, so pressing and
            // dragging off cancels it.
            if (RectCopyButton().Contains(e.Location))
            {
                CopyTipToClipboard();
            }
            Invalidate();
        }

        private void CopyTipToClipboard()
        {
            StringBuilder sb = new StringBuilder();
            foreach (InfoTipItem item in items)
                sb.AppendLine(String.Format("{0} = {1} {2}",item.Caption,item.ValueString,item.UnitString));
            Clipboard.Clear();
            Clipboard.SetText(sb.ToString());
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Once DoLayout has run, (0,0) never lies on the copy button, because the control is
            // at least 58 + 78 + 40 + 4 = 180 px wide; resetting to it clears the hover look.
            _ptMouse = Point.Empty;
            _isMouseDown = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRectangle(Brushes.White, this.ClientRectangle);

            // The row rectangle spans the full inner width starting 2 px in, and moves down 20 px
            // per item.
            RectangleF rec = new Rectangle(PAD, PAD, Width - PAD * 2, CELL_HEIGHT);
            RectangleF rec1;
            using (StringFormat sf = new StringFormat())
            {
                sf.LineAlignment = StringAlignment.Center;
                foreach (InfoTipItem item in items)
                {
                    sf.Alignment = StringAlignment.Near;
                    g.DrawString(item.Caption, Font, Brushes.DimGray, rec, sf);
                    // Units are left-aligned inside the last 40 px of the row. The value is
                    // right-aligned in the column that starts after the caption width, so all
                    // values end at one edge.
                    rec1 = new RectangleF(rec.Right - UNIT_WIDTH, rec.Y, UNIT_WIDTH, CELL_HEIGHT);
                    g.DrawString(item.UnitString, Font, Brushes.DimGray, rec1, sf);
                    sf.Alignment = StringAlignment.Far;
                    rec1 = new RectangleF(rec.X + _captionWidth, rec.Y, _valueWidth, CELL_HEIGHT);
                    g.DrawString(item.ValueString, Font, Brushes.Black, rec1, sf);
                    g.DrawLine(Pens.Gray, rec1.X, rec1.Y - 2, rec1.X, rec1.Bottom);
                    g.DrawLine(Pens.Gainsboro, 0, rec.Bottom, rec.Right + PAD, rec.Bottom);
                    rec.Y += CELL_HEIGHT;
                }
                // The line under the last row sits at 2 + count × 20, which is Height − 24 after
                // DoLayout, leaving 2 px above the copy button.
                g.DrawLine(Pens.Gray, 0, rec.Y, rec.Right, rec.Y);
            }
            Rectangle recCopy = RectCopyButton();
            if (recCopy.Contains(_ptMouse))
            {
                if (_isMouseDown)
                    PlasticGradientRenderer.DrawGradientRectangle(g, recCopy, PlasticGradientRenderer.ColorsPressed);
                else
                    PlasticGradientRenderer.DrawGradientRectangle(g, recCopy, PlasticGradientRenderer.ColorsSelected);
            }
            g.DrawImage(bmpCopy, recCopy.X + 2, recCopy.Y + 2);
            g.DrawRectangle(Pens.Black, 0, 0, Width-1, Height-1);
        }

        private Rectangle RectCopyButton()
        {
            // A 20×20 square inset 2 px from the bottom-right corner; it must stay in step with
            // the 26 px of extra height that DoLayout reserves.
            return new Rectangle(this.Width - CELL_HEIGHT - 2, this.Height - CELL_HEIGHT - 2, CELL_HEIGHT, CELL_HEIGHT);
        }
    }
}
