/*
 * Models an object whose interior has spatially varying velocity grids, so that a ray tracer can
 * bend sound beams through it instead of sending them straight. Refract moves an incoming world
 * beam into local trace coordinates with TransMatrixInverse, finds where it meets the outline, and
 * computes a refraction angle from the two velocities. It then runs the curved internal trace and
 * moves the result back to world coordinates with TransMatrix. TraceIncomingRay and
 * TraceInternalRay wrap this for esgRayTrace, handing the exit angle and velocity to
 * rayTracer.TraceRay. Subclasses supply the outline, both matrices and the validity checks, and
 * one tracer per wave mode is built lazily and kept on the instance.
 */
using MiraRa;
using MiraRa.Tools;
using MiraRa.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ZennoRia.Modules.HighTemp
{
	public abstract class HighTempObject : IRayTraceRefractBlackBox
	{
		#region fields
		/// <summary>
		/// Length in world units of the finite segment TraceIncomingRay draws along the incoming
		/// angle; Refract then extends it to an infinite line anyway.
		/// </summary>
		protected const double LONG_LINE_LENGTH = 1000;

		/// <summary>
		/// Both grids are sampled with local trace coordinates, so any world point must go through
		/// TransMatrixInverse first.
		/// </summary>
		protected InterpolationGrid _shearVelocities; //inner a coordinate
		protected InterpolationGrid _compressVelocities; //inner a coordinate
		#endregion

		#region abstract members
		protected abstract esgGraphic myGraphic();
		public abstract esgPolygon GetOutline();
		public abstract bool IsValidRefractPoint(esgLine incomingBeam, esgPoint point);
		public abstract bool IsValidResult(HighTempTraceResult result);
		/// <summary>
		/// TransMatrix maps local trace coordinates to world coordinates, and TransMatrixInverse
		/// maps world coordinates back.
		/// </summary>
		public abstract Matrix2 TransMatrix { get; }
		public abstract Matrix2 TransMatrixInverse { get; }
		#endregion

		public HighTempObject(InterpolationGrid shearVelocities, InterpolationGrid compressVelocities)
		{
			_shearVelocities = shearVelocities;
			_compressVelocities = compressVelocities;
		}
		public InterpolationGrid VelocitiesShear { get { return _shearVelocities; } }
		public InterpolationGrid VelocitiesComp { get { return _compressVelocities; } }
		public bool FindIntersection(esgLine incomingLine, esgGraphic obj, out esgPoint point, out esgLine line)
		{
			return FindIntersection(incomingLine, Enumerable.Repeat(obj, 1), out point, out line);
		}

		/// <summary>
		/// Works on clones, so the caller's beam and graphics are untouched. Each clone is flagged
		/// reflective and refractive so the closest-intersection search will stop on it. On a hit,
		/// point receives the hit point and line the line the search reports, which Refract uses as
		/// the surface.
		/// </summary>
		public bool FindIntersection(esgLine incomingLine, IEnumerable<esgGraphic> objects, out esgPoint point, out esgLine line)
		{
			//calc intersection
			incomingLine = incomingLine.Clone() as esgLine;
			// A private layer holds only the given objects, so no other scene geometry can be hit.
			esgLayer scene = new esgLayer("");
			foreach (esgGraphic g in objects)
			{
				esgGraphic clone = g.Clone();
				clone.Reflective = true;
				clone.Refractive = true;
				scene.Add(clone);
			}

			esgRayTrace rt = new esgRayTrace();
			rt._layerScene = scene;
			esgGraphic first;
			bool bBroken;
			if (rt.LocateClosestIntersectGeometry(incomingLine, out first, out point, out line, out bBroken, null))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// An unknown mode throws ApplicationException; inside TraceInternalPath that becomes a
		/// failed result rather than an exception.
		/// </summary>
		private InterpolationGrid GetGrid(SoundModes refractSoundMode)
		{
			switch (refractSoundMode)
			{
				case SoundModes.CompressionWave:
					return _compressVelocities;
				case SoundModes.ShearWave:
					return _compressVelocities;
				default:
					throw new ApplicationException("invalid refractSoundMode");
			}
		}


		/// <summary>
		/// Each tracer is created on first use and kept for the object's lifetime, so its result
		/// cache persists across calls; GetOutline is read only at creation.
		/// </summary>
		private HighTempTracer _tracerShear;
		private HighTempTracer _tracerComp;
		private HighTempTracer GetTracer(SoundModes refractSoundMode)
		{
			switch (refractSoundMode)
			{
				case SoundModes.CompressionWave:
					if (_tracerComp == null) _tracerComp = new HighTempTracer(_compressVelocities, GetOutline());
					return _tracerComp;
				case SoundModes.ShearWave:
					if (_tracerShear == null) _tracerShear = new HighTempTracer(_compressVelocities, GetOutline());
					return _tracerShear;
				default:
					throw new ApplicationException("invalid refractSoundMode");
			}
		}
		/// <summary>
		/// The start point and angle are in local coordinates, and the angle is in degrees. Any
		/// exception, including an unknown mode, is caught and becomes an unsuccessful result
		/// holding a copy of the outline.
		/// </summary>
		public HighTempTraceResult TraceInternalPath(esgPoint startPoint, double angle, SoundModes soundMode)
		{
			try
			{
				InterpolationGrid grid = GetGrid(soundMode);
				HighTempTraceResult output = GetTracer(soundMode).TracePath(startPoint, angle);
				return output;
			}
			catch (Exception)
			{
				return new HighTempTraceResult(GetOutline());
			}
		}
		/// <summary>
		/// Only the beam's start point and angle are used; its length plays no part.
		/// </summary>
		public HighTempTraceResult TraceInternalPath(esgLine startBeam, SoundModes soundMode)
		{
			return TraceInternalPath(startBeam.StartPoint, startBeam.Angle, soundMode);
		}

		/// <summary>
		/// Each early return gives a result that was never completed, so its Success is false. Only
		/// the full path is transformed back to world coordinates.
		/// </summary>
		public HighTempTraceResult Refract(esgLine incomingBeam, double incomingVelocity, SoundModes refractSoundMode)
		{
			//select grid
			//figure out which grid to use
			InterpolationGrid grid = GetGrid(refractSoundMode);
			esgPolygon outline = GetOutline();

			//quick exits
			if (grid == null) return new HighTempTraceResult(outline);

			//transform AND CLONE incoming beam to tracing coordinate
			incomingBeam = incomingBeam.CloneAndTransform(TransMatrixInverse) as esgLine;
			// Extending the beam forward without limit lets it reach the outline whatever its
			// original length.
			incomingBeam = new InfiniteLine(incomingBeam, LineExtensions.InfinitePositive);
			//calc intersection
			esgPoint point;
			esgLine line;
			if (!FindIntersection(incomingBeam, outline, out point, out line))
				return new HighTempTraceResult(outline);
			// The subclass decides whether this hit is an acceptable entry point.
			if (!IsValidRefractPoint(incomingBeam, point))
				return new HighTempTraceResult(outline);

			//get velocity
			double lowTempVelocity = grid.CalcValue(point);

			//calc refraction angle
			double refractAngle = esgRayTrace.RefractionAngle(incomingBeam, point, line, (float)incomingVelocity, (float)lowTempVelocity);
			// A NaN angle means no usable refraction exists, so a failed result is returned.
			if (double.IsNaN(refractAngle))
				return new HighTempTraceResult(outline);
			// The refraction point and angle are both local, which matches the tracer's grid and
			// outline.
			HighTempTraceResult result = TraceInternalPath(point, refractAngle, refractSoundMode);

			//validate outputAngle
			if (!IsValidResult(result))
				result.Fail();

			//clone & transform back to general coordinates
			result.Transform(TransMatrix);
			// Transform appends TransMatrix to the result's matrix, so the getters now report
			// world values; an earlier Fail still keeps Success false.
			return result;
		}
		/// <summary>
		/// Returns currentNode after storing the continued trace in its RefractCompressNode, or
		/// null when refraction fails or the reflection limit is reached. The continued trace gets
		/// depth + 1.
		/// </summary>
		public BeamNode TraceIncomingRay(esgRayTrace rayTracer,
			BeamNode Origin, BeamNode currentNode/*Parent Node*/, double incomingRayAngle, int depth, Stack<esgGraphic> geometryStack,
			double firstSkipOverrideRefractionAngleShear,
			double firstSkipOverrideRefractionAngleCompression,
			float OriginVelocity, SoundModes WaveMode,
			double parallelAngleCompression = 9999, double parallelAngleShear = 9999, BeamCorrection correction = null)
		{
			//needs to:

			// draw the long line
			var line = new esgLine(Origin.Point, Origin.Point.Project(LONG_LINE_LENGTH, incomingRayAngle, PointTypes.General), GeometryCategories.General);
			// determine the refracted angle, and internal iteration
			var result = Refract(line, OriginVelocity, WaveMode);
			// Both conditions must hold, so a successful refraction at the depth limit still
			// returns null.
			if (result.Success)
				if (depth < rayTracer._intMaxReflections)
				{
					// ExitVector is the last step's direction (exit point minus second-last
					// point), already in world terms; its angle from (0, 0) gives the outgoing
					// direction.
					esgPoint point = result.ExitVector;
					point.CloneAndTransform(TransMatrix);
					// trace out from that angle
					currentNode.RefractCompressNode = rayTracer.TraceRay(currentNode,
						point.Angle(new esgPoint(0, 0)),
						depth + 1, geometryStack,
						firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression,
						(float)result.ExitVelocity, WaveMode, parallelAngleCompression, parallelAngleShear, correction);
					return currentNode;
				}
			return null;
		}

		/// <summary>
		/// Returns false when a correction disables this object or the internal trace fails. It
		/// returns true with outNode null at the depth limit, and otherwise true with the new node.
		/// </summary>
		public bool TraceInternalRay(out BeamNode outNode,
			esgRayTrace rayTracer,
			BeamNode Origin, double incomingRayAngle, int depth, Stack<esgGraphic> geometryStack,
			double firstSkipOverrideRefractionAngleShear,
			double firstSkipOverrideRefractionAngleCompression,
			float OriginVelocity, SoundModes WaveMode,
			double parallelAngleCompression = 9999, double parallelAngleShear = 9999, BeamCorrection correction = null)
		{
			outNode = null;
			// Only a RayTraceBlackBoxSettings entry for this object's graphic can switch it off;
			// without one, tracing goes ahead.
			if (correction != null)
				if (correction.HasSetting<RayTraceBlackBoxSettings>(myGraphic()))
				{
					RayTraceBlackBoxSettings s = correction.ObjectSettings[myGraphic()] as RayTraceBlackBoxSettings;
					if (!s.Enabled)
						return false;
				}
			Matrix2 transInverse = TransMatrixInverse;

			esgPoint point = Origin.Point;
			point.Transform(transInverse); //back to trace coordinates
			double angle = incomingRayAngle;
			// The angle needs its own conversion, because the matrix can rotate directions as well
			// as move points.
			transInverse.TransformAngle(ref angle); //back to trace coordinates

			HighTempTraceResult g = TraceInternalPath(point, angle, WaveMode);
			if (!g.Success)
				return false;
			// TraceRay receives the same depth here, not depth + 1.
			if (depth < rayTracer._intMaxReflections)
			{
				//transform back to base coordinates
				g.Transform(TransMatrix);

				esgLine internalLine = g.ExitLine;

				// will the exit line intersect with the object?
				esgPolygon outline = GetOutline();
				// GetOutline is local, so the outline is moved to world coordinates before it is
				// used to straddle the world-space exit line.
				outline.Transform(TransMatrix);
				outline.StraddlePolygon(internalLine);

				// The continued ray starts at the midpoint of the straddled exit line. Origin is
				// changed in place, so the caller sees the moved point.
				Origin.Point = internalLine.PercentAlongLine(.5);
				BeamNode newNode = rayTracer.TraceRay(Origin, g.ExitAngle, depth, geometryStack, firstSkipOverrideRefractionAngleShear, firstSkipOverrideRefractionAngleCompression, (float)g.ExitVelocity, WaveMode, parallelAngleCompression, parallelAngleShear, correction);

				// The node returned by TraceRay is overwritten with the internal path's data.
				// Velocity is the average over the path: for example, length 10 over time 0.002
				// gives 5000.
				newNode.StartPoint = Origin.Point;
				newNode.Length = g.PathLength;
				newNode.TotalTime2 = g.CalculatedTime;
				newNode.TotalTime = (float)g.TravelTime;
				newNode.Velocity = (float)(newNode.Length / newNode.TotalTime);
				newNode.IncomingBeamEndAngle = g.ExitAngle;
				newNode.IncomingBeamEndVelocity = g.ExitVelocity;
				newNode.IncomingBeamStartAngle = g.StartAngle;
				newNode.IncomingBeamStartVelocity = g.StartVelocity;
				newNode.IncomingBeamIsStraightLine = false;
				newNode.SoundMode = WaveMode;

				outNode = newNode;
				return true;
			}
			return true; //max depth
		}

		/// <summary>
		/// The point must already be local. Each mode reads its own grid, and any other mode throws
		/// ArgumentException.
		/// </summary>
		protected double GetVelocityAtLocalPoint(esgPoint point, SoundModes soundMode)
		{
			switch (soundMode)
			{
				case SoundModes.CompressionWave:
					return _compressVelocities.CalcValue(point);
				case SoundModes.ShearWave:
					return _shearVelocities.CalcValue(point);
				default:
					throw new ArgumentException("Invalid Sound Mode:" + soundMode.ToString());
			}
		}
		/// <summary>
		/// The passed point is transformed into local coordinates before sampling.
		/// </summary>
		public double GetVelocityAtPoint(esgPoint point, SoundModes soundMode)
		{
			point.Transform(TransMatrixInverse); //back to trace coordinates
			return GetVelocityAtLocalPoint(point, soundMode);
		}
		/// <summary>
		/// Casts a ray from the world point along the world angle, both first converted to local
		/// coordinates, and samples the velocity where it meets the outline. If there is no hit, it
		/// samples the outline point closest to the start.
		/// </summary>
		public double GetVelocityAtExitPoint(esgPoint point, double angle, SoundModes soundMode)
		{
			TransMatrixInverse.TransformAngle(ref angle);//back to trace coordinates
			point.Transform(TransMatrixInverse);//back to trace coordinates
			esgPolygon g = GetOutline();
			int intSegment;
			esgPoint exit;
			//also uses trace coordinates
			if (g.IntersectClosestAlongRay(point, angle, out exit, out intSegment))
			{
				return GetVelocityAtLocalPoint(exit, soundMode);
			}
			else
			{
				//calc closest
				esgPoint onObject = g.ClosestPointTo(point);
				return GetVelocityAtLocalPoint(onObject, soundMode);
			}
		}
	}
}
