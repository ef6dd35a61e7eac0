using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Traditional;

namespace ZennoRia.TOFD
{
    /// <summary>
    /// A time-of-flight diffraction pair: a transmitter and a mirrored receiver whose exit
    /// points lie PCS apart, centred on the index offset, with the beams crossing at
    /// CrossoverDepth. Drawn with its lateral-wave and back-wall dead zones, the depth resolution
    /// at the crossover and the locus of equal time through the crossover point.
    /// </summary>
    public class TOFDProbe : UTProbe
    {
        // Pulse length in cycles, for the dead zones and the resolution.
        private const float PulseCycles = 2;

        public float CrossoverDepth = 10;
        public float BackWallDepth = 20;
        public bool ShowDeadZones;
        public bool ShowSpatialResolution;
        public bool ShowCrossoverDim = true;
        public bool ShowLocusCurve;

        public TOFDProbe()
        {
            ((UTWedge)_Wedge).DefaultTOFD();
            VelocityMode = VelocityModes.Longitudinal;
            Name = StaticLocalization.GetLocalizedString("TOFD Probe");
            _Wedge.FillColor = Color.FromArgb(20, Color.Green);
            _Transducer.FillColor = Color.FromArgb(20, Color.Green);
        }

        /// <summary>
        /// Centre of the pair, from the index.
        /// </summary>
        public float IndexOffset
        {
            get { return FrontPosition; }
            set { FrontPosition = value; }
        }

        /// <summary>
        /// Height of the wedges above the piece surface.
        /// </summary>
        public float WedgeElevation
        {
            get { return FrontY; }
            set { FrontY = value; }
        }

        /// <summary>
        /// Longitudinal refracted angle in the piece, in degrees (90 past the critical angle).
        /// </summary>
        public float RefractedAngle()
        {
            UTWedge w = (UTWedge)_Wedge;
            double s = Math.Sin(esgMath.Radians(w.Angle)) * Document.SubjectPiece.VelocityLong / w.Velocity;
            return s >= 1 ? 90f : (float)esgMath.Degrees(Math.Asin(s));
        }

        /// <summary>
        /// Probe centre separation: exit point to exit point, so both beams meet at the crossover
        /// depth.
        /// </summary>
        public float PCS
        {
            get { return (float)(2 * CrossoverDepth * Math.Tan(esgMath.Radians(RefractedAngle()))); }
        }

        private float PieceDepth
        {
            get { return Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom ? BackWallDepth : Document.SubjectPiece.Thickness; }
        }

        // Sound travelled during one pulse, in mm.
        private double PulsePath
        {
            get { return Document.SubjectPiece.VelocityLong * PulseCycles / Transducer.Frequency; }
        }

        protected override void PlaceWedge(UTWedge w)
        {
            w.FrontY = FrontY;
            w.Mirror = Mirrored;
            w.ExitPosition = FrontPositionWithOffset - PCS / 2 * Flip;
        }

        /// <summary>
        /// Runs Draw for the transmitter and again for the receiver, which is the transmitter
        /// mirrored about the index offset.
        /// </summary>
        private void ForBoth(Action Draw)
        {
            Draw();
            bool disable = DisableUpdates;
            DisableUpdates = true;
            _mirrored = !_mirrored;
            try { Draw(); }
            finally { _mirrored = !_mirrored; DisableUpdates = disable; }
        }

        public override void RenderSideView(esgLayer Layer, bool Simple = false)
        {
            ForBoth(() => base.RenderSideView(Layer, Simple));
            if (Simple || (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility)) return;
            double x = FrontPositionWithOffset;
            double s = PCS / 2;
            double d = PieceDepth;
            if (ShowCrossoverDim)
                Common.AddStandardDimension(Layer, new esgPoint(x, 0), new esgPoint(x, -CrossoverDepth), 5, 0.5f, "");
            if (ShowDeadZones)
            {
                // Lateral wave: depths whose echo arrives within one pulse of the surface wave.
                double p = PulsePath;
                double surface = Math.Sqrt(p * p / 4 + p * s);
                double r = Math.Sqrt(s * s + d * d) - p / 2;
                double backwall = r > s ? Math.Sqrt(r * r - s * s) : 0;
                AddZone(Layer, x - s, x + s, 0, -surface);
                AddZone(Layer, x - s, x + s, -backwall, -d);
            }
            if (ShowSpatialResolution && CrossoverDepth > 0)
            {
                double c = CrossoverDepth;
                double res = PulsePath / 2 * Math.Sqrt(s * s + c * c) / c;
                Common.AddStandardDimension(Layer, new esgPoint(x, -c + res / 2), new esgPoint(x, -c - res / 2), -5, 0.5f, "");
            }
            if (ShowLocusCurve)
            {
                // Points with the same path length as the crossover point: an ellipse with the
                // exit points as foci.
                double a = Math.Sqrt(s * s + CrossoverDepth * CrossoverDepth);
                esgPolyline locus = new esgPolyline();
                for (int i = 0; i <= 36; i++)
                {
                    double t = esgMath.Radians(i * 5);
                    locus.AddPoint(new esgPoint(x + a * Math.Cos(t), -CrossoverDepth * Math.Sin(t)));
                }
                locus.LineColor = Color.DarkGreen;
                locus.LineDashStyle = DashStyle.Dash;
                Layer.Add(locus);
            }
        }

        private void AddZone(esgLayer Layer, double x1, double x2, double y1, double y2)
        {
            esgRectangle zone = new esgRectangle(x1, y1, x2, y2);
            zone.LineStyle = new Pen(Color.Gray);
            zone.FillStyle = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gray, Color.Transparent);
            zone.Snappable = false;
            Layer.Add(zone);
        }

        public override void RenderTopView(esgLayer Layer)
        {
            ForBoth(() => base.RenderTopView(Layer));
        }

        public override void AddBeamsetsToDrawing(esgLayer layerBeams)
        {
            ForBoth(() => base.AddBeamsetsToDrawing(layerBeams));
        }

        public override ProbeBase Clone()
        {
            TOFDProbe p = new TOFDProbe();
            p.CopyUT(this);
            p.CrossoverDepth = CrossoverDepth;
            p.BackWallDepth = BackWallDepth;
            p.ShowDeadZones = ShowDeadZones;
            p.ShowSpatialResolution = ShowSpatialResolution;
            p.ShowCrossoverDim = ShowCrossoverDim;
            p.ShowLocusCurve = ShowLocusCurve;
            return p;
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            base.PopulateXMLNode(node);
            node.AddAttribute("Type", "TOFD");
            node.AddAttribute("CrossoverDepth", CrossoverDepth);
            node.AddAttribute("BackWallDepth", BackWallDepth);
            node.AddAttribute("ShowDeadZones", ShowDeadZones);
            node.AddAttribute("ShowSpatialResolution", ShowSpatialResolution);
            node.AddAttribute("ShowCrossoverDim", ShowCrossoverDim);
            node.AddAttribute("ShowLocusCurve", ShowLocusCurve);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;
            base.ParseXMLNode(node);
            CrossoverDepth = node.GetAttributeFloat("CrossoverDepth", CrossoverDepth);
            BackWallDepth = node.GetAttributeFloat("BackWallDepth", BackWallDepth);
            ShowDeadZones = node.GetAttributeBool("ShowDeadZones", ShowDeadZones);
            ShowSpatialResolution = node.GetAttributeBool("ShowSpatialResolution", ShowSpatialResolution);
            ShowCrossoverDim = node.GetAttributeBool("ShowCrossoverDim", ShowCrossoverDim);
            ShowLocusCurve = node.GetAttributeBool("ShowLocusCurve", ShowLocusCurve);
        }
    }
}
