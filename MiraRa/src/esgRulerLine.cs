/*
 * Draws a measuring line: the base line plus perpendicular ticks at fixed spacings along it, with
 * major ticks twice as long as minor ones. Copy carries over the tick spacing and the side the
 * ticks sit on, and both are saved to and loaded from XML attributes. The tick positions also
 * serve as snap points. Ruler lines have ray tracing turned off and count as duplicates only of
 * other ruler lines.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgRulerLine : esgLine
    {
        public esgRulerLine()
        {
            CanRayTrace = false;
        }

        public esgRulerLine(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY)
            : base(Color, Weight, StartX, StartY, EndX, EndY)
        {
            CanRayTrace = false;
        }

        public esgRulerLine(double StartX, double StartY, double EndX, double EndY) : base(StartX, StartY, EndX, EndY)
        {
            CanRayTrace = false;
        }

        public esgRulerLine(esgPoint Start, esgPoint End) : base(Start, End, GeometryCategories.None)
        {
            CanRayTrace = false;
        }

        public esgRulerLine(Color Color, float Weight, esgPoint Start, esgPoint End)
            : base(Color, Weight, Start, End)
        {
            CanRayTrace = false;
        }

        public override esgGraphic Clone()
        {
            var retVal = new esgRulerLine();
            retVal.Copy(this);
            return retVal;
        }

        /// <summary>
        /// Base properties are copied first, then the tick spacing and style, which are fields of
        /// this class.
        /// </summary>
        public void Copy(esgRulerLine Source)
        {
            base.Copy(Source);

            _majorTick = Source._majorTick;
            _minorTick = Source._minorTick;
            _rulerTicStyle = Source._rulerTicStyle;
        }

        public float _majorTick = 10;
        public float _minorTick =1;
        private RulerTicStyles _rulerTicStyle = RulerTicStyles.Center;

        /// <summary>
        /// Ticks start at the line's start and repeat every spacing while the offset is below the
        /// length, so none falls exactly on the end: a length of 25 with major spacing 10 gives
        /// major ticks at 0, 10 and 20. A spacing of zero or less skips that pass, which keeps the
        /// loop from running without advancing. Minor ticks are drawn over the major positions too.
        /// </summary>
        public override void Draw(RenderSurface Surface, Graphics dc) {
            base.Draw(Surface, dc);
            var ln = Length;
            var angle = Angle;
            double offset = 0;
            if (_majorTick > 0) {
                while (offset < ln) {
                    DrawTic(Surface, dc, offset, angle, 2);
                     offset += _majorTick;
                }
            }

            if (_minorTick > 0) {
                offset = 0;
                while (offset < ln) {
                    DrawTic(Surface, dc, offset, angle, 1);
                    offset +=  _minorTick;
                }
            }
        }

        /// <summary>
        /// Uses the same positions as Draw, so where major and minor ticks coincide, the point
        /// appears twice in the result.
        /// </summary>
        public override esgPoint[] SnapPoints() {
            var retVal = new List<esgPoint>();
            var ln = Length;
            var angle = Angle;
            double offset = 0;
            if (_majorTick > 0) {
                while (offset < ln) {
                    retVal.Add(Start.Project(offset, angle, PointTypes.Vertex));
                    offset += _majorTick;
                }
            }

            if (_minorTick > 0) {
                offset = 0;
                while (offset < ln) {
                    retVal.Add(Start.Project(offset, angle, PointTypes.Vertex));
                    offset += _minorTick;
                }
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Center draws the tick across both sides of the line. Right keeps only the half toward
        /// angle-90, and Left only the half toward angle+90. The width is in world units before
        /// conversion to view coordinates.
        /// </summary>
        private void DrawTic(RenderSurface Surface, Graphics dc, double offset, double angle, double width) {
            var start = Start.Project(offset, angle, PointTypes.Vertex);
            esgPoint end;
            esgPoint start2;
            if (_rulerTicStyle == RulerTicStyles.Right)
                end = start;
            else end = start.Project(width, angle + 90, PointTypes.Vertex);

            if (_rulerTicStyle == RulerTicStyles.Left)
                start2 = start;
            else start2 = start.Project(width, angle - 90, PointTypes.Vertex);
            dc.DrawLine(GetDrawLineStyle(Surface), Surface.TransWorldToView(end), Surface.TransWorldToView(start2));
            
        }



        public override string GeometryTypeName
        {
            get { return "RulerLine"; }
        }

        public override Bitmap GeometryGlyph
        {
            get { return  MiraRa.Properties.Resources.tbbToolDrawSymbol; }
            
        }


        public RulerTicStyles RulerTicStyle
        {
            get { return _rulerTicStyle; }
            set { _rulerTicStyle = value; }
        }

        public float MajorTick
        {
            get
            {
                return _majorTick;
            }
            set
            {
                _majorTick = value;
            }
        }

        public float MinorTick
        {
            get
            {
                return _minorTick;
            }
            set
            {
                _minorTick = value;
            }
        }

        /// <summary>
        /// A square centred on the start point with a side twice the length, which contains the
        /// whole line at any angle.
        /// </summary>
        private RectangleF MBR()
        {
            PointF origin = (PointF)Start;
            float sideLen = (float)(Length * 2);
            return new RectangleF(origin.X - sideLen / 2, origin.Y - sideLen / 2, sideLen, sideLen);
        }


        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("MajorTick", _majorTick);
            Node.AddAttribute("MinorTick", _minorTick);
            Node.AddAttribute("TicStyle", (int)_rulerTicStyle);
        }

        /// <summary>
        /// Missing attributes fall back to 1 for both spacings and to 0 for the style value.
        /// </summary>
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            _minorTick = sytarexXML.GetFloat(Node, "MinorTick", 1);
            _majorTick = sytarexXML.GetFloat(Node, "MajorTick", 1);
            _rulerTicStyle = (RulerTicStyles)sytarexXML.GetInt(Node, "TicStyle", 0);
        }

        /// <summary>
        /// Anything other than a ruler line is never a duplicate; for ruler lines, the base
        /// comparison decides.
        /// </summary>
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            if (!(Compare is esgRulerLine)) return false;
            return base.IsGeometryDuplicate(Compare);
        }
    }
}
