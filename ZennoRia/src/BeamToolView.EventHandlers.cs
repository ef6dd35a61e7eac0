/*
 * Handles the beam tool view's UI events. It keeps probe selection in step with the drawing
 * surface, switches between side and top 2D views, and refreshes toolbar, menu and undo/redo state
 * from the controller and document. A timer-driven license check covers the view with a locked
 * panel and disables the toolbar, menu and status bar while the check fails, then restores them
 * and re-initialises add-ons once it passes. Other handlers import geometry and probe sets, print,
 * resize the form, export configurations and take undo snapshots after layer and piece edits, and
 * most end with Render, UpdateToolbarState or a Broadcast call so the rest of the view follows the
 * change.
 */
namespace ZennoRia {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Xml;
	using System.IO;
	using System.Linq;
	using System.Diagnostics;
	using System.Dynamic;
	using ES3DViewport;
	using MiraRa;
	using SYTAREX.Services;
	using static SYTAREX.Services.sytarexRegistry;
	using SYTAREX.UI;
	using SYTAREX.UI.Popups;
	using SYTAREX.UI.Plastic;
	using ZennoRia.UTObjects;

	public partial class BeamToolView : UserControl, IMessageFilter {

		#region RenderBox-specific

		/// <summary>
		/// Rebuilds probe selection from the surface selection. Every probe in the document is
		/// cleared first, then each probe whose side-view or top-view graphic is selected is
		/// marked, so a probe deselected on the surface ends deselected. Other graphic types are
		/// ignored, and the list is refreshed last to show the new flags.
		/// </summary>
		private void renderBox_SelectionChanged(object sender, EventArgs e) {
			var LL = CadSurface.Layers;
			// With no layers the method returns before clearing anything, so probes keep their
			// current flags.
			if (LL == null) return;
			var SS = LL.Selection;
			foreach (var PP in Document.Probes)
				PP.IsSelected = false;
			foreach (esgGraphic G in SS) {
				if (G is esgProbeSideView esg) {
					esg.Probe.IsSelected = true;
				}
				else if (G is esgProbeTopView tst) {
					tst.Probe.IsSelected = true;
				}
			}

			ProbeList.Refresh();
		}

		/// <summary>
		/// ClearSelection and BringToFront run before the early return, so clicking the active view
		/// button still clears the selection and raises the surface.
		/// </summary>
		private void cmdViewSide_Click(object sender, EventArgs e) {
			CadSurface.ClearSelection();

			this.CadSurface.BringToFront();
			if (_ViewMode == ViewModes.Side) return;

			// The side layers take on the top layers' Visible and LockImages settings, so layer
			// visibility and image locking carry across the view change.
			Document.CurrentPiece.SideViewGeometryLayers.Visible = Document.CurrentPiece.TopViewGeometryLayers.Visible;
			Document.CurrentPiece.SideViewGeometryLayers.LockImages = Document.CurrentPiece.TopViewGeometryLayers.LockImages;
			CadSurface.GeometryLayers = Document.CurrentPiece.SideViewGeometryLayers;

			_ViewMode = ViewModes.Side;
			Render();
			CadSurface.ZoomFit(FitAlignment.Center);
			Update2DToolButtons(true);
			UpdateToolbarState();

			
		}

		/// <summary>
		/// Mirrors cmdViewSide_Click for the top view, copying the side layers' settings onto the
		/// top layers. Here toolbar state and button checks are set before Render and ZoomFit.
		/// </summary>
		private void cmdViewTop_Click(object sender, EventArgs e) {
			CadSurface.ClearSelection();

			this.CadSurface.BringToFront();
			if (_ViewMode == ViewModes.Top) return;
			Document.CurrentPiece.TopViewGeometryLayers.Visible = Document.CurrentPiece.SideViewGeometryLayers.Visible;
			Document.CurrentPiece.TopViewGeometryLayers.LockImages = Document.CurrentPiece.SideViewGeometryLayers.LockImages;
			CadSurface.GeometryLayers = Document.CurrentPiece.TopViewGeometryLayers;
			_ViewMode = ViewModes.Top;

			Update2DToolButtons(true);
			UpdateToolbarState();
			this.cmdViewTop.Checked = true;
			this.cmdViewSide.Checked = !cmdViewTop.Checked;

			Render();
			CadSurface.ZoomFit(FitAlignment.Center);
		}

		/// <summary>
		/// Updates the Position from the Renderbox to the Status Bar
		/// </summary>
		/// <param name="Message"></param>
		private void renderBox_PositionChanged(string Message) {
			lblPosition.Text = Message;
		}

		private void renderBox_MouseLeave(object sender, EventArgs e) {
			// Clears the position readout once the pointer leaves the surface, so no stale
			// coordinate stays shown.
			lblPosition.Text = "";
		}

		/// <summary>
		/// Allow script to find all the strings in the XML / Application files and create localization translation files.
		/// This is a convenience function for those developpers that have the source files to the software
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdHelpLocalization_Click(object sender, EventArgs e) {
			Process localizeScan = new Process();
			// The tool is looked up beside the running executable and started without waiting for
			// it to finish.
			localizeScan.StartInfo.FileName = sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "XMLocalize.exe";
			// The .xmloc path is wrapped in quotes so a folder name containing spaces reaches the
			// tool as one argument.
			localizeScan.StartInfo.Arguments = "\"" + sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "ZennoRia.xmloc\"";
			localizeScan.Start();
		}

		/// <summary>
		/// Helper routine to enable 2D panning & zooming
		/// </summary>
		/// <param name="Enabled"></param>
		private void Update2DToolButtons(bool Enabled) {
			this.cmdToolPan.Enabled = Enabled;
			this.cmdToolZoomFit.Enabled = Enabled;
			this.cmdToolWindow.Enabled = Enabled;
			this.cmdToolZoomIn.Enabled = Enabled;
			this.cmdToolZoomOut.Enabled = Enabled;
			this.cmdZoomSelected.Enabled = Enabled;
		}

		/// <summary>
		/// Syncronizes the visible / invisible status of the editing buttons on the Toolbar with the current state of
		/// the software
		/// </summary>
		public void UpdateToolbarState() {
			// Chained assignment: separators, add-probe, probe bar state and the three view
			// buttons are shown only while the drawing set has no current drawing, and all of them
			// are hidden while one is open.
			this.sepPiece.Visible = this.sepUndo.Visible =
																 cmdAddProbe.Visible =
																 cmdProbeBarState.Visible =
																 cmdView3D.Visible =
																 cmdViewSide.Visible =
																 cmdViewTop.Visible = (Document.DrawingSet.CurrentDrawing == null);
			mnuToolsZonalCalibrationBlockDesigner.Visible = Controller.ModuleZonalCalBlockValid(true);
			// Undo is offered only when UndoCount exceeds 1. With UndoCount 3 the item reads "Undo
			// " plus the caption and is enabled; with 1 it reads "Undo" and is disabled. Redo
			// below follows the same rule.
			if (Controller.UndoManager != null && Controller.UndoManager.UndoCount > 1) {
				this.mnuEditUndo.Text = "Undo " + Controller.UndoManager.UndoCaption;
				this.mnuEditUndo.Enabled = true;
			}
			else {
				this.mnuEditUndo.Text = "Undo";
				this.mnuEditUndo.Enabled = false;
			}

			if (Controller.UndoManager != null && Controller.UndoManager.RedoCount > 1) {
				this.mnuEditRedo.Text = "Redo " + Controller.UndoManager.RedoCaption;
				this.mnuEditRedo.Enabled = true;
			}
			else {
				this.mnuEditRedo.Text = "Redo";
				this.mnuEditRedo.Enabled = false;
			}

			// PieceMode is saved before UpdatePieceModeState and written back after it, so the
			// piece keeps the mode it had before the call.
			var LastMode = Document.SubjectPiece.PieceMode;
			Controller.PieceEditor.UpdatePieceModeState(LastMode);
				Document.SubjectPiece.PieceMode = LastMode;
			// The non-short-circuit | gives the same result as || for these two comparisons. Weld
			// properties are disabled for Custom or T pieces and in trial mode.
			bool Hideit = Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom | Document.SubjectPiece.PieceMode == PieceTypeEnum.T;
			this.cmdWeldProperties.Enabled = !Hideit && !Controller.TrialMode;
			cmdViewTop.Checked = this._ViewMode == ViewModes.Top;
			cmdViewSide.Checked = this._ViewMode == ViewModes.Side;
			cmdView3D.Checked = this._ViewMode == ViewModes.ISO;
			// The toolbar undo/redo buttons and their tooltips copy the menu items set above, so
			// these lines must stay after the undo/redo blocks.
			cmdEditRedo.Enabled = this.mnuEditRedo.Enabled;
			cmdEditUndo.Enabled = this.mnuEditUndo.Enabled;
			toolTips.SetToolTip(cmdEditUndo, mnuEditUndo.Text);
			toolTips.SetToolTip(cmdEditRedo, mnuEditRedo.Text);
			cmdShowDefectTable.Checked = Controller.DefectEditor.Visible;
			this.mnuToolsConstructTopView.Enabled = Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom;
		}

		//	Forward PROMPT information from the Renderbox back to the status bar
		private void renderBox_Prompt(string Message) {
			lblPrompt.Text = Message;
		}
		#endregion

		private void cmdHelpDeactivate_Click(object sender, EventArgs e) {
			var lic = Controller.GetLicenseManager();
			// Changes are saved and the application exits only when deactivation succeeds;
			// otherwise the view stays open.
			if (lic.DeActivate()) {
				SaveChanges();
				System.Windows.Forms.Application.Exit();
			}
		}

		#region HASP Management
		///<summary>
		///Check whether the current USB HASP State or not.. if not present monitor
		///until it appears. Limit the frequency of the USB
		///</summary>
		public void timerHASPCheck_Tick(object sender, EventArgs e) {
			DoVerifyLicense();
		}
		/// <summary>
		/// Called from the timer. On a failed check the timer is turned on and polls every second.
		/// The lock panel is built only when none exists, so repeated failing ticks do not stack
		/// panels. On a passing check the interval becomes 15 seconds. Example: a failing tick
		/// locks the view at 1000 ms, and the next passing tick calls ActivateLicense, clears
		/// _IsHASPLocked and moves to 15000 ms.
		/// </summary>
		internal void DoVerifyLicense() {
			if (!Controller.HASPOK()) {
				timerHASPCheck.Enabled = true;
				if (this.panelSoftLocked == null) {
					// SuspendLayout and ResumeLayout bracket the control changes so the docked
					// panel is laid out once.
					this.SuspendLayout();
					panelSoftLocked = new ZennoRia.Misc_Forms.HardLocked();
					panelSoftLocked.Dock = DockStyle.Fill;
					CadSurface.Visible = false;
					probeList.Visible = false;
					this.Controls.Add(panelSoftLocked);
					// Above the 3D viewport, which stays visible behind the hidden drawing surface.
					panelSoftLocked.BringToFront();
					toolBar.Enabled = false;
					menuMain.Enabled = false;
					theSatusBar.Enabled = false;
					this.ResumeLayout();
					_IsHASPLocked = true;
				}
				timerHASPCheck.Interval = 1000;
			}
			else {
				// ActivateLicense runs only on the change from locked to passing; a tick that
				// passes while already unlocked just reschedules.
				if (_IsHASPLocked)	// if we ahve just found the HASP...
					ActivateLicense();
				_IsHASPLocked = false;
				timerHASPCheck.Interval = 15000;
			}
		}
		/// <summary>
		/// Undoes the lock: add-ons are initialised, the panel is removed, disposed and set to null
		/// so a later lock builds a fresh one, and the hidden and disabled controls are restored
		/// before toolbar and trial state are refreshed.
		/// </summary>
		internal void ActivateLicense() {
			this.SuspendLayout();
			Controller.InitAddOns();
			if (panelSoftLocked != null) {
				this.Controls.Remove(panelSoftLocked);
				panelSoftLocked.Dispose();
				panelSoftLocked = null;
			}
			CadSurface.Visible = true;
			ProbeList.Visible = true;
			toolBar.Enabled = true;
			menuMain.Enabled = true;
			theSatusBar.Enabled = true;
			this.ResumeLayout();
			UpdateToolbarState();
			UpdateTrialState();
		}

		#endregion

	
		//	Convert the simple piece into custom piece, so that we can insert custom geometries and
		//	create real custom pieces, since we already paid for them
		private void cmdToolConvertSimplePieceToCustom_Click(object sender, EventArgs e) {
			// Cancel returns before anything is cleared.
			if (MessageBox.Show("This will erase existing custom geometries and annotations. Do you want to continue?", "Convert Simple Piece to Custom", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
				return;

			// Clear the existing Layers in the Custom Piece
			Document.SubjectPiece.SideViewGeometryLayers.Clear();
			// Export the piece into a bunch of eGProbeGraphicss that we can now freely edit
			esgLayer T = new esgLayer("");
			// The simple piece's side view is rendered into the temporary layer T, whose graphics
			// are then moved into the custom piece's current layer.
			Document.SubjectPiece.RenderSideView(T, false);

			// Now add the new graphics to the custom piece
			foreach (esgGraphic G in T) {
				// Annotations come through locked, must unlock to move into custom piece
				G.Locked = false;
				// Weld bevels are passed with the static type esgCompositPolygon, which selects
				// the Add overload for that type.
				if (G is esgWeldBevel)
					Document.SubjectPiece.SideViewGeometryLayers.CurrentLayer.Add(G as esgCompositPolygon);
				else
					Document.SubjectPiece.SideViewGeometryLayers.CurrentLayer.Add(G);
			}

			// The mode changes only after the geometry has been copied, and is followed by a
			// redraw, a property recalculation and an undo snapshot.
			Document.SubjectPiece.PieceMode = PieceTypeEnum.Custom;
			UpdatePieceMode();
			Document.Changed = true;

			Render();
			BroadcastUpdateCalculatedProperties(null);
			// The snapshot caption is the clicked item's text, so this handler expects a
			// ToolStripMenuItem as sender.
			UndoSnapshot((sender as ToolStripMenuItem).Text);
		}

		private void cmdFileImportDXF_Click(object sender, EventArgs e) {
			using (OpenFileDialog Dlg = new OpenFileDialog()) {
				// Progress is shown before the dialog opens, so both the cancel path and the
				// success path hide it and reset the prompt.
				Progress.Visible = true;
				Dlg.DefaultExt = "dxf";
				Dlg.Title = "Import Autodesk...";
				lblPrompt.Text = "Importing Autodesk...";
				Dlg.Filter = "Autodesk Files (*.dxf;*.dwg)|*.dxf;*.dwg";
				if (Dlg.ShowDialog() == DialogResult.Cancel) {
					Progress.Visible = false;
					lblPrompt.Text = "Ready";
					return;
				}
				// The 3D viewport is started first because the import runs through it, into all of
				// the current geometry layers.
				this.Start3DViewport();
				viewport3D.ImportAutodesk(CadSurface.GeometryLayers, Dlg.FileName);
				Progress.Visible = false;
				lblPrompt.Text = "Ready";
				// ReflectiveGeometries is reset to null after the geometry changes, as the layer
				// handlers below also do.
				Controller.ReflectiveGeometries = null;
				CadSurface.ZoomFit(FitAlignment.Center);
				Document.Changed = true;
			}
		}
		private void mnuFileImportKXL_Click(object sender, System.EventArgs e) {
			using (OpenFileDialog Dlg = new OpenFileDialog()) {
				Dlg.DefaultExt = "kxl";
				Dlg.Filter = "AutoCAD KXL (*.kxl)|*.kxl";
				if (Dlg.ShowDialog() == DialogResult.Cancel) return;
				var K = new MiraRa.Utilities.KXL();
				// Unlike the Autodesk import, KXL goes into the current layer only and shows no
				// progress.
				K.Import(CadSurface.GeometryLayers.CurrentLayer, Dlg.FileName);
				Controller.ReflectiveGeometries = null;
				CadSurface.ZoomFit(FitAlignment.Center);
				Document.Changed = true;
			}
		}

		private void mnuFilePrintPreview_Click(object sender, EventArgs e) {
			// Print and print preview open the same dialog, sized to this view.
			PrintDrawings Prnt = new PrintDrawings();
			Prnt.Size = this.Size;
			Prnt.ShowDialog(this);
		}

		private void mnuFilePageSetup_Click(object sender, EventArgs e) {
			PageSetupDialog Dlg = new PageSetupDialog();
			Dlg.Document = CadSurface.PrintDocument;
			Dlg.ShowDialog(this);
		}

		private void mnuFilePrint_Click(object sender, EventArgs e) {
			PrintDrawings Prnt = new PrintDrawings();
			Prnt.Size = this.Size;
			Prnt.ShowDialog(this);
		}

		private void mnuEditUndo_Click(object sender, EventArgs e) {
			PerformUndo(1);
		}


		/// <summary>
		/// The dropdown is rebuilt each time it opens, with one item for each n from 1 to
		/// UndoCount−1. Each item is tagged with its n, which UndoMenuItemClick passes to
		/// PerformUndo. Example: UndoCount 4 gives three items tagged 1, 2 and 3.
		/// </summary>
		private void cmdEditUndo_BeforeDropDownMenu(object sender, EventArgs e) {
			menuUndo.Items.Clear();
			ToolStripMenuItem Mi;
			for (int n = 1; n < Controller.UndoManager.UndoCount; n++) {
				Mi = (ToolStripMenuItem)menuUndo.Items.Add(Controller.UndoManager.UndoItem(n), cmdEditUndo.Image);
				Mi.Tag = n;
				Mi.Click += new System.EventHandler(UndoMenuItemClick);
			}
		}


		private void UndoMenuItemClick(object sender, EventArgs e) {
			ToolStripMenuItem Item = (ToolStripMenuItem)sender;
			PerformUndo((int)Item.Tag);
		}

		private void cmdEditRedo_BeforeDropDownMenu(object sender, EventArgs e) {
			// The redo dropdown reuses the menuUndo strip and clears it first, so only the list
			// that is opening is shown.
			menuUndo.Items.Clear();
			ToolStripMenuItem Mi;
			for (int n = 1; n < Controller.UndoManager.RedoCount; n++) {
				Mi = (ToolStripMenuItem)menuUndo.Items.Add(Controller.UndoManager.RedoItem(n), cmdEditRedo.Image);
				Mi.Tag = n;
				Mi.Click += new System.EventHandler(RedoMenuItemClick);
			}
		}

		private void RedoMenuItemClick(object sender, EventArgs e) {
			ToolStripMenuItem Item = (ToolStripMenuItem)sender;
			PerformRedo((int)Item.Tag);
		}


		private void cmdSetScreenshotSize_Click(object sender, EventArgs e) {
			FindForm().Size = new Size(1110, 720);
		}

		private void mnuTools_DropDownOpening(object sender, EventArgs e) {
			cmdToolConvertSimplePieceToCustom.Enabled = (Document.SubjectPiece.PieceMode != PieceTypeEnum.Custom);
			cmdToolsGeometryInspector.Checked = CadSurface.ShowGeometryInspector;
			mnuToolsCommandPrompt.Checked = CadSurface.ShowCLI;
		}

		private void cmdToolsGeometryInspector_Click(object sender, EventArgs e) {
			CadSurface.ShowGeometryInspector = !CadSurface.ShowGeometryInspector;
		}

		private void probeToolStripMenuItem_Click(object sender, EventArgs e) {
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				// The start folder falls back from ProbeSetDir to LastOpenFolder to DataPath, and
				// the chosen folder is saved back as ProbeSetDir.
				dlg.InitialDirectory = AppSetting.Load("ProbeSetDir", AppSetting.Load("LastOpenFolder", Controller.DataPath));
				dlg.Filter = "ZennoRia Probe Set|*.btps";
				dlg.DefaultExt = "*.ebps";
				dlg.Title = "Import Probe Set";
				if (dlg.ShowDialog() == DialogResult.OK) {
					FileInfo fi = new FileInfo(dlg.FileName);
					AppSetting.Save("ProbeSetDir", fi.DirectoryName);
					var xDoc = new XmlDocument();
					// With no resolver, external references in the file are not fetched while it
					// loads.
					xDoc.XmlResolver = null;
					xDoc.Load(dlg.FileName);
					// Only a root element named Probe is matched; any other file does nothing.
					var xprb = (XmlElement)xDoc.SelectSingleNode("Probe");
					if (xprb != null) {
						ProbeBase P = null;
						var str = xprb.GetAttribute("Type");
						// An unknown Type leaves P null. No probe is added and no snapshot is
						// taken, but readouts are still broadcast with null and the view is
						// rendered.
						if (str == "PA") P = AddProbe(ProbeTypes.PA, true);
						else if (str == "TOFD") P = AddProbe(ProbeTypes.TOFD, true);
						else if (str == "UT") P = AddProbe(ProbeTypes.UT, true);
						// The undo step is taken once the probe holds the imported settings.
						if (P != null) {
							P.ParseXMLNode(xprb);
							UndoSnapshot("Import Probe Set");
						}
						BroadcastUpdateReadouts(P);
						Render();
					}
				}
			}
		}

		private void cmdAdminScreen1024x768_Click(object sender, EventArgs e) {
			FindForm().Size = new Size(1024, 768);
		}

		private void cmdAdminScreen1280x1024_Click(object sender, EventArgs e) {
			FindForm().Size = new Size(1280, 1024);
		}

		private void cmdToolsDeleteDuplicateGeometries_Click(object sender, EventArgs e) {
			Progress.Visible = true;
			lblPrompt.Text = "Deleting Duplicate Geometries...";
			// The prompt text is not reset afterwards, so the status bar keeps showing this
			// message.
			CadSurface.DeleteDuplicateGeometries(CadSurface.GeometryLayers, false);
			Progress.Visible = false;
		}

		private void renderBox_ProgressChanged(int PercentComplete) {
			// PercentComplete is assigned to the bar's value directly.
			Progress.Value = PercentComplete;
		}

		/// <summary>
		/// A visibility change resets reflective geometry, renders, recalculates and takes an undo
		/// snapshot; the deletion handler below does the same without the snapshot.
		/// </summary>
		private void renderBox_LayerVisibilityChanged(object sender, EventArgs e) {
			Controller.ReflectiveGeometries = null;
			Render();
			BroadcastUpdateCalculatedProperties(null);
			Controller.UndoSnapshot("Layer visibility changed");
		}

		private void renderBox_LayerVisibilityDeleted(object sender, EventArgs e) {
			Controller.ReflectiveGeometries = null;
			Render();
			BroadcastUpdateCalculatedProperties(null);
		}

		private void renderBox_LayerAdded(object sender, EventArgs e) {
			Controller.UndoSnapshot("Layer added");
		}

		private void renderBox_LayerDeleted(object sender, EventArgs e) {
			Controller.UndoSnapshot("Layer deleted");
		}


		private void renderBox_LayerEdited(object sender, EventArgs e) {
			Controller.UndoSnapshot("Edits to layer");
		}

		private void renderBox_GetPieceMaterialInfo(object Sender, MaterialInfo Info) {
			// Fills the caller-supplied Info from the subject piece, giving the surface its
			// material name and both sound velocities.
			Info.MaterialName = Document.SubjectPiece.MaterialName;
			Info.VelocityLong = Document.SubjectPiece.VelocityLong;
			Info.VelocityShear = Document.SubjectPiece.VelocityShear;
		}

		private void cmdInstrument_Click(object sender, EventArgs e) {
			// The instrument model is added to the recent list only when the dialog returns OK,
			// but every view is updated either way.
			if (UTObjects.Instrument.frmInstrumentInfo.ShowDialog(Document.DrawingInfo) == DialogResult.OK)
				recentInstruments.Add(Document.DrawingInfo.InstrumentModel);
			BroadcastUpdateAll(null);
		}

		private void mnuFileExportTDScan_Click(object sender, EventArgs e) {
			TDScanExportConfiguration();
		}

		/// <summary>
		/// Both this dialog and the instrument export dialog pass the chosen path to
		/// TDScanExportConfiguration(string); only the filter and title differ, and cancelling
		/// writes nothing.
		/// </summary>
		private void TDScanExportConfiguration() {
			var dlg = new SaveFileDialog();
			dlg.Filter = "TD-Scan Export|*.tdsx";
			dlg.Title = "Export TD-Scan Configuration";
			if (dlg.ShowDialog() == DialogResult.OK) {
				TDScanExportConfiguration(dlg.FileName);
			}
		}

		private void mnuExportInstrumentConfiguration_Click(object sender, EventArgs e) {
			InstrumentConfigurationExport();
		}

		private void InstrumentConfigurationExport() {
			var dlg = new SaveFileDialog();
			dlg.Filter = "Instrument Configuration Export|*.icex";
			dlg.Title = "Export Instrument Configuration";
			if (dlg.ShowDialog() == DialogResult.OK) {
				TDScanExportConfiguration(dlg.FileName);
			}
		}
	}
}
