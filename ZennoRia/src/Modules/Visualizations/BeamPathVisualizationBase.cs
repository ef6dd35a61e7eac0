/*
 * Builds the background grids and images for visualizations that map a computed field over the
 * wedge (or immersion space) and the part cross-section along one or more beam paths. Setup stores
 * the probe and paths, then builds one ImgBackGround per solid with an empty template grid over
 * its bounding rectangle, keys it in SolidGeometries, and snapshots the state as XML.
 * RequestRender then hands Run to the visualization manager together with the shared worker and
 * temp layer. Run checks the worker and calls the subclass's _Run, which fills each geometry's
 * grids list. BuildGraphics reads those grids and turns them into colored images clipped to each
 * geometry, so Setup must come before RequestRender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using ZennoRia;
using ZennoRia.UTObjects;
using MiraRa;
using MiraRa.Utilities;
using SYTAREX.Services;

namespace ZennoRia.Modules.Visualizations
{
	public abstract class BeamPathVisualizationBase
	{
		protected ESPalette _palette;
		protected double _probeDiameter;
		protected double _probeFrequency;
		protected ProbeBase _probe;
		/// <summary>
		/// Maps each path to its delay; the single-path Setup overload stores a delay of 0.
		/// </summary>
		protected Dictionary<BeamNodePath, double> _pathsAndDelays;
		protected BackgroundWorkerHelper _worker;
		protected esgLayer _myTempLayer = new esgLayer("");
		/// <summary>
		/// Keyed by the graphic each grid covers, either the probe's wedge or
		/// Document.SubjectPiece; BuildXMLNode saves these keys.
		/// </summary>
		protected Dictionary<esgGraphic, ImgBackGround> SolidGeometries = new Dictionary<esgGraphic, ImgBackGround>();
		protected XmlElement _XMLNode;
		protected double _gridSize = 1.0;
		protected bool _complete = false;

		/// <summary>
		/// grid0 is the empty template built in Setup, while grids holds computed results;
		/// BuildGraphics animates a geometry only when it has more than one grid. Refract is false
		/// for the wedge and true for the part, and interfaceObject is set only for custom pieces.
		/// </summary>
		public class ImgBackGround
		{
			public esgRectangle BoundingRectangle;
			public esgPolygon Border;
			public InterpolationGrid grid0;
			public List<InterpolationGrid> grids = new List<InterpolationGrid>();
			public bool Refract;
			public esgGraphic interfaceObject;
			public List<ClipObject> clips = new List<ClipObject>();
		}

		public abstract void _Run();
		public abstract bool IsAnimation();
		/// <summary>
		/// Optional callback whose element is appended as the last child in BuildXMLNode, letting
		/// callers store extra state.
		/// </summary>
		protected Func<XmlDocument, XmlElement> _xmlStateBuilder = null;

		public BeamPathVisualizationBase()
		{
			_palette = Controller.Options.RenderPalette;
		}

		/// <summary>
		/// Writes palette, probe and grid size, then the geometries sorted by Name, so the element
		/// order does not depend on dictionary order.
		/// </summary>
		public virtual XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement xmlElement = doc.CreateElement("Visualization");
			xmlElement.AddAttribute("Palette", _palette.CurrentPalette.ToString());
			xmlElement.AppendChild(_probe.BuildXMLNode(doc));
			xmlElement.AddAttribute("gridSize", _gridSize);
			// save the geometry of the part, so we can to replay this visualization later
			foreach (var geom in SolidGeometries.Keys.OrderBy(x=> x.Name))
			{
				var child = doc.CreateElement("geom");
				geom.XMLNodeSave(child);
				xmlElement.AppendChild(child);
			}
			if(_xmlStateBuilder!=null)
			{
				xmlElement.AppendChild(_xmlStateBuilder(doc));
			}
			return xmlElement;
		}

		public XmlElement XMLElement
		{
			get { return _XMLNode; }
		}

		public void Close()
		{
			Controller._VisualizationManager.Cancel(this);
		}

		public bool IsActive()
		{
			return Controller._VisualizationManager.IsCurrent(this);
		}

		/// <summary>
		/// Wraps the single path in a one-entry dictionary with delay 0 and forwards to the general
		/// overload.
		/// </summary>
		public void Setup(ProbeBase probe, double probeDiameter,  BeamNodePath path,Func<XmlDocument, XmlElement> xmlStateBuilder = null)
		{
			var state = new Dictionary<BeamNodePath, double>() {{path,0}};
			Setup(probe, probeDiameter,  state,xmlStateBuilder);
		}

		public void Setup(ProbeBase probe, double probeDiameter,  Dictionary<BeamNodePath, double> pathsAndDelays, Func<XmlDocument, XmlElement> xmlStateBuilder = null)
		{
			_probe = probe;

			_probeFrequency = _probe.Transducer.Frequency;

			// Copies the dictionary so later changes to the caller's instance do not affect this
			// visualization.
			_pathsAndDelays = new Dictionary<BeamNodePath, double>(pathsAndDelays);
			_probeDiameter = probeDiameter;
			// With no paths it returns before creating the worker, clearing SolidGeometries or
			// building _XMLNode, so those keep whatever an earlier Setup left.
			if(pathsAndDelays==null || pathsAndDelays.Count == 0) return;
			// get all the geometry grids ready
			// this needs to be very sop specific, and quite complex
			// first wedge, then part, ...
			_worker = new BackgroundWorkerHelper();
			_worker.WorkerReportsProgress = true;
			_worker.WorkerSupportsCancellation = true;
			_xmlStateBuilder = xmlStateBuilder;

			SolidGeometries.Clear();

			var wedgeGeometry = new ImgBackGround();
			var partGeometry = new ImgBackGround();

			var firstPath = _pathsAndDelays.First().Key;

			// Only the first path is used to choose the part border, through the reflector of its
			// node at index 1, so that path needs at least two nodes.
			var LineSegment = firstPath[1].Reflector;

			var polyBorder = Document.SubjectPiece.GetPolygonBorder(LineSegment);


			// wedge geom
			wedgeGeometry.Refract = false;
			// Modes other than Wedge and Immersion drop the wedge geometry, leaving only the part
			// to render.
			switch (_probe.WedgeMode)
			{

				case ProbeWedgeModes.Wedge:
					wedgeGeometry.Border = _probe.Wedge.SideViewOutline();

					wedgeGeometry.BoundingRectangle = wedgeGeometry.Border.BoundingRectangle();

					break;
				case ProbeWedgeModes.Immersion:
					// In immersion mode the coupling space is derived from the same part border
					// chosen above.
					wedgeGeometry.Border = _probe.GetImmersionSpace(Document.SubjectPiece.GetPolygonBorder(LineSegment));
					wedgeGeometry.BoundingRectangle = wedgeGeometry.Border.BoundingRectangle();
					break;
				default:
					wedgeGeometry = null;
					break;
			}
			if (wedgeGeometry != null)
			{
				wedgeGeometry.grid0 = new InterpolationGrid(_gridSize, _gridSize, wedgeGeometry.BoundingRectangle, new Matrix2(), wedgeGeometry.Border);

				SolidGeometries[_probe.Wedge] = wedgeGeometry;
			}
			// part geom
			partGeometry.Refract = true;
			if (polyBorder != null)
			{
				partGeometry.BoundingRectangle = polyBorder.BoundingRectangle();
				// setup special geometry for custom parts
				if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom && polyBorder != null)
				{
					int ind;
					// Finds which border segment contains the first path's entry point; an arc is
					// used directly as the refraction interface, a straight segment is replaced by
					// a line from that node's IntersectRefLine, and any other segment type throws.
					if (!polyBorder.FindIntersectionSegment(firstPath[1].Point, out ind)) throw new NotImplementedException();
					var intr = polyBorder.CompositeSegments[ind];
					if (intr is esgArc3pt)
					{
						partGeometry.interfaceObject = intr;
					}
					else if (intr is esgLine)
					{
						var newLine = new esgLine(firstPath[1].IntersectRefLine);
						partGeometry.interfaceObject = newLine;
					}
					else
					{
						throw new NotImplementedException();
					}

				}
				partGeometry.clips = Document.SubjectPiece.GetClipObjects(LineSegment);
				partGeometry.grid0 = new InterpolationGrid(_gridSize, _gridSize, partGeometry.BoundingRectangle, new Matrix2(), partGeometry.Border);
				SolidGeometries[Document.SubjectPiece] = partGeometry;
				// knock down our wedge image by part if we have clips on our part
				if (wedgeGeometry != null)
				{
					// When the part has clips, the wedge is clipped by the part's hole-free clip
					// objects plus the complement of its own outline, and its Border is cleared so
					// that only these clips limit it.
					if(partGeometry.clips.Count>0)
					{
						wedgeGeometry.clips = Document.SubjectPiece.GetClipObjectsNoHoles(LineSegment);
						wedgeGeometry.clips.Add(new ClipObject(wedgeGeometry.Border, CombineMode.Complement));
						wedgeGeometry.Border = null;
					}
				}
			}
			XmlDocument xml = new XmlDocument();
			// Built last so the saved XML includes the geometries just registered.
			_XMLNode = BuildXMLNode(xml);
		}

		public void RequestRender()
		{
			Controller._VisualizationManager.RunNew(this, Run, _myTempLayer, IsAnimation(), _worker);
		}

		protected void RenderComplete()
		{
			_complete = true;
		}

		private void Run(BackgroundWorker worker)
		{
			// Ensures the manager runs this visualization with the same worker that Setup created
			// and that _Run reports progress to.
			if (_worker != worker) throw new ApplicationException("wrong worker object");
			_Run();
		}

		/// <summary>
		/// getColorScaler receives the symmetric range limit and returns a transform applied to
		/// both the palette limits and every value. For example, if the grid values span −3 to 2,
		/// maxV is 3, and with the identity transform the palette covers −3 to 3.
		/// </summary>
		protected virtual List<esgGraphic> BuildGraphics(Func<double,Func<double,double>> getColorScaler = null)
		{
			Func<double, double> colorScaler;
			var geoms = new List<esgGraphic>();
			if (SolidGeometries == null || SolidGeometries.Count == 0) return geoms;

			// Expects the first geometry to already hold at least one result grid; First() throws
			// on an empty list.
			var minVal = SolidGeometries.First().Value.grids.First().MinValue;
			var maxVal = SolidGeometries.First().Value.grids.First().MaxValue;
			foreach (var kv in SolidGeometries.Values)
			{
				foreach (var grid in kv.grids)
				{
					minVal = Math.Min(minVal, grid.MinValue);
					maxVal = Math.Max(maxVal, grid.MaxValue);
				}
			}
			// make a symetrical range
			var maxV = Math.Max(Math.Abs(minVal), Math.Abs(maxVal));
			colorScaler = new Func<double, double>(x => x);
			if (getColorScaler != null) colorScaler = getColorScaler(maxV);
			_palette.MinValue = (float)colorScaler(-maxV);
			_palette.MaxValue = (float)colorScaler(maxV);
			var _coloringFunction = new Func<double, Color>(x => _palette.ValueColor((float)colorScaler(x)));

			var totalCount = SolidGeometries.Values.SelectMany(geo => geo.grids).Count();
			var count = 0;
			foreach (var geom in SolidGeometries.Values)
			{
				if (geom.grids.Count == 0) continue;
				// Several grids are each rendered at 300×300 and combined into one animated image
				// that takes the position and height of the first frame.
				if (geom.grids.Count > 1)
				{
					List<InterpolationGridGraphic> aa = new List<InterpolationGridGraphic>();
					foreach (var grid in geom.grids)
					{
						count++;
						var geoFea = new InterpolationGridGraphic(grid, _coloringFunction, 300, 300, false, true);
						aa.Add(geoFea);
					}
					var th0 = aa.First();
					var tempAni = new esgAnimatedImage2(th0.StartPoint, th0.EndPoint, th0._Height, aa.Select(x=> x.Image.Image));
					tempAni.ClipPath = geom.Border;
					tempAni._clipObjects.AddRange(geom.clips);
					geoms.Add(tempAni);
				}
				else
				{
					// A single grid becomes a static image with the same border and clip objects
					// applied.
					var geoFea = new InterpolationGridGraphic(geom.grids.First(), _coloringFunction, 300, 300, false, true);
					geoFea.ClipPath = geom.Border;
					geoFea._clipObjects.AddRange(geom.clips);
					geoms.Add(geoFea);
				}
			}
			return geoms;
		}
	}
}
