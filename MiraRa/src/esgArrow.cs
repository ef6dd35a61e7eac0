/*
 * Draws a line with a filled triangular head at its End point and keeps the head size through the
 * constructors and through XML save and load. The shaft is drawn with the base class's line style.
 * The head is built from Start and End as a three-point polygon whose tip is End, and whose length
 * and base width both equal ArrowSize.
 */
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgArrow : esgLine
    {

        /// <summary>
        /// Head length and base width, in the same coordinate units as Start and End.
        /// </summary>
        private double ArrowSize = 5;

        #region Constructors

        public esgArrow()
        {
            // Only this constructor sets CanRayTrace; the other constructors do not set it here.
            CanRayTrace = true;
        }

        public esgArrow(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY, double ArrowSize = 5)
            : base(Color, Weight, StartX, StartY, EndX, EndY)
        {
            this.ArrowSize = ArrowSize;
        }

        public esgArrow(Pen Pen, double StartX, double StartY, double EndX, double EndY, double ArrowSize = 5)
            : base(Pen, StartX, StartY, EndX, EndY)
        {
            this.ArrowSize = ArrowSize;
        }

        public esgArrow(double StartX, double StartY, double EndX, double EndY, double ArrowSize = 5)
            : base(StartX, StartY, EndX, EndY)
        {
            this.ArrowSize = ArrowSize;
        }

        public esgArrow(esgPoint Start, esgPoint End, GeometryCategories Category = GeometryCategories.None, double ArrowSize = 5)
            : base(Start, End, Category)
        {
            this.ArrowSize = ArrowSize;
        }

        public esgArrow(Color Color, float Weight, esgPoint Start, esgPoint End, double ArrowSize = 5)
            : base(Color, Weight, Start, End)
        {
            this.ArrowSize = ArrowSize;
        }

        public esgArrow(Pen Pen, esgPoint Start, esgPoint End, double ArrowSize = 5)
            : base(Pen, Start, End)
        {
            this.ArrowSize = ArrowSize;
        }

        public esgArrow(esgLine line, double ArrowSize = 5)
        {
            // Runs after the implicit parameterless base constructor and takes the line's state
            // through the base Copy.
            base.Copy(line);
            this.ArrowSize = ArrowSize;
        }
        #endregion


        public override string GeometryTypeName
        {
            get
            {
                return "Arrow";
            }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return MiraRa.Properties.Resources.GeometryLine;
            }
        }


        public virtual esgArrow CloneGeometry()
        {
            object objState = new esgArrow(this.Start, this.End, GeometryCategories.None, 5) { Reflective = this.Reflective };
            return (esgArrow)objState;
        }

        public override esgGraphic Clone()
        {
            esgArrow clone = new esgArrow();
            clone.Copy(this);
            return clone;
        }

        public void Copy(esgArrow Source)
        {
            Start = Source.Start;
            End = Source.End;
            base.Copy(Source);
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // The highlight pen is drawn first so the normal line is painted over it.
            if (_Hilighted)
            {
                dc.DrawLine(this.HilightPen, Surface.TransWorldToView(this.Start), Surface.TransWorldToView(this.End));
            }
            dc.DrawLine(base.GetDrawLineStyle(Surface), Surface.TransWorldToView(this.Start), Surface.TransWorldToView(this.End));

            // Angle gives the direction from End back toward Start, so projecting ArrowSize along
            // it finds the centre of the head's base. For Start (0,0), End (10,0) and size 5, the
            // angle is 180 and the base centre is (5,0). The corners are (5,-2.5) and (5,2.5), and
            // the tip is (10,0).
            double angle = End.Angle(Start);

            esgPoint point = End.Project(ArrowSize, angle);

            esgPolygon Arrow = new esgPolygon(new esgPoint[3] { End, point.Project(ArrowSize / 2, angle + 90), point.Project(ArrowSize / 2, angle - 90) }) { FillStyle = new SolidBrush(Color), LineStyle = LineStyle };

            Arrow.Draw(Surface, dc);
        }


        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("ArrowSize", this.ArrowSize);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // A node without ArrowSize passes 0 as the fallback, not the constructor default of 5.
            this.ArrowSize = Node.GetAttributeDouble("ArrowSize", 0);
        }


    }

}
