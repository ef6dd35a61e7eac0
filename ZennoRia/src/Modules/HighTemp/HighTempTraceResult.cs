/*
 * Records one internal trace as three parallel lists (points, velocities and headings in radians)
 * kept in the tracer's local coordinates. An accumulated matrix is applied only when points and
 * angles are read. The tracer appends steps with AddIteration, may drop the last with
 * RemoveIteration, and then calls Complete, after which the lists reject changes. Success requires
 * Complete and no Fail. PathLength and TravelTime are computed on first read and then cached, and
 * the getters accept negative indices counted from the end.
 */
using MiraRa;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ZennoRia.Modules.HighTemp
{
	public class HighTempTraceResult
	{
		/// <summary>
		/// Set by Fail; it makes Success false whether or not the trace was completed.
		/// </summary>
		private bool _failedFlag = false;

		public esgPolygon Outline;

		/// <summary>
		/// Stored untransformed; getPoint applies _transformMatrix on each read.
		/// </summary>
		private List<esgPoint> _unt_pointsTravelled = new List<esgPoint>(3000);
		private List<double> _unt_pointsTravelled_Velocities = new List<double>(3000);
		private List<double> _unt_pointsTravelled_AnglesRadians = new List<double>(3000);
		/// <summary>
		/// Collects every Transform call so reads can convert local values to the caller's
		/// coordinates.
		/// </summary>
		private Matrix2 _transformMatrix = new Matrix2();
		private bool _traceSuccess;

		/// <summary>
		/// Set by the tracer from its step count plus the final straight leg, not derived from the
		/// lists.
		/// </summary>
		public double CalculatedTime ;

		/// <summary>
		/// Nothing clears these caches, so they should be read only after the trace has finished
		/// adding points.
		/// </summary>
		private double? _pathLength = null;
		private double? _travelTime = null;

		/// <summary>
		/// Starts unsuccessful. The caller's outline is locked while it is cloned, so later changes
		/// to it do not reach this result.
		/// </summary>
		public HighTempTraceResult(esgPolygon outline)
		{
			_traceSuccess = false;
			lock (outline)
			{
				Outline = outline.Clone() as esgPolygon;
			}
		}
		/// <summary>
		/// The matrix, outline and scalar values are copied, but the three lists are the same list
		/// objects as the original's, so a change to the lists is seen by both.
		/// </summary>
		public HighTempTraceResult Clone()
		{
			HighTempTraceResult o = new HighTempTraceResult(Outline);
			o._traceSuccess = _traceSuccess;
			o._failedFlag = _failedFlag;
			o._transformMatrix = _transformMatrix.Clone();
			o._unt_pointsTravelled = _unt_pointsTravelled;
			o._unt_pointsTravelled_AnglesRadians = _unt_pointsTravelled_AnglesRadians;
			o._unt_pointsTravelled_Velocities = _unt_pointsTravelled_Velocities;
			o.CalculatedTime = this.CalculatedTime;
			o._pathLength = _pathLength;
			o._travelTime = _travelTime;
			return o;
		}
		/// <summary>
		/// Append order means each new matrix acts after the earlier ones. The outline changes now,
		/// while points and angles change only when read.
		/// </summary>
		public void Transform(Matrix2 m)
		{
			_transformMatrix.Multiply(m, MatrixOrder.Append);
			Outline.Transform(m);
		}
		/// <summary>
		/// Throws once Complete has been called.
		/// </summary>
		public void AddIteration(ref esgPoint point, double velocity, double angleRadians)
		{
			if (_traceSuccess)
				throw new ApplicationException("can't add iteration after completion");
			_unt_pointsTravelled.Add(point);
			_unt_pointsTravelled_Velocities.Add(velocity);
			_unt_pointsTravelled_AnglesRadians.Add(angleRadians);
		}
		/// <summary>
		/// The default of -1 removes the last entry: with 5 entries it removes index 4, and -2
		/// would remove index 3.
		/// </summary>
		public void RemoveIteration(int index = -1)
		{
			if (_traceSuccess)
				throw new ApplicationException("can't remove iteration after completion");
			if (index < 0) index += _unt_pointsTravelled.Count;
			_unt_pointsTravelled.RemoveAt(index);
			_unt_pointsTravelled_Velocities.RemoveAt(index);
			_unt_pointsTravelled_AnglesRadians.RemoveAt(index);
		}
		public void Complete()
		{
			_traceSuccess = true;
		}

		public void Fail()
		{
			_failedFlag = true;
		}

		public esgPoint getPoint(int index)
		{
			if (index < 0)
				index += _unt_pointsTravelled.Count;
			return _unt_pointsTravelled[index].CloneAndTransform(_transformMatrix);
		}
		/// <summary>
		/// The stored radians are converted to degrees before the matrix rotates them, so the
		/// result is in degrees.
		/// </summary>
		public double getAngle(int index)
		{
			if (index < 0)
				index += _unt_pointsTravelled.Count;
			double aRads = _unt_pointsTravelled_AnglesRadians[index];
			double aDeg = esgMath.Degrees(aRads);
			_transformMatrix.TransformAngle(ref aDeg);
			return aDeg;
		}
		/// <summary>
		/// Velocities are scalars, so the matrix does not touch them.
		/// </summary>
		public double getVelocity(int index)
		{
			if (index < 0)
				index += _unt_pointsTravelled.Count;
			return _unt_pointsTravelled_Velocities[index];
		}

		public int IterationCount { get { return _unt_pointsTravelled.Count; } }
		/// <summary>
		/// The sum uses the untransformed local points, so any scaling in the matrix is not
		/// reflected.
		/// </summary>
		public double PathLength
		{
			get
			{
				if (_pathLength != null) return _pathLength.Value;
				_pathLength = 0;
				for (int i = 1; i < _unt_pointsTravelled.Count; i++)
					_pathLength += esgMath.Distance(_unt_pointsTravelled[i - 1], _unt_pointsTravelled[i]);
				return _pathLength.Value;
			}
		}

		/// <summary>
		/// Each segment's time is its length divided by the mean of its end velocities. For
		/// example, a distance of 2 between velocities 3 and 5 gives 2 / 8 * 2 = 0.5. An empty
		/// trace throws at index 0.
		/// </summary>
		public double TravelTime
		{
			get
			{
				if (_travelTime != null) return _travelTime.Value;
				_travelTime = 0;
				esgPoint lastPoint = _unt_pointsTravelled[0];
				double lastVel = _unt_pointsTravelled_Velocities[0];
				for (int i = 1; i < _unt_pointsTravelled.Count; i++)
				{
					esgPoint thisPoint = _unt_pointsTravelled[i];
					var dist = esgMath.Distance(lastPoint, thisPoint);
					var thisVel = _unt_pointsTravelled_Velocities[i];
					_travelTime += dist / ((lastVel + thisVel)) * 2;//speed goes up and down quickly--average it.
					lastPoint = thisPoint;
					lastVel = thisVel;
				}
				return _travelTime.Value;
			}
		}

		public bool Success
		{
			get { return _traceSuccess && !_failedFlag; }
		}

		/// <summary>
		/// Adds every recorded point, in world terms, in order.
		/// </summary>
		public esgPolyline GetPolyline(int maxSegments = 0)
		{
			esgPolyline result = new esgPolyline();
			for (int i = 0; i < IterationCount; i++)
				result.AddPoint(getPoint(i));
			return result;
		}

		/// <summary>
		/// A negative segment counts from the end: -1 is the last segment, between points Count-2
		/// and Count-1.
		/// </summary>
		private int CalcSegmentIndex(int segment)
		{
			if (segment < 0)
			{
				return SegmentsTravelled + segment;
			}
			else return segment;
		}
		public esgLine GetSegment(int segment)
		{
			segment = CalcSegmentIndex(segment);
			esgLine result = new esgLine(getPoint(segment), getPoint(segment + 1), GeometryCategories.General);
			return result;
		}

		/// <summary>
		/// The segment velocity is the mean of its two end velocities.
		/// </summary>
		public double GetSegmentVelocity(int segment)
		{
			segment = CalcSegmentIndex(segment);
			double result = 0.5 * (getVelocity(segment) + getVelocity(segment + 1));
			return result;
		}

		/// <summary>
		/// Compares the straightened start line with the final segment at the exit velocity, so at
		/// least two points are needed.
		/// </summary>
		public BeamCorrection BuildBeamCorrection()
		{
			esgLine idealLine = BuildStraightLineFromSource();
			esgLine exitLine = GetSegment(-1);
			BeamCorrection result = BeamCorrection.MakeCorrection(idealLine, exitLine, (float)ExitVelocity, 1);
			return result;
		}

		/// <summary>
		/// A failed trace uses a unit line at the start angle, while a successful one uses the
		/// first segment; either is then extended across the outline.
		/// </summary>
		public esgLine BuildStraightLineFromSource()
		{
			esgLine idealLine;
			if (!Success)
			{
				double a = getAngle(0);
				idealLine = new esgLine(getPoint(0), 1, a, GeometryCategories.General);
			}
			else
			{
				idealLine = new esgLine(GetSegment(0));
			}

			//Straddle the outline
			Outline.StraddlePolygon(idealLine);
			return idealLine;
		}

		/// <summary>
		/// The last segment is extended across the outline.
		/// </summary>
		public esgLine BuildStraightLineFromEnd()
		{
			esgLine idealLine = new esgLine(GetSegment(-1));
			Outline.StraddlePolygon(idealLine);
			return idealLine;
		}

		#region Shortcut Properties
		/// <summary>
		/// This is -1 when no points are recorded.
		/// </summary>
		public int SegmentsTravelled { get { return _unt_pointsTravelled.Count - 1; } }
		public esgPoint SecondLastPoint { get { return getPoint(-2); } }
		public esgPoint ExitPoint { get { return getPoint(-1); } }
		/// <summary>
		/// Not normalised, so its length equals the last step's length.
		/// </summary>
		public esgPoint ExitVector { get { return new esgPoint(ExitPoint.X - SecondLastPoint.X, ExitPoint.Y - SecondLastPoint.Y); } }
		public double ExitAngle { get { return getAngle(-1); } }
		public double ExitVelocity { get { return getVelocity(-1); } }
		public esgLine ExitLine { get { return new esgLine(SecondLastPoint, ExitPoint, GeometryCategories.General); } }
		public esgPoint StartPoint { get { return getPoint(0); } }
		public double StartAngle { get { return getAngle(0); } }
		public double StartVelocity { get { return getVelocity(0); } }
		#endregion
	}
}
