/*
 * Holds the layers, the visible world region and the tool, snap and display settings. It converts
 * between world and view coordinates, zooms, formats units and raises the control's events. The
 * transform uses one scale, ViewSize.Width / Extents.Width pixels per world unit: view X is
 * measured from Extents.Left and view Y downward from Extents.Top. Extents is replaced through
 * SetExtents, which also invalidates, or moved in place with Offset. While an off-screen render
 * runs, ViewSize switches to _RenderSize, so the transforms and zooms follow the target. Edits
 * finish in RaiseGeometriesChanged, which converts a pending viewport rectangle, refreshes
 * extents, notifies listeners and repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;

namespace MiraRa
{
	/// <summary>
	/// Draws a set of layers in a world-to-view transform (world Y grows upward) and feeds mouse,
	/// key and command-line input to the active tool.
	/// </summary>
	public partial class RenderSurface : UserControl, IFormatReadout
	{
		// Units used for typed and formatted distances of every surface.
		public static UnitsScales LinearUnits = UnitsScales.Default;

		#region Fields
		// The visible world region; a field so that tools can Offset it in place.
		public esgRegion Extents = new esgRegion(100, 100);
		private esgLayers _Layers = new esgLayers();
		private esgGraphic _DefaultGraphicProperties = new esgGraphic();
		private CADSurface _CADSurface;

		internal esgTool _ActiveTool;
		internal esgTools _DefaultTool = esgTools.Arrow;
		internal esgTools _CurrentTool = esgTools.Arrow;
		internal bool _blnRetainTool;
		/// <summary>
		/// The initial value has empty points, so readers never see null before the first mouse
		/// event.
		/// </summary>
		internal ToolEventArgs _LastToolEventArgs = new ToolEventArgs(MouseButtons.None, 0, 0, 0, 0, esgPoint.EmptyPoint, esgPoint.EmptyPoint);
		internal ContextMenuStrip _menuGeometries;
		internal ContextMenuStrip _menuCommands;

		internal bool _blnSnapPoint;
		internal bool _blnSnapMidPoint;
		internal bool _blnSnapNearest;
		internal bool _blnSnapOrtho;
		internal bool _blnSnapAlignment;
		internal bool _blnSnapGrid;
		internal bool _blnConstrainAngle;
		internal bool _blnConstrainDistance;
		/// <summary>
		/// In degrees, as CalcSnap converts it with π/180.
		/// </summary>
		internal float _fltConstrainAngleTo;
		internal double _dblConstrainDistanceTo;

		internal ScaleUnits _ScaleMode = ScaleUnits.Metric;
		internal bool _blnSelectionBox;
		internal bool _blnShowRulers = true;
		internal bool _blnShowDynamicDimensions;

		public esgPoint ptLastClicked = esgPoint.EmptyPoint;
		public esgPoint ptMarkerAlignment = esgPoint.EmptyPoint;
		public esgLine rectSelection;
		public bool AllowSnapSelected;

		/// <summary>
		/// These hold the last unsnapped and snapped world mouse points. They stay empty until the
		/// first mouse event, which hides the ruler and snap markers.
		/// </summary>
		private esgPoint _ptMouseWorld = esgPoint.EmptyPoint;
		private esgPoint _ptSnap = esgPoint.EmptyPoint;
		private Point _ptMouseView;
		/// <summary>
		/// This is the view position where the current middle-button pan step started.
		/// </summary>
		private Point _ptPanDown;
		private esgRegion _SavedView = esgRegion.Empty;
		private readonly ToolTip _ToolTip = new ToolTip();
		/// <summary>
		/// This is the width in pixels of both ruler bands.
		/// </summary>
		private const int RULER_SIZE = 18;
		#endregion

		#region Events
		public event EventHandler ToolChanged;
		public event SimpleEventHandler SelectionChanged;
		public event StatusMessageArgs Prompt;
		public event StatusMessageArgs PositionChanged;
		public event GeometriesChangedArgs GeometriesChanged;
		public event GeometryDoubleClickDelegate GeometryDoubleClick;
		public event AngleConstraintChangedDelegate AngleConstraintChanged;
		public event DistanceConstraintChangedDelegate DistanceConstraintChanged;
		public event UUIDLinkedGraphicClickedDelegate UUIDLinkedGraphicClicked;
		public event EventHandler Undo;
		public event EventHandler Redo;
		#endregion

		public RenderSurface()
		{
			// Double-buffered user painting keeps repaints smooth, ResizeRedraw repaints on every
			// size change, and Selectable lets the control take focus in OnMouseDown.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			// A default tool is started here, so _ActiveTool is set from construction on.
			StartDefaultTool();
		}

		#region Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public esgLayers Layers
		{
			get { return _Layers; }
			// Null is replaced by an empty collection, so the layers are never null.
			set { _Layers = value ?? new esgLayers(); Invalidate(); }
		}

		[Browsable(false)]
		public esgLayer CurrentLayer
		{
			get { return _Layers.CurrentLayer; }
		}

		[Browsable(false)]
		public esgRegion LayerExtents
		{
			// The layer extents are recomputed on every read.
			get { return _Layers.RefreshExtents(); }
		}

		[Browsable(false)]
		public int CountSelected
		{
			get { return _Layers.CountSelected; }
		}

		public esgGraphic DefaultGraphicProperties
		{
			get { return _DefaultGraphicProperties; }
			set { _DefaultGraphicProperties = value ?? new esgGraphic(); }
		}

		/// <summary>
		/// The CAD control this surface sits in, or null for a plain surface.
		/// </summary>
		[Browsable(false)]
		public CADSurface CADSurface
		{
			// An explicitly set host wins; otherwise the parent is used when it is a CADSurface.
			get { return _CADSurface ?? (Parent as CADSurface); }
			set { _CADSurface = value; }
		}

		[Browsable(false)]
		public esgTool ActiveTool
		{
			get { return _ActiveTool; }
		}

		public esgTools CurrentTool
		{
			get { return _CurrentTool; }
			set
			{
				// The value is stored even when CreateTool returns null, in which case the active
				// tool is left unchanged.
				_CurrentTool = value;
				esgTool tool = esgTool.CreateTool(value);
				if (tool != null) StartTool(tool);
			}
		}

		public esgTools DefaultTool
		{
			get { return _DefaultTool; }
			set { _DefaultTool = value; }
		}

		public bool RetainTool { get { return _blnRetainTool; } set { _blnRetainTool = value; } }
		public bool SelectionBox { get { return _blnSelectionBox; } set { _blnSelectionBox = value; } }
		public ContextMenuStrip MenuCommands { get { return _menuCommands; } set { _menuCommands = value; } }
		public ContextMenuStrip MenuGeometries { get { return _menuGeometries; } set { _menuGeometries = value; } }
		public ScaleUnits ScaleMode { get { return _ScaleMode; } set { _ScaleMode = value; Invalidate(); } }
		public MouseZoomModes MouseWheelMode { get; set; }
		public CrosshairStyles CrosshairStyle { get; set; }
		public bool DoRenderOverride { get; set; }
		public bool DrawBorder { get; set; }
		public float OrthoTolerance { get; set; } = 45;
		public float SnapTolerance { get; set; } = 2;
		public float GridX { get; set; } = 10;
		public float GridY { get; set; } = 10;
		public Color GridColor { get; set; } = Color.LightGray;
		public float TextScale { get; set; } = 1;
		public int Pad { get; set; } = 20;

		public bool ShowRulers { get { return _blnShowRulers; } set { _blnShowRulers = value; Invalidate(); } }
		public bool ShowDynamicDimensions { get { return _blnShowDynamicDimensions; } set { _blnShowDynamicDimensions = value; Invalidate(); } }
		public bool ShowAlignmentMarker { get; set; }
		public bool ShowAnnotations { get; set; } = true;
		public bool ShowAxisLabels { get; set; } = true;
		public bool ShowCrossHair { get; set; }
		public bool ShowGrid { get; set; }
		public bool ShowGridAxis { get; set; }
		public bool ShowImages { get; set; } = true;
		public bool ShowRulerMarkers { get; set; } = true;
		public bool ShowViewports { get; set; } = true;

		public bool SnapPoint { get { return _blnSnapPoint; } set { _blnSnapPoint = value; } }
		public bool SnapMidPoint { get { return _blnSnapMidPoint; } set { _blnSnapMidPoint = value; } }
		public bool SnapNearest { get { return _blnSnapNearest; } set { _blnSnapNearest = value; } }
		public bool SnapOrtho { get { return _blnSnapOrtho; } set { _blnSnapOrtho = value; } }
		public bool SnapGrid { get { return _blnSnapGrid; } set { _blnSnapGrid = value; } }
		public bool SnapAlign { get { return _blnSnapAlignment; } set { _blnSnapAlignment = value; } }

		public bool ConstrainAngle { get { return _blnConstrainAngle; } set { _blnConstrainAngle = value; } }
		public float ConstrainAngleTo { get { return _fltConstrainAngleTo; } set { _fltConstrainAngleTo = value; } }
		public bool ConstrainDistance { get { return _blnConstrainDistance; } set { _blnConstrainDistance = value; } }
		public double ConstrainDistanceTo { get { return _dblConstrainDistanceTo; } set { _dblConstrainDistanceTo = value; } }

		/// <summary>
		/// View pixels per world unit.
		/// </summary>
		[Browsable(false)]
		public double TransformScale
		{
			get
			{
				// Example: 800 pixels across 200 world units gives 4 px/unit. The scale is 1 for
				// empty or zero-width extents, and the view width is taken as at least 1. Only the
				// width counts, so FixAspectRatio keeps the height consistent.
				if (Extents.IsEmpty || Extents.Width <= 0) return 1;
				return Math.Max(1, ViewSize.Width) / Extents.Width;
			}
		}

		[Browsable(false)]
		public double ScaleFactor
		{
			get { return TransformScale; }
		}

		public esgPoint Center
		{
			get { return Extents.Center; }
			set { Extents.CenterAt(value); Invalidate(); }
		}
		#endregion

		// The size the transform works in: the control's, or a bitmap's while one is rendered.
		private Size? _RenderSize;
		private Size ViewSize
		{
			get { return _RenderSize ?? ClientSize; }
		}

		#region Transforms
		public PointF TransWorldToView(esgPoint World)
		{
			double s = TransformScale;
			// Example: Left 0, Top 100 and a scale of 4 map world (10,90) to view (40,40).
			return new PointF((float)((World.X - Extents.Left) * s), (float)((Extents.Top - World.Y) * s));
		}

		public esgLine TransWorldToView(esgLine World)
		{
			// The clone keeps the line's other properties; only its two ends are replaced by view
			// coordinates.
			esgLine line = (esgLine)World.Clone();
			line.Start = TransWorldToView(World.Start);
			line.End = TransWorldToView(World.End);
			return line;
		}

		public RectangleF TransWorldToView(RectangleF World)
		{
			PointF tl = TransWorldToView(new esgPoint(World.Left, World.Top));
			double s = TransformScale;
			// Width and Height are scaled without flipping; only the corner goes through the
			// Y-flipping point transform.
			return new RectangleF(tl.X, tl.Y, (float)(World.Width * s), (float)(World.Height * s));
		}

		public PointF[] TransWorldToView(IEnumerable<esgPoint> World)
		{
			List<PointF> pts = new List<PointF>();
			foreach (esgPoint p in World)
				pts.Add(TransWorldToView(p));
			return pts.ToArray();
		}

		public double TransWorldToView(double Distance)
		{
			return Distance * TransformScale;
		}

		public float TransWorldToView(float Distance)
		{
			return (float)(Distance * TransformScale);
		}

		public esgPoint TransViewToWorld(esgPoint View)
		{
			double s = TransformScale;
			// This is the inverse of the point transform; with the numbers above, view (40,40)
			// maps back to (10,90). The point type is kept.
			return new esgPoint(Extents.Left + View.X / s, Extents.Top - View.Y / s, View.PointType);
		}

		public esgPoint TransViewToWorld(int X, int Y)
		{
			return TransViewToWorld(new esgPoint(X, Y));
		}
		#endregion

		#region Zoom
		/// <summary>
		/// Widens or narrows the extents to the shape of the control, keeping their centre.
		/// </summary>
		public void FixAspectRatio()
		{
			// Example: 200×200 extents in an 800×400 view give an aspect of 0.5. h 200 exceeds
			// 100, so w becomes 400. One side is only ever enlarged, so the old region stays
			// visible. Zero-sized extents are first set to 1×1.
			if (Extents.IsEmpty || ViewSize.Width <= 0 || ViewSize.Height <= 0) return;
			double aspect = (double)ViewSize.Height / ViewSize.Width;
			esgPoint c = Extents.Center;
			double w = Extents.Width, h = Extents.Height;
			if (w <= 0 && h <= 0) w = h = 1;
			if (h > w * aspect) w = h / aspect; else h = w * aspect;
			SetExtents(c.X - w / 2, c.Y + h / 2, w, h);
		}

		private void SetExtents(double Left, double Top, double Width, double Height)
		{
			// The region is built from the top-left corner and grown to the bottom-right one.
			Extents = new esgRegion(new esgPoint(Left, Top));
			Extents.UpdateExtents(new esgPoint(Left + Width, Top - Height));
			Invalidate();
		}

		/// <summary>
		/// Fits the layer extents into the control. Margin grows the extents in world units and
		/// padding keeps Pad pixels free round the drawing. The extents are always rebuilt, as callers
		/// fit right after adding graphics; RefreshExtents is kept for them.
		/// </summary>
		public void ZoomFit(FitAlignment Alignment = FitAlignment.Center, double Margin = 0, bool padding = true, bool RefreshExtents = false)
		{
			// The system layer counts in the fit. Empty extents fall back to a 100×100 region, and
			// a degenerate point is padded by 1.
			esgRegion r = _Layers.RefreshExtents();
			r.UpdateExtents(_Layers.SystemLayer.Extents);
			if (r.IsEmpty) r = new esgRegion(100, 100);
			r.Pad(Margin);
			if (r.Width <= 0 && r.Height <= 0) r.Pad(1);

			double px = padding ? Pad : 0;
			// This is the free space in pixels after Pad on each side, at least 1.
			double w = Math.Max(1, ViewSize.Width - 2 * px), h = Math.Max(1, ViewSize.Height - 2 * px);
			double fx = 0.5, fy = 0.5;   // where the drawing sits in the free space: 0 left/top, 1 right/bottom
			double s;
			switch (Alignment)
			{
				case FitAlignment.SurfaceCenter:
				case FitAlignment.SurfaceMiddleRight:
					// The world origin is pinned to the centre or the middle of the right edge.
					double ax = Math.Max(Math.Abs(r.Left), Math.Abs(r.Right)), ay = Math.Max(Math.Abs(r.Top), Math.Abs(r.Bottom));
					bool right = Alignment == FitAlignment.SurfaceMiddleRight;
					// The world origin is pinned to the view centre, or Pad pixels in from the
					// middle of the right edge. Example: x from -50 to 30 and y from -20 to 40 in
					// 800×600 with Pad 20 give w 760 and h 560, so the centre scale is
					// min(760/100, 560/80) = 7.
					s = Math.Min(ax > 0 ? w / (right ? ax : 2 * ax) : double.MaxValue, ay > 0 ? h / (2 * ay) : double.MaxValue);
					if (s == double.MaxValue) s = 1;
					double vw = ViewSize.Width / s, vh = ViewSize.Height / s;
					SetExtents(right ? -(vw - px / s) : -vw / 2, vh / 2, vw, vh);
					return;
				case FitAlignment.Top: fy = 0; break;
				case FitAlignment.Bottom: fy = 1; break;
				case FitAlignment.Left: fx = 0; break;
				case FitAlignment.Right: fx = 1; break;
				case FitAlignment.TopLeft: fx = 0; fy = 0; break;
				case FitAlignment.LowerLeft: fx = 0; fy = 1; break;
				case FitAlignment.HorzCenter: fy = 0; break;
			}
			// The tighter axis sets the scale, and fx and fy share the leftover world space.
			// Example: a 100×50 region at Left 0, Top 50 in 820×420 gives s = min(7.8, 7.6) = 7.6.
			// Left is then -20/7.6 - 0.5 × 2.63 ≈ -3.95.
			s = Math.Min(r.Width > 0 ? w / r.Width : double.MaxValue, r.Height > 0 ? h / r.Height : double.MaxValue);
			double viewW = ViewSize.Width / s, viewH = ViewSize.Height / s;
			double left = r.Left - px / s - fx * (w / s - r.Width);
			double top = r.Top + px / s + fy * (h / s - r.Height);
			// The tiny minimum keeps the extents non-zero.
			SetExtents(left, top, Math.Max(viewW, 1e-9), Math.Max(viewH, 1e-9));
		}

		/// <summary>
		/// Scales the extents about their centre: a factor above 1 zooms out.
		/// </summary>
		public void Zoom(float Factor)
		{
			Zoom(Factor, Extents.Center);
		}

		public void Zoom(float Factor, esgPoint Center)
		{
			// The point Center keeps its view position. Example: Left 0, width 100, Center 50 and
			// Factor 0.5 give Left 25, width 50.
			if (Factor <= 0) return;
			double left = Center.X - (Center.X - Extents.Left) * Factor;
			double top = Center.Y + (Extents.Top - Center.Y) * Factor;
			SetExtents(left, top, Extents.Width * Factor, Extents.Height * Factor);
		}

		public void Zoom(esgRegion Region, bool FixAspect = true, float Factor = 1)
		{
			if (Region.IsEmpty) return;
			// The region is fitted to the control shape first, then any Factor is applied about
			// its centre.
			Extents = Region;
			if (FixAspect) FixAspectRatio();
			if (Factor != 1) Zoom(Factor);
			Invalidate();
		}

		public void Zoom(esgViewPort View)
		{
			Zoom(View.MBR(), true, 1);
		}

		public void Zoom(esgLine Window)
		{
			Zoom(Window.MBR(), true, 1);
		}

		public void ZoomIn(float Factor = 2)
		{
			// A Factor of 2 halves the extents, doubling the magnification.
			Zoom(1 / Factor);
		}

		public void ZoomOut(float Factor = 2)
		{
			Zoom(Factor);
		}

		public void ZoomSelection()
		{
			if (_Layers.CountSelected == 0) return;
			esgRegion r = _Layers.SelectionRegion;
			// The selection bounds are padded by 5% of their larger side.
			r.Pad(Math.Max(r.Width, r.Height) * 0.05);
			Zoom(r, true, 1);
		}

		public void SaveView()
		{
			_SavedView = Extents;
		}
		#endregion

		#region Units and readouts
		public string FormatDistance(double Value)
		{
			// World values are millimetres; imperial divides by 25.4, so 50.8 shows as "2.000 in".
			// This uses the surface's ScaleMode, while FormatDimension uses the static LinearUnits
			// shared by all surfaces.
			if (_ScaleMode == ScaleUnits.Imperial) return (Value / 25.4).ToString("0.000") + " in";
			return Value.ToString("0.00") + " mm";
		}

		public string FormatAngle(double Value)
		{
			return Value.ToString("0.0") + "°";
		}

		/// <summary>
		/// User (display) units to world millimetres.
		/// </summary>
		public double ScaleDistanceValue(double Value)
		{
			// Example: 1 inch becomes 25.4 world units.
			return _ScaleMode == ScaleUnits.Imperial ? Value * 25.4 : Value;
		}

		public double ScaleDistanceWorldToUser(double Value)
		{
			return _ScaleMode == ScaleUnits.Imperial ? Value / 25.4 : Value;
		}

		public static string FormatDimension(double Value)
		{
			if (LinearUnits == UnitsScales.Imperial) return (Value / 25.4).ToString("0.000") + " in";
			return Value.ToString("0.00") + " mm";
		}

		public static string FormatPolyDimension(double Length)
		{
			return FormatDimension(Length);
		}

		internal string GetPolyDimensionFormat(double Length)
		{
			// A host CAD control decides the format when there is one.
			if (CADSurface != null) return CADSurface.GetPolyDimensionFormat(Length);
			return FormatPolyDimension(Length);
		}
		#endregion

		#region Notifications
		public void RaisePrompt(string Message = "")
		{
			Prompt?.Invoke(Message);
		}

		public void CLIPrompt(string Prompt, string Parameter = "")
		{
			CADSurface?.CLIPrompt(Prompt, Parameter);
		}

		public void ToolTipText(string Text)
		{
			// The tip is hidden for empty text or before the handle exists; otherwise it appears
			// 16 pixels below and right of the last mouse position.
			if (string.IsNullOrEmpty(Text) || !IsHandleCreated)
				_ToolTip.Hide(this);
			else
				_ToolTip.Show(Text, this, _ptMouseView.X + 16, _ptMouseView.Y + 16);
		}

		public void RaiseGeometriesChanged(string Caption, bool GeometryChanged = true, esgGraphic Graphic = null)
		{
			// The pending viewport is converted first, so the refreshed extents and the listeners
			// see the rectangle already on the viewport layer.
			TakeViewPort();
			_Layers.RefreshExtents();
			GeometriesChanged?.Invoke(this, Caption, GeometryChanged);
			RefreshDrawing();
		}

		public void RaiseSelectionChanged()
		{
			SelectionChanged?.Invoke(this);
		}

		public void RaiseUUIDLinkedGraphicClicked(esgGraphic Graphic)
		{
			UUIDLinkedGraphicClicked?.Invoke(this, Graphic);
		}

		public void RaiseUndo()
		{
			Undo?.Invoke(this, EventArgs.Empty);
		}

		public void RaiseRedo()
		{
			Redo?.Invoke(this, EventArgs.Empty);
		}

		public void RefreshDrawing()
		{
			Invalidate();
		}
		#endregion

		#region Constraints
		public void SetAngleConstraint(float Angle)
		{
			_blnConstrainAngle = true;
			_fltConstrainAngleTo = Angle;
			AngleConstraintChanged?.Invoke(this, true, Angle);
		}

		public void SetDistanceConstraint(double Distance)
		{
			_blnConstrainDistance = true;
			_dblConstrainDistanceTo = Distance;
			DistanceConstraintChanged?.Invoke(this, true, Distance);
		}

		public void RemoveConstraints()
		{
			// This also turns off AllowSnapSelected. Each constraint event fires only for a
			// constraint that was on.
			AllowSnapSelected = false;
			if (_blnConstrainAngle)
			{
				_blnConstrainAngle = false;
				AngleConstraintChanged?.Invoke(this, false, _fltConstrainAngleTo);
			}
			if (_blnConstrainDistance)
			{
				_blnConstrainDistance = false;
				DistanceConstraintChanged?.Invoke(this, false, _dblConstrainDistanceTo);
			}
		}
		#endregion

		#region Selection and editing
		public void ClearSelection()
		{
			_Layers.UnselectAll();
			RaiseSelectionChanged();
			Invalidate();
		}

		public void SelectAll()
		{
			_Layers.SelectAll();
			RaiseSelectionChanged();
			Invalidate();
		}

		public void Clear()
		{
			_Layers.Clear();
			StartDefaultTool();
			Invalidate();
		}

		/// <summary>
		/// Copies every selected graphic, moved by X and Y, into the current layer and selects the
		/// copies instead.
		/// </summary>
		public void CloneSelectedGraphics(double X, double Y)
		{
			// The clones are collected before any is added, so the selection being enumerated does
			// not change mid-loop.
			List<esgGraphic> clones = new List<esgGraphic>();
			foreach (esgGraphic g in _Layers.Selection)
			{
				esgGraphic c = g.Clone();
				c.Move(X, Y, this);
				clones.Add(c);
			}
			ClearSelection();
			foreach (esgGraphic c in clones)
			{
				c.Selected = true;
				CurrentLayer.Add(c);
			}
			RaiseGeometriesChanged("Clone");
		}

		public void SimplifySelectedPolylines()
		{
			foreach (esgGraphic g in _Layers.Selection)
			{
				if (g is esgPolyline) ((esgPolyline)g).Simplify();
			}
			RaiseGeometriesChanged("Simplify");
		}

		/// <summary>
		/// Lines up each selected graphic with the selection bounds on the given side or centre.
		/// </summary>
		public void AlignSelectedGeometries(AlignmentModes Mode)
		{
			// The target comes from the whole selection before anything moves, and the selection
			// is copied to a list for the moves. Vertical modes zero dx and horizontal modes zero
			// dy.
			esgPoint target = _Layers.SelectionRegion.GetAllignmentPoint(Mode);
			foreach (esgGraphic g in new List<esgGraphic>(_Layers.Selection))
			{
				esgPoint p = new esgRegion(g).GetAllignmentPoint(Mode);
				double dx = target.X - p.X, dy = target.Y - p.Y;
				if (Mode == AlignmentModes.Top || Mode == AlignmentModes.Bottom || Mode == AlignmentModes.Middle) dx = 0;
				if (Mode == AlignmentModes.Left || Mode == AlignmentModes.Right || Mode == AlignmentModes.Center) dy = 0;
				g.Move(dx, dy, this);
			}
		}

		public void UpdateDynamicGeometries()
		{
			foreach (esgGraphic g in _Layers.Graphics)
			{
				// Only graphics implementing IDynamicGeometry are updated; the rest are left as
				// they are.
				if (g is IDynamicGeometry) ((IDynamicGeometry)g).UpdateDynamics(this);
			}
			Invalidate();
		}

		/// <summary>
		/// Asks for a new text for a graphic that carries one.
		/// </summary>
		public void EditGeometryText(esgGraphic Geometry)
		{
			IEditableText t = Geometry as IEditableText;
			if (t == null) return;
			using (Form frm = new Form())
			{
				// The fill box is added before the bottom-docked button, so the button claims its
				// edge and the box fills the rest. Closing without OK leaves the text and the
				// events untouched.
				TextBox txt = new TextBox { Multiline = true, Dock = DockStyle.Fill, Text = t.Text, AcceptsReturn = true };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				frm.Text = "Edit Text";
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.Size = new Size(320, 180);
				frm.Controls.Add(txt);
				frm.Controls.Add(ok);
				if (frm.ShowDialog(this) != DialogResult.OK) return;
				t.Text = txt.Text;
			}
			RaiseGeometriesChanged("Edit Text");
		}

		public void DoClipboardCopy()
		{
			if (_Layers.CountSelected == 0) return;
			// The selection travels as XML under the surface's own clipboard format name.
			Clipboard.SetData(CLIPBOARD_FORMAT, _Layers.SelectionXML);
		}

		public void DoClipboardCut()
		{
			if (_Layers.CountSelected == 0) return;
			DoClipboardCopy();
			_Layers.DeleteSelected();
			RaiseGeometriesChanged("Cut");
		}

		/// <summary>
		/// Adds the copied graphics to the current layer, selected.
		/// </summary>
		public void DoClipboardPaste()
		{
			if (!Clipboard.ContainsData(CLIPBOARD_FORMAT)) return;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// With no resolver, loading does not fetch external resources referenced by the XML.
			doc.XmlResolver = null;
			doc.LoadXml(Clipboard.GetData(CLIPBOARD_FORMAT).ToString());
			// The graphics load into a temporary layer, are marked selected, then move into the
			// current layer at their stored coordinates.
			esgLayer tmp = new esgLayer("");
			tmp.XMLLoad(doc.DocumentElement);
			ClearSelection();
			foreach (esgGraphic g in tmp) g.Selected = true;
			CurrentLayer.MoveGeometries(tmp);
			RaiseGeometriesChanged("Paste");
		}

		private const string CLIPBOARD_FORMAT = "ZennoRia.Selection.XML";
		#endregion
	}
}
