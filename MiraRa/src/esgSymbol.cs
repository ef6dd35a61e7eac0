/*
 * Draws one character from a named font as a line-based graphic. The segment's start is the center
 * of the glyph, its length sets the glyph size and its angle sets the rotation. Every constructor
 * turns off ray tracing, and Lines reports no segments. The hit area and the selection box are a
 * square around the start point, twice the segment length wide. Clone and Copy carry the character
 * and font name over the base line data, and the XML methods store them along with the color.
 */
using System.Drawing;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgSymbol : esgLine
    {
        public string FontName = "Wingdings";

        public char Symbol = 'Õ';

        public esgSymbol() : base()
        {
            CanRayTrace = false;
        }

        public esgSymbol(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY)
            : base(Color, Weight, StartX, StartY, EndX, EndY)
        {
            CanRayTrace = false;
        }

        public esgSymbol(double StartX, double StartY, double EndX, double EndY)
            : base(StartX, StartY, EndX, EndY)
        {
            CanRayTrace = false;
        }
        public esgSymbol(esgPoint Start, esgPoint End) 
            : base(Start, End, GeometryCategories.None)
        {
            CanRayTrace = false;
        }
        public esgSymbol(Color Color, float Weight, esgPoint Start, esgPoint End) 
            : base(Color, Weight, Start, End)
        {
            CanRayTrace = false;
        }

        public override esgGraphic Clone()
        {
            var o = new esgSymbol();
            o.Copy(this);
            return o;
        }

        public void Copy(esgSymbol Source)
        {
            base.Copy(Source);
            Symbol = Source.Symbol;
            FontName = Source.FontName;
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // A zero-length segment gives the glyph no size, so nothing is drawn, not even the
            // selection box.
            if (Length == 0)
                return;

            using (var format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                var ptView = Surface.TransWorldToView(Start);

                // The current transform is saved so that the translate and rotate below affect
                // only this glyph and can be undone afterwards.
                var dcback = dc.Transform;
                dc.TranslateTransform(ptView.X, ptView.Y);
                // The origin moves to the start point and the axes turn by the negated angle. Text
                // drawn at (0,0) with centered alignment therefore sits centered on the start
                // point, turned along the segment.
                dc.RotateTransform((float)(-Angle));

                // Worked size: a length of 10 gives 7. With a surface-to-extent ratio of 4, the
                // font is 4 × 3 × 7 = 84 pixels.
                var size = (float)(Length * 0.7f);

                // A pen is created when there is none, so that its color can be read for the glyph
                // brush.
                if (_Pen == null)
                    _Pen = new Pen(Color.Black);

                using (var font = new Font(FontName, ((float)Surface.Width / (float)Surface.Extents.Width) * (3f * size), GraphicsUnit.Pixel))
                {
                    dc.DrawString(Symbol.ToString(), font, new SolidBrush(_Pen.Color), 0f, 0f, format);

                    // When highlighted, the glyph is drawn a second time over itself with the
                    // highlight brush.
                    if (_Hilighted)
                        dc.DrawString(Symbol.ToString(), font, HilightBrush, 0f, 0f, format);
                }

                dc.ResetTransform();
                dc.Transform = dcback;
            }
            if (Selected)
            {
                using (var selectpen = new Pen(Color.Gray))
                {
                    selectpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                    var r = Surface.TransWorldToView(MBR());
                    dc.DrawRectangle(selectpen, r.X, r.Y, (float) r.Width, (float) r.Height);
                }
            }
        }

        #region "Properties"

        public override string GeometryTypeName
        {
            get
            {
                return "Symbol";
            }
        }

        public override Bitmap GeometryGlyph 
        {
            get
            {
                return Properties.Resources.tbbToolDrawSymbol;
                
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Returns an empty array, so the symbol offers no segments to code that works with the
        /// lines of a graphic.
        /// </summary>
        public override esgLine[] Lines()
        {
            return new esgLine[0];
        }

        /// <summary>
        /// A square in world coordinates, centered on Start, with a side twice the length. For
        /// example, Start (5,5) and length 10 give a 20 by 20 square starting at (-5,-5).
        /// </summary>
        private RectangleF MBR()
        {
            var pt = (PointF)Start;
            var s = (float)(Length * 2);

            return new RectangleF(pt.X - s / 2f, pt.Y - s / 2f, s, s);
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = new System.Drawing.Drawing2D.GraphicsPath();
            // The world square is moved into view space before it becomes the hit path.
            AreaPath.AddRectangle(Surface.TransWorldToView(MBR()));
            AreaRegion = new System.Drawing.Region(AreaPath);
        }

        #endregion

        #region "IXMLNodeObject"

        // External load and save for xml

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);

            Node.AddAttribute("Symbol", Symbol.ToString());
            Node.AddAttribute("FontName", FontName);
            Node.AddAttribute("Color", Color);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            // A fresh black pen is set as the line style before the base data is read.
            LineStyle = new Pen(Color.Black);

            base.XMLNodeLoad(Node);
            
            // Only the first character of the stored string is kept. "A" is the fallback string
            // passed to the read.
            Symbol = Node.GetAttributeString("Symbol","A")[0];
            FontName = Node.GetAttribute("FontName");
            Color = Node.GetAttributeColor("Color");
        }

        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // Only another symbol can count as a duplicate. Any other graphic type returns false
            // before the base comparison runs.
            if (!(Compare is esgSymbol))
                return false;

            return base.IsGeometryDuplicate(Compare);
        }

        #endregion
    }
}
