using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.UI;
using SYTAREX.UI.Plastic;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Security.Cryptography;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.Factories;
using ZennoRia.UTObjects.Bases;
using SYTAREX.Services;
using ZennoRia.API.UTObjects.Base;
using ZennoRia.UTObjects.Processors.BeamCone;
using ZennoRia.UTObjects.Processors.AmplitudeEncoding;

namespace ZennoRia
{
	public partial class frmMain : Form, IMessageFilter
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			MiraRa.esgGraphic gesgGraphic3 = new MiraRa.esgGraphic();
			fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			dlgFileSave = new System.Windows.Forms.SaveFileDialog();
			theHelpProvider = new System.Windows.Forms.HelpProvider();
			menuMain = new PlasticMenuStrip();
			mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			cmdFileNewWorkspace = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileOpenWorkspace = new System.Windows.Forms.ToolStripMenuItem();
			cmdFilesRecentWorkspaces = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			mnuFileSaveWorkspace = new System.Windows.Forms.ToolStripMenuItem();
			cmdFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			mnuFilePageSetup = new System.Windows.Forms.ToolStripMenuItem();
			mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			mnuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			mnuFileImport = new System.Windows.Forms.ToolStripMenuItem();
			cmdFileImportDXF = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileImportKXL = new System.Windows.Forms.ToolStripMenuItem();
			probeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileImportGeometries = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileImportCreaform = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileExport = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileExportAutodesk = new System.Windows.Forms.ToolStripMenuItem();
			mnuExportInstrumentConfiguration = new System.Windows.Forms.ToolStripMenuItem();
			cmdFileExportDrawing = new System.Windows.Forms.ToolStripMenuItem();
			cmdFileExportDXF = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileExportTDScan = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileExportGeometries = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileExportSVG = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			mnuFileReport = new System.Windows.Forms.ToolStripMenuItem();
			mnuFileDocInfo = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
			mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
			mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			mnuSnapshot = new System.Windows.Forms.ToolStripMenuItem();
			mnuSnapshotImage = new System.Windows.Forms.ToolStripMenuItem();
			mnuSnapshotMetafile = new System.Windows.Forms.ToolStripMenuItem();
			mnuDrawingSet = new System.Windows.Forms.ToolStripMenuItem();
			mnuDrawingSetAdd = new System.Windows.Forms.ToolStripMenuItem();
			mnuDrawingSetRemove = new System.Windows.Forms.ToolStripMenuItem();
			mnuDrawingSetProperties = new System.Windows.Forms.ToolStripMenuItem();
			mnuTools = new System.Windows.Forms.ToolStripMenuItem();
			mnuToolsCommandPrompt = new System.Windows.Forms.ToolStripMenuItem();
			cmdToolsGeometryInspector = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			cmdToolConvertSimplePieceToCustom = new System.Windows.Forms.ToolStripMenuItem();
			cmdToolsDeleteDuplicateGeometries = new System.Windows.Forms.ToolStripMenuItem();
			mnuToolsConstructTopView = new System.Windows.Forms.ToolStripMenuItem();
			mnuToolsSimplifyPolyline = new System.Windows.Forms.ToolStripMenuItem();
			mnuToolsTargetBoreLines = new System.Windows.Forms.ToolStripMenuItem();
			mnuToolsStandardCalBlockDesign = new System.Windows.Forms.ToolStripMenuItem();
			mnuToolsZonalCalibrationBlockDesigner = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			mnuToolsAddOnManager = new System.Windows.Forms.ToolStripMenuItem();
			cmdOptions = new System.Windows.Forms.ToolStripMenuItem();
			mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			mhuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
			mnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			zennoRiaZONALToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			mnuZONALLicenseActivate = new System.Windows.Forms.ToolStripMenuItem();
			mnuZONALLicenseDeactivate = new System.Windows.Forms.ToolStripMenuItem();
			cmdHelpUpdate = new System.Windows.Forms.ToolStripMenuItem();
			cmdHelpReleaseHistory = new System.Windows.Forms.ToolStripMenuItem();
			toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			cmdHelpSupport = new System.Windows.Forms.ToolStripMenuItem();
			cmdHelpDeactivate = new System.Windows.Forms.ToolStripMenuItem();
			cmdHelpLocalization = new System.Windows.Forms.ToolStripMenuItem();
			mnuAdmin = new System.Windows.Forms.ToolStripMenuItem();
			cmdSetScreenshotSize = new System.Windows.Forms.ToolStripMenuItem();
			cmdAdminScreen1024x768 = new System.Windows.Forms.ToolStripMenuItem();
			cmdAdminScreen1280x1024 = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			CadSurface = new MiraRa.CADSurface();
			menuUndo = new System.Windows.Forms.ContextMenuStrip(components);
			cmdEditRedo = new System.Windows.Forms.ToolStripSplitButton();
			cmdEditUndo = new System.Windows.Forms.ToolStripSplitButton();
			menuDraw = new System.Windows.Forms.ContextMenuStrip(components);
			dlgExportDrawing = new System.Windows.Forms.SaveFileDialog();
			timerAutoUpdateCheck = new System.Windows.Forms.Timer(components);
			timerHASPCheck = new System.Windows.Forms.Timer(components);
			cmdEditCopyMetafile = new System.Windows.Forms.ToolStripMenuItem();
			cmdEditCopyImage = new System.Windows.Forms.ToolStripMenuItem();
			dlgExportDXF = new System.Windows.Forms.SaveFileDialog();
			theSatusBar = new PlasticStatusStrip();
			Progress = new System.Windows.Forms.ToolStripProgressBar();
			lblPrompt = new System.Windows.Forms.ToolStripStatusLabel();
			toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			lblPosition = new System.Windows.Forms.ToolStripStatusLabel();
			lblUnit = new System.Windows.Forms.ToolStripStatusLabel();
			toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			toolBar = new PlasticToolStrip();
			cmdWorkspaceNew = new System.Windows.Forms.ToolStripButton();
			cmdWorkspaceLoad = new System.Windows.Forms.ToolStripButton();
			cmdWorkspaceSave = new System.Windows.Forms.ToolStripButton();
			cmdSnapShot = new System.Windows.Forms.ToolStripSplitButton();
			cmdSnapshotImage = new System.Windows.Forms.ToolStripMenuItem();
			cmdSnapshotMetafile = new System.Windows.Forms.ToolStripMenuItem();
			toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			cmdDrawingAdd = new System.Windows.Forms.ToolStripButton();
			cmdDrawingRemove = new System.Windows.Forms.ToolStripButton();
			cmdDrawingCurrent = new System.Windows.Forms.ToolStripDropDownButton();
			sepDrawing = new System.Windows.Forms.ToolStripLabel();
			cmdFileReport = new System.Windows.Forms.ToolStripButton();
			cmdFileDocInfo = new System.Windows.Forms.ToolStripButton();
			cmdInstrument = new System.Windows.Forms.ToolStripButton();
			cmdShowDefectTable = new System.Windows.Forms.ToolStripButton();
			toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			cmdPieceType = new System.Windows.Forms.ToolStripDropDownButton();
			cmdPieceProperties = new System.Windows.Forms.ToolStripButton();
			cmdWeldProperties = new System.Windows.Forms.ToolStripButton();
			sepPiece = new System.Windows.Forms.ToolStripLabel();
			cmdAddProbe = new System.Windows.Forms.ToolStripDropDownButton();
			sepUndo = new System.Windows.Forms.ToolStripLabel();
			cmdToolZoomOut = new System.Windows.Forms.ToolStripButton();
			cmdToolZoomIn = new System.Windows.Forms.ToolStripButton();
			cmdToolWindow = new System.Windows.Forms.ToolStripButton();
			cmdToolZoomFit = new System.Windows.Forms.ToolStripButton();
			cmdToolPan = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator7 = new System.Windows.Forms.ToolStripLabel();
			cmdView3D = new System.Windows.Forms.ToolStripButton();
			cmdViewTop = new System.Windows.Forms.ToolStripButton();
			cmdViewSide = new System.Windows.Forms.ToolStripButton();
			toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			cmdProbeBarState = new System.Windows.Forms.ToolStripButton();
			toolTips = new SYTAREX.UI.Popups.SuperTooltip(components);
			objProbeList = new ZennoRia.UTObjects.Base.ProbeList();
			menuMain.SuspendLayout();
			theSatusBar.SuspendLayout();
			toolBar.SuspendLayout();
			SuspendLayout();
			// 
			// fileToolStripMenuItem
			// 
			fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			fileToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
			fileToolStripMenuItem.Text = "File";
			toolTips.SetToolTipImage(fileToolStripMenuItem, null);
			// 
			// dlgFileSave
			// 
			dlgFileSave.AutoUpgradeEnabled = false;
			dlgFileSave.DefaultExt = "ebwk";
			dlgFileSave.Filter = "Beam Workspace file (*.ebwk)|*.ebwk";
			dlgFileSave.Title = "Save Workspace";
			//
			// theHelpProvider
			//
			theHelpProvider.HelpNamespace = "ZennoRia.chm";
			//
			// menuMain
			//
			menuMain.ClickThrough = true;
			menuMain.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			menuMain.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuFile,
			        mnuEdit,
			        mnuDrawingSet,
			        mnuTools,
			        mnuHelp});
			menuMain.Location = new System.Drawing.Point(0, 0);
			menuMain.Name = "menuMain";
			menuMain.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			menuMain.ShowButtonAlways = true;
			theHelpProvider.SetShowHelp(menuMain, true);
			menuMain.Size = new System.Drawing.Size(1144, 24);
			menuMain.SuppressHighlighting = false;
			menuMain.TabIndex = 0;
			menuMain.Text = "menuStrip1";
			toolTips.SetToolTipImage(menuMain, null);
			//
			// mnuFile
			//
			mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        cmdFileNewWorkspace,
			        mnuFileOpenWorkspace,
			        cmdFilesRecentWorkspaces,
			        toolStripMenuItem6,
			        mnuFileSaveWorkspace,
			        cmdFileSaveAs,
			        toolStripSeparator1,
			        mnuFilePageSetup,
			        mnuFilePrint,
			        mnuFilePrintPreview,
			        toolStripMenuItem4,
			        mnuFileImport,
			        mnuFileExport,
			        toolStripMenuItem5,
			        mnuFileReport,
			        mnuFileDocInfo,
			        toolStripMenuItem1,
			        mnuFileExit});
			mnuFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFile.Name = "mnuFile";
			mnuFile.Size = new System.Drawing.Size(76, 19);
			mnuFile.Text = "$1026 File";
			toolTips.SetToolTipImage(mnuFile, null);
			//
			// cmdFileNewWorkspace
			//
			cmdFileNewWorkspace.Image = (System.Drawing.Image)resources.GetObject("cmdFileNewWorkspace.Image");
			cmdFileNewWorkspace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileNewWorkspace.Name = "cmdFileNewWorkspace";
			cmdFileNewWorkspace.Size = new System.Drawing.Size(224, 22);
			cmdFileNewWorkspace.Text = "$1214 New Workspace";
			toolTips.SetToolTipImage(cmdFileNewWorkspace, null);
			cmdFileNewWorkspace.Click += new System.EventHandler(cmdFileNewWorkspace_Click);
			//
			// mnuFileOpenWorkspace
			//
			mnuFileOpenWorkspace.Image = (System.Drawing.Image)resources.GetObject("mnuFileOpenWorkspace.Image");
			mnuFileOpenWorkspace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileOpenWorkspace.Name = "mnuFileOpenWorkspace";
			mnuFileOpenWorkspace.Size = new System.Drawing.Size(224, 22);
			mnuFileOpenWorkspace.Text = "$1215 Open Workspace...";
			toolTips.SetToolTipImage(mnuFileOpenWorkspace, null);
			mnuFileOpenWorkspace.Click += new System.EventHandler(mnuFileOpenWorkspace_Click);
			//
			// cmdFilesRecentWorkspaces
			//
			cmdFilesRecentWorkspaces.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFilesRecentWorkspaces.Name = "cmdFilesRecentWorkspaces";
			cmdFilesRecentWorkspaces.Size = new System.Drawing.Size(224, 22);
			cmdFilesRecentWorkspaces.Text = "$1143 Recent Files";
			toolTips.SetToolTipImage(cmdFilesRecentWorkspaces, null);
			//
			// toolStripMenuItem6
			//
			toolStripMenuItem6.Name = "toolStripMenuItem6";
			toolStripMenuItem6.Size = new System.Drawing.Size(221, 6);
			toolTips.SetToolTipImage(toolStripMenuItem6, null);
			//
			// mnuFileSaveWorkspace
			//
			mnuFileSaveWorkspace.Image = (System.Drawing.Image)resources.GetObject("mnuFileSaveWorkspace.Image");
			mnuFileSaveWorkspace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileSaveWorkspace.Name = "mnuFileSaveWorkspace";
			mnuFileSaveWorkspace.Size = new System.Drawing.Size(224, 22);
			mnuFileSaveWorkspace.Text = "$1216 Save Workspace";
			toolTips.SetToolTipImage(mnuFileSaveWorkspace, null);
			mnuFileSaveWorkspace.Click += new System.EventHandler(mnuFileSaveWorkspace_Click);
			//
			// cmdFileSaveAs
			//
			cmdFileSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileSaveAs.Name = "cmdFileSaveAs";
			cmdFileSaveAs.Size = new System.Drawing.Size(224, 22);
			cmdFileSaveAs.Text = "$1117 Save Workspace As...";
			toolTips.SetToolTipImage(cmdFileSaveAs, null);
			cmdFileSaveAs.Click += new System.EventHandler(cmdFileSaveAs_Click);
			//
			// toolStripSeparator1
			//
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
			toolTips.SetToolTipImage(toolStripSeparator1, null);
			//
			// mnuFilePageSetup
			//
			mnuFilePageSetup.Image = (System.Drawing.Image)Properties.Resources.FilePageSetup;
			mnuFilePageSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFilePageSetup.Name = "mnuFilePageSetup";
			mnuFilePageSetup.Size = new System.Drawing.Size(224, 22);
			mnuFilePageSetup.Text = "$1397 Page Setup...";
			toolTips.SetToolTipImage(mnuFilePageSetup, null);
			mnuFilePageSetup.Click += new System.EventHandler(mnuFilePageSetup_Click);
			//
			// mnuFilePrint
			//
			mnuFilePrint.Image = (System.Drawing.Image)Properties.Resources.Print;
			mnuFilePrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFilePrint.Name = "mnuFilePrint";
			mnuFilePrint.Size = new System.Drawing.Size(224, 22);
			mnuFilePrint.Text = "$1398 Print...";
			toolTips.SetToolTipImage(mnuFilePrint, null);
			mnuFilePrint.Click += new System.EventHandler(mnuFilePrint_Click);
			//
			// mnuFilePrintPreview
			//
			mnuFilePrintPreview.Image = (System.Drawing.Image)Properties.Resources.FilePreview;
			mnuFilePrintPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFilePrintPreview.Name = "mnuFilePrintPreview";
			mnuFilePrintPreview.Size = new System.Drawing.Size(224, 22);
			mnuFilePrintPreview.Text = "$1399 Print Preview...";
			toolTips.SetToolTipImage(mnuFilePrintPreview, null);
			mnuFilePrintPreview.Click += new System.EventHandler(mnuFilePrintPreview_Click);
			//
			// toolStripMenuItem4
			//
			toolStripMenuItem4.Name = "toolStripMenuItem4";
			toolStripMenuItem4.Size = new System.Drawing.Size(221, 6);
			toolTips.SetToolTipImage(toolStripMenuItem4, null);
			//
			// mnuFileImport
			//
			mnuFileImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        cmdFileImportDXF,
			        mnuFileImportKXL,
			        probeToolStripMenuItem,
			        mnuFileImportGeometries,
			        mnuFileImportCreaform});
			mnuFileImport.Image = (System.Drawing.Image)Properties.Resources.FileImport;
			mnuFileImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileImport.Name = "mnuFileImport";
			mnuFileImport.Size = new System.Drawing.Size(224, 22);
			mnuFileImport.Text = "$1278 Import...";
			toolTips.SetToolTipImage(mnuFileImport, null);
			//
			// cmdFileImportDXF
			//
			cmdFileImportDXF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileImportDXF.Name = "cmdFileImportDXF";
			cmdFileImportDXF.Size = new System.Drawing.Size(156, 22);
			cmdFileImportDXF.Text = "Autodesk...";
			toolTips.SetToolTipImage(cmdFileImportDXF, null);
			cmdFileImportDXF.Click += new System.EventHandler(cmdFileImportDXF_Click);
			//
			// mnuFileImportKXL
			//
			mnuFileImportKXL.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileImportKXL.Name = "mnuFileImportKXL";
			mnuFileImportKXL.Size = new System.Drawing.Size(156, 22);
			mnuFileImportKXL.Text = "KXL...";
			toolTips.SetToolTipImage(mnuFileImportKXL, null);
			mnuFileImportKXL.Click += new System.EventHandler(mnuFileImportKXL_Click);
			//
			// probeToolStripMenuItem
			//
			probeToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			probeToolStripMenuItem.Name = "probeToolStripMenuItem";
			probeToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			probeToolStripMenuItem.Text = "$1401 Probe...";
			toolTips.SetToolTipImage(probeToolStripMenuItem, null);
			probeToolStripMenuItem.Click += new System.EventHandler(probeToolStripMenuItem_Click);
			//
			// mnuFileImportGeometries
			//
			mnuFileImportGeometries.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileImportGeometries.Name = "mnuFileImportGeometries";
			mnuFileImportGeometries.Size = new System.Drawing.Size(156, 22);
			mnuFileImportGeometries.Text = "$1467 Layers...";
			toolTips.SetToolTipImage(mnuFileImportGeometries, null);
			mnuFileImportGeometries.Click += new System.EventHandler(mnuFileImportGeometries_Click);
			//
			// mnuFileImportCreaform
			//
			mnuFileImportCreaform.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileImportCreaform.Name = "mnuFileImportCreaform";
			mnuFileImportCreaform.Size = new System.Drawing.Size(156, 22);
			mnuFileImportCreaform.Text = "Creaform...";
			toolTips.SetToolTipImage(mnuFileImportCreaform, null);
			mnuFileImportCreaform.Visible = false;
			mnuFileImportCreaform.Click += new System.EventHandler(mnuFileImportCreaform_Click);
			//
			// mnuFileExport
			//
			mnuFileExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuFileExportAutodesk,
			        mnuExportInstrumentConfiguration,
			        cmdFileExportDrawing,
			        cmdFileExportDXF,
			        mnuFileExportTDScan,
			        mnuFileExportGeometries,
			        mnuFileExportSVG});
			mnuFileExport.Image = (System.Drawing.Image)Properties.Resources.FileExport;
			mnuFileExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileExport.Name = "mnuFileExport";
			mnuFileExport.Size = new System.Drawing.Size(224, 22);
			mnuFileExport.Text = "$1402 Export";
			toolTips.SetToolTipImage(mnuFileExport, null);
			//
			// mnuFileExportAutodesk
			//
			mnuFileExportAutodesk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileExportAutodesk.Name = "mnuFileExportAutodesk";
			mnuFileExportAutodesk.Size = new System.Drawing.Size(260, 22);
			mnuFileExportAutodesk.Text = "Autodesk...";
			toolTips.SetToolTipImage(mnuFileExportAutodesk, null);
			mnuFileExportAutodesk.Click += new System.EventHandler(mnuFileExportAutodesk_Click);
			//
			// mnuExportInstrumentConfiguration
			//
			mnuExportInstrumentConfiguration.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuExportInstrumentConfiguration.Name = "mnuExportInstrumentConfiguration";
			mnuExportInstrumentConfiguration.Size = new System.Drawing.Size(260, 22);
			mnuExportInstrumentConfiguration.Text = "$1404 Instrument Configuration...";
			toolTips.SetToolTipImage(mnuExportInstrumentConfiguration, null);
			mnuExportInstrumentConfiguration.Click += new System.EventHandler(mnuExportInstrumentConfiguration_Click);
			//
			// cmdFileExportDrawing
			//
			cmdFileExportDrawing.Image = (System.Drawing.Image)resources.GetObject("cmdFileExportDrawing.Image");
			cmdFileExportDrawing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileExportDrawing.Name = "cmdFileExportDrawing";
			cmdFileExportDrawing.Size = new System.Drawing.Size(260, 22);
			cmdFileExportDrawing.Text = "$1053 Export Drawing...";
			toolTips.SetToolTipImage(cmdFileExportDrawing, null);
			cmdFileExportDrawing.Click += new System.EventHandler(cmdFileExportDrawing_Click);
			//
			// cmdFileExportDXF
			//
			cmdFileExportDXF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileExportDXF.Name = "cmdFileExportDXF";
			cmdFileExportDXF.Size = new System.Drawing.Size(260, 22);
			cmdFileExportDXF.Text = "Simplified DXF...";
			toolTips.SetToolTipImage(cmdFileExportDXF, null);
			cmdFileExportDXF.Click += new System.EventHandler(cmdFileExportDXF_Click);
			//
			// mnuFileExportTDScan
			//
			mnuFileExportTDScan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileExportTDScan.Name = "mnuFileExportTDScan";
			mnuFileExportTDScan.Size = new System.Drawing.Size(260, 22);
			mnuFileExportTDScan.Text = "$1403 TD-Scan Configuration...";
			toolTips.SetToolTipImage(mnuFileExportTDScan, null);
			mnuFileExportTDScan.Click += new System.EventHandler(mnuFileExportTDScan_Click);
			//
			// mnuFileExportGeometries
			//
			mnuFileExportGeometries.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileExportGeometries.Name = "mnuFileExportGeometries";
			mnuFileExportGeometries.Size = new System.Drawing.Size(260, 22);
			mnuFileExportGeometries.Text = "$1467 Layers...";
			toolTips.SetToolTipImage(mnuFileExportGeometries, null);
			mnuFileExportGeometries.Click += new System.EventHandler(mnuFileExportGeometries_Click);
			//
			// mnuFileExportSVG
			//
			mnuFileExportSVG.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileExportSVG.Name = "mnuFileExportSVG";
			mnuFileExportSVG.Size = new System.Drawing.Size(260, 22);
			mnuFileExportSVG.Text = "SVG...";
			toolTips.SetToolTipImage(mnuFileExportSVG, null);
			mnuFileExportSVG.Click += new System.EventHandler(mnuFileExportSVG_Click);
			//
			// toolStripMenuItem5
			//
			toolStripMenuItem5.Name = "toolStripMenuItem5";
			toolStripMenuItem5.Size = new System.Drawing.Size(221, 6);
			toolTips.SetToolTipImage(toolStripMenuItem5, null);
			//
			// mnuFileReport
			//
			mnuFileReport.Image = (System.Drawing.Image)Properties.Resources.Report;
			mnuFileReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileReport.Name = "mnuFileReport";
			mnuFileReport.Size = new System.Drawing.Size(224, 22);
			mnuFileReport.Text = "$1054 Report...";
			toolTips.SetToolTipImage(mnuFileReport, null);
			mnuFileReport.Click += new System.EventHandler(cmdReport_Click);
			//
			// mnuFileDocInfo
			//
			mnuFileDocInfo.Image = (System.Drawing.Image)Properties.Resources.DocInfo;
			mnuFileDocInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileDocInfo.Name = "mnuFileDocInfo";
			mnuFileDocInfo.Size = new System.Drawing.Size(224, 22);
			mnuFileDocInfo.Text = "$1075 Document Info...";
			toolTips.SetToolTipImage(mnuFileDocInfo, null);
			mnuFileDocInfo.Click += new System.EventHandler(cmdFileDocInfo_Click);
			//
			// toolStripMenuItem1
			//
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.Size = new System.Drawing.Size(221, 6);
			toolTips.SetToolTipImage(toolStripMenuItem1, null);
			//
			// mnuFileExit
			//
			mnuFileExit.Image = (System.Drawing.Image)resources.GetObject("mnuFileExit.Image");
			mnuFileExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuFileExit.Name = "mnuFileExit";
			mnuFileExit.Size = new System.Drawing.Size(224, 22);
			mnuFileExit.Text = "$1027 Exit";
			toolTips.SetToolTipImage(mnuFileExit, null);
			mnuFileExit.Click += new System.EventHandler(exitToolStripMenuItem_Click);
			//
			// mnuEdit
			//
			mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuEditUndo,
			        mnuEditRedo,
			        toolStripSeparator5,
			        mnuSnapshot});
			mnuEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuEdit.Name = "mnuEdit";
			mnuEdit.Size = new System.Drawing.Size(78, 19);
			mnuEdit.Text = "$1690 Edit";
			toolTips.SetToolTipImage(mnuEdit, null);
			//
			// mnuEditUndo
			//
			mnuEditUndo.Image = (System.Drawing.Image)Properties.Resources.Edit_Undo;
			mnuEditUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuEditUndo.Name = "mnuEditUndo";
			mnuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			mnuEditUndo.Size = new System.Drawing.Size(180, 22);
			mnuEditUndo.Text = "$1392 Undo";
			toolTips.SetToolTipImage(mnuEditUndo, null);
			mnuEditUndo.Click += new System.EventHandler(mnuEditUndo_Click);
			//
			// mnuEditRedo
			//
			mnuEditRedo.Image = (System.Drawing.Image)Properties.Resources.Edit_Redo;
			mnuEditRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuEditRedo.Name = "mnuEditRedo";
			mnuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			mnuEditRedo.Size = new System.Drawing.Size(180, 22);
			mnuEditRedo.Text = "$1393 Redo";
			toolTips.SetToolTipImage(mnuEditRedo, null);
			mnuEditRedo.Click += new System.EventHandler(mnuEditRedo_Click);
			//
			// toolStripSeparator5
			//
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
			toolTips.SetToolTipImage(toolStripSeparator5, null);
			//
			// mnuSnapshot
			//
			mnuSnapshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuSnapshotImage,
			        mnuSnapshotMetafile});
			mnuSnapshot.Image = (System.Drawing.Image)Properties.Resources.SnapShot;
			mnuSnapshot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuSnapshot.Name = "mnuSnapshot";
			mnuSnapshot.Size = new System.Drawing.Size(180, 22);
			mnuSnapshot.Text = "$1691 Snapshot";
			toolTips.SetToolTipImage(mnuSnapshot, null);
			//
			// mnuSnapshotImage
			//
			mnuSnapshotImage.Image = (System.Drawing.Image)Properties.Resources.CopyDrawingImage;
			mnuSnapshotImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuSnapshotImage.Name = "mnuSnapshotImage";
			mnuSnapshotImage.Size = new System.Drawing.Size(188, 22);
			mnuSnapshotImage.Text = "$1410 Copy Image";
			toolTips.SetToolTipImage(mnuSnapshotImage, null);
			mnuSnapshotImage.Click += new System.EventHandler(cmdEditCopyImage_Click);
			//
			// mnuSnapshotMetafile
			//
			mnuSnapshotMetafile.Image = (System.Drawing.Image)Properties.Resources.CopyDrawingMetafile;
			mnuSnapshotMetafile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuSnapshotMetafile.Name = "mnuSnapshotMetafile";
			mnuSnapshotMetafile.Size = new System.Drawing.Size(188, 22);
			mnuSnapshotMetafile.Text = "$1411 Copy Metafile";
			toolTips.SetToolTipImage(mnuSnapshotMetafile, null);
			mnuSnapshotMetafile.Click += new System.EventHandler(cmdEditCopyMetafile_Click);
			//
			// mnuDrawingSet
			//
			mnuDrawingSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuDrawingSetAdd,
			        mnuDrawingSetRemove,
			        mnuDrawingSetProperties});
			mnuDrawingSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuDrawingSet.Name = "mnuDrawingSet";
			mnuDrawingSet.Size = new System.Drawing.Size(69, 19);
			mnuDrawingSet.Text = "Drawings";
			toolTips.SetToolTipImage(mnuDrawingSet, null);
			//
			// mnuDrawingSetAdd
			//
			mnuDrawingSetAdd.Image = (System.Drawing.Image)Properties.Resources.DrawingAdd;
			mnuDrawingSetAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuDrawingSetAdd.Name = "mnuDrawingSetAdd";
			mnuDrawingSetAdd.Size = new System.Drawing.Size(176, 22);
			mnuDrawingSetAdd.Text = "Add Drawing...";
			toolTips.SetToolTipImage(mnuDrawingSetAdd, null);
			mnuDrawingSetAdd.Click += new System.EventHandler(cmdDrawingAdd_Click);
			//
			// mnuDrawingSetRemove
			//
			mnuDrawingSetRemove.Image = (System.Drawing.Image)Properties.Resources.DrawingRemove;
			mnuDrawingSetRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuDrawingSetRemove.Name = "mnuDrawingSetRemove";
			mnuDrawingSetRemove.Size = new System.Drawing.Size(176, 22);
			mnuDrawingSetRemove.Text = "Remove Drawing...";
			toolTips.SetToolTipImage(mnuDrawingSetRemove, null);
			mnuDrawingSetRemove.Click += new System.EventHandler(cmdDrawingRemove_Click);
			//
			// mnuDrawingSetProperties
			//
			mnuDrawingSetProperties.Image = (System.Drawing.Image)Properties.Resources.DrawingProperties;
			mnuDrawingSetProperties.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuDrawingSetProperties.Name = "mnuDrawingSetProperties";
			mnuDrawingSetProperties.Size = new System.Drawing.Size(176, 22);
			mnuDrawingSetProperties.Text = "Properties...";
			toolTips.SetToolTipImage(mnuDrawingSetProperties, null);
			mnuDrawingSetProperties.Click += new System.EventHandler(mnuDrawingSetProperties_Click);
			//
			// mnuTools
			//
			mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuToolsCommandPrompt,
			        cmdToolsGeometryInspector,
			        toolStripMenuItem3,
			        cmdToolConvertSimplePieceToCustom,
			        cmdToolsDeleteDuplicateGeometries,
			        mnuToolsConstructTopView,
			        mnuToolsSimplifyPolyline,
			        mnuToolsTargetBoreLines,
			        mnuToolsStandardCalBlockDesign,
			        mnuToolsZonalCalibrationBlockDesigner,
			        toolStripSeparator2,
			        mnuToolsAddOnManager,
			        cmdOptions});
			mnuTools.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuTools.Name = "mnuTools";
			mnuTools.Size = new System.Drawing.Size(84, 19);
			mnuTools.Text = "$1390 Tools";
			toolTips.SetToolTipImage(mnuTools, null);
			mnuTools.DropDownOpening += new System.EventHandler(mnuTools_DropDownOpening);
			//
			// mnuToolsCommandPrompt
			//
			mnuToolsCommandPrompt.CheckOnClick = true;
			mnuToolsCommandPrompt.Image = (System.Drawing.Image)Properties.Resources.CommandPrompt;
			mnuToolsCommandPrompt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsCommandPrompt.Name = "mnuToolsCommandPrompt";
			mnuToolsCommandPrompt.Size = new System.Drawing.Size(293, 22);
			mnuToolsCommandPrompt.Text = "$1693 Command Prompt";
			toolTips.SetToolTipImage(mnuToolsCommandPrompt, null);
			mnuToolsCommandPrompt.Click += new System.EventHandler(mnuToolsCommandPrompt_Click);
			//
			// cmdToolsGeometryInspector
			//
			cmdToolsGeometryInspector.Image = (System.Drawing.Image)Properties.Resources.Properties;
			cmdToolsGeometryInspector.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolsGeometryInspector.Name = "cmdToolsGeometryInspector";
			cmdToolsGeometryInspector.Size = new System.Drawing.Size(293, 22);
			cmdToolsGeometryInspector.Text = "$1395 Geometry Inspector";
			toolTips.SetToolTipImage(cmdToolsGeometryInspector, null);
			cmdToolsGeometryInspector.Click += new System.EventHandler(cmdToolsGeometryInspector_Click);
			//
			// toolStripMenuItem3
			//
			toolStripMenuItem3.Name = "toolStripMenuItem3";
			toolStripMenuItem3.Size = new System.Drawing.Size(290, 6);
			toolTips.SetToolTipImage(toolStripMenuItem3, null);
			//
			// cmdToolConvertSimplePieceToCustom
			//
			cmdToolConvertSimplePieceToCustom.Image = (System.Drawing.Image)Properties.Resources.ConvertPieceToCustom;
			cmdToolConvertSimplePieceToCustom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolConvertSimplePieceToCustom.Name = "cmdToolConvertSimplePieceToCustom";
			cmdToolConvertSimplePieceToCustom.Size = new System.Drawing.Size(293, 22);
			cmdToolConvertSimplePieceToCustom.Text = "$1394 Convert Simple Piece to Custom";
			toolTips.SetToolTipImage(cmdToolConvertSimplePieceToCustom, null);
			cmdToolConvertSimplePieceToCustom.Click += new System.EventHandler(cmdToolConvertSimplePieceToCustom_Click);
			//
			// cmdToolsDeleteDuplicateGeometries
			//
			cmdToolsDeleteDuplicateGeometries.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolsDeleteDuplicateGeometries.Name = "cmdToolsDeleteDuplicateGeometries";
			cmdToolsDeleteDuplicateGeometries.Size = new System.Drawing.Size(293, 22);
			cmdToolsDeleteDuplicateGeometries.Text = "$1396 Delete Duplicate Geometries";
			toolTips.SetToolTipImage(cmdToolsDeleteDuplicateGeometries, null);
			cmdToolsDeleteDuplicateGeometries.Click += new System.EventHandler(cmdToolsDeleteDuplicateGeometries_Click);
			//
			// mnuToolsConstructTopView
			//
			mnuToolsConstructTopView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsConstructTopView.Name = "mnuToolsConstructTopView";
			mnuToolsConstructTopView.Size = new System.Drawing.Size(293, 22);
			mnuToolsConstructTopView.Text = "$1694 Construct Top View";
			toolTips.SetToolTipImage(mnuToolsConstructTopView, null);
			mnuToolsConstructTopView.Click += new System.EventHandler(mnuToolsConstructTopView_Click);
			//
			// mnuToolsSimplifyPolyline
			//
			mnuToolsSimplifyPolyline.Image = (System.Drawing.Image)Properties.Resources.SimplifyPolyline;
			mnuToolsSimplifyPolyline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsSimplifyPolyline.Name = "mnuToolsSimplifyPolyline";
			mnuToolsSimplifyPolyline.Size = new System.Drawing.Size(293, 22);
			mnuToolsSimplifyPolyline.Text = "Simplify Poly-Geometry";
			toolTips.SetToolTipImage(mnuToolsSimplifyPolyline, null);
			mnuToolsSimplifyPolyline.Click += new System.EventHandler(mnuToolsSimplifyPolyline_Click);
			//
			// mnuToolsTargetBoreLines
			//
			mnuToolsTargetBoreLines.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsTargetBoreLines.Name = "mnuToolsTargetBoreLines";
			mnuToolsTargetBoreLines.Size = new System.Drawing.Size(293, 22);
			mnuToolsTargetBoreLines.Text = "Create Target Bore Lines";
			toolTips.SetToolTipImage(mnuToolsTargetBoreLines, null);
			mnuToolsTargetBoreLines.Click += new System.EventHandler(mnuToolsTargetBoreLines_Click);
			//
			// mnuToolsStandardCalBlockDesign
			//
			mnuToolsStandardCalBlockDesign.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsStandardCalBlockDesign.Name = "mnuToolsStandardCalBlockDesign";
			mnuToolsStandardCalBlockDesign.Size = new System.Drawing.Size(293, 22);
			mnuToolsStandardCalBlockDesign.Text = "Standard Calibration Block Designer...";
			toolTips.SetToolTipImage(mnuToolsStandardCalBlockDesign, null);
			mnuToolsStandardCalBlockDesign.Click += new System.EventHandler(mnuToolsStandardCalibrationBlockDesigner_Click);
			//
			// mnuToolsZonalCalibrationBlockDesigner
			//
			mnuToolsZonalCalibrationBlockDesigner.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsZonalCalibrationBlockDesigner.Name = "mnuToolsZonalCalibrationBlockDesigner";
			mnuToolsZonalCalibrationBlockDesigner.Size = new System.Drawing.Size(293, 22);
			mnuToolsZonalCalibrationBlockDesigner.Text = "$1843 Zonal Calibration Block Designer...";
			toolTips.SetToolTipImage(mnuToolsZonalCalibrationBlockDesigner, null);
			mnuToolsZonalCalibrationBlockDesigner.Click += new System.EventHandler(mnuToolsZonalCalibrationBlockDesigner_Click);
			//
			// toolStripSeparator2
			//
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(290, 6);
			toolTips.SetToolTipImage(toolStripSeparator2, null);
			//
			// mnuToolsAddOnManager
			//
			mnuToolsAddOnManager.Image = (System.Drawing.Image)Properties.Resources.AddOn;
			mnuToolsAddOnManager.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuToolsAddOnManager.Name = "mnuToolsAddOnManager";
			mnuToolsAddOnManager.Size = new System.Drawing.Size(293, 22);
			mnuToolsAddOnManager.Text = "$1516 Add-on Manager...";
			toolTips.SetToolTipImage(mnuToolsAddOnManager, null);
			mnuToolsAddOnManager.Click += new System.EventHandler(mnuToolsAddOnManager_Click);
			//
			// cmdOptions
			//
			cmdOptions.Image = (System.Drawing.Image)resources.GetObject("cmdOptions.Image");
			cmdOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdOptions.Name = "cmdOptions";
			cmdOptions.Size = new System.Drawing.Size(293, 22);
			cmdOptions.Text = "$1055 Options...";
			toolTips.SetToolTipImage(cmdOptions, null);
			cmdOptions.Click += new System.EventHandler(cmdOptions_Click);
			//
			// mnuHelp
			//
			mnuHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mhuHelpContents,
			        mnuHelpIndex,
			        toolStripMenuItem2,
			        zennoRiaZONALToolStripMenuItem,
			        cmdHelpUpdate,
			        cmdHelpReleaseHistory,
			        toolStripMenuItem7,
			        cmdHelpSupport,
			        cmdHelpDeactivate,
			        cmdHelpLocalization,
			        mnuAdmin,
			        toolStripSeparator8,
			        mnuHelpAbout});
			mnuHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuHelp.Name = "mnuHelp";
			mnuHelp.Size = new System.Drawing.Size(82, 19);
			mnuHelp.Text = "$1056 Help";
			toolTips.SetToolTipImage(mnuHelp, null);
			//
			// mhuHelpContents
			//
			mhuHelpContents.Image = (System.Drawing.Image)resources.GetObject("mhuHelpContents.Image");
			mhuHelpContents.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mhuHelpContents.Name = "mhuHelpContents";
			mhuHelpContents.Size = new System.Drawing.Size(222, 22);
			mhuHelpContents.Text = "$1057 Contents";
			toolTips.SetToolTipImage(mhuHelpContents, null);
			mhuHelpContents.Click += new System.EventHandler(mhuHelpContents_Click);
			//
			// mnuHelpIndex
			//
			mnuHelpIndex.Image = (System.Drawing.Image)resources.GetObject("mnuHelpIndex.Image");
			mnuHelpIndex.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuHelpIndex.Name = "mnuHelpIndex";
			mnuHelpIndex.Size = new System.Drawing.Size(222, 22);
			mnuHelpIndex.Text = "$1405 Index";
			toolTips.SetToolTipImage(mnuHelpIndex, null);
			mnuHelpIndex.Visible = false;
			mnuHelpIndex.Click += new System.EventHandler(mnuHelpIndex_Click);
			//
			// toolStripMenuItem2
			//
			toolStripMenuItem2.Name = "toolStripMenuItem2";
			toolStripMenuItem2.Size = new System.Drawing.Size(219, 6);
			toolTips.SetToolTipImage(toolStripMenuItem2, null);
			//
			// zennoRiaZONALToolStripMenuItem
			//
			zennoRiaZONALToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        mnuZONALLicenseActivate,
			        mnuZONALLicenseDeactivate});
			zennoRiaZONALToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			zennoRiaZONALToolStripMenuItem.Name = "zennoRiaZONALToolStripMenuItem";
			zennoRiaZONALToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
			zennoRiaZONALToolStripMenuItem.Text = "ZennoRia ZONAL";
			toolTips.SetToolTipImage(zennoRiaZONALToolStripMenuItem, null);
			zennoRiaZONALToolStripMenuItem.Visible = false;

			//
			// mnuZONALLicenseActivate
			//
			mnuZONALLicenseActivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuZONALLicenseActivate.Name = "mnuZONALLicenseActivate";
			mnuZONALLicenseActivate.Size = new System.Drawing.Size(225, 22);
			mnuZONALLicenseActivate.Text = "Activate ZONAL License...";
			toolTips.SetToolTipImage(mnuZONALLicenseActivate, null);
			mnuZONALLicenseActivate.Click += new System.EventHandler(mnuZONALLicenseActivate_Click);
			//
			// mnuZONALLicenseDeactivate
			//
			mnuZONALLicenseDeactivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuZONALLicenseDeactivate.Name = "mnuZONALLicenseDeactivate";
			mnuZONALLicenseDeactivate.Size = new System.Drawing.Size(225, 22);
			mnuZONALLicenseDeactivate.Text = "Deactivate ZONAL License...";
			toolTips.SetToolTipImage(mnuZONALLicenseDeactivate, null);
			mnuZONALLicenseDeactivate.Click += new System.EventHandler(mnuZONALLicenseDeactivate_Click);
			//
			// cmdHelpUpdate
			//
			cmdHelpUpdate.Image = (System.Drawing.Image)resources.GetObject("cmdHelpUpdate.Image");
			cmdHelpUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdHelpUpdate.Name = "cmdHelpUpdate";
			cmdHelpUpdate.Size = new System.Drawing.Size(222, 22);
			cmdHelpUpdate.Text = "$1058 Check for Update...";
			toolTips.SetToolTipImage(cmdHelpUpdate, null);
			cmdHelpUpdate.Click += new System.EventHandler(cmdHelpUpdate_Click);
			//
			// cmdHelpReleaseHistory
			//
			cmdHelpReleaseHistory.Image = (System.Drawing.Image)resources.GetObject("cmdHelpReleaseHistory.Image");
			cmdHelpReleaseHistory.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdHelpReleaseHistory.Name = "cmdHelpReleaseHistory";
			cmdHelpReleaseHistory.Size = new System.Drawing.Size(222, 22);
			cmdHelpReleaseHistory.Text = "$1059 Release History...";
			toolTips.SetToolTipImage(cmdHelpReleaseHistory, null);
			cmdHelpReleaseHistory.Visible = false;
			cmdHelpReleaseHistory.Click += new System.EventHandler(cmdHelpReleaseHistory_Click);
			//
			// toolStripMenuItem7
			//
			toolStripMenuItem7.Name = "toolStripMenuItem7";
			toolStripMenuItem7.Size = new System.Drawing.Size(219, 6);
			toolTips.SetToolTipImage(toolStripMenuItem7, null);
			//
			// cmdHelpSupport
			//
			cmdHelpSupport.Image = (System.Drawing.Image)Properties.Resources.Support;
			cmdHelpSupport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdHelpSupport.Name = "cmdHelpSupport";
			cmdHelpSupport.Size = new System.Drawing.Size(222, 22);
			cmdHelpSupport.Text = "$1175 Support...";
			toolTips.SetToolTipImage(cmdHelpSupport, null);
			cmdHelpSupport.Click += new System.EventHandler(cmdHelpSupport_Click);
			//
			// cmdHelpDeactivate
			//
			cmdHelpDeactivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdHelpDeactivate.Name = "cmdHelpDeactivate";
			cmdHelpDeactivate.Size = new System.Drawing.Size(222, 22);
			cmdHelpDeactivate.Text = "$1406 Deactivate License...";
			toolTips.SetToolTipImage(cmdHelpDeactivate, null);
			cmdHelpDeactivate.Click += new System.EventHandler(cmdHelpDeactivate_Click);
			//
			// cmdHelpLocalization
			//
			cmdHelpLocalization.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdHelpLocalization.Name = "cmdHelpLocalization";
			cmdHelpLocalization.Size = new System.Drawing.Size(222, 22);
			cmdHelpLocalization.Text = "$1407 Localization...";
			toolTips.SetToolTipImage(cmdHelpLocalization, null);
			cmdHelpLocalization.Click += new System.EventHandler(cmdHelpLocalization_Click);
			//
			// mnuAdmin
			//
			mnuAdmin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        cmdSetScreenshotSize,
			        cmdAdminScreen1024x768,
			        cmdAdminScreen1280x1024});
			mnuAdmin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuAdmin.Name = "mnuAdmin";
			mnuAdmin.Size = new System.Drawing.Size(222, 22);
			mnuAdmin.Text = "$1408 Admin";
			toolTips.SetToolTipImage(mnuAdmin, null);
			//
			// cmdSetScreenshotSize
			//
			cmdSetScreenshotSize.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdSetScreenshotSize.Name = "cmdSetScreenshotSize";
			cmdSetScreenshotSize.Size = new System.Drawing.Size(218, 22);
			cmdSetScreenshotSize.Text = "$1409 Set Screenshot Size";
			toolTips.SetToolTipImage(cmdSetScreenshotSize, null);
			cmdSetScreenshotSize.Click += new System.EventHandler(cmdSetScreenshotSize_Click);
			//
			// cmdAdminScreen1024x768
			//
			cmdAdminScreen1024x768.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdAdminScreen1024x768.Name = "cmdAdminScreen1024x768";
			cmdAdminScreen1024x768.Size = new System.Drawing.Size(218, 22);
			cmdAdminScreen1024x768.Text = "Screen 1024 x 768";
			toolTips.SetToolTipImage(cmdAdminScreen1024x768, null);
			cmdAdminScreen1024x768.Click += new System.EventHandler(cmdAdminScreen1024x768_Click);
			//
			// cmdAdminScreen1280x1024
			//
			cmdAdminScreen1280x1024.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdAdminScreen1280x1024.Name = "cmdAdminScreen1280x1024";
			cmdAdminScreen1280x1024.Size = new System.Drawing.Size(218, 22);
			cmdAdminScreen1280x1024.Text = "Screen 1280 x 1024";
			toolTips.SetToolTipImage(cmdAdminScreen1280x1024, null);
			cmdAdminScreen1280x1024.Click += new System.EventHandler(cmdAdminScreen1280x1024_Click);
			//
			// toolStripSeparator8
			//
			toolStripSeparator8.Name = "toolStripSeparator8";
			toolStripSeparator8.Size = new System.Drawing.Size(219, 6);
			toolTips.SetToolTipImage(toolStripSeparator8, null);
			//
			// mnuHelpAbout
			//
			mnuHelpAbout.Image = (System.Drawing.Image)resources.GetObject("mnuHelpAbout.Image");
			mnuHelpAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mnuHelpAbout.Name = "mnuHelpAbout";
			mnuHelpAbout.Size = new System.Drawing.Size(222, 22);
			mnuHelpAbout.Text = "$1060 About...";
			toolTips.SetToolTipImage(mnuHelpAbout, null);
			mnuHelpAbout.Click += new System.EventHandler(mnuHelpAbout_Click);
			//
			// CadSurface
			//
			CadSurface.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			CadSurface.BackColor = System.Drawing.Color.White;
			CadSurface.CrosshairStyle = MiraRa.CrosshairStyles.Classical;
			CadSurface.Cursor = System.Windows.Forms.Cursors.Default;
			gesgGraphic3.Category = MiraRa.GeometryCategories.GeometryComplex;
			gesgGraphic3.Color = System.Drawing.Color.Black;
			gesgGraphic3.Density = 0F;
			gesgGraphic3.ExtrudeDepth = 0D;
			gesgGraphic3.ExtrudeFrom = MiraRa.ExtrudeFromModes.ExtrudeFrom_Plane;
			gesgGraphic3.ExtrudeZ = 0D;
			gesgGraphic3.FillStyle = null;
			gesgGraphic3.Hide3D = false;
			gesgGraphic3.LineColor = System.Drawing.Color.Black;
			gesgGraphic3.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			gesgGraphic3.LineEndCap = System.Drawing.Drawing2D.LineCap.Flat;
			gesgGraphic3.LineStartCap = System.Drawing.Drawing2D.LineCap.Flat;
			gesgGraphic3.LineWidth = 1F;
			gesgGraphic3.MaterialName = "";
			gesgGraphic3.Name = "";
			gesgGraphic3.Reflective = false;
			gesgGraphic3.Refractive = false;
			gesgGraphic3.Tag = "";
			gesgGraphic3.TagObject = null;
			gesgGraphic3.UUID = "";
			gesgGraphic3.Velocity = 0F;
			gesgGraphic3.VelocityLong = 0F;
			gesgGraphic3.VelocityShear = 0F;
			CadSurface.DefaultGraphicProperties = gesgGraphic3;
			CadSurface.DrawBorder = false;
			CadSurface.EditGeometryMenu = true;
			CadSurface.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			CadSurface.GridColor = System.Drawing.Color.LightGray;
			CadSurface.GridX = 1F;
			CadSurface.GridY = 1F;
			CadSurface.LayerLocked = false;
			CadSurface.Location = new System.Drawing.Point(12, 225);
			CadSurface.MouseWheelMode = MiraRa.MouseZoomModes.ScaleUponXY;
			CadSurface.Name = "CadSurface";
			CadSurface.Pad = 20;
			CadSurface.RetainTool = false;
			CadSurface.ScaleMode = MiraRa.ScaleUnits.mm;
			CadSurface.SelectionBox = true;
			CadSurface.ShowAlignmentMarker = false;
			CadSurface.ShowAnnotations = true;
			CadSurface.ShowAxisLabels = true;
			CadSurface.ShowCLI = false;
			CadSurface.ShowCrossHair = false;
			CadSurface.ShowGeometryInspector = false;
			CadSurface.ShowGrid = false;
			CadSurface.ShowGridAxis = true;
			theHelpProvider.SetShowHelp(CadSurface, true);
			CadSurface.ShowImages = true;
			CadSurface.ShowNextGenFeatures = false;
			CadSurface.ShowRulerMarkers = true;
			CadSurface.ShowRulers = true;
			CadSurface.ShowToolbar = true;
			CadSurface.ShowViewports = true;
			CadSurface.Size = new System.Drawing.Size(610, 313);
			CadSurface.SnapAlign = false;
			CadSurface.SnapGrid = true;
			CadSurface.SnapMidPoint = false;
			CadSurface.SnapNearest = false;
			CadSurface.SnapOrtho = false;
			CadSurface.SnapPoint = false;
			CadSurface.TabIndex = 3;
			toolTips.SetToolTipImage(CadSurface, null);
			CadSurface.ToolChanged += new System.EventHandler(renderBox_ToolChanged);
			CadSurface.FormatDimension += new MiraRa.FormatDimensionArgs(renderBox_FormatDimension);
			CadSurface.FormatPolyDimension += new MiraRa.FormatPolyDimensionArgs(renderBox_FormatPolyDimension);
			CadSurface.GeometriesChanged += new MiraRa.GeometriesChangedArgs(renderBox_GeometriesChanged);
			CadSurface.Prompt += new MiraRa.StatusMessageArgs(renderBox_Prompt);
			CadSurface.PositionChanged += new MiraRa.StatusMessageArgs(renderBox_PositionChanged);
			CadSurface.ProgressChanged += new MiraRa.ProgressChangedHandler(renderBox_ProgressChanged);
			CadSurface.LayerVisibilityChanged += new System.EventHandler(renderBox_LayerVisibilityChanged);
			CadSurface.LayerVisibilityDeleted += new System.EventHandler(renderBox_LayerVisibilityDeleted);
			CadSurface.LayerAdded += new System.EventHandler(renderBox_LayerAdded);
			CadSurface.LayerDeleted += new System.EventHandler(renderBox_LayerDeleted);
			CadSurface.LayerEdited += new System.EventHandler(renderBox_LayerEdited);
			CadSurface.GetPieceMaterialInfo += new MiraRa.GetMaterialInfoArgs(renderBox_GetPieceMaterialInfo);
			CadSurface.CLICommandEntered += CadSurface_CLICommandEntered;
			CadSurface.MouseLeave += new System.EventHandler(renderBox_MouseLeave);
			//
			// menuUndo
			//
			menuUndo.Name = "menuUndo";
			menuUndo.OwnerItem = cmdEditUndo;
			menuUndo.Size = new System.Drawing.Size(61, 4);
			toolTips.SetToolTipImage(menuUndo, null);
			//
			// cmdEditRedo
			//
			cmdEditRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdEditRedo.DropDown = menuUndo;
			cmdEditRedo.Image = (System.Drawing.Image)Properties.Resources.Edit_Redo;
			cmdEditRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdEditRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdEditRedo.Name = "cmdEditRedo";
			cmdEditRedo.Size = new System.Drawing.Size(32, 22);
			cmdEditRedo.Text = "toolStripSplitButton2";
			toolTips.SetToolTipImage(cmdEditRedo, null);
			cmdEditRedo.ButtonClick += new System.EventHandler(mnuEditRedo_Click);
			cmdEditRedo.DropDownOpening += new System.EventHandler(cmdEditRedo_BeforeDropDownMenu);
			//
			// cmdEditUndo
			//
			cmdEditUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdEditUndo.DropDown = menuUndo;
			cmdEditUndo.Image = (System.Drawing.Image)Properties.Resources.Edit_Undo;
			cmdEditUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdEditUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdEditUndo.Name = "cmdEditUndo";
			cmdEditUndo.Size = new System.Drawing.Size(32, 22);
			cmdEditUndo.Text = "toolStripSplitButton1";
			toolTips.SetToolTipImage(cmdEditUndo, null);
			cmdEditUndo.ButtonClick += new System.EventHandler(mnuEditUndo_Click);
			cmdEditUndo.DropDownOpening += new System.EventHandler(cmdEditUndo_BeforeDropDownMenu);
			//
			// menuDraw
			//
			menuDraw.MaximumSize = new System.Drawing.Size(135, 0);
			menuDraw.Name = "menuDraw";
			menuDraw.Size = new System.Drawing.Size(61, 4);
			toolTips.SetToolTipImage(menuDraw, null);
			//
			// dlgExportDrawing
			//
			dlgExportDrawing.DefaultExt = "jpg";
			dlgExportDrawing.Filter = "Image (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png|GIF (*.gif)|*.gif|Windows Metafile (*.wmf)|*.wmf|Enhanced Metafile (*.emf)|*.emf";
			dlgExportDrawing.FilterIndex = 2;
			dlgExportDrawing.Tag = "";
			dlgExportDrawing.Title = "Export Image";
			//
			// timerAutoUpdateCheck
			//
			timerAutoUpdateCheck.Tick += new System.EventHandler(timerAutoUpdateCheck_Tick);
			//
			// timerHASPCheck
			//
			timerHASPCheck.Interval = 20000;
			timerHASPCheck.Tick += new System.EventHandler(timerHASPCheck_Tick);
			//
			// cmdEditCopyMetafile
			//
			cmdEditCopyMetafile.Image = (System.Drawing.Image)resources.GetObject("cmdEditCopyMetafile.Image");
			cmdEditCopyMetafile.Name = "cmdEditCopyMetafile";
			cmdEditCopyMetafile.Size = new System.Drawing.Size(109, 25);
			cmdEditCopyMetafile.Text = "$1411 Copy Metafile";
			toolTips.SetToolTipImage(cmdEditCopyMetafile, null);
			cmdEditCopyMetafile.Click += new System.EventHandler(cmdEditCopyMetafile_Click);
			// 
			// cmdEditCopyImage
			//
			cmdEditCopyImage.Image = (System.Drawing.Image)resources.GetObject("cmdEditCopyImage.Image");
			cmdEditCopyImage.Name = "cmdEditCopyImage";
			cmdEditCopyImage.Size = new System.Drawing.Size(104, 25);
			cmdEditCopyImage.Text = "$1410 Copy Image";
			toolTips.SetToolTipImage(cmdEditCopyImage, null);
			cmdEditCopyImage.Click += new System.EventHandler(cmdEditCopyImage_Click);
			//
			// dlgExportDXF
			//
			dlgExportDXF.DefaultExt = "jpg";
			dlgExportDXF.Filter = "DXF (*.dxf)|*.dxf";
			dlgExportDXF.FilterIndex = 2;
			dlgExportDXF.Tag = "";
			dlgExportDXF.Title = "Export DXF";
			//
			// theSatusBar
			//
			theSatusBar.Font = new System.Drawing.Font("Tahoma", 9F);
			theSatusBar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			theSatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        Progress,
			        lblPrompt,
			        toolStripStatusLabel1,
			        lblPosition,
			        lblUnit,
			        toolStripStatusLabel2});
			theSatusBar.Location = new System.Drawing.Point(0, 573);
			theSatusBar.Name = "theSatusBar";
			theSatusBar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Microsoft;
			theSatusBar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			theSatusBar.ShowButtonAlways = false;
			theSatusBar.ShowDropButtonAlways = false;
			theSatusBar.Size = new System.Drawing.Size(1144, 27);
			theSatusBar.TabIndex = 4;
			theSatusBar.Text = " ";
			toolTips.SetToolTipImage(theSatusBar, null);
			//
			// Progress
			//
			Progress.Name = "Progress";
			Progress.Size = new System.Drawing.Size(300, 16);
			toolTips.SetToolTipImage(Progress, null);
			Progress.Visible = false;
			//
			// lblPrompt
			//
			lblPrompt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			lblPrompt.Name = "lblPrompt";
			lblPrompt.Size = new System.Drawing.Size(960, 17);
			lblPrompt.Spring = true;
			lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			toolTips.SetToolTipImage(lblPrompt, null);
			//
			// toolStripStatusLabel1
			//
			toolStripStatusLabel1.Image = (System.Drawing.Image)Properties.Resources.XY;
			toolStripStatusLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
			toolTips.SetToolTipImage(toolStripStatusLabel1, null);
			//
			// lblPosition
			//
			lblPosition.AutoSize = false;
			lblPosition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblPosition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			lblPosition.Name = "lblPosition";
			lblPosition.Size = new System.Drawing.Size(124, 17);
			toolTips.SetToolTipImage(lblPosition, null);
			//
			// lblUnit
			//
			lblUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lblUnit.Image = (System.Drawing.Image)Properties.Resources.unit_mm;
			lblUnit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			lblUnit.Name = "lblUnit";
			lblUnit.Size = new System.Drawing.Size(27, 17);
			toolTips.SetToolTipImage(lblUnit, null);
			//
			// toolStripStatusLabel2
			//
			toolStripStatusLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			toolStripStatusLabel2.Size = new System.Drawing.Size(11, 17);
			toolStripStatusLabel2.Text = " ";
			toolTips.SetToolTipImage(toolStripStatusLabel2, null);
			//
			// toolBar
			//
			toolBar.AutoSize = false;
			toolBar.ClickThrough = true;
			toolBar.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			toolBar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        cmdWorkspaceNew,
			        cmdWorkspaceLoad,
			        cmdWorkspaceSave,
			        cmdSnapShot,
			        toolStripLabel4,
			        cmdDrawingAdd,
			        cmdDrawingRemove,
			        cmdDrawingCurrent,
			        sepDrawing,
			        cmdFileReport,
			        cmdFileDocInfo,
			        cmdInstrument,
			        cmdShowDefectTable,
			        toolStripLabel2,
			        cmdPieceType,
			        cmdPieceProperties,
			        cmdWeldProperties,
			        sepPiece,
			        cmdAddProbe,
			        sepUndo,
			        cmdEditUndo,
			        cmdEditRedo,
			        cmdToolZoomOut,
			        cmdToolZoomIn,
			        cmdToolWindow,
			        cmdToolZoomFit,
			        cmdToolPan,
			        toolStripSeparator7,
			        cmdView3D,
			        cmdViewTop,
			        cmdViewSide,
			        toolStripLabel1,
			        cmdProbeBarState});
			toolBar.Location = new System.Drawing.Point(0, 24);
			toolBar.Name = "toolBar";
			toolBar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Microsoft;
			toolBar.OverrideBackground = false;
			toolBar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			toolBar.ShowButtonAlways = false;
			toolBar.ShowDropButtonAlways = false;
			toolBar.ShowItemToolTips = false;
			toolBar.Size = new System.Drawing.Size(1144, 30);
			toolBar.SuppressHighlighting = false;
			toolBar.TabIndex = 1;
			toolBar.Text = "plasticToolStrip1";
			toolTips.SetToolTipImage(toolBar, null);
			//
			// cmdWorkspaceNew
			//
			cmdWorkspaceNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdWorkspaceNew.Image = (System.Drawing.Image)Properties.Resources.WorkspaceNew;
			cmdWorkspaceNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdWorkspaceNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdWorkspaceNew.Name = "cmdWorkspaceNew";
			cmdWorkspaceNew.Size = new System.Drawing.Size(23, 22);
			cmdWorkspaceNew.Text = "toolStripButton1";
			toolTips.SetToolTip(cmdWorkspaceNew, "$1050 New Workspace");
			toolTips.SetToolTipImage(cmdWorkspaceNew, null);
			cmdWorkspaceNew.Click += new System.EventHandler(cmdFileNewWorkspace_Click);
			//
			// cmdWorkspaceLoad
			//
			cmdWorkspaceLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdWorkspaceLoad.Image = (System.Drawing.Image)Properties.Resources.FileOpen;
			cmdWorkspaceLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdWorkspaceLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdWorkspaceLoad.Name = "cmdWorkspaceLoad";
			cmdWorkspaceLoad.Size = new System.Drawing.Size(23, 22);
			cmdWorkspaceLoad.Text = "toolStripButton2";
			toolTips.SetToolTip(cmdWorkspaceLoad, "$1052 Open Workspace...");
			toolTips.SetToolTipImage(cmdWorkspaceLoad, null);
			cmdWorkspaceLoad.Click += new System.EventHandler(cmdWorkspaceLoad_Click);
			//
			// cmdWorkspaceSave
			//
			cmdWorkspaceSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdWorkspaceSave.Image = (System.Drawing.Image)Properties.Resources.FileSave;
			cmdWorkspaceSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdWorkspaceSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdWorkspaceSave.Name = "cmdWorkspaceSave";
			cmdWorkspaceSave.Size = new System.Drawing.Size(23, 22);
			cmdWorkspaceSave.Text = "toolStripButton3";
			toolTips.SetToolTip(cmdWorkspaceSave, "$1051 Save Workspace");
			toolTips.SetToolTipImage(cmdWorkspaceSave, null);
			cmdWorkspaceSave.Click += new System.EventHandler(cmdWorkspaceSave_Click);
			//
			// cmdSnapShot
			//
			cmdSnapShot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdSnapShot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			        cmdSnapshotImage,
			        cmdSnapshotMetafile});
			cmdSnapShot.Image = (System.Drawing.Image)Properties.Resources.SnapShot;
			cmdSnapShot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdSnapShot.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdSnapShot.Name = "cmdSnapShot";
			cmdSnapShot.Size = new System.Drawing.Size(32, 22);
			cmdSnapShot.Text = "toolStripSplitButton1";
			toolTips.SetToolTip(cmdSnapShot, "$1691 Snapshot");
			toolTips.SetToolTipImage(cmdSnapShot, null);
			cmdSnapShot.Click += new System.EventHandler(cmdEditCopyImage_Click);
			//
			// cmdSnapshotImage
			//
			cmdSnapshotImage.Image = (System.Drawing.Image)Properties.Resources.CopyDrawingImage;
			cmdSnapshotImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdSnapshotImage.Name = "cmdSnapshotImage";
			cmdSnapshotImage.Size = new System.Drawing.Size(189, 22);
			cmdSnapshotImage.Text = "$1410 Copy Image";
			toolTips.SetToolTipImage(cmdSnapshotImage, null);
			cmdSnapshotImage.Click += new System.EventHandler(cmdEditCopyImage_Click);
			//
			// cmdSnapshotMetafile
			//
			cmdSnapshotMetafile.Image = (System.Drawing.Image)Properties.Resources.CopyDrawingMetafile;
			cmdSnapshotMetafile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdSnapshotMetafile.Name = "cmdSnapshotMetafile";
			cmdSnapshotMetafile.Size = new System.Drawing.Size(189, 22);
			cmdSnapshotMetafile.Text = "$1411 Copy Metafile";
			toolTips.SetToolTipImage(cmdSnapshotMetafile, null);
			cmdSnapshotMetafile.Click += new System.EventHandler(cmdEditCopyMetafile_Click);
			//
			// toolStripLabel4
			//
			toolStripLabel4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolStripLabel4.Name = "toolStripLabel4";
			toolStripLabel4.Size = new System.Drawing.Size(14, 22);
			toolStripLabel4.Text = "  ";
			toolTips.SetToolTipImage(toolStripLabel4, null);
			//
			// cmdDrawingAdd
			//
			cmdDrawingAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdDrawingAdd.Image = (System.Drawing.Image)Properties.Resources.DrawingAdd;
			cmdDrawingAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdDrawingAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdDrawingAdd.Name = "cmdDrawingAdd";
			cmdDrawingAdd.Size = new System.Drawing.Size(23, 22);
			cmdDrawingAdd.Text = "toolStripButton1";
			toolTips.SetToolTipImage(cmdDrawingAdd, null);
			cmdDrawingAdd.Visible = false;
			cmdDrawingAdd.Click += new System.EventHandler(cmdDrawingAdd_Click);
			//
			// cmdDrawingRemove
			//
			cmdDrawingRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdDrawingRemove.Image = (System.Drawing.Image)Properties.Resources.DrawingRemove;
			cmdDrawingRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdDrawingRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdDrawingRemove.Name = "cmdDrawingRemove";
			cmdDrawingRemove.Size = new System.Drawing.Size(23, 22);
			cmdDrawingRemove.Text = "toolStripButton2";
			toolTips.SetToolTipImage(cmdDrawingRemove, null);
			cmdDrawingRemove.Visible = false;
			cmdDrawingRemove.Click += new System.EventHandler(cmdDrawingRemove_Click);
			//
			// cmdDrawingCurrent
			//
			cmdDrawingCurrent.Image = (System.Drawing.Image)Properties.Resources.Drawing;
			cmdDrawingCurrent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdDrawingCurrent.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdDrawingCurrent.Name = "cmdDrawingCurrent";
			cmdDrawingCurrent.Size = new System.Drawing.Size(98, 22);
			cmdDrawingCurrent.Text = "Workspace";
			toolTips.SetToolTipImage(cmdDrawingCurrent, null);
			cmdDrawingCurrent.DropDownOpening += new System.EventHandler(cmdDrawingCurrent_DropDownOpening);
			//
			// sepDrawing
			//
			sepDrawing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			sepDrawing.Name = "sepDrawing";
			sepDrawing.Size = new System.Drawing.Size(17, 22);
			sepDrawing.Text = "   ";
			toolTips.SetToolTipImage(sepDrawing, null);
			//
			// cmdFileReport
			//
			cmdFileReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdFileReport.Image = (System.Drawing.Image)Properties.Resources.Report;
			cmdFileReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileReport.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdFileReport.Name = "cmdFileReport";
			cmdFileReport.Size = new System.Drawing.Size(23, 22);
			cmdFileReport.Text = "toolStripButton1";
			toolTips.SetToolTip(cmdFileReport, "$1363 Report");
			toolTips.SetToolTipImage(cmdFileReport, null);
			cmdFileReport.Click += new System.EventHandler(cmdReport_Click);
			//
			// cmdFileDocInfo
			//
			cmdFileDocInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdFileDocInfo.Image = (System.Drawing.Image)Properties.Resources.DocInfo;
			cmdFileDocInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdFileDocInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdFileDocInfo.Name = "cmdFileDocInfo";
			cmdFileDocInfo.Size = new System.Drawing.Size(23, 22);
			cmdFileDocInfo.Text = "toolStripButton1";
			toolTips.SetToolTip(cmdFileDocInfo, "$1362 Document Info");
			toolTips.SetToolTipImage(cmdFileDocInfo, null);
			cmdFileDocInfo.Click += new System.EventHandler(cmdFileDocInfo_Click);
			//
			// cmdInstrument
			//
			cmdInstrument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdInstrument.Image = (System.Drawing.Image)Properties.Resources.Instrument;
			cmdInstrument.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdInstrument.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdInstrument.Name = "cmdInstrument";
			cmdInstrument.Size = new System.Drawing.Size(23, 22);
			cmdInstrument.Text = "toolStripButton1";
			toolTips.SetToolTip(cmdInstrument, "$1374 Acquisition Info");
			toolTips.SetToolTipImage(cmdInstrument, null);
			cmdInstrument.Click += new System.EventHandler(cmdInstrument_Click);
			//
			// cmdShowDefectTable
			//
			cmdShowDefectTable.AccessibleDescription = "";
			cmdShowDefectTable.CheckOnClick = true;
			cmdShowDefectTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdShowDefectTable.Image = (System.Drawing.Image)Properties.Resources.DefectTable;
			cmdShowDefectTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdShowDefectTable.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdShowDefectTable.Name = "cmdShowDefectTable";
			cmdShowDefectTable.Size = new System.Drawing.Size(23, 22);
			cmdShowDefectTable.Text = "Defect Table";
			toolTips.SetToolTip(cmdShowDefectTable, "$1685 Indication Table");
			toolTips.SetToolTipImage(cmdShowDefectTable, null);
			cmdShowDefectTable.Click += new System.EventHandler(cmdShowDefectTable_Click);
			//
			// toolStripLabel2
			//
			toolStripLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolStripLabel2.Name = "toolStripLabel2";
			toolStripLabel2.Size = new System.Drawing.Size(17, 22);
			toolStripLabel2.Text = "   ";
			toolTips.SetToolTipImage(toolStripLabel2, null);
			//
			// cmdPieceType
			//
			cmdPieceType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdPieceType.Image = (System.Drawing.Image)Properties.Resources.PieceSimple;
			cmdPieceType.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdPieceType.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdPieceType.Name = "cmdPieceType";
			cmdPieceType.Size = new System.Drawing.Size(42, 22);
			cmdPieceType.Text = "toolStripDropDownButton1";
			toolTips.SetToolTip(cmdPieceType, "$1373 Piece Geometry");
			toolTips.SetToolTipImage(cmdPieceType, null);
			//
			// cmdPieceProperties
			//
			cmdPieceProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdPieceProperties.Image = (System.Drawing.Image)Properties.Resources.PieceProperties;
			cmdPieceProperties.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdPieceProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdPieceProperties.Name = "cmdPieceProperties";
			cmdPieceProperties.Size = new System.Drawing.Size(23, 22);
			cmdPieceProperties.Text = "toolStripButton1";
			toolTips.SetToolTip(cmdPieceProperties, "$1118 Piece configuration");
			toolTips.SetToolTipImage(cmdPieceProperties, null);
			cmdPieceProperties.Click += new System.EventHandler(cmdPropertiesPiece_Click);
			//
			// cmdWeldProperties
			//
			cmdWeldProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdWeldProperties.Image = (System.Drawing.Image)Properties.Resources.WeldProperties;
			cmdWeldProperties.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdWeldProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdWeldProperties.Name = "cmdWeldProperties";
			cmdWeldProperties.Size = new System.Drawing.Size(23, 22);
			cmdWeldProperties.Text = "toolStripButton2";
			toolTips.SetToolTip(cmdWeldProperties, "$1517 Weld Configuration");
			toolTips.SetToolTipImage(cmdWeldProperties, null);
			cmdWeldProperties.Click += new System.EventHandler(cmdWeldProperties_Click);
			//
			// sepPiece
			//
			sepPiece.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			sepPiece.Name = "sepPiece";
			sepPiece.Size = new System.Drawing.Size(17, 22);
			sepPiece.Text = "   ";
			toolTips.SetToolTipImage(sepPiece, null);
			//
			// cmdAddProbe
			//
			cmdAddProbe.Image = (System.Drawing.Image)Properties.Resources.ProbeAdd;
			cmdAddProbe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdAddProbe.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdAddProbe.Name = "cmdAddProbe";
			cmdAddProbe.Size = new System.Drawing.Size(133, 22);
			cmdAddProbe.Text = "$1043 Add Probe";
			toolTips.SetToolTip(cmdAddProbe, "$1044 Add a Probe");
			toolTips.SetToolTipImage(cmdAddProbe, null);
			//
			// sepUndo
			//
			sepUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			sepUndo.Name = "sepUndo";
			sepUndo.Size = new System.Drawing.Size(17, 22);
			sepUndo.Text = "   ";
			toolTips.SetToolTipImage(sepUndo, null);
			//
			// cmdToolZoomOut
			//
			cmdToolZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdToolZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdToolZoomOut.Image = (System.Drawing.Image)Properties.Resources.ZoomOut;
			cmdToolZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdToolZoomOut.Name = "cmdToolZoomOut";
			cmdToolZoomOut.Size = new System.Drawing.Size(23, 22);
			cmdToolZoomOut.Text = "cmdToolZoomOut";
			toolTips.SetToolTip(cmdToolZoomOut, "$1049 Zoom Out (Mouse Scroll Wheel)");
			toolTips.SetToolTipImage(cmdToolZoomOut, null);
			cmdToolZoomOut.Click += new System.EventHandler(cmdZoomOut_Click);
			//
			// cmdToolZoomIn
			//
			cmdToolZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdToolZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdToolZoomIn.Image = (System.Drawing.Image)Properties.Resources.ZoomIn;
			cmdToolZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdToolZoomIn.Name = "cmdToolZoomIn";
			cmdToolZoomIn.Size = new System.Drawing.Size(23, 22);
			cmdToolZoomIn.Text = "cmdToolZoomIn";
			toolTips.SetToolTip(cmdToolZoomIn, "$1048 Zoom In (Mouse Scroll Wheel)");
			toolTips.SetToolTipImage(cmdToolZoomIn, null);
			cmdToolZoomIn.Click += new System.EventHandler(cmdZoomIn_Click);
			//
			// cmdToolWindow
			//
			cmdToolWindow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdToolWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdToolWindow.Image = (System.Drawing.Image)Properties.Resources.ZoomWindow;
			cmdToolWindow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdToolWindow.Name = "cmdToolWindow";
			cmdToolWindow.Size = new System.Drawing.Size(23, 22);
			cmdToolWindow.Text = "toolStripButton12";
			toolTips.SetToolTip(cmdToolWindow, "$1156 Zoom Window");
			toolTips.SetToolTipImage(cmdToolWindow, null);
			cmdToolWindow.Click += new System.EventHandler(cmdToolWindow_Click);
			//
			// cmdToolZoomFit
			//
			cmdToolZoomFit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdToolZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdToolZoomFit.Image = (System.Drawing.Image)Properties.Resources.ZoomFit;
			cmdToolZoomFit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolZoomFit.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdToolZoomFit.Name = "cmdToolZoomFit";
			cmdToolZoomFit.Size = new System.Drawing.Size(23, 22);
			cmdToolZoomFit.Text = "cmdToolZoomFit";
			toolTips.SetToolTip(cmdToolZoomFit, "$1047 Zoom Fit the drawing in the view port");
			toolTips.SetToolTipImage(cmdToolZoomFit, null);
			cmdToolZoomFit.Click += new System.EventHandler(cmdZoomFit_Click);
			//
			// cmdToolPan
			//
			cmdToolPan.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdToolPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdToolPan.Image = (System.Drawing.Image)Properties.Resources.ToolPan;
			cmdToolPan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdToolPan.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdToolPan.Name = "cmdToolPan";
			cmdToolPan.Size = new System.Drawing.Size(23, 22);
			cmdToolPan.Text = "toolStripButton10";
			toolTips.SetToolTip(cmdToolPan, "$1155 Pan Drawing");
			toolTips.SetToolTipImage(cmdToolPan, null);
			cmdToolPan.Click += new System.EventHandler(cmdToolPan_Click);
			//
			// toolStripSeparator7
			//
			toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			toolStripSeparator7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolStripSeparator7.Name = "toolStripSeparator7";
			toolStripSeparator7.Size = new System.Drawing.Size(14, 22);
			toolStripSeparator7.Text = "  ";
			toolTips.SetToolTipImage(toolStripSeparator7, null);
			//
			// cmdView3D
			//
			cmdView3D.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdView3D.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdView3D.Image = (System.Drawing.Image)Properties.Resources.View3D;
			cmdView3D.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdView3D.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdView3D.Name = "cmdView3D";
			cmdView3D.Size = new System.Drawing.Size(23, 22);
			cmdView3D.Text = "toolStripButton1";
			toolTips.SetToolTipImage(cmdView3D, null);
			cmdView3D.Click += new System.EventHandler(cmdView3D_Click);
			//
			// cmdViewTop
			//
			cmdViewTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdViewTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdViewTop.Image = (System.Drawing.Image)Properties.Resources.ViewTop;
			cmdViewTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdViewTop.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdViewTop.Name = "cmdViewTop";
			cmdViewTop.Size = new System.Drawing.Size(23, 22);
			cmdViewTop.Text = "toolStripButton8";
			toolTips.SetToolTip(cmdViewTop, "$1198 Display top view");
			toolTips.SetToolTipImage(cmdViewTop, null);
			cmdViewTop.Click += new System.EventHandler(cmdViewTop_Click);
			//
			// cmdViewSide
			//
			cmdViewSide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdViewSide.Checked = true;
			cmdViewSide.CheckState = System.Windows.Forms.CheckState.Checked;
			cmdViewSide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdViewSide.Image = (System.Drawing.Image)Properties.Resources.ViewFront;
			cmdViewSide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdViewSide.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdViewSide.Name = "cmdViewSide";
			cmdViewSide.Size = new System.Drawing.Size(23, 22);
			cmdViewSide.Text = "toolStripButton9";
			toolTips.SetToolTip(cmdViewSide, "$1197 Display side view");
			toolTips.SetToolTipImage(cmdViewSide, null);
			cmdViewSide.Click += new System.EventHandler(cmdViewSide_Click);
			//
			// toolStripLabel1
			//
			toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			toolStripLabel1.Name = "toolStripLabel1";
			toolStripLabel1.Size = new System.Drawing.Size(14, 22);
			toolStripLabel1.Text = "  ";
			toolTips.SetToolTipImage(toolStripLabel1, null);
			//
			// cmdProbeBarState
			//
			cmdProbeBarState.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			cmdProbeBarState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			cmdProbeBarState.Image = (System.Drawing.Image)Properties.Resources.ProbeBarCompact;
			cmdProbeBarState.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cmdProbeBarState.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdProbeBarState.Name = "cmdProbeBarState";
			cmdProbeBarState.Size = new System.Drawing.Size(23, 22);
			cmdProbeBarState.Text = "toolStripButton2";
			toolTips.SetToolTip(cmdProbeBarState, "Compact Probe Bar\nCompact view provides a minimal readout and a popover edit panel");
			toolTips.SetToolTipImage(cmdProbeBarState, Properties.Resources.TipProbeBarCompact);
			cmdProbeBarState.Click += new System.EventHandler(cmdProbeBarCompact_Click);
			//
			// toolTips
			//
			toolTips.InitialDelay = 1500;
			toolTips.ShowDelay = 10000;
			//
			// objProbeList
			//
			objProbeList.AutoScroll = true;
			objProbeList.DisplayMode = ZennoRia.UTObjects.Base.ProbeList.ProbeListDisplayModes.Full;
			objProbeList.Dock = System.Windows.Forms.DockStyle.Top;
			objProbeList.Location = new System.Drawing.Point(0, 54);
			objProbeList.Name = "objProbeList";
			objProbeList.Size = new System.Drawing.Size(1144, 80);
			objProbeList.TabIndex = 2;
			objProbeList.Text = "probeList1";
			toolTips.SetToolTipImage(objProbeList, null);
			//
			// frmMain
			//
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(1144, 600);
			Controls.Add(objProbeList);
			Controls.Add(CadSurface);
			Controls.Add(theSatusBar);
			Controls.Add(toolBar);
			Controls.Add(menuMain);
			Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			theHelpProvider.SetHelpKeyword(this, "Getting%20Started.html");
			theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			KeyPreview = true;
			MinimumSize = new System.Drawing.Size(400, 400);
			Name = "frmMain";
			theHelpProvider.SetShowHelp(this, true);
			Text = "BeamTool 5";
			toolTips.SetToolTipImage(this, null);
			Activated += new System.EventHandler(frmMain_Activated);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmMain_FormClosing);
			Load += new System.EventHandler(frmMain_Load);
			KeyDown += new System.Windows.Forms.KeyEventHandler(frmMain_KeyDown);
			Resize += new System.EventHandler(frmMain_Resize);
			menuMain.ResumeLayout(false);
			menuMain.PerformLayout();
			theSatusBar.ResumeLayout(false);
			theSatusBar.PerformLayout();
			toolBar.ResumeLayout(false);
			toolBar.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
