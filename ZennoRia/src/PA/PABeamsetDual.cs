/*
 * Pairs the inherited transmit beamset with a second PABeamsetSingle for receive, and a receive
 * mode that defaults to pulse echo decides how the two are traced and drawn. RenderToLayer traces
 * the transmit beam. In the pitch-catch modes it then either traces the receive beamset from its
 * own settings, copies catch settings into it, or derives its skips and angle by projecting the
 * reflection at the weld boundary back onto the probe. Probe, weld exclusion and ghosting are
 * pushed to both halves. XML output folds the receive settings into the catch attributes and nests
 * the receive beamset as a child element.
 */
using System.Xml;
using System.Linq;

using MiraRa;
using SYTAREX.Services;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;

namespace ZennoRia.PA {
    public class PABeamsetDual : PABeamsetSingle {
        /// <summary>
        /// Current receive mode, exposed as ReceiveMode. It picks the branch in RenderToLayer,
        /// decides what RxElementUsage returns and controls how ShowCatch is set while saving.
        /// </summary>
        protected PAReceiveModesExtended ci;
        /// <summary>
        /// Receive beamset. Its traced path is kept in _rxBeamPath, and RenderRx draws nothing
        /// until that path is set.
        /// </summary>
        protected PABeamsetSingle _rx;
        protected MiraRa.esgPolyline _rxBeamPath;

        /// <summary>
        /// Skip limit for the trace toward the weld boundary in the auto pitch-catch modes. The
        /// receive limit below caps the projected catch beam.
        /// </summary>
        private int _txMaxSkips = 10;
        private int _rxMaxSkips = 10;

        public PABeamsetDual() {
            _rx = new PABeamsetSingle();
            _rx.BeamColorStart = System.Drawing.Color.Green;

            ci = PAReceiveModesExtended.PulseEcho;
        }

        public PABeamsetDual(SubjectPiece theSubjectPiece, PAProbe theProbe)
            : base(theSubjectPiece, theProbe) {
            _rx = new PABeamsetSingle(theSubjectPiece, theProbe);
            _rx.BeamColorStart = System.Drawing.Color.Green;
            ci = PAReceiveModesExtended.PulseEcho;
        }

        public override PAProbe Probe {
            set {
                base.Probe = value;
                // Forwards the probe so both halves stay on the same probe. The null check skips
                // this when there is no receive beamset.
                if (_rx != null) _rx.Probe = value;
            }
        }

        public override System.Drawing.Bitmap Glyph {
            get {
                return ZennoRia.Properties.Resources.beamSingle;
            }
        }

        public override PABeamset Clone() {
            PABeamsetDual n = new PABeamsetDual(this.SubjectPiece, Probe);
            n.Copy(this);
            return n;
        }

        public void Copy(PABeamsetDual source) {
            base.Copy(source);
            ci = source.ci;

            // The source's receive settings are copied into this instance's own _rx object, which
            // is then bound to this beamset's probe and subject piece.
            _rx.Copy(source._rx);
            _rx.Probe = Probe;
            _rx.SubjectPiece = this.SubjectPiece;
        }

        public override bool IsValid() {
            return base.IsValid() && _rx.IsValid();
        }

        public override void FitToTransducer() {
            base.FitToTransducer();

            // With no receive beamset there is nothing more to fit.
            if (_rx == null) return;

            _rx.FitToTransducer();
        }

        public override void RenderToLayer(esgLayer Layer) {
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            // The shared ray tracer's weld exclusion follows this class's IgnoreWeld, which is
            // true only when both halves ignore the weld.
            Controller.srvRayTrace.ExcludeGeometryTag = IgnoreWeld ? "WeldBevel" : "";

            BeamTree txBeamTree = null;
            _beamPath = null;

            BeamTree rxBeamTree = null;
            _rxBeamPath = null;

            ProbeBase catchBase;
            esgPoint catchTransducerPoint = esgPoint.EmptyPoint;
            esgPoint catchWedgePoint = esgPoint.EmptyPoint;
            // Manual mode traces transmit and receive independently, each with its own centre,
            // skips, angle and side position, so the receive settings are used exactly as they are
            // stored.
            if (ReceiveMode == PAReceiveModesExtended.PitchCatchManual) {
                ShowCatch = true;

                txBeamTree = base.CalculateBeam((double)BeamCenter, NumSkips, RefractedAngle, Probe.SidePosition);
                if (txBeamTree == null) return;

                _beamPath = (VelocityMode == VelocityModes.Compression ? txBeamTree.GetCompressBeamPath() : txBeamTree.GetShearBeamPath());

                RenderTx(Layer, txBeamTree, catchTransducerPoint, catchWedgePoint);

                rxBeamTree = _rx.CalculateBeam((double)_rx.BeamCenter, _rx.NumSkips, _rx.RefractedAngle, _rx.Probe.SidePosition);
                if (rxBeamTree == null) return;

                _rxBeamPath = (_rx.VelocityMode == VelocityModes.Compression ? rxBeamTree.GetCompressBeamPath() : rxBeamTree.GetShearBeamPath());

                RenderRx(Layer, rxBeamTree, catchTransducerPoint, catchWedgePoint);

            } else if (ReceiveMode == PAReceiveModesExtended.PitchCatchSimple) {
                // Simple mode lets the base class draw the transmit beam, then loads the catch
                // angle, aperture and probe ID into the receive beamset with no skips and no
                // focus. The transmit tree stays null, so the closing block still runs. There
                // RenderTx returns for this mode, and RenderRx returns because _rxBeamPath is
                // null.
                ShowCatch = true;

                base.RenderToLayer(Layer);

                _rx.Label = Label + " Rx";
                _rx.NumSkips = 0;
                _rx.IgnoreWeld = IgnoreWeld;
                _rx.VelocityMode = VelocityMode;
                _rx.RefractedAngle = CatchAngle;
                _rx.ApertureElements = CatchElements;
                _rx.StartElement = CatchElementStart;
                _rx.CatchProbeID = CatchProbeID;
                _rx.GateShow = false;

                _rx.FocusType = FocusTypes.None;
                _rx.FocusLength = 0;

            } else if (ReceiveMode == PAReceiveModesExtended.PitchCatchAuto || ReceiveMode == PAReceiveModesExtended.PitchCatchAutoModeConverted) {
                ShowCatch = true;

                // The auto modes first trace a longitudinal-mode copy of this beamset, keeping the
                // real mode as primary, with up to TxMaxSkips skips. The path up to the weld and
                // its boundary node come from this trace.
                PABeamsetSingle b = (PABeamsetSingle)Clone();
                b.VelocityMode = VelocityModes.Longitudinal;
                b.VelocityModePrimary = VelocityMode;

                BeamTree bevelTree = b.CalculateBeam((double)b.BeamCenter, TxMaxSkips, b.RefractedAngle, b.Probe.SidePosition);
                if (bevelTree == null) return;

                // Select to auto-render the original Shear beam or the converted Compression beam
                VelocityModes approachMode = VelocityMode;
                // The mode-converted variant receives in the other wave mode: shear becomes
                // compression, and any other mode becomes shear.
                if (ReceiveMode == PAReceiveModesExtended.PitchCatchAutoModeConverted)
                    approachMode = VelocityMode == VelocityModes.Shear ? VelocityModes.Compression : VelocityModes.Shear;

                BeamNode boundaryNode;
                esgPolyline p;
                // The path to the weld follows the transmit mode, not the approach mode. Its
                // segment count later sets the transmit skips.
                if (VelocityMode == VelocityModes.Shear) p = bevelTree.GetShearBeamPathToWeld(out boundaryNode);
                else p = bevelTree.GetCompressBeamPathToWeld(out boundaryNode);

                esgPolyline projectedPath = null;
                // Stays -1 when no projection runs. Otherwise CatchBeam sets it, and it becomes
                // the receive refracted angle.
                double latentTargetResolvedAngle = -1;
                if (approachMode == VelocityModes.Shear) {
                    // A projection needs the boundary node and its shear reflection. Without them
                    // projectedPath stays null, and the block at the end renders the beamset as in
                    // pulse echo.
                    if (boundaryNode != null && boundaryNode.ReflectShearNode != null) {
                        ZennoRia.UTObjects.Base.UTBeam l = new ZennoRia.UTObjects.Base.UTBeam();
                        l.Origin = boundaryNode.Point;
                        // The projected beam starts at the boundary point and heads toward the
                        // reflected node. It uses shear velocities in the probe and the piece, at
                        // most RxMaxSkips skips, and the probe's side position as its Z.
                        l.ProjectionAngle = boundaryNode.Point.Angle(boundaryNode.ReflectShearNode.Point);
                        l.VelocityProbe = Probe.VelocityShear;
                        l.VelocityPiece = this.SubjectPiece.VelocityShear;
                        l.Skips = RxMaxSkips;
                        l.Z = Probe.SidePosition;

                        BeamTree catchBeamTree = l.ProjectBeam(VelocityModes.Shear);

                        catchBeamTree.ExtrudeZ = Probe.SidePosition;

                        // Catch elements are computed only when the catching base is a
                        // phased-array probe, and only for the first beam of the set.
                        l.CatchBeam(Probe, catchBeamTree, CatchModes.SameOrientation, out catchBase, out latentTargetResolvedAngle, out catchTransducerPoint, out catchWedgePoint);
                        if (catchBase is PAProbe) CalculateCatchElements(Beams.First(), (PAProbe)catchBase, catchTransducerPoint);
                        projectedPath = catchBeamTree.GetShearBeamPath();
                    }
                } else {
                    // Same projection as the shear branch, but using the compression reflection
                    // and longitudinal velocities.
                    if (boundaryNode != null && boundaryNode.ReflectCompressNode != null) {
                        ZennoRia.UTObjects.Base.UTBeam l = new ZennoRia.UTObjects.Base.UTBeam();
                        l.Origin = boundaryNode.Point;
                        l.ProjectionAngle = boundaryNode.Point.Angle(boundaryNode.ReflectCompressNode.Point);
                        l.VelocityProbe = Probe.VelocityLong;
                        l.VelocityPiece = this.SubjectPiece.VelocityLong;
                        l.Skips = RxMaxSkips;
                        l.Z = Probe.SidePosition;

                        BeamTree catchBeamTree = l.ProjectBeam(VelocityModes.Compression);

                        catchBeamTree.ExtrudeZ = Probe.SidePosition;

                        l.CatchBeam(Probe, catchBeamTree, CatchModes.SameOrientation, out catchBase, out latentTargetResolvedAngle, out catchTransducerPoint, out catchWedgePoint);
                        if (catchBase is PAProbe) CalculateCatchElements(Beams.First(), (PAProbe)catchBase, catchTransducerPoint);
                        projectedPath = catchBeamTree.GetCompressBeamPath();
                    }
                }
                
                // Projected path should set the focus path, and skips & angle for the
                // output beam.
                if (projectedPath != null) {
                    // Counts the projected path's segments up to the one that ends at the catch
                    // wedge point. If the second segment ends there, numSkips is 2; with no match
                    // it ends at the segment count plus one.
                    int numSkips = 1;
                    foreach (esgLine l in projectedPath.Segments) {
                        if (l.EndPoint == catchWedgePoint) {
                            break;
                        }
                        numSkips++;
                    }

                    // So the projection can end "at" the point at the bottom of the line
                    NumSkips = p.NumSegments - 1;

                    // Shoot the real tx beam
                    txBeamTree = CalculateBeam((double)BeamCenter, NumSkips, RefractedAngle, Probe.SidePosition);

                    if (txBeamTree == null) return;

                    _beamPath = (VelocityMode == VelocityModes.Compression ? txBeamTree.GetCompressBeamPath() : txBeamTree.GetShearBeamPath());
                    // Beam length leaves out the first segment. A path of 60 whose first segment
                    // is 10 gives 50, so the focus goes at 49.9 and the target distance at 50.
                    double beamLength = this._beamPath.Length - this._beamPath.FirstSegment().Length;

                    // set up the focal plane
                    FocusType = FocusTypes.HalfPath;
                    FocusLength = (float)(beamLength - .1);

                    _txTargetDistance = beamLength;

                    RenderTx(Layer, txBeamTree, catchTransducerPoint, catchWedgePoint);
                    // Receive is set up only when both catch element bounds are non-zero;
                    // otherwise only the transmit beam is drawn.
                    if (Receiving) {
                        _rx.Label = Label + " Rx";
                        // The receive beamset takes the projection's skip count, the approach mode
                        // and the resolved angle, plus the catch aperture. Its focus is derived
                        // from its own traced path in the same way as the transmit focus.
                        _rx.NumSkips = numSkips;
                        _rx.IgnoreWeld = IgnoreWeld;
                        _rx.VelocityMode = approachMode;
                        _rx.RefractedAngle = latentTargetResolvedAngle;
                        _rx.ApertureElements = CatchElements;
                        _rx.StartElement = CatchElementStart;
                        _rx.CatchProbeID = CatchProbeID;
                        _rx.GateShow = false;
                        _rx.Ghosted = base.Ghosted;
                        rxBeamTree = _rx.CalculateBeam((double)_rx.BeamCenter, _rx.NumSkips, _rx.RefractedAngle, _rx.Probe.SidePosition);
                        if (rxBeamTree == null) return;

                        _rxBeamPath = (_rx.VelocityMode == VelocityModes.Compression ? rxBeamTree.GetCompressBeamPath() : rxBeamTree.GetShearBeamPath());
                        double rxBaseLength = this._rxBeamPath.Length - this._rxBeamPath.FirstSegment().Length;

                        // set up the focal plane
                        _rx.FocusType = FocusTypes.HalfPath;
                        _rx.FocusLength = (float)(rxBaseLength - .1);

                        _rxTargetDistance = rxBaseLength;

                        RenderRx(Layer, rxBeamTree, catchTransducerPoint, catchWedgePoint);
                    }
                }
            }

            // And, for PulseEcho (or if the receive resulted in null)
            if (txBeamTree == null) {
                // Pulse echo, simple mode and any auto mode without a projection reach this block.
                // The receive tree is a clone of the transmit tree, but RenderRx draws it only
                // outside pulse echo and only if _rxBeamPath was set earlier.
                txBeamTree = base.CalculateBeam((double)BeamCenter, NumSkips, RefractedAngle, Probe.SidePosition);
                if (txBeamTree == null) return;

                _beamPath = (VelocityMode == VelocityModes.Compression ? txBeamTree.GetCompressBeamPath() : txBeamTree.GetShearBeamPath());

                RenderTx(Layer, txBeamTree, catchTransducerPoint, catchWedgePoint);
                rxBeamTree = txBeamTree.Clone();
                RenderRx(Layer, rxBeamTree, catchTransducerPoint, catchWedgePoint);
            }

            // Raised only when rendering reaches this point; every early return above skips it.
            OnCalculatedValuesChanged();
        }

        private void RenderRx(esgLayer Layer, BeamTree rxBeamTree, esgPoint catchTransducerPoint, esgPoint catchWedgePoint) {
            // Needs a pitch-catch mode, a tree and a traced path. The receive beamset then draws
            // its focus, elements and beam, in that order, in its own start colour.
            if (ReceiveMode == PAReceiveModesExtended.PulseEcho) return;
            if (rxBeamTree == null) return;
            if (_rxBeamPath == null) return;
            _rx.RenderFocus(rxBeamTree, _rxBeamPath, catchTransducerPoint, catchWedgePoint);
            _rx.RenderElements(Layer);

            _rx.RenderBeam(Layer, rxBeamTree, _rx.BeamColorStart);
        }

        private void RenderTx(esgLayer Layer, BeamTree txBeamTree, esgPoint catchTransducerPoint, esgPoint catchWedgePoint) {
            // Simple mode skips this because base.RenderToLayer has already drawn the transmit
            // beam. The path-based steps read _beamPath, so the caller must set it first.
            if (ReceiveMode == PAReceiveModesExtended.PitchCatchSimple) return;
            if (txBeamTree == null) return;

            RenderBeamSpread(Layer, RefractedAngle, RefractedAngle);
            RenderNearField(txBeamTree);
            RenderGate(Layer, txBeamTree, _beamPath);
            RenderFocus(txBeamTree, _beamPath, catchTransducerPoint, catchWedgePoint);
            RenderDimensions(Layer, _beamPath);
            RenderElements(Layer);
            RenderAScanChart(Layer, txBeamTree);

            RenderBeam(Layer, txBeamTree, BeamColorStart);
        }

        // returns an empty array for pulse echo
        public override bool[] RxElementUsage {
            get {
                if (ci == PAReceiveModesExtended.PulseEcho) return new bool[] { };
                // In the pitch-catch modes, the receive elements are the receive beamset's
                // transmit element usage.
                return _rx.TxElementUsage;
            }
        }

        public PABeamsetSingle Rx {
            get {
                return _rx;
            }
            set {
                _rx = value;
            }
        }

        public PAReceiveModesExtended ReceiveMode {
            get {
                return ci;
            }
            set {
                ci = value;
            }
        }

        public bool Receiving {
            get {
                // A zero in either catch bound means no receive: a start of 0 with an end of 16
                // gives false.
                return CatchElementStart != 0 && CatchElementEnd != 0;
            }
        }

        public bool IgnoreWeld {
            get {
                // True only when both halves ignore the weld; setting it updates both halves.
                return base.IgnoreWeld && _rx.IgnoreWeld;
            }
            set {
                base.IgnoreWeld = value;
                _rx.IgnoreWeld = value;
            }
        }

        public bool Ghosted {
            get {
                return base.Ghosted && _rx.Ghosted;
            }
            set {
                base.Ghosted = value;
                _rx.Ghosted = value;
            }
        }

        public int TxMaxSkips {
            get {
                return _txMaxSkips;
            }
            set {
                _txMaxSkips = value;
            }
        }

        public int RxMaxSkips {
            get {
                return _rxMaxSkips;
            }
            set {
                _rxMaxSkips = value;
            }
        }

        public int RxApertureElements {
            get {
                return _rx.ApertureElements;
            }
        }

        public float RxStartElement {
            get {
                return _rx.StartElement;
            }
        }

        public int RxLastElementUsed {
            get {
                return _rx.LastElementUsed;
            }
        }

        public double RxRefractedAngle {
            get {
                return _rx.RefractedAngle;
            }
        }

        public string RxFocusInfo {
            get {
                return _rx.FocusInfo;
            }
        }

        public VelocityModes RxVelocityMode {
            get {
                return _rx.VelocityMode;
            }
        }

        public override XmlElement BuildXMLNode(XmlDocument doc) {
            // Receive settings are copied into the inherited catch fields before the base writes
            // its attributes, so the saved catch values mirror the receive beamset. ShowCatch is
            // forced on for the base write, then reset, so afterwards it is on for simple mode and
            // off for manual and auto. Pulse echo leaves it untouched.
            if (ci != PAReceiveModesExtended.PulseEcho) ShowCatch = true;
            CatchAngle = _rx.RefractedAngle;
            CatchElementStart = (int)_rx.StartElement;
            CatchApertureElements = _rx.ApertureElements;
            // Inclusive end of the receive aperture: a start of 33 with 16 elements gives 48.
            CatchElementEnd = (int)_rx.StartElement + _rx.ApertureElements - 1;
            CatchProbeID = _rx.CatchProbeID;
            CatchVelocityMode = _rx.VelocityMode;

            XmlElement node = base.BuildXMLNode(doc);
            // Relabels the type written by the base so that ParseXMLNode takes the dual branch
            // when the node is loaded.
            node.Attributes["BeamsetType"].Value = "utBeamsetDual";

            node.AddAttribute("ReceiveMode", (int)ci);

            node.AddAttribute("CatchVelocityMode", (int)_rx.VelocityMode);
            node.AddAttribute("CatchFocusLength", _rx.FocusLength);

            node.AppendChild(_rx.BuildXMLNode(doc));

            if (ci == PAReceiveModesExtended.PitchCatchManual || ci == PAReceiveModesExtended.PitchCatchAuto || ci == PAReceiveModesExtended.PitchCatchAutoModeConverted)
                ShowCatch = false;

            return node;
        }

        public override void ParseXMLNode(XmlElement node) {
            string beamsetType = node.GetAttribute("BeamsetType");

            // A single-beamset node is loaded into both halves from the same element. If it shows
            // a catch, the mode becomes simple pitch-catch; otherwise the receive mode keeps its
            // current value.
            if (beamsetType == "utBeamsetSingle") {
                base.ParseXMLNode(node);
                _rx.ParseXMLNode(node);
                _rx.BeamColorStart = System.Drawing.Color.Green;
                if (ShowCatch) ci = PAReceiveModesExtended.PitchCatchSimple;
            } else if (beamsetType == "utBeamsetDual") {
                // Dual nodes read the shared base fields and the transmit settings directly, using
                // defaults for missing attributes. Any other beamset type leaves this object
                // unchanged.
                ParseXMLBaseNode(node);
                VelocityMode = (VelocityModes)node.GetAttributeInt("VelocityMode", 1);
                RefractedAngle = node.GetAttributeFloat("RefractedAngle", 0);
                TxTargetDistance = node.GetAttributeDouble("TxTargetDistance", 0);
                RxTargetDistance = node.GetAttributeDouble("RxTargetDistance", 0);
                ci = (PAReceiveModesExtended)node.GetAttributeInt("ReceiveMode", 0);

                XmlElement rxNode = node.FindNode("Beamset");
                // With no nested Beamset child, the current receive beamset is kept.
                if (rxNode == null) return;

                // A new receive beamset is built on the document's subject piece and the current
                // probe before the nested node is parsed into it.
                _rx = new PABeamsetSingle(Document.SubjectPiece, Probe);
                _rx.ParseXMLNode(rxNode);
            }
        }
    }
}
