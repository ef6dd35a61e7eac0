using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO.Compression;
using MiraRa;
using MiraRa.Controls;
using MiraRa.Properties;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;

namespace MiraRa
{
	partial class CADSurface
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			menuCommands = new PlasticContextMenuStrip(components);
			cmdZoomFit = new ToolStripMenuItem();
			toolStripMenuItem1 = new ToolStripSeparator();
			cmdEditPaste2 = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			cmdSelectAll = new ToolStripMenuItem();
			toolStripMenuItem5 = new ToolStripMenuItem();
			mnuDisplaySettings = new ToolStripMenuItem();
			mnuSnapSettings = new ToolStripMenuItem();
			mnuCommandsGeometryInspector = new ToolStripMenuItem();
			menuGeometries = new PlasticContextMenuStrip(components);
			toolStripMenuItem4 = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			cloneSelectedToolStripMenuItem = new ToolStripMenuItem();
			cmdGeometriesDeleteSelected = new ToolStripMenuItem();
			cmdEditPaste = new ToolStripMenuItem();
			cmdEditCopy = new ToolStripMenuItem();
			cmdEditCut = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			mnuAlign = new ToolStripMenuItem();
			menuAlign = new PlasticContextMenuStrip(components);
			cmdGeometriesAlignLeft = new ToolStripMenuItem();
			cmdGeometriesAlignCenter = new ToolStripMenuItem();
			cmdGeometriesAlignRight = new ToolStripMenuItem();
			toolStripSeparator4 = new ToolStripSeparator();
			cmdGeometriesAlignTop = new ToolStripMenuItem();
			cmdGeometriesAlignMiddle = new ToolStripMenuItem();
			cmdGeometriesAlignBottom = new ToolStripMenuItem();
			transformToolStripMenuItem = new ToolStripMenuItem();
			menuTransform = new PlasticContextMenuStrip(components);
			cmdGeometriesFlipVertically = new ToolStripMenuItem();
			cmdGeometriesFlipHorizontally = new ToolStripMenuItem();
			toolStripSeparator5 = new ToolStripSeparator();
			cmdGeometriesRotateClockwise = new ToolStripMenuItem();
			cmdGeometriesRotateCounterClockwise = new ToolStripMenuItem();
			cmdGeometriesRotate180 = new ToolStripMenuItem();
			orderToolStripMenuItem = new ToolStripMenuItem();
			menuOrdering = new PlasticContextMenuStrip(components);
			cmdGeometriesMoveToFront = new ToolStripMenuItem();
			cmdGeometriesMoveToBack = new ToolStripMenuItem();
			cmdGeometriesGroup = new ToolStripMenuItem();
			cmdGeometriesUnGroup = new ToolStripMenuItem();
			mnuGeometriesResetGeometry = new ToolStripMenuItem();
			toolStripMenuItem2 = new ToolStripSeparator();
			cmdGeometriesToLines = new ToolStripMenuItem();
			mnuGeometriesSplitSegment = new ToolStripMenuItem();
			mnuGeometriesPolylineRemovePoint = new ToolStripMenuItem();
			mnuGeometriesPointType = new ToolStripMenuItem();
			mnuGeometriesPointTypeVertex = new ToolStripMenuItem();
			mnuGeometriesPointTypeArc = new ToolStripMenuItem();
			cmdGeometriesClosePolyline = new ToolStripMenuItem();
			mnuGeometriesTrimPolyline = new ToolStripMenuItem();
			mnuGeometriesMaterial = new ToolStripMenuItem();
			menuMaterial = new ContextMenuStrip(components);
			mnuMaterialList = new ToolStripMenuItem();
			mnuMaterialSameAsPart = new ToolStripMenuItem();
			toolStripSeparatorMaterial = new ToolStripSeparator();
			cmdToggleDefect = new ToolStripMenuItem();
			cmdToggleRefractive = new ToolStripMenuItem();
			toolStripMenuItem3 = new ToolStripSeparator();
			cmdGeometriesChangeImage = new ToolStripMenuItem();
			cmdImageExport = new ToolStripMenuItem();
			cmdGeometriesProperties = new ToolStripMenuItem();
			toolTips = new ToolTip(components);
			menuTextScale = new ContextMenuStrip(components);
			toolStripMenuItem13 = new ToolStripMenuItem();
			toolStripMenuItem14 = new ToolStripMenuItem();
			toolStripMenuItem6 = new ToolStripMenuItem();
			toolStripMenuItem7 = new ToolStripMenuItem();
			toolStripMenuItem8 = new ToolStripMenuItem();
			toolStripMenuItem9 = new ToolStripMenuItem();
			toolStripMenuItem10 = new ToolStripMenuItem();
			toolStripMenuItem11 = new ToolStripMenuItem();
			toolStripMenuItem12 = new ToolStripMenuItem();
			toolStripMenuItem15 = new ToolStripMenuItem();
			toolStripMenuItem16 = new ToolStripMenuItem();
			toolStripMenuItem17 = new ToolStripMenuItem();
			toolStripMenuItem18 = new ToolStripMenuItem();
			menuInteractiveTools = new ContextMenuStrip(components);
			cmdToolInteractiveRotate = new ToolStripMenuItem();
			cmdToolInteractiveMove = new ToolStripMenuItem();
			cmdToolEditTrim = new ToolStripMenuItem();
			menuDimension = new ContextMenuStrip(components);
			mnuDimLinear = new ToolStripMenuItem();
			mnuDimArc = new ToolStripMenuItem();
			mnuDimAngle = new ToolStripMenuItem();
			mnuDimPoly = new ToolStripMenuItem();
			mnuDimCallOut = new ToolStripMenuItem();
			cmdDrawLegend = new ToolStripMenuItem();
			cmdDrawViewPort = new ToolStripMenuItem();
			cmdDrawZone = new ToolStripMenuItem();
			menuSnapSettings = new ContextMenuStrip(components);
			PrintDocument = new PrintDocument();
			panelGeometryBrowser = new SYTAREX.UI.SizeablePanel();
			geometryProperties = new PropertyGrid();
			toolbar = new ToolGroup();
			panelAids = new ToolGroup();
			pictureBox12 = new PictureBox();
			cmdLockAngle = new ToolButton();
			txtCalloutID = new TextBox();
			pictureBox9 = new PictureBox();
			pictureBox10 = new PictureBox();
			txtLocationY = new TextBox();
			cmdRotateSelected = new SYTAREX.UI.Graphite.RotationSelector();
			txtLocationX = new TextBox();
			pictureBox3 = new PictureBox();
			pictureBox7 = new PictureBox();
			cmdLockDistance = new ToolButton();
			pictureBox8 = new PictureBox();
			txtLockAngle = new TextBox();
			txtHeight = new TextBox();
			alignSelected = new SYTAREX.UI.Style.StyleAlignment();
			txtWidth = new TextBox();
			txtLockDistance = new TextBox();
			cmdClickReletivePoint = new ToolButton();
			lockSize = new SYTAREX.UI.Plastic.LockBar();
			panelStyle = new ToolGroup();
			pictureBox1 = new PictureBox();
			label3 = new Label();
			textSize = new SYTAREX.UI.Style.StyleFontScale();
			lineCapEnd = new SYTAREX.UI.Style.StyleLineEnd();
			pictureBox2 = new PictureBox();
			label2 = new Label();
			textColor = new SYTAREX.UI.Style.StyleColor();
			pictureBox4 = new PictureBox();
			lineCapStart = new SYTAREX.UI.Style.StyleLineEnd();
			lineColor = new SYTAREX.UI.Style.StyleColor();
			lineWeight = new SYTAREX.UI.Style.StyleLineWeight();
			lineStyle = new SYTAREX.UI.Style.StyleLineStyle();
			fillColor = new SYTAREX.UI.Style.StyleColor();
			pictureBox6 = new PictureBox();
			label1 = new Label();
			pictureBox5 = new PictureBox();
			panelGeometry = new ToolGroup();
			pictureBox11 = new PictureBox();
			drawLine = new ToolButton();
			drawPieceLine = new ToolButton();
			drawPiecePolyline = new ToolButton();
			drawPieceArc = new ToolButton();
			drawPieceRectangle = new ToolButton();
			drawCircleGeometry = new ToolButton();
			drawPiecePolygon = new ToolButton();
			drawPolyline = new ToolButton();
			drawArc = new ToolButton();
			drawPieceCircleGeometry = new ToolButton();
			drawRectangle = new ToolButton();
			drawText = new ToolButton();
			drawPolygon = new ToolButton();
			drawDimLinear = new ToolButton();
			panelEdit = new ToolGroup();
			editGeometriesGroup = new ToolButton();
			editGeometriesUnGroup = new ToolButton();
			cmdAddGeometry = new ToolButton();
			editGeometriesPaste = new ToolButton();
			editGeometriesCut = new ToolButton();
			editGeometriesCopy = new ToolButton();
			editGeometriesOrder = new ToolButton();
			editGeometriesTransform = new ToolButton();
			editGeometriesDelete = new ToolButton();
			editGeometriesAlign = new ToolButton();
			editGeometriesClone = new ToolButton();
			panelSnap = new ToolGroup();
			cmdSnapOrtho = new ToolButton();
			cmdSnapGrid = new ToolButton();
			cmdSnapAlign = new ToolButton();
			cmdSnapNearest = new ToolButton();
			cmdSnapPoint = new ToolButton();
			cmdSnapMidpoint = new ToolButton();
			panelTools = new ToolGroup();
			cmdGeometryTree = new ToolButton();
			cmdShowGeometryBrowser = new ToolButton();
			cmdShowCLI = new ToolButton();
			cmdToolArrow = new ToolButton();
			cmdLayersPopup = new ToolButton();
			cmdInteractiveTools = new ToolButton();
			cmdDisplaySettings = new ToolButton();
			cmdViews = new ToolButton();
			cmdSnapSettings = new ToolButton();
			superTooltips = new SYTAREX.UI.Popups.SuperTooltip(components);
			surface = new RenderSurface();
			promptCLI = new Controls.CLI();
			cmdGeometriesToPolygon = new ToolStripMenuItem();
			this.menuCommands.SuspendLayout();
			this.menuGeometries.SuspendLayout();
			this.menuAlign.SuspendLayout();
			this.menuTransform.SuspendLayout();
			this.menuOrdering.SuspendLayout();
			this.menuMaterial.SuspendLayout();
			this.menuTextScale.SuspendLayout();
			this.menuInteractiveTools.SuspendLayout();
			this.menuDimension.SuspendLayout();
			this.panelGeometryBrowser.SuspendLayout();
			this.toolbar.SuspendLayout();
			this.panelAids.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			this.panelStyle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.panelGeometry.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			this.panelEdit.SuspendLayout();
			this.panelSnap.SuspendLayout();
			this.panelTools.SuspendLayout();
			this.SuspendLayout();
			//
			// menuCommands
			//
			this.menuCommands.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmdZoomFit,
				this.toolStripMenuItem1,
				this.cmdEditPaste2,
				this.toolStripSeparator3,
				this.cmdSelectAll,
				this.toolStripMenuItem5,
				this.mnuDisplaySettings,
				this.mnuSnapSettings,
				this.mnuCommandsGeometryInspector});
			this.menuCommands.Name = "menuCommands";
			this.menuCommands.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.MSOffice2007;
			this.menuCommands.Size = new System.Drawing.Size(221, 170);
			this.superTooltips.SetToolTipImage(this.menuCommands, null);
			this.menuCommands.Opening += new System.ComponentModel.CancelEventHandler(this.menuCommands_Opening);
			//
			// cmdZoomFit
			//
			this.cmdZoomFit.Image = global::MiraRa.Properties.Resources.tbbZoomFit;
			this.cmdZoomFit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdZoomFit.Name = "cmdZoomFit";
			this.cmdZoomFit.Size = new System.Drawing.Size(220, 22);
			this.cmdZoomFit.Text = "$1391 Zoom Fit";
			this.superTooltips.SetToolTipImage(this.cmdZoomFit, null);
			this.cmdZoomFit.Click += new System.EventHandler(this.cmdZoomFit_Click);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(217, 6);
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem1, null);
			//
			// cmdEditPaste2
			//
			this.cmdEditPaste2.Image = global::MiraRa.Properties.Resources.EditPaste;
			this.cmdEditPaste2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdEditPaste2.Name = "cmdEditPaste2";
			this.cmdEditPaste2.Size = new System.Drawing.Size(220, 22);
			this.cmdEditPaste2.Text = "$1424 Paste";
			this.superTooltips.SetToolTipImage(this.cmdEditPaste2, null);
			this.cmdEditPaste2.Click += new System.EventHandler(this.cmdEditPaste_Click);
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
			this.superTooltips.SetToolTipImage(this.toolStripSeparator3, null);
			//
			// cmdSelectAll
			//
			this.cmdSelectAll.Image = global::MiraRa.Properties.Resources.SelectAll;
			this.cmdSelectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdSelectAll.Name = "cmdSelectAll";
			this.cmdSelectAll.Size = new System.Drawing.Size(220, 22);
			this.cmdSelectAll.Text = "$1392 Select All";
			this.superTooltips.SetToolTipImage(this.cmdSelectAll, null);
			this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
			//
			// toolStripMenuItem5
			//
			this.toolStripMenuItem5.Image = global::MiraRa.Properties.Resources.DrawTools;
			this.toolStripMenuItem5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(220, 22);
			this.toolStripMenuItem5.Text = "$1393 Drawing Tools...";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem5, null);
			this.toolStripMenuItem5.Visible = false;
			//
			// mnuDisplaySettings
			//
			this.mnuDisplaySettings.Image = global::MiraRa.Properties.Resources.SettingsDisplay;
			this.mnuDisplaySettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuDisplaySettings.Name = "mnuDisplaySettings";
			this.mnuDisplaySettings.Size = new System.Drawing.Size(220, 22);
			this.mnuDisplaySettings.Text = "$1395 Display Settings...";
			this.superTooltips.SetToolTipImage(this.mnuDisplaySettings, null);
			this.mnuDisplaySettings.Click += new System.EventHandler(this.mnuDisplaySettings_Click);
			//
			// mnuSnapSettings
			//
			this.mnuSnapSettings.Image = global::MiraRa.Properties.Resources.SettingsSnap;
			this.mnuSnapSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuSnapSettings.Name = "mnuSnapSettings";
			this.mnuSnapSettings.Size = new System.Drawing.Size(220, 22);
			this.mnuSnapSettings.Text = "$1396 Snap Settings...";
			this.superTooltips.SetToolTipImage(this.mnuSnapSettings, null);
			this.mnuSnapSettings.Click += new System.EventHandler(this.mnuSnapSettings_Click);
			//
			// mnuCommandsGeometryInspector
			//
			this.mnuCommandsGeometryInspector.Image = global::MiraRa.Properties.Resources.GeometryInspector;
			this.mnuCommandsGeometryInspector.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuCommandsGeometryInspector.Name = "mnuCommandsGeometryInspector";
			this.mnuCommandsGeometryInspector.Size = new System.Drawing.Size(220, 22);
			this.mnuCommandsGeometryInspector.Text = "Geometry Inspector";
			this.superTooltips.SetToolTipImage(this.mnuCommandsGeometryInspector, null);
			this.mnuCommandsGeometryInspector.Click += new System.EventHandler(this.cmdShowGeometryBrowser_Click);
			//
			// menuGeometries
			//
			this.menuGeometries.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuGeometries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem4,
				this.toolStripSeparator1,
				this.cloneSelectedToolStripMenuItem,
				this.cmdGeometriesDeleteSelected,
				this.cmdEditPaste,
				this.cmdEditCopy,
				this.cmdEditCut,
				this.toolStripSeparator2,
				this.mnuAlign,
				this.transformToolStripMenuItem,
				this.orderToolStripMenuItem,
				this.cmdGeometriesGroup,
				this.cmdGeometriesUnGroup,
				this.mnuGeometriesResetGeometry,
				this.toolStripMenuItem2,
				this.cmdGeometriesToLines,
				this.cmdGeometriesToPolygon,
				this.mnuGeometriesSplitSegment,
				this.mnuGeometriesPolylineRemovePoint,
				this.mnuGeometriesPointType,
				this.cmdGeometriesClosePolyline,
				this.mnuGeometriesTrimPolyline,
				this.mnuGeometriesMaterial,
				this.cmdToggleDefect,
				this.cmdToggleRefractive,
				this.toolStripMenuItem3,
				this.cmdGeometriesChangeImage,
				this.cmdImageExport,
				this.cmdGeometriesProperties});
			this.menuGeometries.Name = "menuGeometries";
			this.menuGeometries.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.MSOffice2007;
			this.menuGeometries.Size = new System.Drawing.Size(264, 600);
			this.superTooltips.SetToolTipImage(this.menuGeometries, null);
			this.menuGeometries.Opening += new System.ComponentModel.CancelEventHandler(this.menuGeometries_Opening);
			//
			// toolStripMenuItem4
			//
			this.toolStripMenuItem4.Image = global::MiraRa.Properties.Resources.tbbZoomFit;
			this.toolStripMenuItem4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(263, 22);
			this.toolStripMenuItem4.Text = "$1391 Zoom Fit";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem4, null);
			this.toolStripMenuItem4.Click += new System.EventHandler(this.cmdZoomFit_Click);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(260, 6);
			this.superTooltips.SetToolTipImage(this.toolStripSeparator1, null);
			//
			// cloneSelectedToolStripMenuItem
			//
			this.cloneSelectedToolStripMenuItem.Image = global::MiraRa.Properties.Resources.GeometriesClone;
			this.cloneSelectedToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cloneSelectedToolStripMenuItem.Name = "cloneSelectedToolStripMenuItem";
			this.cloneSelectedToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.cloneSelectedToolStripMenuItem.Text = "$1397 Clone Selected";
			this.superTooltips.SetToolTipImage(this.cloneSelectedToolStripMenuItem, null);
			this.cloneSelectedToolStripMenuItem.Click += new System.EventHandler(this.cloneSelectedToolStripMenuItem_Click);
			//
			// cmdGeometriesDeleteSelected
			//
			this.cmdGeometriesDeleteSelected.Image = global::MiraRa.Properties.Resources.tbbDeleteGraphic;
			this.cmdGeometriesDeleteSelected.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesDeleteSelected.Name = "cmdGeometriesDeleteSelected";
			this.cmdGeometriesDeleteSelected.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesDeleteSelected.Text = "$1427 Delete Selected";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesDeleteSelected, null);
			this.cmdGeometriesDeleteSelected.Click += new System.EventHandler(this.cmdGeometriesDeleteSelected_Click);
			//
			// cmdEditPaste
			//
			this.cmdEditPaste.Image = global::MiraRa.Properties.Resources.EditPaste;
			this.cmdEditPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdEditPaste.Name = "cmdEditPaste";
			this.cmdEditPaste.Size = new System.Drawing.Size(263, 22);
			this.cmdEditPaste.Text = "$1424 Paste";
			this.superTooltips.SetToolTipImage(this.cmdEditPaste, null);
			this.cmdEditPaste.Click += new System.EventHandler(this.cmdEditPaste_Click);
			//
			// cmdEditCopy
			//
			this.cmdEditCopy.Image = global::MiraRa.Properties.Resources.EditCopy;
			this.cmdEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdEditCopy.Name = "cmdEditCopy";
			this.cmdEditCopy.Size = new System.Drawing.Size(263, 22);
			this.cmdEditCopy.Text = "$1428 Copy";
			this.superTooltips.SetToolTipImage(this.cmdEditCopy, null);
			this.cmdEditCopy.Click += new System.EventHandler(this.cmdEditCopy_Click);
			//
			// cmdEditCut
			//
			this.cmdEditCut.Image = global::MiraRa.Properties.Resources.EditCut;
			this.cmdEditCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdEditCut.Name = "cmdEditCut";
			this.cmdEditCut.Size = new System.Drawing.Size(263, 22);
			this.cmdEditCut.Text = "$1429 Cut";
			this.superTooltips.SetToolTipImage(this.cmdEditCut, null);
			this.cmdEditCut.Click += new System.EventHandler(this.cmdEditCut_Click);
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(260, 6);
			this.superTooltips.SetToolTipImage(this.toolStripSeparator2, null);
			//
			// mnuAlign
			//
			this.mnuAlign.DropDown = this.menuAlign;
			this.mnuAlign.Image = global::MiraRa.Properties.Resources.Align;
			this.mnuAlign.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuAlign.Name = "mnuAlign";
			this.mnuAlign.Size = new System.Drawing.Size(263, 22);
			this.mnuAlign.Text = "Align";
			this.superTooltips.SetToolTipImage(this.mnuAlign, null);
			//
			// menuAlign
			//
			this.menuAlign.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuAlign.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmdGeometriesAlignLeft,
				this.cmdGeometriesAlignCenter,
				this.cmdGeometriesAlignRight,
				this.toolStripSeparator4,
				this.cmdGeometriesAlignTop,
				this.cmdGeometriesAlignMiddle,
				this.cmdGeometriesAlignBottom});
			this.menuAlign.Name = "menuAlign";
			this.menuAlign.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.MSOffice2007;
			this.menuAlign.OwnerItem = this.mnuAlign;
			this.menuAlign.Size = new System.Drawing.Size(121, 142);
			this.superTooltips.SetToolTipImage(this.menuAlign, null);
			//
			// cmdGeometriesAlignLeft
			//
			this.cmdGeometriesAlignLeft.Image = global::MiraRa.Properties.Resources.ShapeAlignLeft;
			this.cmdGeometriesAlignLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesAlignLeft.Name = "cmdGeometriesAlignLeft";
			this.cmdGeometriesAlignLeft.Size = new System.Drawing.Size(120, 22);
			this.cmdGeometriesAlignLeft.Text = "Left";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesAlignLeft, null);
			this.cmdGeometriesAlignLeft.Click += new System.EventHandler(this.cmdGeometriesAlignLeft_Click);
			//
			// cmdGeometriesAlignCenter
			//
			this.cmdGeometriesAlignCenter.Image = global::MiraRa.Properties.Resources.ShapeAlignCenter;
			this.cmdGeometriesAlignCenter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesAlignCenter.Name = "cmdGeometriesAlignCenter";
			this.cmdGeometriesAlignCenter.Size = new System.Drawing.Size(120, 22);
			this.cmdGeometriesAlignCenter.Text = "Center";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesAlignCenter, null);
			this.cmdGeometriesAlignCenter.Click += new System.EventHandler(this.cmdGeometriesAlignCenter_Click);
			//
			// cmdGeometriesAlignRight
			//
			this.cmdGeometriesAlignRight.Image = global::MiraRa.Properties.Resources.ShapeAlignRight;
			this.cmdGeometriesAlignRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesAlignRight.Name = "cmdGeometriesAlignRight";
			this.cmdGeometriesAlignRight.Size = new System.Drawing.Size(120, 22);
			this.cmdGeometriesAlignRight.Text = "Right";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesAlignRight, null);
			this.cmdGeometriesAlignRight.Click += new System.EventHandler(this.cmdGeometriesAlignRight_Click);
			//
			// toolStripSeparator4
			//
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(117, 6);
			this.superTooltips.SetToolTipImage(this.toolStripSeparator4, null);
			//
			// cmdGeometriesAlignTop
			//
			this.cmdGeometriesAlignTop.Image = global::MiraRa.Properties.Resources.ShapeAlignTop;
			this.cmdGeometriesAlignTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesAlignTop.Name = "cmdGeometriesAlignTop";
			this.cmdGeometriesAlignTop.Size = new System.Drawing.Size(120, 22);
			this.cmdGeometriesAlignTop.Text = "Top";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesAlignTop, null);
			this.cmdGeometriesAlignTop.Click += new System.EventHandler(this.cmdGeometriesAlignTop_Click);
			//
			// cmdGeometriesAlignMiddle
			//
			this.cmdGeometriesAlignMiddle.Image = global::MiraRa.Properties.Resources.ShapeAlignMiddle;
			this.cmdGeometriesAlignMiddle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesAlignMiddle.Name = "cmdGeometriesAlignMiddle";
			this.cmdGeometriesAlignMiddle.Size = new System.Drawing.Size(120, 22);
			this.cmdGeometriesAlignMiddle.Text = "Middle";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesAlignMiddle, null);
			this.cmdGeometriesAlignMiddle.Click += new System.EventHandler(this.cmdGeometriesAlignMiddle_Click);
			//
			// cmdGeometriesAlignBottom
			//
			this.cmdGeometriesAlignBottom.Image = global::MiraRa.Properties.Resources.ShapeAlignBottom;
			this.cmdGeometriesAlignBottom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesAlignBottom.Name = "cmdGeometriesAlignBottom";
			this.cmdGeometriesAlignBottom.Size = new System.Drawing.Size(120, 22);
			this.cmdGeometriesAlignBottom.Text = "Bottom";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesAlignBottom, null);
			this.cmdGeometriesAlignBottom.Click += new System.EventHandler(this.cmdGeometriesAlignBottom_Click);
			//
			// transformToolStripMenuItem
			//
			this.transformToolStripMenuItem.DropDown = this.menuTransform;
			this.transformToolStripMenuItem.Image = global::MiraRa.Properties.Resources.Transform;
			this.transformToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.transformToolStripMenuItem.Name = "transformToolStripMenuItem";
			this.transformToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.transformToolStripMenuItem.Text = "Transform";
			this.superTooltips.SetToolTipImage(this.transformToolStripMenuItem, null);
			//
			// menuTransform
			//
			this.menuTransform.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuTransform.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmdGeometriesFlipVertically,
				this.cmdGeometriesFlipHorizontally,
				this.toolStripSeparator5,
				this.cmdGeometriesRotateClockwise,
				this.cmdGeometriesRotateCounterClockwise,
				this.cmdGeometriesRotate180});
			this.menuTransform.Name = "menuTransform";
			this.menuTransform.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.MSOffice2007;
			this.menuTransform.OwnerItem = this.transformToolStripMenuItem;
			this.menuTransform.Size = new System.Drawing.Size(266, 120);
			this.superTooltips.SetToolTipImage(this.menuTransform, null);
			//
			// cmdGeometriesFlipVertically
			//
			this.cmdGeometriesFlipVertically.Image = global::MiraRa.Properties.Resources.GeometriesFlipV;
			this.cmdGeometriesFlipVertically.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesFlipVertically.Name = "cmdGeometriesFlipVertically";
			this.cmdGeometriesFlipVertically.Size = new System.Drawing.Size(265, 22);
			this.cmdGeometriesFlipVertically.Text = "$1432 Flip Vertically";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesFlipVertically, null);
			this.cmdGeometriesFlipVertically.Click += new System.EventHandler(this.cmdGeometriesFlipVertically_Click);
			//
			// cmdGeometriesFlipHorizontally
			//
			this.cmdGeometriesFlipHorizontally.Image = global::MiraRa.Properties.Resources.GeometriesFlipH;
			this.cmdGeometriesFlipHorizontally.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesFlipHorizontally.Name = "cmdGeometriesFlipHorizontally";
			this.cmdGeometriesFlipHorizontally.Size = new System.Drawing.Size(265, 22);
			this.cmdGeometriesFlipHorizontally.Text = "$1433 Flip Horizontally";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesFlipHorizontally, null);
			this.cmdGeometriesFlipHorizontally.Click += new System.EventHandler(this.cmdGeometriesFlipHorizontally_Click);
			//
			// toolStripSeparator5
			//
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(262, 6);
			this.superTooltips.SetToolTipImage(this.toolStripSeparator5, null);
			//
			// cmdGeometriesRotateClockwise
			//
			this.cmdGeometriesRotateClockwise.Image = global::MiraRa.Properties.Resources.RotateClockwise;
			this.cmdGeometriesRotateClockwise.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesRotateClockwise.Name = "cmdGeometriesRotateClockwise";
			this.cmdGeometriesRotateClockwise.Size = new System.Drawing.Size(265, 22);
			this.cmdGeometriesRotateClockwise.Text = "$1398 Rotate Clockwise";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesRotateClockwise, null);
			this.cmdGeometriesRotateClockwise.Click += new System.EventHandler(this.cmdGeometriesRotateClockwise_Click);
			//
			// cmdGeometriesRotateCounterClockwise
			//
			this.cmdGeometriesRotateCounterClockwise.Image = global::MiraRa.Properties.Resources.RotateCounterClockwise;
			this.cmdGeometriesRotateCounterClockwise.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesRotateCounterClockwise.Name = "cmdGeometriesRotateCounterClockwise";
			this.cmdGeometriesRotateCounterClockwise.Size = new System.Drawing.Size(265, 22);
			this.cmdGeometriesRotateCounterClockwise.Text = "$1399 Rotate Counter-clockwise";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesRotateCounterClockwise, null);
			this.cmdGeometriesRotateCounterClockwise.Click += new System.EventHandler(this.cmdGeometriesRotateCounterClockwise_Click);
			//
			// cmdGeometriesRotate180
			//
			this.cmdGeometriesRotate180.Image = global::MiraRa.Properties.Resources.Rotate180;
			this.cmdGeometriesRotate180.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesRotate180.Name = "cmdGeometriesRotate180";
			this.cmdGeometriesRotate180.Size = new System.Drawing.Size(265, 22);
			this.cmdGeometriesRotate180.Text = "$1400 Rotate 180";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesRotate180, null);
			this.cmdGeometriesRotate180.Click += new System.EventHandler(this.cmdGeometriesRotate180_Click);
			//
			// orderToolStripMenuItem
			//
			this.orderToolStripMenuItem.DropDown = this.menuOrdering;
			this.orderToolStripMenuItem.Image = global::MiraRa.Properties.Resources.ToFront;
			this.orderToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.orderToolStripMenuItem.Name = "orderToolStripMenuItem";
			this.orderToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.orderToolStripMenuItem.Text = "Order";
			this.superTooltips.SetToolTipImage(this.orderToolStripMenuItem, null);
			//
			// menuOrdering
			//
			this.menuOrdering.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.menuOrdering.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmdGeometriesMoveToFront,
				this.cmdGeometriesMoveToBack});
			this.menuOrdering.Name = "menuOrdering";
			this.menuOrdering.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.MSOffice2007;
			this.menuOrdering.OwnerItem = this.orderToolStripMenuItem;
			this.menuOrdering.Size = new System.Drawing.Size(163, 48);
			this.superTooltips.SetToolTipImage(this.menuOrdering, null);
			//
			// cmdGeometriesMoveToFront
			//
			this.cmdGeometriesMoveToFront.Image = global::MiraRa.Properties.Resources.ToFront;
			this.cmdGeometriesMoveToFront.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesMoveToFront.Name = "cmdGeometriesMoveToFront";
			this.cmdGeometriesMoveToFront.Size = new System.Drawing.Size(162, 22);
			this.cmdGeometriesMoveToFront.Text = "$1430 to Front";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesMoveToFront, null);
			this.cmdGeometriesMoveToFront.Click += new System.EventHandler(this.cmdGeometriesMoveToFront_Click);
			//
			// cmdGeometriesMoveToBack
			//
			this.cmdGeometriesMoveToBack.Image = global::MiraRa.Properties.Resources.ToBack;
			this.cmdGeometriesMoveToBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesMoveToBack.Name = "cmdGeometriesMoveToBack";
			this.cmdGeometriesMoveToBack.Size = new System.Drawing.Size(162, 22);
			this.cmdGeometriesMoveToBack.Text = "$1431 to Back";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesMoveToBack, null);
			this.cmdGeometriesMoveToBack.Click += new System.EventHandler(this.cmdGeometriesMoveToBack_Click);
			//
			// cmdGeometriesGroup
			//
			this.cmdGeometriesGroup.Image = global::MiraRa.Properties.Resources.Group;
			this.cmdGeometriesGroup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesGroup.Name = "cmdGeometriesGroup";
			this.cmdGeometriesGroup.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesGroup.Text = "$1434 Group";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesGroup, null);
			this.cmdGeometriesGroup.Click += new System.EventHandler(this.cmdGeometriesGroup_Click);
			//
			// cmdGeometriesUnGroup
			//
			this.cmdGeometriesUnGroup.Image = global::MiraRa.Properties.Resources.Group_un;
			this.cmdGeometriesUnGroup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesUnGroup.Name = "cmdGeometriesUnGroup";
			this.cmdGeometriesUnGroup.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesUnGroup.Text = "$1435 Un-group";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesUnGroup, null);
			this.cmdGeometriesUnGroup.Click += new System.EventHandler(this.cmdGeometriesUnGroup_Click);
			//
			// mnuGeometriesResetGeometry
			//
			this.mnuGeometriesResetGeometry.Image = global::MiraRa.Properties.Resources.ResetGeometry;
			this.mnuGeometriesResetGeometry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesResetGeometry.Name = "mnuGeometriesResetGeometry";
			this.mnuGeometriesResetGeometry.Size = new System.Drawing.Size(263, 22);
			this.mnuGeometriesResetGeometry.Text = "$1401 Reset Geometry";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesResetGeometry, null);
			this.mnuGeometriesResetGeometry.Click += new System.EventHandler(this.mnuGeometriesResetGeometry_Click);
			//
			// toolStripMenuItem2
			//
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(260, 6);
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem2, null);
			//
			// cmdGeometriesToLines
			//
			this.cmdGeometriesToLines.Image = global::MiraRa.Properties.Resources.ConvertToLines;
			this.cmdGeometriesToLines.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesToLines.Name = "cmdGeometriesToLines";
			this.cmdGeometriesToLines.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesToLines.Text = "$1402 Convert Selected to Lines";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesToLines, null);
			this.cmdGeometriesToLines.Click += new System.EventHandler(this.cmdGeometriesToLines_Click);
			//
			// mnuGeometriesSplitSegment
			//
			this.mnuGeometriesSplitSegment.Image = global::MiraRa.Properties.Resources.PointAdd;
			this.mnuGeometriesSplitSegment.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesSplitSegment.Name = "mnuGeometriesSplitSegment";
			this.mnuGeometriesSplitSegment.Size = new System.Drawing.Size(263, 22);
			this.mnuGeometriesSplitSegment.Text = "$1403 Split Segment";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesSplitSegment, null);
			this.mnuGeometriesSplitSegment.Click += new System.EventHandler(this.mnuGeometriesSplitSegment_Click);
			//
			// mnuGeometriesPolylineRemovePoint
			//
			this.mnuGeometriesPolylineRemovePoint.Image = global::MiraRa.Properties.Resources.PointRemove;
			this.mnuGeometriesPolylineRemovePoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesPolylineRemovePoint.Name = "mnuGeometriesPolylineRemovePoint";
			this.mnuGeometriesPolylineRemovePoint.Size = new System.Drawing.Size(263, 22);
			this.mnuGeometriesPolylineRemovePoint.Text = "$1404 Remove Point";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesPolylineRemovePoint, null);
			this.mnuGeometriesPolylineRemovePoint.Click += new System.EventHandler(this.mnuGeometriesPolylineRemovePoint_Click);
			//
			// mnuGeometriesPointType
			//
			this.mnuGeometriesPointType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuGeometriesPointTypeVertex,
				this.mnuGeometriesPointTypeArc});
			this.mnuGeometriesPointType.Image = global::MiraRa.Properties.Resources.PointType;
			this.mnuGeometriesPointType.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesPointType.Name = "mnuGeometriesPointType";
			this.mnuGeometriesPointType.Size = new System.Drawing.Size(263, 22);
			this.mnuGeometriesPointType.Text = "$1405 Point Type";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesPointType, null);
			//
			// mnuGeometriesPointTypeVertex
			//
			this.mnuGeometriesPointTypeVertex.Image = global::MiraRa.Properties.Resources.PointTypeVertex;
			this.mnuGeometriesPointTypeVertex.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesPointTypeVertex.Name = "mnuGeometriesPointTypeVertex";
			this.mnuGeometriesPointTypeVertex.Size = new System.Drawing.Size(151, 22);
			this.mnuGeometriesPointTypeVertex.Text = "$1406 Vertex";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesPointTypeVertex, null);
			this.mnuGeometriesPointTypeVertex.Click += new System.EventHandler(this.mnuGeometriesPointTypeVertex_Click);
			//
			// mnuGeometriesPointTypeArc
			//
			this.mnuGeometriesPointTypeArc.Image = global::MiraRa.Properties.Resources.PointTypeArc;
			this.mnuGeometriesPointTypeArc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesPointTypeArc.Name = "mnuGeometriesPointTypeArc";
			this.mnuGeometriesPointTypeArc.Size = new System.Drawing.Size(151, 22);
			this.mnuGeometriesPointTypeArc.Text = "$1407 Arc";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesPointTypeArc, null);
			this.mnuGeometriesPointTypeArc.Click += new System.EventHandler(this.mnuGeometriesPointTypeArc_Click);
			//
			// cmdGeometriesClosePolyline
			//
			this.cmdGeometriesClosePolyline.Image = global::MiraRa.Properties.Resources.ClosePolyline;
			this.cmdGeometriesClosePolyline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesClosePolyline.Name = "cmdGeometriesClosePolyline";
			this.cmdGeometriesClosePolyline.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesClosePolyline.Text = "$1408 Close Polyline";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesClosePolyline, null);
			this.cmdGeometriesClosePolyline.Click += new System.EventHandler(this.cmdGeometriesClosePolyline_Click);
			//
			// mnuGeometriesTrimPolyline
			//
			this.mnuGeometriesTrimPolyline.Image = global::MiraRa.Properties.Resources.TrimPolyline;
			this.mnuGeometriesTrimPolyline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesTrimPolyline.Name = "mnuGeometriesTrimPolyline";
			this.mnuGeometriesTrimPolyline.Size = new System.Drawing.Size(263, 22);
			this.mnuGeometriesTrimPolyline.Text = "Trim";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesTrimPolyline, null);
			this.mnuGeometriesTrimPolyline.Click += new System.EventHandler(this.mnuGeometryTrimPolyline_Click);
			//
			// mnuGeometriesMaterial
			//
			this.mnuGeometriesMaterial.DropDown = this.menuMaterial;
			this.mnuGeometriesMaterial.Image = global::MiraRa.Properties.Resources.Material1;
			this.mnuGeometriesMaterial.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuGeometriesMaterial.Name = "mnuGeometriesMaterial";
			this.mnuGeometriesMaterial.Size = new System.Drawing.Size(263, 22);
			this.mnuGeometriesMaterial.Text = "$1409 Material";
			this.superTooltips.SetToolTipImage(this.mnuGeometriesMaterial, null);
			//
			// menuMaterial
			//
			this.menuMaterial.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuMaterialList,
				this.mnuMaterialSameAsPart,
				this.toolStripSeparatorMaterial});
			this.menuMaterial.Name = "menuMaterial";
			this.menuMaterial.OwnerItem = this.mnuGeometriesMaterial;
			this.menuMaterial.Size = new System.Drawing.Size(182, 54);
			this.superTooltips.SetToolTipImage(this.menuMaterial, null);
			this.menuMaterial.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.menuMaterial_Closing);
			this.menuMaterial.Opening += new System.ComponentModel.CancelEventHandler(this.menuMaterial_Opening);
			//
			// mnuMaterialList
			//
			this.mnuMaterialList.Name = "mnuMaterialList";
			this.mnuMaterialList.Size = new System.Drawing.Size(181, 22);
			this.mnuMaterialList.Text = "$1410 Materials";
			this.superTooltips.SetToolTipImage(this.mnuMaterialList, null);
			//
			// mnuMaterialSameAsPart
			//
			this.mnuMaterialSameAsPart.Name = "mnuMaterialSameAsPart";
			this.mnuMaterialSameAsPart.Size = new System.Drawing.Size(181, 22);
			this.mnuMaterialSameAsPart.Text = "$1411 Same as Piece";
			this.superTooltips.SetToolTipImage(this.mnuMaterialSameAsPart, null);
			this.mnuMaterialSameAsPart.Click += new System.EventHandler(this.mnuMaterialSameAsPart_Click);
			//
			// toolStripSeparatorMaterial
			//
			this.toolStripSeparatorMaterial.Name = "toolStripSeparatorMaterial";
			this.toolStripSeparatorMaterial.Size = new System.Drawing.Size(178, 6);
			this.superTooltips.SetToolTipImage(this.toolStripSeparatorMaterial, null);
			//
			// cmdToggleDefect
			//
			this.cmdToggleDefect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdToggleDefect.Name = "cmdToggleDefect";
			this.cmdToggleDefect.Size = new System.Drawing.Size(263, 22);
			this.cmdToggleDefect.Text = "$1413 Reflective";
			this.superTooltips.SetToolTipImage(this.cmdToggleDefect, null);
			this.cmdToggleDefect.ToolTipText = "$1412 Make the selected geometries reflective to the beams";
			this.cmdToggleDefect.Click += new System.EventHandler(this.cmdToggleDefect_Click);
			//
			// cmdToggleRefractive
			//
			this.cmdToggleRefractive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdToggleRefractive.Name = "cmdToggleRefractive";
			this.cmdToggleRefractive.Size = new System.Drawing.Size(263, 22);
			this.cmdToggleRefractive.Text = "$1414 Refractive";
			this.superTooltips.SetToolTipImage(this.cmdToggleRefractive, null);
			this.cmdToggleRefractive.ToolTipText = "$1415 Make the selected geometries refractive to the beams";
			this.cmdToggleRefractive.Click += new System.EventHandler(this.cmdToggleRefractive_Click);
			//
			// toolStripMenuItem3
			//
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(260, 6);
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem3, null);
			//
			// cmdGeometriesChangeImage
			//
			this.cmdGeometriesChangeImage.Image = global::MiraRa.Properties.Resources.GeometriesDrawImage;
			this.cmdGeometriesChangeImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesChangeImage.Name = "cmdGeometriesChangeImage";
			this.cmdGeometriesChangeImage.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesChangeImage.Text = "$1417 Change Image...";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesChangeImage, null);
			this.cmdGeometriesChangeImage.Click += new System.EventHandler(this.cmdGeometriesChangeImage_Click);
			//
			// cmdImageExport
			//
			this.cmdImageExport.Image = global::MiraRa.Properties.Resources.PictureExport;
			this.cmdImageExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdImageExport.Name = "cmdImageExport";
			this.cmdImageExport.Size = new System.Drawing.Size(263, 22);
			this.cmdImageExport.Text = "$1418 Export Picture...";
			this.superTooltips.SetToolTipImage(this.cmdImageExport, null);
			this.cmdImageExport.Click += new System.EventHandler(this.cmdPictureExport_Click);
			//
			// cmdGeometriesProperties
			//
			this.cmdGeometriesProperties.Image = global::MiraRa.Properties.Resources.GeometriesProperties;
			this.cmdGeometriesProperties.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdGeometriesProperties.Name = "cmdGeometriesProperties";
			this.cmdGeometriesProperties.Size = new System.Drawing.Size(263, 22);
			this.cmdGeometriesProperties.Text = "$1416 Properties...";
			this.superTooltips.SetToolTipImage(this.cmdGeometriesProperties, null);
			this.cmdGeometriesProperties.Click += new System.EventHandler(this.cmdGeometryProperties_Click);
			//
			// toolTips
			//
			this.toolTips.AutomaticDelay = 0;
			this.toolTips.ShowAlways = true;
			this.toolTips.UseAnimation = false;
			this.toolTips.UseFading = false;
			//
			// menuTextScale
			//
			this.menuTextScale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem13,
				this.toolStripMenuItem14,
				this.toolStripMenuItem6,
				this.toolStripMenuItem7,
				this.toolStripMenuItem8,
				this.toolStripMenuItem9,
				this.toolStripMenuItem10,
				this.toolStripMenuItem11,
				this.toolStripMenuItem12,
				this.toolStripMenuItem15,
				this.toolStripMenuItem16,
				this.toolStripMenuItem17,
				this.toolStripMenuItem18});
			this.menuTextScale.Name = "menuTextScale";
			this.menuTextScale.Size = new System.Drawing.Size(87, 290);
			this.superTooltips.SetToolTipImage(this.menuTextScale, null);
			//
			// toolStripMenuItem13
			//
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem13.Text = "4";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem13, null);
			//
			// toolStripMenuItem14
			//
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			this.toolStripMenuItem14.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem14.Text = "6";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem14, null);
			//
			// toolStripMenuItem6
			//
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem6.Text = "8";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem6, null);
			//
			// toolStripMenuItem7
			//
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem7.Text = "10";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem7, null);
			//
			// toolStripMenuItem8
			//
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem8.Text = "12";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem8, null);
			//
			// toolStripMenuItem9
			//
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem9.Text = "14";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem9, null);
			//
			// toolStripMenuItem10
			//
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem10.Text = "16";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem10, null);
			//
			// toolStripMenuItem11
			//
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem11.Text = "18";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem11, null);
			//
			// toolStripMenuItem12
			//
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem12.Text = "20";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem12, null);
			//
			// toolStripMenuItem15
			//
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			this.toolStripMenuItem15.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem15.Text = "24";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem15, null);
			//
			// toolStripMenuItem16
			//
			this.toolStripMenuItem16.Name = "toolStripMenuItem16";
			this.toolStripMenuItem16.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem16.Text = "28";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem16, null);
			//
			// toolStripMenuItem17
			//
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			this.toolStripMenuItem17.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem17.Text = "32";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem17, null);
			//
			// toolStripMenuItem18
			//
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			this.toolStripMenuItem18.Size = new System.Drawing.Size(86, 22);
			this.toolStripMenuItem18.Text = "48";
			this.superTooltips.SetToolTipImage(this.toolStripMenuItem18, null);
			//
			// menuInteractiveTools
			//
			this.menuInteractiveTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cmdToolInteractiveRotate,
				this.cmdToolInteractiveMove,
				this.cmdToolEditTrim});
			this.menuInteractiveTools.Name = "menuInteractiveTools";
			this.menuInteractiveTools.ShowItemToolTips = false;
			this.menuInteractiveTools.Size = new System.Drawing.Size(200, 70);
			this.superTooltips.SetToolTipImage(this.menuInteractiveTools, null);
			//
			// cmdToolInteractiveRotate
			//
			this.cmdToolInteractiveRotate.Image = global::MiraRa.Properties.Resources.ToolRotate;
			this.cmdToolInteractiveRotate.Name = "cmdToolInteractiveRotate";
			this.cmdToolInteractiveRotate.Size = new System.Drawing.Size(199, 22);
			this.cmdToolInteractiveRotate.Text = "$1425 Interactive Rotate";
			this.superTooltips.SetToolTip(this.cmdToolInteractiveRotate, "$1378 Interactive Rotate");
			this.superTooltips.SetToolTipImage(this.cmdToolInteractiveRotate, null);
			this.cmdToolInteractiveRotate.Click += new System.EventHandler(this.cmdToolInteractiveRotate_Click);
			//
			// cmdToolInteractiveMove
			//
			this.cmdToolInteractiveMove.Image = global::MiraRa.Properties.Resources.ToolInteractiveMove;
			this.cmdToolInteractiveMove.Name = "cmdToolInteractiveMove";
			this.cmdToolInteractiveMove.Size = new System.Drawing.Size(199, 22);
			this.cmdToolInteractiveMove.Text = "$1420 Interactive Move";
			this.superTooltips.SetToolTip(this.cmdToolInteractiveMove, "$1426 Interactive Move");
			this.superTooltips.SetToolTipImage(this.cmdToolInteractiveMove, null);
			this.cmdToolInteractiveMove.Click += new System.EventHandler(this.cmdToolInteractiveMove_Click);
			//
			// cmdToolEditTrim
			//
			this.cmdToolEditTrim.Image = global::MiraRa.Properties.Resources.ToolEditTrim;
			this.cmdToolEditTrim.Name = "cmdToolEditTrim";
			this.cmdToolEditTrim.Size = new System.Drawing.Size(199, 22);
			this.cmdToolEditTrim.Text = "Trim";
			this.superTooltips.SetToolTipImage(this.cmdToolEditTrim, null);
			this.cmdToolEditTrim.Click += new System.EventHandler(this.cmdToolEditTrim_Click);
			//
			// menuDimension
			//
			this.menuDimension.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuDimLinear,
				this.mnuDimArc,
				this.mnuDimAngle,
				this.mnuDimPoly,
				this.mnuDimCallOut,
				this.cmdDrawLegend,
				this.cmdDrawViewPort,
				this.cmdDrawZone});
			this.menuDimension.Name = "menuDimension";
			this.menuDimension.Size = new System.Drawing.Size(151, 180);

            // Call the remaining InitializeComponent parts
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
		}
	}
}
