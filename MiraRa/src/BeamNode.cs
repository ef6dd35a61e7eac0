/*
 * Holds one vertex of a traced beam: its point and up to four children, one for each mix of
 * reflected or refracted and compressional or shear sound. Linked together, the nodes form a tree
 * whose segments run from a parent's point to a child's point. The segment that ends at a node
 * carries its own length, velocity, sound mode and reflector. ChildNodes, NumChildNodes and
 * FirstChildNode all visit the four child slots in the same fixed order, with reflected
 * compression first. Running totals of time, length and attenuation are stored here for callers to
 * fill in.
 */
using System.Collections.Generic;
namespace MiraRa
{
	public class BeamNode
	{
		public BeamNode(esgPoint point)
		{
			this.Point = point;
		}
		/// <summary>
		/// The four child slots. Any of them may be null, and a node with all four null is a leaf
		/// of the tree.
		/// </summary>
		public BeamNode ReflectCompressNode;
		public BeamNode ReflectShearNode;
		public BeamNode RefractCompressNode;
		public BeamNode RefractShearNode;
		public SoundModes SoundMode;
		public esgPoint StartPoint;
		public esgGraphic Geometry;
		public esgGraphic Reflector;
		public esgLine IntersectRefLine;
		public esgGraphic Annotation;
		/// <summary>
		/// Length and Velocity describe the segment that ends at this node, and TimeOfFlight is
		/// computed from both of them.
		/// </summary>
		public double Length = 0.0;
		public float Velocity = 0.0F;
		public double _reflectionCoefficient;
		// False when the segment ending here was traced as a curved path (its time is then
		// TotalTime2 and its angles and velocities the IncomingBeam* values).
		public bool IncomingBeamIsStraightLine = true;
		public double TotalTime2;
		public double IncomingBeamStartAngle;
		public double IncomingBeamEndAngle;
		public double IncomingBeamStartVelocity;
		public double IncomingBeamEndVelocity;

		private double _dblAngleIntersect = 0.0;
		private esgPoint _point;
		public esgPoint Point {
			get {
				return _point;
			}
			set {
				_point = value;
			}
		}

		private float _totalTime = 0;
		private float _totalLength = 0;
		private float _totalAttenuation = 0;

		/// <summary>
		/// TimeOfFlight in Microseconds
		/// </summary>
		public double TimeOfFlight {
			get {
				// Divides Length by the float Velocity using double arithmetic. With the default
				// Velocity of zero the result is positive infinity, or NaN when Length is also
				// zero.
				return Length / Velocity;
			}
		}

		public double AngleIntersect {
			get {
				return _dblAngleIntersect;
			}
			set {
				// Folds an obtuse angle onto its supplement, so 120 is stored as 60. Any value up
				// to 90 is kept unchanged, negatives included.
				if (value > 90) {
					_dblAngleIntersect = 180 - value;
				} else {
					_dblAngleIntersect = value;
				}
			}
		}

		public BeamNode Clone()
		{
			// Copies only the point's X and Y, into a new Vertex point. Children, length,
			// velocity, mode and every other field start at their defaults.
			BeamNode newBeamNode = new BeamNode(new esgPoint(Point.X, Point.Y, PointTypes.Vertex));

			return newBeamNode;
		}

		/// <summary>
		/// Yields only the non-null children, in the same order that FirstChildNode checks them.
		/// </summary>
		public IEnumerable<BeamNode> ChildNodes {
			get {
				if (ReflectCompressNode != null) {
					yield return ReflectCompressNode;
				}
				if (ReflectShearNode != null) {
					yield return ReflectShearNode;
				}
				if (RefractCompressNode != null) {
					yield return RefractCompressNode;
				}
				if (RefractShearNode != null) {
					yield return RefractShearNode;
				}
			}
		}

		public int NumChildNodes {
			get {
				int returnValue = 0;

				if (ReflectCompressNode != null) {
					returnValue += 1;
				}
				if (ReflectShearNode != null) {
					returnValue += 1;
				}
				if (RefractCompressNode != null) {
					returnValue += 1;
				}
				if (RefractShearNode != null) {
					returnValue += 1;
				}
				return returnValue;
			}
		}

		public BeamNode FirstChildNode {
			get {
				if (ReflectCompressNode != null) {
					return ReflectCompressNode;
				} else if (ReflectShearNode != null) {
					return ReflectShearNode;
				} else if (RefractCompressNode != null) {
					return RefractCompressNode;
				} else if (RefractShearNode != null) {
					return RefractShearNode;
				} else {
					return null;
				}
			}
		}

		public double ReflectionCoefficient {
			get {
				return _reflectionCoefficient;
			}
			set {
				_reflectionCoefficient = value;
			}
		}

		public float TotalTime {
			get {
				return _totalTime;
			}
			set {
				_totalTime = value;
			}
		}

		public float TotalLength {
			get {
				return _totalLength;
			}
			set {
				_totalLength = value;
			}
		}

		public float TotalAttenuation {
			get {
				return _totalAttenuation;
			}
			set {
				_totalAttenuation = value;
			}
		}
		public void ClearChildren()
		{
			// Clears the descendants before dropping this node's own links, so the whole subtree
			// below is taken apart from the bottom up.
			foreach (BeamNode ChildNode in ChildNodes) {
				ChildNode.ClearChildren();
			}
			ReflectCompressNode = null;
			ReflectShearNode = null;
			RefractCompressNode = null;
			RefractShearNode = null;
		}
	}
}
