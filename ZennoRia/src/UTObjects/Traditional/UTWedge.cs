/*
 * Models a UT wedge: a block with a low back, a taller front and a sloped face the transducer sits
 * on, placed under a probe. Front-bottom is the anchor point. It is either a flat point at
 * (FrontPosition, FrontY) or, for axial pieces, a point on the OD or ID circle found by turning
 * FrontPosition into an arc angle. The other corners are projected from it using the probe base
 * angle and flip. Those corners feed the sloped face and the beam path, while the side outline is
 * built unrotated and then rotated and mirrored. Top and front views are simple rectangles
 * positioned from ExitPosition and the probe side position, and XML methods round-trip the
 * dimensional fields.
 */
using MiraRa;
using SYTAREX.Services;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ZennoRia.UTObjects.Traditional
{
    public class UTWedge : WedgeBase
    {
        public float Angle = 40.5f;
        public float BackHeight = 6;
        public float ExitPoint = 16;
        public float ExitPosition;
        public float FrontHeight = 25;
        public float FrontY;
        public float Length = 42;
        public bool Mirror;
        public UTProbe Probe;

        /// <summary>
        /// Preset dimensions for a TOFD wedge. The cap width becomes about 20.95 - 4.75 / tan(16°)
        /// ≈ 4.38. Width is not changed by either preset.
        /// </summary>
        public void DefaultTOFD()
        {
            FrontHeight = 12.75f;
            BackHeight = 8;
            Length = 20.95f;
            ExitPoint = 8.4f;
            Angle = 16;
            Velocity = 2.4f;
        }

        /// <summary>
        /// Preset dimensions for a standard angle-beam wedge. With these values the cap width is
        /// about 42 - 19 / tan(40.5°) ≈ 19.75.
        /// </summary>
        public void DefaultUT()
        {
            FrontHeight = 25;
            BackHeight = 6;
            Length = 42;
            ExitPoint = 16;
            Angle = 40.5f;
            Velocity = 2.4f;
        }

        public float FrontPosition
        {
            get
            {
                // The exit point offset is scaled by Probe.Flip and reversed for axial ID pinning.
                // With ExitPosition 50, ExitPoint 16 and Flip 1, the front is at 66 normally and
                // at 34 on an axial ID.
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial &&
                    Probe.PinMode == ProbePinModes.PinID)
                    return ExitPosition - ExitPoint * Probe.Flip;
                else return ExitPosition + ExitPoint * Probe.Flip;
            }
        }

        public float FrontHeightIN
        {
            get
            {
                return FrontHeight / 25.4f;
            }
        }

        public float BackHeightIN
        {
            get
            {
                return BackHeight / 25.4f;
            }
        }

        public float ExitPointIN
        {
            get
            {
                return ExitPoint / 25.4f;
            }
        }

        public float LengthIN
        {
            get
            {
                return Length / 25.4f;
            }
        }

        public esgPoint PointFrontBottom
        {
            get
            {
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial &&
                    Probe.PinMode == ProbePinModes.PinOD)
                {
                    esgPoint C = Document.SubjectPiece.IDODCenter;
                    float OD = Document.SubjectPiece.OD;
                    float R = OD / 2.0f;
                    // Converts the front position, as an arc length, into a degree angle measured
                    // from the top of the circle. With OD 100 the circumference is about 314.16,
                    // so a FrontPosition of 31.416 gives 36 degrees and SAngle 54.
                    float SAngle = (float)(90.0 - 360.0f * FrontPosition / (2 * Math.PI * R));
                    return C.Project(OD / 2.0f, SAngle);
                }
                else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial &&
                    Probe.PinMode == ProbePinModes.PinID)
                {
                    esgPoint C = Document.SubjectPiece.IDODCenter;
                    float ID = Document.SubjectPiece.ID;
                    float R = ID / 2.0f;
                    float SAngle = (float)(90.0 - 360.0f * FrontPosition / (2 * Math.PI * R));
                    return C.Project(R, SAngle);
                }
                else return new esgPoint(FrontPosition, FrontY);
            }
        }

        public esgPoint PointFrontTop
        {
            get
            {
                // Front face rises FrontHeight perpendicular to the base, whose direction is the
                // probe base angle times Flip.
                return PointFrontBottom.Project(FrontHeight, Probe.BaseAngle * Probe.Flip + 90);
            }
        }

        public esgPoint PointBackCapTop
        {
            get
            {
                // The 90 * Flip term runs along the base toward the back. With BaseAngle 0 and
                // Flip 1, the direction is 180, which is negative X.
                return PointFrontTop.Project(CapWidth, Probe.BaseAngle * Probe.Flip + 90 + 90 * Probe.Flip);
            }
        }

        public esgPoint PointBackBottom
        {
            get
            {
                return PointFrontBottom.Project(Length, Probe.BaseAngle * Probe.Flip + 90 + 90 * Probe.Flip);
            }
        }

        public esgPoint PointBackTop
        {
            get
            {
                return PointBackBottom.Project(BackHeight, Probe.BaseAngle * Probe.Flip + 90);
            }
        }

        public esgPoint PointExitBottom
        {
            get
            {
                // Exit point lies on the base line, ExitPoint along from the front-bottom corner
                // toward the back.
                return PointFrontBottom.Project(ExitPoint, Probe.BaseAngle * Probe.Flip + 90 + 90 * Probe.Flip);
            }
        }

        public float CapWidth
        {
            get
            {
                // Horizontal length of the flat top at the front: Length less the horizontal run
                // of the slope from FrontHeight down to BackHeight. When this is zero or negative
                // the slope cannot fit, and IsValid rejects it.
                return (float)(Length - ((FrontHeight - BackHeight) / Math.Tan(esgMath.Radians(Angle))));
            }
        }

        public override esgPolygon SideViewOutline()
        {
            esgPolygon Outline = RawWedgeOutline();
            // The raw outline is built with a horizontal base, so it is rotated here about the
            // front-bottom point to follow the probe base angle.
            if (Probe.BaseAngle != 0) Outline.Rotate(Outline.FirstPoint, Probe.BaseAngle);
            // mirror should be applied last, since it changes probe sidewall to top 
            if (Probe.WedgeMirrored) Outline.FlipH(Outline.FirstPoint);
            if (!IsValid(Outline, Mirror))
            {
                // A wedge whose slope does not fit its length is still drawn, in a red dotted
                // outline with red hatching.
                Outline.LineStyle = new Pen(Color.Red, 5);
                Outline.LineStyle.DashStyle = DashStyle.Dot;
                Outline.FillStyle = new HatchBrush(HatchStyle.OutlinedDiamond, Color.Red, FillColor);
            }
            else
            {
                Outline.LineStyle = new Pen(LineColor);
                Outline.FillStyle = new SolidBrush(FillColor);
            }
            Outline.Name = "WedgeOutline";
            Outline.ExtrudeDepth = Width;
            Outline.ExtrudeZ = Probe.SidePosition;
            // Extrusion is centred on the side position, unlike the transducer, which offsets
            // ExtrudeZ itself.
            Outline.ExtrudeFrom = ExtrudeFromModes.Center;
            Outline.ExtrudeTransformMode = ExtrudeTransformMode.ModelAndWorldAndOutline;
            Outline.Snappable = false;
            return Outline;
        }

        private esgPolygon RawWedgeOutline()
        {
            // Corner order is front-bottom, back-bottom, back-top, then the cap corner when
            // present, then front-top. The base runs toward negative X before any rotation.
            esgPoint FB = PointFrontBottom;
            esgPoint BB = FB.Project(Length, 180);
            esgPoint BT = BB.Project(BackHeight, 90);
            esgPolygon W = new esgPolygon(FB);
            W.AddPoint(BB);
            W.AddPoint(BT);

            esgPoint FT;
            // A zero angle or equal heights makes a flat rectangular block with no sloped face, so
            // the front top sits at BackHeight and no cap point is added.
            if (Angle == 0f || FrontHeight == BackHeight)
            {
                FT = FB.Project(BackHeight, 90);
            }
            else
            {
                FT = FB.Project(FrontHeight, 90);
                esgPoint FC = FT.Project(CapWidth, 180);
                W.AddPoint(FC);
            }
            W.AddPoint(FT);
            W.ClosePolygon();
            return W;
        }

        /// <summary>
        /// Both parameters are ignored, and validity depends only on the wedge's own angle and
        /// heights.
        /// </summary>
        private bool IsValid(esgPolygon Outline, bool Mirror)
        {
            if (Angle == 0f || FrontHeight == BackHeight)
                return true;
            else return CapWidth > 0;
        }

        /// <summary>
        /// Sloped face from the back top to the top of the front cap.
        /// </summary>
        public esgLine ConstructWedgeSlope()
        {
            return new esgLine(PointBackTop, PointBackCapTop);
        }

        public esgLine ConstructBeamPath()
        {
            esgPoint EP = PointExitBottom;
            // In contact mode with a pin, the beam starts at the exit point and runs just past
            // BackHeight at the combined base and wedge angle.
            if (Probe.WedgeMode == ProbeWedgeModes.Contact && Probe.PinMode != ProbePinModes.PinNone)
                return new esgLine(EP, EP.Project(BackHeight + 0.1, 90 + (Probe.BaseAngle + Angle) * Probe.Flip));
            else if (Angle == 0f || FrontHeight == BackHeight)
                return new esgLine(EP.Project(BackHeight, 90 + (Probe.BaseAngle + Angle) * Probe.Flip), EP);
            else
            {
                esgLine WS = ConstructWedgeSlope();
                // The ray is twice FrontHeight long, and its end is then replaced by the point
                // where it crosses the sloped face.
                esgLine Beam = new esgLine(EP, EP.Project(FrontHeight * 2, 90 + (Probe.BaseAngle + Angle) * Probe.Flip));
                Beam.Intersect(WS, out Beam.End, false);
                // Shortens the beam by TransducerInset, then reverses it, so the returned line
                // ends at the exit point like the flat case.
                return Beam.ClipToLength(Beam.Length - TransducerInset).Invert();
            }
        }

        public void RenderTopView(esgLayer Layer, bool ShowDimensions)
        {
            esgRectangle Outline = TopViewOutline();
            Layer.Add(Outline);

            esgLine ExitLine = ConstructTopExitLine();
            ExitLine.LineStyle = Outline.LineStyle;
            ExitLine.Snappable = false;
            Layer.Add(ExitLine);

            if (ShowDimensions)
            {
                // Dimension offsets are multiplied by this factor so they sit on the side chosen
                // by Mirror.
                int Factor = esgMath.BoolFactor(Mirror);
                // Overall
                Common.AddStandardDimension(Layer, Outline.Start, new esgPoint(Outline.End.X, Outline.Start.Y), 8 * Factor, 0.5f, "");
                // Front
                Common.AddStandardDimension(Layer, new esgPoint(Outline.Start.X, Outline.Start.Y), new esgPoint(ExitPosition, Outline.Start.Y), 3 * Factor, 0.5f, "");
                // Exit 
                Common.AddStandardDimension(Layer, new esgPoint(ExitPosition + (Length - ExitPoint) * Factor, Probe.SidePosition + Width / 2), new esgPoint(ExitPosition + (Length - ExitPoint) * Factor, Probe.SidePosition - Width / 2), 3 * Factor, 0.5f, "");
            }
        }

        public override esgRectangle TopViewOutline()
        {
            esgRectangle Outline = ConstructTopOutline();
            Outline.LineStyle = new Pen(LineColor);
            Outline.FillStyle = new SolidBrush(FillColor);
            Outline.Snappable = false;
            return Outline;
        }

        public esgLine ConstructTopExitLine()
        {
            // Line across the full wedge width at the exit position.
            return new esgLine(ExitPosition, Probe.SidePosition + Width / 2, ExitPosition, Probe.SidePosition - Width / 2);
        }

        public esgRectangle ConstructTopOutline()
        {
            int Factor = esgMath.BoolFactor(Mirror);
            // Rectangle starts ExitPoint before the exit position and extends Length in the Factor
            // direction. With Factor 1, ExitPosition 50, ExitPoint 16 and Length 42, it spans X 34
            // to 76.
            float FP = ExitPosition - ExitPoint * Factor;
            return new esgRectangle(FP, Probe.SidePosition + Width / 2, FP + Length * Factor, Probe.SidePosition - Width / 2);
        }

        public void RenderSideOutlineDimensions(esgLayer Layer, bool Mirror, esgPolygon WedgeOutline)
        {
            int Factor = esgMath.BoolFactor(Mirror);
            // Flat wedges get no side dimensions. The others index fixed positions in the outline
            // passed in, so that outline needs at least six points.
            if (Angle == 0f || FrontHeight == BackHeight)
            {
            }
            else
            {
                // Front Height 
                Common.AddStandardDimension(Layer, WedgeOutline.Points[1], WedgeOutline.Points[5], 8 * Factor, 0.5f, "");
                // Exit Point 
                Common.AddStandardDimension(Layer, WedgeOutline.Points[3], WedgeOutline.Points[4], 3 * -Factor, 0.5f, "");
                // Cap Width
                Common.AddStandardDimension(Layer, WedgeOutline.Points[2], WedgeOutline.Points[1], 3 * Factor, 0.5f, "");
                // Length 
                Common.AddStandardDimension(Layer, WedgeOutline.Points[5], WedgeOutline.Points[4], 3 * Factor, 0.5f, "");
            }
        }

        public void RenderFrontView(esgLayer Layer)
        {
            // Front view sits at a fixed X of 7, Width wide, from FrontY up to FrontY +
            // FrontHeight. Its bottom edge is then dimensioned.
            esgRectangle Outline = new esgRectangle(LineColor, 1.0f, 7, FrontHeight + FrontY, 7 + Width, FrontY);
            Outline.FillStyle = new SolidBrush(FillColor);
            Layer.Add(Outline);

            Common.AddStandardDimension(Layer, Outline.BottomRight, Outline.BottomLeft, 3, 0.5f, "");
        }

        public void RenderSidePartLabel(esgLayer Layer, bool Mirror, float ExitPointX)
        {
            esgPoint Pos = PointFrontTop;
            // The label sits at the front-top corner and is turned to match the front face. Mirror
            // only changes which corner of the text is anchored there.
            if (!Mirror)
                Layer.Add(new esgText(Controller.Options.LabelTextColor, Pos.X, Pos.Y, PartNumber, TextAlignmentEnum.BottomLeft, Probe.BaseAngle * Probe.Flip - 90, 0.6f));
            else
            {
                Layer.Add(new esgText(Controller.Options.LabelTextColor, Pos.X, Pos.Y, PartNumber, TextAlignmentEnum.TopRight, Probe.BaseAngle * Probe.Flip - 90, 0.6f));
            }
        }

        public override string XML()
        {
            XmlDocument Doc = new XmlDocument();
            XmlElement Root = Doc.CreateElement("UTWedge");
            Root.AppendChild(BuildXMLNode(Doc));
            Doc.AppendChild(Root);
            return Doc.InnerXml;
        }

        public override void LoadXML(string XML)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(XML);
            XmlElement Node = sytarexXML.FindNode(Doc.FirstChild, "UTWedge", false);
            ParseXMLNode(Node);
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement Node = doc.CreateElement("UTWedge");
            PopulateXMLNode(Node);
            return Node;
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            // BaseAngle is written from the probe, not from a wedge field.
            base.PopulateXMLNode(node);
            node.AddAttribute("Length", Length);
            node.AddAttribute("ExitPoint", ExitPoint);
            node.AddAttribute("Width", Width);
            node.AddAttribute("FrontHeight", FrontHeight);
            node.AddAttribute("BackHeight", BackHeight);
            node.AddAttribute("Angle", Angle);
            node.AddAttribute("BaseAngle", Probe.BaseAngle);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A null node is ignored; otherwise the dimensional fields are read back after the
            // base fields.
            if (node == null) return;
            base.ParseXMLNode(node);
            Length = node.GetAttributeFloat("Length");
            ExitPoint = node.GetAttributeFloat("ExitPoint");
            Width = node.GetAttributeFloat("Width");
            FrontHeight = node.GetAttributeFloat("FrontHeight");
            BackHeight = node.GetAttributeFloat("BackHeight");
            Angle = node.GetAttributeFloat("Angle");
        }

        public UTWedge Clone()
        {
            UTWedge W = new UTWedge();
            W.Copy(this);
            return W;
        }
        /// <summary>
        /// Also copies ExitPosition, FrontY and Mirror, but not Probe, so a cloned wedge needs its
        /// probe set before any geometry is evaluated.
        /// </summary>
        public void Copy(UTWedge Source)
        {
            base.Copy(Source);
            Angle = Source.Angle;
            BackHeight = Source.BackHeight;
            ExitPoint = Source.ExitPoint;
            ExitPosition = Source.ExitPosition;
            FrontHeight = Source.FrontHeight;
            FrontY = Source.FrontY;
            Length = Source.Length;
            Mirror = Source.Mirror;
            // do not copy distinguished properties
        }

        public bool IsWedgeValid()
        {
            return true;
        }
    }
}
