/*
 * Draws a label-like control from three slices of the Resources.Keyword image with its text on
 * top, and widens itself to fit whenever Text is set. Painting and GetCursor share Render, so a
 * cursor made from the control looks like it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Properties;

namespace ZennoRia.Reporting
{
    public partial class ReportFieldItem : UserControl
    {
        public ReportFieldItem()
        {
            InitializeComponent();

            // UserPaint with AllPaintingInWmPaint leaves all drawing to Render, and ResizeRedraw
            // repaints after DoAutoSize changes Width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.ContainerControl, true);
        }

        void KeywordItem_Paint(object sender, PaintEventArgs e)
        {
            Render(e.Graphics);
        }
        void Render(Graphics g)
        {
            g.DrawImage(Resources.Keyword, 0, 0, new Rectangle(0, 0, 8, 16), GraphicsUnit.Pixel);
            g.DrawImage(Resources.Keyword, Width - 8, 0, new Rectangle(16, 0, 8, 16), GraphicsUnit.Pixel);
            // The caps are source columns 0–7 and 16–23; the 2-pixel strip at column 8 is
            // stretched over Width - 16, so Width 60 gives a 44-pixel middle.
            g.DrawImage(Resources.Keyword, new Rectangle(8, 0, Width - 16, 16), new Rectangle(8, 0, 2, 16), GraphicsUnit.Pixel);
            g.DrawString(Text, Font, Brushes.Black, 4, 0);
        }
        public Cursor GetCursor()
        {
            Bitmap bmp = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Render(g);
                Cursor cursor = new Cursor(bmp.GetHicon());
                return cursor;
            }
        }

        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                DoAutoSize();

            }
        }

        void DoAutoSize()
        {
            using (Graphics g = CreateGraphics())
            {
                SizeF size = g.MeasureString(Text, Font);
                // The 12 extra pixels cover the 4-pixel text offset plus the 8-pixel right cap.
                Width = (int)size.Width + 12;
            }
        }
    }
}
