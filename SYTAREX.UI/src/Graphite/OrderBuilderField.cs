/*
 * Describes a sortable field by internal name and display caption, and wraps it in an item that
 * carries a sort direction. The item produces an ascending or descending clause for its field and
 * paints itself as a bitmap-framed chip with an arrow and the caption. Paint also stores the
 * chip's bounds, and OrderRect reads them, so those bounds are only meaningful after a paint.
 */
using System;
using System.Drawing;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Graphite
{
    public class OrderBuilderField
    {
        #region construction
        public string OrderByName { get { return String.Format("{0}",this.Name); } }
        public string Name = "";
        public string Caption = "";
        /// <summary>
        /// An empty Caption falls back to Name, so a field built from a name alone displays that
        /// name.
        /// </summary>
        public OrderBuilderField(String Name, String Caption="")
        {
            if (Caption.Length == 0) Caption = Name;
            this.Name = Name;
            this.Caption = Caption;
        } 
        #endregion
    }

    internal class OrderBuilderItem
    {
        #region construction
        internal OrderBuilderField Field;
        internal bool DESC;
        internal Rectangle rect;
        public OrderBuilderItem(OrderBuilderField Field,bool DESC=false)
        {
            this.Field = Field;
            this.DESC = DESC;
        }
        #endregion 
        #region public methods
        /// <summary>
        /// This is the hit box of the direction arrow: 13×17 at the top-left of the rectangle
        /// stored by the last Paint.
        /// </summary>
        public Rectangle OrderRect { get { return new Rectangle(rect.X, rect.Y, 13, 17); } }
        /// <summary>
        /// Example: a field named Price with DESC set gives "Price DESC", otherwise "Price ASC".
        /// </summary>
        public String OrderBy { get { 
            if(DESC)
                return String.Format("{0} DESC",Field.Name);
            else
                return String.Format("{0} ASC",Field.Name);
        } }
        public void Paint(Graphics g,int X)
        {
            using (Font f = new Font("Tahoma", 9))
            {
                using (var format = new StringFormat())
                {
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    SizeF sz = g.MeasureString(Field.Caption, f);
                    // The chip is the caption width plus 24 pixels, with 16 of them left of the
                    // text for the cap and arrow. A 50.4-pixel caption gives (int)74.4 = 74.
                    rect = new Rectangle(X, 3, (int)(sz.Width + 24), 20);
                    // border
                    Bitmap bmp = Resources.OrderBuilderCombo;
                    // This is a three-slice frame: source column x=6 is stretched between a
                    // 7-pixel left cap (source 0–7) and a 12-pixel right cap (source 8–20).
                    g.DrawImage(bmp,
                        new Rectangle(X + 7, rect.Top, rect.Width - 7 - 12,17),
                        new Rectangle(6, 0, 1, 17),
                        GraphicsUnit.Pixel);
                    g.DrawImage(bmp,
                        rect.Left,rect.Top,
                        new Rectangle(0, 0, 7, 17),
                        GraphicsUnit.Pixel);
                    g.DrawImage(bmp,
                        new Rectangle(rect.Right - 12,rect.Top, 12, 17),
                        new Rectangle(8, 0, 12, 17),
                        GraphicsUnit.Pixel);
                    if (DESC)
                        g.DrawImage(Resources.SortArrowDESC, rect.Left + 6, rect.Top + 5);
                    else
                        g.DrawImage(Resources.SortArrowAsc, rect.Left + 6, rect.Top + 4);
                    g.DrawString(Field.Caption, f, Brushes.Black, rect.Left + 16, rect.Top + 1);
                }
            }
        }
        #endregion
    }
}
