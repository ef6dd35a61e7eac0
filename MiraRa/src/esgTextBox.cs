/*
 * Draws a rectangle that frames wrapped text. It reuses esgRectangle for the corners, fill and
 * outline, and adds the text, a text color and a text size. Draw converts both corners to view
 * space, fills, writes the text wrapped inside the rectangle, then strokes the frame, plus a
 * dashed outline when selected. Scale applies the base geometry change and also folds ScaleX into
 * the text size, and hit testing treats the whole rectangle as clickable.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// Framed rectangle with wrapped text. _TextScale sets the font size and _Scale holds the
    /// horizontal scale factors applied so far, multiplied together.
    /// </summary>
    public class esgTextBox : esgRectangle , IGeometryText, IEditableText
    {
        /// <summary>
        /// Brush color for the text; the frame uses the base LineStyle.
        /// </summary>
        protected Color _TextColor = Color.Black;
        protected float _TextScale = 1.4f;
        public string _Text = "";
        double _Scale = 1;

        public esgTextBox() : base() 
        {
            this.CanRayTrace = false;
        }
        public esgTextBox(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY)
            : base(Color, Weight, StartX, StartY, EndX, EndY) 
        {
            this.CanRayTrace = false;
        }
        public esgTextBox(double StartX, double StartY, double EndX, double EndY)
            : base(StartX, StartY, EndX, EndY) 
        {
            this.CanRayTrace = false;
        }
        public esgTextBox(esgPoint Start, esgPoint End) : base(Start, End) 
        {
            this.CanRayTrace = false;
        }
        public esgTextBox(Color Color, float Weight, esgPoint Start, esgPoint End)
            : base(Color, Weight, Start, End) 
        {
            this.CanRayTrace = false;
        }

        public override esgGraphic Clone()
        {
            esgTextBox ltb = new esgTextBox();
            ltb.Copy(this);
            return ltb;
        }

        public void Copy(esgTextBox Source)
        {
            this.Copy((esgRectangle)Source);
            this._Text = Source._Text;
            this._TextScale = Source._TextScale;
            this._TextColor = Source._TextColor;
        }

        public override string GeometryTypeName
        {
            get { return "TextBox"; }
        }
        public override Bitmap GeometryGlyph
        {
            get { return MiraRa.Properties.Resources.GeometryText; }
        }

        /// <summary>
        /// Reports no line segments, so callers working through Lines() get no edges for this box,
        /// and DXF export writes nothing for it.
        /// </summary>
        public override esgLine[] Lines() { return new esgLine[0]; }
        public override void DxfExport(StringBuilder Buffer) { }

        /// <summary>
        /// Only ScaleX feeds the text size: scaling by 2 and then by 0.5 in X brings _Scale back to
        /// 1, whatever ScaleY was.
        /// </summary>
        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            base.Scale(RefPoint, ScaleX, ScaleY);
            this._Scale *= ScaleX;
        }

        public override bool PointInInteractiveRegion(esgPoint PointView, RenderSurface Surface)
        {
            // Make it live for the entire rect.
            PointView = Surface.TransViewToWorld((PointF)PointView);
            return (PointView.X >= Left && PointView.X <= Right && PointView.Y <= Top && PointView.Y >= Bottom);
        }

        #region Save
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node); // Sets up the base geometry save
            Node.AddAttribute("Text", this._Text);
            // The Scale attribute carries _TextScale; the accumulated _Scale is not part of the
            // saved node.
            Node.AddAttribute("Scale", this._TextScale);
            Node.AddAttribute("TextColor", this._TextColor);
        }
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node); // Sets up the base geometry load
            this._Text = Node.GetAttribute("Text");
            // A missing Scale keeps the current text scale.
            this._TextScale = Node.GetAttributeFloat("Scale", this._TextScale);
            this._TextColor = Node.GetAttributeColor("TextColor");
        }
        #endregion
        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            // Declare and initialize
            PointF Start = Surface.TransWorldToView(this.Start);
            PointF End = Surface.TransWorldToView(this.End);
            PointF Point1 = new PointF();
            SizeF paintSize = new SizeF();
            // Taking the smaller X and Y of the two corners gives the top-left in view space
            // whichever way the box was dragged, and the absolute differences give its size.
            if (Start.X < End.X)
                Point1.X = Start.X;
            else
                Point1.X = End.X;
            if (Start.Y < End.Y)
                Point1.Y = Start.Y;
            else
                Point1.Y = End.Y;
            paintSize = new SizeF(Math.Abs(End.X - Start.X), Math.Abs(End.Y - Start.Y));
            var rect = new RectangleF(Point1.X, Point1.Y, paintSize.Width, paintSize.Height);
            if (FillStyle != null)
                dc.FillRectangle(this.GetDrawFillStyle(Surface), rect);
            // Font pixels = pixels per world unit × 3 × _TextScale × _Scale. With 800 pixels
            // across 200 units, a text scale of 1.4 and _Scale 1, that is 4 × 4.2 = 16.8 pixels,
            // so the text grows with zoom.
            using (Font f = new Font("Arial Unicode MS", ((float)Surface.Width / (float)Surface.Extents.Width) * (3 * this._TextScale * (float)this._Scale), GraphicsUnit.Pixel))
            {
                // Drawing into a RectangleF makes GDI+ wrap the text at the rectangle's width.
                // When highlighted, the same text is painted again over it with HilightBrush.
                dc.DrawString(this._Text, f, new SolidBrush(this._TextColor), rect);
                if (_Hilighted)
                    dc.DrawString(this._Text, f, HilightBrush, rect);
            }
            // The frame is stroked after the fill and the text so it stays on top, and the dashed
            // gray outline for a selected box is drawn last.
            dc.DrawRectangle(LineStyle, Point1.X, Point1.Y, paintSize.Width, paintSize.Height);
            if (Selected)
            {
                using (var outlinePen = new Pen(Color.Gray))
                {
                    outlinePen.DashStyle = DashStyle.Dash;
                    dc.DrawRectangle(outlinePen, Point1.X, Point1.Y, paintSize.Width, paintSize.Height);
                }
            }
        }

        public Color TextColor { get { return this._TextColor; } set { this._TextColor = value; } }
        public float TextScale { get { return this._TextScale; } set { this._TextScale = value; } }
        public string Text { get { return this._Text; } set { this._Text = value; } }

        #region Comparison - Boolean Operations and Set
        /// <summary>
        /// Only another esgTextBox can match; the base comparison then decides, and the text itself
        /// is not compared here.
        /// </summary>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // Not Equal
            if (!(Compare is esgTextBox))
                return false;
            return base.IsGeometryDuplicate(Compare);
        }
        #endregion
    }
}
