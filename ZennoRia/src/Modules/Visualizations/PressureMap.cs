/*
 * Computes a beam pressure map over the wedge and part geometries prepared by the base class. _Run
 * weights 30 frequencies spread from half to one and a half times the probe frequency by a normal
 * density. Then, for each geometry and path, it runs FermatHelper, whose callback adds the
 * weighted pressure at each grid point's travel time and angle into one result grid per geometry.
 * The pressure model multiplies an axial term by a 2·J1(x)/x directivity factor. Grid step comes
 * from the render quality read at construction, and results are drawn through BuildGraphics into
 * the temporary layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ES3DViewport;
using MiraRa;
using MiraRa.Utilities;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using static ZennoRia.Modules.Visualizations.BeamPathVisualizationBase;
using System.Drawing;
using MathNet.Numerics.Distributions;
using System.Numerics;
using MathNet.Numerics;

namespace ZennoRia.Modules.Visualizations
{
	public class PressureMap : BeamPathVisualizationBase
	{
		protected List<BeamNodePath> _paths;
		private Dictionary<double, double> _samples;
		private esgLayer _debugdraw = new esgLayer("");

		public PressureMap()
		{
			// Finer quality means a smaller grid step: 2.0, 1.0, 0.5 or 0.25. Any other value
			// keeps the base default of 1.0.
			switch (Controller.Options.RenderQuality) {
			case RenderQuality.Low:
				_gridSize = 2.0;
				break;
			case RenderQuality.Medium:
				_gridSize = 1.0;
				break;
			case RenderQuality.High:
				_gridSize = 0.5;
				break;
			case RenderQuality.UltraHigh:
				_gridSize = 0.25;
				break;
			}
		}

		public override XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement xmlElement = base.BuildXMLNode(doc);
			return xmlElement;
		}

		private void debugdraw(esgGraphic gr)
		{
			_debugdraw.Add(gr);
		}

		/// <summary>
		/// Each geometry receives exactly one result grid, so BuildGraphics produces static images.
		/// </summary>
		public override bool IsAnimation() {return false;}


		public override void _Run()
		{
			// Only the paths are used; their delays play no part in this map.
			_paths = _pathsAndDelays.Select(x => x.Key).ToList();

			// Normal density with mean at the probe frequency and standard deviation one eighth of
			// it. For example, at 5 the samples run from 2.5 to 7.5 in 29 steps of about 0.172.
			// The weights are raw densities and are not normalized to sum to 1.
			var dist = new Func<double, double>(x => Normal.PDF(_probeFrequency, _probeFrequency/8, x));
			var center = _probeFrequency;
			var All = Generate.LinearSpaced(30, _probeFrequency / 2, _probeFrequency * 3 / 2);
			_samples = All.ToDictionary(pos => pos, pos => dist(pos));

			// Progress total is the path count times the sum of grid points over all template
			// grids.
			_worker.Setup(_paths.Count * SolidGeometries.Values.Select(x => x.grid0.Bounds.TotalPoints).Sum());

			foreach (var geo in SolidGeometries.Values)
			{
				var  interpolationGrid = new InterpolationGrid(geo.grid0, false);

				geo.grids.Add(interpolationGrid);

				foreach (var path in _paths)
				{
					// The first segment's velocity is used for every point on this path, in both
					// wedge and part.
					var _velocity = path.GetSegmentVelocity(0);

					// Reads any value already at the grid index, so contributions from several
					// paths, or from repeated visits to one point, accumulate. It then adds the
					// pressure for each sampled frequency times its weight.
					FermatHelper.OnCalculatedResult calc = (path_, grid,  p0, pm, p, gridp, time, timeCenterLine, distance, angleRadians) =>
					{
						var index = grid.GetIndex(gridp);
						// get existing value
						double existingValFromResultGrid = 0;
						// check to see if the result grid has a value at this grid spot
						if(grid.ValueKnownAtIndex(index))
							existingValFromResultGrid = grid.GetValueByIndex(index);

						foreach (var item in _samples.Keys)
						{
							existingValFromResultGrid += PolarBeamPressure(timeCenterLine, angleRadians, _velocity, item, _probeDiameter) * _samples[item];
						}
						grid.SetValueByIndex(index, existingValFromResultGrid);


					};

					// Passes the geometry's refraction flag and interface object so each solid is
					// traced with its own settings.
					var helper = new FermatHelper(geo.Refract, path, interpolationGrid, calc, Document.SubjectPiece, _worker, geo.interfaceObject);

					helper.DoFermat();
				}

			}

			var list = BuildGraphics();

			_myTempLayer.AddRange(list);

			_worker.ReportProgress(100);

			RenderComplete();
		}

		/// <summary>
		/// left is (D/v)²/4 and d is √(left + t²), so s = πf(d − t) is a phase from the time
		/// difference between the edge and the centre. For example, with D/v = 4 and t = 0, left =
		/// 4 and d = 2, so s = 2πf.
		/// </summary>
		private double PressureZ(double t, double velocity, double frequency = 2.25, double diameter = 24.5, double Initialpressure = 1.0)
		{
			var left = diameter / velocity * (diameter / velocity) / 4.0;

			var d = Math.Sqrt(left + t * t);
			var s = Math.PI * frequency * (d - t);
			var result = 2 * Initialpressure * Math.Sin(s);
			return result;
		}

		/// <summary>
		/// The directivity argument is π·(D/λ)·sin θ. For example, D/λ = 10 at 30° gives about
		/// 15.7. On the axis the argument is 0, and the axial value is returned directly instead of
		/// dividing by zero.
		/// </summary>
		private double PolarBeamPressure(double t, double angleInRadians, double velocity, double frequency = 2.25, double diameter = 24.5, double initialpressure = 1.0)
		{
			var wavelength = velocity / frequency;

			var Zdependency = PressureZ(t, velocity, frequency, diameter, initialpressure);

			var xarg = Math.PI * (diameter / wavelength) * Math.Sin(angleInRadians);
			if (xarg == 0) return Zdependency;

			var newVal2 = 2 * Zdependency * esgMath.BesselJ1(xarg) / xarg;

			return newVal2;
		}


		/// <summary>
		/// Folds the part grid into a background grid over the piece by shifting each point down by
		/// the piece height, mirroring on alternate steps until it lies inside, and keeping the
		/// larger magnitude. It then colors all template grids with a symmetric rainbow palette. It
		/// requires Document.SubjectPiece to be a key of SolidGeometries.
		/// </summary>
		private List<esgGraphic> BuildGraphicsTest()
		{
			Func<double, Color> colorF;
			var geoms = new List<esgGraphic>();

			if (SolidGeometries == null || SolidGeometries.Count == 0) return geoms;

			var minVal = SolidGeometries.First().Value.grid0.MinValue;
			var maxVal = SolidGeometries.First().Value.grid0.MaxValue;

			var platesGrid = SolidGeometries[Document.SubjectPiece].grid0;
			var backgeom = new ImgBackGround();
			backgeom.BoundingRectangle = Document.SubjectPiece.BoundingRectangle();
			backgeom.Border = backgeom.BoundingRectangle.GetPolygon();
			backgeom.grid0 = new InterpolationGrid(platesGrid.Bounds.StepX, platesGrid.Bounds.StepY, backgeom.BoundingRectangle, new Matrix2(), backgeom.Border);



			var bottom = backgeom.BoundingRectangle.Bottom;

			foreach (var index in platesGrid.AllPoints)
			{
				// start a number of steps back in the opposite direction to count the periodic locations
				var position = index;
				var invert = false;
				var count = 1;
				while (position.Y > platesGrid.Bounds.BottomLeft.Y && position.Y < 0)
				{
					if (backgeom.BoundingRectangle.ContainsPoint(position))
					{
						// add new reflected points as we go
						if (invert)
							position.Y = backgeom.BoundingRectangle.Bottom - position.Y;
						var dstVal = backgeom.grid0.CalcValue(position);
						var dstAbs = Math.Abs(dstVal);
						var srcVal = platesGrid.CalcValue(index)/(count);
						var srcAbs = Math.Abs(srcVal);
						if (srcAbs > dstAbs)
							backgeom.grid0.SetValue(position.X, position.Y, srcVal);
						break;
					}
					count *= 1;
					position.Y += backgeom.BoundingRectangle.Height;
					invert = !invert;
				}

			}

			foreach (var kv in SolidGeometries.Values)
			{
				minVal = Math.Min(minVal, kv.grid0.MinValue);
				maxVal = Math.Max(maxVal, kv.grid0.MaxValue);

			}

			var isDb = true;

			var maxv = Math.Max(Math.Abs(maxVal), Math.Abs(minVal));
			TemperaturePaletteService.Palette = new ESPalette(StandardPalettes.Rainbow);
			TemperaturePaletteService.MinValue = (float) (-maxv);
			TemperaturePaletteService.MaxValue = (float) maxv;
			colorF = x => TemperaturePaletteService.ValueColor((float) x);
			SolidGeometries.Values.ToList().ForEach(geom => {
				var geoFea = new InterpolationGridGraphic(geom.grid0, colorF, 300, 300, false, true);
				geoms.Add(geoFea);
			});


			return geoms;
		}

		/// <summary>
		/// Forms the same product of an axial term and 2·J1(x)/x as PolarBeamPressure, but from
		/// constants set inside the method.
		/// </summary>
		double oldPolarBeamPressure(double ZPosition, double Theta, double frequency = 2.25 /*MHz*/)
		{
			frequency = 5;
			var _Frequency = 2.4;
			var _wavelength = _Frequency / frequency;
			var _PlateRadius = 25.0; // mm 
			var _InitialPressure = 1;

			var Zdependency = oldPressureZ(ZPosition, 2.25);
			var xarg = Math.PI * (_PlateRadius / _wavelength) * Math.Sin(Theta);

			var newVal2 = 2 * Zdependency * esgMath.BesselJ1(xarg) / xarg;

			return newVal2;
		}


		/// <summary>
		/// Axial term taken as the sine of a scaled path difference √(r²/4 + z²) − z, using
		/// constants set inside the method.
		/// </summary>
		double oldPressureZ(double Zposition, double frequency = 2.25)
		{
			var _InitialPressure = 1.0;

			frequency = 5;
			var _Frequency = 2.4;
			var _PlateRadius = 24.5; // mm 

			var _wavelength = 3.14516 / (_Frequency / frequency);
			var _PlateDiameter_SQ_Div4 = (_PlateRadius * _PlateRadius) / 4.0;

			var left = _wavelength * (Math.Sqrt(_PlateDiameter_SQ_Div4 + (Zposition * Zposition)) - Zposition);

			var new_right = Math.Sin(left);

			var A = 2 * _InitialPressure * new_right;
			return A;
		}

	}
}
