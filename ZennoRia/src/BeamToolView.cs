/*
 * Hosts the main CAD drawing surface together with its menu bar, toolbar and status bar. On load
 * it calls Controller.InitController and builds the piece-type gallery, probe-type gallery,
 * animation drop-down and recent-workspace list. It keeps the piece display flags in step with
 * Document.SubjectPiece and switches readouts between metric and US customary units. Update
 * broadcasts go straight to the probe list. Geometry edits are wrapped in a
 * Controller.StartRequestRender/DoneRequestRender pair, mark the document changed and record an
 * undo snapshot. Most shared state lives on the static Controller and Document rather than on this
 * control.
 */
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Plastic;
using Gallery = SYTAREX.UI.Plastic.Gallery;
using SYTAREX.UI.Services;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using SYTAREX.UI.Popups;
using MiraRa;
using ZennoRia.Modules.Visualizations;
using ES3DViewport;
using ZennoRia.Misc_Forms;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;
using ZennoRia.Modules.Reports;
using MiraRa.Utilities;
using static ZennoRia.Controller;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Drawing;
using sytarexSoftLicense;

namespace ZennoRia
{
	public partial class BeamToolView : UserControl, IMessageFilter
	{
		UserControl panelSoftLocked = null;
		/// <summary>
		/// Created in OnLoad against the recent-workspaces menu item; its OpenRecentFile event is
		/// routed to OpenRecentFile, which asks to save changes first.
		/// </summary>
		sytarexRecentFileList srvRecentFileList;
		/// <summary>
		/// Used as the default file name offered by the Save As dialog; empty until something
		/// assigns it.
		/// </summary>
		public string mstrFileName = "";

		public bool SuspendRender = false;

		public bool _IsHASPLocked = true;

		[DllImport("user32.dll",
				   EntryPoint = "ShowScrollBar")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

		/// <summary>
		/// Backing fields whose public setters re-render at once; LoadPieceParameters reads them
		/// from the piece and UpdatePieceParameters writes them back.
		/// </summary>
		private bool _showPieceDimensions = true;
		private bool _showPieceIndexOffset = true;

		public event WorkspaceChangedDelegate WorkspaceChanged;

		/// <summary>
		/// layerPiece and layerProbe are the layers handed to DXF export when the piece or probes
		/// option is ticked.
		/// </summary>
		esgLayer layerBeams; // All geometry
		esgLayer layerPiece; // SimplePiece, Blocks, Side View & Top View (Reflection Geometry)
		esgLayer layerProbe; // All probes
		esgLayer layerDefects; // All defects (for use with TOFD probes)
		esgLayer layerTargets; // All targets (for use with TOFD probes)

		DrawingGallery _drawingGallery;
		ES3DViewport.ESViewport viewport3D;

		/// <summary>
		/// Created empty in OnLoad, keyed by probe.
		/// </summary>
		Dictionary<ProbeBase, esgGraphic> _overlays;

		/// <summary>
		/// Win32 message numbers for the vertical and horizontal mouse wheel.
		/// </summary>
		const int WM_MOUSEWHEEL = 0x020A;
		const int WM_MOUSEHWHEEL = 0x020E;

		private bool _ShowGrid = false;
		private bool _ShowGridAxis = false;
		private bool _ShowRuler = true;
		internal string _ActiveDrawing;

		[DllImport("user32.dll")]
		private static extern IntPtr WindowFromPoint(Point pt);

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		/// <summary>
		/// Initializes a new instance of the BeamToolView class.
		/// </summary>
		public BeamToolView()
		{
			InitializeComponent();
			// Subscribes in the constructor, so Controller._VisualizationManager must already
			// exist when this control is created.
			Controller._VisualizationManager.ProgressChanged += _VisualizationManager_ProgressChanged;
		}
		void _VisualizationManager_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The bar is shown on every progress report and hidden only when exactly 100 percent
			// arrives; a run that stops short leaves it visible.
			Progress.Visible = true;
			this.renderBox_ProgressChanged(e.ProgressPercentage);
			if (e.ProgressPercentage == 100)
			{
				Progress.Visible = false;
			}
		}
		/// <summary>
		/// Called when the form loads and initializes this object.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// In the designer none of the controller set-up below runs.
			if (!DesignMode)
			{
				CadSurface.Dock = DockStyle.Fill;

				// ***** V8.3.8 *****
				// Apply best available unicode font
				menuMain.SetBestUnicodeFont();
				theSatusBar.SetBestUnicodeFont();
				toolBar.SetBestUnicodeFont();
				// ***** End V8.3.8 *****

				Controller.InitController(this);

				_drawingGallery = new DrawingGallery(); // Dont move this line anywhere other than this
														// location, It blows the app up with strange exceptions.
				cmdDrawingCurrent.DropDown = _drawingGallery;

				CadSurface.BringToFront();

				// The second argument is passed as null here.
				srvRecentFileList = new sytarexRecentFileList(cmdFilesRecentWorkspaces, null);
				srvRecentFileList.OpenRecentFile += OpenRecentFile;

				// Sets the shared renderer for all tool strips; the status bar is given the same
				// renderer instance explicitly.
				System.Windows.Forms.ToolStripManager.Renderer = new PlasticToolStripRenderer();
				theSatusBar.Renderer = System.Windows.Forms.ToolStripManager.Renderer;

				// The top view labels its vertical axis Z instead of Y.
				Document.SubjectPiece.TopViewGeometryLayers.AxisYLabel = "Z";

				StaticLocalization.LocalizeControls(this, toolTips);
				StaticLocalization.LocalizeComponents(this.components);

                // Gallery keys come back as strings that OnPieceTypeClicked parses as
                // PieceTypeEnum names.
                cmdPieceType.DropDown = GalleryConstructor.PieceModeGallery(OnPieceTypeClicked);

                // Starts with the arrow tool and shows the side-view geometry layers by default.
                this.CadSurface.StartToolArrow();
				this.CadSurface.BringToFront();
				this.CadSurface.Dock = DockStyle.Fill;
				this.CadSurface.GeometryLayers = Document.SubjectPiece.SideViewGeometryLayers;
				this._overlays = new Dictionary<UTObjects.ProbeBase, esgGraphic>();

				// The keys "PA", "TOFD" and "UT" must match ProbeTypes member names, because
				// OnAddProbe parses them with Enum.TryParse and silently ignores a key that does
				// not parse.
				var probeMenu = new Gallery.GalleryDropDown();
				probeMenu.AddItem("PA", StaticLocalization.GetLocalizedString("$1251 Phased Array"), StaticLocalization.GetLocalizedString("$1252 PA probe consists of many small elements, each of which can be pulsed separately."), Properties.Resources.ProbePA);
				probeMenu.AddItem("TOFD", StaticLocalization.GetLocalizedString("$1253 Time-of-Flight Diffraction"), StaticLocalization.GetLocalizedString("$1254 This method relies on the diffraction of ultrasonic energies of internal structures  in the part using a pair of probes."), Properties.Resources.ProbeTOFD);
				probeMenu.AddItem("UT", StaticLocalization.GetLocalizedString("$1255 Conventional UT"), StaticLocalization.GetLocalizedString("$1256 A conventional probe uses a single transducer in a pulse echo configuration."), Properties.Resources.ProbeUT);
				probeMenu.ItemClicked += OnAddProbe;
				this.cmdAddProbe.DropDown = probeMenu;

				// The shared animation control is hosted inside a tool strip drop-down with zero
				// margins and padding, fixed at a minimum of 200 by 130. cmdAnimation serves as
				// its external play/pause button.
				var animationForm = Controller._AnimationControl;
				StaticLocalization.LocalizeControls(animationForm, animationForm.superTooltip1);
				animationForm.Width = 200;
				animationForm.Height = 130;
				animationForm.MinimumSize = new System.Drawing.Size(200, 130);
				animationForm.Visible = true;
				animationForm.SetExternalPlayPauseButton(cmdAnimation);
				var animationHost = new ToolStripControlHost(animationForm);
				animationHost.Margin = System.Windows.Forms.Padding.Empty;
				animationHost.Padding = System.Windows.Forms.Padding.Empty;
				var animationDropDown = new ToolStripDropDown();
				animationDropDown.Margin = System.Windows.Forms.Padding.Empty;
				animationDropDown.Padding = System.Windows.Forms.Padding.Empty;
				animationDropDown.Items.Add(animationHost);
				cmdAnimation.DropDown = animationDropDown;




				// The undo history is started only after set-up. Document.Changed is then cleared
				// so the initial state does not count as an unsaved edit.
				this.UpdateProbeListState();
				Controller.UndoInit();

				Document.Changed = false;
				this.CadSurface.ShowNextGenFeatures = Controller.ShowNextGenTools;
                // Menu, toolbar and status bar all leave OnLoad disabled.
                toolBar.Enabled = false;
                menuMain.Enabled = false;
                theSatusBar.Enabled = false;

                // The last folder stored in the registry is used, falling back to
                // Controller.DataPath.
                dlgFileSave.InitialDirectory = sytarexRegistry.AppSetting.Load("LastOpenFolder", Controller.DataPath);

				InitFormOptions();

				this.UpdateReadoutUnits();
			}
		}

		void OnPieceTypeClicked(object sender, string key)
		{
			PieceTypeEnum pieceType;

			// For example, key "Axial" gives PieceTypeEnum.Axial, sets the mode, flags the
			// document and records a "Change Piece Type" undo step. A key that does not parse
			// changes nothing and records no undo step.
			if (Enum.TryParse<PieceTypeEnum>(key, out pieceType))
			{
				this.SetPieceMode(pieceType);
				Document.Changed = true;
				Controller.UndoSnapshot("Change Piece Type");
			}
		}

		void OnAddProbe(object sender, string key)
		{
			ProbeTypes type;

			if (Enum.TryParse<ProbeTypes>(key, out type))
			{
				this.AddProbe(type, false);
			}
		}

		#region UI State

		public bool ShowMenubar {
			get { return this.menuMain.Visible; }
			set { this.menuMain.Visible = value; }
		}

		public bool ShowToolbar {
			get { return this.toolBar.Visible; }
			set { this.toolBar.Visible = value; }
		}

		public bool ShowStatusbar {
			get { return this.theSatusBar.Visible; }
			set { this.theSatusBar.Visible = value; }
		}

		#endregion

		public ProbeList ProbeList { get { return this.probeList; } }

		/// <summary>
		/// Writing the view mode goes through Controller and then refreshes every probe view
		/// through BroadcastUpdateAll.
		/// </summary>
		private ViewModes _ViewMode
		{
			get { return Controller.ViewMode; }
			set {
				Controller.ViewMode = value;
				this.BroadcastUpdateAll();
			}
		}

		/// <summary>
		/// Setting these only re-renders; the piece itself is updated only when
		/// UpdatePieceParameters runs.
		/// </summary>
		public bool ShowPieceDimensions
		{
			get { return _showPieceDimensions; }
			set
			{
				_showPieceDimensions = value;
				this.Render();
			}
		}
		public bool ShowPieceIndexOffset
		{
			get { return _showPieceIndexOffset; }
			set
			{
				_showPieceIndexOffset = value;
				this.Render();
			}
		}

		/// <summary>
		/// These broadcast methods forward to the probe list unchanged, including a null probe.
		/// </summary>
		public void BroadcastUpdateAll(ProbeBase probe = null)
		{
			this.probeList.BroadcastUpdateAll(probe);
		}

		public void BroadcastUpdatePropertyBounds(ProbeBase probe = null)
		{
			this.probeList.BroadcastUpdatePropertyBounds(probe);
		}

		public void BroadcastUpdateCalculatedProperties(ProbeBase probe = null)
		{
			this.probeList.BroadcastUpdateCalculatedProperties(probe);
		}

		public void BroadcastUpdateReadouts(ProbeBase probe = null)
		{
			this.probeList.BroadcastUpdateReadouts(probe);
		}

		public void BroadcastUpdateCalculatedBeams(ProbeBase probe = null)
		{
			this.probeList.BroadcastUpdateCalculatedBeams(probe);
		}

		public void CloseProbePropertyPopovers()
		{
			probeList.CloseProbePropertyPopovers();
		}

		void OpenRecentFile(String FileName)
		{
			// If SaveChanges returns false, the current workspace stays open and the recent file
			// is not loaded.
			if (!SaveChanges()) return;
			this.WorkspaceOpen(FileName);
		}

		private void UpdatePieceParameters()
		{
			var piece = Document.SubjectPiece;

			piece.ShowPieceThickness = ShowPieceDimensions;
			piece.ShowIndexOffset = ShowPieceIndexOffset;
		}

		private void LoadPieceParameters()
		{
			_showPieceDimensions = Document.SubjectPiece.ShowPieceThickness;
			_showPieceIndexOffset = Document.SubjectPiece.ShowIndexOffset;
		}

		public void UpdateZonalCalBlockForm()
		{
			// The zonal editor is refreshed only for an advanced weld, and only when the editor
			// exists and is visible.
			if (Document.SubjectPiece.HasAdvancedWeld)
				if (Controller.ZonalCalBlockEditor != null && Controller.ZonalCalBlockEditor.Visible)
					Controller.ZonalCalBlockEditor.CopyModelToView();
		}

		public void SetPieceMode(PieceTypeEnum PieceMode)
		{
			Document.SubjectPiece.PieceMode = PieceMode;
			this.UpdatePieceMode();
		}

		internal void UpdatePieceMode()
		{
			var pieceMode = Document.SubjectPiece.PieceMode;

			// Custom and any unlisted mode share the complex-piece image.
			if (pieceMode == PieceTypeEnum.Plate) { this.cmdPieceType.Image = Properties.Resources.PieceSimple; }
			else if (pieceMode == PieceTypeEnum.Axial) { this.cmdPieceType.Image = Properties.Resources.PieceAxial; }
			else if (pieceMode == PieceTypeEnum.Circumferential) { this.cmdPieceType.Image = Properties.Resources.PieceCircumferential; }
			else if (pieceMode == PieceTypeEnum.T) { this.cmdPieceType.Image = Properties.Resources.PieceT; }
			else { this.cmdPieceType.Image = Properties.Resources.PieceComplex; }
            
            Controller.PieceEditor.UpdatePieceModeState(Document.PieceMode);
            // The weld button is enabled only outside Custom and T modes and outside trial mode.
            // For example, Axial in trial mode disables the button, but the weld and cal block
            // editors are hidden only for Custom or T.
            var enable = pieceMode != PieceTypeEnum.Custom && pieceMode != PieceTypeEnum.T;
			this.cmdWeldProperties.Enabled = enable && !Controller.TrialMode;
			if (!enable)
			{
				Controller.WeldEditor.Hide();
				Controller.HideStandardCalBlockDesigner();
				Controller.HideZonalCalBlockDesigner();
			}
			this.UpdateToolbarState();
			// Reflective geometries are cleared before rendering and before recomputing probe
			// properties for the new mode.
			Controller.ReflectiveGeometries = null;
			this.Render();
			this.BroadcastUpdateCalculatedProperties();
		}

		void InitFormOptions()
		{
			this.CadSurface.MouseWheelMode = Controller.Options.MouseZoomMode;
			this.CadSurface.RetainTool = Controller.Options.RetainTool;
			RenderPreferences.DimensionFormat = Controller.Options.DimensionFormat;
		}

		public void UpdateReadoutUnits()
		{
			// Any preferred unit other than mm is treated as US customary.
			if (Controller.Options.PreferedUnits() == ValueScaleUnit.mm)
			{
				RenderSurface.LinearUnits = UnitsScales.Default;
				StaticLocalization.UnitSystem = UnitsSystem.Metric;
			}
			else
			{
				RenderSurface.LinearUnits = UnitsScales.USCustomary;
				StaticLocalization.UnitSystem = UnitsSystem.USCustomary;
			}
			this.ProbeList.BroadcastUpdateReadoutUnits();
			// The drawing scale comes from a separate option from the readout units; the unit
			// label image follows the drawing scale.
			this.CadSurface.ScaleMode = Controller.Options.DrawingScaleUnits();
			if (this.CadSurface.ScaleMode == ScaleUnits.mm) { this.lblUnit.Image = Properties.Resources.unit_mm; }
			else { this.lblUnit.Image = Properties.Resources.unit_in; }
			Controller.PieceEditor.UpdateReadoutUnits();
			Controller.WeldEditor.UpdateReadoutUnits();
			// Only the cal block editors may be null here. The piece and weld editors are used without
			// a check.
			if (Controller.ZonalCalBlockEditor != null) Controller.ZonalCalBlockEditor.UpdateReadoutUnits();
			if (Controller.StandardCalBlockEditor != null) Controller.StandardCalBlockEditor.UpdateReadoutUnits();
		}

		private void cmdFileExportDXF_Click(object sender, EventArgs e)
		{
			if (dlgExportDXF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				var frm = new ZennoRia.Misc_Forms.frmExportDXF();
				if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// When the piece option is ticked, piece and reflective geometry are merged
					// into one unnamed layer and annotations go into a second one. The probe layer
					// is added as is.
					List<esgLayer> Layers = new List<esgLayer>();
					esgLayer layer;
					if (frm.ExportPiece.Checked)
					{
						layer = new esgLayer("");
						layer.AddRange(this.layerPiece);
						layer.AddRange(this.CadSurface.GeometryLayers.Reflective);
						Layers.Add(layer);
					}
					if (frm.ExportPiece.Checked)
					{
						layer = new esgLayer("");
						layer.AddRange(this.CadSurface.GeometryLayers.Annotations);
						Layers.Add(layer);
					}
					if (frm.ExportProbes.Checked)
					{
						Layers.Add(this.layerProbe);
					}

					this.CadSurface.ExportDXF(dlgExportDXF.FileName, Layers, frm.SwapXY.Checked, frm.SimplifiedGeometry.Checked);
				}
			}
		}

		private void cmdFileExportDrawing_Click(object sender, EventArgs e)
		{
			// The chosen file-type filter is remembered in the registry, defaulting to index 0,
			// and is saved only when the dialog is confirmed.
			dlgExportDrawing.FilterIndex = int.Parse(sytarexRegistry.AppSetting.Load("ExportFilter", "0"));
			if (this.dlgExportDrawing.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				sytarexRegistry.AppSetting.Save("ExportFilter", dlgExportDrawing.FilterIndex.ToString());
				using (var frm = new frmExportDrawing())
				{
					frm.ShowDialog(this);
					if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
					{
						// The image size comes from the size form, which is disposed once the
						// using block ends.
						this.CadSurface.ExportToFile(this.dlgExportDrawing.FileName, frm.ExportWidth, frm.ExportHeight);
					}
				}
			}
		}

		private void cmdReport_Click(object sender, EventArgs e)
		{
			// Opens the report modelessly, owned by this control, so the drawing stays usable
			// while it is open.
			var frm = new frmReport();
			frm.Show(this);
			frm.Focus();
		}

		private void cmdFileDocInfo_Click(object sender, EventArgs e)
		{

			var frm = new frmWorkspaceInfo();
			frm.UpdateTrialMode();
			frm.DrawingInfo = Document.DrawingInfo;
			frm.ShowDialog(this);
			// The document is flagged as changed only if the info form reports an edit.
			if (frm.Changed) Document.Changed = true;
		}

		private void cmdFileSaveAs_Click(object sender, EventArgs e)
		{
			this.dlgFileSave.InitialDirectory = sytarexRegistry.AppSetting.Load("LastOpenFolder", Controller.DataPath);
			this.dlgFileSave.FileName = mstrFileName;
			if (this.dlgFileSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.WorkspaceSave(this.dlgFileSave.FileName);
			}
		}

		void renderBox_ToolChanged(object sender, EventArgs e)
		{
			this.cmdToolWindow.Checked = this.CadSurface.ActiveTool is esgToolWindow;
			this.cmdToolPan.Checked = this.CadSurface.ActiveTool is esgToolPan;
		}
		private void cmdToolPan_Click(object sender, EventArgs e)
		{
			this.CadSurface.StartToolPan();
		}
		private void cmdToolWindow_Click(object sender, EventArgs e)
		{
			this.CadSurface.StartToolWindow();
		}


		public string renderBox_FormatDimension(object sender, float Measurement)
		{
			return Common.FormatMeasurement(Measurement);
		}

		/// <summary>
		/// A value of -1 for a velocity means the piece's own shear or longitudinal velocity is
		/// used. The output is the measurement on one line followed by the shear and longitudinal
		/// travel times. For example, a length of 10 with a shear velocity of 3.2 shows S:3.13µs.
		/// </summary>
		public string renderBox_FormatPolyDimension(object sender, double Length, float VelocityShear = -1, float VelocityLong = -1)
		{
			string ret = Common.FormatMeasurement(Length);
			if (VelocityShear == -1f) VelocityShear = Document.SubjectPiece.VelocityShear;
			if (VelocityLong == -1f) VelocityLong = Document.SubjectPiece.VelocityLong;
			ret = String.Format("{0}\nS:{1:0.00}µs  C:{2:0.00}µs", Common.FormatMeasurement(Length), Length / VelocityShear, Length / VelocityLong);
			return ret;
		}

		private void cmdHelpSupport_Click(object sender, EventArgs e)
		{
			const string szURL = @"http://www.vendor.example/Software/softwaresupport.asp";

			System.Diagnostics.Process browserProcess = new System.Diagnostics.Process();
			browserProcess.StartInfo.FileName = szURL;

			// These parameters are for the Web Browser, and not visible to the user.
			browserProcess.StartInfo.UseShellExecute = true;
			browserProcess.StartInfo.RedirectStandardOutput = false;
			browserProcess.Start();
		}

		void renderBox_GeometriesChanged(object sender, string Caption, bool GeometryChanged)
		{
			// A fresh object serves as the token pairing StartRequestRender with
			// DoneRequestRender, and the finally block releases it even if the undo snapshot or
			// render throws.
			object requestor = new object();
			try
			{
				Controller.StartRequestRender(requestor);
				Document.Changed = true;
				this.UndoSnapshot("Geometry " + Caption);
				// The document flag and undo snapshot are always set. Beams and properties are
				// recomputed here only when no journaled drawing is current and the geometry
				// itself changed.
				if (Document.DrawingSet.CurrentDrawing == null)
				{
					// Journaled Drawings are being rendered by the CadSurface Object
					if (GeometryChanged)
					{
						Controller.ReflectiveGeometries = null;
						this.Render();
						this.BroadcastUpdateCalculatedBeams();
						this.BroadcastUpdateCalculatedProperties();
					}
				}
			}
			finally
			{
				Controller.DoneRequestRender(requestor);
			}
		}


	}
}
