/*
 * Traces a ray through a velocity grid bounded by a polygon. It steps position and heading with a
 * fixed step eta until the ray leaves the polygon, then adds the straight leg to the boundary. The
 * heading turns according to the grid gradient at each step. TracePath caches results keyed on the
 * exact start point and angle, keeping up to 300 of them in insertion order and returning clones.
 * Two branches choose how the start angle is converted and when stepping stops, depending on
 * whether the start Y is below 0.5.
 */
using MiraRa;
using MiraRa.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace ZennoRia.Modules.HighTemp
{
	public class HighTempTracer
	{
		#region nested classes
		/// <summary>
		/// Cache key: only an identical point and angle match, so any tiny difference misses the
		/// cache.
		/// </summary>
		private class xtrace : IEquatable<xtrace>
		{
			public esgPoint x; public double phi;
			public override int GetHashCode()
			{
				int hash = 17;
				hash = hash * 31 + x.GetHashCode();
				hash = hash * 31 + phi.GetHashCode();
				return hash;
			}

			public override bool Equals(object other)
			{
				return other is xtrace ? Equals((xtrace)other) : false;
			}
			public bool Equals(xtrace other)
			{
				return x == other.x && phi == other.phi;
			}
		}
		/// <summary>
		/// Fourth-order Runge-Kutta stepping for the state vector [x, y, heading in radians].
		/// </summary>
		class ODESolveRK
		{
			public class MyState
			{
				public InterpolationGrid Velocities;
			}


			/// <summary>
			/// Derivatives: dx = v·cos(angle), dy = v·sin(angle), dangle = gradX·sin(angle) −
			/// gradY·cos(angle); this is the same turning rule as the stepping loop.
			/// </summary>
			public static Vec DoStep(MyState state, double t, Vec y)
			{
				var v = state.Velocities.CalcValue(y[0], y[1]);
				var grad = state.Velocities.CalcGradient(y[0], y[1]);
				var angle = y[2];
				var yprime = new Vec(3);
				yprime[0] = v * Math.Cos(angle);
				yprime[1] = v * Math.Sin(angle);
				yprime[2] = grad.X * Math.Sin(angle) - grad.Y * Math.Cos(angle);

				return yprime;
			}
			/// <summary>
			/// The next state is y + dt·(k1 + 2k2 + 2k3 + k4)/6.
			/// </summary>
			public static Vec SolveStep<TState>(Func<TState, double, Vec, Vec> func, TState state, double t, double dt, Vec y)
			{
				var k1 = func(state, t, y);
				double halfDt = dt * 0.5;
				var k2 = func(state, t + halfDt, y + 0.5 * k1);
				var k3 = func(state, t + halfDt, y + 0.5 * k2);
				var k4 = func(state, t + dt, y + k3);

				var yNext = y + dt * (k1 + 2 * (k2 + k3) + k4) / 6;
				return yNext;
			}
		}

		/// <summary>
		/// Element-wise vector operations; + uses the left operand's length, so both operands must
		/// be the same size.
		/// </summary>
		public class Vec
		{
			public double[] vals;
			public Vec(int size)
			{
				vals = new double[size];
			}
			public static Vec operator +(Vec c1, Vec c2)
			{
				Vec result = new Vec(c1.vals.Length);
				for (int i = 0; i < c1.vals.Length; i++)
					result.vals[i] = c1.vals[i] + c2.vals[i];
				return result;
			}
			public static Vec operator *(double d, Vec c2)
			{
				Vec result = new Vec(c2.vals.Length);
				for (int i = 0; i < c2.vals.Length; i++)
					result.vals[i] = c2.vals[i] * d;
				return result;
			}
			public static Vec operator *(Vec c, double d)
			{
				return d * c;
			}
			public static Vec operator /(Vec c, double d)
			{
				Vec result = new Vec(c.vals.Length);
				for (int i = 0; i < c.vals.Length; i++)
					result.vals[i] = c.vals[i] / d;
				return result;
			}
			public double this[int i]
			{
				get { return vals[i]; }
				set { vals[i] = value; }
			}
		}

		#endregion
		/// <summary>
		/// Local outline used both for the inside tests and for the final exit intersection.
		/// </summary>
		public esgPolygon _boundaries;
		public InterpolationGrid _velocities;

		#region cache
		/// <summary>
		/// Eviction removes the earliest inserted entry; a cache hit does not move an entry.
		/// </summary>
		private const int MaxTraceCacheSize = 300;
		OrderedDictionary _traceCache = new OrderedDictionary();
		#endregion

		public HighTempTracer(InterpolationGrid velocities, esgPolygon boundaries)
		{
			_boundaries = boundaries;
			_velocities = velocities;
		}
		/// <summary>
		/// phi is in degrees. Results are stored and returned as clones, so a Transform on the
		/// returned result leaves the cached one unchanged.
		/// </summary>
		public HighTempTraceResult TracePath(esgPoint x, double phi)
		{
			var h = new xtrace() { x = x, phi = phi };
			//is it in the cache?
			lock (_traceCache)
			{
				// The lock is released during calculation, so two threads can compute the same
				// key, and the later write replaces the earlier one.
				if (_traceCache.Contains(h))
				{
					return (_traceCache[h] as HighTempTraceResult).Clone();
				}
			}
			//calc the result
			HighTempTraceResult result = _TracePath(x, phi);
			//cache the result
			lock (_traceCache)
			{
				_traceCache[h] = result.Clone();
				// The count can exceed the limit by only one, so removing the oldest entry is
				// enough.
				if (_traceCache.Count > MaxTraceCacheSize)
				{
					_traceCache.RemoveAt(0);
				}
			}
			//return the calc'd result
			return result;
		}
		private HighTempTraceResult _TracePath(esgPoint x, double phi)
		{
			// eta acts as the time step: position moves by vel·eta each step, and the travel time
			// counts eta per step.
			HighTempTraceResult _thisTrace = new HighTempTraceResult(_boundaries);
			double eta = 0.00625;
			List<double> thetaCalc = new List<double>();
			double vel, gradX, gradY;

			//step counter
			int i = 0;
			gradX = 0;
			gradY = 0;
			// Below 0.5 the degrees convert directly. Otherwise phi becomes −(360 − phi): for
			// example, 30 becomes −330°, which is the same direction.
			if (x.Y < 0.5)
			{
				phi = phi * Math.PI / 180;
				thetaCalc.Add(phi);
				vel = _velocities.CalcValue(x);
				_thisTrace.AddIteration(ref x, vel, phi);
				// The 0.1 lift lets a start on the lower edge pass the first inside test; the
				// first loop pass takes it off again.
				x.Y = x.Y + 0.1;
				while (_boundaries.IsPointInPolygon(x.X, x.Y))
				{

					if (i == 0)
					{
						x.Y = x.Y - (0.1);
					}
					// Forward Euler step: sample velocity and gradient, move along the heading,
					// then turn the heading.
					_velocities.CalcAll(x.X, x.Y, ref vel, ref gradX, ref gradY);
					x.X = x.X + vel * Math.Cos(phi) * eta;
					x.Y = x.Y + vel * Math.Sin(phi) * eta;

					phi += (gradX * Math.Sin(phi) - gradY * Math.Cos(phi)) * eta;

					i++;
					_thisTrace.AddIteration(ref x, vel, phi);
					thetaCalc.Add(phi);
				}
				// The final step lies outside the polygon, so it is dropped, and ExitPoint becomes
				// the last inside point.
				_thisTrace.RemoveIteration();
				thetaCalc.Remove(i);
				esgLine ExitLine = new esgLine();
				ExitLine.StartPoint = _thisTrace.ExitPoint;
				// A straight line from the last inside point along the heading finds where the
				// boundary is crossed.
				ExitLine.Angle = (thetaCalc[i - 1] * 180 / Math.PI);
				esgPoint exitPoint;
				int exitSegment;
				_boundaries.Intersect(ref ExitLine, out exitPoint, out exitSegment);
				// With no boundary crossing, the trace is returned uncompleted, so Success is
				// false.
				if (!_boundaries.Intersect(ref ExitLine, out exitPoint, out exitSegment))
					return _thisTrace;
				// The straight leg's time uses the velocity at the last inside point. For example,
				// with i = 100 and eta = 0.00625, time4 is 0.61875 plus time3.
				var time3 = Math.Sqrt(Math.Pow(exitPoint.X - _thisTrace.ExitPoint.X, 2) + Math.Pow(exitPoint.Y - _thisTrace.ExitPoint.Y, 2)) / _velocities.CalcValue(_thisTrace.ExitPoint);
				var time4 = (i - 1) * eta + time3;
				_thisTrace.CalculatedTime = time4;
				vel = _velocities.CalcValue(exitPoint);
				// The boundary point is stored with the current phi and completes the trace.
				_thisTrace.AddIteration(ref exitPoint, vel, phi);
				_thisTrace.Complete();
			}
			else
			{
				phi = 360 - phi;
				phi = -(phi) * Math.PI / 180;
				thetaCalc.Add(phi);
				vel = _velocities.CalcValue(x);
				_thisTrace.AddIteration(ref x, vel, phi);
				// The loop ends once Y is at or below 0, or once a step after the first leaves the outline.
				while (x.Y > 0 && (i == 0 || _boundaries.IsPointInPolygon(x.X, x.Y)))
				{
					_velocities.CalcAll(x.X, x.Y, ref vel, ref gradX, ref gradY);
					x.X = x.X + vel * Math.Cos(phi) * eta;
					x.Y = x.Y + vel * Math.Sin(phi) * eta;

					phi += (gradX * Math.Sin(phi) - gradY * Math.Cos(phi)) * eta;

					i++;
					_thisTrace.AddIteration(ref x, vel, phi);
					thetaCalc.Add(phi);
				}
				// The step that ended the loop is dropped, as in the other branch.
				_thisTrace.RemoveIteration();
				thetaCalc.RemoveAt(i);
				esgLine ExitLine = new esgLine();
				MiraRa.esgPoint exitPoint;
				int exitSegment;


				ExitLine.StartPoint = _thisTrace.ExitPoint;
				ExitLine.Angle = (thetaCalc[i - 1] * 180 / Math.PI);
			
				_boundaries.Intersect(ref ExitLine, out exitPoint, out exitSegment);
				if (!_boundaries.Intersect(ref ExitLine, out exitPoint, out exitSegment))
					return _thisTrace;

				// Same timing rule as the other branch: (i − 1) steps of eta plus the straight
				// leg.
				var time3 = Math.Sqrt(Math.Pow(exitPoint.X - _thisTrace.ExitPoint.X, 2) + Math.Pow(exitPoint.Y - _thisTrace.ExitPoint.Y, 2)) / _velocities.CalcValue(_thisTrace.ExitPoint);
				var time4 = (i - 1) * eta + time3;
				_thisTrace.CalculatedTime = time4;


				vel = _velocities.CalcValue(exitPoint);
				_thisTrace.AddIteration(ref exitPoint, vel, phi);
				_thisTrace.Complete();
			}
			return _thisTrace;
		}


	}
}
