/*
 * Draws one line of text at an anchor point, with a nine-way alignment, a rotation in degrees, and
 * a size that either follows the zoom or stays fixed on screen. Draw builds a GDI+ StringFormat
 * from Alignment and rotates the canvas about the anchor. BoundingPoints measures the string and
 * walks from the anchor to the top-left and bottom-right corners along the text direction. Align,
 * Move, Rotate and FlipH change the anchor, Angle or Alignment in place, and Clone and Copy fill a
 * new text with the text fields on top of the base graphic's fields. XML save and load round-trip
 * the same fields as attributes.
 */
using System.Drawing;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgText : esgGraphic
    {
        public string Text;
        /// <summary>
        /// Size factor whose unit depends on ScaleMode: in Zoom mode Draw uses 3 × Scale pixels
        /// multiplied by the view's pixels per world unit; otherwise Scale is a size in points.
        /// </summary>
        public float Scale = 1;
        /// <summary>
        /// Rotation in degrees; Draw negates it for GDI+, so a positive angle turns the text
        /// counterclockwise on screen.
        /// </summary>
        public double Angle;
        /// <summary>
        /// When set, Draw turns text whose Angle is from 90 up to, but not including, 270 by a
        /// further 180 degrees, so it never reads upside down.
        /// </summary>
        public bool AutoOrient;
        /// <summary>
        /// Used by Draw; BoundingPoints measures with a fixed Arial Unicode MS font instead.
        /// </summary>
        public string FontName = "Arial Unicode MS";
       
        /// <summary>
        /// Copy gives the copied text its own anchor point holding the same values as the
        /// source's.
        /// </summary>
        public esgPoint Point;
        public TextScaleModes ScaleMode;
        public TextAlignmentEnum Alignment = TextAlignmentEnum.BL;

        public esgText()
        {
            this.CanRayTrace = false;
            this.Snappable = false;
        }
        /// <summary>
        /// Builds a new vertex at X, Y as the anchor and validates it before use.
        /// </summary>
        public esgText(Color Color, double X, double Y, string Text, TextAlignmentEnum Alignment=TextAlignmentEnum.CC, double Angle = 0, float Scale = 1)
        {
            this.Color = Color;
            this.Text = Text;
            this.Point = new esgPoint(X, Y, PointTypes.Vertex);
            this.Alignment = Alignment;
            this.Angle = Angle;
            this.Scale = Scale;
            this.Point.Validate();
            this.CanRayTrace = false;
            this.Snappable = false;
        }
        /// <summary>
        /// Takes the given point object as the anchor and leaves Color at the base graphic's value,
        /// since no color is passed.
        /// </summary>
        public esgText(esgPoint Location, string Text, TextAlignmentEnum Alignment=TextAlignmentEnum.CC, double Angle = 0, float Scale = 1)
        {
            this.Text = Text;
            this.Point = Location;
            this.Alignment = Alignment;
            this.Angle = Angle;
            this.Scale = Scale;
            this.Point.Validate();
            this.CanRayTrace = false;
            this.Snappable = false;
        }
        public esgText(esgPoint Location, string Text, Color Color, TextAlignmentEnum Alignment = TextAlignmentEnum.CC, double Angle = 0, float Scale = 1)
        {
            this.Color = Color;
            this.Text = Text;
            this.Point = Location;
            this.Alignment = Alignment;
            this.Angle = Angle;
            this.Scale = Scale;
            this.Point.Validate();
            this.CanRayTrace = false;
            this.Snappable = false;
        }
        /// <summary>
        /// Unlike the optional-parameter constructors, which default to CC, this shorthand anchors
        /// the text at its bottom-left (BL).
        /// </summary>
        public esgText(Color Color, double X, double Y, string Text) : this(Color, X, Y, Text, TextAlignmentEnum.BL, 0, 1)
        {
            this.CanRayTrace = false;
            this.Snappable = false;
        }
        public esgText(Color Color, double X, double Y, string Text, TextAlignmentEnum Alignment) : this(Color, X, Y, Text, Alignment, 0, 1)
        {
            this.CanRayTrace = false;
            this.Snappable = false;
        }

        public override esgGraphic Clone()
        {
            esgText lt = new esgText();
            // The parameterless constructor leaves Point unset; Copy supplies it from the source.
            lt.Copy(this);
            return lt;
        }

        public void Copy(esgText Source)
        {
            // base.Copy handles what esgGraphic declares; the lines below cover only the fields
            // esgText adds.
            base.Copy(Source);
            this.Point = Source.Point;
            this.Text = Source.Text;
            this.Angle = Source.Angle;
            this.Alignment = Source.Alignment;
            this.Scale = Source.Scale;
            this.AutoOrient = Source.AutoOrient;
            this.FontName = Source.FontName;
            this.ScaleMode = Source.ScaleMode;
        }

        public override string GeometryTypeName
        {
            get { return "Text"; }
        }
        public override Bitmap GeometryGlyph
        {
            get { return MiraRa.Properties.Resources.GeometryText; }
        }

        #region BoundingPoints, IsValid, Copy, Move, Rotate, Align, Draw
        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
            // Only one delta is set per mode: Top, Middle and Bottom shift vertically, and Left,
            // Center and Right shift horizontally, measured against the region around
            // BoundingPoints. For example, with Mode Left, a reference X of 10 and a box whose
            // Left is 4, the offset 6, 0 is passed to Center.Move.
            double deltaX = 0;
            double deltaY = 0;
            esgRegion r = new esgRegion(this.BoundingPoints());
            if (Mode == AlignmentModes.Top)
                deltaY = ReferencePoint.Y - r.Top;
            else if (Mode == AlignmentModes.Middle)
                deltaY = ReferencePoint.Y - r.Center.Y;
            else if (Mode == AlignmentModes.Bottom)
                deltaY = ReferencePoint.Y - r.Bottom;
            else if (Mode == AlignmentModes.Left)
                deltaX = ReferencePoint.X - r.Left;
            else if (Mode == AlignmentModes.Center)
                deltaX = ReferencePoint.X - r.Center.X;
            else if (Mode == AlignmentModes.Right)
                deltaX = ReferencePoint.X - r.Right;
            this.Center.Move(deltaX, deltaY);
        }
        public override esgPoint[] BoundingPoints()
        {
            esgPoint tl = new esgPoint();
            esgPoint br = new esgPoint();
            // A throwaway 1×1 bitmap supplies a Graphics object, so MeasureString can run outside
            // any paint call.
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics dc = Graphics.FromImage(bmp))
                {
                    // The measuring font follows Draw's size rules without the zoom factor: 3 ×
                    // Scale pixels by default, or Scale / 3 points in Screen mode. For example,
                    // Scale 4 measures at 12 pixels.
                    Font f = new Font("Arial Unicode MS", 3 * this.Scale, GraphicsUnit.Pixel);
                    if (this.ScaleMode == TextScaleModes.Screen)
                        f = new Font("Arial Unicode MS", this.Scale/3f, GraphicsUnit.Point);
                    SizeF size = dc.MeasureString(this.Text, f);
                    float w = size.Width;
                    float h = size.Height;
                    // Walks from the anchor to the top-left corner. The horizontal step goes back
                    // along the text direction (Angle + 180) by 0, w/2 or w for left, center or
                    // right. The vertical step goes along Angle + 90 by 0, h/2 or h for top,
                    // center or bottom. With w = 20 and h = 4, CC moves 10 back and 2 along Angle
                    // + 90, and BR moves 20 and 4.
                    switch (Alignment)
                    {
                        case TextAlignmentEnum.TL:
                            tl = this.Point;
                            break;
                        case TextAlignmentEnum.TC:
                            tl = this.Point.Project(w / 2, this.Angle + 180);
                            break;
                        case TextAlignmentEnum.TR:
                            tl = this.Point.Project(w, this.Angle + 180);
                            break;
                        case TextAlignmentEnum.CL:
                            tl = this.Point.Project(h / 2, this.Angle + 90);
                            break;
                        case TextAlignmentEnum.CC:
                            tl = this.Point.Project(w / 2, this.Angle + 180).Project(h / 2, this.Angle + 90);
                            break;
                        case TextAlignmentEnum.CR:
                            tl = this.Point.Project(w, this.Angle + 180).Project(h / 2, this.Angle + 90);
                            break;
                        case TextAlignmentEnum.BL:
                            tl = this.Point.Project(h, this.Angle + 90);
                            break;
                        case TextAlignmentEnum.BC:
                            tl = this.Point.Project(w / 2, this.Angle + 180).Project(h, this.Angle + 90);
                            break;
                        case TextAlignmentEnum.BR:
                            tl = this.Point.Project(w, this.Angle + 180).Project(h, this.Angle + 90);
                            break;
                    }
                    // The opposite corner lies w along the text direction and h along Angle − 90
                    // from the top-left, so the pair spans the rotated text box whatever the
                    // alignment.
                    br = tl.Project(w, this.Angle).Project(h, this.Angle - 90);
                }
            }
            return new esgPoint[2]{tl, br};
        }
        public override bool IsValid()
        {
            return true;
        }
        public override void Move(double deltaX, double deltaY, RenderSurface surface)
        {
            // A move keeps size and angle; only the anchor's coordinates shift before Invalidate
            // runs.
            this.Point.X += deltaX;
            this.Point.Y += deltaY;
            this.Invalidate();
        }
        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            // Rotates the anchor about RefPoint by keeping its distance and changing its polar
            // angle, and turns the text by the same amount. Clockwise subtracts Degrees: an anchor
            // at distance 5 and angle 30, rotated 90 clockwise, gets angle 30 − 90 passed through
            // esgMath.FixAngle, and Angle drops by 90. Angle itself is not passed through
            // FixAngle.
            if (Direction == ArcDirections.Clockwise)
            {
                Point = RefPoint.Project(RefPoint.Distance(Point), esgMath.FixAngle(RefPoint.Angle(Point) - Degrees));
                Angle = Angle - Degrees;
            }
            else
            {
                Point = RefPoint.Project(RefPoint.Distance(Point), esgMath.FixAngle(RefPoint.Angle(Point) + Degrees));
                Angle = Angle + Degrees;
            }
        }
        public override void FlipH(esgPoint Center)
        {
            // Mirrors the anchor across a vertical line through Center.X; with Center.X = 5, an
            // anchor at X = 2 moves to X = 8.
            Point.X = Center.X + (Center.X - this.Point.X);
            // Only unrotated text swaps its left and right alignments, so the text stays on the
            // mirrored side of the anchor. TC, CC and BC are symmetric and stay as they are, and
            // rotated text keeps both its alignment and its angle.
            if (Angle == 0)
            {
                switch (Alignment)
                {
                    case TextAlignmentEnum.BL:
                        Alignment = TextAlignmentEnum.BR;
                        break;
                    case TextAlignmentEnum.BR:
                        Alignment = TextAlignmentEnum.BL;
                        break;
                    case TextAlignmentEnum.CL:
                        Alignment = TextAlignmentEnum.CR;
                        break;
                    case TextAlignmentEnum.CR:
                        Alignment = TextAlignmentEnum.CL;
                        break;
                    case TextAlignmentEnum.TL:
                        Alignment = TextAlignmentEnum.TR;
                        break;
                    case TextAlignmentEnum.TR:
                        Alignment = TextAlignmentEnum.TL;
                        break;
                }
            }
            this.Invalidate();
        }       
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            using (StringFormat fmt = new StringFormat())
            {
                // The column of Alignment sets the horizontal StringAlignment (right → Far, center
                // → Center, left → Near), and its row sets the vertical one (bottom → Far, center
                // → Center, top → Near). This puts the anchor at the chosen corner or edge of the
                // drawn string.
                if (Alignment == TextAlignmentEnum.TR || Alignment == TextAlignmentEnum.CR || Alignment == TextAlignmentEnum.BR)
                    fmt.Alignment = StringAlignment.Far;
                else if (Alignment == TextAlignmentEnum.TC || Alignment == TextAlignmentEnum.CC || Alignment == TextAlignmentEnum.BC)
                    fmt.Alignment = StringAlignment.Center;
                else
                    fmt.Alignment = StringAlignment.Near;
                if (Alignment == TextAlignmentEnum.BR || Alignment == TextAlignmentEnum.BC || Alignment == TextAlignmentEnum.BL)
                    fmt.LineAlignment = StringAlignment.Far; 
                else if (Alignment == TextAlignmentEnum.CR || Alignment == TextAlignmentEnum.CC || Alignment == TextAlignmentEnum.CL)
                    fmt.LineAlignment = StringAlignment.Center;
                else
                    fmt.LineAlignment = StringAlignment.Near;
                // The caller's transform is saved here and restored at the end, because the
                // translate and rotate below change dc for everything drawn afterwards.
                System.Drawing.Drawing2D.Matrix current = dc.Transform;
                PointF pto = Surface.TransWorldToView(Point);
                // Moving the origin to the anchor lets DrawString place the text at 0, 0 and makes
                // the rotation pivot on the anchor.
                dc.TranslateTransform(pto.X, pto.Y);
                if (AutoOrient)
                {
                    // Angles from 90 to 270 get a further 180 degrees to stay readable; for
                    // example, Angle 120 gives −300, the same as +60. Exactly 270 is kept out of
                    // that branch and rotated +90, which equals −270.
                    if (Angle == 270.0)
                        dc.RotateTransform(+90.0f);
                    else if (Angle >= 90 && Angle <= 270)
                        dc.RotateTransform((float)(-Angle - 180.0));
                    else
                        dc.RotateTransform((float)-Angle);
                }
                else
                {
                    dc.RotateTransform((float)-Angle);
                }
                // Zoom mode scales the pixel size by pixels per world unit: an 800-pixel-wide
                // surface showing 200 units gives 4 × 3 × Scale, so 12 pixels at Scale 1. Other
                // modes draw Scale points regardless of zoom.
                if (this.ScaleMode == TextScaleModes.Zoom)
                    dc.DrawString(Text, new Font(FontName, ((float)Surface.Width / (float)Surface.Extents.Width) * (3 * this.Scale), GraphicsUnit.Pixel), new SolidBrush(Color), 0, 0, fmt);
                else
                    dc.DrawString(Text, new Font(FontName, this.Scale, GraphicsUnit.Point), new SolidBrush(Color), 0, 0, fmt);
                dc.ResetTransform();
                dc.Transform = current;
            }
        }
        #endregion Draw
        #region Serialize
        /// <summary>
        /// A file without FontName or ScaleMode loads them as their defaults.
        /// </summary>
        public override void XMLNodeSave(System.Xml.XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Text", this.Text);
            Node.AddAttribute("Scale", this.Scale);
            Node.AddAttribute("Angle", this.Angle);
            Node.AddAttribute("AutoOrient", this.AutoOrient);
            Node.AddAttribute("Point", this.Point.XMLString);
            // Alignment and ScaleMode are written as integer enum values, and Point as its
            // XMLString.
            Node.AddAttribute("Alignment", (int)this.Alignment);
            Node.AddAttribute("FontName", this.FontName);
            Node.AddAttribute("ScaleMode", (int)this.ScaleMode);
        }
        public override void XMLNodeLoad(System.Xml.XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            this.Text = Node.GetAttribute("Text");
            // A missing Scale loads as the field default of 1.
            this.Scale = Node.GetAttributeFloat("Scale", 1);
            // Angle is read through the float accessor, so a saved double comes back with float
            // precision.
            this.Angle = (double)Node.GetAttributeFloat("Angle", 0);
            this.AutoOrient = Node.GetAttributeBool("AutoOrient", false);
            this.Point.XMLString = Node.GetAttribute("Point");
            this.Alignment = (TextAlignmentEnum)Node.GetAttributeInt("Alignment", 0);
            this.FontName = Node.GetAttributeString("FontName", "Arial Unicode MS");
            this.ScaleMode = (TextScaleModes)Node.GetAttributeInt("ScaleMode", (int)TextScaleModes.World);
        }
        #endregion Serialize
    }       
}
