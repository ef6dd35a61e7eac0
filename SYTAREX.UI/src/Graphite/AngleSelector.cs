/*
 * Draws a small round dial whose knob and centre number show an angle, and lets the user set it by
 * clicking or by dragging with the left button. setDrawRegion runs on Load and fixes the circle
 * and its centre, which painting and mouse handling share. ProjectFromOrigin places the ticks and
 * the knob, and XYToDegrees turns the pointer position back into degrees, which are written
 * through Angle. Angles run counter-clockwise from east, so 90 is straight up.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;


namespace SYTAREX.UI.Graphite
{

    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Graphite\AngleSelector\AngleSelector.toolbox.png")]
    public class AngleSelector : UserControl
    {
        private Rectangle drawRegion;
        private Point origin;

        private float _fltTickFrequency = 0;
        private int _intAngle = 0;

        private System.ComponentModel.IContainer components = null;

        public AngleSelector()
        {
            InitializeComponent();
        }

        public int Angle
        {
            get { return _intAngle; }
            set 
            { 
                _intAngle = value;
                // Values above 360 wrap to 0, while 360 itself and negative values are kept as
                // given.
                if (_intAngle > 360) _intAngle = 0;
                // Refresh repaints at once, so the knob follows the pointer during a drag.
                this.Refresh();
            }
        }

        public float TickFrequency
        {
            get { return _fltTickFrequency; }
            set
            {
                _fltTickFrequency = value;
                // A value of 0 or less turns the tick marks off in Paint.
                this.Invalidate();
            }
        }

        private void AngleSelector_Resize(object sender, EventArgs e)
        {
            // Keeps the control square so the dial drawn in drawRegion stays round.
            this.Width = this.Height;
        }

        private void setDrawRegion()
        {
            drawRegion = new Rectangle(0, 0, this.Width, this.Height);
            // The 2-pixel inset leaves room for the 3-pixel outline pen. For the 51x51 control
            // this gives a region of (2,2,47,47) and an origin of 47/2+2 = 25 on each axis, so the
            // origin is (25,25).
            drawRegion.X += 2;
            drawRegion.Y += 2;
            drawRegion.Width -= 4;
            drawRegion.Height -= 4;
            int p = 2;
            origin = new Point(drawRegion.Width / 2 + p, drawRegion.Height / 2 + p);
            this.Refresh();
        }

        private void AngleSelector_Load(object sender, EventArgs e)
        {
            setDrawRegion();
        }

        private PointF ProjectFromOrigin(float Angle, float Distance)
        {
            // Y is subtracted because screen Y grows downward. Example: Angle 90 and Distance 17
            // from (25,25) give (25,8).
            return new PointF(((float)(Distance * Math.Cos(Angle * Math.PI / 180d))) + origin.X, (float)(origin.Y - Distance * Math.Sin(Angle * Math.PI / 180d)));
        }

        private void AngleSelector_Paint(object sender, PaintEventArgs e)
        {

            Graphics G = e.Graphics;
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;


            using (Pen P = new Pen(Color.FromArgb(86, 103, 141), 3f))
            {
                using (LinearGradientBrush B = new LinearGradientBrush(drawRegion, Color.FromArgb(229, 229, 229), Color.FromArgb(156, 160, 168), 125f))
                {
                    // The fill is painted after the outline and covers the inner half of the
                    // 3-pixel stroke.
                    G.DrawEllipse(P, drawRegion);
                    G.FillEllipse(B, drawRegion);
                }
            }

            // Ticks
            if (_fltTickFrequency > 0)
            {
                // Ticks run from radius 19 to 22. A frequency of 30 draws 12 ticks, at 0 through
                // 330.
                for (float Angle = 0; Angle < 360; Angle += _fltTickFrequency)
                {
                    G.DrawLine(System.Drawing.Pens.DimGray, ProjectFromOrigin(Angle, 19), ProjectFromOrigin(Angle, 22));
                }
            }

            // Selector
            PointF selector = ProjectFromOrigin(Angle, 17f);
            // An offset of 4 with a 9-pixel size roughly centres the knob on the point at radius
            // 17.
            RectangleF selectorRegion = new RectangleF(selector.X - 4, selector.Y - 4, 9, 9);
            using (LinearGradientBrush B = new LinearGradientBrush(selectorRegion, Color.FromArgb(229, 229, 229), Color.FromArgb(156, 160, 168), 90f))
            {
                using (Pen P = new Pen(Color.FromArgb(129, 135, 147), 3f))
                {
                    G.DrawEllipse(P, selectorRegion);
                    G.FillEllipse(B, selectorRegion);
                }
            }

            // Value
            using (Font F = new Font("Arial Unicode MS", 7, FontStyle.Bold))
            {
                using (StringFormat SF = new StringFormat())
                {
                    SF.LineAlignment = StringAlignment.Center;
                    SF.Alignment = StringAlignment.Center;

                    // Shadow
                    G.DrawString(_intAngle.ToString(), F, Brushes.Gainsboro, origin.X + 0.8f, origin.Y + 0.8f, SF);
                    // The two offset light copies form a halo, and the black text drawn last sits
                    // on top of it.
                    G.DrawString(_intAngle.ToString(), F, Brushes.Gainsboro, origin.X - 0.8f, origin.Y - 0.8f, SF);

                    // Text
                    G.DrawString(_intAngle.ToString(), F, Brushes.Black, origin.X, origin.Y, SF);
                }
            }

        }

        private float XYToDegrees(Point xy, Point origin)
        {
            // Each branch takes the arctangent of the horizontal over the vertical distance and
            // turns it into a counter-clockwise angle from east: 90 minus it above the centre, 270
            // minus it below. Example: (40,10) with origin (25,25) gives 15/15 = 1, an arctangent
            // of 45 degrees, and 90 - 45 = 45. Points other than the centre give 0 to 360.
            double num = 0d;
            if (xy.Y < origin.Y)
            {
                // Quadrant I and II
                if (xy.X > origin.X)
                {
                    // Quadrant I
                    num = (double)(xy.X - origin.X) / (double)(origin.Y - xy.Y);
                    num = Math.Atan(num);
                    num = 90d - ((num * 180d) / Math.PI);
                }
                else
                {
                    // Quadrant II;
                    num = (double)(origin.X - xy.X) / (double)(origin.Y - xy.Y);
                    num = Math.Atan(-num);
                    num = 90d - ((num * 180d) / Math.PI);
                }
            }
            else
            {
                // Quadrant III and IV
                if (xy.X > origin.X)
                {
                    // Quadrant IV
                    num = (double)(xy.X - origin.X) / (double)(xy.Y - origin.Y);
                    // For a point level with the centre, the vertical distance is 0, so the ratio
                    // is infinite and the arctangent is ±90 degrees. The result is 360 on the
                    // right and 180 on the left.
                    num = Math.Atan(-num);
                    num = 270d - ((num * 180d) / Math.PI);
                }
                else
                {
                    // Quadrant III
                    num = (double)(origin.X - xy.X) / (double)(xy.Y - origin.Y);
                    num = Math.Atan(num);
                    num = 270d - ((num * 180d) / Math.PI);
                }
            }
            return (float)num;
        }

        private void AngleSelector_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button sets the angle on press. The cast truncates, so 45.9 becomes 45.
            Angle = (int)XYToDegrees(e.Location, origin);
        }

        private void AngleSelector_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a drag with the left button held keeps updating the angle.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Angle = (int)XYToDegrees(e.Location, origin);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Equal minimum and maximum sizes pin the control at 51x51, and double buffering keeps the
        /// repaints during a drag from flickering.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AngleSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(51, 51);
            this.MinimumSize = new System.Drawing.Size(51, 51);
            this.Name = "AngleSelector";
            this.Size = new System.Drawing.Size(51, 51);
            this.Load += new System.EventHandler(this.AngleSelector_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AngleSelector_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AngleSelector_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AngleSelector_MouseDown);
            this.Resize += new System.EventHandler(this.AngleSelector_Resize);
            this.ResumeLayout(false);

        }

    }
}
