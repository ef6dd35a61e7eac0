/*
 * Models a phased-array beamset aimed at one reflector point. It traces a ray backwards from the
 * target toward the probe, finds which probe elements catch it, and then recalculates the forward
 * beam from those elements while the target face is made reflective. RenderToLayer drives the
 * whole sequence. The transmit pass sets refracted angle, aperture, start element, focus length
 * and gate start on this beamset. For pitch-catch receive modes, a second pass does the same for
 * the inherited _rx beamset, using either a manual angle or one derived from the reflection.
 * CalculateCatchElements turns a hit point on a transducer baseline into an element range, and the
 * validity flags, intersections and focus points are recomputed on each render rather than saved
 * to XML.
 */
using ZennoRia.UTObjects.Weld;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SYTAREX.Services;
using MiraRa;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.UTObjects.Base;


namespace ZennoRia.PA
{
    /// <summary>
    ///  The beam engines for Corner and Targetted are based on the Single engine, it uses the target, angle, and side,
    /// in addition to offsets and skips for that stage, with the tx having an offset that calculated
    /// from the beam to the reflector.
    /// </summary>
    public class PABeamsetTargetted : PABeamsetDual
    {
        /// <summary>
        /// Point that both the transmit and receive rays are traced back from; it is also the
        /// centre of TargetFace and the point each focus is snapped to.
        /// </summary>
        private esgPoint _target;
        /// <summary>
        /// Orientation of the target. Both projection angles start at 90 plus this value, and
        /// TargetFace runs at plus and minus 90 from it.
        /// </summary>
        private double _targetAngle;
        /// <summary>
        /// Decides whether inspection angles are added (Left) or subtracted (Right) in the
        /// projection angle; for transmit, Symmetric falls back to the sign of the probe's
        /// FrontPosition.
        /// </summary>
        private WeldZone.ZoneSides _targetSide;

        /// <summary>
        /// PulseEcho uses only the transmit pass; PitchCatchManual, PitchCatchAuto and
        /// PitchCatchAutoModeConverted also run the receive pass.
        /// </summary>
        protected PAReceiveModes _receiveMode; // Receive mode


        /// <summary>
        /// Where the transmit path, extended past its last point, crosses TargetFace; recomputed on
        /// each render and never saved.
        /// </summary>
        private esgPoint _txTargetIntersection;
        private esgPoint _txFocusPoint;
        /// <summary>
        /// Inspection angle used by the transmit trace; while _txSkipped is true the trace uses 180
        /// minus this value instead.
        /// </summary>
        private double _txInspectionAngle = 45;
        private bool _txSkipped = true;
        private bool _txValid = false;

        /// <summary>
        /// In PitchCatchManual this is an input. In the auto modes RenderToLayer overwrites it with
        /// the angle derived from the reflected beam.
        /// </summary>
        private double _rxInspectionAngle;
        private esgPoint _rxTargetIntersection;
        private esgPoint _rxFocusPoint;
        private bool _rxSkipped = true;
        private bool _rxValid = false;


        /// <summary>
        /// Subtracted from the focus length to place the gate start.
        /// </summary>
        private double _gateOffset;


        /// <summary>
        /// Clone uses the other constructor, so a copy shares the subject piece and probe of its
        /// source.
        /// </summary>
        public PABeamsetTargetted() { }
        public PABeamsetTargetted(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe) { }

        public PAReceiveModes ReceiveMode { get { return _receiveMode; } set { _receiveMode = value; } }


        // Base parameters
        public esgPoint Target { get { return _target; } set { _target = value; } }
        public double TargetAngle { get { return _targetAngle; } set { _targetAngle = value; } }


        // Facing text to reference the target reflector
        public WeldZone.ZoneSides TargetSide { get { return _targetSide; } set { _targetSide = value; } }


        // Line representing the targettable face
        public esgLine TargetFace { get { return new esgLine(_target.Project(5, _targetAngle + 90, PointTypes.UserInput), _target.Project(5, _targetAngle - 90, PointTypes.UserInput), GeometryCategories.Custom); } }



        public double TxInspectionAngle { get { return _txInspectionAngle; } set  { _txInspectionAngle = value; } }
        public bool TxSkipped { get { return _txSkipped; }  set { _txSkipped = value; }  }

        public double RxInspectionAngle { get { return _rxInspectionAngle; } set { _rxInspectionAngle = value; } }
        public bool RxSkipped { get { return _rxSkipped; } set { _rxSkipped = value; }  }


        public bool TxValid { get { return _txValid; } set { _txValid = value; } }
        public bool RxValid { get { return _rxValid; } set { _rxValid = value; }  }
        /// <summary>
        /// Pulse echo has no receive pass, so only transmit validity counts; every other mode needs
        /// both passes to have found catching elements.
        /// </summary>
        public bool Valid
        {
            get
            {
                if (_receiveMode == PAReceiveModes.PulseEcho)
                    return TxValid;
                else
                    return TxValid && RxValid;
            }
        }



        public double GateOffset { get { return _gateOffset; }  set  { _gateOffset = value;    }  }
        /// <summary>
        /// Example: a focus length of 30 with a gate offset of 5 gives a gate start of 25.
        /// FocusLength is set by the transmit pass of RenderToLayer, so this reflects the most
        /// recent render.
        /// </summary>
        public double GateStart { get { return FocusLength - _gateOffset; } }




        public esgPoint TxTargetIntersection { get { return _txTargetIntersection; } set { _txTargetIntersection = value; } }
        public esgPoint RxTargetIntersection { get { return _rxTargetIntersection; } set { _rxTargetIntersection = value; } }
        public esgPoint TxFocusPoint { get { return _txFocusPoint; } set { _txFocusPoint = value; } }
        public esgPoint RxFocusPoint { get { return _rxFocusPoint; } set { _rxFocusPoint = value; } }





        public override Bitmap Glyph
        {
            get
            {
                return Properties.Resources.beamSingle;
            }
        }




        /// <summary>
        /// The copy carries the last computed validity flags, intersections and focus points as
        /// well as the inputs.
        /// </summary>
        public override PABeamset Clone()
        {
            PABeamsetTargetted theBeamset = new PABeamsetTargetted(this.SubjectPiece, this.Probe);
            theBeamset.Copy(this);
            return theBeamset;
        }

        public void Copy(PABeamsetTargetted source)
        {
            // Base state is copied first, then the targetted fields are copied on top of it.
            base.Copy(source);
            _target = source._target;
            _targetAngle = source._targetAngle;
            _targetSide = source._targetSide;
            _receiveMode = source._receiveMode;

            _txInspectionAngle = source._txInspectionAngle;
            _txSkipped = source._txSkipped;
            _txValid = source._txValid;
            _txTargetIntersection = source._txTargetIntersection;
            _txFocusPoint = source._txFocusPoint;

            _rxInspectionAngle = source._rxInspectionAngle;
            _rxSkipped = source._rxSkipped;
            _rxValid = source._rxValid;
            _rxTargetIntersection = source._rxTargetIntersection;
            _rxFocusPoint = source._rxFocusPoint;

            _gateOffset = source._gateOffset;
        }



        public override void RenderToLayer(esgLayer Layer)
        {
            // Rendering is skipped for a hidden beamset unless the controller is set to ignore
            // visibility.
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility)
                return;

            // Replaced by a single placeholder beam. The transmit pass writes start element and
            // aperture to it, and RenderTx and RenderRx read and write it through Beams.First().
            this.Beams = new List<PABeam>(); // Clone to get new beams
            PABeam tempBeam = new PABeam();
            this.Beams.Clear();
            this.Beams.Add(tempBeam);         // Always set the first beam as a minimum



            // Geometry tagged WeldBevel is excluded from this and later ray traces; the tag is not
            // reset at the end of this method.
            Controller.srvRayTrace.ExcludeGeometryTag = "WeldBevel";


            
            // What face are we aiming for. Make sure distance isn't very large
            esgLine TargetFace = this.TargetFace;
            // TargetFace builds a new 10-long segment on every read, reaching 5 either side of the
            // target at plus and minus 90 from the target angle. It is flagged reflective and is
            // only added to Controller.ReflectiveGeometries around the CalculateBeam calls.
            TargetFace.Reflective = true;

            // Determines if transmit and receive are valid
            _rxValid = false;
            // Both flags are cleared first, so any early return leaves the corresponding pass
            // invalid.
            _txValid = false;


            BeamTree Tx_BeamTree = null;
            // Cleared so that a failed pass cannot reuse the path from the previous render.
            _beamPath = null;


            #region Tx

            // By default the beam projects at same 90 degree angle relative to the surface
            double ProjectionAngle = 90;
            // Worked example with target angle 0 and inspection angle 45. Left and skipped gives
            // 90 + 135 = 225, Left and unskipped gives 135, and Right and skipped gives 90 - 135 =
            // -45. Symmetric with FrontPosition exactly 0 matches neither branch and stays at 90
            // plus the target angle.
            ProjectionAngle += _targetAngle;


            // The probe must be positioned to ascertain if we add or subtract the skipped inspection angle
            if (_targetSide == WeldZone.ZoneSides.Left || (_targetSide == WeldZone.ZoneSides.Symmetric && this.Probe.FrontPosition < 0))
                ProjectionAngle += _txSkipped ? 180 - _txInspectionAngle : _txInspectionAngle;
            else if (_targetSide == WeldZone.ZoneSides.Right || (_targetSide == WeldZone.ZoneSides.Symmetric && this.Probe.FrontPosition > 0))
                ProjectionAngle -= _txSkipped ? 180 - _txInspectionAngle : _txInspectionAngle;


            // Determine velocity
            float _shearVelocityProbe = this.VelocityMode == VelocityModes.Shear ? Probe.VelocityShear : Probe.VelocityLong;
            // Any velocity mode other than Shear takes the longitudinal velocities of both probe
            // and piece.
            float _shearVelocityPiece = this.VelocityMode == VelocityModes.Shear ? this.SubjectPiece.VelocityShear : this.SubjectPiece.VelocityLong;

            // Project the beam!
            UTBeam TxBeam = new UTBeam();
            // The ray starts at the target and runs back toward the probe face, allowing up to
            // TxMaxSkips skips at the probe's side position.
            TxBeam.Origin = _target;
            TxBeam.ProjectionAngle = ProjectionAngle;
            TxBeam.VelocityProbe = _shearVelocityProbe;
            TxBeam.VelocityPiece = _shearVelocityPiece;
            TxBeam.Skips = this.TxMaxSkips;
            TxBeam.Z = this.Probe.SidePosition;
            BeamTree projectedBeam = TxBeam.ProjectBeam(this.VelocityMode);
            projectedBeam.ExtrudeZ = Probe.SidePosition;


            // Let's validate the beam by casting up to probes
            bool CatchProbeFound = false;
            // Candidates are tried in the order CatchBeams returns them. The first one whose
            // element range fits the transducer is used, and the rest are ignored.
            var candidateProbes = TxBeam.CatchBeams(Probe, projectedBeam, CatchModes.Single);
            if (candidateProbes.Any())
            {
                esgPolyline beampath = new esgPolyline();
                foreach (var candidateProbe in candidateProbes)
                {
                    // Correct the angle
                    double refAngle = AlphaAngle(candidateProbe.Angle);
                    // The caught ray's angle passes through AlphaAngle and the probe offset angle
                    // to give the refracted angle for the forward beam.
                    candidateProbe.Angle = CalculateRefractedAngle(refAngle + Probe.OffsetAngle);

                    // beam path
                    beampath = VelocityMode == VelocityModes.Shear ? projectedBeam.GetShearBeamPath() : projectedBeam.GetCompressBeamPath();

                    // Validate elements
                    CatchProbeFound = CalculateCatchElements(this, candidateProbe.Probe as PAProbe, candidateProbe.TransducerPoint);
                    // CalculateCatchElements receives this beamset, so on success it also sets
                    // this.Probe to the catching probe, and every later Probe reference in this
                    // pass uses that probe.
                    if (CatchProbeFound)
                    {
                        // Find the number of segments in the intersection, then mark as skips
                        int numSkips = 1;
                        // Counts segments up to the one ending at the piece exit point. Example:
                        // if the exit is at the end of the second segment, the count is 1, then 2,
                        // and the loop stops there, giving two skips. If no segment ends exactly
                        // at the exit point, the count finishes at the segment count plus one.
                        foreach (esgLine line in beampath.Segments)
                        {
                            if (line.EndPoint == candidateProbe.PieceExitPoint)
                                break;
                            numSkips++;
                        }

                        this.NumSkips = numSkips;


                        this.IgnoreWeld = this.IgnoreWeld; // Update the references for both transmit and remitting beams
                        this.VelocityMode = this.VelocityMode;


                        this.RefractedAngle = candidateProbe.Angle;
                        // Aperture and start element are taken from the catch range just computed,
                        // then mirrored onto the placeholder beam.
                        this.ApertureElements = this.CatchElements;
                        this.StartElement = this.CatchElementStart;


                        // Apply the properties to the rendered beam
                        tempBeam.StartElement = (int)StartElement;
                        tempBeam.ApertureElements = ApertureElements;
                        

                        // The face is removed before the null check, so an aborted pass does not
                        // leave it in the shared list. Returning here also skips the receive pass
                        // and OnCalculatedValuesChanged.
                        Controller.ReflectiveGeometries.Add(TargetFace);
                        Tx_BeamTree = this.CalculateBeam(BeamCenter, NumSkips, RefractedAngle, Probe.SidePosition);
                        Controller.ReflectiveGeometries.Remove(TargetFace);
                        if (Tx_BeamTree == null) return; // Abort! No valid path


                        _beamPath = VelocityMode == VelocityModes.Compression ? Tx_BeamTree.GetCompressBeamPath() : Tx_BeamTree.GetShearBeamPath();
                        // With a wedge, a path of fewer than two segments ends rendering without
                        // marking transmit valid.
                        if (Probe.HasWedge && _beamPath.NumSegments < 2)
                            return;


                        // Locate a focal point that passes through the target, for which we want to move the wedge
                        esgPolyline extendedBeamPath = (esgPolyline)_beamPath.Clone();
                        // Extending the last segment by 10 along its own angle lets a path that
                        // stops short of TargetFace still intersect it.
                        extendedBeamPath.AddRelativePoint(10, (float)extendedBeamPath.LastSegment().Angle);

                        int interceptIndex;
                        extendedBeamPath.Intersect(ref TargetFace, out _txTargetIntersection, out interceptIndex);

                        esgPoint targetpoint = _target;
                        // The target is snapped onto the path within tolerance 1; if nothing lies
                        // that close, the result is empty and the path's last point becomes the
                        // focus.
                        _beamPath.SnapNearest(targetpoint, 1, out targetpoint);

                        if (targetpoint.IsEmpty) targetpoint = _beamPath.LastPoint;
                        _txFocusPoint = targetpoint;

                        double distMeasured, distParallel;
                        // The distance along the path to the focus point becomes a half-path focus
                        // length and is also kept in _txTargetDistance.
                        _beamPath.DistanceAlongPath(ref targetpoint, out distMeasured, out distParallel);
                        this.FocusType = FocusTypes.HalfPath;
                        this.FocusLength = (float)distMeasured;
                        _txTargetDistance = distMeasured;


                        GateShow = true;
                        // This reads the local GateStart, which uses the FocusLength set just
                        // above, and stores the result in the base class gate start.
                        base.GateStart = (float)GateStart;


                        RenderTx(Layer, Tx_BeamTree, candidateProbe.TransducerPoint, candidateProbe.PieceExitPoint);
                        _txValid = true;
                        // Stops at the first candidate that rendered, so _txValid marks exactly
                        // that one.
                        break;
                    }
                }


                if (!_txValid)
                {
                    // When no candidate fit, the back-projected path of the last candidate tried
                    // is drawn dotted: red, or translucent light gray when ghosted.
                    beampath.Color = this.Ghosted ? Color.FromArgb(100, Color.LightGray) : Color.Red;
                    beampath.LineDashStyle = DashStyle.Dot;
                    Layer.Add(beampath);
                }
            }

            #endregion




            #region Rx


            BeamTree rxBeamTree = null;
            _rxBeamPath = null;           



            // Zero marks that there is no receive beam. It stays 0 in pulse echo, when an auto
            // mode has no catch probe, or when the face node has no reflected node, and the
            // projection pass runs only for other values.
            double rxProjectionAngle = 0;
            // The receive velocity mode comes from the _rx beamset, not from this one.
            VelocityModes rxVMode = _rx.VelocityMode;


            if (ReceiveMode == PAReceiveModes.PitchCatchManual)
            {
                ShowCatch = false;

                // Uses the same formula as transmit with the receive angle and skip flag.
                // Symmetric has no FrontPosition fallback here, so it keeps 90 plus the target
                // angle.
                rxProjectionAngle = 90;
                rxProjectionAngle += _targetAngle;

                // The probe must be positioned to ascertain if we add or subtract the skipped inspection angle
                if (_targetSide == WeldZone.ZoneSides.Left)
                    rxProjectionAngle += _rxSkipped ? 180 - _rxInspectionAngle : _rxInspectionAngle;
                else if (_targetSide == WeldZone.ZoneSides.Right)
                    rxProjectionAngle -= _rxSkipped ? 180 - _rxInspectionAngle : _rxInspectionAngle;

            }
            else if (CatchProbeFound && (ReceiveMode == PAReceiveModes.PitchCatchAuto || ReceiveMode == PAReceiveModes.PitchCatchAutoModeConverted))
            {
                // This branch runs only when the transmit pass found elements. Every path that
                // sets CatchProbeFound either returns early or sets _txValid, so reaching this
                // point implies a valid transmit pass.
                ShowCatch = true; // We are looking at the beam itself

                // Start by cloning so we get exact replicas of our transmit beam we eventually want to reuse at the end
                PABeamsetSingle partner = (PABeamsetSingle)Clone();
                // The partner is a full copy of this beamset, traced in Shear_Converted mode with
                // the transmit mode kept as the primary mode.
                partner.VelocityMode = VelocityModes.Shear_Converted;
                partner.VelocityModePrimary = VelocityMode;


                // Lets get our reflectors projected
                Controller.ReflectiveGeometries.Add(TargetFace);
                // RxMaxSkips plus NumSkips lets the partner trace reach the target and continue
                // after reflecting off the face.
                BeamTree beamTreetoPartner = partner.CalculateBeam(partner.BeamCenter, RxMaxSkips + NumSkips, partner.RefractedAngle, partner.Probe.SidePosition);
                Controller.ReflectiveGeometries.Remove(TargetFace);
                if (beamTreetoPartner == null) return; // Abort! No valid path


                // Validate the first intersection with the cast face and start the receive beam
                BeamNode n;
                // n receives the path node where the beam meets TargetFace, or stays null if it
                // never does.
                if (VelocityMode == VelocityModes.Shear)
                    beamTreetoPartner.GetShearBeamPathToGraphic(TargetFace, out n);
                else
                    beamTreetoPartner.GetCompressBeamPathToGraphic(TargetFace, out n);

                // Resolve the angle through the vector(s) of the node
                if (n != null)
                {
                    // The receive angle is the direction from the face node to its reflected node:
                    // shear when rx is shear and that node exists, otherwise compression. If
                    // neither exists the angle stays 0.
                    if (rxVMode == VelocityModes.Shear && n.ReflectShearNode != null)
                        rxProjectionAngle = n.Point.Angle(n.ReflectShearNode.Point);
                    else if (n.ReflectCompressNode != null)
                        rxProjectionAngle = n.Point.Angle(n.ReflectCompressNode.Point);
                }


                // Converts the projection angle back to an inspection angle relative to the
                // target. Example with target angle 0, Left side and projection 225: tx skipped
                // gives 225 - 90 = 135, and unskipped gives 180 - 135 = 45. Right and Symmetric
                // take the absolute value when skipped and subtract a further 180 when not. These
                // branches test _txSkipped, not _rxSkipped.
                _rxInspectionAngle = rxProjectionAngle;
                _rxInspectionAngle -= 90;


                // Translate to the target angle
                if (_targetSide == WeldZone.ZoneSides.Left)
                {
                    if (_txSkipped)
                        _rxInspectionAngle -= _targetAngle;
                    else
                    {
                        _rxInspectionAngle -= _targetAngle;
                        _rxInspectionAngle = 180 - _rxInspectionAngle;
                    }
                }
                else
                {
                    if (_txSkipped)
                    {
                        _rxInspectionAngle -= _targetAngle;
                        _rxInspectionAngle = Math.Abs(_rxInspectionAngle);
                    }
                    else
                    {
                        _rxInspectionAngle -= _targetAngle;
                        _rxInspectionAngle -= 180;
                    }
                }
            }


            #endregion
            

            #region Rx

            // Rx may have a different beam angle, due to the fact it is reflected. This can allow it to be steered
            // for maximum SNR.
            if (rxProjectionAngle != 0)
            {
                // Determine velocity
                float rxVelocityProbe = rxVMode == VelocityModes.Shear ? Probe.VelocityShear : Probe.VelocityLong;
                // Same velocity rule as transmit, but keyed on the receive velocity mode.
                float rxVelocityPiece = rxVMode == VelocityModes.Shear ? this.SubjectPiece.VelocityShear : this.SubjectPiece.VelocityLong;


                // Project the beam!
                UTBeam RxBeam = new UTBeam();
                // The receive ray also starts at the target with up to RxMaxSkips skips, and is
                // caught with SameOrientation instead of Single.
                RxBeam.Origin = _target;
                RxBeam.ProjectionAngle = rxProjectionAngle;
                RxBeam.VelocityProbe = rxVelocityProbe;
                RxBeam.VelocityPiece = rxVelocityPiece;
                RxBeam.Skips = this.RxMaxSkips;
                RxBeam.Z = this.Probe.SidePosition;
                BeamTree rxProjectedBeam = RxBeam.ProjectBeam(rxVMode);
                rxProjectedBeam.ExtrudeZ = Probe.SidePosition;


                // Let's validate the beam by casting up to probes
                var rxCandidateProbes = RxBeam.CatchBeams(Probe, rxProjectedBeam, CatchModes.SameOrientation);
                if (rxCandidateProbes.Any())
                {
                    esgPolyline beampath = new esgPolyline();
                    foreach (var candidateProbe in rxCandidateProbes)
                    {
                        // Correct the angle
                        double refAngle = AlphaAngle(candidateProbe.Angle);
                        candidateProbe.Angle = CalculateRefractedAngle(refAngle + Probe.OffsetAngle);

                        // beam path
                        beampath = rxVMode == VelocityModes.Shear ? rxProjectedBeam.GetShearBeamPath() : rxProjectedBeam.GetCompressBeamPath();


                        // Validate elements
                        bool RxCatchElements = CalculateCatchElements(Rx, candidateProbe.Probe as PAProbe, candidateProbe.TransducerPoint);
                        // Rx is passed here, so the catch range, catch probe ID and Probe are
                        // written to the receive beamset, not to this one.
                        if (RxCatchElements)
                        {
                            // Find the number of segments in the intersection, then mark as skips
                            int numSkips = 1;
                            // Same skip counting as in the transmit pass.
                            foreach (esgLine line in beampath.Segments)
                            {
                                if (line.EndPoint == candidateProbe.PieceExitPoint)
                                    break;
                                numSkips++;
                            }


                            // Load rx parameters.
                            _rx.Label = this.Label + " Rx";
                            // The receive beamset takes this beamset's label with " Rx" appended,
                            // its weld setting and its ghosting, and has its own gate hidden.
                            _rx.NumSkips = numSkips;
                            _rx.IgnoreWeld = this.IgnoreWeld;        // Update the references for both transmit and remitting beams
                            _rx.VelocityMode = rxVMode;
                            _rx.RefractedAngle = candidateProbe.Angle;
                            _rx.ApertureElements = Rx.CatchElements;
                            _rx.StartElement = Rx.CatchElementStart;
                            _rx.CatchProbeID = Rx.CatchProbeID;
                            _rx.GateShow = false;
                            _rx.Ghosted = Ghosted;


                            // Same add-then-remove of the reflective face as the transmit pass; a
                            // null tree returns before OnCalculatedValuesChanged.
                            Controller.ReflectiveGeometries.Add(TargetFace);
                            rxBeamTree = _rx.CalculateBeam(_rx.BeamCenter, _rx.NumSkips, _rx.RefractedAngle, _rx.Probe.SidePosition);
                            Controller.ReflectiveGeometries.Remove(TargetFace);
                            if (rxBeamTree == null) return; // Abort! No valid path


                            _rxBeamPath = _rx.VelocityMode == VelocityModes.Compression ? rxBeamTree.GetCompressBeamPath() : rxBeamTree.GetShearBeamPath();
                            // Same wedge rule as transmit: fewer than two segments ends rendering
                            // with receive still invalid.
                            if (Probe.HasWedge && _rxBeamPath.NumSegments < 2)
                                return;


                            // Locate a focal point that passes through the target, for which we want to move the wedge
                            esgPolyline rxExtendedBeamPath = (esgPolyline)_rxBeamPath.Clone();
                            // Same extension by 10 so that a short path can still cross
                            // TargetFace.
                            rxExtendedBeamPath.AddRelativePoint(10, (float)rxExtendedBeamPath.LastSegment().Angle);
                            
                            
                            int rxInterceptIndex;
                            rxExtendedBeamPath.Intersect(ref TargetFace, out _rxTargetIntersection, out rxInterceptIndex);

                            esgPoint rxtargetpoint = _target;
                            _rxBeamPath.SnapNearest(rxtargetpoint, 1, out rxtargetpoint);

                            if (rxtargetpoint.IsEmpty) rxtargetpoint = _rxBeamPath.LastPoint;
                            _rxFocusPoint = rxtargetpoint;

                            double distMeasured, distParallel;
                            _rxBeamPath.DistanceAlongPath(ref rxtargetpoint, out distMeasured, out distParallel);
                            _rx.FocusType = FocusTypes.HalfPath;
                            // The receive focus is set on _rx and kept in _rxTargetDistance; no
                            // gate is derived for receive.
                            _rx.FocusLength = (float)distMeasured;
                            _rxTargetDistance = distMeasured;


                            RenderRx(Layer, rxBeamTree, candidateProbe.TransducerPoint, candidateProbe.PieceExitPoint);
                            _rxValid = true;
                            // Keeps the first receive candidate that fits.
                            break;
                        }
                    }


                    if (!_rxValid)
                    {
                        // Failure is drawn the same way as transmit, using the last receive
                        // candidate tried.
                        beampath.Color = this.Ghosted ? Color.FromArgb(100, Color.LightGray) : Color.Red;
                        beampath.LineDashStyle = DashStyle.Dot;
                        Layer.Add(beampath);
                    }
                }


            }



            #endregion


            // Reached only when no early return fired; it is raised even when one or both passes
            // found no catching elements.
            OnCalculatedValuesChanged();
        }


        /// <summary>
        /// Maps the point where a traced ray hits a probe's transducer baseline to a contiguous
        /// element range centred on the used aperture of the beam passed in. On success it writes
        /// start, end, probe ID and Probe onto that beam.
        /// </summary>
        protected bool CalculateCatchElements(PABeamsetSingle beam, PAProbe catchProbe, esgPoint catchIntersectPoint)
        {
            // Cleared first so that any false return leaves no catch range from an earlier call.
            beam.CatchProbeID = null;
            beam.CatchElementStart = 0;
            beam.CatchElementEnd = 0;


            if (catchProbe == null)
                return false;


            if (!catchIntersectPoint.IsValid)
                return false;


            PATransducer catchTransducer = catchProbe.Transducer;
            esgLine baseline = catchTransducer.TransducerBaseline();
            // The hit point must lie within 0.1 of the transducer baseline.
            if (!baseline.OnLine(ref catchIntersectPoint, 0.1f))
                return false; // Not on base line at all! Abort!


            // For a reversed transducer the baseline is inverted, so the distance below is
            // measured from its other end.
            if (catchTransducer.TransducerReversed)
                baseline.Invert();


            // Example: with the hit 10 from the start, element width 0.5 and used aperture 4, the
            // start is 10 + 0.5 - 2 = 8.5.
            double startAperture = catchIntersectPoint.Distance(baseline.Start) + catchTransducer.ElementWidth;
            startAperture -= beam.UsedAperture / 2;


            // Continuing the example with pitch 0.6: (8.5 - 0.25) / 0.6 + 1 = 14.75, which rounds
            // to element 15. Math.Round rounds exact midpoints to even, and elements are numbered
            // from 1.
            int StartElement = (int)Math.Round((startAperture - catchTransducer.ElementWidth / 2) / catchTransducer.ElementPitch + 1);


            if (StartElement < 1)
                return false; // Element(s) don't exist at this spot

            // With 16 aperture elements, the range 15 to 30 fits a 32-element transducer, but a
            // start of 20 would end at 35 and fail.
            int endElem = StartElement + beam.ApertureElements - 1;
            if (endElem > catchTransducer.TotalElements)
                return false; // Element(s) don't exist at this spot


            beam.CatchElementStart = StartElement;
            beam.CatchElementEnd = endElem;
            beam.CatchProbeID = catchProbe.ID;
            // The beam's probe is replaced by the catching probe.
            beam.Probe = catchProbe;

            return true;
        }





        private void RenderRx(esgLayer Layer, BeamTree rxBeamTree, esgPoint catchTransducerPoint, esgPoint catchWedgePoint)
        {
            // Drawn only in pitch-catch modes when both the receive tree and the receive path
            // exist.
            if (ReceiveMode != PAReceiveModes.PulseEcho && rxBeamTree != null && _rxBeamPath != null)
            {
                this._rx.Beams.First().LastRenderedBeamTree = rxBeamTree;

                // Render!
                _rx.RenderFocus(rxBeamTree, _rxBeamPath, catchTransducerPoint, catchWedgePoint);
                _rx.RenderElements(Layer);
                _rx.RenderBeam(Layer, rxBeamTree, _rx.BeamColorStart);

                BeamCorrection corr;
                FocalLawFinder theFinder;
                _rx.GetDefaultFinderAndBeamCorrection(Layer, out theFinder, out corr);
                _rx.RenderFocusCalculations(Layer, corr, theFinder, 50, true, true);

                // After the receive render calls, the receive delays, angle, element range and
                // probe ID are copied onto this beamset's first beam as its catch data.
                Beams.First().LastCatchCalculatedDelays = _rx.Beams.First().LastCalculatedDelays;
                Beams.First().CatchAngle = _rx.RefractedAngle;
                Beams.First().CatchElementStart = _rx.CatchElementStart;
                Beams.First().CatchElementEnd = _rx.CatchElementEnd;
                Beams.First().CatchProbeID = _rx.CatchProbeID;

                RenderElements(Layer);
            }
        }


        private void RenderTx(esgLayer Layer, BeamTree txBeamTree, esgPoint catchTransducerPoint, esgPoint catchWedgePoint)
        {
            // Skipped when the transmit tree is null; otherwise spread, near field, gate, focus,
            // focal laws, dimensions, elements, A-scan and beam are drawn in that order.
            if (txBeamTree != null)
            {
                RenderBeamSpread(Layer, RefractedAngle, RefractedAngle);

                // Render!
                RenderNearField(txBeamTree);
                RenderGate(Layer, txBeamTree, _beamPath);
                RenderFocus(txBeamTree, _beamPath, catchTransducerPoint, catchWedgePoint);

                // The first beam keeps the rendered tree and refracted angle for later reads
                // through Beams.First().
                this.Beams.First().LastRenderedBeamTree = txBeamTree;
                this.Beams.First().RefractedAngle = RefractedAngle;


                BeamCorrection corr;
                FocalLawFinder theFinder;
                GetDefaultFinderAndBeamCorrection(Layer, out theFinder, out corr);
                // Render the focus calculations here
                RenderFocusCalculations(Layer, corr, theFinder, 50, true, true);

                RenderDimensions(Layer, _beamPath);
                RenderElements(Layer);
                RenderAScanChart(Layer, txBeamTree);
                RenderBeam(Layer, txBeamTree, BeamColorStart);
            }
        }



        public override bool[] RxElementUsage
        {
            get
            {
                // Pulse echo reports no receive elements; otherwise the receive beamset's transmit
                // usage is returned as this beamset's receive usage.
                if (_receiveMode == PAReceiveModes.PulseEcho)
                    return new bool[0];
                else
                    return _rx.TxElementUsage;
            }
        }





        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            // Dragging is never done with receiving, because it entwines the tx and rx. Just for cosmetics sake because
            // when show after it is generated we hide the tx (since this represents a result from it)
            if (_receiveMode != PAReceiveModes.PulseEcho)
                ShowCatch = true;

            // ShowCatch is set on this object itself before the base node is built, and stays set
            // after serialization.
            XmlElement node = base.BuildXMLNode(doc);


            // Only inputs are written. Validity flags, intersections and focus points are left
            // out, because RenderToLayer recomputes them.
            node.AddAttribute("ReceiveMode", _receiveMode.ToString());


            node.AddAttribute("Target", _target.XMLString);
            node.AddAttribute("TargetAngle", _targetAngle);
            node.AddAttribute("TargetSide", _targetSide.ToString());


            node.AddAttribute("TxInspectionAngle", _txInspectionAngle);
            node.AddAttribute("TxSkipped", _txSkipped);


            node.AddAttribute("RxInspectionAngle", _rxInspectionAngle);
            node.AddAttribute("RxSkipped", _rxSkipped);


            node.AddAttribute("GateOffset", _gateOffset);


            return node;
        }


        public override void ParseXMLNode(XmlElement node)
        {
            base.ParseXMLNode(node);


            // A missing attribute defaults to PulseEcho; Enum.Parse throws for a name that is not
            // a member.
            _receiveMode = (PAReceiveModes)Enum.Parse(typeof(PAReceiveModes), node.GetAttributeString("ReceiveMode", "PulseEcho"));


            // Without a Target attribute all target settings keep their current values. With one,
            // missing attributes fall back to 0 and false, which differ from the field
            // initializers of 45 and true for transmit.
            if (node.AttributeExists("Target"))
            {
                // Base parameters
                _target.XMLString = node.GetAttribute("Target");
                _targetAngle = node.GetAttributeDouble("TargetAngle", 0);


                _targetSide = (WeldZone.ZoneSides)Enum.Parse(typeof(WeldZone.ZoneSides), node.GetAttributeString("TargetSide", "Left"));


                _txInspectionAngle = node.GetAttributeDouble("TxInspectionAngle", 0);
                _txSkipped = node.GetAttributeBool("TxSkipped", false);


                _rxInspectionAngle = node.GetAttributeDouble("RxInspectionAngle", 0);
                _rxSkipped = node.GetAttributeBool("RxSkipped", false);


                _gateOffset = node.GetAttributeDouble("GateOffset", 0);
            }
        }


    }
}
