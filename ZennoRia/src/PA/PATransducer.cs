/*
 * Models a linear phased-array transducer whose dimensions are in millimetres, with inch versions
 * obtained by dividing by 25.4, and turns that geometry into drawing objects. TransducerBaseline
 * is the base for most of the geometry: it runs from the probe's first element point at the
 * probe's transducer angle. The side outline, element rectangles, normal vector and dimension are
 * all built from it. The top-view rectangle is built from the probe's front and side positions, or
 * from the baseline start when there is a wedge. The settings are saved to and loaded from a
 * "Transducer" XML element and can be copied to another instance.
 */
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ZennoRia.PA
{
    public class PATransducer : ZennoRia.UTObjects.TransducerBase
    {
        public float ElementPitch = .6f;
        /// <summary>
        /// Size of the elements across the array, used as the extrusion depth of the element
        /// rectangles and, with two pitches added, of the body.
        /// </summary>
        public float ElementPassiveWidth = 10;
        public int TotalElements = 64;
        /// <summary>
        /// When set, the element order runs the other way along the baseline; this changes the
        /// baseline, outline, element and top-view geometry.
        /// </summary>
        public bool TransducerReversed = false;

        float _fltElementWidth = .5f;
        public PATransducer(PAProbe Probe)
        {
            _Probe = Probe;
        }
        public PAProbe Probe { get { return (PAProbe)_Probe; } }
        public float ElementPitchIN { get { return ElementPitch / 25.4f; } }
        public float ElementPassiveWidthIN { get { return ElementPassiveWidth / 25.4f; } }
        public float TotalApertureIN { get { return TotalAperture / 25.4f; } }
        public float ElementWidthIN { get { return _fltElementWidth / 25.4f; } }
        public float ElementGapIN { get { return ElementGap / 25.4f; } }      
        public float TotalAperture { get { return ElementPitch * TotalElements; } }
        /// <summary>
        /// A width larger than the pitch is replaced by 90% of the pitch, so with pitch 0.6 a
        /// request for 0.7 stores 0.54; the check uses the pitch current at the time of the call.
        /// </summary>
        public float ElementWidth { get { return _fltElementWidth; } set { _fltElementWidth = value; if (_fltElementWidth > ElementPitch) _fltElementWidth = ElementPitch * .9f; } }

        /// <summary>
        /// Distance between elements.
        /// </summary>
        public float ElementGap
        {
            get
            {
                return ElementPitch - _fltElementWidth;
            }
            set
            {
                float w = ElementWidth + value;
                if(w>0) ElementPitch = w;
            }
        }

        /// <summary>
        /// Span from the first to the last element position, one pitch shorter than TotalAperture:
        /// 64 elements at 0.6 give 37.8 against 38.4.
        /// </summary>
        public float Length { get { return ElementPitch * (TotalElements - 1); } }

        public void AddTransducerBaseLineToLayer(esgLayer Layer)
        {
            AddTransducerBodyToLayer(Layer);
        }


        bool IsValid()
        {

            return true;
        }

        void AddTransducerBodyToLayer(esgLayer Layer)
        {
            esgPolygon poly = SideViewOutline();
            if (!IsValid())
            {
                poly.LineStyle = new Pen(Color.Red, 5);
                poly.LineStyle.DashStyle = DashStyle.Dot;
                poly.FillStyle = new HatchBrush(HatchStyle.OutlinedDiamond, Color.Red, FillColor);
            }
            else
            {
                poly.LineStyle = new Pen(LineColor);
                poly.FillStyle = new SolidBrush(FillColor);
            }

            poly.Name = "TransducerOutline";
            // The outline's point order is reversed before extrusion.
            poly.Points.Reverse();

            // Extruded across the array by the passive width plus one pitch on each side, centred
            // on the probe's side position.
            poly.ExtrudeDepth = ElementPassiveWidth + (ElementPitch * 2);
            poly.ExtrudeZ =Probe.SidePosition;
            poly.ExtrudeFrom = ExtrudeFromModes.Center;
            poly.ExtrudeTransformMode = ExtrudeTransformMode.Y;
            Layer.Add(poly);
        }

        public override esgLine TransducerBaseline()
        {
            esgLine L = new esgLine();

            float fltAngle = Probe.TotalTransducerAngle;
            // A mirrored wedge reflects the direction about the vertical, so 30 degrees becomes
            // 150.
            if (Probe.WedgeMirrored) fltAngle = 180 - fltAngle;
            esgPoint h = Probe.FirstElementPoint;
            if (_Probe.HasWedge)
            {
                esgPoint t = h.Project(Length, fltAngle);
                // With a wedge the same two end points are used and reversal only swaps which one
                // is the start.
                if (TransducerReversed)
                    L = new esgLine(t, h);
                else
                    L = new esgLine(h, t);
            }
            else
            {
                // Without a wedge reversal turns the direction by 180 degrees, so the line still
                // starts at the first element but runs the other way.
                if (TransducerReversed) fltAngle -= 180;
                esgPoint t = h.Project(Length, fltAngle);
                L = new esgLine(h, t);
            }
            L.ExtrudeZ = _Probe.SidePosition;
            return L;
        }



        public override esgPoint TransducerBaseLineNormalVector()
        {
            esgLine L = TransducerBaseline();
            // Unit vector from the origin, turned 90 degrees clockwise from the baseline
            // direction.
            esgPoint p = esgPoint.Project(0, 0, 1, L.Angle - 90);
            return p;
        }

        public override esgPolygon SideViewOutline()
        {

            esgLine L = TransducerBaseline();
            if (TransducerReversed) L = L.Invert();
            // Extended by one pitch at the start only.
            L.Extend(ElementPitch, LineExtensions.Start);
            esgPolygon poly = new esgPolygon(L.Start);
            float fltShoeDrop = 5;
            // The outline depth is 5 plus any positive inset, so an inset of 3 gives 8.
            if (Probe.TransducerInset > 0) fltShoeDrop += Probe.TransducerInset;
            // Probe.Flip scales the 90-degree offset and so picks the side of the baseline the
            // body lies on; the polygon ends on its starting point to close it.
            poly.AddPoint(L.Start.Project(fltShoeDrop, L.Angle + (90 * Probe.Flip)));
            esgPoint h = L.End.Project(fltShoeDrop, L.Angle + (90 * Probe.Flip));
            poly.AddPoint(h);
            poly.AddPoint(L.End);
            poly.AddPoint(L.Start);
            poly.Name = "TransducerOutline";
            poly.Snappable = false;
            return poly;
        }

        public void AddPartNumberToLayer(esgLayer Layer)
        {
            float t = Probe.TotalTransducerAngle;

            TextAlignmentEnum fmt = TextAlignmentEnum.MiddleLeft;
            // Mirroring or ID pinning alone mirrors the text angle and right-aligns it; both
            // together cancel out.
            if (Probe.Mirrored ^ Probe.IsIDPinned)
            {
                t = -Probe.TotalTransducerAngle;
                fmt = TextAlignmentEnum.MiddleRight;
            }

            if (Probe.IsIDPinned)
            {
                t -= 180;
                fmt = TextAlignmentEnum.BottomLeft;
                // Inside this branch the test reduces to not mirrored: unmirrored ID-pinned text
                // gets angle -angle-180 and BottomRight alignment.
                if (Probe.Mirrored ^ Probe.IsIDPinned) fmt = TextAlignmentEnum.BottomRight;
            }

            esgPoint p = Probe.FirstElementPoint;
            esgText txt = new esgText(Controller.Options.LabelTextColor, p.X, p.Y, PartNumber, fmt, t, .6f);
            Layer.Add(txt);
        }

        /// <summary>
        /// Returns a new unnamed layer with one blue rectangle per element, which the caller must
        /// add to its drawing.
        /// </summary>
        public esgLayer DrawElements(double Height = .5)
        {
            esgLine L = Probe.Transducer.TransducerBaseline();
            esgLayer Layer = new esgLayer("");
            for (int i = 1; i < Probe.Transducer.TotalElements + 1; i++)
            {
                // Element i is placed (i-1) pitches from the baseline start, so the first lies on
                // the start point.
                esgPoint p1 = L.PointAlongLine((i - 1) * Probe.Transducer.ElementPitch);
                esgLine LN = new esgLine(p1, p1);
                double h = Height;
                // Mirroring and reversal each flip the side the element height is drawn on; when
                // both are set they cancel.
                if (Probe.Mirrored) h *= -1;
                if (Probe.Transducer.TransducerReversed) h *= -1;
                LN.Extend(h);
                // The zero-length line extended by Height is turned about its start so that it
                // stands perpendicular to the baseline.
                LN.Rotate(LN.Start, 90 - Probe.Transducer.TransducerBaseline().Angle, ArcDirections.CounterClockwise);
                esgRectangle2 E = new esgRectangle2(Color.Transparent, 1, LN.Start, LN.End, Probe.Transducer.ElementWidth);

                E.ExtrudeDepth = Probe.Transducer.ElementPassiveWidth;
                E.ExtrudeZ = Probe.SidePosition;
                E.ExtrudeFrom = ExtrudeFromModes.Center;
                E.ExtrudeTransformMode = ExtrudeTransformMode.Y;
                E.FillStyle =new SolidBrush(Color.Blue);
                Layer.Add(E);
            }

            return Layer;
        }

        public void AddSideViewDimensions(esgLayer Layer)
        {
            esgLine LTB = TransducerBaseline();
            // Passes the baseline centre and a point at the same X with Y zero.
            esgDimension DIM = Common.AddStandardDimension(Layer, LTB.Center.X, LTB.Center.Y, LTB.Center.X, 0, 0);            
            Layer.Add(DIM);
        }

        public void RenderTopView(esgLayer Layer)
        {
            esgGraphic poly = TopViewOutline();
            poly.LineStyle = new Pen(LineColor);
            poly.FillStyle = new SolidBrush(FillColor);
            Layer.Add(poly);
        }

        public override esgGraphic TopViewOutline()
        {
            double x = _Probe.FrontPositionWithOffset;
            double y = _Probe.SidePosition;

            if (_Probe.HasWedge)
            {
                // With a wedge the baseline is recomputed with pinning off and a zero offset
                // angle, with updates suspended. The saved values are then restored, so the top
                // view uses the unrotated, unpinned element start.
                _Probe.DisableUpdates = true;
                ProbePinModes mode = _Probe.PinMode;
                float fltOffsetAngle = _Probe.OffsetAngle;
                _Probe.PinMode = ProbePinModes.PinNone;
                _Probe.OffsetAngle = 0;
                esgLine l = TransducerBaseline();
                _Probe.PinMode = mode;
                _Probe.OffsetAngle = fltOffsetAngle;
                _Probe.DisableUpdates = false;
                // Inverting a reversed line puts its start back on the first element point.
                if (TransducerReversed) l = l.Invert();
                x = l.Start.X;
            } 

            double x1 = x;
            esgPoint p1 = new esgPoint();
            esgPoint p2 = new esgPoint() ;



            // Decides whether the rectangle grows toward negative X from the start; a reversed
            // transducer only counts here when there is no wedge.
            if ((TransducerReversed && !_Probe.HasWedge) ^ (Probe.Mirrored))
            {
                // The box adds one pitch of margin on every side. With pitch 0.6, 64 elements,
                // passive width 10 and start at (0,0) the other branch gives corners (-0.6,-5.6)
                // and (38.4,5.6).
                p1 = new esgPoint(x1 - Length - ElementPitch, y - ElementPassiveWidth / 2 - ElementPitch);
                p2 = new esgPoint(x1 + ElementPitch, y + ElementPassiveWidth / 2 + ElementPitch);
            }
            else
            {
                p1 = new esgPoint(x1 - ElementPitch, y - ElementPassiveWidth / 2 - ElementPitch);
                p2 = new esgPoint(x1 + Length + ElementPitch, y + ElementPassiveWidth / 2 + ElementPitch);
            }

            esgRectangle R = new esgRectangle(p1, p2);
            R.Snappable = false;
            return R;

        }

        public override System.Xml.XmlElement BuildXMLNode(System.Xml.XmlDocument doc)
        {
            System.Xml.XmlElement elem = doc.CreateElement("Transducer");
            PopulateXMLNode(elem);
            return elem;
        }

        protected override void PopulateXMLNode(System.Xml.XmlElement node)
        {
            base.PopulateXMLNode(node);
            node.AddAttribute("TotalElements", TotalElements);
            node.AddAttribute("ElementPitch", ElementPitch);
            node.AddAttribute("ElementWidth", ElementWidth);
            node.AddAttribute("ElementPassiveWidth", ElementPassiveWidth);

            node.AddAttribute("TransducerReversed", TransducerReversed);

            // Element1Offset is the distance from the first element point to the wedge's back top
            // point, less half an element width.
            double dblXOffset = Probe.FirstElementPoint.Distance(Probe.Wedge.PointBackTop) - (ElementWidth / 2);
            node.AddAttribute("Element1Offset", dblXOffset);
        }

        public override void ParseXMLNode(System.Xml.XmlElement node)
        {
            ParseXMLNode(node, false);
        }
        public override void ParseXMLNode(System.Xml.XmlElement node, bool preserveChannels)
        {
            base.ParseXMLNode(node, preserveChannels);

            TotalElements = node.GetAttributeInt("TotalElements");
            // The pitch must be set before the width, because the width setter clamps against it.
            // The width default of 1 becomes 0.54 when the pitch is 0.6.
            ElementPitch = node.GetAttributeFloat("ElementPitch");
            ElementWidth = node.GetAttributeFloat("ElementWidth", 1);
            ElementPassiveWidth = node.GetAttributeFloat("ElementPassiveWidth", 10);
            TransducerReversed = node.GetAttributeBool("TransducerReversed");
        }

        /// <summary>
        /// The clone is bound to the same probe object as this transducer.
        /// </summary>
        public PATransducer Clone()
        {
            PATransducer P = new PATransducer(Probe);
            P.Copy(this);
            return P;
        }

        public void Copy(PATransducer Source)
        {
            base.Copy(Source);
            ElementPitch = Source.ElementPitch;
            ElementPassiveWidth = Source.ElementPassiveWidth;
            TotalElements = Source.TotalElements;
            TransducerReversed = Source.TransducerReversed;
            // Copied through the field, so the width is not clamped against the new pitch.
            _fltElementWidth = Source._fltElementWidth;          
        }

        public void ConstructTransducerDrawing(esgLayer Layer)
        {
            AddTransducerBodyToLayer(Layer);
        }
    }
}
