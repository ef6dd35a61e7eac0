/*
 * Models a single-element UT probe: it positions its wedge, draws the side and top views, traces
 * one beam into the piece and serves that beam to an A-scan chart. The wedge's position is worked
 * out on demand. Each read of Wedge calls PlaceWedge, so anything built from it follows the
 * current front position, mirroring and pin mode. ConstructPrePieceBeamPath feeds CalculateBeam,
 * which AddBeamsetsToDrawing runs while rendering and caches in _lastBeam; GetAScanData reuses
 * that cache or traces a new beam. A connected chart is re-rendered after each beam drawing and
 * each property update, and is released on Delete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using ZennoRia.AScan;
using ZennoRia.UTObjects.Base;

namespace ZennoRia.UTObjects.Traditional
{
    /// <summary>
    /// Conventional single-element probe on a UTWedge. The wedge follows the probe: its front
    /// is the probe's front position. Also an A-scan source for its one beam.
    /// </summary>
    public class UTProbe : ProbeBase, IAScanDataProvider
    {
        /// <summary>
        /// Only SolidBeam skips the spread boundaries and fill in AddBeamsetsToDrawing; every other
        /// style draws them.
        /// </summary>
        public BeamRenderStyle BeamStyle = BeamRenderStyle.SolidBeam;
        public Color BeamLineColor = Color.Red;
        /// <summary>
        /// Alpha 60 keeps the filled spread translucent, so the piece shows through it.
        /// </summary>
        public Color BeamFillColor = Color.FromArgb(60, Color.Red);

        /// <summary>
        /// Picks the piece velocity (shear or longitudinal) used by PieceVelocity and passed to
        /// ProjectBeam.
        /// </summary>
        private VelocityModes _velocityMode = VelocityModes.Shear;
        private int _spreadDensity = 20;
        /// <summary>
        /// Passed to BeamParallelBoundaries as the width of the extra A-scan beams; it is read only
        /// when _showParallelBeams is set.
        /// </summary>
        private double _parallelSpreadWidth = 10;
        private bool _showParallelBeams;
        private AScanChart _aScanChart;
        /// <summary>
        /// Beam from the last drawing pass, or null if that pass drew nothing; GetAScanData traces
        /// a new beam when it is null.
        /// </summary>
        private BeamTree _lastBeam;
        // The water an immersion beam starts in, traced as the wedge is.
        private readonly UTWedge _water = new UTWedge { Velocity = 1.48f };

        /// <summary>
        /// Raised by the VelocityMode setter only when the value actually changes.
        /// </summary>
        public event SimpleEventHandler VelocityModeChanged;

        public UTProbe()
        {
            // The wedge and transducer are both linked back to this probe before use, and
            // DefaultUT is applied before the probe sets its colours.
            UTWedge wedge = new UTWedge();
            _Wedge = wedge;
            wedge.Probe = this;
            ((WedgeBase)wedge).Probe = this;
            wedge.DefaultUT();
            UTTransducer transducer = new UTTransducer();
            transducer.Probe = this;
            transducer._Probe = this;
            _Transducer = transducer;
            Name = StaticLocalization.GetLocalizedString("UT Probe");
            wedge.FillColor = Color.FromArgb(20, Color.Red);
            transducer.FillColor = Color.FromArgb(20, Color.Red);
            // On an axial piece a new probe starts pinned to the outer diameter, which makes
            // BaseAngle follow the curvature from the start.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial)
                _pinMode = ProbePinModes.PinOD;
        }

        /// <summary>
        /// The wedge, placed at the probe's current position.
        /// </summary>
        public new UTWedge Wedge
        {
            // Reading the wedge also moves it. Callers never see a stale exit position, but each
            // read writes FrontY, Mirror and ExitPosition.
            get { UTWedge w = (UTWedge)_Wedge; PlaceWedge(w); return w; }
        }

        public new UTTransducer Transducer
        {
            get { return (UTTransducer)_Transducer; }
        }

        /// <summary>
        /// Lets the base class place the wedge without knowing its concrete type.
        /// </summary>
        protected override void PlaceWedge()
        {
            PlaceWedge((UTWedge)_Wedge);
        }

        /// <summary>
        /// Puts the wedge's exit point where its front lands on the probe's front position.
        /// </summary>
        protected virtual void PlaceWedge(UTWedge w)
        {
            w.FrontY = FrontY;
            w.Mirror = Mirrored;
            // The exit point sits behind the front by ExitPoint, measured along Flip; pinning to
            // the ID reverses the side. For example, front 30, ExitPoint 12 and Flip 1 give 18
            // unpinned and 42 when ID-pinned.
            w.ExitPosition = IsIDPinned ? FrontPositionWithOffset + w.ExitPoint * Flip : FrontPositionWithOffset - w.ExitPoint * Flip;
        }

        /// <summary>
        /// Tilt of the probe base in degrees: on an axial piece pinned to the OD or ID the wedge
        /// (or bare transducer) is a chord of that circle, turned by the arc from the index;
        /// otherwise minus the offset angle.
        /// </summary>
        public float BaseAngle
        {
            get
            {
                // Only an axial piece with a pin mode set uses the curved-seat formula; flat
                // pieces and unpinned probes fall through to -OffsetAngle.
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && PinMode != ProbePinModes.PinNone)
                {
                    float length = HasWedge ? ((UTWedge)_Wedge).Length : Transducer.Size;
                    bool od = PinMode == ProbePinModes.PinOD;
                    float rad = (od ? Document.SubjectPiece.OD : Document.SubjectPiece.ID) / 2;
                    // The chord's angle to the radius: for OD 100 (rad 50) and a 20-long wedge,
                    // acos(10/50) is about 78.46 degrees.
                    float chord = (float)esgMath.Degrees(Math.Acos(length / 2 / rad));
                    // The arc length FrontPositionWithOffset converted to degrees of the circle;
                    // front 10 on rad 50 gives about 11.46 degrees.
                    float arcAngle = (float)(360 * FrontPositionWithOffset / (Math.PI * 2 * rad));
                    // Continuing the example on the OD with Flip 1: 90 - 78.46 - 11.46 gives about
                    // 0.08 degrees.
                    return (od ? 90 - chord : 90 + chord) - arcAngle * Flip;
                }
                return -OffsetAngle;
            }
        }

        /// <summary>
        /// The sound path before the piece, from the transducer face to the exit point. Without a
        /// wedge the face sits on the exit point (contact) or FrontY above the surface (immersion,
        /// tilted by the wedge angle).
        /// </summary>
        public esgLine ConstructPrePieceBeamPath()
        {
            UTWedge w = Wedge;
            // A wedge, or any pinned seat, supplies its own traced path; the bare-transducer cases
            // below apply only to an unpinned probe with no wedge.
            if (HasWedge || PinMode != ProbePinModes.PinNone) return w.ConstructBeamPath();
            bool immersion = WedgeMode == ProbeWedgeModes.Immersion;
            float angle = immersion ? w.Angle : 0;
            // In immersion the exit drops to the surface (Y 0) under the wedge exit; in contact it
            // stays at the wedge exit.
            esgPoint exit = immersion ? new esgPoint(w.PointExitBottom.X, 0) : w.PointExitBottom;
            // The path spans the water column along the tilt: FrontY 20 at angle 0 gives 20, and
            // at 60 degrees gives 40. Contact, and any non-positive value, is held at 0.1 so the
            // line keeps a direction.
            double length = Math.Max(immersion ? FrontY / Math.Cos(esgMath.Radians(angle)) : 0, 0.1);
            // Start is the transducer face projected back from the exit, and End is the exit;
            // CalculateBeam depends on this order.
            return new esgLine(exit.Project(length, 90 + (BaseAngle + angle) * Flip), exit);
        }

        public override esgLine TransducerBaseLine()
        {
            esgLine line = Transducer.TransducerBaseline();
            // The face's sound speed is that of the medium it touches: the wedge, water in
            // immersion, or otherwise the piece itself.
            line.Velocity = HasWedge ? Wedge.Velocity : WedgeMode == ProbeWedgeModes.Immersion ? _water.Velocity : PieceVelocity;
            return line;
        }

        private float PieceVelocity
        {
            get { return _velocityMode == VelocityModes.Shear ? Document.SubjectPiece.VelocityShear : Document.SubjectPiece.VelocityLong; }
        }

        #region Rendering

        public override void RenderSideView(esgLayer Layer, bool Simple = false)
        {
            // Hidden probes draw nothing, unless the controller overrides visibility.
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            UTWedge w = Wedge;
            if (HasWedge)
            {
                esgPolygon outline = w.SideViewOutline();
                Layer.Add(outline);
                // Dimensions and part labels are skipped in Simple mode, and only the outlines are
                // drawn.
                if (!Simple && ShowDimsWedge) w.RenderSideOutlineDimensions(Layer, Mirrored, outline);
                if (!Simple && ShowWedgePartNumber) w.RenderSidePartLabel(Layer, Mirrored, (float)w.PointExitBottom.X);
            }
            Layer.Add(Transducer.SideViewOutline());
            if (Simple) return;
            if (ShowTransducerPartNumber) Transducer.RenderSidePartLabel(Layer);
            if (ShowProbeLabel)
            {
                // The label sits on the wedge's front top corner, or on the transducer face's
                // centre when there is no wedge.
                esgPoint p = HasWedge ? w.PointFrontTop : Transducer.TransducerBaseline().Center;
                Layer.Add(new esgText(Controller.Options.LabelTextColor, p.X, p.Y, Name, TextAlignmentEnum.BottomCenter));
            }
            if (ShowDimPosition)
                Common.AddStandardDimension(Layer, Document.SubjectPiece.Index, 0, FrontPositionWithOffset, 0, 7, "");
        }

        public override void RenderTopView(esgLayer Layer)
        {
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            // The wedge is drawn first so the transducer outline lies over it.
            if (HasWedge) Wedge.RenderTopView(Layer, ShowDimsWedge);
            Transducer.RenderTopView(Layer);
            if (ShowProbeLabel)
                Layer.Add(new esgText(Controller.Options.LabelTextColor, FrontPositionWithOffset, SidePosition, Name, TextAlignmentEnum.MiddleCenter));
        }

        /// <summary>
        /// Traces the probe's beam into the piece from the transducer face.
        /// </summary>
        public BeamTree CalculateBeam()
        {
            esgLine pre = ConstructPrePieceBeamPath();
            UTBeam beam = new UTBeam();
            beam.Z = SidePosition;
            // Contact beams start at the exit on the surface; immersion and wedge beams start at
            // the transducer face, so the trace covers the path before the piece.
            beam.Origin = WedgeMode == ProbeWedgeModes.Contact ? pre.End : pre.Start; // contact: from the surface into the piece
            beam.ProjectionAngle = pre.Angle;
            beam.VelocityProbe = HasWedge ? Wedge.Velocity : PieceVelocity;
            beam.VelocityPiece = PieceVelocity;
            // No wedge in contact leaves CurrentWedge null; water stands in as the medium for a
            // bare immersion probe.
            beam.CurrentWedge = HasWedge ? Wedge : WedgeMode == ProbeWedgeModes.Immersion ? _water : null;
            beam.Skips = 2; // down to the back wall and back up: the A-scan catches the returning leg
            BeamTree tree = beam.ProjectBeam(_velocityMode);
            // ProjectBeam can return null, in which case no beam is drawn or offered to the
            // A-scan.
            if (tree != null) tree.ExtrudeZ = SidePosition;
            return tree;
        }

        /// <summary>
        /// Beam spread angle in degrees (full width) for a velocity, from the transducer's K
        /// factor, frequency and size.
        /// </summary>
        private float SpreadAngle(float velocity)
        {
            // s is the sine of the half-angle: K 1, velocity 3.23, frequency 5 and size 10 give s
            // 0.0646, a half-angle of about 3.70 and a result of about 7.41 degrees.
            double s = Transducer.KFactor * velocity / (Transducer.Frequency * Transducer.Size);
            // At s 1 or more there is no arcsine, so the spread is reported as 0.
            return s >= 1 ? 0 : (float)(2 * esgMath.Degrees(Math.Asin(s)));
        }

        public override void AddBeamsetsToDrawing(esgLayer layerBeams)
        {
            // Clearing the cache first means a hidden probe, or a failed trace, leaves
            // GetAScanData to trace on its own.
            _lastBeam = null;
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            BeamTree tree = CalculateBeam();
            if (tree == null) return;
            tree.LineColor = BeamLineColor;
            _lastBeam = tree;
            layerBeams.Add(tree);
            if (BeamStyle != BeamRenderStyle.SolidBeam)
            {
                BeamTree top, bottom;
                // Spreads are worked out for the medium before the piece and for both piece
                // velocities, so the boundaries can follow mode changes along the beam.
                Controller.srvBeam.BeamSpreadBoundaries(ref tree, SpreadAngle(HasWedge ? Wedge.Velocity : PieceVelocity), SpreadAngle(Document.SubjectPiece.VelocityShear), SpreadAngle(Document.SubjectPiece.VelocityLong), out top, out bottom);
                if (top != null && bottom != null)
                    Controller.srvBeam.FillBeamBoundary(layerBeams, top, bottom, BeamFillColor, SidePosition);
            }
            // The chart is redrawn after _lastBeam is set, so it reads the beam just drawn.
            if (_aScanChart != null) _aScanChart.Render();
        }

        #endregion

        #region A-scan source

        public VelocityModes VelocityMode
        {
            get { return _velocityMode; }
            set
            {
                // Setting the same mode again does nothing and raises no event.
                if (_velocityMode == value) return;
                _velocityMode = value;
                if (VelocityModeChanged != null) VelocityModeChanged(this);
            }
        }

        public List<BeamTree> GetAScanData()
        {
            List<BeamTree> result = new List<BeamTree>();
            // The cached beam is used when the last drawing produced one, so the chart matches the
            // screen.
            BeamTree tree = _lastBeam ?? CalculateBeam();
            if (tree == null) return result;
            result.Add(tree);
            if (_showParallelBeams)
            {
                BeamTree top, bottom;
                // The last argument is true only without a wedge.
                Controller.srvBeam.BeamParallelBoundaries(tree, out top, out bottom, SpreadAngle(Document.SubjectPiece.VelocityShear), SpreadAngle(Document.SubjectPiece.VelocityLong), _parallelSpreadWidth, !HasWedge);
                if (top != null) result.Add(top);
                if (bottom != null) result.Add(bottom);
            }
            // Every returned beam, including the parallel ones, carries the probe's wedge mode as
            // text.
            foreach (BeamTree t in result) t.WedgeMode = WedgeMode.ToString();
            return result;
        }

        public TransducerBase GetTransducer()
        {
            return Transducer;
        }

        public WedgeBase GetWedge()
        {
            return Wedge;
        }

        public float FirstBeamLength()
        {
            // Length of the path from the transducer face to the exit point.
            return (float)ConstructPrePieceBeamPath().Length;
        }

        public void InitConnection(AScanChart chart)
        {
            // Only one chart is held; connecting another replaces it.
            _aScanChart = chart;
        }

        public void Detach()
        {
            // Drops the link without telling the chart; Delete is the path that calls
            // DisconnectSource.
            _aScanChart = null;
        }

        public void UpdateForm()
        {
            UpdateCalculatedProperties();
        }

        public int SpreadDensity
        {
            get { return _spreadDensity; }
            set { _spreadDensity = value; }
        }

        public double ParallelSpreadWidth
        {
            get { return _parallelSpreadWidth; }
            set { _parallelSpreadWidth = value; }
        }

        public bool ShowParallelBeams
        {
            get { return _showParallelBeams; }
            set { _showParallelBeams = value; }
        }

        public override void UpdateCalculatedProperties()
        {
            base.UpdateCalculatedProperties();
            // The base updates run first, so the chart renders from the updated values.
            if (_aScanChart != null) _aScanChart.Render();
        }

        #endregion

        #region Copies and XML

        public override ProbeBase Clone()
        {
            UTProbe p = new UTProbe();
            // CopyUT does the copying; the clone's chart link stays null, so it starts
            // unconnected.
            p.CopyUT(this);
            return p;
        }

        protected void CopyUT(UTProbe Source)
        {
            // Base probe fields are copied first, then the wedge and transducer, then the UT
            // drawing settings.
            Copy(Source);
            ((UTWedge)_Wedge).Copy((UTWedge)Source._Wedge);
            Transducer.Copy(Source.Transducer);
            BeamStyle = Source.BeamStyle;
            BeamLineColor = Source.BeamLineColor;
            BeamFillColor = Source.BeamFillColor;
            _velocityMode = Source._velocityMode;
        }

        public override void Delete()
        {
            // The chart is told to drop this source before the probe is removed.
            if (_aScanChart != null) _aScanChart.DisconnectSource();
            base.Delete();
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            // Type is written before the base attributes; these attributes and the wedge and
            // transducer children are the ones ParseXMLNode reads back.
            node.AddAttribute("Type", "UT");
            base.PopulateXMLNode(node);
            node.AddAttribute("BeamStyle", (int)BeamStyle);
            node.AddAttribute("BeamLineColor", BeamLineColor);
            node.AddAttribute("BeamFillColor", BeamFillColor);
            node.AddAttribute("VelocityMode", (int)_velocityMode);
            // Wedge is read through its getter, so the saved wedge is placed at the probe's
            // current position.
            node.AppendChild(Wedge.BuildXMLNode(node.OwnerDocument));
            node.AppendChild(Transducer.BuildXMLNode(node.OwnerDocument));
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;
            base.ParseXMLNode(node);
            // A missing attribute keeps the current value, so older files load with the defaults.
            BeamStyle = (BeamRenderStyle)node.GetAttributeInt("BeamStyle", (int)BeamStyle);
            if (node.AttributeExists("BeamLineColor")) BeamLineColor = node.GetAttributeColor("BeamLineColor");
            if (node.AttributeExists("BeamFillColor")) BeamFillColor = node.GetAttributeColor("BeamFillColor");
            _velocityMode = (VelocityModes)node.GetAttributeInt("VelocityMode", (int)_velocityMode);
            ((UTWedge)_Wedge).ParseXMLNode(node.FindNode("UTWedge", false));
            Transducer.ParseXMLNode(node.FindNode("UTTransducer", false));
        }

        #endregion
    }
}
