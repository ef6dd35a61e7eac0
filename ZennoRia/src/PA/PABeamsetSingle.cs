/*
 * Models a single phased-array beam (one aperture at BeamCenter fired at RefractedAngle), which
 * also acts as the data source for an A-scan chart. RenderToLayer is the main path: it ray-traces
 * a BeamTree, keeps its beam path in _beamPath and a fresh one-entry Beams list, optionally finds
 * a catching probe and its receive elements, then decorates the tree and adds it through the
 * Render helpers. GetAScanData and FirstBeamLength only read what the last render left, so they
 * give empty results until a render succeeds. Copy carries the angle, target distances, ghosting
 * and primary mode, while XML stores the angle, surface-distance flag and target distances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using ZennoRia.AScan;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.PhasedArray;

namespace ZennoRia.PA
{
    /// <summary>
    /// One beam from one aperture at one refracted angle; the base of the dual and targeted sets.
    /// It also feeds the A-scan chart.
    /// </summary>
    public class PABeamsetSingle : PABeamset, IAScanDataProvider
    {
        public double RefractedAngle = 60;
        public bool ShowSurfaceDistance;

        /// <summary>
        /// Holds the path of the last trace and is null before any trace or after a failed one.
        /// FirstBeamLength reads it.
        /// </summary>
        protected esgPolyline _beamPath;
        protected double _txTargetDistance;
        protected double _rxTargetDistance;

        /// <summary>
        /// When set, the gate, focus, dimensions, element markers and A-scan render are skipped,
        /// and the tree is drawn ghosted.
        /// </summary>
        private bool _ghosted;
        /// <summary>
        /// A null value means the primary mode follows VelocityMode.
        /// </summary>
        private VelocityModes? _velocityModePrimary;
        private AScanChart _aScanChart;
        private int _spreadDensity = 20;
        /// <summary>
        /// Width passed to the parallel boundary calculation in GetAScanData.
        /// </summary>
        private double _parallelSpreadWidth = 1;
        private bool _showParallelBeams;

        public event SimpleEventHandler VelocityModeChanged;

        // The single beam is always present, so the dual and targeted sets can fill it in.
        public PABeamsetSingle()
        {
            Beams.Add(new PABeam());
        }

        public PABeamsetSingle(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe)
        {
            // A count of one matches the single PABeam entry added below.
            NumBeams = 1;
            Beams.Add(new PABeam());
        }

        #region Properties

        public override Bitmap Glyph
        {
            get { return Properties.Resources.beamSingle; }
        }

        public float BeamCenter
        {
            // The centre is fractional for even apertures: start 1 with 16 elements gives 8.5.
            get { return StartElement + (ApertureElements - 1) / 2F; }
        }

        public bool Ghosted
        {
            get { return _ghosted; }
            set { _ghosted = value; }
        }

        /// <summary>
        /// The wave mode that sets the refraction (alpha) angle when VelocityMode only chooses what
        /// is traced; it follows VelocityMode until set.
        /// </summary>
        public VelocityModes VelocityModePrimary
        {
            get { return _velocityModePrimary ?? VelocityMode; }
            set { _velocityModePrimary = value; }
        }

        public double TxTargetDistance
        {
            get { return _txTargetDistance; }
            set { _txTargetDistance = value; }
        }

        public double RxTargetDistance
        {
            get { return _rxTargetDistance; }
            set { _rxTargetDistance = value; }
        }

        public string FocusInfo
        {
            get
            {
                // With no focus only the type name is returned. Otherwise the type is followed by
                // the formatted focus length.
                if (FocusType == FocusTypes.None) return FocusType.ToString();
                return FocusType.ToString() + " " + Common.FormatMeasurement(FocusLength);
            }
        }

        public override int LastElementUsed
        {
            // Start 5 with 16 elements gives element 20. The cast truncates a fractional start.
            get { return (int)(StartElement + ApertureElements - 1); }
        }

        public override double BeamSpreadPiece
        {
            get { return VelocityMode == VelocityModes.Shear ? BeamSpreadPieceShear(RefractedAngle) : BeamSpreadPieceCompress(RefractedAngle); }
        }

        protected override void OnVelocityModeChanged()
        {
            // Only raised when there are subscribers.
            if (VelocityModeChanged != null) VelocityModeChanged(this);
        }

        protected override double ProjectionAlpha(double RefractedAngle)
        {
            // Applies inverse Snell's law, sin(alpha) = wedge velocity × sin(refracted) / piece
            // velocity. It uses the primary mode's piece velocity, so tracing another mode keeps
            // the same wedge angle. Math.Asin returns NaN when the ratio exceeds 1.
            return esgMath.Degrees(Math.Asin(Probe.Velocity * Math.Sin(esgMath.Radians(RefractedAngle)) / PieceVelocityFor(VelocityModePrimary)));
        }

        /// <summary>
        /// Refracted angle in the piece for an incident (wedge) angle, by Snell's law.
        /// </summary>
        public double CalculateRefractedAngle(double AlphaAngle)
        {
            // Unlike ProjectionAlpha, this uses PieceVelocity rather than the primary mode's
            // velocity. It gives NaN past the critical angle.
            return esgMath.Degrees(Math.Asin(PieceVelocity * Math.Sin(esgMath.Radians(AlphaAngle)) / Probe.Velocity));
        }

        #endregion

        #region Beamset overrides

        public override string AutoLabel()
        {
            return $"Single {RefractedAngle}° {ModeLabel}";
        }

        public override bool IsValid()
        {
            return StartElement >= 1 && LastElementUsed <= Probe.Transducer.TotalElements;
        }

        /// <summary>
        /// Shrinks the aperture, then moves the start back, until the beam fits the transducer.
        /// </summary>
        public override void FitToTransducer()
        {
            // Example: a 64-element transducer with start 60 and aperture 16 reaches element 75.
            // The aperture shrinks to 5 (last element 64), and the start is never moved.
            int total = Probe.Transducer.TotalElements;
            while (LastElementUsed > total && ApertureElements > 1) ApertureElements--;
            while (LastElementUsed > total && StartElement > 1) StartElement--;
        }

        public override PABeamset Clone()
        {
            PABeamsetSingle result = new PABeamsetSingle(SubjectPiece, Probe);
            // This resolves to the PABeamsetSingle overload, so the base fields and the
            // single-beam fields are both copied.
            result.Copy(this);
            return result;
        }

        public void Copy(PABeamsetSingle source)
        {
            // The chart link and the parallel-beam settings aren't copied, so a clone starts
            // detached.
            base.Copy(source);
            RefractedAngle = source.RefractedAngle;
            ShowSurfaceDistance = source.ShowSurfaceDistance;
            _ghosted = source._ghosted;
            _velocityModePrimary = source._velocityModePrimary;
            _txTargetDistance = source._txTargetDistance;
            _rxTargetDistance = source._rxTargetDistance;
        }

        internal override IBeamForm NewBeamsetPropertiesForm()
        {
            return new frmBSLinear();
        }

        public override esgLayer RenderWedgeBeams(bool RenderBounds = false)
        {
            esgLayer result = new esgLayer("");
            esgPoint p0 = BeamOrigin(BeamCenter);
            // Only one line is drawn, from the aperture centre.
            result.Add(new esgLine(p0, p0.Project(1000, 270 + (Probe.BaseAngle + AlphaAngle(RefractedAngle)) * Probe.Flip)));
            return result;
        }

        #endregion

        #region Rendering

        public override void RenderToLayer(esgLayer Layer)
        {
            // Hidden beamsets still render while Controller.IgnoreRenderVisibility is set.
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            SetWedgeFlipCorrection(Probe.Flip);
            // When IgnoreWeld is set, geometry tagged WeldBevel is excluded from the trace.
            // Otherwise nothing is excluded.
            Controller.srvRayTrace.ExcludeGeometryTag = IgnoreWeld ? "WeldBevel" : "";

            FocalLawFinder finder;
            BeamCorrection correction;
            GetDefaultFinderAndBeamCorrection(Layer, out finder, out correction);
            // When cropping is on, 8 skips are traced whatever NumSkips says.
            int skips = BeamCropType == CroppingTypeEnum.None ? NumSkips : 8;
            BeamTree tree = CalculateBeam(BeamCenter, skips, RefractedAngle, Probe.SidePosition, correction);
            // The path is cleared before the null check, so FirstBeamLength returns 0 after a
            // failed trace.
            _beamPath = null;
            if (tree == null) return;
            // The stored path follows the traced mode, either shear or compression.
            _beamPath = VelocityMode == VelocityModes.Shear ? tree.GetShearBeamPath() : tree.GetCompressBeamPath();

            PABeam beam = new PABeam();
            beam.StartElement = (int)StartElement;
            beam.ApertureElements = ApertureElements;
            beam.RefractedAngle = RefractedAngle;
            beam.LastRenderedBeamTree = tree;
            // The list is replaced with one beam holding the tree, and GetAScanData reads it from
            // here.
            Beams = new List<PABeam> { beam };

            esgPoint catchTransducerPoint = esgPoint.EmptyPoint;
            esgPoint catchWedgePoint = esgPoint.EmptyPoint;
            if (ShowCatch)
            {
                ProbeBase found;
                double catchAngle;
                // The catch search uses this beamset's piece velocity.
                Controller.srvBeam.VelocityPiece = PieceVelocity;
                Controller.srvBeam.CatchBeam(Probe, tree, Ghosted, Layer, out found, out catchAngle, out catchTransducerPoint, out catchWedgePoint);
                // The catch angle is stored on both the beam and the beamset.
                beam.CatchAngle = CatchAngle = catchAngle;
                // Receive elements are only worked out for phased-array catch probes.
                if (found is PAProbe) CalculateCatchElements(beam, (PAProbe)found, catchTransducerPoint);
            }

            RenderBeamSpread(Layer, RefractedAngle, RefractedAngle);
            RenderNearField(tree);
            RenderGate(Layer, tree, _beamPath);
            RenderFocus(tree, _beamPath, catchTransducerPoint, catchWedgePoint);
            RenderFocusCalculations(Layer, correction, finder, 50, true, true);
            RenderDimensions(Layer, _beamPath);
            RenderElements(Layer);
            RenderAScanChart(Layer, tree);
            // This comes last because RenderBeam adds the tree to the layer after the near-field,
            // gate and focus markers have been enabled on it.
            RenderBeam(Layer, tree, BeamColorStart);
            // Raised after CatchAngle and the catch elements have been updated.
            OnCalculatedValuesChanged();
        }

        internal void RenderBeam(esgLayer Layer, BeamTree tree, Color color)
        {
            tree.Color = color;
            if (RenderStyle == BeamRenderStyle.ColorList) tree.EnableColorList(Controller.Options.GetColorArray());
            if (Ghosted) tree.EnableGhosting();
            tree.IgnoreFirstBeam = true;
            CropBeam(tree);
            tree.ExtrudeZ = Probe.SidePosition;
            // The tree itself is only added to the layer when ShowCenterBeams is set.
            if (ShowCenterBeams) Layer.Add(tree);
        }

        internal void RenderNearField(BeamTree tree)
        {
            if (!ShowNearField || tree.FirstBeam() == null) return;
            // The near field comes from the first segment's length, corrected for the refracted
            // and wedge angles.
            tree.EnableNearField(NearFieldCorrected(tree.FirstBeam().Length, RefractedAngle, AlphaAngle(RefractedAngle)), Controller.Options.NearFieldColor);
        }

        internal void RenderGate(esgLayer Layer, BeamTree tree, esgPolyline path)
        {
            if (GateShow && !Ghosted) tree.EnableGateMarker(GateStart, GateLength, Probe.HasWedge, Controller.Options.GateColor);
        }

        /// <summary>
        /// Marks the focus on the beam; the catch points are not used by the single beam.
        /// </summary>
        internal void RenderFocus(BeamTree tree, esgPolyline path, esgPoint catchTransducerPoint, esgPoint catchWedgePoint)
        {
            // The reference line is rebuilt even when there is no focus.
            _lineFocusReference = Probe.ConstructFocusReferenceLine(FocusType, FocusLength);
            if (FocusType != FocusTypes.None && !Ghosted)
                tree.EnableFocusMarker((FocusMarker)FocusType, FocusLength, _lineFocusReference, Probe.HasWedge, Controller.Options.FocalPointColor);
        }

        /// <summary>
        /// Dimensions the surface distance from the beam's entry to its first return to the surface.
        /// </summary>
        internal void RenderDimensions(esgLayer Layer, esgPolyline path)
        {
            // Measures from path point 1 to point 3, so a path with fewer than four points gets no
            // dimension.
            if (!ShowSurfaceDistance || Ghosted || path == null || path.Points.Count < 4) return;
            Common.AddStandardDimension(Layer, path.Points[1], path.Points[3], 10, 0.8f, "");
        }

        internal void RenderElements(esgLayer Layer)
        {
            if (!Ghosted) RenderElementMarkers(Layer);
        }

        internal void RenderAScanChart(esgLayer Layer, BeamTree tree)
        {
            if (_aScanChart != null && !Ghosted) _aScanChart.Render();
        }

        /// <summary>
        /// The receive aperture on the catch probe, centred where the beam meets its transducer.
        /// </summary>
        internal void CalculateCatchElements(PABeam beam, PAProbe catchProbe, esgPoint catchIntersectPoint)
        {
            if (catchProbe == null || !catchIntersectPoint.IsValid) return;
            PATransducer catchTx = catchProbe.Transducer;
            esgLine baseline = catchTx.TransducerBaseline();
            // A point outside the 0.1 tolerance of the catch transducer's baseline gives no catch
            // elements.
            if (!baseline.OnLine(ref catchIntersectPoint, 0.1f)) return;
            // Reversed transducers are measured from the other end of the baseline.
            if (catchTx.TransducerReversed) baseline.Invert();
            double dist = catchIntersectPoint.Distance(baseline.Start) + catchTx.ElementWidth / 2 - UsedAperture / 2;
            // Example: intersection 20 from the baseline start, element width 0.5, UsedAperture 8
            // and pitch 0.6 give dist = 20 + 0.25 − 4 = 16.25. That is 16.25/0.6 + 1 ≈ 28.08, so
            // the start is element 28, clamped to at least 1.
            int start = Math.Max(1, (int)Math.Round(dist / catchTx.ElementPitch + 1));
            // The end is clipped to the transducer, so near the edge the receive aperture can be
            // shorter than ApertureElements.
            int end = Math.Min(catchTx.TotalElements, start + ApertureElements - 1);
            beam.CatchProbeID = CatchProbeID = catchProbe.ID;
            beam.CatchElementStart = CatchElementStart = start;
            beam.CatchElementEnd = CatchElementEnd = end;
        }

        #endregion

        #region A-scan source

        public List<BeamTree> GetAScanData()
        {
            List<BeamTree> result = new List<BeamTree>();
            // The result stays empty until a render has stored a tree.
            if (Beams.Count == 0 || Beams[0].LastRenderedBeamTree == null) return result;
            BeamTree tree = Beams[0].LastRenderedBeamTree;
            result.Add(tree);
            if (_showParallelBeams)
            {
                BeamTree top, bottom;
                // Adds the beams bounding the spread width on each side. Either may be null and is
                // then left out.
                Controller.srvBeam.BeamParallelBoundaries(tree, out top, out bottom, (float)BeamSpreadPieceShear(RefractedAngle), (float)BeamSpreadPieceCompress(RefractedAngle), _parallelSpreadWidth, !Probe.HasWedge);
                if (top != null) result.Add(top);
                if (bottom != null) result.Add(bottom);
            }
            // Every returned tree is tagged with the probe's wedge mode.
            foreach (BeamTree t in result) t.WedgeMode = Probe.WedgeMode.ToString();
            return result;
        }

        public TransducerBase GetTransducer()
        {
            return Probe.Transducer;
        }

        public WedgeBase GetWedge()
        {
            return Probe.Wedge;
        }

        public float FirstBeamLength()
        {
            // Gives the length of the first segment of the last traced path, or 0 when there is
            // none.
            return _beamPath == null || _beamPath.NumSegments == 0 ? 0 : (float)_beamPath.FirstSegment().Length;
        }

        public void InitConnection(AScanChart chart)
        {
            // The chart is only rendered while it is attached here.
            _aScanChart = chart;
        }

        public void Detach()
        {
            _aScanChart = null;
        }

        public void UpdateForm()
        {
            // A form refresh recomputes the calculated properties.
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

        #endregion

        #region XML

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = BuildXMLBaseNode(doc);
            node.AddFirstAttribute("BeamsetType", "utBeamsetSingle");
            node.AddAttribute("RefractedAngle", RefractedAngle);
            node.AddAttribute("ShowSurfaceDistance", ShowSurfaceDistance);
            node.AddAttribute("TxTargetDistance", _txTargetDistance);
            node.AddAttribute("RxTargetDistance", _rxTargetDistance);
            return node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // Nodes of any other beamset type are ignored.
            if (string.Compare(node.GetAttribute("BeamsetType"), "utBeamsetSingle") != 0) return;
            ParseXMLBaseNode(node);
            RefractedAngle = node.GetAttributeDouble("RefractedAngle", RefractedAngle);
            // A missing flag or distance resets to false or 0, unlike RefractedAngle, which keeps
            // its current value.
            ShowSurfaceDistance = node.GetAttributeBool("ShowSurfaceDistance", false);
            _txTargetDistance = node.GetAttributeDouble("TxTargetDistance", 0);
            _rxTargetDistance = node.GetAttributeDouble("RxTargetDistance", 0);
        }

        #endregion
    }
}
