namespace ZennoRia
{
	// The controls that InitializeComponent (BeamToolView.InitializeComponent.cs) creates.
	public partial class BeamToolView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.ContextMenuStrip menuUndo;
		private System.Windows.Forms.ContextMenuStrip menuDraw;
		private System.Windows.Forms.SaveFileDialog dlgExportDrawing;
		private System.Windows.Forms.SaveFileDialog dlgFileSave;
		private System.Windows.Forms.HelpProvider theHelpProvider;
		private System.Windows.Forms.Timer timerHASPCheck;
		private System.Windows.Forms.SaveFileDialog dlgExportDXF;
		private SYTAREX.UI.Plastic.PlasticStatusStrip theSatusBar;
		private System.Windows.Forms.ToolStripProgressBar Progress;
		private System.Windows.Forms.ToolStripStatusLabel lblPrompt;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel lblPosition;
		private System.Windows.Forms.ToolStripStatusLabel lblUnit;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private SYTAREX.UI.Plastic.PlasticToolStrip toolBar;
		private System.Windows.Forms.ToolStripButton cmdWorkspaceNew;
		private System.Windows.Forms.ToolStripButton cmdWorkspaceLoad;
		private System.Windows.Forms.ToolStripButton cmdWorkspaceSave;
		private System.Windows.Forms.ToolStripLabel sepUndo;
		private System.Windows.Forms.ToolStripSplitButton cmdEditUndo;
		private System.Windows.Forms.ToolStripSplitButton cmdEditRedo;
		private System.Windows.Forms.ToolStripLabel toolStripLabel4;
		private System.Windows.Forms.ToolStripDropDownButton cmdDrawingCurrent;
		private System.Windows.Forms.ToolStripLabel sepDrawing;
		private System.Windows.Forms.ToolStripSplitButton cmdPieceType;
		private System.Windows.Forms.ToolStripButton cmdCalBlockProperties;
		private System.Windows.Forms.ToolStripButton cmdWeldProperties;
		private System.Windows.Forms.ToolStripLabel sepPiece;
		private System.Windows.Forms.ToolStripSplitButton cmdInstrument;
		private SYTAREX.UI.ToolStripMenuRecentItem toolStripMenuRecentItem1;
		private SYTAREX.UI.ToolStripMenuRecentItem toolStripMenuRecentItem2;
		private SYTAREX.UI.ToolStripMenuRecentItem toolStripMenuRecentItem3;
		private SYTAREX.UI.ToolStripMenuRecentItem toolStripMenuRecentItem4;
		private SYTAREX.UI.ToolStripMenuRecentItem toolStripMenuRecentItem5;
		private System.Windows.Forms.ToolStripDropDownButton cmdAddProbe;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripButton cmdFileDocInfo;
		private System.Windows.Forms.ToolStripButton cmdFileReport;
		private System.Windows.Forms.ToolStripButton cmdShowDefectTable;
		private System.Windows.Forms.ToolStripSplitButton cmdSnapShot;
		private System.Windows.Forms.ToolStripMenuItem cmdSnapshotImage;
		private System.Windows.Forms.ToolStripMenuItem cmdSnapshotMetafile;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripButton cmdToolZoomOut;
		private System.Windows.Forms.ToolStripButton cmdToolZoomIn;
		private System.Windows.Forms.ToolStripButton cmdZoomSelected;
		private System.Windows.Forms.ToolStripButton cmdToolWindow;
		private System.Windows.Forms.ToolStripButton cmdToolZoomFit;
		private System.Windows.Forms.ToolStripButton cmdToolPan;
		private System.Windows.Forms.ToolStripLabel toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton cmdView3D;
		private System.Windows.Forms.ToolStripButton cmdViewTop;
		private System.Windows.Forms.ToolStripButton cmdViewSide;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripDropDownButton cmdProbeBarState;
		private System.Windows.Forms.ToolStripMenuItem cmdProbeBarStateCompact;
		private System.Windows.Forms.ToolStripMenuItem cmdProbeBarStateFull;
		private System.Windows.Forms.ToolStripMenuItem cmdProbeBarStateSide;
		private System.Windows.Forms.ToolStripSplitButton cmdAnimation;
		private SYTAREX.UI.Plastic.PlasticMenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem cmdFileNewWorkspace;
		private System.Windows.Forms.ToolStripMenuItem mnuFileOpenWorkspace;
		private System.Windows.Forms.ToolStripMenuItem cmdFilesRecentWorkspaces;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem mnuFileSaveWorkspace;
		private System.Windows.Forms.ToolStripMenuItem cmdFileSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuFilePageSetup;
		private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
		private System.Windows.Forms.ToolStripMenuItem mnuFilePrintPreview;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuFileImport;
		private System.Windows.Forms.ToolStripMenuItem cmdFileImportDXF;
		private System.Windows.Forms.ToolStripMenuItem mnuFileImportKXL;
		private System.Windows.Forms.ToolStripMenuItem probeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuFileImportGeometries;
		private System.Windows.Forms.ToolStripMenuItem mnuFileImportCreaform;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExport;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExportAutodesk;
		private System.Windows.Forms.ToolStripMenuItem mnuExportInstrumentConfiguration;
		private System.Windows.Forms.ToolStripMenuItem cmdFileExportDrawing;
		private System.Windows.Forms.ToolStripMenuItem cmdFileExportDXF;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExportTDScan;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExportGeometries;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExportSVG;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExportSTEP;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuFileReport;
		private System.Windows.Forms.ToolStripMenuItem mnuFileDocInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuEditUndo;
		private System.Windows.Forms.ToolStripMenuItem mnuEditRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem mnuSnapshot;
		private System.Windows.Forms.ToolStripMenuItem mnuSnapshotImage;
		private System.Windows.Forms.ToolStripMenuItem mnuSnapshotMetafile;
		private System.Windows.Forms.ToolStripMenuItem mnuDrawingSet;
		private System.Windows.Forms.ToolStripMenuItem mnuDrawingSetAdd;
		private System.Windows.Forms.ToolStripMenuItem mnuDrawingSetRemove;
		private System.Windows.Forms.ToolStripMenuItem mnuDrawingSetProperties;
		private System.Windows.Forms.ToolStripMenuItem mnuTools;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsCommandPrompt;
		private System.Windows.Forms.ToolStripMenuItem cmdToolsGeometryInspector;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem cmdToolConvertSimplePieceToCustom;
		private System.Windows.Forms.ToolStripMenuItem cmdToolsDeleteDuplicateGeometries;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsConstructTopView;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsSimplifyPolyline;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsZonalCalibrationBlockDesigner;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuToolsAddOnManager;
		private System.Windows.Forms.ToolStripMenuItem cmdOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem mhuHelpContents;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpIndex;
		private System.Windows.Forms.ToolStripMenuItem cmdHelpApplicationTips;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem zennoRiaZONALToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuZONALLicenseActivate;
		private System.Windows.Forms.ToolStripMenuItem mnuZONALLicenseDeactivate;
		private System.Windows.Forms.ToolStripMenuItem cmdHelpUpdate;
		private System.Windows.Forms.ToolStripMenuItem cmdHelpReleaseHistory;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem cmdHelpSupport;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpFastSupport;
		private System.Windows.Forms.ToolStripMenuItem cmdHelpDeactivate;
		private System.Windows.Forms.ToolStripMenuItem cmdHelpLocalization;
		private System.Windows.Forms.ToolStripMenuItem mnuAdmin;
		private System.Windows.Forms.ToolStripMenuItem cmdSetScreenshotSize;
		private System.Windows.Forms.ToolStripMenuItem cmdAdminScreen1024x768;
		private System.Windows.Forms.ToolStripMenuItem cmdAdminScreen1280x1024;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
		private SYTAREX.UI.Popups.SuperTooltip toolTips;
		private SYTAREX.UI.RecentItemsService recentInstruments;
		public MiraRa.CADSurface CadSurface;
		private ZennoRia.UTObjects.Base.ProbeList probeList;
	}
}
