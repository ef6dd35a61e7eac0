/*
 * Static painter for flat, button-like rectangles. PaintBackground picks one of the shared
 * GradientItemColors palettes from the state flags. DrawGradientRectangle then fills two nested
 * layers of split top/bottom vertical gradients and strokes a border with clipped-off corners. The
 * ButtonBorders flags Start and End say which sides close the button. On an open side the fill and
 * border run past the rectangle and a plain divider line is drawn, so buttons placed side by side
 * can share edges. The palettes are public static instances, so changing one of their fields
 * alters every later paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    public static class PlasticGradientRenderer
    {
        /// <summary>
        /// Length in pixels cut off each corner of the border path by CreateBorderPath.
        /// </summary>
        internal static float _cutMenuItemBack = 1.2f;
        /// <summary>
        /// Static initializers run in textual order, so these colors must stay declared above the
        /// palettes built from them. If moved below, the palettes would read default Color values.
        /// </summary>
        internal static Color _c4 = Color.FromArgb(0xFA, 0xFA, 0xFA);
        internal static Color _c5 = Color.FromArgb(0xF8, 0xF8, 0xF8);
        internal static Color _c6 = Color.FromArgb(0xF3, 0xF3, 0xF3);
        internal static Color _r1 = Color.FromArgb(0xFF, 0xFF, 0xFB);
        internal static Color _r2 = Color.FromArgb(0xFF, 0xF9, 0xE3);
        internal static Color _r3 = Color.FromArgb(0xff, 0xf2, 0xc9);
        internal static Color _r4 = Color.FromArgb(0xFF, 0xF8, 0xB5);
        internal static Color _r5 = Color.FromArgb(0xFF, 0xFC, 0xE5);
        internal static Color _r6 = Color.FromArgb(0xFF, 0xEB, 0xA6);
        internal static Color _r7 = Color.FromArgb(0xFF, 0xD5, 0x67);
        internal static Color _r8 = Color.FromArgb(0xFF, 0xE4, 0x91);
        internal static Color _r9 = Color.FromArgb(0xA0, 0xBC, 0xE4);
        internal static Color _rA = Color.FromArgb(0x79, 0x99, 0xC2);
        internal static Color _rB = Color.FromArgb(0xb6, 0xbe, 0xc0);
        internal static Color _rC = Color.FromArgb(0x9b, 0xa3, 0xa7);
        internal static Color _rD = Color.FromArgb(0xE9, 0xA8, 0x61);
        internal static Color _rE = Color.FromArgb(0xF7, 0xA4, 0x27);
        internal static Color _rF = Color.FromArgb(0xF6, 0x9c, 0x18);
        internal static Color _rG = Color.FromArgb(0xfd, 0xAD, 0x11);
        internal static Color _rH = Color.FromArgb(0xfe, 0xb9, 0x6c);
        internal static Color _rI = Color.FromArgb(0xfd, 0xa4, 0x61);
        internal static Color _rJ = Color.FromArgb(0xfc, 0x8f, 0x3d);
        internal static Color _rK = Color.FromArgb(0xff, 0xd0, 0x86);
        internal static Color _rL = Color.FromArgb(0xf9, 0xc0, 0x67);
        internal static Color _rM = Color.FromArgb(0xfa, 0xc3, 0x5d);
        internal static Color _rN = Color.FromArgb(0xf8, 0xbe, 0x51);
        internal static Color _rO = Color.FromArgb(0xff, 0xd0, 0x31);
        internal static Color _rP = Color.FromArgb(0xfe, 0xd6, 0xa8);
        internal static Color _rQ = Color.FromArgb(0xfc, 0xb4, 0x64);
        internal static Color _rR = Color.FromArgb(0xfc, 0xa1, 0x36);
        internal static Color _rS = Color.FromArgb(0xfe, 0xee, 0xaa);
        internal static Color _rT = Color.FromArgb(0xf9, 0xca, 0x71);
        internal static Color _rU = Color.FromArgb(0xfa, 0xcd, 0x67);
        internal static Color _rV = Color.FromArgb(0xf8, 0xc8, 0x5b);
        internal static Color _rW = Color.FromArgb(0xff, 0xda, 0x3b);
        internal static Color _rX = Color.FromArgb(0xfe, 0xb9, 0x6c);
        internal static Color _rY = Color.FromArgb(0xfc, 0xa1, 0x36);
        internal static Color _rZ = Color.FromArgb(0xfe, 0xee, 0xaa);

        /// <summary>
        /// Each palette lists colors in GradientItemColors constructor order: two outer-layer
        /// pairs, two inner-layer pairs, then the two border colors. The selected, pressed, checked
        /// and check-press palettes share the same border pair.
        /// </summary>
        public static GradientItemColors ColorsSelected = new GradientItemColors(
  _r1,
  _r2,
  _r3,
            _r4,
  _r5,
  _r6,
          _r7,
  _r8,
  _r9,
          _rA);
        public static GradientItemColors ColorsPressed = new GradientItemColors(
            _rD,
  _rE,
  _rF,
            _rG,
  _rH,
  _rI,
          _rJ,
  _rK,
  _r9,
          _rA);

        public static GradientItemColors ColorsChecked = new GradientItemColors(
            _rL,
  _rM,
  _rN,
            _rO,
  _rP,
  _rQ,
          _rR,
  _rS,
  _r9,
          _rA);

        public static GradientItemColors ColorsCheckPress = new GradientItemColors(
            _rT,
  _rU,
  _rV,
            _rW,
  _rX,
  _rI,
          _rY,
  _rZ,
  _r9,
          _rA);

        public static GradientItemColors ColorsEnabled = new GradientItemColors(
            _r1,
  _r2,
  _r3,
            _r4,
  _r5,
  _r6,
          _r7,
  _r8,
  Color.FromArgb(0xd9, 0xcb, 0x96),
          Color.FromArgb(0xc0, 0xa7, 0x76));

        public static GradientItemColors ColorsDisabled = new GradientItemColors(
  _c4,
  _c6,
  Color.FromArgb(0xec, 0xec, 0xec),
            Color.FromArgb(0xd2, 0xd2, 0xd2),
  _c6,
  Color.FromArgb(0xe0, 0xe0, 0xe0),
          Color.FromArgb(0xc8, 0xc8, 0xc8),
  Color.FromArgb(0xd2, 0xd2, 0xd2),
          Color.FromArgb(0xd4, 0xd4, 0xd4),
          Color.FromArgb(0xd2, 0xd2, 0xd2));

        /// <summary>
        /// Luma-weighted grey using 0.3, 0.59 and 0.11 for R, G and B, truncated to int. The
        /// weights sum to 1, so the result stays within 0 to 255, and the returned color is fully
        /// opaque whatever the input alpha.
        /// </summary>
        private static Color GreyScale(Color color)
        {
            int v = (int)((color.R * 0.3) + (color.G * 0.59) + (color.B * 0.11));
            return Color.FromArgb(v, v, v);
        }

        /// <summary>
        /// Idle palette: greyscale versions of the hover palette's first two colors and its border
        /// pair, combined with fixed light greys.
        /// </summary>
        public static GradientItemColors ColorsEnabledNormal = new GradientItemColors(
            GreyScale(_r1),
            GreyScale(_r2),
            Color.FromArgb(0xe7, 0xea, 0xee),
            Color.FromArgb(0xf6, 0xf7, 0xf8),
            Color.FromArgb(0xf1, 0xf3, 0xf3),
            Color.FromArgb(0xf0, 0xf2, 0xf2),
            Color.FromArgb(0xdd, 0xe0, 0xe4),
            Color.FromArgb(0xf6, 0xf7, 0xf8),
            // border rectangle
            GreyScale(_r9),
            GreyScale(_rA));

        public static void PaintBackground(Graphics dc, Rectangle ClientRectangle, bool Enabled = true, bool MouseOver = false,
            bool MouseDown = false, bool Checked = false, ButtonBorders ButtonStyle = ButtonBorders.Full, Image Glyph = null)
        {
            // Precedence: disabled, then pressed, then hover, then checked, then idle. A checked
            // button under the mouse therefore shows the hover palette.
            GradientItemColors cs;
            if (Enabled)
            {
                if (MouseDown)
                {
                    cs = ColorsPressed;
                }
                else if (MouseOver)
                {
                    cs = ColorsSelected;
                }
                else if (Checked)
                {
                    cs = ColorsChecked;
                }
                else
                {
                    cs = ColorsEnabledNormal;
                }
            }
            else
            {
                cs = ColorsDisabled;
            }
            DrawGradientRectangle(dc, ClientRectangle, cs, ButtonStyle);
            if (Glyph != null)
            {
                // The glyph is centred using integer division: in a (0,0,40,24) rectangle a 16x16
                // glyph is drawn at (12,4).
                dc.DrawImage(Glyph, ClientRectangle.X + (ClientRectangle.Width / 2) - (Glyph.Width / 2), ClientRectangle.Y + (ClientRectangle.Height / 2) - (Glyph.Height / 2));
            }
        }
        public static void DrawGradientRectangle(Graphics g, Rectangle backRect, GradientItemColors colors, ButtonBorders ButtonStyle = ButtonBorders.Full)
        {
            DrawGradientBack(g, backRect, colors, ButtonStyle);
            DrawGradientBorder(g, backRect, colors, ButtonStyle);
        }

        public static void DrawGradientBack(Graphics g, Rectangle backRect, GradientItemColors colors, ButtonBorders ButtonStyle = ButtonBorders.Full)
        {
            // Shrink by 1 px to leave room for the border. When End is absent, the extra pixel of
            // width lets the fill reach the right edge toward a neighbour.
            backRect.Inflate(-1, -1);
            if (!((ButtonStyle & ButtonBorders.End) == ButtonBorders.End))
                backRect.Width += 1;


            int halfHeight = backRect.Height / 2;
            Rectangle upHalfRect = new Rectangle(backRect.X, backRect.Y, backRect.Width, halfHeight);
            // The lower half starts one row above the upper half's end, so the two overlap and no
            // unfilled row appears between the gradients. For example, backRect (0,0,40,24) with
            // End set becomes (1,1,38,22), giving upper (1,1,38,11) and lower (1,11,38,12).
            Rectangle downhalfrect = new Rectangle(backRect.X, backRect.Y + halfHeight - 1, backRect.Width, backRect.Height - halfHeight + 1);
            using (LinearGradientBrush litTopBrush = new LinearGradientBrush(upHalfRect, colors.InsideTop1, colors.InsideTop2, 90F))
            {

                using (LinearGradientBrush litBottomBrush = new LinearGradientBrush(downhalfrect, colors.InsideBottom1, colors.InsideBottom2, 90F))
                {

                    g.FillRectangle(litTopBrush, upHalfRect);
                    g.FillRectangle(litBottomBrush, downhalfrect);
                }
            }
            // Inner layer: its brushes take their gradient span from the outer halves above, but
            // they paint rectangles inset one more pixel. Continuing the example, these are upper
            // (2,2,36,10) and lower (2,12,36,10), with no overlap.
            using (LinearGradientBrush fillTopBrush = new LinearGradientBrush(upHalfRect, colors.FillTop1, colors.FillTop2, 90f))
            {
                using (LinearGradientBrush fillBottomBrush = new LinearGradientBrush(downhalfrect, colors.FillBottom1, colors.FillBottom2, 90f))
                {
                    backRect.Inflate(-1, -1);
                    halfHeight = backRect.Height / 2;
                    upHalfRect = new Rectangle(backRect.X, backRect.Y, backRect.Width, halfHeight);
                    downhalfrect = new Rectangle(backRect.X, backRect.Y + halfHeight, backRect.Width, backRect.Height - halfHeight);
                    g.FillRectangle(fillTopBrush, upHalfRect);
                    g.FillRectangle(fillBottomBrush, downhalfrect);
                }
            }
        }
        public static void DrawGradientBorder(Graphics g, Rectangle backRect, GradientItemColors colors, ButtonBorders ButtonStyle = ButtonBorders.Full, bool ShowButton = true)
        {
            Rectangle finalRect;
            // Without ShowButton the flags only affect the divider line further down, not the
            // border's extent.
            if (!ShowButton)
            {
                finalRect = backRect;
            }
            else if ((ButtonStyle & ButtonBorders.Start) == ButtonBorders.Start && ((ButtonStyle & ButtonBorders.End) == ButtonBorders.End))
            {
                finalRect = backRect;
            }
            else if ((ButtonStyle & ButtonBorders.Start) == ButtonBorders.Start)
            {
                // A side without its flag moves the border 2 px past backRect there, so the
                // clipped corners on that side lie outside the button.
                finalRect = new Rectangle(backRect.X, backRect.Y, backRect.Width + 2, backRect.Height);
            }
            else if ((ButtonStyle & ButtonBorders.End) == ButtonBorders.End)
            {
                finalRect = new Rectangle(backRect.X - 2, backRect.Y, backRect.Width + 2, backRect.Height);

            }
            else
            {
                finalRect = new Rectangle(backRect.X - 2, backRect.Y, backRect.Width + 2 + 2, backRect.Height);

            }
            using (new UseAntiAlias(g))
            {
                Rectangle inflatedRect = finalRect;
                // The brush area grows by 1 px in each direction so the border path lies wholly
                // inside the gradient's span.
                inflatedRect.Inflate(1, 1);
                using (LinearGradientBrush borderBrush = new LinearGradientBrush(inflatedRect, colors.Border1, colors.Border2, 90f))
                {

                    // Bell shape peaking at the middle: the border blends from Border1 at the top
                    // and bottom to Border2 halfway down.
                    borderBrush.SetSigmaBellShape(0.50f);
                    using (Pen borderPen = new Pen(borderBrush))
                    {
                        using (GraphicsPath borderPath = CreateBorderPath(finalRect, _cutMenuItemBack))
                        {
                            g.DrawPath(borderPen, borderPath);

                        }
                        // On a side without Start, a straight divider is drawn at backRect's left
                        // edge.
                        if (!((ButtonStyle & ButtonBorders.Start) == ButtonBorders.Start))
                        {
                            g.DrawLine(borderPen, backRect.X, backRect.Top, backRect.X, backRect.Bottom);
                        }
                    }

                }
            }
        }

        public static GraphicsPath CreateBorderPath(Rectangle rect, float cut)
        {
            // Shrinks by 1 so the right and bottom edges of a 1 px stroke fall on the rectangle's
            // last pixel column and row rather than one past it.
            rect.Width -= 1;
            rect.Height -= 1;
            GraphicsPath r = new GraphicsPath();
            // Eight segments run clockwise from the top edge, with each corner replaced by a
            // diagonal spanning cut pixels in x and y. The last segment ends where the first
            // began. For (0,0,40,24) and cut 1.2, the top edge runs from x 1.2 to 37.8 at y 0.
            r.AddLine((float)(rect.Left + cut), rect.Top, rect.Right - cut, rect.Top);
            r.AddLine(rect.Right - cut, rect.Top, rect.Right, (float)(rect.Top + cut));
            r.AddLine(rect.Right, (float)(rect.Top + cut), rect.Right, rect.Bottom - cut);
            r.AddLine(rect.Right, rect.Bottom - cut, (float)(rect.Right - cut), rect.Bottom);
            r.AddLine((float)(rect.Right - cut), rect.Bottom, rect.Left + cut, rect.Bottom);
            r.AddLine((float)(rect.Left + cut), rect.Bottom, rect.Left, rect.Bottom - cut);
            r.AddLine(rect.Left, rect.Bottom - cut, rect.Left, (float)(rect.Top + cut));
            r.AddLine((float)(rect.Left), rect.Top + cut, rect.Left + cut, (float)(rect.Top));

            // The caller owns the returned path and must dispose it, as DrawGradientBorder does
            // with using.
            return r;
        }


    }
    /// <summary>
    /// Ten colors for one visual state. The Inside pairs feed the top and bottom halves of the
    /// outer fill layer, the Fill pairs feed the inner layer, and Border1/Border2 feed the border
    /// gradient. The fields are public and mutable, and the palettes in PlasticGradientRenderer are
    /// shared instances.
    /// </summary>
    public class GradientItemColors
    {
        public Color InsideTop1;
        public Color InsideTop2;
        public Color InsideBottom1;
        public Color InsideBottom2;
        public Color FillTop1;
        public Color FillTop2;
        public Color FillBottom1;
        public Color FillBottom2;
        public Color Border1;
        public Color Border2;
        public GradientItemColors(
            Color insideTop1,
            Color insideTop2,
            Color insideBottom1,
            Color insideBottom2,
            Color fillTop1,
            Color fillTop2,
            Color fillBottom1,
            Color fillBottom2,
            Color border1,
            Color border2)
        {
            InsideTop1 = insideTop1;
            InsideTop2 = insideTop2;
            InsideBottom1 = insideBottom1;
            InsideBottom2 = insideBottom2;
            FillTop1 = fillTop1;
            FillTop2 = fillTop2;
            FillBottom1 = fillBottom1;
            FillBottom2 = fillBottom2;
            Border1 = border1;
            Border2 = border2;
        }
    }
}
