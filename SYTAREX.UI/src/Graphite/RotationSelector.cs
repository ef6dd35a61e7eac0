/*
 * A 45-pixel dial for entering a rotation in degrees, where 0 points up and positive angles turn
 * clockwise. Dragging with the mouse or typing into the text box sets Angle, and the dial redraws
 * its knob at that angle. Releasing the mouse, or pressing Return in the text box, raises
 * AngleChanged with the chosen value and then resets the dial to 0, so the control serves as a
 * one-shot rotation input rather than holding a value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Graphite
{

    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Graphite\RotationSelector\RotationSelector.toolbox.png")]
    public partial class RotationSelector : UserControl
    {

        public delegate void AngleChangedHandler(float Angle);
        public event AngleChangedHandler AngleChanged;

        public RotationSelector()
        {
            InitializeComponent();
        }

        float _fltAngle = 0;
        public float Angle
        {
            get { return _fltAngle; }
            set
            {
                // The text box shows one decimal place, and Refresh repaints the dial at once
                // rather than waiting for a later paint.
                _fltAngle = value;
                txtAngle.Text = _fltAngle.ToString("0.0");
                Refresh();
            }
        }

        private void AngleSelector_Resize(object sender, EventArgs e)
        { Width = Height; }

        /// <summary>
        /// This is the centre of the 44-pixel dial drawn in the paint handler; both the projection
        /// and the mouse mapping measure from it.
        /// </summary>
        Point origin = new Point(22, 22);
        private PointF ProjectFromOrigin(float Angle, float Distance)
        {
            // Using 90 - Angle turns compass-style degrees into the math convention: Angle 0 maps
            // to (22, 22 - Distance), straight up, and Angle 90 maps to (22 + Distance, 22), to
            // the right.
            return new PointF(
                ((float)(Distance * Math.Cos((90 - Angle) * Math.PI / 180)) + origin.X),
                ((float)(origin.Y - Distance * Math.Sin((90 - Angle) * Math.PI / 180)))
            );
        }

        private void AngleSelector_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle rctOuter = new Rectangle(0, 0, 44, 44);
            using (Pen pen = new Pen(Color.FromArgb(175, 175, 175), 1))
            using (LinearGradientBrush HB = new LinearGradientBrush(rctOuter, Color.FromArgb(242, 244, 244), Color.FromArgb(222, 224, 224), 90, true))
            {
                // The circle is filled first, then the lower half is painted over with a
                // rectangle, giving a shape that is rounded on top and square at the bottom.
                g.FillEllipse(HB, rctOuter);
                g.DrawEllipse(pen, rctOuter);
                g.FillRectangle(HB, 0, 22, 45, 25);

                g.DrawLine(pen, 0, 22, 0, 44);
                g.DrawLine(pen, 44, 22, 44, 44);
                g.DrawLine(pen, 0, 44, 44, 44);
                g.DrawLine(pen, 0, txtAngle.Top - 2, 44, txtAngle.Top - 2);

                // This draws five tick marks, at -90, -45, 0, 45 and 90 degrees, along the rim.
                for (float F = -90; F < 91; F += 45)
                {
                    g.DrawLine(Pens.DimGray, ProjectFromOrigin(F, 19), ProjectFromOrigin(F, 22));
                }
                g.DrawLine(Pens.DimGray, ProjectFromOrigin(0, 19), ProjectFromOrigin(0, 22));

                // The knob sits at radius 17, inside the ticks, which run from 19 to 22.
                PointF P = ProjectFromOrigin(Angle, 17);
                g.DrawLine(pen, origin, P);

                RectangleF rctOrigin = new RectangleF(P.X - 3, P.Y - 3, 5, 5);
                using (LinearGradientBrush B = new LinearGradientBrush(rctOrigin, Color.FromArgb(229, 229, 229), Color.FromArgb(156, 160, 168), 90))
                using (Pen Pen = new Pen(Color.FromArgb(129, 135, 147), 3))
                {
                    g.DrawEllipse(Pen, rctOrigin);
                    g.FillEllipse(B, rctOrigin);
                }
            }
        }

        private float XYToDegrees(Point xy, Point origin)
        {
            double d = 0;
            // Points above the centre give an angle from the arctangent of dx/dy; for example,
            // (32,12) gives atan(10/10) = 45. Points below the centre are clamped to 90 or -90.
            if (xy.Y <= origin.Y)
            {
                if (xy.X > origin.X)
                {
                    d = (xy.X - origin.X) / (double)(origin.Y - xy.Y);
                    d = Math.Atan(d);
                    d = (d * 180) / Math.PI;
                }
                else
                {
                    d = (origin.X - xy.X) / (double)(origin.Y - xy.Y);
                    d = Math.Atan(-d);
                    d = (d * 180) / Math.PI;
                }
            }
            else
            {
                if (xy.X > origin.X)
                {
                    d = 90;
                }
                else
                {
                    d = -90;
                }
            }
            return (float)d;
        }

        /// <summary>
        /// The int cast truncates toward zero, so -44.9 becomes -44.
        /// </summary>
        private void AngleSelector_MouseDown(object sender, MouseEventArgs e)
        { Angle = (int)XYToDegrees(e.Location, origin); }

        private void AngleSelector_MouseMove(object sender, MouseEventArgs e)
        { if (e.Button == MouseButtons.Left) Angle = (int)XYToDegrees(e.Location, origin); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The last dragged angle is reported before it is reset to 0.
            if (AngleChanged != null) AngleChanged(_fltAngle);

            Angle = 0;
        }

        private void txtAngle_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                if (AngleChanged != null)
                {
                    float f = 0;
                    try
                    { f = float.Parse(txtAngle.Text); }
                    catch { }
                    AngleChanged(f);
                    Angle = 0;
                }
        }

        private void txtAngle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only minus, dot and digit characters may be typed; the check below keeps backspace
            // (char 8) allowed.
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "[^-.0-9]"))
                e.Handled = true;

            if (e.KeyChar == 8)
                e.Handled = false;
        }

    }
}
