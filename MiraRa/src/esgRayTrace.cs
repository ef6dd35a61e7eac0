using System;
using System.Collections.Generic;
using System.Linq;

namespace MiraRa
{
    public class esgRayTrace
    {
        /// <summary>
        /// Also the "no hit yet" distance in the closest-hit searches.
        /// </summary>
        private const int BEAM_LENGTH = 20000;		// number of search units away from start that each ray extends
        /// <summary>
        /// 1/1024, about 0.001 units.
        /// </summary>
        private const double BUFFER = 1f / 1024f;    // precision buffer.   If a beam intersect point (any segment) is within this distance from the Start point, it is no use.

        public float DefaultVelocityShear = 1.0f;
        public float DefaultVelocityLong = 1.0f;

        public bool RenderShear = true;
        public bool RenderCompress = false;
        public esgGraphic _initialGeometry = null;

        public double Z = Double.NaN;
		public int _intMaxReflections = 100;
        public esgLayer _layerScene = new esgLayer("");

        public string ExcludeGeometryTag = "";

        public bool _Debug = false;
        private const float THRESHOLD_INTERSECT = 1.0f / 32.0f;     // slight error corrections due to beam segments being applied to (doubles) and intersect points being returned as floats.

        /// <summary>
        /// Measured from the normal, in degrees.
        /// </summary>
        private const double MAX_ANGLE_CONVERSION = 87.0;   // max angle (to the normal) that results in waveform conversion (shear -> compression).
        public bool ForceRefraction = false;

        public List<esgGraphic> RayBlockers;

        // Construction and core system methods

        // Project a beam for transducers (or any single-point emitter) out to <intMaxDistance> search units away.
        // <Reflectors> = all possible geometries that may result in a reflection.
        // <Segments> = maximum number of times the beam can reflect (prior to tracing all beam paths).
        // firstSkipOverrideRefractionAngle will calculate refraction angles for each <geometry> assuming this cylinder is the 'first' object struck by the beam.
        public BeamTree ProjectRay(esgPoint Start, double Angle, int Segments, esgLayer Reflectors, double firstSkipOverrideRefractionAngleShear = 0, double firstSkipOverrideRefractionAngleCompression = 0, double parallelAngleCompression = 9999, double parallelAngleShear = 9999, BeamCorrection correction = null, SoundModes waveMode = SoundModes.None)
        {
            // defaults
            _intMaxReflections = Segments;
            // This replaces the scene for every later search by this instance.
            _layerScene = Reflectors;

            // If the transducer is operating on a geometry, we need to inform the beam tracer engine.
            Stack<esgGraphic> geometryStack = new Stack<esgGraphic>();

            // Once set, the initial geometry is reused on later calls. Set it to null to have it
            // detected from the start point.
            if (_initialGeometry == null)
            {
                _initialGeometry = DetermineInitialGeometry(Start, Angle);
            }

            if (_initialGeometry != null)
            {
                geometryStack.Push(_initialGeometry);
            }


            // create a tree
            BeamTree Output = new BeamTree(Start);

            // set velocity
            if (waveMode == SoundModes.Shear || waveMode == SoundModes.None)
            {
                // None is treated as shear.
                waveMode = SoundModes.Shear;
                if (_initialGeometry != null)
                {
                    Output.RootNode.Velocity = _initialGeometry.VelocityShear;
                }
            }
            else
            {
                waveMode = SoundModes.Compression;
                if (_initialGeometry != null)
                {
                    Output.RootNode.Velocity = _initialGeometry.VelocityLong;
                }
            }

            BeamNode newNode = TraceRay(Output.RootNode, Angle, 1, geometryStack, firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression, Output.RootNode.Velocity,
                waveMode, parallelAngleCompression, parallelAngleShear, correction);

            // The first segment always hangs off RefractCompressNode and is labelled Compression,
            // even for a shear trace. Readers of the tree must look there.
            Output.RootNode.RefractCompressNode = newNode;
            Output.RootNode.RefractCompressNode.SoundMode = SoundModes.Compression;

            Output.CorrectionUsed = correction;

            // return
            return Output;
        }

        /// <summary>
        /// A copy with the same settings and scene; changing its settings leaves this one as it is.
        /// </summary>
        public esgRayTrace Clone()
        {
            return (esgRayTrace)MemberwiseClone();
        }

        /// <summary>
        /// A copy for one iteration of a parallel loop: ProjectRay keeps its state in the tracer,
        /// so parallel traces must not share one.
        /// </summary>
        public esgRayTrace CloneForParallelRayTrace()
        {
            return Clone();
        }

        public BeamNode TraceRay(BeamNode Origin, double rayAngle, int depth, Stack<esgGraphic> geometryStack, 
            double firstSkipOverrideRefractionAngleShear, double firstSkipOverrideRefractionAngleCompression, float OriginVelocity, SoundModes WaveMode, 
            double parallelAngleCompression = 9999, double parallelAngleShear = 9999, BeamCorrection correction = null)
        {
            esgLine beam, IntersectLine;
            esgGraphic IntersectGeometry, currentGeometry;
            esgPoint IntersectPoint;
            bool sharedIntersect;

            // get the current geometry
            currentGeometry = (geometryStack.Count > 0 ? geometryStack.Peek() : null);

            // find the closest object for a given beam and angle (defaults to base level (entire scene) if currentGeometry = null)
            LocateClosestIntersectGeometry(Origin.Point, rayAngle, out beam, out IntersectGeometry, out IntersectPoint, out IntersectLine, out sharedIntersect, currentGeometry);

            if (IntersectLine == null)
            {
                // With no hit, the branch ends with a node BEAM_LENGTH units along the ray. That
                // node carries no geometry or velocity.
                return new BeamNode(Origin.Point.Project(BEAM_LENGTH, rayAngle, PointTypes.Vertex));
            }

            // A zero incoming velocity falls back to the shear default, whatever the wave mode.
            if(OriginVelocity == 0)
            {
                OriginVelocity = DefaultVelocityShear;
            }

            // create a new node for this intersect
            BeamNode NewNode = new BeamNode(IntersectPoint);

            // The node records the medium the segment travelled through (Geometry) and the surface
            // it ended on (Reflector).
            NewNode.Geometry = currentGeometry;     // set to the prior geometry to specify 'where you started'.
            NewNode.Reflector = IntersectGeometry;   // 'IntersectGeometry' is the geometry that was reflected / refracted from.
            NewNode.Velocity = OriginVelocity;
            NewNode.StartPoint = Origin.Point;
            NewNode.IntersectRefLine = IntersectLine;
            NewNode.AngleIntersect = IntersectLine.RelativeAngle(new esgLine(Origin.Point, IntersectPoint));
            // This is the incoming segment length. A corrected entry point below moves the point,
            // and the length is then recomputed.
            NewNode.Length = Origin.Point.Distance(NewNode.Point); //add the length from previous segment to this one

            // if absorb, return.
            if (IntersectGeometry._AbsorbRay)
            {
                return NewNode;
            }

            // end if got to deep into the ray path
            if (depth >= _intMaxReflections)
            {
                return NewNode;
            }

            // See if we're going to renderer the shear and compressional waves.
            if (RenderShear)
            {
                // get the speed of sound in the medium
                float ReflectVelocity = currentGeometry.VelocityShear;
                if (currentGeometry.VelocityShear == 0)  // use defaults
                {
                    ReflectVelocity = DefaultVelocityShear;
                }

                // Now perform reflect (before any refraction)
                rayAngle = ReflectionAngle(beam, IntersectPoint, NewNode.IntersectRefLine, OriginVelocity, ReflectVelocity);   // expects trace ends to be specified.

                // 9999 means "not set". A set value replaces the angle of the first reflection
                // after entry, which is depth 2.
                if (depth == 2 && parallelAngleShear != 9999)
                {
                    rayAngle = parallelAngleShear;
                }

                if (IntersectGeometry.Reflective)   // reflective == true, means 'allegedly', that this is not elephant fluff or in alternative language, 'not a ray synthesizer absorption region'.
                {
                    // Perform the elephant fluff trick (for reflections only)

                    // do not perform reflection for the first node when refraction is forced, nor on an invalid angle
                    if ((!ForceRefraction || depth != 1) && !Double.IsNaN(rayAngle))
                    {
                        // do not wave convert past a certain incidence angle
                        if (NewNode.AngleIntersect < MAX_ANGLE_CONVERSION || WaveMode == SoundModes.Shear)
                        {
                            // NOTE: If during the ray trace we hit a surface that is designated as 'Reflective=false', we just dont bother
                            // ray tracing it any further.
                            WaveMode = SoundModes.Shear;
                            // The child is traced at the reflected wave's velocity. Its own Velocity,
                            // Length and mode are set after it returns.
                            NewNode.ReflectShearNode = TraceRay(NewNode, rayAngle, depth + 1, geometryStack, firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression, ReflectVelocity, WaveMode, parallelAngleCompression, parallelAngleShear, null);

                            if (NewNode.ReflectShearNode != null)
                            {
                                // The length is measured from this node's point, because the
                                // child's constructor length used the same origin. The assignment
                                // keeps it consistent if the point moved.
                                NewNode.ReflectShearNode.Length = NewNode.ReflectShearNode.Point.Distance(NewNode.Point);
                                NewNode.ReflectShearNode.Velocity = ReflectVelocity;
                                NewNode.ReflectShearNode.SoundMode = SoundModes.Shear;
                            }
                        }

                    }
                }
            }

            // See if we're renderin gthe compressional.
            if (RenderCompress)
            {
                // get the speed of sound in the medium
                float ReflectVelocity = currentGeometry.VelocityLong;
                if (currentGeometry.VelocityLong == 0)  // use defaults
                {
                    ReflectVelocity = DefaultVelocityLong;
                }

                // Now perform reflect (before any refraction)
                rayAngle = ReflectionAngle(beam, IntersectPoint, NewNode.IntersectRefLine, OriginVelocity, ReflectVelocity);   // expects trace ends to be specified.

                // 9999 means "not set", as for shear.
                if (depth == 2 && parallelAngleCompression != 9999)
                {
                    rayAngle = parallelAngleCompression;
                }

                if (IntersectGeometry.Reflective)
                {
                    // Perform the elephant fluff trick (for reflections only)

                    // do not perform reflection for the first node when refraction is forced, nor on an invalid angle
                    if ((!ForceRefraction || depth != 1) && !Double.IsNaN(rayAngle))
                    {
                        // do not wave convert past a certain incidence angle
                        if (NewNode.AngleIntersect < MAX_ANGLE_CONVERSION || WaveMode == SoundModes.Compression)
                        {
                            // NOTE: If during the ray trace we hit a surface that is designated as 'Reflective=false', we just dont bother
                            // ray tracing it any further.
                            WaveMode = SoundModes.Compression;
                            NewNode.ReflectCompressNode = TraceRay(NewNode, rayAngle, depth + 1, geometryStack, firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression, ReflectVelocity, WaveMode, parallelAngleCompression, parallelAngleShear, null);

                            if (NewNode.ReflectCompressNode != null)
                            {
                                NewNode.ReflectCompressNode.Length = NewNode.ReflectCompressNode.Point.Distance(NewNode.Point);
                                NewNode.ReflectCompressNode.Velocity = ReflectVelocity;
                                NewNode.ReflectCompressNode.SoundMode = SoundModes.Compression;
                            }
                        }
                    }
                }
            }

            // See if we're going to renderer the shear and compressional refracted waves.
            if (IntersectGeometry.Refractive || (ForceRefraction && depth == 1))
            {
                esgGraphic IntersectGeom = IntersectGeometry;
                esgGraphic currentGeom = geometryStack.Peek();

                // Refraction happens when entering a different geometry, or when leaving a nested
                // one. Striking the boundary of the only geometry on the stack does not refract
                // out of it.
                if (!IntersectGeom.Equals(currentGeom) || geometryStack.Count > 1)
                {
                    // new Stack<T>(stack) enumerates in pop order and pushes in that order, which
                    // reverses the stack. Copying twice restores the original order, and the
                    // recursive branch gets its own stack, so pushes and pops in one branch never
                    // reach a sibling branch.
                    Stack<esgGraphic> newStack = new Stack<esgGraphic>(geometryStack);
                    newStack = new Stack<esgGraphic>(newStack); // clone the stack avoid by passing by reference.
                    // After this call, the top of newStack is the medium the refracted beam
                    // travels in.
                    ModifyStack(newStack, IntersectGeom, currentGeom, sharedIntersect);
                    IntersectGeom = newStack.Peek();

                    // project a beam inside the object
                    // This is where we can adjust for a corrected entrance angle based on inverting the ray tracing correction algorythm

                    // See if we need to render the shear wave via refraction.
                    if (RenderShear)
                    {
                        // get the speed of sound in the material
                        float RefractFrom = IntersectGeom.VelocityShear;
                        if (IntersectGeom.VelocityShear == 0)  // use defaults
                        {
                            RefractFrom = DefaultVelocityShear;
                        }

                        float RefractTo = currentGeom.VelocityShear;
                        if (currentGeom.VelocityShear == 0)  // use defaults
                        {
                            RefractTo = DefaultVelocityShear;
                        }

                        // adjust for corrected arrival angle to line
                        if (correction != null && correction.ExitDelta != 0 && ForceRefraction && depth == 1)
                        {
                            esgLine ln = ShiftIntersect(beam, IntersectLine, correction.ExitDelta, correction.ExitDeflection);
                            float VelocityFrom = RefractTo;
                            if (correction.WedgeVelocity != 0) VelocityFrom = correction.WedgeVelocity;
                            float VelocityTo = RefractFrom;
                            if (correction.PieceVelocityCorrectionFactor != 0) VelocityTo *= correction.PieceVelocityCorrectionFactor;
                            rayAngle = RefractionAngle(ln, ln.End, IntersectLine, VelocityFrom, VelocityTo);   // expects trace ends to be specified.
                            // The node moves to the corrected entry point, so the refracted child
                            // starts there.
                            NewNode.Point = ln.End;
                        }
                        else
                        {
                            // RefractTo is the medium being left and RefractFrom the medium being
                            // entered. They are passed as RefractedAngle's from and to
                            // respectively.
                            rayAngle = RefractionAngle(beam, IntersectPoint, IntersectLine, RefractTo, RefractFrom);   // expects trace ends to be specified.
                        }

                        // OVERRIDE the angle of refraction for the first node.  This is so we can show ray tracing that is exiting a surface with a different shear vs compressional velocity.
                        if (depth == 1 && firstSkipOverrideRefractionAngleShear != 0)
                        {
                            rayAngle = firstSkipOverrideRefractionAngleShear;
                        }

                        if (depth == 1 && parallelAngleShear != 9999)
                        {
                            rayAngle = parallelAngleShear;
                        }

                        if (!Double.IsNaN(rayAngle))
                        {
                            // This is recomputed because a correction may have moved
                            // NewNode.Point.
                            NewNode.Length = NewNode.Point.Distance(Origin.Point);    // distance of segment in primary component

                            WaveMode = SoundModes.Shear;
                            NewNode.RefractShearNode = TraceRay(NewNode, rayAngle, depth + 1, newStack, firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression, RefractFrom, WaveMode, parallelAngleCompression, parallelAngleShear, null);
                            // TraceRay always returns a node, so no null check is needed here.
                            NewNode.RefractShearNode.SoundMode = SoundModes.Shear;
                        }
                    }

                    // See if we need to render the compressional wave via refraction.
                    if (RenderCompress)
                    {
                        // get the speed of sound in the material
                        float RefractFrom = IntersectGeom.VelocityLong;
                        if (IntersectGeom.VelocityLong == 0)  // use defaults
                        {
                            RefractFrom = DefaultVelocityLong;
                        }

                        float RefractTo = currentGeom.VelocityLong;
                        if (currentGeom.VelocityLong == 0)  // use defaults
                        {
                            RefractTo = DefaultVelocityLong;
                        }

                        // adjust for corrected arrival angle to line
                        if (correction != null && correction.ExitDelta != 0 && ForceRefraction && depth == 1)
                        {
                            esgLine ln = ShiftIntersect(beam, IntersectLine, correction.ExitDelta, correction.ExitDeflection);
                            float VelocityFrom = RefractTo;
                            if (correction.WedgeVelocity != 0) VelocityFrom = correction.WedgeVelocity;
                            float VelocityTo = RefractFrom;
                            if (correction.PieceVelocityCorrectionFactor != 0) VelocityTo *= correction.PieceVelocityCorrectionFactor;
                            rayAngle = RefractionAngle(ln, ln.End, IntersectLine, VelocityFrom, VelocityTo);   // expects trace ends to be specified.
                            NewNode.Point = ln.End;
                        }
                        else
                        {
                            rayAngle = RefractionAngle(beam, IntersectPoint, IntersectLine, RefractTo, RefractFrom);   // expects trace ends to be specified.
                        }

                        // OVERRIDE the angle of refraction for the first node.  This is so we can show ray tracing that is exiting a surface with a different shear vs compressional velocity.
                        if (depth == 1 && firstSkipOverrideRefractionAngleCompression != 0)
                        {
                            rayAngle = firstSkipOverrideRefractionAngleCompression;
                        }

                        if (depth == 1 && parallelAngleCompression != 9999)
                        {
                            rayAngle = parallelAngleCompression;
                        }

                        if (!Double.IsNaN(rayAngle))
                        {
                            NewNode.Length = NewNode.Point.Distance(Origin.Point);    // distance of segment in primary component

                            WaveMode = SoundModes.Compression;
                            NewNode.RefractCompressNode = TraceRay(NewNode, rayAngle, depth + 1, newStack, firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression, RefractFrom, WaveMode, parallelAngleCompression, parallelAngleShear, null);
                            NewNode.RefractCompressNode.SoundMode = SoundModes.Compression;
                        }
                    }
                }
            }
            return NewNode;
        }

        /// <summary>
        /// Used to adjust for arrival angle corrections offset from the original trace ray path (incident / arrival ray path is different).
        /// </summary>
        /// <param name="line"></param>
        /// <param name="boundary"></param>
        /// <param name="distance"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private esgLine ShiftIntersect(esgLine line, esgLine boundary, double distance, double angle)
        {
            esgPoint IntersectPoint;
            esgPoint StartPoint = line.Start;
            // Returns null when the beam does not meet the boundary.
            if (boundary.Intersect(line, out IntersectPoint))
            {
                double beamAngle = IntersectPoint.Angle(StartPoint);

                // shift the incident intersect point by a certain angle so that the beam enters the medium the at the correct entrance point.
                if (distance != 0)
                {
                    // determine the side on the line where the beam came from.
                    if (boundary.PointOnSide(line.Start) == LineSides.Left)
                    {
                        // then it's the 'start' of the boundary
                        IntersectPoint = boundary.PointAlongLine(boundary.Start.Distance(IntersectPoint) - distance);
                    }
                    else
                    {
                        // invert the distance adjustment
                        IntersectPoint = boundary.PointAlongLine(boundary.Length - boundary.End.Distance(IntersectPoint) + distance);
                    }
                }

                if (angle != 0)
                {
                    // A nonzero angle rotates the incident direction about the entry point. The
                    // start is placed 5 units back, which is enough to define a direction.
                    StartPoint = IntersectPoint.Project(5, beamAngle + angle, PointTypes.Vertex);
                }

                return new esgLine(StartPoint, IntersectPoint);
            }
            return null;
        }

        /// <summary>
        /// Striking the geometry the beam is already in means it is leaving, so that entry is
        /// popped. The last entry is never popped, so the stack is never emptied here.
        /// </summary>
        private void ModifyStack(Stack<esgGraphic> geometryStack, esgGraphic newGeometry, esgGraphic oldGeometry, bool sharedIntersect)
        {
            if (newGeometry.Equals(oldGeometry))
            {
                // if were at the bottom of a geometry, then pop it off top.
                if (geometryStack.Count > 1)
                {
                    geometryStack.Pop();
                }
            }
            else
            {
                // if we're intersecting things at the same moment, like the intersection of two plastic disks on a fillet, then forget about pushing the object onto the stack.
                if (sharedIntersect)
                {
                    geometryStack.Pop();
                    geometryStack.Push(newGeometry);
                }
                else
                {
                    geometryStack.Push(newGeometry);
                }
            }
        }

        // This is necessary where the beam starts on the surface of the initial geometry.  
        private esgGraphic DetermineInitialGeometry(esgPoint startPoint, double rayAngle)
        {
            esgLine beam, IntersectLine;
            esgGraphic IntersectGeometry;
            esgPoint IntersectPoint;
            bool sharedIntersect;
            // This steps the start one unit back along the reverse of the ray. A start lying
            // exactly on a surface would otherwise fall within BUFFER and be ignored; after the
            // step, that surface is the first hit. For example, at 90° the offset is (0, -1).
            double x = -1 * Math.Cos(rayAngle / 180 * Math.PI);
            double y = -1 * Math.Sin(rayAngle / 180 * Math.PI);
            startPoint = startPoint.Offset(x,y);
            LocateClosestIntersectGeometry(startPoint, rayAngle, out beam, out IntersectGeometry, out IntersectPoint, out IntersectLine, out sharedIntersect);
            return IntersectGeometry;
        }

        public bool LocateClosestIntersectGeometry(esgPoint Start, double Angle, out esgLine Beam, out esgGraphic IntersectGeometry, out esgPoint IntersectPoint, out esgLine IntersectLine, out bool sharedIntersect, esgGraphic currentGeometry = null)
        {
            Beam = new esgLine(Start, Start.Project(BEAM_LENGTH, Angle, PointTypes.Vertex));
            return LocateClosestIntersectGeometry(Beam, out IntersectGeometry, out IntersectPoint, out IntersectLine, out sharedIntersect, currentGeometry);
        }

        /// <summary>
        /// Determines the closest intersect given the beam, the angle, and current geometry.  Current geometry is where the beam begins.
        /// </summary>
        /// <param name="Beam"></param>
        /// <param name="IntersectGeometry"></param>
        /// <param name="IntersectPoint"></param>
        /// <param name="IntersectLine"></param>
        /// <param name="sharedIntersect"></param>
        /// <param name="currentGeometry"></param>
        /// <returns></returns>
        public bool LocateClosestIntersectGeometry(esgLine Beam, out esgGraphic IntersectGeometry, out esgPoint IntersectPoint, out esgLine IntersectLine, out bool sharedIntersect, esgGraphic currentGeometry = null)
        {
            esgPoint TestIntersect;
            esgLine ValidIntersectLine = new esgLine();

            IntersectGeometry = null;
            IntersectLine = null;
            IntersectPoint = new esgPoint();
            IntersectPoint.Invalidate();
            sharedIntersect = false;                     // used to indicate if the beam goes through an intersection of two shapes 'simultaneously'.

            // find the closest intersect
            double dblShortestIntersectLength = BEAM_LENGTH;     // default to max 
            double ValidIntersectLength;
            // Blockers are enumerated before scene geometry. Of two hits at the same distance, the
            // one found first is kept unless the tie rule below replaces it.
            foreach (esgGraphic gic in SceneGeometries)
            {
                if (gic.Reflective || gic.Refractive)
                {
                    // Geometry that is excluded by tag, or that lies outside the Z slice, is
                    // skipped. The empty branches are the skip.
                    if (ExcludeGeometryByTag(gic, ref ExcludeGeometryTag))
                    {
                    }
                    else if (PerformZCheck(gic) == false)
                    {
                    }
                    else if (FindIntersection(Beam, gic, out TestIntersect, out ValidIntersectLine))
                    {
                        ValidIntersectLength = esgMath.Distance(Beam.Start, TestIntersect);

                        // Determine if this is a shared intersect (degenerate case)
                        if (Math.Abs(ValidIntersectLength - dblShortestIntersectLength) < THRESHOLD_INTERSECT)
                        {
                            // shared intersect - these only occur when the beam strikes two shapes precisely simultaneously. 
                            sharedIntersect = true;

                            // On a tie, the geometry that is not the current one wins, so the beam
                            // moves on into the neighbouring shape rather than re-hitting the one
                            // it is in.
                            if (currentGeometry != null && !currentGeometry.Equals(gic))
                            {
                                dblShortestIntersectLength = ValidIntersectLength;
                                IntersectLine = ValidIntersectLine;
                                IntersectPoint = TestIntersect;
                                IntersectGeometry = gic;
                            }
                        }
                        else if (ValidIntersectLength < dblShortestIntersectLength)      // found a closer intersect, but it's not a shared intersect.
                        {
                            dblShortestIntersectLength = ValidIntersectLength;
                            IntersectLine = ValidIntersectLine;
                            IntersectPoint = TestIntersect;
                            IntersectGeometry = gic;
                            sharedIntersect = false;
                        }
                    }
                }
            }

            return IntersectLine != null;
        }

        private bool PerformZCheck(esgGraphic geometry)
        {
            // Without a Z, an extrusion or a depth, geometry is never filtered out.
            if (Double.IsNaN(Z) || Double.IsNaN(geometry.ExtrudeDepth) || Double.IsNaN(geometry.ExtrudeZ) || geometry.ExtrudeDepth == 0)
            {
                // if we dont have an extrude to test or a z position, lets just return straight away.
                return true;
            }

            // Bounds are inclusive. For example, with Center, ExtrudeZ 10 and depth 4, Z from 8
            // through 12 passes. An unlisted mode always fails the check.
            switch (geometry.ExtrudeFrom)
            {
                case ExtrudeFromModes.Start:
                    return (Z >= geometry.ExtrudeZ && Z <= geometry.ExtrudeZ + geometry.ExtrudeDepth);

                case ExtrudeFromModes.Center:
                    return (Z >= geometry.ExtrudeZ - geometry.ExtrudeDepth / 2.0 && Z <= geometry.ExtrudeZ + geometry.ExtrudeDepth / 2.0);

                case ExtrudeFromModes.End:
                    return (Z >= geometry.ExtrudeZ - geometry.ExtrudeDepth && Z <= geometry.ExtrudeZ);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Enumerated lazily, so changes to RayBlockers or the layer between calls are seen on the
        /// next search.
        /// </summary>
        public IEnumerable<esgGraphic> SceneGeometries
        {
            get
            {
                // enumerate the blockers first.
                if (RayBlockers != null)
                {
                    foreach (esgGraphic g in RayBlockers)
                    {
                        yield return g;
                    }
                }

                // return scene geometries
                if (_layerScene != null)
                {
                    foreach (esgGraphic g in _layerScene)
                    {
                        yield return g;
                    }
                }
            }
        }

        public bool FindIntersection(esgPolyline Beam, esgGraphic Geometry, out esgPoint IntersectPoint, out esgLine IntersectLine)
        {
            IntersectLine = null;
            IntersectPoint = new esgPoint();
            IntersectPoint.Invalidate();
            // Returns on the first segment, in segment order, that hits.
            foreach (esgLine Segment in Beam.Segments)
            {
                if (FindIntersection(Segment, Geometry, out IntersectPoint, out IntersectLine) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as two beam segments each hit the geometry.
        /// </summary>
        public bool FindMultipleIntersection(esgPolyline Beam, esgGraphic Geometry)
        {
            esgLine IntersectLine = null;
            esgPoint IntersectPoint = new esgPoint();
            IntersectPoint.Invalidate();
            int intCount = 0;

            foreach (esgLine Segment in Beam.Segments)
            {
                if (FindIntersection(Segment, Geometry, out IntersectPoint, out IntersectLine) == true)
                {
                    intCount++;
                }
                if (intCount > 1) return true;
            }
            return false;
        }

        // Determines whether a beam intersects a geometry and returns the intersect line for ray tracing angles
        public bool FindIntersection(esgLine Beam, esgGraphic Geometry, out esgPoint IntersectPoint, out esgLine IntersectLine)
        {
            IntersectLine = null;
            IntersectPoint = new esgPoint();
            IntersectPoint.Invalidate();

            if ((Beam == null) || (Geometry == null))
            {
                return false;
            }
            esgPoint Point1 = new esgPoint();
            esgPoint Point2 = new esgPoint();

            // If an alternative ray trace geometry is available, use that.
            esgGraphic AltGraphic = Geometry.AlternativeRayTraceGraphic();
            // A geometry's alternative ray trace graphic, when present, is what gets tested.
            if (AltGraphic != null)
            {
                Geometry = AltGraphic;
            }

            // If arc 3pt...
            if (Geometry is esgArc3pt)
            {
                //        Get the intersections
                esgArc3pt aic = (esgArc3pt)Geometry;
                if (aic.Intersect(Beam, ref Point1, ref Point2))
                {
                    // Determine the point closest to the source
                    Point1 = BestArcPoint(Beam, Point1, Point2);

                    // If it is valid and on both segments...
                    if ((Point1.IsValid == true) && (esgMath.Distance(Point1, Beam.End) < Beam.Length))
                    {
                        // Determine it is not the point at the beginning and end of the beam
                        if (esgMath.Distance(Point1, Beam.Start) >= BUFFER)
                        {
                            // Return the default line and intercept
                            IntersectLine = aic.AngleCord(Point1);
                            IntersectPoint = Point1;
                            return true;
                        }
                    }
                }

                // GetNextPoint from here
                return false;
            }

            // If arc center...
            if (Geometry is esgArcCenter)
            {
                //        Get the intersections
                esgArcCenter aic = (esgArcCenter)Geometry;
                if (aic.Intersect(Beam, ref Point1, ref Point2))
                {
                    // Determine the point closest to the source
                    Point1 = BestArcPoint(Beam, Point1, Point2);

                    // If it is valid and on both segments...
                    if ((Point1.IsValid == true) && (esgMath.Distance(Point1, Beam.End) < Beam.Length))
                    {
                        // Determine it is not the point at the beginning and end of the beam
                        if (esgMath.Distance(Point1, Beam.Start) >= BUFFER)
                        {
                            // Return the default line and intercept
                            IntersectLine = aic.AngleCord(Point1);
                            IntersectPoint = Point1;
                            return true;
                        }
                    }
                }
                return false;
            }

            // If ellipse...
            if (Geometry is esgEllipse)
            {
                //        Get the intersections
                esgEllipse eic = (esgEllipse)Geometry;
                if (eic.Intersect(Beam, ref Point1, ref Point2))
                {
                    // Determine the nearest point
                    Point1 = BestArcPoint(Beam, Point1, Point2);

                    // If it is not on the beginning point of the beam...
                    if ((esgMath.Distance(Point1, Beam.Start) > BUFFER) &&
                        (esgMath.Distance(Point1, Beam.End) < Beam.Length) &&
                        (eic.OnSegment(ref Point1, (float)0.10000000149) &&
                        (Beam.OnSegment(ref Point1, (float)0.10000000149))))
                    {
                        // Determine it is not the point at the beginning and end of the beam
                        // Return the default line and intercept
                        IntersectLine = eic.AngleCord(Point1);
                        IntersectPoint = Point1;
                        return true;
                    }
                    else
                    {
                        return false;   // no valid intersect
                    }
                }
            }

            // If rectangle...
            else if (Geometry is esgRectangle)
            {
                //        Get the intersections
                esgRectangle ric = (esgRectangle)Geometry;
                double dblShortestDistance = BEAM_LENGTH;
                double dblIntersectDistance = 0.0;
                foreach (esgLine lncTemp in ric.Lines())
                {
                    if (lncTemp.Intersect(Beam, out Point1))
                    {
                        // Determine if it is not the point at the beginning and end of the beam
                        if (esgMath.Distance(Point1, Beam.Start) > BUFFER)
                        {
                            if ((esgMath.Distance(Point1, Beam.End) < Beam.Length) &&
                                (lncTemp.OnSegment(ref Point1)) &&
                                (Beam.OnSegment(ref Point1)))
                            {
                                //        Make sure we have the closest intercept
                                dblIntersectDistance = esgMath.Distance(Beam.Start, Point1);
                                if (dblIntersectDistance < dblShortestDistance)
                                {
                                    dblShortestDistance = dblIntersectDistance;
                                    IntersectLine = lncTemp;
                                    IntersectPoint = Point1;
                                }
                            }
                        }
                    }
                }
                // True when at least one edge gave an accepted hit. IntersectLine and
                // IntersectPoint hold the nearest one.
                return (dblIntersectDistance > 0);
            }

            // If rectangle...
            else if (Geometry is esgRectangle2)
            {
                //        Get the intersections
                esgRectangle2 ric = (esgRectangle2)Geometry;
                double dblShortestDistance = BEAM_LENGTH;
                double dblIntersectDistance = 0.0;
                foreach (esgLine lncTemp in ric.Lines())
                {
                    if (lncTemp.Intersect(Beam, out Point1))
                    {
                        // Determine if it is not the point at the beginning and end of the beam
                        if (esgMath.Distance(Point1, Beam.Start) > BUFFER)
                        {
                            if ((esgMath.Distance(Point1, Beam.End) < Beam.Length) &&
                                (lncTemp.OnSegment(ref Point1)) &&
                                (Beam.OnSegment(ref Point1)))
                            {
                                //        Make sure we have the closest intercept
                                dblIntersectDistance = esgMath.Distance(Beam.Start, Point1);
                                if (dblIntersectDistance < dblShortestDistance)
                                {
                                    dblShortestDistance = dblIntersectDistance;
                                    IntersectLine = lncTemp;
                                    IntersectPoint = Point1;
                                }
                            }
                        }
                    }
                }
                return (dblIntersectDistance > 0);
            }

            // If line...
            else if (Geometry is esgLine)
            {
                esgLine Line = (esgLine)Geometry;
                if (Line.Intersect(Beam, out Point1))
                {
                    // Determine it is not the point at the beginning and end of the beam
                    if ((esgMath.Distance(Point1, Beam.Start) > BUFFER) &&
                        (esgMath.Distance(Point1, Beam.End) < Beam.Length) &&
                        (Line.OnSegment(ref Point1)) &&
                        (Beam.OnSegment(ref Point1)))
                    {
                        IntersectLine = Line;
                        IntersectPoint = Point1;
                        return true;
                    }
                }
            }

            // if circle
            else if (Geometry is esgCircle)
            {
                //        Get the intersections
                esgCircle cic = (esgCircle)Geometry;
                if (cic.Intersect(Beam, ref Point1, ref Point2))
                {
                    // Determine the point closest to the source
                    Point1 = BestArcPoint(Beam, Point1, Point2);

                    // If it is valid and on both segments...
                    if (Point1.IsValid == true && (esgMath.Distance(Point1, Beam.End) < Beam.Length))
                    {
                        // Determine it is not the point at the beginning and end of the beam
                        if (esgMath.Distance(Point1, Beam.Start) >= BUFFER)
                        {
                            // Return the default line and intercept
                            IntersectLine = cic.AngleCord(Point1);
                            IntersectPoint = Point1;
                            return true;
                        }
                    }
                }
                return false;
            }

            // if composit polyline
            else if (Geometry is esgCompositPolyline)
            {
                //        Get the intersections
                esgCompositPolyline vic = (esgCompositPolyline)Geometry;

                double dblShortestDistance = BEAM_LENGTH;
                double dblIntersectDistance = 0.0;
                foreach (esgLine lncTemp in vic.CompositeSegments)
                {
                    // Arc segments need the two-point arc intersect. Straight segments use the
                    // line test.
                    if (lncTemp is esgArc3pt)
                    {
                        esgArc3pt arcTemp = (esgArc3pt)lncTemp;
                        if (arcTemp.Intersect(Beam, ref Point1, ref Point2))
                        {
                            // Determine the point closest to the source
                            Point1 = BestArcPoint(Beam, Point1, Point2);

                            // If it is valid and on both segments...
                            if (Point1.IsValid == true)
                            {
                                //        Make sure we have the closest intercept	
                                dblIntersectDistance = esgMath.Distance(Beam.Start, Point1);
                                if (dblIntersectDistance < dblShortestDistance)
                                {
                                    // If it is valid and on both segments...
                                    // Determine it is not the point at the beginning and end of the beam
                                    if ((esgMath.Distance(Point1, Beam.End) < Beam.Length) && (esgMath.Distance(Point1, Beam.Start) >= BUFFER))
                                    {
                                        dblShortestDistance = dblIntersectDistance;
                                        IntersectLine = arcTemp.AngleCord(Point1);
                                        IntersectPoint = Point1;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (lncTemp.Intersect(Beam, out Point1))
                        {
                            // Determine it is not the point at the beginning and end of the beam
                            if ((esgMath.Distance(Point1, Beam.Start) > BUFFER) &&
                                (esgMath.Distance(Point1, Beam.End) < Beam.Length) &&
                                (lncTemp.OnSegment(ref Point1)) &&
                                (Beam.OnSegment(ref Point1)))
                            {
                                //        Make sure we have the closest intercept
                                dblIntersectDistance = esgMath.Distance(Beam.Start, Point1);
                                if (dblIntersectDistance < dblShortestDistance)
                                {
                                    dblShortestDistance = dblIntersectDistance;
                                    IntersectLine = lncTemp;
                                    IntersectPoint = Point1;
                                }
                            }
                        }
                    }
                }
                return (IntersectLine != null);
            }

            // If polyline...
            else if (Geometry is esgPolyline)
            {
                // Get the intersections
                esgPolyline plc = (esgPolyline)Geometry;
                double dblShortestDistance = BEAM_LENGTH;
                double dblIntersectDistance = 0.0;
                foreach (esgLine lncTemp in plc.Lines())
                {
                    if (lncTemp.Intersect(Beam, out Point1))
                    {
                        // Determine if it is not the point at the beginning and end of the beam
                        if (esgMath.Distance(Point1, Beam.Start) > BUFFER)
                        {
                            if ((esgMath.Distance(Point1, Beam.End) < Beam.Length) &&
                                (lncTemp.OnSegment(ref Point1)) &&
                                (Beam.OnSegment(ref Point1)))
                            {
                                //        Make sure we have the closest intercept
                                dblIntersectDistance = esgMath.Distance(Beam.Start, Point1);
                                if (dblIntersectDistance < dblShortestDistance)
                                {
                                    dblShortestDistance = dblIntersectDistance;
                                    IntersectLine = lncTemp;
                                    IntersectPoint = Point1;
                                }
                            }
                        }
                    }
                }
                return (dblIntersectDistance > 0);
            }

            // Unlisted types never intersect. An ellipse with no intersect also ends here.
            return false;
        }

        // returns the beam closest to where this ray started.
        private esgPoint BestArcPoint(esgLine Beam, esgPoint Candidate1, esgPoint Candidate2)
        {
            esgPoint Output = Candidate1;

            // We only want to return the point closest to the transducer...
            if (esgMath.Distance(Beam.Start, Output) < BUFFER)
            {
                Output = Candidate2;
            }

            return Output;
        }

        public esgLine Beam(esgPoint Start, double Angle)
        {
            return new esgLine(Start, Start.Project(BEAM_LENGTH, Angle, PointTypes.Vertex));
        }

        // Computes the angle of reflection for a given beam, intersection point, and intersection line
        // The reflected angle is generally is the same angle as the incident angle, but since most cracks aren't perfectly flat, it is NOT always the same.
        public static double ReflectionAngle(esgLine lineBeam, esgPoint ptIntersection, esgLine lineIntersection)
        {
            double dblBeamAngle = esgMath.FixAngle(lineBeam.Angle + 180);  // backtrack angle of incident beam
            lineIntersection.Normalize();
            double dblAngleOfReflection;
            double dblReturnAngle;

            esgLine lineTest = new esgLine(ptIntersection.Project(5, lineIntersection.Angle - 90, PointTypes.Vertex),
                                           ptIntersection.Project(5, lineIntersection.Angle + 90, PointTypes.Vertex));

            // Picks the normal that points toward the beam's start, so the incidence angle has the
            // sign that returns the beam to the same side.
            if (lineTest.Start.Distance(ref lineBeam.Start) < lineTest.End.Distance(ref lineBeam.Start))
            {
                // For example, a beam meeting the surface at 60° relative gives (90 - 60) * 2 =
                // 60°, added to the reversed beam direction.
                dblAngleOfReflection = (90 - lineBeam.RelativeAngle(lineIntersection)) * 2;
                dblReturnAngle = dblBeamAngle + dblAngleOfReflection;
            }
            else
            {
                dblAngleOfReflection = (lineBeam.RelativeAngle(lineIntersection) - 90) * 2;
                dblReturnAngle = dblBeamAngle + dblAngleOfReflection;
            }

            return esgMath.FixAngle(dblReturnAngle);
        }

        public static double ReflectionAngle(esgLine lineBeam, esgPoint ptIntersection, esgLine lineIntersection, float VelocityFrom, float VelocityTo)
        {
            double dblBeamAngle = esgMath.FixAngle(lineBeam.Angle + 180);  // backtrack angle of incident beam
            lineIntersection.Normalize();
            double dblAngleOfReflection;
            double dblRefractedAngle;
            double dblReturnAngle;

            esgLine lineTest = new esgLine(ptIntersection.Project(5, lineIntersection.Angle - 90, PointTypes.Vertex),
                                           ptIntersection.Project(5, lineIntersection.Angle + 90, PointTypes.Vertex));

            if (lineTest.Start.Distance(ref lineBeam.Start) < lineTest.End.Distance(ref lineBeam.Start))
            {
                dblAngleOfReflection = 90 - lineBeam.RelativeAngle(lineIntersection);
            }
            else
            {
                dblAngleOfReflection = (lineBeam.RelativeAngle(lineIntersection) - 90);
            }

            dblRefractedAngle = RefractedAngle(dblAngleOfReflection, VelocityFrom, VelocityTo);

            // Backtrack plus incidence plus transmitted angle. With equal velocities the
            // transmitted angle equals the incidence, which matches the doubled form above.
            dblReturnAngle = dblBeamAngle + dblAngleOfReflection + dblRefractedAngle;

            return esgMath.FixAngle(dblReturnAngle);
        }

        public static double RefractionAngle(esgLine lineBeam, esgPoint ptIntersection, esgLine lineIntersection, float VelocityFrom, float VelocityTo)
        {
            esgPoint ptStart = lineBeam.Start;

            esgLine lineTest1 = new esgLine(ptIntersection, ptIntersection.Project(.1, lineIntersection.Angle + 90, PointTypes.Vertex));
            esgLine lineTest2 = new esgLine(ptIntersection, ptIntersection.Project(.1, lineIntersection.Angle - 90, PointTypes.Vertex));
            esgLine lineTest;

            // Picks the normal on the beam's incoming side. Its 0.1-unit length only sets a
            // direction.
            if (ptStart.Distance(lineTest1.End) < ptStart.Distance(lineTest2.End))
            {
                lineTest = lineTest1;
            }
            else
            {
                lineTest = lineTest2;
            }

            // This is the incidence angle measured from the normal on the beam side, signed.
            double dblCorrection = ptIntersection.Angle(ref ptStart) - lineTest.Angle;
            double dblRefractedAngle = RefractedAngle(dblCorrection, VelocityFrom, VelocityTo);
            // The beam's own direction is turned by the difference between the transmitted angle
            // and the incident angle. Equal velocities leave the direction unchanged.
            dblRefractedAngle = lineBeam.Angle + (dblRefractedAngle - dblCorrection);
            return esgMath.FixAngle(dblRefractedAngle);
        }

        /// <summary>
        /// An adjusted utility function to calculate the refracted angle based on two velocities and an angle from the normal.
        /// </summary>
        /// <param name="angle">relative to the normal angle of the two surfaces.</param>
        /// <param name="velocityFrom">Initial material velocity</param>
        /// <param name="velocityTo">Velocity of the material the signal will enter.</param>
        /// <returns>Refracted angle from the normal.</returns>
        public static double RefractedAngle(double angle, double velocityFrom, double velocityTo)
        {
            // A zero velocity yields NaN rather than a division by zero, so the caller's NaN check
            // ends that branch.
            if (velocityFrom == 0 || velocityTo == 0)
            {
                return Double.NaN;
            }

            angle *= Math.PI / 180;
            // Snell's law, sin(out) = sin(in) * velocityTo / velocityFrom. For example, 30° with
            // velocityFrom 3200 and velocityTo 5900 gives 0.5 * 1.84 ≈ 0.92, so about 67°. When
            // the product exceeds 1, past the critical angle, Math.Asin returns NaN, and every
            // caller skips a branch whose angle is NaN.
            angle = Math.Asin(Math.Sin(angle) * velocityTo / velocityFrom) * 180 / Math.PI;
            return angle;
        }

        public double RelativeAngle(esgLine lineBeam, esgPoint ptIntersection, esgLine lineIntersection)
        {
            // Derived from the plain mirror reflection angle.
            return esgMath.FixAngle(90 - ReflectionAngle(lineBeam, ptIntersection, lineIntersection));
        }

        // Used to exclude geometry from ray tracing by <Tag> string.
        private static bool ExcludeGeometryByTag(esgGraphic Graphic, ref string Tag)
        {
            // if tag specified
            if (Tag.Length == 0)
            {
                return false;
            }

            // Tag matching ignores case.
            if (String.Equals(Graphic._Tag, Tag, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }
    }
}
