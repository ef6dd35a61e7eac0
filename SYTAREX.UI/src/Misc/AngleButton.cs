/*
 * AngleButtonBase is a square, double-buffered round control that paints a shaded dial;
 * AngleButton and AngleHeightButton build on it and turn mouse positions into a value. On mouse
 * down, or on a move with a button held, SetValueToPosition derives the value from the offset to
 * the centre, snaps it when Shift is held, and stores and repaints only when the value changes;
 * the mouse handlers then raise Scroll. Property setters store and repaint without raising Scroll.
 * AngleTypeConverter turns Angle values into text or designer instance descriptors and back, and
 * SquaredControlDesigner limits sizing in the designer to match the square shape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;


namespace SYTAREX.UI.Misc
{
    /// <summary>
    /// This button experimented in the book, that allows you to get a circle 
    /// and describe the angle with the mouse
    /// </summary>
    [DefaultProperty("Theta")]
    public class AngleButton : AngleButtonBase
    {
        /// <summary>
        /// Starts at Angle.Empty; OnPaint draws the black pointer from this field on every repaint.
        /// </summary>
        private Angle _theta = Angle.Empty;

        /// <summary>
        /// gets or sets the angle of the control
        /// </summary>
        [Description("gets or sets the angle of the control")]
        [Category("Geometry")]
        [DefaultValue(typeof(Angle), "0°")]
        public Angle Theta
        {
            get { return _theta; }
            set
            {
                // Equal values skip the repaint; no Scroll is raised here, only the mouse handlers
                // raise it.
                if (value != _theta)
                {
                    _theta = value;
                    Refresh();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (SetValueToPosition (new Point (e.X, e.Y)))
            {
                RaiseScroll();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Plain hovering does nothing; dragging with any button held keeps tracking the
            // pointer.
            if (e.Button != MouseButtons.None)
            {
                if (SetValueToPosition (new Point (e.X, e.Y)))
                {
                    RaiseScroll();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //draw the vector of the angle
            float radius = Width / 2f;
            // Fixed silver reference line from just right of the centre to the right edge, so the
            // black pointer can be compared with the zero direction.
            e.Graphics.DrawLine(Pens.Silver, new PointF(radius + 1.5f, radius), new PointF(Width - 3, radius));
            //make room for the blue border 3 pixel-wide
            e.Graphics.DrawLine(Pens.Black, new PointF(radius, radius), _theta.MapToEllipse(RectangleF.Inflate(ClientRectangle, -3, -3)));
        }

        /// <summary>
        /// computes the angle according to the specified position
        /// </summary>
        /// <param name="pos">the new position</param>
        /// <returns>true if the new value is different from the old one. False otherwise</returns>
        public bool SetValueToPosition(Point pos)
        {
            // Screen Y grows downward, so the angle from Atan2 grows clockwise on screen. Width
            // and Height are crossed here, which gives the same centre because SetBoundsCore keeps
            // the control square.
            double theta = Math.Atan2((double)(pos.Y - Width / 2d), (double)(pos.X - Height / 2d));
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                // With Shift held, the raw radians are passed through Angle.GetNearestEigth before
                // comparison.
                theta = Angle.GetNearestEigth(theta);
            }
            // The comparison uses the converted Angle, so a move that yields the same Angle
            // returns false and the caller raises no Scroll.
            if ((Angle)theta != _theta)
            {
                _theta = (Angle)theta;
                Refresh();
                return true;
            }
            else return false;
        }
    }
    
    /// <summary>
    /// this control is a button that handles 3d rotations
    /// </summary>
    [Designer(typeof (SquaredControlDesigner))]
    [DefaultEvent("Scroll")]
    public abstract class AngleButtonBase : Control
    {
        /// <summary>
        /// raised when the selcted value is changed
        /// </summary>
        [Description("raised when the selcted value is changed")]
        public event EventHandler Scroll;

        /// <summary>
        /// The gradient runs across a one-unit span and is rescaled to the control height in
        /// OnPaint through its Transform.
        /// </summary>
        private LinearGradientBrush _brsgradient = new LinearGradientBrush (new Point(0, 0), new Point(1, 0), Color.White, Color.FromArgb(230, 229, 224));
        /// <summary>
        /// Pen for the thin outer edge drawn one pixel inside the bounds.
        /// </summary>
        private Pen _pndge = new Pen(Color.FromArgb(60, 78, 121), 1.5f);
        private SolidBrush _sld = new SolidBrush(Color.FromArgb(243, 242, 239));

        public AngleButtonBase()
        {
            // The control paints itself in OnPaint, repaints whenever it is resized, and is
            // double-buffered so dragging does not flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(_sld, Rectangle.Inflate (ClientRectangle, -3, -3));
            // The matrix maps (x, y) to (y, x·Height), so the unit gradient from (0,0) to (1,0)
            // becomes a vertical gradient from the top edge down to Height. Math.Max keeps the
            // scale at least 1, so a zero height does not give a degenerate matrix.
            _brsgradient.Transform = new Matrix (0, Math.Max (1,Height), 1, 0, 0, 0);
            using (Pen p = new Pen (_brsgradient, 3))
            {
                // A 3-pixel gradient ring on the same ellipse as the fill, inset 3 pixels so the
                // pen stays inside the edge drawn next.
                e.Graphics.DrawEllipse (p, Rectangle.Inflate (ClientRectangle, -3, -3));
            }
            e.Graphics.DrawEllipse(_pndge, Rectangle.Inflate(ClientRectangle, -1, -1));
            // 3×3 dot marking the centre that the derived classes measure from.
            e.Graphics.FillRectangle(Brushes.Black, Width / 2f - 1.5f, Height / 2f - 1.5f, 3, 3);
        }

        protected void RaiseScroll()
        {
            if (Scroll != null)
            {
                Scroll(this, EventArgs.Empty);
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Height always follows width, whatever height is asked for, which keeps the dial
            // round and the centre at (Width/2, Width/2).
            height = width;
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
    /// <summary>
    /// same as the angle button, but it draws the height of the roll
    /// </summary>
    [DefaultProperty("Roll")]
    public class AngleHeightButton : AngleButtonBase
    {
        /// <summary>
        /// Holds both a direction and an amount; OnPaint places the cross marker from it.
        /// </summary>
        private Roll _roll = Roll.Empty;

        /// <summary>
        /// gets or sets the three-dimensional rotation
        /// </summary>
        [Description("gets or sets the three-dimensional rotation")]
        [Category("Geometry")]
        [DefaultValue(typeof(Roll), "0°,0°")]
        public Roll Roll
        {
            get { return _roll; }
            set
            {
                if (value != _roll)
                {
                    _roll = value;
                    Refresh();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (SetValueToPosition(new Point (e.X, e.Y)))
            {
                RaiseScroll();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // As in AngleButton, the value only follows the mouse while a button is held.
            if (e.Button != MouseButtons.None)
            {
                if (SetValueToPosition(new Point(e.X, e.Y)))
                {
                    RaiseScroll();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //draw a cross that represents the angle of the vector
            Point pos = _roll.MapToCircle(Width / 2d - 2d);
            pos.Offset(2, 2);
            // Four 2-pixel arms drawn around the point leave the centre pixel empty, so the exact
            // position stays visible.
            e.Graphics.DrawLine(Pens.Black, pos.X - 3, pos.Y, pos.X - 1, pos.Y);
            e.Graphics.DrawLine(Pens.Black, pos.X + 1, pos.Y, pos.X + 3, pos.Y);
            e.Graphics.DrawLine(Pens.Black, pos.X, pos.Y - 3, pos.X, pos.Y - 1);
            e.Graphics.DrawLine(Pens.Black, pos.X, pos.Y + 1, pos.X, pos.Y + 3);
        }

        /// <summary>
        /// Gets the value according to the specified position
        /// </summary>
        /// <param name="pos">the position</param>
        /// <returns>true if the new value is different from the old one. fals eotherwise</returns>
        public bool SetValueToPosition(Point pos)
        {
            // The direction is the Atan2 of the offset from the centre, using integer halves of
            // Width and Height. The amount is π times the square root of the Roll.Square terms,
            // divided by Width-4 and capped at π/2. When that root reaches (Width-4)/2 the amount
            // is π/2, and farther points stay at π/2. Math.Max(1, …) avoids dividing by zero or a
            // negative value on tiny controls.
            Roll roll = new Roll(
              (Angle)Math.Atan2(pos.Y - Height / 2, pos.X - Width / 2),
              (Angle)Math.Min(Math.PI / 2, Math.PI * Math.Sqrt (Roll.Square (pos.X - Width / 2) + Roll.Square (pos.Y - Height / 2)) / Math.Max (1, Width - 4)));
            // With Shift held, direction and amount are each snapped separately through
            // Angle.GetNearestEigth.
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                roll.RollDirection = (Angle)Angle.GetNearestEigth ((double)roll.RollDirection);
                roll.RollAmount = (Angle)Angle.GetNearestEigth((double)roll.RollAmount);
            }
            if (roll != _roll)
            {
                _roll = roll;
                Refresh();
                return true;
            }
            else return false;
        }
    }

    /// <summary>
    /// Creates the text representation of the Angle class
    /// </summary>
    /// <remarks>
    /// represents angles in degrees or radiants
    /// </remarks>
    public class AngleTypeConverter : TypeConverter
    {
        /// <summary>
        /// check if we can convert
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings can be parsed; any other source type is left to the base converter.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Check if we can convert to another type
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Instance descriptors are added here so the designer can write an Angle as a
            // constructor call in generated code.
            return destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) || base.CanConvertTo(context, destinationType); ;
        }

        /// <summary>
        /// converts from a string
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string stringValue = (string)value;
                stringValue = stringValue.Trim();
                // An empty or blank string yields null, not an Angle.
                if (stringValue == "")
                {
                    return null;
                }
                else
                {
                    if (culture == null)
                    {
                        culture = System.Globalization.CultureInfo.CurrentCulture;
                    }
                    // A "rad" suffix is parsed as a floating-point number in the given culture, so
                    // "1.5 rad" gives 1.5 radians. The check is case-sensitive.
                    if (stringValue.EndsWith("rad"))
                    {
                        stringValue = stringValue.Remove(stringValue.Length - 3, 3).Trim();
                        if (stringValue == "")
                        {
                            return null;
                        }
                        else
                        {
                            return Angle.FromRadiants(double.Parse(stringValue, System.Globalization.NumberStyles.Float, culture));
                        }
                    }
                    else if (!stringValue.EndsWith("°"))
                    {
                        return null;
                    }
                    else
                    {
                        stringValue = stringValue.Remove(stringValue.Length - 1, 1).Trim();
                        if (stringValue == "")
                        {
                            return null;
                        }
                        else
                        {
                            // Degrees go through int.Parse, so "45°" works but "45.5°" throws a
                            // FormatException.
                            return Angle.FromDegree(int.Parse(stringValue, System.Globalization.NumberStyles.Integer, culture));
                        }
                    }
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// converts an angle to a string
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is Angle)
            {
                Angle angle = (Angle)value;
                if (destinationType == null)
                {
                    throw new ArgumentNullException("destinationType");
                }
                if (destinationType == typeof(string))
                {
                    // Produces the degree text with a "°" suffix, which ConvertFrom reads back.
                    return angle.ToDegree().ToString() + "°";
                }
                else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    // Looks up Angle's constructor that takes a double and passes the value in
                    // radians. If there is no such constructor, control falls through to the base
                    // converter.
                    System.Reflection.ConstructorInfo ci = typeof(Angle).GetConstructor(new Type[] { typeof(double) });
                    if (ci != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { angle.ToRadiants() });
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Designer for controls that are always squared
    /// </summary>
    public class SquaredControlDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                // Removes the top, bottom and left sizing flags, so that in the designer the width
                // is changed from the right, matching SetBoundsCore, which derives height from
                // width.
                return base.SelectionRules & ~(SelectionRules.BottomSizeable | SelectionRules.LeftSizeable | SelectionRules.TopSizeable);
            }
        }
    }
}
