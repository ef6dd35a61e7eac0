/*
 * Holds an ordered chain of beam nodes that belong to one BeamTree, and answers geometry and
 * timing questions about that chain. Node i and node i+1 bound segment i, so a path of n nodes has
 * n-1 segments. Per-segment velocity and sound mode are read from the segment's end node. Negative
 * segment indexes count back from the end through calcSegment. Point searches walk segment lengths
 * or times in order until a running amount is used up. Travel sums measure straight segments
 * geometrically and take curved ones from totals stored on the end node.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using ThirdPartyMatrix;
using MoreLinq;

namespace MiraRa
{

    public class BeamNodePath : List<BeamNode>
    {
        private BeamTree _beamTree;

        public BeamTree Tree { get { return _beamTree; } }

        /// <summary>
        /// Is -1 for an empty path, so the segment loops below simply do not run.
        /// </summary>
        public int NumSegments {
            get { return Count - 1; }
        }

        public double debugVal1 = 0;
        public double debugVal2 = 0;

        public BeamNodePath(BeamTree beamTree)
        {
            _beamTree = beamTree;
        }

        public BeamNodePath(BeamTree beamTree, List<BeamNode> nodes)
        {
            _beamTree = beamTree;
            AddRange(nodes);
        }

        /// <summary>
        /// Returns a new path on the same tree, holding the same node entries in the same order;
        /// later adds or removes on either list leave the other unchanged.
        /// </summary>
        public BeamNodePath Clone()
        {
            BeamNodePath retVal = new BeamNodePath(_beamTree);
            retVal.AddRange(this);
            return retVal;
        }

        public esgPolyline getPolyLine()
        {
            esgPolyline retVal = new esgPolyline();
            foreach (BeamNode node in this)
            {
                retVal.AddPoint(node.Point);
            }
            return retVal;
        }

        /// <summary>
        /// Segment i runs from node i to node i+1; a negative index counts back from the end, so -1
        /// gives the last segment.
        /// </summary>
        public esgLine getSegmentLine(int segment)
        {
            segment = calcSegment(segment);
            return new esgLine(this[segment].Point, this[segment + 1].Point, GeometryCategories.None);
        }

        public int calcSegmentStartNode(int segment)
        {
            segment = calcSegment(segment);
            return segment;
        }

        public int calcSegmentEndNode(int segment)
        {
            segment = calcSegment(segment);
            return segment+1;

        }

        /// <summary>
        /// Maps a negative index to one counted from the end: with 4 nodes there are 3 segments,
        /// and -1 becomes 2, the segment from node 2 to node 3. Non-negative values pass through
        /// unchecked, and the callers' indexers throw when they run past the end.
        /// </summary>
        private int calcSegment(int segment)
        {
            if (segment < 0) return NumSegments + segment;
            return segment;
        }

        /// <summary>
        /// A segment's velocity is that of its end node, not its start node.
        /// </summary>
        public double GetSegmentVelocity(int segment)
        {
            segment = calcSegment(segment);
            return this[segment + 1].Velocity;
        }

        public SoundModes GetSegmentSoundMode(int segment)
        {
            segment = calcSegment(segment);
            return this[segment + 1].SoundMode;
        }

        /// <summary>
        /// Translates the end node's sound mode: compression gives longitudinal, shear gives shear,
        /// and any other mode throws ArgumentException.
        /// </summary>
        public VelocityModes GetSegmentVelocityMode(int segment)
        {
            segment = calcSegment(segment);
            if (this[segment + 1].SoundMode == SoundModes.Compression) return VelocityModes.Longitudinal;
            else  if (this[segment + 1].SoundMode == SoundModes.Shear) return VelocityModes.Shear;
            else throw new ArgumentException("GetSegmentVelocityMode unknown mode");
        }

        /// <summary>
        /// Interface interf lies between node interf-1 and node interf, and a negative value counts
        /// back from Count, so -1 checks the last two nodes. A link in either direction counts, and
        /// reflection links are checked before refraction links. If the two nodes are linked
        /// neither way, an ApplicationException is thrown. An interf of 0 after wrapping reads
        /// index -1 and throws.
        /// </summary>
        public bool GetInterfaceReflect(int interf)
        {
            if (interf < 0) interf = Count + interf;
            BeamNode last = this[interf - 1];
            BeamNode node = this[interf];
            if (last.ReflectCompressNode == node ||
                last.ReflectShearNode == node ||
                node.ReflectCompressNode == last ||
                node.ReflectShearNode == last)
            {
                return true;
            }
            else if (last.RefractCompressNode == node ||
                     last.RefractShearNode == node ||
                     node.RefractCompressNode == last ||
               node.RefractShearNode == last)
            {
                return false;
            }
            else throw new ApplicationException("node not found");
        }

        /// <summary>
        /// Calls action on each pair of neighbouring nodes from the start, passing the current
        /// state, and stops at the first pair for which it returns true; segment is that pair's
        /// start index, or -1 when no pair matches.
        /// </summary>
        public bool FindSegment<T>(ref T state, Func<BeamNode, BeamNode, T, bool> action, out int segment)
        {
            for (int i = 0; i < NumSegments; i++)
            {
                if (action(this[i], this[i + 1], state))
                {
                    segment = i;
                    return true;
                }
            }
            segment = -1;
            return false;
        }

        /// <summary>
        /// A path of count segments keeps count+1 nodes.
        /// </summary>
        public void TrimToSegmentCount(int count, bool fromStart = false)
        {
            TrimToCount(count + 1, fromStart);
        }

        /// <summary>
        /// With fromStart, the first Count-count nodes are removed in one call and the tail is
        /// kept; for 5 nodes and count 3, nodes 0 and 1 go. Then count must not exceed Count, since
        /// RemoveRange rejects a negative length. Otherwise nodes are dropped from the end one at a
        /// time, and nothing happens when Count is already at or below count.
        /// </summary>
        public  void TrimToCount(int count, bool fromStart = false)
        {
            if (fromStart)//fast trim
            {
                RemoveRange(0, Count - count);
            } else{
            while (Count > count)
                RemoveAt(Count - 1);
            }
        }

        public bool IntersectsLine(esgLine theLine)
        {
            esgPoint ub;
            return IntersectsLine(theLine, out ub);
        }

        /// <summary>
        /// Segments are tested from the last one back to the first, so the reported point lies on
        /// the latest segment the line crosses. When nothing crosses, intersectPoint holds whatever
        /// the final Intersect call left in it.
        /// </summary>
        public bool IntersectsLine(esgLine theLine, out esgPoint intersectPoint)
        {
            intersectPoint = new esgPoint();
            for (int i = NumSegments - 1; i >= 0; i--)
            {
                var thisSegLine = getSegmentLine(i);
                if (theLine.Intersect(thisSegLine, out intersectPoint))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Subtracts each segment's length from the distance, walking forward or, with backwards,
        /// from the last segment toward the first, and stops at the first segment that uses up what
        /// is left. Lengths 3 then 4 with a distance of 5 leave 2 and then -2, so segment 1 is
        /// chosen. A distance beyond the total length returns false with an empty point and segment
        /// -1.
        /// </summary>
        public bool FindPointAlongPath(double distance, Func<esgLine, double> getLength, Func<esgLine, double, esgPoint> getPoint, out esgPoint point, out int segment, int startSegment = 0, bool backwards = false)
        {
            double distanceRemaining = distance;
            for (int i = 0; i < NumSegments; i++)
            {
                int iSegment = backwards ? NumSegments - 1 - i : i;
                var seg = getSegmentLine(iSegment);
                distanceRemaining = distanceRemaining - getLength(seg);
                if (distanceRemaining <= 0)
                {
                    segment = iSegment;
                    // distanceRemaining is zero or negative here, so adding the segment length
                    // back gives the offset into the segment; for a segment of length 5 and 2
                    // units remaining beforehand, the offset is 2. When backwards, that offset
                    // is taken from the segment end instead, which is -distanceRemaining from its start.
                    point = getPoint(seg, backwards ? -distanceRemaining : distanceRemaining + getLength(seg));
                    return true;
                }
            }
            point = new esgPoint();
            segment = -1;
            return false;
        }

        /// <summary>
        /// Same walk as the overload above, but the callbacks take a segment index instead of a
        /// line, so segments can be measured in units other than geometric length, as
        /// GetPointAtTime does with time.
        /// </summary>
        public bool FindPointAlongPath(double distance, Func<int, double> getLength, Func<int, double, esgPoint> getPoint, out esgPoint point, out int segment, int startSegment = 0, bool backwards = false)
        {
            double distanceRemaining = distance;
            for (int i = 0; i < NumSegments; i++)
            {
                int iSegment = backwards ? NumSegments - 1 - i : i;
                distanceRemaining = distanceRemaining - getLength(iSegment);
                if (distanceRemaining <= 0)
                {
                    segment = iSegment;
                    point = getPoint(iSegment, backwards ? -distanceRemaining : distanceRemaining + getLength(iSegment));
                    return true;
                }
            }
            point = new esgPoint();
            segment = -1;
            return false;
        }

        /// <summary>
        /// Sums the time of only those segments whose index appears in segments. Indexes outside 0
        /// to NumSegments-1 have no effect, and a repeated index is counted once, because the loop
        /// runs over segment numbers and asks Contains for each.
        /// </summary>
        public double CalcTravelTime(IEnumerable<int> segments)
        {
            double retVal = 0;
            for (int seg = 0; seg < NumSegments; seg++)
            {
                if (!segments.Contains(seg)) continue;
                var currentNode = this[seg + 1];
                // A straight segment is timed as length divided by the velocity of its end node;
                // a curved one uses the time stored on its end node.
                if (currentNode.IncomingBeamIsStraightLine)
                {
                    double dist = getSegmentLine(seg).Length;
                    double vel = currentNode.Velocity;
                    double time = dist / vel;
                    retVal += time;
                }
                else
                {
                    retVal += currentNode.TotalTime2;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Each segment's time comes from its end node. The first segment is then cut to the
        /// fraction left after percentAlongFirstSegment, and the last to percentAlongEndSegment.
        /// Times of 2, 4 and 6 with 0.5 and 0.25 give 1 + 4 + 1.5 = 6.5. A one-segment path gets
        /// both scalings. A straight segment whose end node has zero velocity yields an infinite or
        /// NaN time.
        /// </summary>
        public double CalcTravelTime(double percentAlongFirstSegment = 0, double percentAlongEndSegment = 1)
        {
            double retVal = 0;
            for (int seg = 0; seg < NumSegments; seg++)
            {
                double currentTime;
                var currentNode = this[seg + 1];
                if (currentNode.IncomingBeamIsStraightLine)
                {
                    double dist = getSegmentLine(seg).Length;
                    double vel = currentNode.Velocity;
                    currentTime = dist / vel;
                }
                else
                {
                    currentTime = currentNode.TotalTime;
                }
                if (seg == 0) currentTime = (1 - percentAlongFirstSegment) * currentTime;
                if (seg == NumSegments - 1) currentTime = percentAlongEndSegment * currentTime;
                retVal += currentTime;
            }
            return retVal;
        }

        /// <summary>
        /// Applies the same first and last segment scaling as CalcTravelTime, but to lengths, with
        /// curved segments using the TotalLength stored on their end node.
        /// </summary>
        public double CalcTravelLength(double percentAlongFirstSegment = 0, double percentAlongEndSegment = 1)
        {
            double retVal = 0;
            for (int seg = 0; seg < NumSegments; seg++)
            {
                double currentLen;
                var currentNode = this[seg + 1];
                if (currentNode.IncomingBeamIsStraightLine)
                {
                    currentLen = getSegmentLine(seg).Length;

                }
                else
                {
                    currentLen = currentNode.TotalLength;
                }
                if (seg == 0) currentLen = (1 - percentAlongFirstSegment) * currentLen;
                if (seg == NumSegments - 1) currentLen = percentAlongEndSegment * currentLen;
                retVal += currentLen;
            }
            return retVal;
        }

        /// <summary>
        /// Needs at least two nodes; with fewer, the index is out of range.
        /// </summary>
        public BeamNode SecondLast()
        {
            return this[Count - 2];
        }

        /// <summary>
        /// Paths match only when they have the same node count and equal points position by
        /// position; the nodes' other properties are ignored.
        /// </summary>
        public bool NodePointsEqual(BeamNodePath other)
        {
            if (Count != other.Count) return false;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Point != other[i].Point) return false;
            }
            return true;
        }

        /// <summary>
        /// Treats the path as a timeline: each segment lasts its length divided by its velocity,
        /// FindPointAlongPath finds the segment where t runs out, and the leftover time is turned
        /// back into a distance along that segment. With two segments lasting 5 each and t of 7,
        /// segment 1 is chosen with 2 time units left, which at velocity 3 puts the point 6 units
        /// from its start. Past the end, the result is an empty point and segmentNumber is -1.
        /// </summary>
        public esgPoint GetPointAtTime(double t, out int segmentNumber)
        {
            esgPoint retVal;
            FindPointAlongPath(t,
                i => getSegmentLine(i).Length / GetSegmentVelocity(i),
                (i, d) =>
                {
                    var dist = d * GetSegmentVelocity(i);
                    return getSegmentLine(i).PointAlongLine(dist);
                }, out retVal, out segmentNumber);
            return retVal;
        }
    }
}
