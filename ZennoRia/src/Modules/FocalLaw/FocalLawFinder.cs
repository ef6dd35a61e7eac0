using System;
using System.Collections.Generic;
using System.Linq;
using MiraRa;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.UTObjects.Base;
using ZennoRia.PA;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoRia.Modules.FocalLaw
{
    /// <summary>
    /// A class that can find and service various FocalLaw requests, independent of existing FocalLaw data.
    /// </summary>
    public class FocalLawFinder
    {
        BeamCorrection _toTransducerBeamCorrection;
        BeamCorrection _fromTransducerBeamCorrection;

        /// <summary>
        /// Looked up by FindPathToProbe; when an entry exists for the path, its stored ray trace
        /// and reprojected path are used in place of a fresh reprojection.
        /// </summary>
        Dictionary<BeamNodePath, Tuple<esgRayTrace, BeamNodePath>> _reprojectedPaths = new Dictionary<BeamNodePath, Tuple<esgRayTrace, BeamNodePath>>();

        public esgLayer __testDrawLayer;

        /// <summary>
        /// Length of the probing line in GeometryExistsInRange, and the range used when that line
        /// never meets the range bound.
        /// </summary>
        public const double LONG_LINE_LENGTH = 1000;

        /// <summary>
        /// Side length the unit square is scaled to in Standard focus mode, so the focus square
        /// behaves as an effectively unbounded plane within the scene.
        /// </summary>
        const double StandardFocusModeSquareSize = 20000;

        public void AddDebugGeom(esgGraphic obj)
        {
        }

        /// <summary>
        /// When calculating the focus plane, if the wave does not reach the required distance, 
        /// we could either use the end of the path, or the best guess instead.
        /// 
        /// ForceFocusAtEndOfBeamPath is true == end of path -> this is used when determining focal laws to actually calculation transducer elements/delays, and we
        /// need to know where transducer elements should be positioned for each focal law.
        /// 
        /// ForceFocusAtEndOfBeamPath is false == fake faster result -> this is used when generating reference lines in the render (to be placed on an encoder axis or something),
        /// we only need a general idea of the shape of the wave.
        /// </summary>
        public bool ForceFocusAtEndOfBeamPath = false;

        /// <summary>
        /// Constructor, does nothing of major consequence
        /// </summary>
        public FocalLawFinder() { 

        }

        /// <summary>
        /// Correction object used for beam projection. "To transducer" is the the direction where the path of interest is backwards, and we are trying to find the corresponding loading wave.
        /// </summary>
        public BeamCorrection ToTransducerBeamCorrection
        {
            get { return _toTransducerBeamCorrection; }
            set { _toTransducerBeamCorrection = value; }
        }

        /// <summary>
        /// Correction object used for beam projection. "From transducer" is the the direction from the probe, we are trying to find the return wave showing where we pass through a given point.
        /// </summary>
        public BeamCorrection FromTransducerBeamCorrection
        {
            get { return _fromTransducerBeamCorrection; }
            set { _fromTransducerBeamCorrection = value; }
        } 

        /// <summary>
        /// Create an independent copy of this instance
        /// </summary>
        /// <returns><see cref="FocalLawFinder"/></returns>
        public FocalLawFinder Clone()
        {
            FocalLawFinder newFinder = new FocalLawFinder();
            // Only the two corrections are carried over; ForceFocusAtEndOfBeamPath starts at its
            // default false and the reprojection cache starts empty in the clone.
            newFinder.ToTransducerBeamCorrection = ToTransducerBeamCorrection;
            newFinder.FromTransducerBeamCorrection = FromTransducerBeamCorrection;
            return newFinder;
        }

        /// <summary>
        /// Find a path tracing from the probe at the specified point, using different delta's of the with offset and/or angle from the same originalPath.
        /// 
        /// Since every transducer element exists at different points along the transducer base line, the path we trace back from depends on:
        /// 
        /// <param name="knownPaths">All the known paths from the original path, with different with/angle deltas, better performance if Udpate on every undo/redo, but not critical</param>
        /// <param name="tolerance">The amount that the ray line is allowed to miss the intended point by, at closest possible point approach (not necessarily vertically).</param>
        /// <param name="maxIter">The maximum number of attempts to to median size between a too big and small result.</param>
        /// </summary>
        public BeamNodePath FindClosePath(esgPoint point, BeamNodePath originalPath, PABeamset beamset, List<BeamNodePathCandidate> knownPaths = null, double tolerance = 0.01, int maxIter = 10)
        {
            // A null list is treated as empty; the copy is what the loop below walks.
            knownPaths = knownPaths ?? new List<BeamNodePathCandidate>();
            knownPaths = new List<BeamNodePathCandidate>(knownPaths);

            // Ray through the target point along the transducer base line; the signed scalar where
            // a candidate's last segment crosses it says which side of the point the candidate
            // lands on.
            AxisRay linePoint = new AxisRay(point, beamset.Probe.TransducerBaseLine());

            double? minAngle = null;
            double? maxAngle = null;

            Tuple<double, BeamNodePathCandidate> bigger = null;
            Tuple<double, BeamNodePathCandidate> smaller = null;

            BeamNodePath testPath = SetupPathToProbe(originalPath, beamset);
            SortedList<double, BeamNodePathCandidate> foundDeltas = new SortedList<double, BeamNodePathCandidate>();
            BeamNodePathCandidate foundACandidate = null;

            // Keeps a bracket around the target: bigger holds the smallest positive crossing and
            // smaller the largest negative one. Returns true only when the candidate tightens one
            // side.
            Func<BeamNodePathCandidate, bool> handleCandidate = (cand) =>
            {
                if (cand.foundPath == null) return false;

                double delta;
                // Candidates whose last segment never crosses the line are dropped without
                // affecting the bracket.
                if (!linePoint.GetIntersectionScalar(cand.foundPath.getSegmentLine(-1), out delta)) return false;

                // Recorded but not returned here, so the bracket still updates; a later
                // in-tolerance candidate replaces an earlier one. A crossing of exactly zero is
                // only caught by this check.
                if (Math.Abs(delta) < tolerance)
                {
                    foundACandidate = cand;//any candidate less than tolererance is valid, sometimes we might get lucky and find the exact delta the user is expecting
                }

                if (delta > 0)
                {
                    if (bigger == null || delta < bigger.Item1)
                    {
                        bigger = new Tuple<double, BeamNodePathCandidate>(delta, cand);
                        foundDeltas.Add(cand.delta, cand);
                        return true;
                    }
                }
                else if (delta < 0)
                {
                    if (smaller == null || delta > smaller.Item1)
                    {
                        smaller = new Tuple<double, BeamNodePathCandidate>(delta, cand);
                        foundDeltas.Add(cand.delta, cand);
                        return true;
                    }
                }
                return false;
            };

            foreach (BeamNodePathCandidate knownCand in knownPaths)
            {
                handleCandidate(knownCand);

            }

            // Until both sides are bracketed, each iteration tries +interval and -interval and
            // then halves it: 50, 25, 12.5 and so on. After ten unbracketed iterations the last
            // pair is about ±0.098.
            double interval_size = 50; //start searching in increments of 50

            double iterationSizeMultiplier = 0.5; //each successfull convergence iteration alter by half 
            double iterationFailedSizeMultiplier = 1.1; //failed iteration, slow down iteration as well

            List<double> deltas = new List<double>();

            for (int iter = 0; iter < maxIter; iter++)
            {
                // Checked at the top of the loop, so a match from the final iteration is returned
                // by the statement after the loop instead.
                if (foundACandidate != null)
                {
                    return foundACandidate.foundPath;
                }

                if (bigger == null || smaller == null)
                {
                    deltas.Add(interval_size);
                    deltas.Add(-interval_size);
                    interval_size *= iterationSizeMultiplier;
                }
                else
                {
                    //ideal situation
                    deltas.Add((bigger.Item2.delta + smaller.Item2.delta) * 0.5); //take the average value between the closest two we've tried
                }

                foreach (double delta in deltas)
                {
                    BeamNodePathCandidate cand = new BeamNodePathCandidate(originalPath, testPath, beamset, delta, false);

                    ProcessCandidate(cand);

                    handleCandidate(cand);
                }

                // Each iteration tries only the deltas queued in that iteration.
                deltas.Clear();
            }

            return foundACandidate?.foundPath;
        }

        void ProcessCandidate(BeamNodePathCandidate cand)
        {
            BeamNodePath foundPath;

            // With no focus, or a forced parallel wave, the delta shifts the beam sideways (beam
            // width); otherwise it is added to the projection angle.
            if (cand.beamset.FocusType == FocusTypes.None || cand.ForceParallelWave)
            {
                foundPath = FindPathToProbe(cand, 0, cand.delta, cand.testPath, cand.beamset);
            }
            else
            {
                foundPath = FindPathToProbe(cand, cand.delta, 0, cand.testPath, cand.beamset);
            }

            cand.foundPath = foundPath;
        }

        public BeamTree ProjectPathFromReturnPath(BeamNodePath returnPath, PABeamset beamset, int skips = -1, BeamCorrection correction = null)
        {
            UTBeam utBeam = GetDefaultUTBeam(returnPath, beamset, true);
            // The default of -1 means one skip per segment, i.e. node count minus one.
            utBeam.Skips = skips == -1 ? returnPath.Count - 1 : skips;
            utBeam.CurrentWedge = beamset.Probe.Wedge;
            utBeam.srvRayTrace = Controller.srvRayTrace;
            utBeam.Correction = correction;

            BeamTree beamPath = utBeam.ProjectBeam(beamset.VelocityMode, null);

            return beamPath;
        }

        /// <summary>
        /// Find the path to the probe for the given path, without any angle or beam width delta.
        /// </summary>
        public BeamNodePathCandidate FindReversePathToProbe(BeamNodePath path, PABeamset beamset)
        {
            BeamNodePath testPath = SetupPathToProbe(path, beamset);
            BeamNodePathCandidate cand = new BeamNodePathCandidate(path, testPath, beamset, 0, false);
            ProcessCandidate(cand);
            return cand;
        }

        /// <summary>
        /// Search a range of angle (or beam width) deltas in parallel, and return every candidate which reaches the probe.
        /// </summary>
        public List<BeamNodePathCandidate> FindPathsToProbe(BeamNodePath path, PABeamset beamset, bool forceParallelWave = false, int iterations = 100, double maxAngle = 45, double maxBeamWidth = 15)
        {
            BlockingCollection<BeamNodePathCandidate> pathCands = new BlockingCollection<BeamNodePathCandidate>();

            // Null input yields an empty list rather than an exception.
            if (path == null || beamset == null) return pathCands.ToList();

            int numSkips;
            FocusModes focusMode = Document.DrawingInfo.FocusMode;
            // The skip count is ignored here, so the reprojection below uses the default of one
            // skip per segment; FindPathToProbe passes the count through instead.
            esgRayTrace customTraceProcessing = GetRayTraceForFocusMode(path, focusMode, out numSkips);
            BeamTree reprojectedTree = ReProjectBeamPathWithCustomRayTrace(path, beamset, customTraceProcessing);
            BeamNodePath reprojectedPath = reprojectedTree.GetBeamNodePath(path, false, true, false);

            BeamNodePath testPath = SetupPathToProbe(reprojectedPath, beamset);
            // Null when the path has fewer than three nodes or no focus point could be found.
            if (testPath == null) return pathCands.ToList();

            if (beamset.FocusType == FocusTypes.None || forceParallelWave)
            {
                // Runs concurrently on this instance; BlockingCollection makes the adds thread
                // safe, but the returned order does not follow i.
                Parallel.For(0, iterations, (i) =>
                {
                    // Maps i to -maxBeamWidth up to just under +maxBeamWidth. With 100 iterations
                    // and 15: i=0 gives -15, i=50 gives 0, i=99 gives 14.7. The value is negated
                    // when passed to the candidate.
                    double beamWidthDelta = (i - iterations * 0.5) / (iterations * 0.5) * maxBeamWidth;
                    BeamNodePathCandidate cand = new BeamNodePathCandidate(path, testPath, beamset, -beamWidthDelta, forceParallelWave);
                    ProcessCandidate(cand);
                    if (cand.foundPath != null) pathCands.Add(cand);
                });
            }
            else
            {
                Parallel.For(0, iterations, (i) =>
                {
                    // Same mapping for angle: with 100 iterations and 45, i runs from -45 through
                    // 0 at i=50 to 44.1.
                    double angleDelta = (i - iterations * 0.5) / (iterations * 0.5) * maxAngle;
                    BeamNodePathCandidate cand = new BeamNodePathCandidate(path, testPath, beamset, angleDelta, forceParallelWave);
                    ProcessCandidate(cand);
                    if (cand.foundPath != null) pathCands.Add(cand);
                });
            }

            return pathCands.ToList();
        }

        bool GeometryExistsInRange(esgPoint start, double angle, esgLine rangeBound)
        {
            // Extended both ways so the intersection is not limited to the bound's drawn extent.
            rangeBound = new InfiniteLine(rangeBound, LineExtensions.Both);
            esgLine projectedLine = esgLine.ProjectLine(start, LONG_LINE_LENGTH, (float)angle);

            esgPoint boundPoint;
            double range;

            if (rangeBound.Intersect(projectedLine, out boundPoint, false))
            {
                range = esgMath.Distance(start, boundPoint);
            }
            else
            {
                range = LONG_LINE_LENGTH;
            }

            return GeometryExistsInRange(start, angle, range);
        }

        bool GeometryExistsInRange(esgPoint start, double angle, double range)
        {
            esgRayTrace rayTrace = Controller.srvRayTrace;

            esgLine hitLine;
            esgGraphic hitGeometry;
            esgLine secondLine;
            esgPoint hitPoint;
            bool hitFlag;

            // Only the closest hit counts, and it must be strictly nearer than range.
            if (rayTrace.LocateClosestIntersectGeometry(start, angle, out hitLine, out hitGeometry, out hitPoint, out secondLine, out hitFlag, null))
            {
                if (esgMath.Distance(start, hitPoint) < range)
                {
                    return true;
                }
            }
            return false;
        }

        public bool GetFocalPerpPlane(BeamNodePath path, PABeamset beamset, out esgLine perpLine)
        {
            // Works on a clone because GetFocusPointAndTrimPath trims the path it is given.
            // FocusTypes.None reaches that method's default case and throws.
            BeamNodePath pathCopy = path.Clone();

            perpLine = null;

            esgPoint targetPoint = new esgPoint();
            double focusPercent = 0;

            if (FocalLawFinder.GetFocusPointAndTrimPath(pathCopy, beamset, out targetPoint, out focusPercent))
            {
                AxisRay ray = new AxisRay(targetPoint, pathCopy.getSegmentLine(-1));
                perpLine = ray.GetLongPerpLine();
                return true;
            }
            return false;
        }

        public static BeamNodePath GetFocusPointAndTripPathEndPath(BeamNodePath originalPath, BeamNodePath trimmedPath)
        {
            // Copies the original from the start node of the trimmed path's last segment to the
            // end. For a trimmed path of 3 nodes that is originalPath[1] onward. Indices must
            // match, so trimmedPath must be a trimmed form of originalPath.
            BeamNodePath remainderPath = new BeamNodePath(trimmedPath.Tree);
            for (int i = trimmedPath.Count - 2; i < originalPath.Count; i++)
            {
                remainderPath.Add(originalPath[i]);
            }
            return remainderPath;
        }

        /// <summary>
        /// Trims the given path in place. The point and percentage refer to the last segment after
        /// trimming. Any focus type other than HalfPath, Depth or Projection throws.
        /// </summary>
        public static bool GetFocusPointAndTrimPath(BeamNodePath path, PABeamset beamset, out esgPoint point, out double percentAlongLastSegment, bool forceFocusAtEndOfPath = false)
        {
            percentAlongLastSegment = 0;
            // On failure point stays default and percentAlongLastSegment stays 0.
            point = default(esgPoint);

            esgPoint referencePoint = beamset.Probe.ConstructFocusReferencePoint(beamset.FocusType); 

            //find the last segment along the path, and trim the path   
            Func<esgLine, double> getLength;   //function to get focal plane length of line using current focus type
            Func<esgLine, double, esgPoint> getPoint; //function to find focal plane point using current focus type

            double focalPlaneDistance = beamset.FocusLength;
             
            switch (beamset.FocusType)
            {
                case FocusTypes.HalfPath:
                    // FocusLength is measured from the end of the first segment: FocusLength 30
                    // with a first segment of 12 looks for the point 42 along the path.
                    focalPlaneDistance += path.getSegmentLine(0).Length;
                    getLength = (line) => (line.Length);
                    getPoint = (line, left) => (line.PointAlongLine(left));
                    break;
                case FocusTypes.Depth:
                    // Depth and Projection measure only the vertical or horizontal component,
                    // offset by the first node's distance from the probe's focus reference point.
                    focalPlaneDistance += Math.Abs(path.First().Point.Y - referencePoint.Y);  //makes assumptions based on length of 1st path, but it's a reliable proxy for transducer height (assuming not colinear beam?)
                    getLength = (line) => (line.Height);
                    getPoint = (line, left) => (line.PointAlongLine_Vertical(left));
                    break;
                case FocusTypes.Projection:
                    focalPlaneDistance += Math.Abs(path.First().Point.X - referencePoint.X);
                    getLength = (line) => (line.Width);
                    getPoint = (line, left) => (line.PointAlongLine_Horizontal(left));
                    break;
                default:
                    throw new ArgumentException("invalid focus type " + beamset.FocusType.ToString());
            }

            int lastPointIndex;

            if (path.FindPointAlongPath(focalPlaneDistance, getLength, getPoint, out point, out lastPointIndex))
            {
                //trim path
                path.TrimToSegmentCount(lastPointIndex + 1, false);

                // After trimming, the focus point lies on this last segment.
                esgLine lastLine_ = path.getSegmentLine(-1);

                AxisRay ray = new AxisRay(lastLine_.StartPoint, lastLine_);

                esgPoint resultPoint;
                double resultScalar;


                if (ray.GetIntersection(point, out resultPoint, out resultScalar))
                {
                    // Fraction along the trimmed last segment, e.g. a scalar of 6 on a segment 24
                    // long gives 0.25. If the projection fails, false is returned but the path has
                    // already been trimmed.
                    percentAlongLastSegment = resultScalar / lastLine_.Length;
                    return true;
                }
            }
            else if(forceFocusAtEndOfPath)
            {
                //the needed point is not on the path - force the end of the path to be the target location
                percentAlongLastSegment = 1;
                // The path is not trimmed here, so the whole path ends at the forced focus.
                point = path.getSegmentLine(-1).EndPoint;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Pretrim the path to find the correct incoming line on the path, which is where we need to produce the next wave from
        /// </summary>
        /// <param name="path"></param>
        /// <param name="beamset"></param>
        /// <returns></returns>
        BeamNodePath SetupPathToProbe(BeamNodePath path, PABeamset beamset)
        {
            // Null means no usable path; callers test for it.
            if (path.Count < 3)  //must be at least two valid segments
            {
                return null;
            }

            //need to work on a copy to keep original data intact
            path = path.Clone();

            // Only FocusTypes.None is handled here; every other type goes through the focus-plane
            // trim, which fails (returns null) unless the point is found or
            // ForceFocusAtEndOfBeamPath is set.
            if (beamset.FocusType == FocusTypes.None)
            {
                //there is no focus type, trim the path so that the last node is the one closest to probe.
                path.TrimToSegmentCount(2, false);

                return path;
            }

            esgPoint point;
            double pencentAlongLastSegment;

            //we are using a focus type, find the point where the beam path meets the focus plane, and trim the path to there instead.
            if (FocalLawFinder.GetFocusPointAndTrimPath(path, beamset, out point, out pencentAlongLastSegment, this.ForceFocusAtEndOfBeamPath)) return path;
            else return null;  
        }

        /// <summary>
        /// Rotates the line's direction by 90 degrees about midPoint. The result is twice the input
        /// length and centred on midPoint: for (0,0)-(10,0) it runs from 10 above midPoint to 10
        /// below.
        /// </summary>
        esgLine GetPerpendicularLine(esgPoint midPoint, esgLine line)
        {
            double x = line.Start.X - line.End.X;
            double y = line.Start.Y - line.End.Y;

            esgLine perpLine = new esgLine(midPoint.X + y, midPoint.Y - x, midPoint.X - y, midPoint.Y + x); 
             
            return perpLine;
        }

        /// <summary>
        /// Core loop for attempting to find a path to the transducer which passes through the target path.
        /// </summary>
        /// <param name="cand"></param>
        /// <param name="angleDelta"></param>
        /// <param name="beamWidthDelta"></param>
        /// <param name="originalPath"></param>
        /// <param name="beamset"></param>
        /// <returns></returns>
        BeamNodePath FindPathToProbe(BeamNodePathCandidate cand, double angleDelta, double beamWidthDelta, BeamNodePath originalPath, PABeamset beamset)
        {
            if (originalPath == null) return null;  //despite surface PA beam set testing, this function is still called

            if (originalPath.Count < 3)  //must be at least two valid segments
            {
                return null;
            }

            FocusModes focusModeForPath = Document.DrawingInfo.FocusMode;

            esgPoint pointOnPath;
            int numSkipToGeometryFocus;
            esgRayTrace customTraceProcessing;
            BeamNodePath reprojectedPath;

            // Any cached path is used as is, including the trim further down.
            if (_reprojectedPaths.ContainsKey(originalPath))
            {
                customTraceProcessing = _reprojectedPaths[originalPath].Item1; //only if we are not in advanced mode will there be a reprojected path in the dictionary
                reprojectedPath = _reprojectedPaths[originalPath].Item2;
            }
            else
            {
                customTraceProcessing = GetRayTraceForFocusMode(originalPath, focusModeForPath, out numSkipToGeometryFocus);

                BeamTree reprojectedTree = ReProjectBeamPathWithCustomRayTrace(originalPath, beamset, customTraceProcessing, numSkipToGeometryFocus);

                reprojectedPath = reprojectedTree.GetBeamNodePathFromBeamset(beamset.VelocityMode);
                reprojectedTree.RootNode.SoundMode = SoundModes.FlankRefractor;
            }

            // Outside Advanced mode the reprojected path must have exactly two segments, or no
            // path is returned.
            if (focusModeForPath != FocusModes.Advanced && reprojectedPath.NumSegments != 2) return null;

            //adjust the path to find the incoming pathpath's
            if (beamset.FocusType == FocusTypes.None || cand.ForceParallelWave)
            {
                // Segment index 1 is the second segment; its midpoint anchors the sideways offset.
                esgLine scanLine = reprojectedPath.getSegmentLine(1);
                esgPoint scanLinePos = scanLine.PercentAlongLine(0.5);

                esgLine perpSegmentScanLine = GetPerpendicularLine(scanLinePos, scanLine);

                // Half the perpendicular's length is its midpoint, i.e. scanLinePos, so the origin
                // is scanLinePos moved by beamWidthDelta along the perpendicular.
                pointOnPath = perpSegmentScanLine.PointAlongLine((perpSegmentScanLine.Length * 0.5) + beamWidthDelta);
                
                //trim final segment
                reprojectedPath.TrimToSegmentCount(2, false);
            }
            else
            {
                double unused;
                if (!FocalLawFinder.GetFocusPointAndTrimPath(reprojectedPath, beamset, out pointOnPath, out unused, false))
                {
                    return null;
                }
            }


            PAProbe probe = beamset.Probe;

            UTBeam utBeam = new UTBeam();
            utBeam.Origin = pointOnPath;  //actual location of transducer
            // Adding 180 points the beam back along the last segment toward the probe; angleDelta
            // then tilts it.
            utBeam.ProjectionAngle = reprojectedPath.getSegmentLine(-1).Angle + 180 + angleDelta;
            utBeam.VelocityProbe = reprojectedPath.First().Velocity;
            utBeam.VelocityPiece = reprojectedPath.Last().Velocity;
            utBeam.Skips = reprojectedPath.Count + 1;
            utBeam.Z = probe.SidePosition;
            utBeam.srvRayTrace = customTraceProcessing;  //required to continue the path through surface slots       

            // Left at the UTBeam default when no correction is assigned.
            if (_toTransducerBeamCorrection != null) utBeam.Correction = _toTransducerBeamCorrection;

            
            BeamTree testPath = utBeam.ProjectBeam(reprojectedPath.GetSegmentVelocityMode(-1),
                              customTraceProcessing._layerScene);  //this generates a testPath from the target point, which must eventually interact perpendicularly with the transducer
            testPath.ExtrudeZ = probe.SidePosition;
            //test for interacting with the transducer for testPath

            BeamNodePath currentTestPath = reprojectedPath.Clone();
            currentTestPath.RemoveAt(0);
            BeamNodePath beamsPath = testPath.GetBeamNodePath(currentTestPath, true, false, true);

            esgPoint transducerPoint;
            BeamNode transducerNode;

            if (!TestLastRefractionForTransducer(utBeam, beamsPath, reprojectedPath, beamset, out transducerPoint, out transducerNode)) return null;

            // The last node takes the wedge velocity, or the probe velocity when there is no
            // wedge.
            beamsPath.Last().Velocity = beamset.Probe.Wedge != null ? beamset.Probe.Wedge.Velocity : beamset.Probe.Velocity; //wedge and transducer have same mode
            // The returned path always ends on the transducer node.
            beamsPath.Add(transducerNode);
            return beamsPath;
        }

        bool TestLastRefractionForTransducer(UTBeam utBeam, BeamNodePath returnPath, BeamNodePath txPath, PABeamset beamset, out esgPoint transducerPoint, out BeamNode node)
        {
            transducerPoint = default(esgPoint);

            node = null;
            if (returnPath.Count < 2) return false;

            esgLine transducerFace = new esgLine(beamset.Probe.Wedge.PointBackBottom, beamset.Probe.Wedge.PointFrontBottom,  GeometryCategories.Line); //pass Line, not material specific, we need to return the damper node if we're going to hit it. We also need to backtrack a little bit, because the damper line actually sits on the prism
            esgPolygon damperSurface = beamset.Probe.Damper;
            esgLine incomingLine = returnPath.getSegmentLine(-1);

            double distSin = 0;
            esgPoint gPointA = new esgPoint();
            esgLine currentTransducerBase = beamset.Probe.TransducerBaseLine();
            // The base line is extended by 10 before being used in the probe hit test.
            currentTransducerBase.Extend(10);

            esgPoint returnPathTransducerPoint;

            if (utBeam.BeamSegmentFindsProbe(beamset.Probe, incomingLine, transducerFace, damperSurface, ref distSin, ref transducerPoint, ref gPointA, out returnPathTransducerPoint, out node, currentTransducerBase, new esgGraphic[] { returnPath.Last().Geometry}, returnPath.Tree.CorrectionUsed))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reverse starts at the end node of the last segment and points back along it, using the
        /// incoming end angle when that beam is curved. Forward starts at segment 0 using path[1]'s
        /// start angle. Skips comes from the beamset; callers may overwrite it.
        /// </summary>
        UTBeam GetDefaultUTBeam(BeamNodePath path, PABeamset beamset, bool reverseDirection = false)
        {
            BeamNode lastNode;

            UTBeam utBeam = new UTBeam();

            if (reverseDirection)
            {
                int segmentEndIndex = path.calcSegmentEndNode(-1);
                lastNode = path[segmentEndIndex];
                if (lastNode.IncomingBeamIsStraightLine)
                    utBeam.ProjectionAngle = path.getSegmentLine(-1).Angle + 180;
                else
                    utBeam.ProjectionAngle = lastNode.IncomingBeamEndAngle + 180;
            }
            else
            {
                int segmentStartIndex = path.calcSegmentStartNode(0);
                lastNode = path[segmentStartIndex];  
                utBeam.ProjectionAngle = path[1].IncomingBeamIsStraightLine ? path.getSegmentLine(0).Angle : path[1].IncomingBeamStartAngle;
            }

            utBeam.Origin = lastNode.Point;
            utBeam.VelocityProbe = lastNode.Velocity;
            utBeam.VelocityPiece = lastNode.Velocity;
            utBeam.Skips = beamset.NumSkips;
            utBeam.Z = beamset.Probe.SidePosition;
            utBeam.CurrentWedge = beamset.Probe.Wedge;

            return utBeam;
        }

        UTBeam GetUTBeamFromBeamPath(BeamNodePath path, PABeamset beamset)
        {
            UTBeam utBeam = this.GetDefaultUTBeam(path, beamset, false);
            return utBeam;
        }

        /// <summary>
        /// Closed square of side 1 centred on the origin, with the first point repeated at the end.
        /// </summary>
        esgPolygon UnitSquare()
        {
            esgPolygon square = new esgPolygon();
            square.Points.Add(new esgPoint(0.5, 0.5));
            square.Points.Add(new esgPoint(-0.5, 0.5));
            square.Points.Add(new esgPoint(-0.5, -0.5));
            square.Points.Add(new esgPoint(0.5, -0.5));
            square.Points.Add(new esgPoint(0.5, 0.5));
            return square;
        }

        void ApplyMaterialProperties(esgGraphic from, esgGraphic to)
        {
            to.VelocityShear = from.VelocityShear;
            to.VelocityLong = from.VelocityLong;
            to.Reflective = from.Reflective;
            to.Refractive = from.Refractive;
            to.MaterialName = from.MaterialName;
            to.Density = from.Density;
            to.AbsorbRay = from.AbsorbRay;
        }

        esgRayTrace GetRayTraceForFocusMode(BeamNodePath path, FocusModes focusMode, out int numSkips)
        {
            numSkips = -1;

            esgGraphic reflector = path[1].Reflector;
            esgLine perpOriginalLine = path.getSegmentLine(0);

            AxisRay line = new AxisRay(perpOriginalLine.EndPoint, perpOriginalLine);

            // A clone with no blockers and an empty scene, so only geometry added below is traced.
            // Advanced mode skips it.
            esgRayTrace customTraceProcessing = Controller.srvRayTrace.Clone();
            customTraceProcessing.RayBlockers = new List<esgGraphic>();
            customTraceProcessing._layerScene = new esgLayer("");

            switch (focusMode)
            {
                case FocusModes.Standard:

                    numSkips = 1; //regardles what type of focus it is, it's the FIRST skip that gets modified

                    esgLine parallelLine = new esgLine(path[1].IntersectRefLine);
                    AxisRay parallel = new AxisRay(perpOriginalLine.EndPoint, parallelLine);
                    AxisRay perp = parallel.GetPerpAxisRay();

                    esgPolygon square = UnitSquare();

                    ApplyMaterialProperties(reflector, square);

                    // Reflector material is copied first, then the velocities are replaced by the
                    // subject piece's.
                    square.VelocityLong = Document.SubjectPiece.VelocityLong;
                    square.VelocityShear = Document.SubjectPiece.VelocityShear;

                    Matrix2 squareWarp = new Matrix2();
                    squareWarp.Translate(0.5, 0, System.Drawing.Drawing2D.MatrixOrder.Append);
                    squareWarp.Scale(StandardFocusModeSquareSize, StandardFocusModeSquareSize, System.Drawing.Drawing2D.MatrixOrder.Append); //square should have a width approaching infinity
                    // Turned 180 degrees when the first segment points against perp, so the square
                    // sits on the side that segment travels toward.
                    if (AxisRay.Dot(line.Vector, perp.Vector) < 0)
                        squareWarp.Rotate(180, System.Drawing.Drawing2D.MatrixOrder.Append);

                    square.Transform(squareWarp);
                    esgPoint focalPlaneCoordinate = new esgPoint(0, 0);
                    perp.TransformFromMyCoordinates(square, focalPlaneCoordinate);
                    customTraceProcessing._layerScene.Add(square);
                    AddDebugGeom(square);
                    break;

                case FocusModes.Enhanced:
                    // Only the reflector is traced; numSkips stays -1, so reprojection uses one
                    // skip per segment.
                    customTraceProcessing._layerScene.Add(reflector);
                    break;
                case FocusModes.Advanced:
                    // Returns the shared trace itself, not the clone; numSkips stays -1.
                    return Controller.srvRayTrace;
            }

            return customTraceProcessing;
        }

        BeamTree ReProjectBeamPathWithCustomRayTrace(BeamNodePath sourcePath, PABeamset beamset, esgRayTrace trace, int skips = -1)
        {
            UTBeam utBeam = GetUTBeamFromBeamPath(sourcePath, beamset);
            // The default of -1 uses one skip per segment of the source path.
            utBeam.Skips = skips == -1 ? sourcePath.NumSegments : skips;
            utBeam.srvRayTrace = trace;
            if (_fromTransducerBeamCorrection != null)
            {
                utBeam.Correction = _fromTransducerBeamCorrection;
            }

            BeamTree testIntersectionBeam = utBeam.ProjectBeam(true, true, trace._layerScene);
            testIntersectionBeam.ExtrudeZ = beamset.Probe.SidePosition;

            return testIntersectionBeam;
        }

    }
}
