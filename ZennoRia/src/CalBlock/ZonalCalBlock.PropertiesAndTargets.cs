/*
 * Holds a zonal calibration block's dimensions, display and report settings and its auto and
 * manual targets. It generates the auto targets from the subject piece's advanced weld bevel, lays
 * all targets out along the block length, draws the plan view and writes everything to XML.
 * BuildTargets is the entry point: it saves the current auto positions by name, rebuilds the auto
 * targets, gives each target this block and traces it against the reflective edge layer, then
 * PositionTargets places them. Positions live in one absolute frame whose origin PositionFrom
 * picks; the layout works in distances from each stream's own edge and converts back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using ZennoRia.UTObjects.Weld;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// The zonal calibration block: an upstream and a downstream half that overlap by twice
	/// OverlapWidth about the weld centreline, each made of a wing and a centre section along the
	/// length. Targets come from the builders (one per weld zone or per block) and from the user.
	/// </summary>
	public partial class ZonalCalBlock
	{
		#region fields

		/// <summary>
		/// When off, BuildTargets keeps the existing auto targets unless a rebuild is forced.
		/// </summary>
		private bool _autoGenerate = true;
		/// <summary>
		/// Replaced by the subject piece's thickness in the constructor when a subject piece
		/// exists.
		/// </summary>
		private double _thickness = 20;
		private double _width = 100;
		private double _overlapWidth = 5;
		/// <summary>
		/// With auto positioning on, PositionTargets overwrites the four section lengths from the
		/// layout when this is set.
		/// </summary>
		private bool _autoLength = true;
		/// <summary>
		/// Along the block: upstream wing, upstream centre, downstream centre, downstream wing;
		/// their sum is TotalLength.
		/// </summary>
		private double _usWingLength = 50, _usCenterLength = 50, _dsCenterLength = 50, _dsWingLength = 50;
		private bool _zBlock = true;

		/// <summary>
		/// One builder per kind of auto target. BuildAutoTargets reads Enabled, Width, Length,
		/// Depth and the angles from it, and BuildXMLNode saves each builder under its own element
		/// name.
		/// </summary>
		private ZoneTargetBuilder _centerNotchBuilder = new ZoneTargetBuilder(true, 1, 25, 1);
		private ZoneTargetBuilder _capNotch05Builder = new ZoneTargetBuilder(true, 1, 25, 0.5);
		private ZoneTargetBuilder _capNotch10Builder = new ZoneTargetBuilder(true, 1, 25, 1);
		private ZoneTargetBuilder _capNotchHAZBuilder = new ZoneTargetBuilder(false, 1, 25, 1);
		private ZoneTargetBuilder _rootNotch05Builder = new ZoneTargetBuilder(true, 1, 25, 0.5);
		private ZoneTargetBuilder _rootNotch10Builder = new ZoneTargetBuilder(true, 1, 25, 1);
		private ZoneTargetBuilder _rootNotch15Builder = new ZoneTargetBuilder(false, 1, 25, 1.5);
		private ZoneTargetBuilder _rootNotchHAZBuilder = new ZoneTargetBuilder(false, 1, 25, 1);
		private ZoneTargetBuilder _fillsBuilder = new ZoneTargetBuilder(true, 2, 0, 0);
		private ZoneTargetBuilder _hotPassBuilder = new ZoneTargetBuilder(true, 2, 0, 0);
		private ZoneTargetBuilder _rootFillsBuilder = new ZoneTargetBuilder(true, 2, 0, 0);
		private ZoneTargetBuilder _volumetricsBuilder = new ZoneTargetBuilder(false, 2, 0, 0, 45, 60, 70);
		private ZoneTargetBuilder _volumetricRootsBuilder = new ZoneTargetBuilder(false, 2, 0, 0, 45, 60, 70);
		private ZoneTargetBuilder _TOFDODBuilder = new ZoneTargetBuilder(false, 1, 25, 2, 0, 60);
		private ZoneTargetBuilder _TOFDOD2Builder = new ZoneTargetBuilder(false, 1, 25, 4, 0, 60);
		private ZoneTargetBuilder _TOFDIDBuilder = new ZoneTargetBuilder(false, 1, 25, 2, 0, 60);
		private ZoneTargetBuilder _transODBuilder = new ZoneTargetBuilder(false, 1, 25, 1);
		private ZoneTargetBuilder _transIDBuilder = new ZoneTargetBuilder(false, 1, 25, 1);
		private ZoneTargetBuilder _wtStripBuilder = new ZoneTargetBuilder(false, 0, 25, 2);
		private ZoneTargetBuilder _sdhODBuilder = new ZoneTargetBuilder(false, 2, 25, 10);
		private ZoneTargetBuilder _sdhIDBuilder = new ZoneTargetBuilder(false, 2, 25, 10);

		/// <summary>
		/// Each flag is saved under an attribute of the same name.
		/// </summary>
		private bool _notchesVisible = true, _notchesDimsVisible = true, _fillsVisible = true, _fillsDimsVisible = true;
		private bool _volumetricsVisible = true, _volumetricsDimsVisible = true, _TOFDVisible = true, _TOFDDimsVisible = true;
		private bool _transverseVisible = true, _transverseDimsVisible = true, _miscVisible = true, _miscDimsVisible = true;
		private bool _slotVisible = true, _slotDimsVisible = true;

		/// <summary>
		/// The overlap flags and thresholds feed CanShare; AutoPositioning and Symmetrical choose
		/// the layout in PositionTargets.
		/// </summary>
		private bool _autoPositioning = true, _symmetrical, _overlapNotches = true, _overlapFills, _overlapVolumetrics;
		private double _overlapFillsThreshold = 5, _overlapVolumetricsThreshold = 5;
		/// <summary>
		/// Picks the origin of the absolute frame: the upstream edge, the joint between the halves
		/// or the downstream edge (see USEdgePosition).
		/// </summary>
		private PositionFrom _positionFrom = PositionFrom.US;
		/// <summary>
		/// Maps name to absolute position, one map per stream; a name repeated within a stream
		/// keeps only the last target's position.
		/// </summary>
		private Dictionary<string, double> _usTargetPositions = new Dictionary<string, double>();
		private Dictionary<string, double> _dsTargetPositions = new Dictionary<string, double>();
		/// <summary>
		/// The gap between two consecutive kinds along the length, indexed by previous kind, then
		/// next kind.
		/// </summary>
		private Dictionary<CalBlockSimpleTargetTypes, Dictionary<CalBlockSimpleTargetTypes, double>> _positionOffsets;

		/// <summary>
		/// The four position-dimension flags choose, by stream and by OD or ID target, which
		/// targets RenderTop dimensions.
		/// </summary>
		private bool _showWeld = true, _showHAZ, _showUSODPositionDims = true, _showUSIDPositionDims, _showDSODPositionDims = true, _showDSIDPositionDims;
		private bool _showNotchEdgeDims, _separateWings, _separateStreams, _showOnMainSurface, _horizontalTopView;
		private string _upstreamLabel = "Upstream", _downstreamLabel = "Downstream";

		private bool _bracketEnabled;
		private double _bracketLength = 30, _bracketOffsetTop, _bracketOffsetBottom, _bracketHoleDiameter = 15;
		private double _bracketWInnerInnerX = 15, _bracketWInnerInnerY = 15, _bracketWInnerOuterX = 15, _bracketWInnerOuterY = 15;
		private double _bracketWOuterInnerX = 15, _bracketWOuterInnerY = 15, _bracketWOuterOuterX = 15, _bracketWOuterOuterY = 15;

		private bool _showReportZones = true, _showReportColors = true;
		private string _reportFrameTemplate;
		private string _reportDisclaimer = "";
		private Dictionary<string, string> _details = new Dictionary<string, string>();
		private List<RevisionHistory> _revisionHistories = new List<RevisionHistory>();

		/// <summary>
		/// BuildAutoTargets replaces this list on each rebuild; the manual list survives rebuilds.
		/// </summary>
		private List<ZoneTarget> _autoZoneTargets = new List<ZoneTarget>();
		private List<ZoneTarget> _manualZoneTargets = new List<ZoneTarget>();
		/// <summary>
		/// The first WTStrip target found by BuildTargets, or null when there is none.
		/// </summary>
		private ZoneTarget _wtStrip;
		// Reflective block surfaces the targets are traced against.
		private esgLayer _edges = new esgLayer("");

		#endregion

		public ZonalCalBlock()
		{
			// The thickness starts from the subject piece but is not tied to it afterwards.
			if (Document.SubjectPiece != null) _thickness = Document.SubjectPiece.Thickness;
			_reportFrameTemplate = GetDefaultFrameTemplateFile();

			// Every kind is entered as both previous and next with a gap of 20, so each
			// _positionOffsets[prev][kind] lookup in the layout finds its key.
			_positionOffsets = new Dictionary<CalBlockSimpleTargetTypes, Dictionary<CalBlockSimpleTargetTypes, double>>();
			foreach (CalBlockSimpleTargetTypes from in Enum.GetValues(typeof(CalBlockSimpleTargetTypes)))
			{
				_positionOffsets[from] = new Dictionary<CalBlockSimpleTargetTypes, double>();
				foreach (CalBlockSimpleTargetTypes to in Enum.GetValues(typeof(CalBlockSimpleTargetTypes)))
					_positionOffsets[from][to] = 20;
			}
			BuildEdges();
		}

		#region properties

		public bool AutoGenerate { get { return _autoGenerate; } set { _autoGenerate = value; } }
		/// <summary>
		/// These three setters rebuild the edge layer; existing targets are traced again only by
		/// the next BuildTargets.
		/// </summary>
		public double Thickness { get { return _thickness; } set { _thickness = value; BuildEdges(); } }
		public double Width { get { return _width; } set { _width = value; BuildEdges(); } }
		public double OverlapWidth { get { return _overlapWidth; } set { _overlapWidth = value; BuildEdges(); } }
		public bool AutoLength { get { return _autoLength; } set { _autoLength = value; } }
		/// <summary>
		/// Overwritten by PositionTargets when AutoLength and AutoPositioning are both on.
		/// </summary>
		public double USWingLength { get { return _usWingLength; } set { _usWingLength = value; } }
		public double USCenterLength { get { return _usCenterLength; } set { _usCenterLength = value; } }
		public double DSCenterLength { get { return _dsCenterLength; } set { _dsCenterLength = value; } }
		public double DSWingLength { get { return _dsWingLength; } set { _dsWingLength = value; } }
		public bool ZBlock { get { return _zBlock; } set { _zBlock = value; } }

		public ZoneTargetBuilder CenterNotchBuilder { get { return _centerNotchBuilder; } }
		public ZoneTargetBuilder CapNotch05Builder { get { return _capNotch05Builder; } }
		public ZoneTargetBuilder CapNotch10Builder { get { return _capNotch10Builder; } }
		public ZoneTargetBuilder CapNotchHazBuilder { get { return _capNotchHAZBuilder; } }
		public ZoneTargetBuilder RootNotch05Builder { get { return _rootNotch05Builder; } }
		public ZoneTargetBuilder RootNotch10Builder { get { return _rootNotch10Builder; } }
		public ZoneTargetBuilder RootNotch15Builder { get { return _rootNotch15Builder; } }
		public ZoneTargetBuilder RootNotchHazBuilder { get { return _rootNotchHAZBuilder; } }
		public ZoneTargetBuilder FillsBuilder { get { return _fillsBuilder; } }
		public ZoneTargetBuilder HotPassBuilder { get { return _hotPassBuilder; } }
		public ZoneTargetBuilder RootFillsBuilder { get { return _rootFillsBuilder; } }
		public ZoneTargetBuilder VolumetricsBuilder { get { return _volumetricsBuilder; } }
		public ZoneTargetBuilder VolumetricRootsBuilder { get { return _volumetricRootsBuilder; } }
		public ZoneTargetBuilder TOFDODBuilder { get { return _TOFDODBuilder; } }
		public ZoneTargetBuilder TOFDOD2Builder { get { return _TOFDOD2Builder; } }
		public ZoneTargetBuilder TOFDIDBuilder { get { return _TOFDIDBuilder; } }
		public ZoneTargetBuilder TransODBuilder { get { return _transODBuilder; } }
		public ZoneTargetBuilder TransIDBuilder { get { return _transIDBuilder; } }
		public ZoneTargetBuilder WTStripBuilder { get { return _wtStripBuilder; } }
		public ZoneTargetBuilder SDHODBuilder { get { return _sdhODBuilder; } }
		public ZoneTargetBuilder SDHIDBuilder { get { return _sdhIDBuilder; } }

		public bool NotchesVisible { get { return _notchesVisible; } set { _notchesVisible = value; } }
		public bool NotchesDimsVisible { get { return _notchesDimsVisible; } set { _notchesDimsVisible = value; } }
		public bool FillsVisible { get { return _fillsVisible; } set { _fillsVisible = value; } }
		public bool FillsDimsVisible { get { return _fillsDimsVisible; } set { _fillsDimsVisible = value; } }
		public bool VolumetricsVisible { get { return _volumetricsVisible; } set { _volumetricsVisible = value; } }
		public bool VolumetricsDimsVisible { get { return _volumetricsDimsVisible; } set { _volumetricsDimsVisible = value; } }
		public bool TOFDVisible { get { return _TOFDVisible; } set { _TOFDVisible = value; } }
		public bool TOFDDimsVisible { get { return _TOFDDimsVisible; } set { _TOFDDimsVisible = value; } }
		public bool TransverseVisible { get { return _transverseVisible; } set { _transverseVisible = value; } }
		public bool TransverseDimsVisible { get { return _transverseDimsVisible; } set { _transverseDimsVisible = value; } }
		public bool MiscVisible { get { return _miscVisible; } set { _miscVisible = value; } }
		public bool MiscDimsVisible { get { return _miscDimsVisible; } set { _miscDimsVisible = value; } }
		public bool SlotVisible { get { return _slotVisible; } set { _slotVisible = value; } }
		public bool SlotDimsVisible { get { return _slotDimsVisible; } set { _slotDimsVisible = value; } }

		public bool AutoPositioning { get { return _autoPositioning; } set { _autoPositioning = value; } }
		public bool Symmetrical { get { return _symmetrical; } set { _symmetrical = value; } }
		public bool OverlapNotches { get { return _overlapNotches; } set { _overlapNotches = value; } }
		public bool OverlapFills { get { return _overlapFills; } set { _overlapFills = value; } }
		public double OverlapFillsThreshold { get { return _overlapFillsThreshold; } set { _overlapFillsThreshold = value; } }
		public bool OverlapVolumetrics { get { return _overlapVolumetrics; } set { _overlapVolumetrics = value; } }
		public double OverlapVolumetricsThreshold { get { return _overlapVolumetricsThreshold; } set { _overlapVolumetricsThreshold = value; } }
		public PositionFrom PositionFrom { get { return _positionFrom; } set { _positionFrom = value; } }
		/// <summary>
		/// The live table: edits change the next layout and what BuildXMLNode writes.
		/// </summary>
		public Dictionary<CalBlockSimpleTargetTypes, Dictionary<CalBlockSimpleTargetTypes, double>> PositionOffsets { get { return _positionOffsets; } }

		public bool ShowWeld { get { return _showWeld; } set { _showWeld = value; } }
		public bool ShowHAZ { get { return _showHAZ; } set { _showHAZ = value; } }
		public bool ShowUSODPositionDims { get { return _showUSODPositionDims; } set { _showUSODPositionDims = value; } }
		public bool ShowUSIDPositionDims { get { return _showUSIDPositionDims; } set { _showUSIDPositionDims = value; } }
		public bool ShowDSODPositionDims { get { return _showDSODPositionDims; } set { _showDSODPositionDims = value; } }
		public bool ShowDSIDPositionDims { get { return _showDSIDPositionDims; } set { _showDSIDPositionDims = value; } }
		public bool ShowNotchEdgeDims { get { return _showNotchEdgeDims; } set { _showNotchEdgeDims = value; } }
		public bool SeparateWings { get { return _separateWings; } set { _separateWings = value; } }
		public bool SeparateStreams { get { return _separateStreams; } set { _separateStreams = value; } }
		public bool ShowOnMainSurface { get { return _showOnMainSurface; } set { _showOnMainSurface = value; } }
		public bool HorizontalTopView { get { return _horizontalTopView; } set { _horizontalTopView = value; } }
		public string UpstreamLabel { get { return _upstreamLabel; } set { _upstreamLabel = value; } }
		public string DownstreamLabel { get { return _downstreamLabel; } set { _downstreamLabel = value; } }

		public bool BracketEnabled { get { return _bracketEnabled; } set { _bracketEnabled = value; } }
		public double BracketLength { get { return _bracketLength; } set { _bracketLength = value; } }
		public double BracketOffsetTop { get { return _bracketOffsetTop; } set { _bracketOffsetTop = value; } }
		public double BracketOffsetBottom { get { return _bracketOffsetBottom; } set { _bracketOffsetBottom = value; } }
		public double BracketHoleDiameter { get { return _bracketHoleDiameter; } set { _bracketHoleDiameter = value; } }
		public double BracketWInnerInnerX { get { return _bracketWInnerInnerX; } set { _bracketWInnerInnerX = value; } }
		public double BracketWInnerInnerY { get { return _bracketWInnerInnerY; } set { _bracketWInnerInnerY = value; } }
		public double BracketWInnerOuterX { get { return _bracketWInnerOuterX; } set { _bracketWInnerOuterX = value; } }
		public double BracketWInnerOuterY { get { return _bracketWInnerOuterY; } set { _bracketWInnerOuterY = value; } }
		public double BracketWOuterInnerX { get { return _bracketWOuterInnerX; } set { _bracketWOuterInnerX = value; } }
		public double BracketWOuterInnerY { get { return _bracketWOuterInnerY; } set { _bracketWOuterInnerY = value; } }
		public double BracketWOuterOuterX { get { return _bracketWOuterOuterX; } set { _bracketWOuterOuterX = value; } }
		public double BracketWOuterOuterY { get { return _bracketWOuterOuterY; } set { _bracketWOuterOuterY = value; } }

		public bool ShowReportZones { get { return _showReportZones; } set { _showReportZones = value; } }
		public bool ShowReportColors { get { return _showReportColors; } set { _showReportColors = value; } }
		public string ReportFrameTemplate { get { return _reportFrameTemplate; } set { _reportFrameTemplate = value; } }
		public string ReportDisclaimer { get { return _reportDisclaimer; } set { _reportDisclaimer = value; } }
		public Dictionary<string, string> Details { get { return _details; } }
		public List<RevisionHistory> RevisionHistories { get { return _revisionHistories; } }

		/// <summary>
		/// Replacing this list is undone by the next BuildAutoTargets run.
		/// </summary>
		public List<ZoneTarget> AutoZoneTargets { get { return _autoZoneTargets; } set { _autoZoneTargets = value; } }
		public List<ZoneTarget> ManualZoneTargets { get { return _manualZoneTargets; } set { _manualZoneTargets = value; } }

		/// <summary>Auto targets followed by manual targets.</summary>
		public List<ZoneTarget> AllTargets { get { return _autoZoneTargets.Concat(_manualZoneTargets).ToList(); } }

		/// <summary>All targets by stream, then by name with numeric suffixes in order.</summary>
		public List<ZoneTarget> AllTargetsOrdered
		{
			// Builds a new list on each call, so reordering it leaves the block's two lists
			// untouched; streams come in enum order.
			get { return AllTargets.OrderBy(t => t.Stream).ThenBy(t => t.Name, new SortPrefixedInts()).ToList(); }
		}

		/// <summary>Targets without the mirrored copies of symmetric pairs, one per reflector design.</summary>
		public List<ZoneTarget> SymmetricTargets { get { return AllTargets.Where(t => !t.SymmetricCopy).ToList(); } }

		/// <summary>Total block length along the weld.</summary>
		private double TotalLength { get { return _usWingLength + _usCenterLength + _dsCenterLength + _dsWingLength; } }

		/// <summary>Where the upstream edge lies in the current position frame.</summary>
		private double USEdgePosition
		{
			get
			{
				// Example with all four sections at 50: the upstream edge is 0 from US, -100 from
				// Center and -200 from DS, which puts the joint at 100, 0 and -100.
				if (_positionFrom == PositionFrom.Center) return -(_usWingLength + _usCenterLength);
				if (_positionFrom == PositionFrom.DS) return -TotalLength;
				return 0;
			}
		}

		/// <summary>Where the joint between the upstream and downstream halves lies in the current position frame.</summary>
		public double CenterPosition { get { return USEdgePosition + _usWingLength + _usCenterLength; } }

		#endregion

		#region positions

		/// <summary>Distance of a target from the edge of its own stream's end of the block.</summary>
		internal double RelativePosition(ZoneTarget target)
		{
			// Downstream targets are measured back from the downstream edge. Example in the US
			// frame with total length 200: a downstream target at 180 gives 20, and an upstream
			// target at 30 gives 30.
			if (target.Stream == CalBlockSides.Downstream) return USEdgePosition + TotalLength - target.Position;
			return target.Position - USEdgePosition;
		}

		internal double AbsolutePosition(ZoneTarget target, double relative)
		{
			// The inverse of RelativePosition for the same target and frame: AbsolutePosition(t,
			// RelativePosition(t)) equals t.Position.
			if (target.Stream == CalBlockSides.Downstream) return USEdgePosition + TotalLength - relative;
			return USEdgePosition + relative;
		}

		#endregion

		#region building

		/// <summary>
		/// Rebuilds the automatic targets when auto generation is on or a rebuild is forced, then
		/// traces every target against the block surfaces and positions them along the length.
		/// </summary>
		public void BuildTargets(bool forceGenerate)
		{
			// Positions given since the last layout (typed in the table, or moved by a Position
			// From change) are the ones the rebuilt auto targets take back.
			foreach (ZoneTarget t in _autoZoneTargets)
				(t.Stream == CalBlockSides.Downstream ? _dsTargetPositions : _usTargetPositions)[t.Name] = t.Position;
			// With generation off and not forced, the existing auto list is kept and is only
			// retraced and repositioned.
			if (_autoGenerate || forceGenerate)
				BuildAutoTargets();

			// Taken from all targets after the rebuild; auto targets come first, so an auto strip
			// wins over a manual one.
			_wtStrip = AllTargets.FirstOrDefault(t => t.Type == CalBlockTargetTypes.WTStrip);
			// Rebuilt from the current width and thickness before any target is traced.
			BuildEdges();
			foreach (ZoneTarget t in AllTargets)
			{
				// Manual targets are given this block too, and each target's geometry is rebuilt
				// before it is traced against the edges.
				t._calBlock = this;
				t.BuildGeometry();
				t.UpdateDynamics(_edges);
			}
			// Runs last, so the layout reads the lengths and side targets the rebuild just set.
			PositionTargets();
		}

		private void BuildAutoTargets()
		{
			// A fresh list, so with no subject piece or no advanced weld the block ends with no
			// auto targets.
			_autoZoneTargets = new List<ZoneTarget>();
			if (Document.SubjectPiece == null || !Document.SubjectPiece.HasAdvancedWeld) return;
			esgAdvancedWeldBevel weld = Document.SubjectPiece.AdvancedWeldBevel;

			// One flat-bottom hole per fill, hot pass, root fill and volumetric zone, its bottom on
			// the zone's target point.
			foreach (WeldZone zone in weld.Zones)
			{
				// Zone types outside the switch leave builder null and add nothing; Fill and
				// UpperFill share the fills builder.
				ZoneTargetBuilder builder = null;
				CalBlockTargetTypes type = CalBlockTargetTypes.Fill;
				switch (zone.Type)
				{
					case WeldZone.ZoneTypes.Fill:
					case WeldZone.ZoneTypes.UpperFill: builder = _fillsBuilder; type = CalBlockTargetTypes.Fill; break;
					case WeldZone.ZoneTypes.HotPass: builder = _hotPassBuilder; type = CalBlockTargetTypes.HotPass; break;
					case WeldZone.ZoneTypes.RootFill: builder = _rootFillsBuilder; type = CalBlockTargetTypes.RootFill; break;
					case WeldZone.ZoneTypes.Volumetric: builder = _volumetricsBuilder; type = CalBlockTargetTypes.Volumetric; break;
					case WeldZone.ZoneTypes.VolumetricRoot: builder = _volumetricRootsBuilder; type = CalBlockTargetTypes.VolumetricRoot; break;
				}
				if (builder == null || !builder.Enabled) continue;

				// Left zones, and symmetric zones with TargetX <= 0, go upstream; every other zone
				// goes downstream. For example, a symmetric zone at TargetX -3 gives an upstream
				// hole and a downstream mirror.
				bool left = zone.Side == WeldZone.ZoneSides.Left || (zone.Side == WeldZone.ZoneSides.Symmetric && zone.TargetX <= 0);
				CalBlockSides stream = left ? CalBlockSides.Upstream : CalBlockSides.Downstream;
				// Volumetric kinds go into the centre section. The others sit in the section of
				// their own stream, which the layout treats as the wing.
				CalBlockSides section = ZoneTargetBuilder.IsTargetVolumetric(type) ? CalBlockSides.Center : stream;
				esgPoint bottom = new esgPoint(zone.TargetX, zone.TargetY, PointTypes.Normal);
				ZoneTarget t = ZoneTargetBuilder.BuildFBH(this, stream, section, type, zone.Name, bottom, FBHAxisAngle(zone, type, builder, left), builder.Width);
				_autoZoneTargets.Add(t);
				// A symmetric zone yields two targets, the second a mirrored copy in the other
				// stream.
				if (zone.Side == WeldZone.ZoneSides.Symmetric)
					_autoZoneTargets.Add(Mirror(t));
			}

			// Block-wide notches: at the weld's cap and root edges, on the centreline and through
			// the thickness.
			double capX = Math.Max(Math.Abs(weld.TopLeftPoint.X), Math.Abs(weld.TopRightPoint.X));
			// capX is the larger |X| of the two cap corners (for example, -6 and 5 give 6);
			// RootHalfWidth gives the matching half width at the ID.
			double rootX = RootHalfWidth(weld);
			// HAZ notches and the side-drilled holes sit the HAZ width further out.
			double haz = Document.SubjectPiece.HAZWidth;

			AddCenterNotch();
			// Each enabled builder adds an upstream notch at -x and its mirror at +x; cap notches
			// open at the OD, root notches at the ID.
			AddNotchPair(_capNotch05Builder, CalBlockTargetTypes.CapNotch, "CN 0.5", capX, false);
			AddNotchPair(_capNotch10Builder, CalBlockTargetTypes.CapNotch, "CN 1.0", capX, false);
			AddNotchPair(_capNotchHAZBuilder, CalBlockTargetTypes.CapHAZ, "CN HAZ", capX + haz, false);
			AddNotchPair(_rootNotch05Builder, CalBlockTargetTypes.RootNotch, "RT 0.5", rootX, true);
			AddNotchPair(_rootNotch10Builder, CalBlockTargetTypes.RootNotch, "RT 1.0", rootX, true);
			AddNotchPair(_rootNotch15Builder, CalBlockTargetTypes.RootNotch, "RT 1.5", rootX, true);
			AddNotchPair(_rootNotchHAZBuilder, CalBlockTargetTypes.RootHAZ, "RT HAZ", rootX + haz, true);

			// Centreline targets are built in the upstream stream, then moved to the centre
			// section, and are not mirrored.
			AddCentreline(_TOFDODBuilder, CalBlockTargetTypes.TOFD, "TOFD OD", false);
			AddCentreline(_TOFDOD2Builder, CalBlockTargetTypes.TOFD, "TOFD OD2", false);
			AddCentreline(_TOFDIDBuilder, CalBlockTargetTypes.TOFD, "TOFD ID", true);
			AddCentreline(_transODBuilder, CalBlockTargetTypes.Transverse, "TR OD", false);
			AddCentreline(_transIDBuilder, CalBlockTargetTypes.Transverse, "TR ID", true);

			if (_wtStripBuilder.Enabled)
			{
				// The strip is passed -OverlapWidth and Width/2 + OverlapWidth. BuildTarget takes
				// no block, so the owner is set on the next line.
				ZoneTarget strip = ZoneTargetBuilder.BuildTarget(CalBlockTargetTypes.WTStrip, CalBlockSides.Upstream, "WT", -_overlapWidth, 0,
					_width / 2 + _overlapWidth, _wtStripBuilder.Length, _wtStripBuilder.Depth, 0, 0, false);
				strip._calBlock = this;
				_autoZoneTargets.Add(strip);
			}
			// Side-drilled holes sit outside the cap and HAZ by their own Width, at their Depth
			// below the OD: upstream at -(capX + haz + Width), downstream at the positive X. For
			// example, capX 6, haz 2, Width 10 and Depth 10 give (-18, -10) and (18, -10).
			if (_sdhODBuilder.Enabled)
				_autoZoneTargets.Add(ZoneTargetBuilder.BuildSDH(this, CalBlockSides.Upstream, "SDH US", new esgPoint(-(capX + haz + _sdhODBuilder.Width), -_sdhODBuilder.Depth, PointTypes.Normal), _sdhODBuilder.Width, _sdhODBuilder.Length, _sdhODBuilder.Depth));
			if (_sdhIDBuilder.Enabled)
				_autoZoneTargets.Add(ZoneTargetBuilder.BuildSDH(this, CalBlockSides.Downstream, "SDH DS", new esgPoint(capX + haz + _sdhIDBuilder.Width, -_sdhIDBuilder.Depth, PointTypes.Normal), _sdhIDBuilder.Width, _sdhIDBuilder.Length, _sdhIDBuilder.Depth));
		}

		/// <summary>
		/// The hole axis runs from the zone target across the weld, square to the fusion face, or at
		/// the builder's angle from vertical for hot passes and volumetrics.
		/// </summary>
		private static double FBHAxisAngle(WeldZone zone, CalBlockTargetTypes type, ZoneTargetBuilder builder, bool left)
		{
			// Hot passes and volumetrics tilt from vertical: 90 plus the builder angle on the left
			// and minus it on the right, so 45 gives 135 and 45. A root type in this branch starts
			// from 270 with the tilt reversed, so left with 45 gives 225.
			bool root = type == CalBlockTargetTypes.RootFill || type == CalBlockTargetTypes.VolumetricRoot;
			if (type == CalBlockTargetTypes.HotPass || ZoneTargetBuilder.IsTargetVolumetric(type))
			{
				double a = (root ? 270 : 90) + (left ? 1 : -1) * (root ? -1 : 1) * builder.Angle;
				return a;
			}
			// Other kinds take one of the fusion face's two normals, in degrees. Example with the
			// face at 60: n1 is 150 with a negative cosine and n2 is -30 with a positive one, so a
			// left zone takes -30 and a right zone takes 150.
			double n1 = zone.Face.Angle + 90, n2 = zone.Face.Angle - 90;
			// Of the two normals, take the one pointing towards the weld centre.
			double dx1 = Math.Cos(esgMath.Radians(n1));
			return (left ? dx1 > 0 : dx1 < 0) ? n1 : n2;
		}

		/// <summary>
		/// Returns the widest |X| among bounding points within 0.01 of the ID (Y = -thickness), or
		/// 0 when none lies there.
		/// </summary>
		private static double RootHalfWidth(esgAdvancedWeldBevel weld)
		{
			double thickness = Document.SubjectPiece.Thickness;
			double half = 0;
			foreach (esgPoint p in weld.BoundingPoints())
				if (Math.Abs(p.Y + thickness) < 0.01) half = Math.Max(half, Math.Abs(p.X));
			return half;
		}

		private ZoneTarget Mirror(ZoneTarget t)
		{
			ZoneTarget m = ZoneTargetBuilder.CloneTarget(t, this);
			// The stream swaps; the section follows it unless the target is in the centre, which
			// stays shared.
			m.Stream = t.Stream == CalBlockSides.Upstream ? CalBlockSides.Downstream : CalBlockSides.Upstream;
			if (t.Section != CalBlockSides.Center) m.Section = m.Stream;
			// X is negated, and an FBH axis is reflected about the vertical, so 135 becomes 45.
			m.X = -t.X;
			if (ZoneTargetBuilder.IsTargetFBH(t.Type)) m.Angle = 180 - t.Angle;
			// Marked so that SymmetricTargets leaves it out; its geometry is rebuilt for the new
			// X, stream and angle.
			m.SymmetricCopy = true;
			m.BuildGeometry();
			return m;
		}

		private void AddCenterNotch()
		{
			if (!_centerNotchBuilder.Enabled) return;
			// A cap notch at the origin with angle 0, built upstream and then moved to the centre
			// section.
			ZoneTarget t = ZoneTargetBuilder.BuildCapNotch(this, CalBlockSides.Upstream, CalBlockTargetTypes.Center, "Center", new esgPoint(0, 0, PointTypes.Normal),
				0, _centerNotchBuilder.Width, _centerNotchBuilder.Length, _centerNotchBuilder.Depth, false);
			t.Section = CalBlockSides.Center;
			_autoZoneTargets.Add(t);
		}

		/// <summary>An upstream notch at -x and its downstream mirror at +x, on the OD or the ID.</summary>
		private void AddNotchPair(ZoneTargetBuilder builder, CalBlockTargetTypes type, string name, double x, bool id)
		{
			if (!builder.Enabled) return;
			// The mouth lies on the OD (Y 0) or the ID (Y -thickness), on the upstream side at -x.
			esgPoint mouth = new esgPoint(-x, id ? -_thickness : 0, PointTypes.Normal);
			ZoneTarget t = id
				? ZoneTargetBuilder.BuildRootNotch(this, CalBlockSides.Upstream, type, name, mouth, builder.Angle, builder.Width, builder.Length, builder.Depth, false)
				: ZoneTargetBuilder.BuildCapNotch(this, CalBlockSides.Upstream, type, name, mouth, builder.Angle, builder.Width, builder.Length, builder.Depth, false);
			_autoZoneTargets.Add(t);
			_autoZoneTargets.Add(Mirror(t));
		}

		/// <summary>A TOFD or transverse notch on the centreline, its tip Depth in from the OD or the ID.</summary>
		private void AddCentreline(ZoneTargetBuilder builder, CalBlockTargetTypes type, string name, bool id)
		{
			if (!builder.Enabled) return;
			// Example with thickness 20 and Depth 2: the OD tip is at -2 and the ID tip at -18; ID
			// targets are built at angle 180 and OD ones at 0.
			esgPoint tip = new esgPoint(0, id ? -_thickness + builder.Depth : -builder.Depth, PointTypes.Normal);
			ZoneTarget t = type == CalBlockTargetTypes.TOFD
				? ZoneTargetBuilder.BuildTOFD(this, CalBlockSides.Upstream, name, tip, id ? 180 : 0, builder.Width, builder.Length, builder.Angle2)
				: ZoneTargetBuilder.BuildTransverse(this, CalBlockSides.Upstream, name, tip, id ? 180 : 0, builder.Width, builder.Length, false);
			t.Section = CalBlockSides.Center;
			_autoZoneTargets.Add(t);
		}

		/// <summary>
		/// Places the targets along the length. With auto positioning each stream is laid out from
		/// its own edge: wing targets first, then the wing edge, then centre targets, each gap taken
		/// from the spacing table for the pair of kinds. Without it the positions saved by name are
		/// applied. AutoLength then sizes the four sections from the layout.
		/// </summary>
		private void PositionTargets()
		{
			// Reads AllTargets once, so every step below works on the same list.
			List<ZoneTarget> all = AllTargets;
			// Saved positions are applied only to non-manual targets whose name is in their
			// stream's map; manual targets keep their own.
			if (!_autoPositioning)
			{
				foreach (ZoneTarget t in all)
				{
					Dictionary<string, double> map = t.Stream == CalBlockSides.Downstream ? _dsTargetPositions : _usTargetPositions;
					if (!t.Manual && map.ContainsKey(t.Name)) t.Position = map[t.Name];
				}
			}
			else
			{
				double usWing, usCenter, dsWing, dsCenter;
				// Any target whose stream is not Downstream is laid out upstream, in AllTargets
				// order with auto targets before manual ones.
				LayoutStream(all.Where(t => t.Stream != CalBlockSides.Downstream).ToList(), out usWing, out usCenter);
				LayoutStream(all.Where(t => t.Stream == CalBlockSides.Downstream).ToList(), out dsWing, out dsCenter);
				// Symmetrical gives both halves the larger value of each pair; for example, wings
				// of 60 and 45 both become 60.
				if (_symmetrical)
				{
					dsWing = usWing = Math.Max(usWing, dsWing);
					dsCenter = usCenter = Math.Max(usCenter, dsCenter);
				}
				// When AutoLength is off, the existing section lengths stay and the conversion
				// below uses them.
				if (_autoLength)
				{
					_usWingLength = usWing; _usCenterLength = usCenter;
					_dsWingLength = dsWing; _dsCenterLength = dsCenter;
				}
				// The layout gave each target its distance from its own edge.
				foreach (ZoneTarget t in all)
					t.Position = AbsolutePosition(t, t.Position);
			}

			// The maps are rebuilt from every target, manual ones included, so the next
			// BuildTargets and BuildXMLNode see the final positions.
			_usTargetPositions = new Dictionary<string, double>();
			_dsTargetPositions = new Dictionary<string, double>();
			foreach (ZoneTarget t in all)
				(t.Stream == CalBlockSides.Downstream ? _dsTargetPositions : _usTargetPositions)[t.Name] = t.Position;
		}

		private void LayoutStream(List<ZoneTarget> targets, out double wingLength, out double centerLength)
		{
			// Example with every gap 20 and no sharing: a wing notch of Length 25 moves z to 20,
			// takes position 32.5 and ends at 45; a WT strip then sits at 65 with no extent; the
			// wing edge adds 20, so the wing is 85. A zero-extent centre target then sits at 105,
			// and the far edge brings z to 125, giving a centre length of 40.
			double z = 0;
			CalBlockSimpleTargetTypes prev = CalBlockSimpleTargetTypes.Edge;
			ZoneTarget last = null;
			foreach (ZoneTarget t in targets.Where(t => t.Section != CalBlockSides.Center))
				z = Place(t, ref prev, ref last, z);
			// With no wing targets prev is still Edge, so an empty wing is just the
			// Edge-to-WingEdge gap.
			z += _positionOffsets[prev][CalBlockSimpleTargetTypes.WingEdge];
			wingLength = z;

			prev = CalBlockSimpleTargetTypes.WingEdge;
			// last is reset so that a centre target never shares a position with a wing target.
			last = null;
			foreach (ZoneTarget t in targets.Where(t => t.Section == CalBlockSides.Center))
				z = Place(t, ref prev, ref last, z);
			z += _positionOffsets[prev][CalBlockSimpleTargetTypes.Edge];
			// The centre length is what the centre pass added beyond the wing end.
			centerLength = z - wingLength;
		}

		/// <summary>
		/// Places one target after the previous one and returns the new end of the layout. A target
		/// of the same kind may share the previous position when overlapping is allowed for it:
		/// notches on opposite surfaces, fills or volumetrics further apart across the block than
		/// their threshold.
		/// </summary>
		private double Place(ZoneTarget t, ref CalBlockSimpleTargetTypes prev, ref ZoneTarget last, double z)
		{
			CalBlockSimpleTargetTypes kind = ZoneTargetBuilder.SimpleType(t.Type);
			// WT strips and holes other than side-drilled ones take no length. && binds tighter
			// than ||, so the test is WTStrip or (hole and not SDH).
			double extent = t.Type == CalBlockTargetTypes.WTStrip || ZoneTargetBuilder.IsTargetHole(t.Type) && !ZoneTargetBuilder.IsTargetSDH(t.Type) ? 0 : t.Length;
			// A shared target takes the last position without moving z or prev, and becomes last
			// itself, so the next target is compared with it.
			if (last != null && CanShare(last, t))
			{
				t.Position = last.Position;
				last = t;
				return z;
			}
			// Adds the gap from the previous kind, then the target's own extent.
			z += _positionOffsets[prev][kind];
			// Notches are centred on their position; holes and strips start at it.
			t.Position = t.SideTarget is esgTargetNotch ? z + extent / 2 : z;
			z += extent;
			prev = kind;
			last = t;
			return z;
		}

		private bool CanShare(ZoneTarget a, ZoneTarget b)
		{
			// Two notches share only with OverlapNotches on, when one is OD and the other ID and
			// their lengths are exactly equal.
			if (ZoneTargetBuilder.IsTargetNotch(a.Type) && ZoneTargetBuilder.IsTargetNotch(b.Type))
				return _overlapNotches && ZoneTargetBuilder.IsTargetID(a.Type, a.Angle) != ZoneTargetBuilder.IsTargetID(b.Type, b.Angle) && a.Length == b.Length;
			// Fills, and likewise volumetrics, share when their Y values differ by more than the
			// threshold; for example, Y -3 and -12 with threshold 5 share.
			if (ZoneTargetBuilder.IsTargetStrictlyFill(a.Type) && ZoneTargetBuilder.IsTargetStrictlyFill(b.Type))
				return _overlapFills && Math.Abs(a.Y - b.Y) > _overlapFillsThreshold;
			if (ZoneTargetBuilder.IsTargetVolumetric(a.Type) && ZoneTargetBuilder.IsTargetVolumetric(b.Type))
				return _overlapVolumetrics && Math.Abs(a.Y - b.Y) > _overlapVolumetricsThreshold;
			// Any other pair, such as a notch after a fill, never shares.
			return false;
		}

		/// <summary>The block surfaces in the side view, reflective, for tracing the targets.</summary>
		public void BuildEdges()
		{
			// Creates a new layer on each call, so a reference to the old one keeps the old lines.
			// The block spans -Width/2 to Width/2 across and 0 down to -Thickness.
			_edges = new esgLayer("");
			double l = -_width / 2, r = _width / 2;
			foreach (esgLine line in new[] { new esgLine(l, 0, r, 0), new esgLine(l, -_thickness, r, -_thickness), new esgLine(l, 0, l, -_thickness), new esgLine(r, 0, r, -_thickness) })
			{
				line.Reflective = true;
				_edges.Add(line);
			}
		}

		/// <summary>
		/// Draws the block outline in the side view with the overlap lines dashed. A negative
		/// extent draws that half to the block's own half width.
		/// </summary>
		public void RenderEdges(esgLayer layer, double usExtent = -1, double dsExtent = -1)
		{
			// Example with usExtent 30: the left side is drawn at -30 instead of -Width/2.
			double l = usExtent < 0 ? -_width / 2 : -usExtent;
			double r = dsExtent < 0 ? _width / 2 : dsExtent;
			layer.Add(new esgLine(l, 0, r, 0));
			layer.Add(new esgLine(l, -_thickness, r, -_thickness));
			layer.Add(new esgLine(l, 0, l, -_thickness));
			layer.Add(new esgLine(r, 0, r, -_thickness));
			// Dashed grey lines at -OverlapWidth and +OverlapWidth mark where the two halves
			// overlap across the width.
			foreach (double x in new[] { -_overlapWidth, _overlapWidth })
			{
				esgLine overlap = new esgLine(x, 0, x, -_thickness);
				overlap.LineColor = Color.Gray;
				overlap.LineDashStyle = DashStyle.Dash;
				layer.Add(overlap);
			}
		}

		/// <summary>
		/// The plan view: both halves along the length with their sections, the weld band and the
		/// targets at their positions, with position dimensions per the Show*PositionDims flags.
		/// </summary>
		public void RenderTop(RenderSurface surface, bool forReport = false, bool showColors = true)
		{
			// Repositioning first means each render can change positions, the saved maps and, with
			// AutoLength, the section lengths.
			PositionTargets();
			esgLayer layer = surface.CurrentLayer;
			double z0 = USEdgePosition, zc = CenterPosition, z1 = USEdgePosition + TotalLength;
			double usWingEnd = z0 + _usWingLength, dsWingStart = z1 - _dsWingLength;

			// Upstream half from -Width/2 to the overlap, downstream half from -overlap to Width/2.
			layer.Add(new esgRectangle(-_width / 2, z0, _overlapWidth, zc));
			layer.Add(new esgRectangle(-_overlapWidth, zc, _width / 2, z1));
			if (_separateWings)
			{
				layer.Add(new esgLine(-_width / 2, usWingEnd, _overlapWidth, usWingEnd));
				layer.Add(new esgLine(-_overlapWidth, dsWingStart, _width / 2, dsWingStart));
			}

			if (_showWeld && Document.SubjectPiece != null && Document.SubjectPiece.WeldGeometry != null)
			{
				// The weld band runs the full length between the X of its two top corners.
				esgRectangle weld = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X, z0, Document.SubjectPiece.WeldGeometry.TopRightPoint.X, z1);
				if (showColors) weld.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
				layer.Add(weld);
			}
			// The centreline runs dash-dot-dot along the full length at X 0.
			esgLine centre = new esgLine(0, z0, 0, z1);
			centre.LineDashStyle = DashStyle.DashDotDot;
			layer.Add(centre);

			// Each label sits 5 units beyond its end of the block, centred on its own half.
			layer.Add(new esgText(Color.Black, -_width / 4, z0 - 5, _upstreamLabel, TextAlignmentEnum.MiddleCenter, 0, 1));
			layer.Add(new esgText(Color.Black, _width / 4, z1 + 5, _downstreamLabel, TextAlignmentEnum.MiddleCenter, 0, 1));

			// Per-stream bar counters: each dimensioned target in a stream gets a bar 3 units
			// further out (3, 6, 9 and so on), in AllTargetsOrdered order.
			int usBar = 0, dsBar = 0;
			foreach (ZoneTarget t in AllTargetsOrdered)
			{
				// Every target's plan shape is drawn; the flags below decide only its dimension.
				layer.Add(t.TopTarget);
				bool us = t.Stream != CalBlockSides.Downstream;
				bool id = ZoneTargetBuilder.IsTargetID(t.Type, t.Angle);
				// IsTargetID, given the type and angle, and the stream together pick one of the
				// four flags.
				bool show = us ? (id ? _showUSIDPositionDims : _showUSODPositionDims) : (id ? _showDSIDPositionDims : _showDSODPositionDims);
				if (!show) continue;
				// Dimensioned from the stream's own edge, each one a bar further out.
				double edge = us ? z0 : z1;
				double x = us ? -_width / 2 : _width / 2;
				// Dimensioned along the block side of the target's own stream, from that stream's
				// end to the target's position.
				esgDimension dim = new esgDimension(new esgPoint(x, edge), new esgPoint(x, t.Position), 0, 0.8F, "");
				dim.BarHeight = us ? ++usBar * 3 : ++dsBar * 3;
				dim.TextScale = 0.25F;
				dim.LineScale = 0.25F;
				layer.Add(dim);
				if (_showNotchEdgeDims && t.SideTarget is esgTargetNotch)
				{
					// Notches are centred on Position, so the length dimension runs Length/2 on
					// either side.
					esgDimension len = new esgDimension(new esgPoint(t.X, t.Position - t.Length / 2), new esgPoint(t.X, t.Position + t.Length / 2), 3, 0.8F, "");
					len.TextScale = 0.25F;
					len.LineScale = 0.25F;
					layer.Add(len);
				}
			}

			// FlipH about the origin is applied before the optional 90 degree rotation about the
			// origin.
			if (!_zBlock) layer.FlipH(new esgPoint(0, 0));
			if (_horizontalTopView) layer.Rotate(new esgPoint(0, 0), 90);
		}

		#endregion

		#region files

		public static string GetDefaultFrameTemplatePath()
		{
			return Controller.ReportTemplatePath();
		}

		public string GetDefaultFrameTemplateFile()
		{
			// The file name is appended to the template path by plain concatenation, with no
			// separator added.
			return GetDefaultFrameTemplatePath() + "ZonalCalBlockReportFrame.btrl";
		}

		/// <summary>
		/// Builds the spacing attribute names; for example, previous Notch and next FBH give
		/// SpacingNotchFBH. Every kind in _positionOffsets needs an entry here, or the lookup in
		/// BuildXMLNode throws.
		/// </summary>
		private static readonly Dictionary<CalBlockSimpleTargetTypes, string> _spacingNames = new Dictionary<CalBlockSimpleTargetTypes, string>
		{
			{ CalBlockSimpleTargetTypes.Edge, "Edge" }, { CalBlockSimpleTargetTypes.WingEdge, "Wing" }, { CalBlockSimpleTargetTypes.WTStrip, "WT" },
			{ CalBlockSimpleTargetTypes.Transverse, "Trans" }, { CalBlockSimpleTargetTypes.Center, "Center" },
			{ CalBlockSimpleTargetTypes.FlatBottomHole, "FBH" }, { CalBlockSimpleTargetTypes.Notch, "Notch" },
		};

		/// <summary>The block element, written with the attribute and element names XMLNodeLoad reads.</summary>
		public XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node = doc.CreateElement("ZonalCalBlock");
			node.AddAttribute("AutoGenerate", _autoGenerate);
			node.AddAttribute("Width", _width);
			node.AddAttribute("OverlapWidth", _overlapWidth);
			node.AddAttribute("AutoLength", _autoLength);
			node.AddAttribute("USWingLength", _usWingLength);
			node.AddAttribute("USCenterLength", _usCenterLength);
			node.AddAttribute("DSCenterLength", _dsCenterLength);
			node.AddAttribute("DSWingLength", _dsWingLength);
			node.AddAttribute("ZBlock", _zBlock);

			// Each builder is saved as a child under its own element name.
			node.AppendChild(_centerNotchBuilder.BuildXMLNode(doc, "CenterNotchBuilder"));
			node.AppendChild(_capNotch05Builder.BuildXMLNode(doc, "CapNotch05Builder"));
			node.AppendChild(_capNotch10Builder.BuildXMLNode(doc, "CapNotch10Builder"));
			node.AppendChild(_capNotchHAZBuilder.BuildXMLNode(doc, "CapNotchHazBuilder"));
			node.AppendChild(_rootNotch05Builder.BuildXMLNode(doc, "RootNotch05Builder"));
			node.AppendChild(_rootNotch10Builder.BuildXMLNode(doc, "RootNotch10Builder"));
			node.AppendChild(_rootNotch15Builder.BuildXMLNode(doc, "RootNotch15Builder"));
			node.AppendChild(_rootNotchHAZBuilder.BuildXMLNode(doc, "RootNotchHazBuilder"));
			node.AppendChild(_fillsBuilder.BuildXMLNode(doc, "FillsBuilder"));
			node.AppendChild(_volumetricsBuilder.BuildXMLNode(doc, "VolumetricsBuilder"));
			node.AppendChild(_volumetricRootsBuilder.BuildXMLNode(doc, "VolumetricRootsBuilder"));
			node.AppendChild(_hotPassBuilder.BuildXMLNode(doc, "HotPassBuilder"));
			node.AppendChild(_rootFillsBuilder.BuildXMLNode(doc, "RootFillsBuilder"));
			node.AppendChild(_wtStripBuilder.BuildXMLNode(doc, "WTStripBuilder"));
			node.AppendChild(_TOFDODBuilder.BuildXMLNode(doc, "TOFDODBuilder"));
			node.AppendChild(_TOFDOD2Builder.BuildXMLNode(doc, "TOFDOD2Builder"));
			node.AppendChild(_TOFDIDBuilder.BuildXMLNode(doc, "TOFDIDBuilder"));
			node.AppendChild(_transODBuilder.BuildXMLNode(doc, "TransODBuilder"));
			node.AppendChild(_transIDBuilder.BuildXMLNode(doc, "TransIDBuilder"));
			node.AppendChild(_sdhODBuilder.BuildXMLNode(doc, "SDHODBuilder"));
			node.AppendChild(_sdhIDBuilder.BuildXMLNode(doc, "SDHIDBuilder"));

			node.AddAttribute("NotchesVisible", _notchesVisible);
			node.AddAttribute("NotchesDimsVisible", _notchesDimsVisible);
			node.AddAttribute("FillsVisible", _fillsVisible);
			node.AddAttribute("FillsDimsVisible", _fillsDimsVisible);
			node.AddAttribute("VolumetricsVisible", _volumetricsVisible);
			node.AddAttribute("VolumetricsDimsVisible", _volumetricsDimsVisible);
			node.AddAttribute("TOFDVisible", _TOFDVisible);
			node.AddAttribute("TOFDDimsVisible", _TOFDDimsVisible);
			node.AddAttribute("TransverseVisible", _transverseVisible);
			node.AddAttribute("TransverseDimsVisible", _transverseDimsVisible);
			node.AddAttribute("MiscVisible", _miscVisible);
			node.AddAttribute("MiscDimsVisible", _miscDimsVisible);
			node.AddAttribute("SlotVisible", _slotVisible);
			node.AddAttribute("SlotDimsVisible", _slotDimsVisible);
			node.AddAttribute("AutoPositioning", _autoPositioning);
			node.AddAttribute("Symmetrical", _symmetrical);
			node.AddAttribute("OverlapNotches", _overlapNotches);
			node.AddAttribute("OverlapFills", _overlapFills);
			node.AddAttribute("OverlapFillsThreshold", _overlapFillsThreshold);
			node.AddAttribute("OverlapVolumetrics", _overlapVolumetrics);
			node.AddAttribute("OverlapVolumetricsThreshold", _overlapVolumetricsThreshold);

			// Saved as the enum name rather than its number.
			node.AddAttribute("PositionFrom", _positionFrom.ToString());
			// Saved positions are written only when auto positioning is off; otherwise
			// PositionTargets recomputes them.
			if (!_autoPositioning)
			{
				// Each map becomes a child element holding one TargetPosition per name.
				foreach (var pair in new[] { Tuple.Create("USTargetPositions", _usTargetPositions), Tuple.Create("DSTargetPositions", _dsTargetPositions) })
				{
					XmlElement positions = node.AddElement(pair.Item1);
					foreach (KeyValuePair<string, double> kv in pair.Item2)
					{
						XmlElement p = positions.AddElement("TargetPosition");
						p.AddAttribute("Name", kv.Key);
						p.AddAttribute("Position", kv.Value);
					}
				}
			}
			node.AddAttribute("ShowWeld", _showWeld);
			node.AddAttribute("ShowHAZ", _showHAZ);
			node.AddAttribute("ShowUSODPositionDims", _showUSODPositionDims);
			node.AddAttribute("ShowUSIDPositionDims", _showUSIDPositionDims);
			node.AddAttribute("ShowDSODPositionDims", _showDSODPositionDims);
			node.AddAttribute("ShowDSIDPositionDims", _showDSIDPositionDims);
			node.AddAttribute("ShowNotchEdgeDims", _showNotchEdgeDims);
			node.AddAttribute("SeparateWings", _separateWings);
			node.AddAttribute("SeparateStreams", _separateStreams);
			node.AddAttribute("ShowOnMainSurface", _showOnMainSurface);
			node.AddAttribute("HorizontalTopView", _horizontalTopView);
			node.AddAttribute("UpstreamLabel", _upstreamLabel);
			node.AddAttribute("DownstreamLabel", _downstreamLabel);
			// One attribute per (previous, next) pair of the spacing table.
			foreach (var from in _positionOffsets)
				foreach (var to in from.Value)
					node.AddAttribute("Spacing" + _spacingNames[from.Key] + _spacingNames[to.Key], to.Value);

			node.AddAttribute("BracketEnabled", _bracketEnabled);
			node.AddAttribute("BracketLength", _bracketLength);
			node.AddAttribute("BracketOffsetTop", _bracketOffsetTop);
			node.AddAttribute("BracketOffsetBottom", _bracketOffsetBottom);
			node.AddAttribute("BracketHoleDiameter", _bracketHoleDiameter);
			node.AddAttribute("BracketWInnerInnerX", _bracketWInnerInnerX);
			node.AddAttribute("BracketWInnerInnerY", _bracketWInnerInnerY);
			node.AddAttribute("BracketWInnerOuterX", _bracketWInnerOuterX);
			node.AddAttribute("BracketWInnerOuterY", _bracketWInnerOuterY);
			node.AddAttribute("BracketWOuterInnerX", _bracketWOuterInnerX);
			node.AddAttribute("BracketWOuterInnerY", _bracketWOuterInnerY);
			node.AddAttribute("BracketWOuterOuterX", _bracketWOuterOuterX);
			node.AddAttribute("BracketWOuterOuterY", _bracketWOuterOuterY);
			// The report flags are saved as ShowZones and ShowColors rather than under their
			// property names.
			node.AddAttribute("ShowZones", _showReportZones);
			node.AddAttribute("ShowColors", _showReportColors);
			node.AddAttribute("ReportFrameTemplate", _reportFrameTemplate);
			node.AddAttribute("ReportDisclaimer", _reportDisclaimer);

			// Each detail becomes an attribute named by its key.
			XmlElement details = node.AddElement("Details");
			foreach (KeyValuePair<string, string> kv in _details)
				details.AddAttribute(kv.Key, kv.Value);
			XmlElement histories = node.AddElement("RevisionHistories");
			// Each revision is written as its own RevisionHistory element with its description,
			// author and date.
			foreach (RevisionHistory h in _revisionHistories)
			{
				XmlElement n = histories.AddElement("RevisionHistory");
				n.AddAttribute("Description", h.Description);
				n.AddAttribute("Author", h.Author);
				n.AddAttribute("Date", h.Date);
			}

			// Manual targets are written before auto targets.
			XmlElement manual = node.AddElement("ManualZoneTargets");
			foreach (ZoneTarget t in _manualZoneTargets) manual.AppendChild(t.BuildXMLNode(doc));
			XmlElement auto = node.AddElement("AutoZoneTargets");
			foreach (ZoneTarget t in _autoZoneTargets) auto.AppendChild(t.BuildXMLNode(doc));
			return node;
		}

		#endregion
	}
}
