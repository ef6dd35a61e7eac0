/*
 * Draws a line with an optional arrowhead at its start and a text label anchored at its end, plus
 * either a small vertical tick or a filled, outlined box behind the label. The label's side
 * follows the line's direction. When End lies left of Start the text is right-aligned and the pad
 * turns negative, and BoundingPoints, Draw and GetTextBoundingRectangle each repeat that test on
 * world coordinates. Draw and GetTextBoundingRectangle size the font from the surface's pixels per
 * world unit, while BoundingPoints measures on a scratch one-pixel bitmap. Clone, Copy and the XML
 * pair carry the label fields alongside the inherited line state.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Text;
using System.Xml;

using SYTAREX;
using SYTAREX.Services;

using MiraRa.Properties;


namespace MiraRa
{
    public class esgCallOut : esgLine,IGeometryText, IGeometryFill,IEditableText
    {
        #region Member Variables

        /// <summary>
        /// Colour of the label brush in Draw; the tick and the box outline use the line pen's
        /// colour instead.
        /// </summary>
        protected Color _TextColor = Color.Green;

        /// <summary>
        /// Multiplies every label size: the font in BoundingPoints (2 units), the font in Draw and
        /// GetTextBoundingRectangle (3 units), and Draw's 3-pixel text pad, so a scale of 2 gives a
        /// 6-pixel pad.
        /// </summary>
        protected internal float _TextScale = 1.0F;

        /// <summary>
        /// Label drawn at End; the Text property reads and writes this same field.
        /// </summary>
        public string _Text = "";

        /// <summary>
        /// When true, Draw gives the cloned pen an arrow cap at Start and a flat cap at End.
        /// </summary>
        public bool ShowArrow = true;

        /// <summary>
        /// When true, Draw marks End with a vertical tick as tall as the text, or, when a FillStyle
        /// is set, with a filled box behind the text.
        /// </summary>
        public bool ShowDivider = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Used by Clone before Copy fills in the state; callouts are excluded from ray tracing in
        /// every constructor.
        /// </summary>
        public esgCallOut()
        {
            CanRayTrace = false;
        }

        /// <summary>
        /// Coordinates go to the base line constructor; only the text is stored here.
        /// </summary>
        public esgCallOut(double StartX, double StartY, double EndX, double EndY, string Text) : base(StartX, StartY, EndX, EndY)
        {
            _Text = Text;
            CanRayTrace = false;
        }

        public esgCallOut(esgPoint Start, esgPoint End, string Text) : 
            base(Start, End,GeometryCategories.None)
        {
            _Text = Text;
            CanRayTrace = false;

        }

        public esgCallOut(Pen Pen, esgPoint Start, esgPoint End, string Text) : base(Pen, Start, End)
        {
            _Text = Text;
            CanRayTrace = false;
        }

        #endregion

        #region Functions - Public

        /// <summary>
        /// Creates a blank callout and lets Copy fill it, so both the base line state and the label
        /// fields come over.
        /// </summary>
        public override esgGraphic Clone()
        {
            esgCallOut TheNew = new esgCallOut();
            TheNew.Copy(this);
            return TheNew;

        }

        /// <summary>
        /// Base state is copied first, then the five label fields.
        /// </summary>
        internal void Copy(esgCallOut Source)
        {
            base.Copy(Source);

            _TextColor = Source._TextColor;
            _TextScale = Source._TextScale;
            _Text = Source._Text;
            ShowArrow = Source.ShowArrow;
            ShowDivider = Source.ShowDivider;
        }

        /// <summary>
        /// Estimates the label's world extent by measuring the text with a font of 2 × TextScale
        /// pixels and treating the measured pixels as world units. The box starts at End, spans
        /// Size.Height above and below End.Y, and is 1.5 times the text width; for leftward lines
        /// it is moved left by that width so it ends at End. Start plus the four corners are
        /// returned. Example: text measuring 10 by 4 at End (20, 0) on a rightward line gives
        /// corners from X 20 to 35 and Y -4 to 4.
        /// </summary>
        public override esgPoint[] BoundingPoints()
        {
            using (StringFormat SF = new StringFormat())
            {
                using (Graphics G = Graphics.FromImage(new Bitmap(1, 1)))
                {
                    using (Font Label = new Font("Arial Unicode MS", 2.0F * _TextScale, GraphicsUnit.Pixel))
                    {
                        if (End.X < Start.X)
                        {
                            SF.Alignment = StringAlignment.Far;
                        }
                        else
                        {
                            SF.Alignment = StringAlignment.Near;
                        }

                        SF.LineAlignment = StringAlignment.Center;

                        // Measured from the origin because only the size is used.
                        SizeF Size = G.MeasureString(_Text, Label, new PointF(0, 0), SF);

                        float Pad = 1.5f;

                        esgRectangle Rect = new esgRectangle(End.X, End.Y + Size.Height, End.X + Size.Width * Pad, End.Y - Size.Height);

                        if (End.X < Start.X)
                        {
                            Rect.Move(-Size.Width * Pad, 0,null);
                        }

                        esgPoint[] BoundingPoint = new esgPoint[] {Start, Rect.TopLeft, Rect.TopRight, Rect.BottomLeft, Rect.BottomRight };

                        return BoundingPoint;
                    }
                }
            }
        }

        #endregion

        #region Functions - Override

        public override string GeometryTypeName
        {
            get
            {
                return "CallOut";
            }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return Resources.GeometryCallOut;
            }
        }

        /// <summary>
        /// Renders in view space: the line, with its highlight beneath it, then, unless Length is
        /// below 1, the optional tick or box and the label. The local Start and End hide the world
        /// properties and hold view coordinates, while the direction test and the text anchor read
        /// this.Start and this.End. The font size is pixels per world unit times 3 × TextScale, so
        /// the text grows with zoom. For example, an 800-pixel surface showing 200 units gives 4 px
        /// per unit and a 12-pixel font at scale 1.
        /// </summary>
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // Arrowhead width and height are 1.2 times the surface's TransformScale.
            float HeadSize = (float)(Surface.TransformScale * 1.2);

            // The clone lets the caps be changed without altering the stored LineStyle. The clone
            // is disposed before Draw returns.
            Pen FinalPen = (Pen)LineStyle.Clone();

            if (ShowArrow)
            {
                using (AdjustableArrowCap ArrowCap = new AdjustableArrowCap(HeadSize, HeadSize, false))
                {
                    FinalPen.CustomStartCap = ArrowCap;
                }
                FinalPen.EndCap = LineCap.Flat;
            }

            esgPoint Start = (esgPoint)Surface.TransWorldToView(this.Start);
            esgPoint End = (esgPoint)Surface.TransWorldToView(this.End);

            // The highlight pen is drawn first so the normal line lies on top of it.
            if (_Hilighted)
            {
                dc.DrawLine(HilightPen, (Point)Start, (Point)End);
            }

            dc.DrawLine(FinalPen, (Point)Start, (Point)End);

            // Short lines skip the label; the cloned pen must still be disposed on this early
            // return.
            if (Length < 1)
            {
                FinalPen.Dispose();
                return;
            }

            using (StringFormat SF = new StringFormat())
            {
                // Pad is in view pixels and is not scaled by zoom; leftward lines negate it so the
                // text is offset to the left of End.
                float Pad = 3.0F * _TextScale;
                if (this.End.X < this.Start.X)
                {
                    SF.Alignment = StringAlignment.Far;
                    Pad = -Pad;
                }
                else
                {
                    SF.Alignment = StringAlignment.Near;
                }

                SF.LineAlignment = StringAlignment.Center;

                PointF TextLocation = Surface.TransWorldToView(this.End);

                using (Font Label = new Font("Arial Unicode MS", (float)(Surface.Width/Surface.Extents.Width) * (3.0F * _TextScale), GraphicsUnit.Pixel))
                {
                    SizeF TextSize = dc.MeasureString(_Text, Label, new PointF(TextLocation.X, TextLocation.Y), SF);

                    if (ShowDivider)
                    {
                        using (Pen LinePen = new Pen(FinalPen.Color, FinalPen.Width))
                        {
                            if (FillStyle == null)
                            {
                                // Without a fill this is a vertical tick through the view-space
                                // End, centred on it and as tall as the measured text.
                                dc.DrawLine(LinePen, (float)(End.X), (float)(End.Y - TextSize.Height / 2), (float)(End.X), (float)(End.Y + TextSize.Height / 2));
                            }
                            else
                            {
                                // With a fill, the text sits on a filled, outlined box from End,
                                // with the width widened by twice the pad. For leftward lines the
                                // X is shifted back by the box width.
                                Rectangle DividerRectangle = new Rectangle((int)TextLocation.X, (int)(TextLocation.Y - TextSize.Height / 2), (int)(TextSize.Width + Math.Abs(Pad) * 2), (int)TextSize.Height);

                                if (this.End.X < this.Start.X)
                                {
                                    DividerRectangle.X -= DividerRectangle.Width;
                                }
                                dc.FillRectangle(FillStyle, DividerRectangle);
                                dc.DrawRectangle(LinePen, DividerRectangle);
                            }
                        }
                    }

                    // Highlight text is drawn at the same position before the coloured text, so
                    // the coloured text lies over it.
                    if (_Hilighted)
                    {
                        dc.DrawString(_Text, Label, HilightBrush, TextLocation.X + Pad, TextLocation.Y, SF);
                    }

                    using (SolidBrush TextBrush = new SolidBrush(_TextColor))
                    {
                        dc.DrawString(_Text, Label, TextBrush, TextLocation.X + Pad, TextLocation.Y, SF);
                    }
                }
            }

            FinalPen.Dispose();
        }

        /// <summary>
        /// Returns the view-space rectangle for the label, using the same alignment and font as
        /// Draw. The measured width is doubled, the rectangle's left edge sits at End, and it is
        /// centred vertically on End; for leftward lines it is shifted left by the doubled width.
        /// Example: text measuring 40 by 12 at view point (100, 50) gives (100, 44, 80, 12), or X
        /// 20 when the line points left.
        /// </summary>
        public Rectangle GetTextBoundingRectangle(RenderSurface Surface, Graphics dc)
        {
            using (StringFormat SF = new StringFormat())
            {
                float Pad = 3.0F * _TextScale;
                if (this.End.X < this.Start.X)
                {
                    SF.Alignment = StringAlignment.Far;
                    Pad = -Pad;
                }
                else
                {
                    SF.Alignment = StringAlignment.Near;
                }

                SF.LineAlignment = StringAlignment.Center;

                PointF TextLocation = Surface.TransWorldToView(this.End);

                using (Font Label = new Font("Arial Unicode MS", (float)(Surface.Width / Surface.Extents.Width) * (3.0F * _TextScale), GraphicsUnit.Pixel))
                {
                    SizeF TextSize = dc.MeasureString(_Text, Label, new PointF(TextLocation.X, TextLocation.Y), SF);
                    TextSize.Width *= 2;
                    Rectangle TextRectangle = new Rectangle((int)TextLocation.X, (int)(TextLocation.Y - TextSize.Height / 2), (int)TextSize.Width, (int)TextSize.Height);

                    if (this.End.X < this.Start.X)
                    {
                        TextRectangle.X -= (int)TextSize.Width;
                    }

                    return TextRectangle;
                }
            }
        }


        /// <summary>
        /// The hit area follows the line from Start through its Center to End, widened by AreaPen;
        /// the label is not part of it. If Widen throws, the exception is ignored and the region is
        /// built from the path as it stands.
        /// </summary>
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            PointF Start = Surface.TransWorldToView(this.Start);
            PointF End = Surface.TransWorldToView(this.End);
            PointF Center = Surface.TransWorldToView(this.Center);

            AreaPath = new GraphicsPath();

            AreaPath.AddLine(Start.X, Start.Y, Center.X, Center.Y);
            AreaPath.AddLine(Center.X, Center.Y, End.X, End.Y);

            try
            {
                AreaPath.Widen(AreaPen);
            }
            catch
            {
            }

            AreaRegion = new Region(AreaPath);
        }

        /// <summary>
        /// Attribute names here must match those read back in XMLNodeLoad.
        /// </summary>
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Text", _Text);
            Node.AddAttribute("TextScale", _TextScale);
            Node.AddAttribute("TextColor", _TextColor);
            Node.AddAttribute("ShowArrow", ShowArrow);
            Node.AddAttribute("ShowDivider", ShowDivider);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // GetAttribute returns an empty string for a missing Text attribute.
            _Text = Node.GetAttribute("Text");
            // A missing TextScale loads as the field default of 1. Missing ShowArrow or
            // ShowDivider load as false, not the constructor defaults of true.
            _TextScale = Node.GetAttributeFloat("TextScale", 1.0F);
            _TextColor = Node.GetAttributeColor("TextColor");
            ShowArrow = Node.GetAttributeBool("ShowArrow", false);
            ShowDivider = Node.GetAttributeBool("ShowDivider", false);
        }

        public Color TextColor
        {
            get
            {
                return _TextColor;
            }

            set
            {
                _TextColor = value;
            }
        }

        public float TextScale
        {
            get
            {
                return _TextScale;
            }

            set
            {
                _TextScale = value;
            }
        }

        public override void DxfExport(StringBuilder Buffer)
        {

        }


        /// <summary>
        /// Only another callout can be a duplicate; past the type check the base comparison
        /// decides, so text, colour and flags play no part here.
        /// </summary>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if (!(Compare is esgCallOut))
            {
                return false;
            }
            return base.IsGeometryDuplicate(Compare);
        }

        #endregion


        #region IEditableText


        /// <summary>
        /// Lets text editing on the surface read and replace the label; the draw tool also sets it
        /// directly.
        /// </summary>
        public string Text { get => _Text;set =>  _Text = value; }




        #endregion

    }
}
