/*
 * Traces ultrasonic beams through a wedge and a piece, finds which probe a traced beam reaches,
 * and builds the spread and filled beam graphics. Both ProjectBeam overloads configure the ray
 * tracer held in srvRayTrace from the piece and wedge velocities, then project one BeamTree from
 * Origin at ProjectionAngle. CatchBeams walks the candidate probes and asks BeamSegmentFindsProbe
 * whether any traced segment refracts back into that probe's transducer face; CatchBeam and its
 * bool overload take the first hit. BeamSpreadBoundaries and BeamParallelBoundaries re-trace two
 * offset trees from an existing tree, and FillBeamBoundary fans rays between two such trees on
 * parallel workers that read private fields it sets beforehand. Every trace writes its mode flags,
 * Z and ForceRefraction onto the same tracer, so those settings remain on it after each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;

using ZennoRia.PA;
using ZennoRia.UTObjects.Traditional;

using MiraRa;

namespace ZennoRia.UTObjects.Base
{
    // Models a sound beam as it passes a wedge into a piece.
    public class UTBeam
    {
        /// <summary>
        /// Base skip count passed to ProjectRay. A wedged projection adds one, the boundary methods
        /// add one when a refracted node exists, and cropped boundaries and fills start from 8
        /// instead.
        /// </summary>
        public int Skips = 1;
        /// <summary>
        /// Taken from Controller.srvRayTrace when the object is created. Each projection here sets
        /// the tracer's render flags, initial geometry or ForceRefraction before tracing, and those
        /// values are still in place for the next caller.
        /// </summary>
        public esgRayTrace srvRayTrace = Controller.srvRayTrace;
        /// <summary>
        /// With NONE, CropBeam leaves the tree untouched; any other value also makes
        /// BeamSpreadOffset and FillBeamBoundary trace 8 skips before cropping.
        /// </summary>
        private BeamCropTypes _beamCropType = BeamCropTypes.NONE;

        /// <summary>
        /// Incident-side velocity for the refraction in BeamSegmentFindsProbe and the
        /// high-temperature path; the ProjectBeam overloads use Document.SubjectPiece velocities
        /// instead.
        /// </summary>
        public float _velocityPiece = 1;

        /// <value>
        ///     Constant Z-Axis for B-Scan Vertical Axis Location
        /// </value>
        public double Z = double.NaN;

        /// <value>
        ///     Adjustment value applied to the beam exit angle
        /// </value>
        /// <remarks>
        ///     Used primarily for exit point calibration graphics
        /// </remarks>
        public double ExitDelta = 0;

        /// <value>
        ///     Exit deviation
        /// </value>
        public float ExitDeviation = 0;

        // Base beam
        public esgPolyline Beam;

        /// <summary>
        /// Passed unchanged to ProjectRay by both ProjectBeam overloads.
        /// </summary>
        public BeamCorrection Correction;
        /// <summary>
        /// Backing field of CropValue, read by CropBeam as a distance, time or signal level
        /// depending on CropType.
        /// </summary>
        private float _beamCropValue;
        /// <summary>
        /// Pen built by FillBeamBoundary and assigned to both line styles of every fanned beam, so
        /// all of them share one Pen instance.
        /// </summary>
        private Pen _beamPen;
        /// <summary>
        /// Output of the last FillBeamBoundary call; each parallel worker writes only its own
        /// index.
        /// </summary>
        private BeamTree[] _beams;
        /// <summary>
        /// Per-segment steps added to the starting refraction angles; worker i uses start + i *
        /// increment.
        /// </summary>
        private double _incrementRefractionCompress;
        private double _incrementRefractionShear;
        /// <summary>
        /// Line between the first-child points of the two boundaries; workers step along it to aim
        /// each ray.
        /// </summary>
        private esgLine _lnRefract;
        /// <summary>
        /// Line between the two boundary origins; workers place ray origins along it.
        /// </summary>
        private esgLine _lnTrans;

        // Origin
        public esgPoint Origin;

        /// <summary>
        /// Launch direction from Origin for both ProjectBeam overloads.
        /// </summary>
        public double ProjectionAngle;

        /// <summary>
        /// Spacing along _lnRefract and _lnTrans between consecutive fanned rays: line length
        /// divided by the segment count.
        /// </summary>
        private double _refractDistance;
        private double _refractionAngleCompress;
        private double _refractionAngleShear;
        /// <summary>
        /// Skip count the parallel workers pass to ProjectRay, set by FillBeamBoundary before the
        /// workers start.
        /// </summary>
        private int _numberSkips;

        private double _transDistance;

        public bool Crop;

        public float VelocityProbe;

        /// <summary>
        /// When non-null, traces start inside this wedge with forced refraction and one extra skip,
        /// and the spread and fill methods use the refracted nodes' angles.
        /// </summary>
        public WedgeBase CurrentWedge;

        /// <summary>
        /// Same value as VelocityProbe; no separate wedge velocity is stored.
        /// </summary>
        public float VelocityWedge => VelocityProbe;

        public float VelocityPiece
        {
            get { return _velocityPiece; }
            set { _velocityPiece = value; }
        }

        public BeamCropTypes CropType
        {
            get { return _beamCropType; }
            set { _beamCropType = value; }
        }

        public float CropValue
        {
            get { return _beamCropValue; }
            set { _beamCropValue = value; }
        }

        /// <summary>
        /// Traces with explicit shear and compression render flags and returns the tree that
        /// ProjectRay builds.
        /// </summary>
        public BeamTree ProjectBeam(bool RenderShear, bool RenderLong, esgLayer overrideReflectiveGeometries = null)
        {
            var skips = Skips;
            // A null layer falls back to Controller.ReflectiveGeometries.
            overrideReflectiveGeometries = overrideReflectiveGeometries ?? Controller.ReflectiveGeometries;

            srvRayTrace.RenderShear = RenderShear;
            srvRayTrace.RenderCompress = RenderLong;
            srvRayTrace.DefaultVelocityShear = Document.SubjectPiece.VelocityShear;
            srvRayTrace.DefaultVelocityLong = Document.SubjectPiece.VelocityLong;
            srvRayTrace.Z = Z;

            if (CurrentWedge != null)
            {
                // Both wedge mode velocities are set to its single Velocity, so travel inside the
                // wedge has one speed whichever mode is rendered.
                CurrentWedge._VelocityLong = CurrentWedge.Velocity;
                CurrentWedge._VelocityShear = CurrentWedge.Velocity;
                CurrentWedge.Density = CurrentWedge.Density;

                srvRayTrace._initialGeometry = CurrentWedge;
                srvRayTrace.ForceRefraction = true;

                // A wedged beam is traced with Skips + 1; Skips = 1 gives 2.
                skips++;
            }
            else
            {
                // Clearing the initial geometry matters because the tracer is shared and may still
                // hold a wedge from an earlier call.
                srvRayTrace._initialGeometry = null;
                srvRayTrace.ForceRefraction = false;
            }

            return srvRayTrace.ProjectRay(Origin, ProjectionAngle, skips, overrideReflectiveGeometries, 0, 0, 9999, 9999, Correction);
        }

        public BeamTree ProjectBeam(VelocityModes velocityMode, esgLayer overrideReflectiveGeometries = null)
        {
            var skips = Skips;
            overrideReflectiveGeometries = overrideReflectiveGeometries ?? Controller.ReflectiveGeometries;

            var bt = new BeamTree(Origin);
            bt.FitIgnore = true;

            // A mode-converted partner beam needs both modes: it is read back in either.
            srvRayTrace.RenderShear = (velocityMode == VelocityModes.SHEAR || velocityMode == VelocityModes.BOTH || velocityMode == VelocityModes.Shear_Converted);
            // SHEAR renders shear only, COMPRESSION renders compression only, and BOTH and
            // Shear_Converted render both.
            srvRayTrace.RenderCompress = (velocityMode == VelocityModes.COMPRESSION || velocityMode == VelocityModes.BOTH || velocityMode == VelocityModes.Shear_Converted);
            srvRayTrace.DefaultVelocityShear = Document.SubjectPiece.VelocityShear;
            srvRayTrace.DefaultVelocityLong = Document.SubjectPiece.VelocityLong;
            srvRayTrace.Z = Z;

            if (CurrentWedge != null)
            {
                CurrentWedge._VelocityLong = CurrentWedge.Velocity;
                CurrentWedge._VelocityShear = CurrentWedge.Velocity;
                CurrentWedge.Density = CurrentWedge.Density;

                bt.RootNode.Geometry = CurrentWedge;
                srvRayTrace._initialGeometry = CurrentWedge;
                srvRayTrace.ForceRefraction = true;

                skips++;
            }
            else
            {
                bt.RootNode.Geometry = null;
                srvRayTrace._initialGeometry = null;
                srvRayTrace.ForceRefraction = false;
            }


            // Only COMPRESSION starts the trace as a compression wave; SHEAR, BOTH and
            // Shear_Converted all start as shear.
            var initialMode = SoundModes.SHEAR;
            if (velocityMode == VelocityModes.COMPRESSION) initialMode = SoundModes.COMPRESS;

            return srvRayTrace.ProjectRay(Origin, ProjectionAngle, skips, overrideReflectiveGeometries, 0, 0, 9999, 9999, Correction, initialMode);
        }

        /// <summary>
        /// Runs a catch search with CatchModes.All and, on a hit, adds two trees to Layer at
        /// Beam.ExtrudeZ: a solid yellow line of width 3 and a dashed green reflective copy of
        /// width 1. Ghosted turns both light gray and thins the solid one to 1. Returns whether any
        /// probe was caught.
        /// </summary>
        public bool CatchBeam(ProbeBase Probe, BeamTree Beam, bool Ghosted, esgLayer Layer, out ProbeBase catchProbe, out double catchAngle, out esgPoint catchTransducerPoint, out esgPoint pieceExitPoint)
        {
            var result = CatchBeam(Probe, Beam, CatchModes.All, out catchProbe, out catchAngle, out catchTransducerPoint, out pieceExitPoint);
            if (result != null)
            {
                // The catch line becomes a two-node tree: the root at the line start and one
                // compression child at its end.
                var btCatch = new BeamTree(result.Start);
                var nbCatch = new BeamNode(result.End);
                btCatch.RootNode.RefractCompressNode = nbCatch;
                btCatch.LineStyle.Width = 3;
                btCatch.LineColor = Color.Yellow;
                btCatch.ExtrudeDepth = 0;
                btCatch.ExtrudeZ = Beam.ExtrudeZ;

                var btCatchReflective = btCatch.Clone();
                btCatchReflective.LineStyle.Width = 1;
                btCatchReflective.LineColor = Color.Green;
                btCatchReflective.ExtrudeZ = Beam.ExtrudeZ;
                btCatchReflective.LineDashStyle = DashStyle.Dash;
                btCatchReflective.Reflective = true;
                if (Ghosted)
                {
                    btCatch.LineStyle.Width = 1;
                    btCatch.LineColor = Color.LightGray;
                    btCatchReflective.LineColor = Color.LightGray;
                }
                Layer.Add(btCatch);
                Layer.Add(btCatchReflective);
                return true;
            }

            return false;
        }

        /// <summary>
        /// One catch: the drawn line, the catching probe, the folded beam angle, the transducer hit
        /// point and the exit point on the piece.
        /// </summary>
        public class CatchBeamsResult
        {
            public esgLine Beam;
            public ProbeBase Probe;
            public double Angle;
            public esgPoint TransducerPoint;
            public esgPoint PieceExitPoint;
        }

        /// <summary>
        /// Lazily yields one result for each beam segment that reaches an eligible probe; no search
        /// runs until the sequence is enumerated. The pitch probe is tried first, then the probes
        /// tagged on Controller.TransducerFaces, ordered by how far the face centre lies from (0,
        /// 0).
        /// </summary>
        public IEnumerable<CatchBeamsResult> CatchBeams(ProbeBase pitchProbe, BeamTree beamTree, CatchModes catchMode)
        {
            var orderedProbes = new List<ProbeBase>();
            orderedProbes.Add(pitchProbe);

            // Keyed by distance, so nearer faces come first; faces at exactly equal distances
            // share one list in their original order.
            var transducerFaceGroups = new SortedDictionary<double, List<esgLine>>();
            foreach (var transducerFace in Controller.TransducerFaces)
            {
                var distanceToZero = transducerFace.Center.Distance(new esgPoint(0, 0, PointTypes.CartesianStandard));
                if (!transducerFaceGroups.ContainsKey(distanceToZero)) transducerFaceGroups[distanceToZero] = new List<esgLine>();
                transducerFaceGroups[distanceToZero].Add(transducerFace);
            }

            foreach (var transducerFaces in transducerFaceGroups.Values)
            {
                foreach (var transducerFace in transducerFaces)
                {
                    // Faces not tagged with a ProbeBase are skipped, and a probe already in the
                    // list is not added again.
                    if (transducerFace.TagObject == null || !(transducerFace.TagObject is ProbeBase)) continue;

                    var probe = (ProbeBase)transducerFace.TagObject;
                    if (!orderedProbes.Contains(probe))
                        orderedProbes.Add(probe);
                }
            }

            foreach (var probe in orderedProbes)
            {
                // TOFD probes are never candidates.
                if (probe is ZennoRia.TOFD.TOFDProbe) continue;

                // A candidate must have the pitch probe's concrete type and a SidePosition exactly
                // equal to the tree's ExtrudeZ.
                if (pitchProbe.GetType() != probe.GetType()) continue;
                if (probe.SidePosition != beamTree.ExtrudeZ) continue;

                // Single restricts the search to the pitch probe itself.
                if (catchMode == CatchModes.Single && probe != pitchProbe) continue;

                // SameOrientation drops probes whose FrontPosition has the opposite sign to the
                // pitch probe's; a zero FrontPosition on either side never drops a probe.
                if (catchMode == CatchModes.SameOrientation)
                {
                    if ((probe.FrontPosition > 0 && pitchProbe.FrontPosition < 0) ||
                        (probe.FrontPosition < 0 && pitchProbe.FrontPosition > 0))
                        continue;
                }

                // Wedge bottom runs from the back-bottom to the front-bottom point; only PA probes
                // supply a damper, and other probe types leave both null.
                esgLine wedgeBottom = null;
                esgPolygon wedgeDamper = null;
                if (probe is PAProbe)
                {
                    var catchPAProbe = (PAProbe)probe;
                    wedgeDamper = catchPAProbe.Damper;
                    wedgeBottom = new esgLine(catchPAProbe.Wedge.PointBackBottom, catchPAProbe.Wedge.PointFrontBottom);
                }
                else if (probe is UTProbe)
                {
                    var catchUTProbe = (UTProbe)probe;
                    wedgeBottom = new esgLine(catchUTProbe.Wedge.PointBackBottom, catchUTProbe.Wedge.PointFrontBottom);
                }


                // Every segment is tested separately, so one probe can be yielded several times.
                foreach (var segment in beamTree.GetBeams())
                {
                    var result = new CatchBeamsResult { Probe = probe };

                    // The angle and points are written into the result by ref; the node is not
                    // kept.
                    if (BeamSegmentFindsProbe(probe, segment, wedgeBottom, wedgeDamper, ref result.Angle, ref result.TransducerPoint, ref result.PieceExitPoint, out var ptIntersect, out var node))
                    {
                        // The yielded line runs from the segment end to the last intersection
                        // BeamSegmentFindsProbe found, drawn red with width 3.
                        result.Beam = new esgLine(Color.Red, 3, segment.End, ptIntersect);
                        yield return result;
                    }
                }

                wedgeBottom = null;
                wedgeDamper = null;
            }
        }

        /// <summary>
        /// Returns the first catch from CatchBeams, or null with a null probe, zero angle and empty
        /// points when nothing is caught.
        /// </summary>
        public esgLine CatchBeam(ProbeBase pitchProbe, BeamTree beamTree, CatchModes catchMode, out ProbeBase catchProbe, out double catchAngle, out esgPoint catchTransducerPoint, out esgPoint pieceExitPoint)
        {
            var results = CatchBeams(pitchProbe, beamTree, catchMode);

            if (results.Any())
            {
                // Because of the ordering in CatchBeams, this is the pitch probe's hit if it has
                // one, otherwise a hit on the nearest candidate.
                var firstResult = results.First();
                catchProbe = firstResult.Probe;
                catchAngle = firstResult.Angle;
                catchTransducerPoint = firstResult.TransducerPoint;
                pieceExitPoint = firstResult.PieceExitPoint;

                return firstResult.Beam;
            }
            else
            {
                catchProbe = null;
                catchAngle = 0;
                catchTransducerPoint = esgPoint.EmptyPoint;
                pieceExitPoint = esgPoint.EmptyPoint;
                return null;
            }
        }

        /// <summary>
        /// Decides whether a segment, after meeting reflective geometry, refracts into the probe's
        /// transducer face. The refracted ray from the segment end must not meet other geometry
        /// unless it is in graphicsToIgnore, must cross wedgeBottom when the probe has a wedge,
        /// must miss the damper, and must meet the transducer baseline. Out and ref values are
        /// written only on success; node stays null otherwise.
        /// </summary>
        public bool BeamSegmentFindsProbe(ProbeBase probe, esgLine segment, esgLine wedgeBottom, esgPolygon wedgeDamper,
                                            ref double catchAngle, ref esgPoint catchTransducerPoint, ref esgPoint pieceExitPoint, 
                                            out esgPoint ptIntersect, out BeamNode node, esgLine overrideTransducerFace = null, 
                                            IEnumerable<esgGraphic> graphicsToIgnore = null, BeamCorrection correction = null)
        {
            // The high-temperature routine takes over only for a PA wedge that has a
            // high-temperature object, with RenderHighTemp set and UseBlackBox(correction) true;
            // in every other case the normal path below runs.
            if (probe.Wedge is PAWedge)
            {
                if (probe.Wedge.HighTempWedgeObject != null && probe.RenderHighTemp)
                {
                    if ((probe.Wedge as PAWedge).UseBlackBox(correction))
                    {
                        return probe.Wedge.HighTempWedgeObject.BeamSegmentFindsProbeHighTemp(srvRayTrace, VelocityPiece, probe, segment, wedgeBottom, wedgeDamper, ref catchAngle, ref catchTransducerPoint, ref pieceExitPoint, out ptIntersect, out node, overrideTransducerFace, graphicsToIgnore);
                    }
                }
            }

            node = null;

            // A null ignore list becomes empty, so any intercept of the refracted ray rejects the
            // catch.
            graphicsToIgnore = graphicsToIgnore ?? new List<esgGraphic>();

            // Intercept Reflective Geometry
            if (srvRayTrace.LocateClosestIntersectGeometry(segment.Start, segment.Angle, out esgLine lnIntercept, out esgGraphic geoIntercept, out ptIntersect, out esgLine lnIntersect, out bool turnedBack))
            {
                // Get the refracted angle
                var lnBeamSegment = srvRayTrace.Beam(segment.Start, segment.Angle);
                // An override face replaces the probe's transducer baseline both as the target
                // line and as the source of the exit-side velocity.
                var wedgeLowerBound = overrideTransducerFace ?? probe.TransducerBaseLine();
                // Refraction runs from VelocityPiece into the transducer face's velocity; NaN
                // means no refracted ray exists, and the segment is rejected.
                var refractedAngle = (float)esgRayTrace.RefractionAngle(lnBeamSegment, ptIntersect, lnIntersect, VelocityPiece, wedgeLowerBound.Velocity);

                if (!double.IsNaN(refractedAngle))
                {
                    // Project the refracted angle
                    lnIntercept = srvRayTrace.Beam(segment.End, refractedAngle);
                    // The copy is taken before lnIntercept is overwritten by the next search, and
                    // is lengthened by 10 for the wedge and damper tests.
                    var lnBeamExtended = (esgLine)lnIntercept.Clone();
                    lnBeamExtended.Extend(10, LineExtensions.ExtendByDistance);

                    // Check the refracted angle for intercepts
                    if (srvRayTrace.LocateClosestIntersectGeometry(lnIntercept.Start, lnIntercept.Angle, out lnIntercept, out geoIntercept, out ptIntersect, out lnIntersect, out turnedBack))
                    {
                        // An intercept means that the projected refracted angle from the beam segment has hit another object
                        if (!graphicsToIgnore.Contains(geoIntercept))
                            return false;
                    }

                    // Check the wedge for intersection from wedge projection, if wedge exists
                    if (probe.HasWedge)
                    {
                        if (!srvRayTrace.FindIntersection(lnBeamExtended, wedgeBottom, out esgPoint wedgeIntercept, out lnIntersect))
                            return false;
                    }

                    // Check the damper for an intersection
                    if (wedgeDamper != null)
                    {
                        if (srvRayTrace.FindIntersection(lnBeamExtended, wedgeDamper, out ptIntersect, out lnIntersect))
                            return false;
                    }

                    // Check the low boundary of the transducer
                    if (!srvRayTrace.FindIntersection(lnIntercept, wedgeLowerBound, out ptIntersect, out lnIntersect))
                        return false;

                    // The transducer point is the baseline hit and the exit point is the start of
                    // the refracted ray.
                    catchTransducerPoint = ptIntersect;
                    pieceExitPoint = lnIntercept.Start;
                    catchAngle = segment.Angle;
                    // Folds the segment angle into 0 to 90: 120 becomes 30, 200 becomes 110 and
                    // then 20, and 60 becomes 90 - 60 = 30. A value of exactly 180 ends as 90.
                    if (catchAngle > 90)
                    {

                        while(catchAngle > 90) catchAngle = catchAngle - 90;
                    }
                    else
                    {
                        catchAngle = 90 - catchAngle;
                    }

                    // The node records the wedge as its geometry, the reflector met, the wedge
                    // velocity, the segment end as its start, and the path length from the segment
                    // end to the transducer point.
                    node = new BeamNode(catchTransducerPoint);
                    node.Geometry = probe.Wedge;
                    node.Reflector = geoIntercept;
                    node.Velocity = probe.Wedge.Velocity;
                    node.StartPoint = segment.End;
                    node.IntersectRefLine = lnIntersect;
                    node.AngleIntersect = (float)lnIntersect.RelativeAngle(new esgLine(segment.End, ptIntersect));
                    node.Length = segment.End.Distance(ptIntersect);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rectangular element near field: K * f * R² / (4v), where R is the larger of element
        /// width and aperture. With equal width and aperture K is about 1.3706. The result is then
        /// corrected for the part of the path spent before the piece.
        /// </summary>
        public static double NearFieldLength(float ElementWidth, float ActiveAperture, float TransducerFrequency, float ProbeVelocity, float PieceVelocity, float BeamDistanceBeforePiece, double RefractedAngle, double AlphaAngle)
        {
            var K = KFactor(ElementWidth, ActiveAperture);
            var ValueR = Math.Max(ElementWidth, ActiveAperture);
            var NearField = K * TransducerFrequency * Math.Pow(ValueR, 2) / (4f * ProbeVelocity);

            return AdjustNearField(NearField, BeamDistanceBeforePiece, ProbeVelocity, PieceVelocity, RefractedAngle, AlphaAngle);
        }

        /// <summary>
        /// Circular element near field, D² divided by four wavelengths, with wavelength v / f. For
        /// example D = 10, v = 2.5 and f = 5 give a wavelength of 0.5 and a near field of 50.
        /// </summary>
        public static double NearFieldLength(float Diameter, float TransducerFrequency, float ProbeVelocity, float PieceVelocity, float BeamDistanceBeforePiece, double RefractedAngle, double AlphaAngle)
        {
            // Flat circular element formula
            var NearField = (Math.Pow(Diameter, 2)) / (4f * (ProbeVelocity / TransducerFrequency));

            return AdjustNearField(NearField, BeamDistanceBeforePiece, ProbeVelocity, PieceVelocity, RefractedAngle, AlphaAngle);
        }

        /// <summary>
        /// The result equals D + (NF − D) × (vProbe / vPiece) × cos(refracted) / cos(alpha), where
        /// D is BeamDistanceBeforePiece. With NF 50, D 10, vProbe 2, vPiece 4 and both angles 0: 40
        /// × 0.5 = 20, and the method returns 30. If NF is below D, NF is returned unchanged.
        /// </summary>
        private static double AdjustNearField(double nfBeforePiece, float BeamDistanceBeforePiece, float ProbeVelocity, float PieceVelocity, double RefractedAngle, double AlphaAngle)
        {
            // Beem distance before piece won't ever be larger than NF, in which case this is all a moot point
            if (nfBeforePiece < BeamDistanceBeforePiece) return nfBeforePiece;

            // First reduce NF by distance before piece
            var reducedNF = nfBeforePiece - BeamDistanceBeforePiece;

            // Adjust for wedge projection
            var piecePerspectiveNF = reducedNF - (reducedNF * (ProbeVelocity / PieceVelocity));

            // Re-adjust to the remaining distance of beam projection
            var adjustedNF = nfBeforePiece - piecePerspectiveNF;

            // Another edge case - NF less than beam width
            if (adjustedNF < BeamDistanceBeforePiece) return nfBeforePiece;

            // Remove the beam width
            var finalNF = adjustedNF - BeamDistanceBeforePiece;

            // Adjust the final NF for angle of refraction with alpha correction for reduced refracted angle
            var cosAngle = Math.Cos(esgMath.Radians(RefractedAngle));
            // A 60° refracted angle with 0° alpha gives a factor of 0.5, halving the near field
            // beyond D.
            var cosAlpha = Math.Cos(esgMath.Radians(AlphaAngle));
            var factor = cosAngle / cosAlpha;
            var piecePerspectiveFinal = finalNF * factor;

            // Add the beam width back in
            return BeamDistanceBeforePiece + piecePerspectiveFinal;
        }

        /// <summary>
        /// Shape factor from r, the smaller of the two sizes divided by the larger, so r lies in
        /// (0, 1] for positive inputs. r = 1 gives about 1.3706 and r = 0.5 gives about 1.0112. A
        /// zero width with a positive aperture gives r = 0 and 0.978. Both zero give NaN.
        /// </summary>
        public static double KFactor(float ElementWidth, float ActiveAperture)
        {
            double r;
            if (ElementWidth < ActiveAperture)
                r = ElementWidth / ActiveAperture;
            else
                r = ActiveAperture / ElementWidth;

            return 0.6739 * Math.Pow(r, 3) - 0.3584 * Math.Pow(r, 2) + 0.0771 * r + 0.978;
        }

        /// <summary>
        /// The spreads are made positive first, so the top tree always receives the + offsets and
        /// the bottom tree the − offsets, whatever signs the caller passed.
        /// </summary>
        public void BeamSpreadBoundaries(ref BeamTree beamSet, float ProbeSpread, float PieceSpreadShear, float PieceSpreadCompress, out BeamTree SpreadTop, out BeamTree SpreadBottom)
        {
            // Compress or refract OR both
            ProbeSpread = Math.Abs(ProbeSpread);
            PieceSpreadShear = Math.Abs(PieceSpreadShear);
            PieceSpreadCompress = Math.Abs(PieceSpreadCompress);

            SpreadTop = BeamSpreadOffset(ref beamSet, ProbeSpread, PieceSpreadShear, PieceSpreadCompress);
            SpreadBottom = BeamSpreadOffset(ref beamSet, -ProbeSpread, -PieceSpreadShear, -PieceSpreadCompress);
        }

        /// <summary>
        /// Builds the two parallel edges by offsetting the same tree by +SpreadWidth and
        /// −SpreadWidth.
        /// </summary>
        public void BeamParallelBoundaries(BeamTree BeamTreeIn, out BeamTree ParallelSpreadTop, out BeamTree ParallelSpreadBottom, float PieceSpreadShear, float PieceSpreadCompress, double SpreadWidth=1, bool ContactProbe=false)
        {
            ParallelSpreadTop = BeamParallelOffset(ref BeamTreeIn, SpreadWidth, PieceSpreadShear, PieceSpreadCompress, ContactProbe);
            ParallelSpreadBottom = BeamParallelOffset(ref BeamTreeIn, -SpreadWidth, -PieceSpreadShear,-PieceSpreadCompress, ContactProbe);
        }

        /// <summary>
        /// Re-traces one parallel edge of a tree. RootNode and its RefractCompressNode must both
        /// exist. The launch angle comes from the root to the first child, and one extra skip is
        /// used when a refracted node is present.
        /// </summary>
        public BeamTree BeamParallelOffset(ref BeamTree beamTree, double SpreadWidth, double PieceSpreadShear, double PieceSpreadCompress, bool ContactProbe = false)
        {
            if (beamTree.RootNode == null) return null;

            var origin = beamTree.RootNode.Point;
            var segment1 = beamTree.RootNode.RefractCompressNode.Point;
            var numberSkips = Skips;
            var projectionAngle = origin.Angle(segment1);

            var shearAngle = projectionAngle;
            var compressAngle = projectionAngle;

            if(ContactProbe)
            {
                // A contact probe takes half of each value and moves the origin sideways by half
                // the width, and it skips the refracted-angle branches below.
                SpreadWidth = SpreadWidth / 2;
                PieceSpreadShear = PieceSpreadShear / 2;
                PieceSpreadCompress = PieceSpreadCompress / 2;
                origin.X = origin.X + SpreadWidth;
            }


            double refactorShear = 0;
            double refactorCompress = 0;

            // Set refraction angle if a compression node exists
            if (!ContactProbe && beamTree.RootNode.RefractCompressNode.RefractCompressNode != null)
            {
                var segment2 = beamTree.RootNode.RefractCompressNode.RefractCompressNode.Point;
                compressAngle = segment1.Angle(segment2);
                // ForceRefraction is left true on the shared tracer after this call.
                srvRayTrace.ForceRefraction = true;

                // The compression edge follows the traced compression angle plus the piece spread;
                // the launch angle and skip count are raised once.
                refactorCompress = segment1.Angle(segment2) + PieceSpreadCompress;
                projectionAngle += SpreadWidth;
                numberSkips += 1;
            }

            // Set refraction angle if a shearwave node exists
            if (!ContactProbe && beamTree.RootNode.RefractCompressNode.RefractShearNode != null)
            {
                var segment2 = beamTree.RootNode.RefractCompressNode.RefractShearNode.Point;
                shearAngle = segment1.Angle(segment2);
                srvRayTrace.ForceRefraction = true;

                refactorShear = segment1.Angle(segment2) + PieceSpreadShear;

                // The shear branch raises the launch angle and skips only when the compression
                // branch did not, so with both nodes and Skips = 1 the edge is traced with 2 skips
                // and one SpreadWidth added.
                if (numberSkips == Skips)
                {
                    projectionAngle += SpreadWidth;
                    numberSkips += 1;
                }
            }

            // Unlike the spread offset, this passes the traced compression and shear angles as
            // extra arguments.
            var bt2 = srvRayTrace.ProjectRay(origin,
                projectionAngle,
                numberSkips,
                Controller.ReflectiveGeometries,
                refactorShear, refactorCompress, compressAngle, shearAngle);
            bt2.LineStyle.Width = 5;
            bt2.LineStyle.LineJoin = LineJoin.Round;
            bt2.LineStyle.Color = Controller.Options.BeamSpreadColor;

            return bt2;
        }

        /// <summary>
        /// Re-traces one spread edge. Each spread is halved first, so BeamSpreadBoundaries with
        /// ProbeSpread 10 offsets the edges by +5 and −5. Refracted nodes are used only when
        /// CurrentWedge is set, and RootNode with its RefractCompressNode must exist.
        /// </summary>
        public BeamTree BeamSpreadOffset(ref BeamTree beamTree, double ProbeSpread, double PieceSpreadShear, double PieceSpreadCompress)
        {
            if (beamTree.RootNode == null) return null;

            ProbeSpread = ProbeSpread / 2;
            PieceSpreadShear = PieceSpreadShear / 2;
            PieceSpreadCompress = PieceSpreadCompress / 2;

            var origin = beamTree.RootNode.Point;
            var segment1 = beamTree.RootNode.RefractCompressNode.Point;

            // A cropped boundary is traced to 8 skips and cut afterwards; the Skips field is kept.
            var skips = Skips;
            if(CropType != BeamCropTypes.NONE) 
                skips = 8;

            var numberSkips = skips;
            var projectionAngle = origin.Angle(segment1);

            double refactorShear = 0;
            double refactorCompress = 0;

            // Set refraction angle if a compression node exists
            if (CurrentWedge != null && beamTree.RootNode.RefractCompressNode.RefractCompressNode != null)
            {
                var segment2 = beamTree.RootNode.RefractCompressNode.RefractCompressNode.Point;
                srvRayTrace.ForceRefraction = true;

                refactorCompress = segment1.Angle(segment2)+PieceSpreadCompress;
                projectionAngle += ProbeSpread;
                numberSkips += 1;
            }

            // Set refraction angle if a shearwave node exists
            if (CurrentWedge != null && beamTree.RootNode.RefractCompressNode.RefractShearNode != null)
            {
                var segment2 = beamTree.RootNode.RefractCompressNode.RefractShearNode.Point;
                srvRayTrace.ForceRefraction = true;

                refactorShear = segment1.Angle(segment2)+PieceSpreadShear;

                // The shear node adds the spread and a skip only when the compression node did
                // not.
                if (numberSkips == skips)
                {
                    projectionAngle += ProbeSpread;
                    numberSkips += 1;
                }
            }

            var bt2 = srvRayTrace.ProjectRay(origin,
                projectionAngle,
                numberSkips,
                Controller.ReflectiveGeometries,
                refactorShear, refactorCompress);
            bt2.LineStyle.Width = 5;
            bt2.LineStyle.LineJoin = LineJoin.Round;
            bt2.LineStyle.Color = Controller.Options.BeamSpreadColor;
            // Both line styles get the same width, join and colour, so compression and shear parts
            // look alike.
            bt2.LineStyle2.Width = 5;
            bt2.LineStyle2.LineJoin = LineJoin.Round;
            bt2.LineStyle2.Color = Controller.Options.BeamSpreadColor;
            bt2.LineStyle2.DashStyle = DashStyle.Solid;

            return bt2;
        }

        /// <summary>
        ///     Fills the beam boundary graphic and places it on a layer
        /// </summary>
        /// <remarks>
        ///     Fast beam fill with numerous precautions to ensure the longest wedge skip has been achieved
        /// </remarks>
        /// <param name="Layer">The layer to house the beam</param>
        /// <param name="Boundary1">First outside boundary</param>
        /// <param name="Boundary1">Second outside boundary</param>
        /// <param name="Alpha">The alpha color of the beam</param>
        /// <param name="ExtrudeZ">The Z axis for UT B-Scan area</param>
        public void FillBeamBoundary(esgLayer Layer, BeamTree Boundary1, BeamTree Boundary2, int Alpha, double ExtrudeZ)
        {
            // An alpha of 0 draws nothing. Otherwise the fill uses the spread colour at that
            // alpha, an automatic segment count and thickness 5.
            if (Alpha == 0) return;
            FillBeamBoundary(Layer, Boundary1, Boundary2, Color.FromArgb(Alpha, Controller.Options.BeamSpreadColor), ExtrudeZ, 0, 5);
        }

        /// <summary>
        ///     Debug print information of a beam tree node
        /// </summary>
        /// <param name="node">The beam tree node to debug</param>
        /// <param name="Level">The tree level of the node</param>
        public void DebugBeamTree(BeamNode node, int Level = 0)
        {
            // Prints the node indented three spaces per level, then recurses depth-first into its
            // children.
            System.Diagnostics.Debug.Print("{0}{1}   D:{2}   V:{3:0.000}   T:{4:0.000}   A:{5:0.00}",
                new string(' ', Level * 3),
                node.SoundMode,
                node.Length,
                node.Velocity,
                node.TimeOfFlight,
                node.AngleIntersect);

            foreach (var n in node.ChildNodes)
            {
                DebugBeamTree(n, Level + 1);
            }
        }

        public BeamTree BuildAScanData(esgLine TransducerBaseline, BeamTree Beam, int DataPoints = 100)
        {
            return Beam;
        }

        /// <summary>
        /// Crops the beam appropritately for time or distance
        /// </summary>
        /// <param name="tree"></param>
        protected void CropBeam(BeamTree tree)
        {
            // The _UT_SKIP variants measure from the transducer instead of the default start; NONE
            // and any other value leave the tree as it is.
            switch(CropType)
            {
                case BeamCropTypes.AT_DISTANCE:
                    tree.CropAtDistance(CropValue);
                    break;
                case BeamCropTypes.AT_SIGNAL:
                    tree.CropAtSignal(CropValue);
                    break;
                case BeamCropTypes.AT_TIME:
                    tree.CropAtTime(CropValue);
                    break;
                case BeamCropTypes.AT_DISTANCE_UT_SKIP:
                    tree.CropAtDistance(CropValue, CropStartPoints.TRANSDUCER);
                    break;
                case BeamCropTypes.AT_TIME_UT_SKIP:
                    tree.CropAtTime(CropValue, CropStartPoints.TRANSDUCER);
                    break;
            }
        }

        /// <summary>
        ///     Fills the beam boundary graphic and places it on a layer
        /// </summary>
        /// <remarks>
        ///     Fast beam fill with numerous precautions
        /// </remarks>
        /// <param name="Layer">The layer to house the beam</param>
        /// <param name="Boundary1">First outside boundary</param>
        /// <param name="Boundary1">Second outside boundary</param>
        /// <param name="Fill">The color of the beam</param>
        /// <param name="ExtrudeZ">The Z axis for UT B-Scan area</param>
        /// <param name="Segments">The number of segments to generate</param>
        /// <param name="LineThickness">Thickness of the lines used in the beam</param>
        /// <param name="AddToLayer">Whether to automatically add the beam to the layer</param>
        public BeamTree[] FillBeamBoundary(esgLayer Layer, BeamTree Boundary1, BeamTree Boundary2, Color Fill, double ExtrudeZ, int Segments = 0, int LineThickness = 5, bool AddToLayer = true)
        {
            // Fans rays between two boundary trees and returns them. Each boundary needs RootNode
            // and its RefractCompressNode. Null boundaries give null and nothing is drawn.
            if (Boundary1 == null || Boundary2 == null) return null;

            // Generate the pen
            var beamPen = new Pen(Fill, LineThickness);
            beamPen.MiterLimit = 0;
            beamPen.LineJoin = LineJoin.Round;

            // Get beam boundaries
            var outerOriginPoint = Boundary1.RootNode.Point;
            var outerTerminationPoint = Boundary2.RootNode.Point;
            var innerOriginPoint = Boundary1.RootNode.RefractCompressNode.Point;
            var innerTerminationPoint = Boundary2.RootNode.RefractCompressNode.Point;

            esgPoint shearOriginPoint, shearTerminationPoint;

            // Calculate the boundary lines
            var lnTransducer = new esgLine(outerOriginPoint, outerTerminationPoint);
            var lnRefract = new esgLine(innerOriginPoint, innerTerminationPoint);

            // Calculate the distance between each node
            var transLen = (float)lnTransducer.Length;
            var refractLen = (float)lnRefract.Length;

            // Calculate the number of segments, use the WedgeRefract value because it is always the longer value
            var segments = (int)(refractLen / 0.05f) + 4;
            if (segments < 20) segments = 20;
            if (segments > 1000) segments = 1000;
            if (Segments > 0) segments = Segments;

            // Stored in a field because the parallel workers read the skip count from there.
            _numberSkips = Skips;

            if (CropType != BeamCropTypes.NONE) 
                _numberSkips = 8;
            var skips = _numberSkips;

            // Calculate projection angles (for lines between root node and compression node)
            var initialOriginAngle = outerOriginPoint.Angle(innerOriginPoint);
            var initialTerminationAngle = outerTerminationPoint.Angle(innerTerminationPoint);

            _incrementRefractionShear = _refractionAngleShear = 0;
            _incrementRefractionCompress = _refractionAngleCompress = 0;

            // Calculate refracted angle increments for special case projections of refracted nodes
            if (CurrentWedge != null)
            {
                // Compression nodes
                if (Boundary1.RootNode.RefractCompressNode.RefractCompressNode != null &&
                    Boundary2.RootNode.RefractCompressNode.RefractCompressNode != null)
                {
                    shearOriginPoint = Boundary1.RootNode.RefractCompressNode.RefractCompressNode.Point;
                    shearTerminationPoint = Boundary2.RootNode.RefractCompressNode.RefractCompressNode.Point;

                    var originRefract = innerOriginPoint.Angle(shearOriginPoint);
                    var terminationRefract = innerTerminationPoint.Angle(shearTerminationPoint);
                    var projectionAdvanceRefract = terminationRefract - originRefract;

                    // Takes the short way round: origin 350 and termination 10 give −340,
                    // corrected to +20.
                    if (Math.Abs(projectionAdvanceRefract) > 180)
                        projectionAdvanceRefract -= 360 * Math.Sign(projectionAdvanceRefract);

                    _refractionAngleCompress = originRefract;
                    // Worker i uses originRefract + i × increment; since i runs from 0 to segments
                    // − 1, the last ray stops one increment before the termination angle.
                    _incrementRefractionCompress = projectionAdvanceRefract / segments;

                    // Compression nodes add a skip, and shear nodes add one only if compression
                    // did not.
                    _numberSkips += 1;
                }

                // Shear nodes
                if (Boundary1.RootNode.RefractCompressNode.RefractShearNode != null &&
                    Boundary2.RootNode.RefractCompressNode.RefractShearNode != null)
                {
                    shearOriginPoint = Boundary1.RootNode.RefractCompressNode.RefractShearNode.Point;
                    shearTerminationPoint = Boundary2.RootNode.RefractCompressNode.RefractShearNode.Point;

                    var originRefract = innerOriginPoint.Angle(shearOriginPoint);
                    var terminationRefract = innerTerminationPoint.Angle(shearTerminationPoint);
                    var projectionAdvanceRefract = terminationRefract - originRefract;

                    if (Math.Abs(projectionAdvanceRefract) > 180)
                        projectionAdvanceRefract -= 360 * Math.Sign(projectionAdvanceRefract);

                    _refractionAngleShear = originRefract;
                    _incrementRefractionShear = projectionAdvanceRefract / segments;

                    if (_numberSkips == skips)
                        _numberSkips += 1;
                }
            }

            var projectionAngle = (initialTerminationAngle - initialOriginAngle) / segments;

            // Correct if need be
            if (Math.Abs(initialTerminationAngle - initialOriginAngle) > 180)
            {
                if (initialOriginAngle < initialTerminationAngle)
                    projectionAngle = (initialTerminationAngle - initialOriginAngle - 360) / segments;
                else
                    projectionAngle = (initialTerminationAngle - initialOriginAngle + 360) / segments;
            }

            // Build beams in parallel
            _beams = new BeamTree[segments];
            // All shared inputs must be set before Parallel.For starts; each worker reads them and
            // writes only its own slot in _beams.
            _lnTrans = lnTransducer;
            _lnRefract = lnRefract;
            _transDistance = transLen / segments;
            _refractDistance = refractLen / segments;
            _beamPen = beamPen;
            Parallel.For(0, segments, GenerateBeamParallel);

            // Beam percentage calculations
            var maxAmplitude = 0.20f;
            var maxAmplitudeDelta = 0.80f / (segments / 2f);
            for (var i = 0; i < segments; i++)
            {
                // Every beam is cropped, including the ones that are not drawn.
                CropBeam(_beams[i]);

                // Only wedged beams whose first child has children get ExtrudeZ, an amplitude and
                // a place on the layer; the others still stay in the returned array.
                if (CurrentWedge != null && _beams[i].RootNode.FirstChildNode.ChildNodes.Count() > 0)
                {
                    _beams[i].ExtrudeZ = ExtrudeZ;
                    _beams[i].MaxAmplitude = maxAmplitude;

                    if (i < (segments / 2))
                        maxAmplitude += maxAmplitudeDelta;
                    else
                        maxAmplitude -= maxAmplitudeDelta;

                   if(AddToLayer) Layer.Add(_beams[i]);
                }
            }

            return _beams;
        }

        /// <summary>
        /// Builds ray number index of the fan. Its origin lies index steps along the outer line and
        /// its aim point index steps along the inner line, both from their starts. Its refraction
        /// angles are interpolated from the fields FillBeamBoundary set.
        /// </summary>
        private void GenerateBeamParallel(int index)
        {
            // Calculate increment points on boundaries
            var boundaryOrigin = _lnTrans.Start.Project(_transDistance * index, _lnTrans.Angle, PointTypes.CartesianStandard);
            var boundaryTermination = _lnRefract.Start.Project(_refractDistance * index, _lnRefract.Angle, PointTypes.CartesianStandard);

            // Calculate projection angle
            var projectionAngle = boundaryOrigin.Angle(boundaryTermination);
            var projectionShear = _refractionAngleShear + (_incrementRefractionShear * index);
            var projectionCompress = _refractionAngleCompress + (_incrementRefractionCompress * index);

            // Build beam from increment points
            var btBuilt = srvRayTrace.ProjectRay(boundaryOrigin,
                projectionAngle,
                _numberSkips,
                Controller.ReflectiveGeometries,
                projectionShear, projectionCompress);
            // Both line styles take the one shared pen from FillBeamBoundary.
            btBuilt.LineStyle = _beamPen;
            btBuilt.LineStyle2 = _beamPen;

            // Add to storage
            _beams[index] = btBuilt;
        }

        /// <summary>
        /// Clones the entire UTBeam object
        /// </summary>
        /// <returns></returns>
        public UTBeam Clone()
        {
            // MemberwiseClone is a shallow copy: value fields are copied, while reference-typed
            // fields still refer to the same objects as the original.
            return (UTBeam)MemberwiseClone();
        }
    }
}
