/*
 * Models an ultrasonic transducer on a probe and turns its shape fields into drawing primitives
 * and XML. Most geometry starts from the probe's pre-piece beam path: the baseline is laid
 * perpendicular to that beam at its start, and the side outline and cylinder are built on that
 * baseline. The top view centres the element at an X found from the wedge-mounted baseline or from
 * the probe front position. Every geometry method dereferences Probe, so Probe must be assigned
 * first. XML output wraps the element node in an outer root with the same name, and LoadXML
 * searches for that name from the outer root.
 */
using ZennoRia.UTObjects;
using MiraRa;
using MiraRa.Primitives;
using SYTAREX.Services;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;

namespace ZennoRia.UTObjects.Traditional
{
    public class UTTransducer : TransducerBase
    {
        public float Diameter = 10;
        public float Width = 10;
        public float Height = 8;
        public float Length = 10;
        public float KFactor = 0.93f;
        public float DBDrop = -12;
        public UTTransducerType ShapeType = UTTransducerType.Round;
        public UTProbe Probe;

        /// <summary>
        /// Builds a line centred on the beam start, perpendicular to the beam, spanning Diameter
        /// for round elements or Length otherwise. With Diameter 10, each end sits 5 from the beam
        /// start.
        /// </summary>
        public override esgLine TransducerBaseline()
        {
            esgLine PreBeam = Probe.ConstructPrePieceBeamPath();
            // Margin is the full span, so each end is projected half of it in opposite directions.
            double Margin = ShapeType == UTTransducerType.Round ? Diameter : Length;
            double Angle = PreBeam.Angle + 90;
            return new esgLine(PreBeam.Start.Project(-Margin / 2, Angle), PreBeam.Start.Project(Margin / 2, Angle));
        }

        public override esgPoint TransducerBaseLineNormalVector()
        {
            // Unit vector along the pre-piece beam direction, starting from the origin.
            esgPoint P = esgPoint.Project(0, 0, 1, Probe.ConstructPrePieceBeamPath().Angle);
            return P;
        }

        /// <summary>
        /// Builds a rectangle from the baseline and extrudes it by Width so the transducer can also
        /// be drawn in 3D.
        /// </summary>
        public override esgPolygon SideViewOutline()
        {
            float Margin = Length;
            // override
            if (ShapeType == UTTransducerType.Round) Margin = Diameter;
            esgLine Baseline = TransducerBaseline();
            double Angle = Baseline.Angle;
            esgPolygon Outline = new esgPolygon(Baseline.Start, Baseline.End);
            // Rises Height perpendicular to the baseline from its end, then runs back the full
            // span so the fourth point sits above the baseline start.
            Outline.AddPoint(Outline.LastPoint.Project(Height, Angle + 90));
            Outline.AddPoint(Outline.LastPoint.Project(Margin, Angle + 180));
            Outline.ClosePolygon();
            Outline.LineStyle = new Pen(LineColor);
            Outline.FillStyle = new SolidBrush(FillColor);
            Outline.ExtrudeDepth = Width;
            // Offsetting by half the depth centres the extrusion on the probe's side position.
            Outline.ExtrudeZ = (Probe.SidePosition - Outline.ExtrudeDepth / 2);
            Outline.Snappable = false;
            // Square elements get a null primitive here, so only round ones carry a cylinder.
            Outline.Primative = Construct3DPrimitive();
            return Outline;
        }

        /// <summary>
        /// Builds a cylinder whose axis runs from the baseline centre up Height along the baseline
        /// normal, placed at the probe side position in Z. It uses 36 segments and a radius of half
        /// the Diameter. The result is also stored in the inherited Primative field.
        /// </summary>
        private esg3DPrimitive Construct3DPrimitive()
        {
            if (ShapeType == UTTransducerType.Round)
            {
                esgLine Baseline = TransducerBaseline();
                esgLine Z = new esgLine(Baseline.Center, Baseline.Center.Project(Height, Baseline.Angle + 90));
                Z.Start.Z = Probe.SidePosition;
                // Both axis ends share one Z so the cylinder axis lies in the side-view plane.
                Z.End.Z = Z.Start.Z;
                Primative = new esg3DCylinder(Z.Start, Z.End, (double)(Diameter / 2.0f), 36);
                return Primative;
            }
            else return null;
        }

        public override esgGraphic TopViewOutline()
        {
            // port position translate with wedge
            double X = Probe.FrontPositionWithOffset;
            if (Probe.HasWedge)
            {
                // Pin mode and offset angle are changed only for the baseline calculation below,
                // and updates are disabled for that span. The saved values are written back before
                // updates are re-enabled.
                Probe.DisableUpdates = true;
                // port position independent from pin mode, mirroring and offset
                ProbePinModes PM = Probe.PinMode;
                float OA = Probe.OffsetAngle;
                bool M = Probe.Mirrored;
                bool WM = Probe.Wedge.Mirror;
                Probe.PinMode = ProbePinModes.PinNone;
                Probe.OffsetAngle = 0;
                esgLine TB = TransducerBaseline();
                // Only the X of the baseline centre is used; the Y comes from the probe side
                // position.
                X = TB.Center.X;
                Probe.PinMode = PM;
                Probe.OffsetAngle = OA;
                Probe.Mirrored = M;
                Probe.DisableUpdates = false;
            }
            esgPoint Center = new esgPoint(X, Probe.SidePosition);
            switch (ShapeType)
            {
                case UTTransducerType.Round:
                    esgCircle R = new esgCircle(Center, Diameter / 2.0f);
                    R.LineStyle = new Pen(LineColor);
                    R.FillStyle = new SolidBrush(FillColor);
                    R.Snappable = false;
                    return R;
                case UTTransducerType.Square:
                    // Square outline spans Length along X and Width along Y around the centre.
                    // With centre (50, 0), Length 10 and Width 10, the corners are (45, -5) and
                    // (55, 5).
                    esgPoint P1 = new esgPoint(Center.X - Length / 2.0f, Center.Y - Width / 2.0f);
                    esgPoint P2 = new esgPoint(Center.X + Length / 2.0f, Center.Y + Width / 2.0f);
                    esgRectangle S = new esgRectangle(P1, P2);
                    S.LineStyle = new Pen(LineColor);
                    S.FillStyle = new SolidBrush(FillColor);
                    S.Snappable = false;
                    return S;
                default:
                    // Shape types other than Round and Square produce no outline, and callers
                    // receive null.
                    return null;
            }
        }

        public void PreviewToLayer(esgLayer Layer)
        {
            Layer.Add(SideViewOutline());
        }

        public void RenderSidePartLabel(esgLayer Layer)
        {
            esgLine TB = TransducerBaseline();
            double LabelAngle = TB.Angle;
            TextAlignmentEnum A = TextAlignmentEnum.CenterLeft;
            // On axial pieces with the probe pinned to the ID, the label is turned 180 degrees and
            // right-aligned, so it extends from the baseline centre the other way.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinID)
            {
                LabelAngle -= 180;
                A = TextAlignmentEnum.CenterRight;
            }
            Layer.Add(new esgText(Controller.Options.LabelTextColor, TB.Center.X, TB.Center.Y, PartNumber, A, LabelAngle, 0.6f));
        }

        public void RenderTopView(esgLayer Layer)
        {
            Layer.Add(TopViewOutline());
        }

        public override string XML()
        {
            XmlDocument Doc = new XmlDocument();
            XmlElement Root = Doc.CreateElement("UTTransducer");
            Root.AppendChild(BuildXMLNode(Doc));
            Doc.AppendChild(Root);
            // Output has the shape of an outer UTTransducer element wrapping the node built by
            // BuildXMLNode.
            return Doc.InnerXml;
        }

        public override void LoadXML(string XML)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(XML);
            // The search starts at the outer root written by XML(), so the inner element node is
            // what gets parsed.
            XmlElement Node = sytarexXML.FindNode(Doc.FirstChild, "UTTransducer", false);
            ParseXMLNode(Node);
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement Node = doc.CreateElement("UTTransducer");
            PopulateXMLNode(Node);
            return Node;
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            // A null node is ignored, leaving the element unchanged.
            if (node == null) return;
            base.PopulateXMLNode(node);
            node.AddAttribute("Frequency", Frequency);
            node.AddAttribute("DBDrop", DBDrop);
            node.AddAttribute("KFactor", KFactor);
            node.AddAttribute("ShapeType", (int)ShapeType);
            node.AddAttribute("Length", Length);
            node.AddAttribute("Width", Width);
            node.AddAttribute("Height", Height);
            node.AddAttribute("Diameter", Diameter);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            ParseXMLNode(node, false);
        }

        /// <summary>
        /// Base fields are parsed first; preserveChannels is passed only to the base parser.
        /// ShapeType is read as an integer and cast back to the enum.
        /// </summary>
        public override void ParseXMLNode(XmlElement node, bool preserveChannels)
        {
            if (node == null) return;
            base.ParseXMLNode(node, preserveChannels);
            ShapeType = (UTTransducerType)node.GetAttributeInt("ShapeType");
            Length = node.GetAttributeFloat("Length");
            Frequency = node.GetAttributeFloat("Frequency");
            DBDrop = node.GetAttributeFloat("DBDrop");
            KFactor = node.GetAttributeFloat("KFactor");
            Width = node.GetAttributeFloat("Width");
            Height = node.GetAttributeFloat("Height");
            Diameter = node.GetAttributeFloat("Diameter");
        }

        /// <summary>
        /// Span along the beam plane: Diameter for round elements, Length for every other shape,
        /// the same choice TransducerBaseline makes.
        /// </summary>
        public float Size
        {
            get
            {
                if (ShapeType == UTTransducerType.Round)
                    return Diameter;
                else return Length;
            }
        }

        public float WidthIN
        {
            get
            {
                // Dividing by 25.4 converts millimetres to inches, so the default Width of 10
                // gives about 0.394.
                return Width / 25.4f;
            }
        }

        public float HeightIN
        {
            get
            {
                return Height / 25.4f;
            }
        }

        public float LengthIN
        {
            get
            {
                return Length / 25.4f;
            }
        }

        public float DiameterIN
        {
            get
            {
                return Diameter / 25.4f;
            }
        }

        /// <summary>
        /// The clone has no Probe, because Copy leaves it alone, so one must be assigned before any
        /// geometry method is called on it.
        /// </summary>
        public UTTransducer Clone()
        {
            UTTransducer U = new UTTransducer();
            U.Copy(this);
            return U;
        }
        public void Copy(UTTransducer Source)
        {
            base.Copy(Source);
            Diameter = Source.Diameter;
            Width = Source.Width;
            Height = Source.Height;
            Length = Source.Length;
            KFactor = Source.KFactor;
            DBDrop = Source.DBDrop;
            ShapeType = Source.ShapeType;
            // do not copy distinguished properties
        }
    }
}
