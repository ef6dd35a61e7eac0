using System;
using System.Collections.Generic;
using System.Drawing;
using MiraRa;
using MiraRa.Utilities;

namespace ZennoRia.Modules.Visualizations
{
	/// <summary>
	/// Finds the first arrival of a beam path at every point of a grid by Fermat's principle: straight
	/// from the path's source in the first medium, or, when refracting, through the point of the
	/// interface that gives the least travel time. Without a callback the grid gets that time as a
	/// distance at the first segment's velocity (mm).
	/// </summary>
	public partial class FermatHelper
	{
		public delegate void OnCalculatedResult(BeamNodePath path, InterpolationGrid grid, esgPoint p0, esgPoint pm, esgPoint p, esgPoint gridp,
			double time, double timeCenterLine, double distance, double angleRadians);

		private readonly bool _refract;
		private readonly BeamNodePath _path;
		private readonly InterpolationGrid _grid;
		private readonly OnCalculatedResult _calc;
		private readonly BackgroundWorkerHelper _worker;
		private readonly esgGraphic _interfaceObject;

		public FermatHelper(bool refract, BeamNodePath path, InterpolationGrid grid, OnCalculatedResult calc, SubjectPiece piece,
			BackgroundWorkerHelper worker, esgGraphic interfaceObject)
		{
			_refract = refract;
			_path = path;
			_grid = grid;
			_calc = calc;
			_worker = worker;
			_interfaceObject = interfaceObject;
		}

		public void DoFermat()
		{
			CPoint p0 = C(_path[0].Point);
			double v0 = _path.GetSegmentVelocity(0);
			double v1 = _refract ? _path.GetSegmentVelocity(1) : v0;
			// The centre line of the medium: the first segment, or the refracted second one.
			CPoint axisStart = _refract ? C(_path[1].Point) : p0;
			CPoint axisEnd = C(_path[_refract ? 2 : 1].Point);
			double axisTime0 = _refract ? Dist(p0, axisStart) / v0 : 0;
			double axisLength = Dist(axisStart, axisEnd);
			CPoint axis = new CPoint { X = (axisEnd.X - axisStart.X) / axisLength, Y = (axisEnd.Y - axisStart.Y) / axisLength };

			List<CPoint> interfacePoints = _refract ? InterfacePoints() : null;
			esgLine interfaceLine = _interfaceObject as esgLine ?? _path[1].IntersectRefLine;
			double sourceSide = Side(interfaceLine, p0);
			esgPolygon border = _grid.Border;

			foreach (Point index in _grid.AllGridIndices)
			{
				if (_worker.CancellationPending) return;
				esgPoint gridp = _grid.TransformFromGrid(index);
				CPoint p = C(gridp);
				// The wedge grid covers its outline; the refracted grid the far side of the interface.
				bool inside = _refract ? Side(interfaceLine, p) * sourceSide < 0 : (border == null || border.IsPointInPolygon(p.X, p.Y));
				if (inside)
				{
					CPoint pm = p;
					double time = Dist(p0, p) / v0;
					if (_refract)
					{
						time = double.MaxValue;
						foreach (CPoint m in interfacePoints)
						{
							double t = Dist(p0, m) / v0 + Dist(m, p) / v1;
							if (t < time) { time = t; pm = m; }
						}
					}
					double distance = _refract ? Dist(p0, pm) + Dist(pm, p) : Dist(p0, p);

					// Time along the centre line to the point's projection on it, and the ray's angle off it.
					CPoint from = _refract ? pm : p0;
					double along = (p.X - axisStart.X) * axis.X + (p.Y - axisStart.Y) * axis.Y;
					double rayLength = Dist(from, p);
					double cos = rayLength == 0 ? 1 : ((p.X - from.X) * axis.X + (p.Y - from.Y) * axis.Y) / rayLength;
					double angleRadians = Math.Acos(Math.Max(-1, Math.Min(1, cos)));
					double timeCenterLine = axisTime0 + along / v1;

					if (_calc != null)
						_calc(_path, _grid, P(p0), P(pm), P(p), gridp, time, timeCenterLine, distance, angleRadians);
					else
						_grid.SetValueByIndex(index, time * v0);
				}
				_worker.CompletedOperation();
			}
		}

		/// <summary>
		/// Candidate interface points, half a grid step apart: along the arc, or along the interface
		/// line over the span of the grid.
		/// </summary>
		private List<CPoint> InterfacePoints()
		{
			var result = new List<CPoint>();
			double step = Math.Min(_grid.Bounds.StepX, _grid.Bounds.StepY) / 2;
			if (_interfaceObject is esgArc3pt arc)
			{
				for (double d = 0; d <= arc.ArcLength; d += step)
					result.Add(C(arc.PointAlongArc(d)));
				return result;
			}

			esgLine line = _interfaceObject as esgLine ?? _path[1].IntersectRefLine;
			CPoint a = C(line.Start);
			double length = Dist(a, C(line.End));
			CPoint u = new CPoint { X = (line.End.X - a.X) / length, Y = (line.End.Y - a.Y) / length };
			double min = double.MaxValue, max = double.MinValue;
			var b = _grid.Bounds;
			foreach (CPoint corner in new[] { new CPoint { X = b.Xmin, Y = b.Ymin }, new CPoint { X = b.Xmax, Y = b.Ymin },
				new CPoint { X = b.Xmin, Y = b.Ymax }, new CPoint { X = b.Xmax, Y = b.Ymax }, C(_path[0].Point) })
			{
				double s = (corner.X - a.X) * u.X + (corner.Y - a.Y) * u.Y;
				min = Math.Min(min, s);
				max = Math.Max(max, s);
			}
			for (double s = min; s <= max; s += step)
				result.Add(new CPoint { X = a.X + u.X * s, Y = a.Y + u.Y * s });
			return result;
		}

		// Which side of the interface a point lies on: the sign of the cross product for a line,
		// inside or outside the circle for an arc.
		private double Side(esgLine line, CPoint p)
		{
			if (line is esgArc3pt arc)
				return Dist(C(arc.CenterCircle), p) - arc.Radius;
			return (line.End.X - line.Start.X) * (p.Y - line.Start.Y) - (line.End.Y - line.Start.Y) * (p.X - line.Start.X);
		}

		private static double Dist(CPoint a, CPoint b)
		{
			return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
		}

		private static CPoint C(esgPoint p)
		{
			return new CPoint { X = p.X, Y = p.Y };
		}

		private static esgPoint P(CPoint p)
		{
			return new esgPoint(p.X, p.Y, PointTypes.Vertex);
		}
	}
}
