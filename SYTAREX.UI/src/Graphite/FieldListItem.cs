/*
 * Shows one field name as a light rounded tile whose width follows its text, and can turn its own
 * drawing into a cursor. OnPaint and GetCursor share Render, so the drag cursor matches the tile
 * on screen. Setting Text remeasures the string and resizes the width, while the designer-set size
 * limits keep the height at 17.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Graphite
{
    public class FieldListItem : System.Windows.Forms.Control
    {
        private System.ComponentModel.IContainer components = null;
        public FieldListItem()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ContainerControl, true);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ReportFieldItem
            // 
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(1, 1, 4, 1);
            this.MaximumSize = new System.Drawing.Size(2333, 17);
            this.MinimumSize = new System.Drawing.Size(19, 17);
            this.Name = "ReportFieldItem";
            this.Size = new System.Drawing.Size(175, 17);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics);
        }

        private void Render(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            
            // The tile covers the whole control area, which is also the size of the cursor
            // bitmap, so the tile fills the image.
            RectangleF rect = new RectangleF(0, 0, this.Width, this.Height);
            // Taking one pixel off the width keeps the right-hand border stroke inside the
            // drawable area.
            rect.Width--;
            g.DrawBox(rect, Color.FromArgb(230, 235, 240), Color.FromArgb(205, 213, 221),8, 1);
            g.DrawString(this.Text, this.Font, Brushes.Black, rect, ContentFormat.CC);
        }


        /// <summary>
        /// Draws the tile into a bitmap of the control's current size and builds a new icon-based
        /// Cursor from it on each call.
        /// </summary>
        public Cursor GetCursor()
        {
            Bitmap img = new Bitmap(this.Width, this.Height);
            using (Graphics tg = Graphics.FromImage(img))
            {
                Render(tg);
                Cursor result = new Cursor(img.GetHicon());
                return result;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                DoAutoSize();
            }
        }

        /// <summary>
        /// Width is the measured text width plus 12 pixels of padding, truncated to an integer:
        /// text measuring 50.6 pixels gives 62. WinForms still clamps the result between
        /// MinimumSize (19) and MaximumSize (2333).
        /// </summary>
        private void DoAutoSize()
        {
            using (Graphics g = this.CreateGraphics())
            {
                SizeF sizeText = g.MeasureString(base.Text, this.Font);
                base.Width = (int)(sizeText.Width + 12);
            }
        }
    }
}
