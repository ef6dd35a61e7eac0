/*
 * Main window of the application: it builds the editors and services, restores display and snap
 * settings from the application settings, and writes the same settings back when the form closes.
 * A message filter reroutes mouse-wheel messages to the window under the cursor, and WndProc
 * reacts to maximize and restore commands. Piece state lives in Program.Piece and the view mode in
 * Program.ViewMode, so the form mostly forwards changes. A piece type change goes through
 * SetPieceMode to UpdatePieceMode, which swaps the toolbar image, enables or hides weld and
 * calibration-block editing, clears cached reflective geometry, re-renders and broadcasts. The
 * Broadcast methods all delegate to the probe list, and editor events end in BroadcastUpdateAll.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZennoRia.CalBlock;
using ZennoRia.Controls.DropDown;
using ZennoRia.Controls.DropDown.PieceType;
using ZennoRia.Defects;
using ZennoRia.PA;
using ZennoRia.Properties;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using MiraRa;
using ES3DViewport;
using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;

namespace ZennoRia
{
    public partial class frmMain : Form, IMessageFilter
    {
        #region "--- Scroll Wheel ---"

        /// <summary>
        /// Win32 import that shows or hides one of a window's scroll bars; wBar selects which bar
        /// and bShow its visibility.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowScrollBar(System.IntPtr hWnd, int wBar, bool bShow);

        /// <summary>
        /// Win32 ids of the vertical and horizontal wheel messages; PreFilterMessage matches both
        /// of them to reroute wheel input.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x20A;
        private const int WM_MOUSEHWHEEL = 0x20E; // WM_MOUSEHWHEEL

        /// <summary>
        /// Returns the handle of the window at a screen point; it takes the cursor position that a
        /// wheel message carries in its lParam.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);

        /// <summary>
        /// Delivers a message synchronously to the target window and returns that window's result.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        #endregion

        #region "--- Form Variables ---"

        /// <summary>
        /// Bound in the constructor to the cmdFilesRecentWorkspaces menu, and its OpenRecentFile
        /// event is routed to the form's OpenRecentFile handler.
        /// </summary>
        private readonly sytarexRecentFileList srvRecentFileList;
        private const string UPDATE_URL = "http://dorvavio.com/ZennoRia5.xml";
        private bool SuspendRender = false;
        public bool _blnChanged = false;
        public string mstrFileName = "";
        private esgLayer layerBeams, layerPiece, layerProbe, layerDefects, layerTargets;
        /// <summary>
        /// The side-view set becomes CadSurface.GeometryLayers in the constructor, and the top-view
        /// set gets "Z" as its vertical axis label.
        /// </summary>
        public esgLayers SideViewGeometryLayers = new esgLayers();
        public esgLayers TopViewGeometryLayers = new esgLayers();

        private ESViewport viewport3D;

        /// <summary>
        /// Maps each probe to a graphic; it is created empty in the constructor.
        /// </summary>
        private Dictionary<ProbeBase, esgGraphic> _overlays;

        //Form Object
        public frmPieceEditor objPieceEditor = new frmPieceEditor();

        /// <summary>
        /// The constructor binds this editor to Program.Piece, turns its zones off and subscribes
        /// WeldParameterChanged to its ParameterChanged event.
        /// </summary>
        public frmAdvancedWeldEditor objWeldEditor = new frmAdvancedWeldEditor();

        /// <summary>
        /// Stays null until DefectForm is first read, so InitFormOptions checks for null before
        /// refreshing its units.
        /// </summary>
        private frmDefectTable objDefectsForm;
        /// <summary>
        /// Both designers start as null, and every use in this file first checks that the designer
        /// exists.
        /// </summary>
        private frmStandardCalBlockDesigner _objStandardCalBlockDesigner = null;
        private frmZonalCalBlockDesigner _objZonalCalBlockDesigner = null;
        /// <summary>
        /// The list is assigned to _renderingTimeForm.RenderingTimes in frmMain_Load, and _watch is
        /// a stopwatch kept alongside it.
        /// </summary>
        private List<long> _renderingTimes = new List<long>();
        private Stopwatch _watch = new Stopwatch();
        private frmRenderingTime _renderingTimeForm;

        private System.ComponentModel.IContainer components = null;

        public CADSurface CadSurface;
        private ToolStripMenuItem fileToolStripMenuItem;
        private PlasticMenuStrip menuMain;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuFileExit;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpAbout;
        private SuperTooltip toolTips;
        private SaveFileDialog dlgFileSave;
        private ToolStripMenuItem mnuFileOpenWorkspace;
        private ToolStripMenuItem mnuFileSaveWorkspace;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mhuHelpContents;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuHelpIndex;
        private HelpProvider theHelpProvider;
        private ToolStripMenuItem cmdHelpUpdate;
        private ToolStripMenuItem cmdFileNewWorkspace;
        private ToolStripMenuItem cmdHelpReleaseHistory;
        private ToolStripSeparator toolStripMenuItem4;
        private SaveFileDialog dlgExportDrawing;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuFileReport;
        private ToolStripMenuItem cmdFilesRecentWorkspaces;
        private ToolStripMenuItem mnuFileDocInfo;
        private ToolStripMenuItem cmdFileSaveAs;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripSeparator toolStripMenuItem7;
        private ContextMenuStrip menuDraw;
        private PlasticStatusStrip theSatusBar;
        private ToolStripStatusLabel lblPrompt;
        private ToolStripStatusLabel lblPosition;
        private ToolStripMenuItem cmdHelpSupport;
        private ToolStripMenuItem cmdHelpLocalization;
        public Timer timerAutoUpdateCheck;
        private ToolStripMenuItem cmdHelpDeactivate;
        private Timer timerHASPCheck;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem cmdToolConvertSimplePieceToCustom;
        private ToolStripMenuItem mnuFilePrintPreview;
        private ToolStripMenuItem mnuFilePrint;
        private ToolStripMenuItem mnuFilePageSetup;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ContextMenuStrip menuUndo;
        private ToolStripMenuItem cmdEditCopyMetafile;
        private ToolStripMenuItem cmdEditCopyImage;
        private ToolStripMenuItem mnuAdmin;
        private ToolStripMenuItem cmdSetScreenshotSize;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem cmdOptions;
        private ToolStripMenuItem mnuFileExport;
        private ToolStripMenuItem cmdFileExportDrawing;
        private ToolStripMenuItem cmdFileExportDXF;
        private ToolStripMenuItem mnuFileImport;
        private ToolStripMenuItem cmdFileImportDXF;
        private SaveFileDialog dlgExportDXF;
        private ToolStripMenuItem mnuFileImportKXL;
        private ToolStripProgressBar Progress;
        private ToolStripMenuItem cmdToolsGeometryInspector;
        private ToolStripStatusLabel lblUnit;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripMenuItem probeToolStripMenuItem;
        private ToolStripMenuItem mnuFileExportTDScan;
        private ToolStripMenuItem cmdAdminScreen1024x768;
        private ToolStripMenuItem cmdAdminScreen1280x1024;
        private ToolStripMenuItem cmdToolsDeleteDuplicateGeometries;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuExportInstrumentConfiguration;
        private ToolStripMenuItem mnuFileExportGeometries;
        private ToolStripMenuItem zennoRiaZONALToolStripMenuItem;
        private ToolStripMenuItem mnuZONALLicenseActivate;
        private ToolStripMenuItem mnuZONALLicenseDeactivate;
        private ToolStripMenuItem mnuToolsAddOnManager;

        /// <summary>
        /// The piece flags change through properties that re-render. The ruler and grid flags are
        /// loaded in the constructor and written back to settings in FormClosing.
        /// </summary>
        private bool _showPieceDimensions = true;
        private bool _showPieceIndexOffset = true;
        private bool _ShowRuler = true;
        private bool _ShowGrid = false;
        private bool _ShowGridAxis = false;
        private ToolStripDropDownButton cmdPieceType;
        private ToolStripButton cmdPieceProperties;
        private ToolStripButton cmdWeldProperties;
        private ToolStripLabel sepPiece;
        private ToolStripDropDownButton cmdAddProbe;
        private ToolStripButton cmdFileDocInfo;
        private ToolStripButton cmdFileReport;
        private ToolStripSplitButton cmdEditUndo;
        private ToolStripSplitButton cmdEditRedo;
        private ToolStripButton cmdToolZoomOut;
        private ToolStripButton cmdToolZoomIn;
        private ToolStripButton cmdToolWindow;
        private ToolStripButton cmdToolZoomFit;
        private ToolStripButton cmdToolPan;
        private ToolStripLabel toolStripSeparator7;
        private ToolStripButton cmdView3D;
        private ToolStripButton cmdViewTop;
        private ToolStripButton cmdViewSide;
        private ProbeList objProbeList;
        private ToolStripButton cmdWorkspaceNew;
        private ToolStripButton cmdWorkspaceLoad;
        private ToolStripButton cmdWorkspaceSave;
        private ToolStripLabel sepUndo;
        private ToolStripButton cmdInstrument;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton cmdProbeBarState;
        private PlasticToolStrip toolBar;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuEditRedo;
        private ToolStripMenuItem mnuEditUndo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuSnapshot;
        private ToolStripMenuItem mnuSnapshotImage;
        private ToolStripMenuItem mnuSnapshotMetafile;
        private ToolStripLabel toolStripLabel4;
        private ToolStripSplitButton cmdSnapShot;
        private ToolStripMenuItem cmdSnapshotImage;
        private ToolStripMenuItem cmdSnapshotMetafile;
        private ToolStripMenuItem mnuToolsCommandPrompt;
        private ToolStripMenuItem mnuFileExportAutodesk;
        private ToolStripButton cmdShowDefectTable;
        private ToolStripMenuItem mnuToolsConstructTopView;
        private ToolStripMenuItem mnuFileImportGeometries;
        private ToolStripMenuItem mnuToolsSimplifyPolyline;
        private ToolStripMenuItem mnuToolsTargetBoreLines;
        private ToolStripMenuItem mnuFileExportSVG;
        private ToolStripMenuItem mnuToolsZonalCalibrationBlockDesigner;
        private ToolStripMenuItem mnuFileImportCreaform;
        private ToolStripButton cmdDrawingAdd;
        private ToolStripButton cmdDrawingRemove;
        private ToolStripDropDownButton cmdDrawingCurrent;
        private ToolStripLabel sepDrawing;
        private ToolStripMenuItem mnuDrawingSet;
        private ToolStripMenuItem mnuDrawingSetAdd;
        private ToolStripMenuItem mnuDrawingSetRemove;
        private ToolStripMenuItem mnuDrawingSetProperties;
        /// <summary>
        /// Serves as the drop-down of cmdDrawingCurrent and is assigned to it in the constructor.
        /// </summary>
        private DrawingGallery _drawingGallery = new DrawingGallery();
        private ZonalSolverOptions _zonalSolverOptions = new ZonalSolverOptions();

        public int CurrentSchemaVersion = 0;
        private ToolStripMenuItem mnuToolsStandardCalBlockDesign;

        #endregion

        #region "--- Form Startup ---"

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer-created
        /// controls such as CadSurface, the menus and the status bar.
        /// </summary>
        public frmMain()
        {
            //Windows Form Designer support
            InitializeComponent();
            // Registers the form with the application message loop, so PreFilterMessage sees each
            // queued message before it is dispatched.
            Application.AddMessageFilter(this);
            CadSurface.Dock = DockStyle.Fill;
            CadSurface.BringToFront();

            // Init Recent File List Service
            srvRecentFileList = new sytarexRecentFileList(cmdFilesRecentWorkspaces, null);
            // Choosing an entry in the recent list calls OpenRecentFile, which lets a cancelled
            // save prompt keep the current workspace.
            srvRecentFileList.OpenRecentFile += OpenRecentFile;

            // Inits ToolStrip Render
            ToolStripManager.Renderer = new PlasticToolStripRenderer();
            // The status bar gets the same renderer instance that was just set as the global
            // ToolStrip renderer.
            theSatusBar.Renderer = ToolStripManager.Renderer;

            //Form load and save
            sytarexRegistry.FormSetting.Load(this);

            //The top view shows Z on its vertical axis
            TopViewGeometryLayers.AxisYLabel = "Z";

            //Start localization
            StaticLocalization.LocalizeControls(this, toolTips);
            StaticLocalization.LocalizeComponents(components);

            // Form sub-object full initalisation
            objPieceEditor.thePiece = Program.Piece;
            // The piece editor works directly on the shared Program.Piece, and each of its edits
            // raises PieceParameterChanged.
            objPieceEditor.ParameterChanged += PieceParameterChanged;

            // Form sub-object full initalisation
            objWeldEditor.thePiece = Program.Piece;
            objWeldEditor.ShowZones = false;
            objWeldEditor.ParameterChanged += WeldParameterChanged;

            // The piece type button opens a PieceTypeDropDown hosted inside a popup.
            cmdPieceType.DropDown = new Popup(new PieceTypeDropDown());

            // The display mode is stored as a string and converted with a default of 0, then cast
            // to the enum. FormClosing saves it back as the enum's integer text.
            ProbeList.DisplayMode = (ProbeList.ProbeListDisplayModes)SafeDataCaster.ToInt(sytarexRegistry.AppSetting.Load("ProbeDisplayMode"), 0);

            // Init Cad Surface
            _ShowRuler = sytarexRegistry.AppSetting.LoadBool("ShowRulers", true);
            // Each display flag is read under the same key that FormClosing later saves. For
            // rulers and grids the value also goes into a form field, and that field is what gets
            // saved.
            CadSurface.ShowRulers = _ShowRuler;
            _ShowGrid = sytarexRegistry.AppSetting.LoadBool("ShowGrid", false);
            CadSurface.ShowGrid = _ShowGrid;
            _ShowGridAxis = sytarexRegistry.AppSetting.LoadBool("ShowGridAxis", false);
            CadSurface.ShowGridAxis = _ShowGridAxis;
            CadSurface.ShowAlignmentMarker = sytarexRegistry.AppSetting.LoadBool("ShowAlignmentMarker", true);
            CadSurface.ShowCrossHair = sytarexRegistry.AppSetting.LoadBool("ShowCrossHair", false);
            CadSurface.ShowViewports = sytarexRegistry.AppSetting.LoadBool("ShowViewports", true);

            // Snap settings
            CadSurface.SnapGrid = sytarexRegistry.AppSetting.LoadBool("SnapGrid", true);
            // Each snap flag defaults to false except SnapGrid, and each is saved back under the
            // same key when the form closes.
            CadSurface.SnapOrtho = sytarexRegistry.AppSetting.LoadBool("SnapOrtho", false);
            CadSurface.SnapPoint = sytarexRegistry.AppSetting.LoadBool("SnapPoint", false);
            CadSurface.SnapAlign = sytarexRegistry.AppSetting.LoadBool("SnapAlign", false);
            CadSurface.SnapMidPoint = sytarexRegistry.AppSetting.LoadBool("SnapMidPoint", false);
            CadSurface.SnapNearest = sytarexRegistry.AppSetting.LoadBool("SnapNearest", false);

            
            CadSurface.ShowRulerMarkers = sytarexRegistry.AppSetting.LoadBool("ShowRulerMarkers", true);
            CadSurface.ShowAxisLabels = sytarexRegistry.AppSetting.LoadBool("ShowAxisLabels", true);

            // The crosshair style is stored as an integer with a default of 1 and cast to
            // CrosshairStyles. It is saved back with an (int) cast.
            CadSurface.CrosshairStyle = (CrosshairStyles)sytarexRegistry.AppSetting.LoadInt("CrosshairStyle", 1);

            CadSurface.ShowGeometryInspector = sytarexRegistry.AppSetting.LoadBool("GeometryInspectorVisible", false);
            CadSurface.ShowCLI = sytarexRegistry.AppSetting.LoadBool("CommandPromptVisible", false);

            // The arrow tool is selected first, so the surface opens with no drawing tool active.
            CadSurface.StartToolArrow();
            CadSurface.BringToFront();
            CadSurface.Dock = DockStyle.Fill;
            // The surface starts on the side-view layers, and the top-view layers are left
            // unattached here.
            CadSurface.GeometryLayers = SideViewGeometryLayers;

            sytarexRegistry.FormSetting.InitMainForm(this, true);

            _overlays = new Dictionary<ProbeBase, esgGraphic>();

            // The 3D viewport starts here only when Delay3DStart is false and no debugger is
            // attached. If either condition fails, the constructor skips it.
            if (!(sytarexRegistry.AppSetting.LoadBool("Delay3DStart", false)))
            {
                if (!(Debugger.IsAttached)) Start3DViewport();
            }
            // The probe button opens a ProbePicker, and the current-drawing button opens the
            // drawing gallery.
            cmdAddProbe.DropDown = Popup.DropDownControl(new ProbePicker());
            cmdDrawingCurrent.DropDown = _drawingGallery;
            UpdateProbeListState();
            UndoInit();
            // The next-gen switch controls the extra surface features, the drawing set menu and
            // the standard calibration block design menu together.
            CadSurface.ShowNextGenFeatures = Program.ShowNextGenTools;
            mnuDrawingSet.Visible = Program.ShowNextGenTools;
            mnuToolsStandardCalBlockDesign.Visible = Program.ShowNextGenTools;
        }

        /// <summary>
        /// Runs after the constructor, so the controls and settings already exist. InitFormOptions
        /// applies Program.Options, and the resize handler is then called directly to lay out the
        /// form once.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            menuMain.SetBestUnicodeFont();
            theSatusBar.SetBestUnicodeFont();
            toolBar.SetBestUnicodeFont();

            // Load open folder name into dialog box
            dlgFileSave.InitialDirectory = sytarexRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath);

            InitFormOptions();
            frmMain_Resize(sender, e);

            // When a debugger is attached, the window's left edge is moved to the left edge of the
            // secondary screen.
            if (Debugger.IsAttached)
            {
                //Move the secondary screen
                this.Left = sytarexScreen.SecondaryScreen.Bounds.Left;
            }

            // Security
            mnuAdmin.Visible = Debugger.IsAttached || sytarexRegistry.AppSetting.LoadBool("ShowAdminMenu");

            // Visibility depends only on whether an "UpdateURL" setting exists, not on its value.
            cmdFileImportDXF.Visible = sytarexRegistry.AppSetting.SettingExists("UpdateURL");

            // The rendering-time form is created here and handed the timing list, but it is not
            // shown.
            _renderingTimeForm = new frmRenderingTime();
            _renderingTimeForm.RenderingTimes = _renderingTimes;
        }

        #endregion

        #region "--- Form Closing ---"

        /// <summary>
        /// If SaveChanges returns false, the close is cancelled and no setting is written.
        /// Otherwise the timer stops, the form and display settings are saved, and Application.Exit
        /// ends the message loop.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SaveChanges())
            {
                e.Cancel = true;
            }
            else
            {
                // The HASP check timer is disabled first, so it cannot tick while the settings are
                // being saved.
                timerHASPCheck.Enabled = false;
                sytarexRegistry.FormSetting.Save(this);
                SaveDisplaySettings();
                sytarexRegistry.AppSetting.SaveBool("ShowGrid", _ShowGrid);
                sytarexRegistry.AppSetting.SaveBool("ShowGridAxis", _ShowGridAxis);
                sytarexRegistry.AppSetting.SaveBool("ShowRulers", _ShowRuler);
                sytarexRegistry.AppSetting.SaveBool("ShowAlignmentMarker", CadSurface.ShowAlignmentMarker);
                sytarexRegistry.AppSetting.SaveBool("ShowCrossHair", CadSurface.ShowCrossHair);
                sytarexRegistry.AppSetting.SaveInt("CrosshairStyle", (int)CadSurface.CrosshairStyle);
                sytarexRegistry.AppSetting.SaveBool("ShowViewports", CadSurface.ShowViewports);
                sytarexRegistry.AppSetting.SaveBool("ShowRulerMarkers", CadSurface.ShowRulerMarkers);
                sytarexRegistry.AppSetting.SaveBool("ShowAxisLabels", CadSurface.ShowAxisLabels);
                sytarexRegistry.AppSetting.SaveBool("SnapGrid", CadSurface.SnapGrid);
                sytarexRegistry.AppSetting.SaveBool("SnapOrtho", CadSurface.SnapOrtho);
                sytarexRegistry.AppSetting.SaveBool("SnapAlign", CadSurface.SnapAlign);
                sytarexRegistry.AppSetting.SaveBool("SnapPoint", CadSurface.SnapPoint);
                sytarexRegistry.AppSetting.SaveBool("SnapNearest", CadSurface.SnapNearest);
                sytarexRegistry.AppSetting.SaveBool("SnapMidPoint", CadSurface.SnapMidPoint);
                sytarexRegistry.AppSetting.SaveBool("GeometryInspectorVisible", CadSurface.ShowGeometryInspector);
                sytarexRegistry.AppSetting.SaveBool("CommandPromptVisible", CadSurface.ShowCLI);
                // Stored as the integer text of the enum, which matches the SafeDataCaster.ToInt
                // read in the constructor.
                sytarexRegistry.AppSetting.Save("ProbeDisplayMode", ((int)ProbeList.DisplayMode).ToString());

                Application.Exit();
            }
        }

        #endregion

        #region "---Window Restore ---"

        /// <summary>
        /// The base handler runs first, so the system has finished the maximize or restore before
        /// the form reacts to it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Only WM_SYSCOMMAND is inspected, and only exact WParam values for maximize and
            // restore trigger the handlers.
            if (m.Msg == 0x0112) // WM_SYSCOMMAND
            {
                // Check your window state here
                if (m.WParam == new IntPtr(0xF030)) // Maximize event - SC_MAXIMIZE 0xF030
                    FormMaximize();
                else if (m.WParam == new IntPtr(0xF120)) // Restore event - SC_RESTORE 0xF120
                    FormRestore();
            }
        }

        /// <summary>
        /// For a wheel message, new Point((int)m.LParam) unpacks the cursor's screen position: the
        /// low 16 bits are x and the high 16 bits are y. If the window under the cursor is the one
        /// the message was addressed to, false lets normal dispatch go on. Otherwise the message is
        /// sent to that window and true drops the original. Example: focus is in a text box while
        /// the cursor is over the drawing surface, so the wheel message goes to the surface instead
        /// of the text box.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_MOUSEWHEEL: // WM_MOUSEWHEEL
                case WM_MOUSEHWHEEL: // WM_MOUSEHWHEEL
                    IntPtr hWnd = WindowFromPoint(new Point((int)m.LParam));
                    if (hWnd == m.HWnd) return false; // otherwise we get an infinite loop
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true; // eat it
            }

            // Every other message passes through untouched.
            return false;
        }

        private void FormRestore()
        {
            // A restore hands the form to sytarexScreen.VerifyScreenBounds.
            sytarexScreen.VerifyScreenBounds(this);
        }

        private void FormMaximize()
        {
        }

        #endregion

        #region "---Function Library ---"

        /// <summary>
        /// Read-only access to the probe list; every Broadcast method in this form goes through it.
        /// </summary>
        public ProbeList ProbeList
        {
            get { return objProbeList; }
        }

        // Quick snippets Library

        private PieceTypeEnum _PieceMode
        {
            // No state is kept in the form: reads and writes go straight to Program.Piece.
            get { return Program.Piece.PieceMode; }
            set { Program.Piece.PieceMode = value; }
        }

        private ViewModes _ViewMode
        {
            get { return Program.ViewMode; }
            // Every view mode change is followed by a full broadcast to the probe list.
            set
            {
                Program.ViewMode = value;
                BroadcastUpdateAll();
            }
        }

        /// <summary>
        /// Setting the property re-renders. LoadPieceParameters writes the backing field directly,
        /// so a load does not trigger Render.
        /// </summary>
        public bool ShowPieceDimensions
        {
            get { return _showPieceDimensions; }
            set
            {
                _showPieceDimensions = value;
                Render();
            }
        }

        public bool ShowPieceIndexOffset
        {
            get { return _showPieceIndexOffset; }
            set
            {
                _showPieceIndexOffset = value;
                Render();
            }
        }

        public ZonalSolverOptions ZonalSolverOptions
        {
            get { return _zonalSolverOptions; }
            set { _zonalSolverOptions = value; }
        }

        /// <summary>
        /// Created once, on first access, from Program.Defects; later reads return the same
        /// instance.
        /// </summary>
        public frmDefectTable DefectForm
        {
            get
            {
                // If its not created, create it
                if (objDefectsForm == null)
                    objDefectsForm = new frmDefectTable(Program.Defects);

                return objDefectsForm;
            }
        }


        #endregion

        #region "Broadcaster"

        /// <summary>
        /// The optional probe, null by default, is passed through unchanged to the probe list's
        /// method of the same name.
        /// </summary>
        public void BroadcastUpdateAll(ProbeBase probe = null)
        {
            ProbeList.BroadcastUpdateAll(probe);
        }

        public void BroadcastUpdatePropertyBounds(ProbeBase probe = null)
        {
            ProbeList.BroadcastUpdatePropertyBounds(probe);
        }

        public void BroadcastUpdateCalculatedProperties(ProbeBase probe = null)
        {
            ProbeList.BroadcastUpdateCalculatedProperties(probe);
        }

        public void BroadcastUpdateReadouts(ProbeBase probe = null)
        {
            ProbeList.BroadcastUpdateReadouts(probe);
        }

        public void CloseProbePropertyPopovers()
        {
            ProbeList.CloseProbePropertyPopovers();
        }

        #endregion

        #region "New / Open / Save / Print Operations"

        /// <summary>
        /// The file is opened only when SaveChanges returns true; a cancelled save prompt keeps the current workspace.
        /// </summary>
        private void OpenRecentFile(string FileName)
        {
            // Save the changes
            if (!SaveChanges()) return;
            WorkspaceOpen(FileName);
        }

        /// <summary>
        /// Copies the form's two display flags into the current piece; LoadPieceParameters does the
        /// reverse.
        /// </summary>
        private void UpdatePieceParameters()
        {
            Piece objPiece = Program.Piece;
            objPiece.ShowPieceThickness = ShowPieceDimensions;
            objPiece.ShowIndexOffset = ShowPieceIndexOffset;
        }

        /// <summary>
        /// Assigns the backing fields instead of the properties, so loading the flags causes no
        /// Render.
        /// </summary>
        private void LoadPieceParameters()
        {
            Piece objPiece = Program.Piece;
            _showPieceDimensions = objPiece.ShowPieceThickness;
            _showPieceIndexOffset = objPiece.ShowIndexOffset;
        }

        #endregion

        #region "Update Forms"

        /// <summary>
        /// Rebinds the editor to the current Program.Piece before copying values into the sliders,
        /// so a piece newly placed in Program.Piece is picked up.
        /// </summary>
        public void UpdatePieceForm()
        {
            objPieceEditor.thePiece = Program.Piece;
            objPieceEditor.CopyObjectToSliders();
        }

        /// <summary>
        /// Rebinds the weld editor, rebuilds its drawing, then fills its sliders from the piece.
        /// </summary>
        public void UpdateWeldForm()
        {
            objWeldEditor.thePiece = Program.Piece;
            objWeldEditor.InitializeDrawing();
            objWeldEditor.CopyObjectToSliders();
        }

        /// <summary>
        /// Refreshes the designer only when the piece has an advanced weld and the designer exists
        /// and is visible; in any other case nothing happens.
        /// </summary>
        public void UpdateStandardCalBlockForm()
        {
            if (Program.Piece.HasAdvancedWeld && _objStandardCalBlockDesigner != null && _objStandardCalBlockDesigner.Visible)
                _objStandardCalBlockDesigner.CopyObjectToSliders();
        }

        public void UpdateZonalCalBlockForm()
        {
            if (Program.Piece.HasAdvancedWeld && _objZonalCalBlockDesigner != null && _objZonalCalBlockDesigner.Visible)
                _objZonalCalBlockDesigner.CopyObjectToSliders();
        }

        /// <summary>
        /// Writes the mode to the piece before UpdatePieceMode, because that method reads the mode
        /// back from Program.Piece.
        /// </summary>
        public void SetPieceMode(PieceTypeEnum PieceMode)
        {
            Program.Piece.PieceMode = PieceMode;
            UpdatePieceMode();
        }

        #endregion

        #region "Update Other"

        /// <summary>
        /// Plate, Axial and Circumferential each get their own toolbar image, and any other mode,
        /// Custom included, gets the complex image.
        /// </summary>
        private void UpdatePieceMode()
        {
            PieceTypeEnum mode = Program.Piece.PieceMode;

            if (mode == PieceTypeEnum.Plate)
            {
                cmdPieceType.Image = Resources.PieceSimple;
            }
            else if (mode == PieceTypeEnum.Axial)
            {
                cmdPieceType.Image = Resources.PieceAxial;
            }
            else if (mode == PieceTypeEnum.Circumferential)
            {
                cmdPieceType.Image = Resources.PieceCircumferential;
            }
            else
            {
                cmdPieceType.Image = Resources.PieceComplex;
            }

            // Update Form State
            objPieceEditor.UpdatePieceModeState(_PieceMode);

            // Update Weld Enabled
            bool state = mode != PieceTypeEnum.Custom;
            // Weld editing is enabled only for non-Custom pieces outside trial mode. Example: an
            // Axial piece in trial mode leaves the button disabled.
            cmdWeldProperties.Enabled = state && !Program.TrialMode;

            // For a Custom piece the weld editor and any designer that has been created are
            // hidden.
            if (!state)
            {
                objWeldEditor.Hide();
                if (_objStandardCalBlockDesigner != null) _objStandardCalBlockDesigner.Hide();
                if (_objZonalCalBlockDesigner != null) _objZonalCalBlockDesigner.Hide();
            }

            // Update Toolbar
            UpdateToolbarState();

            // Clear cache geometry because piece mode affects calculated geometries
            Program.ReflectiveGeometries = null;
            // Update
            Render();
            // The order matters: the cache is cleared first, so the render and the recalculated
            // probe properties work from the new mode rather than cached geometry.
            BroadcastUpdateCalculatedProperties();
        }

        /// <summary>
        /// Refreshes the piece editor, weld editor and zonal designer from the piece, then applies
        /// the piece mode to the toolbar and editors.
        /// </summary>
        public void UpdatePieceControls()
        {
            UpdatePieceForm();
            UpdateWeldForm();
            UpdateZonalCalBlockForm();
            UpdatePieceMode();
        }

        /// <summary>
        /// Copies Program.Options into the surface and the unit settings. The units are switched
        /// before any UpdateReadoutUnits call, so the editors, the defect table and the probes
        /// refresh in the new unit system.
        /// </summary>
        private void InitFormOptions()
        {
            CadSurface.MouseWheelMode = Program.Options.MouseZoomMode;
            CadSurface.RetainTool = Program.Options.RetainTool;
            RenderPreferences.DimensionFormat = Program.Options.DimensionFormat;

            // UnitMM picks millimetres with the metric system; otherwise inches with the imperial
            // system.
            if (Program.Options.UnitMM)
            {
                RenderSurface.LinearUnits = UnitsScales.Millimetres;
                StaticLocalization.UnitSystem = UnitsSystem.SystemMetric;
            }
            else
            {
                RenderSurface.LinearUnits = UnitsScales.Inches;
                StaticLocalization.UnitSystem = UnitsSystem.SystemImperial;
            }

            objWeldEditor.UpdateReadoutUnits();
            objPieceEditor.UpdateReadoutUnits();
            // The defect table is updated only if it has already been created.
            if (objDefectsForm != null) objDefectsForm.UpdateReadoutUnits();
            ProbeList.BroadcastUpdateReadoutUnits(null);

            // The scale mode comes from DrawingScaleUnits, not from UnitMM, and the unit icon in
            // the status bar follows this scale mode.
            CadSurface.ScaleMode = Program.Options.DrawingScaleUnits();

            if (CadSurface.ScaleMode == ScaleUnits.Millimetres)
                lblUnit.Image = Resources.unit_mm;
            else
                lblUnit.Image = Resources.unit_in;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Pushes the weld editor's slider values into the piece and limits its maximum parameter
        /// height to the new piece thickness, then broadcasts so the probes recalculate.
        /// </summary>
        private void PieceParameterChanged(object sender, EventArgs e)
        {
            objWeldEditor.CopySlidersToObject();
            objWeldEditor.MaxParamHeightValue = Program.Piece.Thickness;
            BroadcastUpdateAll();
        }

        /// <summary>
        /// Both calibration blocks always take the piece thickness, even when neither is
        /// regenerated.
        /// </summary>
        private void WeldParameterChanged(object sender, EventArgs e)
        {
            Program.ZonalCalBlock.Thickness = Program.Piece.Thickness;
            // The Generate call relies on the designer field, so the block is regenerated only once
            // its designer has been created.
            if (_objZonalCalBlockDesigner != null && (_objZonalCalBlockDesigner.Visible || Program.ZonalCalBlock.ShowOnMainSurface))
                _objZonalCalBlockDesigner.Generate();

            Program.StandardCalBlock.Thickness = Program.Piece.Thickness;
            // The same rule applies to the standard block: its thickness is synced first, and then
            // it is regenerated only if its designer exists and it is visible in its designer or on the main surface.
            if (_objStandardCalBlockDesigner != null && (_objStandardCalBlockDesigner.Visible || Program.StandardCalBlock.ShowOnMainSurface))
                _objStandardCalBlockDesigner.Generate();
            // The broadcast runs whether or not either calibration block was regenerated.
            BroadcastUpdateAll();
        }

        #endregion
    }
}
