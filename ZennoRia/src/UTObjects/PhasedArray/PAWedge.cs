using System;
using System.Data;
using System.Drawing;
using System.Xml;
using MiraRa;
using MiraRa.Utilities;
using SYTAREX.Services;
using ZennoRia.UTObjects;

namespace ZennoRia.PA
{
    /// <summary>
    /// Phased-array wedge in the catalog's terms: Length along the bottom, Height at the front,
    /// the first element Xt ahead of the back at height Z, the array face sloping up toward the
    /// front at Angle. The front bottom is the probe's front position; the back lies behind it
    /// (toward -X unless the probe is mirrored).
    /// </summary>
    public class PAWedge : WedgeBase
    {
        public enum WedgeLabelEnum
        {
            Measurents = 0,
        }

        public float Angle = 36;
        public float Height = 30;
        public float Length = 50;
        public float X = 30;
        public float Xt = 20;
        public float Z = 10;

        public PAWedge(PAProbe probe)
        {
            Probe = probe;
        }

        public new PAProbe Probe
        {
            get { return (PAProbe)base.Probe; }
            set { base.Probe = value; }
        }

        #region Geometry

        /// <summary>
        /// Point Back behind the front bottom and Up above the bottom, in the probe's frame.
        /// </summary>
        private esgPoint Local(esgPoint frontBottom, double angleBase, double Back, double Up)
        {
            int flip = Probe.Flip;
            return frontBottom.Project(Back, angleBase * flip + 90 + 90 * flip).Project(Up, angleBase * flip + 90);
        }

        private esgPoint Local(double Back, double Up)
        {
            return Local(PointFrontBottom, Probe.BaseAngle, Back, Up);
        }

        private double TanAngle { get { return Math.Tan(esgMath.Radians(Angle)); } }

        /// <summary>
        /// The outline as (back, up) pairs: front bottom, back bottom, back top, slope top (when the
        /// slope reaches Height before the front) and front top. The slope passes TransducerInset
        /// above the first element.
        /// </summary>
        private PointD[] LocalOutline()
        {
            double rad = esgMath.Radians(Angle);
            double sBack = Length - Xt + TransducerInset * Math.Sin(rad);
            double sUp = Z + TransducerInset * Math.Cos(rad);
            double backUp = Math.Max(0, sUp - Xt * TanAngle);
            double frontShift = -Height * Math.Tan(esgMath.Radians(FrontSlope));
            double topBack = Angle == 0 ? -1 : sBack - (Height - sUp) / TanAngle;
            if (topBack <= 0)
            {
                // The slope runs out at the front below Height.
                double frontUp = sUp + sBack * TanAngle;
                return new PointD[] { new PointD(0, 0), new PointD(Length, 0), new PointD(Length, backUp), new PointD(frontUp / Height * frontShift, frontUp) };
            }
            return new PointD[] { new PointD(0, 0), new PointD(Length, 0), new PointD(Length, backUp), new PointD(topBack, Height), new PointD(frontShift, Height) };
        }

        private esgPolygon BuildOutline(esgPoint frontBottom, double angleBase)
        {
            esgPolygon poly = new esgPolygon();
            foreach (PointD p in LocalOutline())
                poly.AddPoint(Local(frontBottom, angleBase, p.X, p.Y));
            poly.ClosePolygon();
            return poly;
        }

        public esgPoint PointFrontBottom
        {
            get
            {
                float position = Probe.FrontPositionWithOffset;
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinOD)
                {
                    float R = Document.SubjectPiece.OD / 2.0f;
                    return Document.SubjectPiece.IDODCenter.Project(R, 90.0 - 360.0 * position / (2 * Math.PI * R));
                }
                else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinID)
                {
                    float R = Document.SubjectPiece.ID / 2.0f;
                    return Document.SubjectPiece.IDODCenter.Project(R, 90.0 - 360.0 * position / (2 * Math.PI * R));
                }
                return new esgPoint(position, Probe.FrontY);
            }
        }

        public esgPoint PointBackBottom { get { return Local(Length, 0); } }
        public esgPoint PointBackTop { get { PointD p = LocalOutline()[2]; return Local(p.X, p.Y); } }
        public esgPoint PointFrontTop { get { PointD[] o = LocalOutline(); return Local(o[o.Length - 1].X, o[o.Length - 1].Y); } }

        /// <summary>
        /// The first element, Xt ahead of the back and Z above the bottom.
        /// </summary>
        public esgPoint PointZTop { get { return Local(Length - Xt, Z); } }

        /// <summary>
        /// Bottom of the transducer's inset pocket: the first element's face.
        /// </summary>
        public esgPoint GetInsetBufferBottomPointHACK()
        {
            return PointZTop;
        }

        /// <summary>
        /// The outline at the origin, unrotated and unmirrored, front bottom at (0, 0) and the back
        /// toward -X.
        /// </summary>
        public esgPolygon RawWedgeOutline()
        {
            esgPolygon poly = new esgPolygon();
            foreach (PointD p in LocalOutline())
                poly.AddPoint(new esgPoint(-p.X, p.Y));
            poly.ClosePolygon();
            return poly;
        }

        /// <summary>
        /// Points run front bottom, back bottom, back top, (slope top,) front top.
        /// </summary>
        public override esgPolygon SideViewOutline()
        {
            esgPolygon poly = BuildOutline(PointFrontBottom, Probe.BaseAngle);
            poly.LineStyle = new Pen(LineColor);
            poly.FillStyle = new SolidBrush(FillColor);
            poly.Name = "WedgeOutline";
            poly.ExtrudeDepth = Width;
            poly.ExtrudeZ = Probe.SidePosition;
            poly.ExtrudeFrom = ExtrudeFromModes.Center;
            poly.ExtrudeTransformMode = ExtrudeTransformMode.ModelAndWorldAndOutline;
            poly.Snappable = false;
            return poly;
        }

        public override esgRectangle TopViewOutline()
        {
            float front = Probe.FrontPositionWithOffset;
            esgRectangle rect = new esgRectangle(front, Probe.SidePosition - Width / 2, front - Length * Probe.Flip, Probe.SidePosition + Width / 2);
            rect.LineStyle = new Pen(LineColor);
            rect.FillStyle = new SolidBrush(FillColor);
            rect.Snappable = false;
            return rect;
        }

        /// <summary>
        /// The damping block ahead of the transducer: from the end of the array face up the slope,
        /// along the top and down the front to the same height. Null when the slope runs out at
        /// the front.
        /// </summary>
        public esgPolygon ConstructDamper()
        {
            PointD[] o = LocalOutline();
            if (o.Length < 5) return null;
            double rad = esgMath.Radians(Angle);
            double face = Probe.Transducer.Length + Probe.Transducer.ElementPitch;
            double eBack = Length - Xt + TransducerInset * Math.Sin(rad) - face * Math.Cos(rad);
            double eUp = Z + TransducerInset * Math.Cos(rad) + face * Math.Sin(rad);
            if (eBack <= o[3].X) return null;
            esgPolygon poly = new esgPolygon(Local(eBack, eUp));
            poly.AddPoint(Local(o[3].X, o[3].Y));
            poly.AddPoint(Local(o[4].X, o[4].Y));
            poly.AddPoint(Local(o[4].X * eUp / Height, eUp));
            poly.ClosePolygon();
            poly.Name = "WedgeDamper";
            poly.Snappable = false;
            return poly;
        }

        /// <summary>
        /// The black box stands in for the wedge unless the correction switches it off for it.
        /// </summary>
        public bool UseBlackBox(BeamCorrection correction)
        {
            if (correction != null && correction.HasSetting<RayTraceBlackBoxSettings>(this))
                return ((RayTraceBlackBoxSettings)correction.ObjectSettings[this]).Enabled;
            return true;
        }

        #endregion

        #region Rendering

        public void RenderSideView(esgLayer Layer)
        {
            Layer.Add(SideViewOutline());
        }

        public void RenderTopView(esgLayer Layer)
        {
            Layer.Add(TopViewOutline());
        }

        /// <summary>
        /// The wedge seen from the front, placed just ahead of its front bottom.
        /// </summary>
        public void RenderFrontView(esgLayer Layer)
        {
            esgPoint fb = PointFrontBottom;
            double x = fb.X + 5 * Probe.Flip;
            esgRectangle rect = new esgRectangle(LineColor, 1.0f, x, fb.Y, x + Width * Probe.Flip, fb.Y + Height);
            rect.FillStyle = new SolidBrush(FillColor);
            Layer.Add(rect);
            Common.AddStandardDimension(Layer, new esgPoint(x, fb.Y), new esgPoint(x + Width * Probe.Flip, fb.Y), -3, 0.5f, "");
        }

        public esgPolygon ConstructWedgeDrawing(esgLayer Layer)
        {
            esgPolygon poly = SideViewOutline();
            Layer.Add(poly);
            return poly;
        }

        public void AddWedgeDimensionsToLayer(esgLayer Layer, WedgeLabelEnum Labels)
        {
            int f = Probe.Flip;
            esgPoint fb = PointFrontBottom, bb = PointBackBottom, z = PointZTop;
            Common.AddStandardDimension(Layer, fb, bb, -5 * f, 0.5f, "");
            Common.AddStandardDimension(Layer, fb, PointFrontTop, -5 * f, 0.5f, "");
            Common.AddStandardDimension(Layer, bb, Local(Length - Xt, 0), -2 * f, 0.5f, "");
            Common.AddStandardDimension(Layer, Local(Length - Xt, 0), z, 3 * f, 0.5f, "");
        }

        public void AddWedgeDimensionsTopView(esgLayer Layer, WedgeLabelEnum Labels)
        {
            esgRectangle rect = TopViewOutline();
            Common.AddStandardDimension(Layer, rect.Start, new esgPoint(rect.End.X, rect.Start.Y), -5, 0.5f, "");
            Common.AddStandardDimension(Layer, rect.Start, new esgPoint(rect.Start.X, rect.End.Y), 5 * Probe.Flip, 0.5f, "");
        }

        public void AddPartNumberToLayer(esgLayer Layer)
        {
            esgPoint p = PointFrontTop;
            TextAlignmentEnum a = Probe.WedgeMirrored ? TextAlignmentEnum.TopRight : TextAlignmentEnum.BottomLeft;
            Layer.Add(new esgText(Controller.Options.LabelTextColor, p.X, p.Y, PartNumber, a, Probe.BaseAngle * Probe.Flip - 90, 0.6f));
        }

        #endregion

        #region Catalog and copies

        /// <summary>
        /// Takes a PAWedges catalog row; the catalog velocity is in m/s, the wedge's in mm/µs.
        /// </summary>
        public void LoadCatalog(DataRowView drv)
        {
            PartNumber = drv.GetString("PartNo", "").Trim();
            MaterialName = drv.GetString("MaterialName", "");
            Velocity = drv.GetFloat("Velocity", Velocity * 1000) / 1000f;
            Angle = drv.GetFloat("Angle", Angle);
            Length = drv.GetFloat("Length", Length);
            Width = drv.GetFloat("Width", Width);
            Height = drv.GetFloat("Height", Height);
            X = drv.GetFloat("X", X);
            Xt = drv.GetFloat("Xt", Xt);
            Z = drv.GetFloat("Z", Z);
        }

        public new PAWedge Clone()
        {
            PAWedge w = new PAWedge(Probe);
            w.Copy(this);
            return w;
        }

        public void Copy(PAWedge Source)
        {
            base.Copy(Source);
            Angle = Source.Angle;
            Height = Source.Height;
            Length = Source.Length;
            X = Source.X;
            Xt = Source.Xt;
            Z = Source.Z;
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Wedge");
            PopulateXMLNode(node);
            return node;
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            base.PopulateXMLNode(node);
            node.AddAttribute("Angle", Angle);
            node.AddAttribute("Height", Height);
            node.AddAttribute("Length", Length);
            node.AddAttribute("X", X);
            node.AddAttribute("Xt", Xt);
            node.AddAttribute("Z", Z);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;
            base.ParseXMLNode(node);
            Angle = node.GetAttributeFloat("Angle", Angle);
            Height = node.GetAttributeFloat("Height", Height);
            Length = node.GetAttributeFloat("Length", Length);
            X = node.GetAttributeFloat("X", X);
            Xt = node.GetAttributeFloat("Xt", Xt);
            Z = node.GetAttributeFloat("Z", Z);
        }

        #endregion
    }
}
