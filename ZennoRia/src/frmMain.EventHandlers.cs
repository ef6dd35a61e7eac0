/*
 * Main-window event handlers for exporting and importing drawings, printing, switching between top
 * and side views, undo and redo menus, probe-set loading and keeping the toolbar in step with the
 * program state. Most handlers work on the shared CadSurface and on static Program state such as
 * Piece, DrawingSet, srvUndo and ReflectiveGeometries. Handlers that change geometry or layer
 * visibility set Program.ReflectiveGeometries to null, call Render and
 * BroadcastUpdateCalculatedProperties, and take an undo snapshot. Edits set _blnChanged.
 * UpdateToolbarState derives button visibility, checked state and undo and redo captions from
 * DrawingSet, srvUndo and _ViewMode, and the view switches call it after changing mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using sytarexSoftLicense;
using MiraRa;
using System.Drawing.Drawing2D;
using System.Xml;
using ZennoRia.Sample;
using ZennoRia.Misc_Forms;
using ZennoRia.Misc;
using ZennoRia.Beam;
using ZennoRia.MaterialLibrary;
using SYTAREX.Services;
using ZennoRia.SettingsTool;
using ZennoRia.Debugging;
using System.Security.Permissions;
using ZennoRia.UTObjects;
using ZennoRia.Printing;
using ESVisualizer;
using ZennoRia.UTObjects.Instrument;
using ZennoRia.Tools;
using ZennoRia.Presentation.Beams;
using ZennoRia.Defects;

namespace ZennoRia
{
    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// Two dialogs must both return OK: the file dialog picks the target path, then
        /// frmExportDXF picks which layers go into the list and how they are written. Cancelling
        /// either one exports nothing.
        /// </summary>
        private void cmdFileExportDXF_Click(object sender, EventArgs e)
        {
            // Export the Drawing
            if (dlgExportDXF.ShowDialog() == DialogResult.OK)
            {
                Misc_Forms.frmExportDXF frm = new ZennoRia.Misc_Forms.frmExportDXF();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    esgLayer twoDlayer;
                    List<esgLayer> LayersExport = new List<esgLayer>();
                    if (frm.ExportPiece.Checked)
                    {
                        // Combines the piece layer and the reflective geometry layer into one
                        // unnamed layer, so both go out together as a single entry in the export
                        // list.
                        twoDlayer = new esgLayer("");
                        twoDlayer.AddRange(layerPiece);
                        twoDlayer.AddRange(CadSurface.GeometryLayers.Reflective);
                        LayersExport.Add(twoDlayer);
                    }
                    if (frm.ExportPiece.Checked)
                    {
                        //Export Annotations
                        twoDlayer = new esgLayer("");
                        twoDlayer.AddRange(CadSurface.GeometryLayers.Annotations);
                        LayersExport.Add(twoDlayer);
                    }
                    // The probe layer is added as it is, not copied into a new layer.
                    if (frm.ExportProbes.Checked)
                        LayersExport.Add(layerProbe);

                    // SwapXY and SimplifiedGeometry are passed straight through to the export,
                    // together with the layers gathered above in the order they were added.
                    CadSurface.ExportDXF(dlgExportDXF.FileName, LayersExport, frm.SwapXY.Checked, frm.SimplifiedGeometry.Checked);
                }
            } // Confirm Export
        } // Function

        private void cmdFileExportDrawing_Click(object sender, EventArgs e)
        {
            //Export the Visible Area to an Image
            dlgExportDrawing.FilterIndex = int.Parse(sytarexRegistry.AppSetting.Load("ExportFilter", "0"));
            if (dlgExportDrawing.ShowDialog() == DialogResult.OK)
            {
                // The filter index is saved only after the user confirms, so a cancelled dialog
                // keeps the earlier choice.
                sytarexRegistry.AppSetting.Save("ExportFilter", dlgExportDrawing.FilterIndex.ToString());
                MiraRa.Utilities.frmExportDrawing frm = new MiraRa.Utilities.frmExportDrawing();
                // The try/finally disposes the size dialog on every path, including the early
                // return when the user cancels it.
                try
                {
                    frm.ShowDialog(this);
                    if (frm.DialogResult != DialogResult.OK) return;

                    // The width and height come from the size dialog, not from the on-screen size
                    // of the surface.
                    CadSurface.ExportToFile(dlgExportDrawing.FileName, frm.ExportWidth, frm.ExportHeight);
                }
                finally
                {
                    frm.Dispose();
                }
            }
        } // Function

        private void cmdReport_Click(object sender, EventArgs e)
        {
            // Opened modeless with this form as owner, so each click creates a further report
            // window.
            frmReport frm = new frmReport();
            frm.Show(this);
            frm.Focus();
        } // Function

        private void cmdFileDocInfo_Click(object sender, EventArgs e)
        {
            frmWorkspaceInfo frm = new frmWorkspaceInfo();
            // The dialog edits the shared Program.DrawingInfo. The unsaved-changes flag is raised
            // only when the dialog reports a change, and it is never cleared here.
            frm.DrawingInfo = Program.DrawingInfo;
            frm.ShowDialog(this);
            if (frm.Changed) _blnChanged = true;
        } // Function

        private void cmdFileSaveAs_Click(object sender, EventArgs e)
        {
            // Starts in the last folder used for opening, falling back to Program.DataPath, and
            // offers the current file name.
            dlgFileSave.InitialDirectory = sytarexRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath);
            dlgFileSave.FileName = mstrFileName;

            if (dlgFileSave.ShowDialog() == DialogResult.OK)
            {
                WorkspaceSave(dlgFileSave.FileName);
            }
        } // Function

        private void renderBox_ToolChanged(object sender, EventArgs e)
        {
            // Keeps the two tool buttons checked to match the tool that is actually active,
            // including when the surface changes tool by itself.
            cmdToolWindow.Checked = (CadSurface.ActiveTool is esgToolWindow);
            cmdToolPan.Checked = (CadSurface.ActiveTool is esgToolPan);
        } // Function

        private void cmdToolPan_Click(object sender, EventArgs e)
        {
            CadSurface.StartToolPan();
        } // Function

        private void cmdToolWindow_Click(object sender, EventArgs e)
        {
            CadSurface.StartToolWindow();
        } // Function

        public string renderBox_FormatDimension(object sender, float Measurement)
        {
            return Common.FormatMeasurement(Measurement);
        } // Function

        public string renderBox_FormatPolyDimension(object sender, double Length)
        {
            string strResult = Common.FormatMeasurement(Length);
            // The second line divides the path length by the piece's shear and longitudinal
            // velocities and formats each with two decimals. For example, Length 6.4 with
            // VelocityShear 3.2 gives "S:2.00µs", and with VelocityLong 5.9 gives 1.0847, shown as
            // "C:1.08µs".
            strResult = string.Format("{0}\nS:{1:0.00}µs  C:{2:0.00}µs", Common.FormatMeasurement(Length), Length / Program.Piece.VelocityShear, Length / Program.Piece.VelocityLong);
            return strResult;
        } // Function

        private void cmdHelpSupport_Click(object sender, EventArgs e)
        {
            string strPath = "http://www.support-portal.example/Software/softwaresupport.asp";
            Process proc = new Process()
            {
                StartInfo = { FileName = strPath, UseShellExecute = true, RedirectStandardOutput = false }
            };
            // UseShellExecute lets the shell open the address with the default handler instead of
            // running it as an executable.
            proc.Start();
        } // Function

        private void renderBox_GeometriesChanged(object sender, string Caption, bool GeometryChanged)
        {
            _blnChanged = true;
            // The change is recorded and results are refreshed only when no drawing from the
            // drawing set is current. Otherwise only the changed flag is set.
            if (Program.DrawingSet.CurrentDrawing == null)
            {
                UndoSnapshot("Geometry " + Caption);
                // Style-only changes still take an undo snapshot, but skip the rebuild and the
                // recalculation.
                if (GeometryChanged)
                {
                    Program.ReflectiveGeometries = null;
                    Render();
                    BroadcastUpdateCalculatedProperties(null);
                }
            }
        } // Function

        private void cmdViewSide_Click(object sender, EventArgs e)
        {
            // Selection is cleared and the surface raised even when the side view is already
            // showing, because the early return comes after these two calls.
            CadSurface.ClearSelection();
            CadSurface.BringToFront();
            if (_ViewMode == ViewModes.Side) return;

            // Visibility and image locking are copied from the top-view layer set so the switch
            // keeps the user's current settings, then the surface is pointed at the side-view set.
            SideViewGeometryLayers.Visible = TopViewGeometryLayers.Visible;
            SideViewGeometryLayers.LockImages = TopViewGeometryLayers.LockImages;
            CadSurface.GeometryLayers = SideViewGeometryLayers;

            _ViewMode = ViewModes.Side;
            Render();
            // ZoomFit runs after Render so it fits the newly drawn side geometry, centred
            // horizontally.
            CadSurface.ZoomFit(FitAlignment.HorzCenter);

            Update2DToolButtons(true);
            UpdateToolbarState();
        } // Function

        private void cmdViewTop_Click(object sender, EventArgs e)
        {

            CadSurface.ClearSelection();
            CadSurface.BringToFront();
            if (_ViewMode == ViewModes.Top) return;

            // Mirrors the side-view switch, copying layer visibility and image locking from the
            // side set before swapping the surface's layer set.
            TopViewGeometryLayers.Visible = SideViewGeometryLayers.Visible;
            TopViewGeometryLayers.LockImages = SideViewGeometryLayers.LockImages;
            CadSurface.GeometryLayers = TopViewGeometryLayers;

            _ViewMode = ViewModes.Top;

            Update2DToolButtons(true);
            UpdateToolbarState();
            // Sets the two view buttons as exclusive, after UpdateToolbarState has already set the
            // checked state from _ViewMode.
            cmdViewTop.Checked = true;
            cmdViewSide.Checked = !cmdViewTop.Checked;


            Render();
            // The top view fits to the lower-left corner, while the side view centres
            // horizontally.
            CadSurface.ZoomFit(FitAlignment.LowerLeft);
        } // Function


        private void renderBox_PositionChanged(string Message)
        {
            lblPosition.Text = Message;
        } // Function

        private void renderBox_MouseLeave(object sender, EventArgs e)
        {
            lblPosition.Text = "";
        } // Function

        private void cmdHelpLocalization_Click(object sender, EventArgs e)
        {
            // Launches the localization tool that sits beside the executable and passes it the
            // quoted path of the localization file in the same folder, so paths with spaces stay
            // one argument.
            Process proc = new Process()
            {
                StartInfo =
                {
                    FileName = sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "XMLocalize.exe",
                    Arguments = "\"" + sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "ZennoRia.xmloc\""
                }
            };
            proc.Start();
        } // Function

        private void timerAutoUpdateCheck_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before the check runs, so the update check happens once per
            // enable, not on every tick.
            timerAutoUpdateCheck.Enabled = false;
            AutoUpdateCheck();
        } // Function

        private void Update2DToolButtons(bool Enabled)
        {
            cmdToolPan.Enabled = Enabled;
            cmdToolZoomFit.Enabled = Enabled;
            cmdToolWindow.Enabled = Enabled;
            cmdToolZoomIn.Enabled = Enabled;
            cmdToolZoomOut.Enabled = Enabled;
        } // Function

        public void UpdateToolbarState()
        {
            // A chained assignment: every control in the chain becomes visible only when no
            // drawing from the drawing set is current.
            cmdViewTop.Visible = 
            cmdViewSide.Visible =
            cmdView3D.Visible =
            cmdProbeBarState.Visible =
            cmdAddProbe.Visible = 
            cmdPieceType.Visible = 
            cmdPieceProperties.Visible = 
            cmdWeldProperties.Visible = 
            sepPiece.Visible = 
            sepUndo.Visible = Program.DrawingSet.CurrentDrawing == null;

            // The current-drawing selector and its separator need at least one drawing and
            // ShowNextGenTools to be shown.
            cmdDrawingCurrent.Visible = sepDrawing.Visible = Program.DrawingSet.Count > 0 && Program.ShowNextGenTools;
            

            mnuToolsStandardCalBlockDesign.Enabled = Program.ModuleStandardCalBlockValid(true);
            mnuToolsZonalCalibrationBlockDesigner.Visible = Program.ModuleZonalCalBlockValid(true);
            

            // Undo is enabled only when the undo service holds more than one entry. A count of 1
            // leaves it disabled, which matches the drop-down list, whose entries start at index
            // 1.
            if (Program.srvUndo != null && Program.srvUndo.UndoCount > 1)
            {
                mnuEditUndo.Text = "Undo " + Program.srvUndo.UndoCaption;
                mnuEditUndo.Enabled = true;
            }
            else
            {
                mnuEditUndo.Text = "Undo";
                mnuEditUndo.Enabled = false;
            } // Enabled

            if (Program.srvUndo != null && Program.srvUndo.RedoCount > 1) 
            {
                mnuEditRedo.Text = "Redo " + Program.srvUndo.RedoCaption;
                mnuEditRedo.Enabled = true;
            }
            else
            {
                mnuEditRedo.Text = "Redo";
                mnuEditRedo.Enabled = false;
            } // Enabled


            // Exactly one of the three view buttons is checked, because _ViewMode holds one value.
            cmdViewTop.Checked = _ViewMode == ViewModes.Top;
            cmdViewSide.Checked = _ViewMode == ViewModes.Side;
            cmdView3D.Checked = _ViewMode == ViewModes.ISO;


            // The toolbar buttons and tooltips are copied from the menu items after those are set
            // above, so this order must be kept.
            cmdEditRedo.Enabled = mnuEditRedo.Enabled;
            cmdEditUndo.Enabled = mnuEditUndo.Enabled;

            toolTips.SetToolTip(cmdEditUndo, mnuEditUndo.Text);
            toolTips.SetToolTip(cmdEditRedo, mnuEditRedo.Text);

            cmdShowDefectTable.Checked = this.DefectForm.Visible;

            mnuToolsConstructTopView.Enabled = Program.Piece.PieceMode == PieceTypeEnum.Custom;
        } // Function

        private void renderBox_Prompt(string Message)
        {
            lblPrompt.Text = Message;
        } // Procedure

        private void cmdHelpDeactivate_Click(object sender, EventArgs e)
        {
            sytarexSoftLicense.SoftLicense licMgr = Program.GetLicenseManager();
            // Changes are saved and the application closed only when deactivation succeeds. If it
            // fails, the program keeps running.
            if (licMgr.DeActivate())
            {
                SaveChanges();
                Application.Exit();
            }
        } // Function

        public void timerHASPCheck_Tick(object sender, EventArgs e)
        {
        } // Function

        private void cmdToolConvertSimplePieceToCustom_Click(object sender, EventArgs e)
        {
            // Cancelling returns before anything is cleared. OK replaces all side-view geometry
            // and annotations.
            if (MessageBox.Show("This will erase existing custom geometries and annotations. Do you want to continue?", 
                "Convert Simple Piece to Custom", 
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning) == DialogResult.Cancel) return;
            
            SideViewGeometryLayers.Clear();
            
            // Convert to Custom Geometry
            esgLayer geos = new esgLayer("");
            // The piece's simple side view is drawn into a temporary layer, and each shape is then
            // unlocked and moved into the current side-view layer so it can be edited as custom
            // geometry.
            Program.Piece.RenderSideView(geos, false);
            foreach (esgGraphic geo in geos)
            {
                geo.Locked = false;
                // The cast makes the compiler pick the Add overload for esgCompositPolygon for
                // weld bevels.
                if (geo is esgWeldBevel)
                    SideViewGeometryLayers.CurrentLayer.Add(geo as esgCompositPolygon);
                else
                    SideViewGeometryLayers.CurrentLayer.Add(geo);
            }
                
            // The piece mode is switched only after the geometry is in place, then the
            // mode-dependent UI is updated.
            Program.Piece.PieceMode = PieceTypeEnum.Custom;
            UpdatePieceMode();

            Render();
            BroadcastUpdateCalculatedProperties(null);
            // The undo caption is the menu item's text, so sender must be a ToolStripMenuItem.
            UndoSnapshot((sender as ToolStripMenuItem).Text);
        } // Function

        private void cmdFileImportDXF_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlgFileOpen = new OpenFileDialog())
            {
                Progress.Visible = true;
                dlgFileOpen.DefaultExt = "dxf";
                dlgFileOpen.Title = "Import Autodesk...";
                lblPrompt.Text = "Importing Autodesk...";
                dlgFileOpen.Filter = "Autodesk Files (*.dxf;*.dwg)|*.dxf;*.dwg";
                if (dlgFileOpen.ShowDialog() == DialogResult.Cancel) return;
                // The 3D viewport is started before its importer is used. The import goes into the
                // layer set the surface is currently showing.
                Start3DViewport();
                viewport3D.ImportAutodesk(CadSurface.GeometryLayers, dlgFileOpen.FileName);
                Progress.Visible = false;
                lblPrompt.Text = "Ready";
                // After the import the reflective geometries are reset, the view is fitted to the
                // lower left and the document is marked changed. No undo snapshot is taken here.
                Program.ReflectiveGeometries = null;
                CadSurface.ZoomFit(FitAlignment.LowerLeft);
                _blnChanged = true;
            }
        } // Function

        private void mnuFileImportKXL_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlgFileOpen = new OpenFileDialog())
            {
                dlgFileOpen.DefaultExt = "kxl";
                dlgFileOpen.Filter = "AutoCAD KXL (*.kxl)|*.kxl";

                if (dlgFileOpen.ShowDialog() == DialogResult.Cancel) return;

                // Import the KXL
                MiraRa.Utilities.KXL kxl = new MiraRa.Utilities.KXL();
                // The KXL content goes only into the current layer of the active layer set.
                kxl.Import(CadSurface.GeometryLayers.CurrentLayer, dlgFileOpen.FileName);
                
                Program.ReflectiveGeometries = null;
                CadSurface.ZoomFit(FitAlignment.LowerLeft);
                _blnChanged = true;
            }
        } // Function

        private void mnuFilePrintPreview_Click(object sender, EventArgs e)
        {
            CadSurface.ShowPrintPreview(this);
        } // Function

        private void mnuFilePageSetup_Click(object sender, EventArgs e)
        {
            // The page setup edits the surface's shared PrintDocument, so its settings carry over
            // to print preview and to printing.
            PageSetupDialog dlg = new PageSetupDialog() { Document = CadSurface.PrintDocument };
            dlg.ShowDialog(this);
        } // Function

        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            PrintDialog dlg = new PrintDialog() { Document = CadSurface.PrintDocument };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                CadSurface.PrintDocument.Print();
            }
        } // Function

        private void mnuEditUndo_Click(object sender, EventArgs e)
        {
            // Undoes one step. The drop-down entries below undo several steps at once.
            PerformUndo(1);
        } // Function

        private void cmdEditUndo_BeforeDropDownMenu(object sender, EventArgs e)
        {
            // The menu is rebuilt on every opening. Each item's Tag holds its index, which is
            // passed to PerformUndo as the number of steps.
            menuUndo.Items.Clear();
            
            for (int i = 1; i < Program.srvUndo.UndoCount; i++)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)menuUndo.Items.Add(Program.srvUndo.UndoItem(i), cmdEditUndo.Image);
                item.Tag = i;
                item.Click += new EventHandler(UndoMenuItemClick);
            }
        } // Function

        private void UndoMenuItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            PerformUndo((int)item.Tag);
        } // Function

        private void cmdEditRedo_BeforeDropDownMenu(object sender, EventArgs e)
        {
            // The redo list reuses the same menuUndo menu, so it is cleared first to remove any
            // undo entries left in it.
            menuUndo.Items.Clear();
            
            for (int i = 1; i < Program.srvUndo.RedoCount; i++)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)menuUndo.Items.Add(Program.srvUndo.RedoItem(i), cmdEditRedo.Image);
                item.Tag = i;
                item.Click += new EventHandler(RedoMenuItemClick);
            }
        } // Function

        private void RedoMenuItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            PerformRedo((int)item.Tag);
        } // Function

        private void cmdSetScreenshotSize_Click(object sender, EventArgs e)
        {
            this.Size = new Size(1110, 720);
        } // Function

        private void mnuTools_DropDownOpening(object sender, EventArgs e)
        {
            cmdToolConvertSimplePieceToCustom.Enabled = (Program.Piece.PieceMode != PieceTypeEnum.Custom);
            cmdToolsGeometryInspector.Checked = CadSurface.ShowGeometryInspector;
            mnuToolsCommandPrompt.Checked = CadSurface.ShowCLI;
            esgGraphic geo = CadSurface.GeometryLayers.FirstSelected;
            mnuToolsTargetBoreLines.Visible = geo is esgZone;
        } // Function

        private void cmdToolsGeometryInspector_Click(object sender, EventArgs e)
        {
            CadSurface.ShowGeometryInspector = !CadSurface.ShowGeometryInspector;
        } // Function

        private void probeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlgMFL = new OpenFileDialog())
            {
                // The probe-set folder is remembered separately. Until it is first saved, the
                // dialog falls back to the last open folder, then to Program.DataPath.
                dlgMFL.InitialDirectory = sytarexRegistry.AppSetting.Load("ProbeSetDir", sytarexRegistry.AppSetting.Load("LastOpenFolder", Program.DataPath));
                dlgMFL.Filter = "ZennoRia Probe Set|*.btps";
                dlgMFL.DefaultExt = "*.ebps";
                if (dlgMFL.ShowDialog() == DialogResult.OK)
                {
                    FileInfo txtFile = new FileInfo(dlgMFL.FileName);
                    sytarexRegistry.AppSetting.Save("ProbeSetDir", txtFile.DirectoryName);
                    XmlDocument doc = new XmlDocument();
                    // With no XmlResolver, the document loads without resolving external entities
                    // or DTDs.
                    doc.XmlResolver = null;
                    doc.Load(dlgMFL.FileName);
                    // Reads the top-level "Probe" element. A file without one is ignored with no
                    // message.
                    var pnd = (XmlElement)doc.SelectSingleNode("Probe");
                    if (pnd != null)
                    {
                        ProbeBase probe = null;
                        string type = pnd.GetAttribute("Type");
                        // The Type attribute picks the probe kind. An unrecognised value leaves
                        // probe null, and readouts and rendering still run with that null.
                        if (type == "PA")
                            probe = AddProbe(ProbeTypes.PA, false);
                        else if (type == "TOFD")
                            probe = AddProbe(ProbeTypes.TOFD, false);
                        else if(type == "UT")
                            probe = AddProbe(ProbeTypes.UT, false);
                        if (probe != null)
                            probe.ParseXMLNode(pnd);
                        BroadcastUpdateReadouts(probe);
                        Render();
                    }
                }
            }
        } // Function

        private void cmdAdminScreen1024x768_Click(object sender, EventArgs e)
        {
            this.Size = new Size(1024, 768);
        } // Function

        private void cmdAdminScreen1280x1024_Click(object sender, EventArgs e)
        {
            this.Size = new Size(1280, 1024);
        } // Function

        private void cmdToolsDeleteDuplicateGeometries_Click(object sender, EventArgs e)
        {
            // The progress bar is shown only while the synchronous duplicate removal runs on the
            // current layer set.
            Progress.Visible = true;
            lblPrompt.Text = "Deleting Duplicate Geometries...";
            CadSurface.DeleteDuplicateGeometries(CadSurface.GeometryLayers, false);
            Progress.Visible = false;
        } // Function

        private void renderBox_ProgressChanged(int PercentComplete)
        {
            // Progress.Value receives the percentage the render box reports.
            Progress.Value = PercentComplete;
        } // Function

        private void renderBox_LayerVisibilityChanged(object sender, EventArgs e)
        {
            // Update the results
            Program.ReflectiveGeometries = null;
            // Visibility changes affect which geometry reflects, so the results are rebuilt and an
            // undo snapshot is taken.
            Render();
            BroadcastUpdateCalculatedProperties(null);
            Program.UndoSnapshot("Layer visibility changed");
        } // Function

        private void renderBox_LayerVisibilityDeleted(object sender, EventArgs e)
        {
            // Update the results
            Program.ReflectiveGeometries = null;
            // Does the same refresh as a visibility change but takes no undo snapshot.
            Render();
            BroadcastUpdateCalculatedProperties(null);
        } // Function

        private void renderBox_LayerAdded(object sender, EventArgs e)
        {
            // The layer add, delete and edit handlers only record undo snapshots and do not
            // re-render.
            Program.UndoSnapshot("Layer added");
        } // Function

        private void renderBox_LayerDeleted(object sender, EventArgs e)
        {
            Program.UndoSnapshot("Layer deleted");
        } // Function

        private void renderBox_LayerEdited(object sender, EventArgs e)
        {
            Program.UndoSnapshot("Edits to layer");
        } // Function

        private void renderBox_GetPieceMaterialInfo(object Sender, MaterialInfo Info)
        {
            // Fills the caller's info object from the current piece, so the render box reads the
            // piece's material and velocities.
            Info.MaterialName = Program.Piece.MaterialName;
            Info.VelocityLong = Program.Piece.VelocityLong;
            Info.VelocityShear = Program.Piece.VelocityShear;
        } // Function

        private void cmdInstrument_Click(object sender, EventArgs e)
        {
            UTObjects.Instrument.frmInstrumentInfo.ShowDialog(Program.DrawingInfo);
            // Everything is refreshed after the instrument dialog closes, whatever its result.
            BroadcastUpdateAll(null);
        } // Function

        private void mnuFileExportTDScan_Click(object sender, EventArgs e)
        {
            TDScanExportConfiguration();
        }

        private void TDScanExportConfiguration()
        {
            SaveFileDialog dialog = new SaveFileDialog()
            {
                Filter = "TD-Scan Export|*.tdsx",
                Title = "Export TD-Scan Configuration"
            };
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                // Writes the TD-Scan configuration to the chosen .tdsx path. Cancelling writes
                // nothing.
                TDScanExportConfiguration(dialog.FileName);
            }
        }

        private void mnuExportInstrumentConfiguration_Click(object sender, EventArgs e)
        {
            InstrumentConfigurationExport();
        }

        private void InstrumentConfigurationExport()
        {
            SaveFileDialog dialog = new SaveFileDialog()
            {
                Filter = "Instrument Configuration Export|*.icex",
                Title = "Export Instrument Configuration"
            };
            // The file is written only when the user confirms a path.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                TDScanExportConfiguration(dialog.FileName);
            }
        }
    }
} // Namespace
