/*
 * Handles the editor's menu and toolbar commands: workspace files, undo and redo, probes,
 * drawings, views and zoom, snapshots, import and export, and help. Workspace state moves as XML:
 * LoadWorkspace resets the document and every view from a string, and open, new, undo and redo
 * reach it, while each edit records the whole Document.WorkspaceXML as an undo snapshot. The grid,
 * ruler and grid axis flags belong either to the workspace, held in fields, or to the current
 * Drawing. SaveDisplaySettings must therefore run before the current drawing changes and before
 * the flags are written out. A message filter sends wheel messages to the control under the
 * pointer, with one path for Windows and another for Mono.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ES3DViewport;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Dialogs;
using SYTAREX.UI.WebUpdate;
using ZennoRia.Misc_Forms;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;

namespace ZennoRia
{
	public partial class BeamToolView : UserControl, IMessageFilter
	{
		private bool _lockGeometries = false;

		/// <summary>
		/// True on NT-family Windows. PreFilterMessage uses it to choose between the user32 calls
		/// and the managed search through open forms.
		/// </summary>
		static readonly bool OnWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		#region Workspace

		/// <summary>
		/// Replaces the document with the given workspace XML ("" gives a new workspace) and
		/// refreshes every view from it.
		/// </summary>
		private void LoadWorkspace(string Xml)
		{
			// The drawing's display flags are saved, and the workspace's put back, before the set is
			// replaced.
			if (Document.DrawingSet.CurrentDrawing != null) ActivateDrawing();
			// Probe popovers, parameter forms and overlays belong to the outgoing document, so
			// they are closed or cleared before Document.New replaces it.
			CloseProbePropertyPopovers();
			Controller.CloseParameterForms();
			_overlays.Clear();
			Document.New();
			// An empty string leaves the workspace as Document.New made it. cmdFileNewWorkspace
			// passes "" for exactly this.
			if (Xml.Length > 0) Document.WorkspaceXML = Xml;
			// The top view's Y axis is relabelled Z after every load, whatever the XML held.
			Document.SubjectPiece.TopViewGeometryLayers.AxisYLabel = "Z";
			LoadPieceParameters();
			// Only Top mode shows the top view's layers; Side and ISO both give the surface the
			// side view's layers.
			CadSurface.GeometryLayers = _ViewMode == ViewModes.Top ? Document.SubjectPiece.TopViewGeometryLayers : Document.SubjectPiece.SideViewGeometryLayers;
			UpdateProbeListState();
			Controller.UpdateParameterViews();
			Controller.BroadcastUpdateAllViews();
		}

		public void WorkspaceOpen(string FileName)
		{
			// Either File.ReadAllText or LoadWorkspace may throw. In the second case Document.New
			// has already run, so this copy is what the catch reloads.
			string xml = Document.WorkspaceXML;
			try
			{
				LoadWorkspace(File.ReadAllText(FileName));
			}
			catch (Exception ex)
			{
				// A failed open puts the open workspace back as it was.
				LoadWorkspace(xml);
				MessageBox.Show(ex.Message, "Open Workspace", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On failure the file name, last folder, recent list and undo history are left as
				// they were.
				return;
			}
			// Only a successful load reaches these updates.
			mstrFileName = FileName;
			sytarexRegistry.AppSetting.Save("LastOpenFolder", Path.GetDirectoryName(FileName));
			srvRecentFileList.Add(FileName);
			// With no key, ActivateDrawing selects the workspace, so every opened file starts on
			// the workspace rather than on a drawing.
			ActivateDrawing();
			CadSurface.ZoomFit(FitAlignment.Center);
			// The loaded workspace counts as unchanged, so SaveChanges will not prompt until the
			// user edits it.
			Document.Changed = false;
			Controller.UndoInit();
			// Listeners receive the path; cmdFileNewWorkspace sends "" for an unnamed workspace.
			WorkspaceChanged?.Invoke(FileName);
		}

		public void WorkspaceSave(string FileName)
		{
			// A drawing on show keeps the grid, ruler and axis flags it shows.
			SaveDisplaySettings();
			// WorkspaceXML is read after SaveDisplaySettings, so the file holds the flags just
			// stored on the current drawing.
			File.WriteAllText(FileName, Document.WorkspaceXML);
			mstrFileName = FileName;
			// These run only after WriteAllText returns. If the write throws, the name, Changed
			// flag and recent list stay as they were and the exception reaches the caller.
			Document.Changed = false;
			sytarexRegistry.AppSetting.Save("LastOpenFolder", Path.GetDirectoryName(FileName));
			srvRecentFileList.Add(FileName);
			WorkspaceChanged?.Invoke(FileName);
		}

		/// <summary>
		/// False when the user cancels. Saving is disabled in trial mode, so nothing is offered there.
		/// </summary>
		public bool SaveChanges()
		{
			if (!Document.Changed || Controller.TrialMode) return true;
			switch (MessageBox.Show(this, "Save the changes to the workspace?", "Save Workspace", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					// With no file name yet, Save As is shown. Whether it saved is judged
					// afterwards by Document.Changed, which WorkspaceSave clears; a flag that is
					// still set means nothing was written, and the caller must stop.
					if (mstrFileName.Length == 0)
					{
						cmdFileSaveAs_Click(null, null);
						return !Document.Changed;
					}
					WorkspaceSave(mstrFileName);
					return true;
				case DialogResult.No:
					return true;
				// Cancel, which is also what closing the box returns, tells the caller to abandon
				// its action.
				default:
					return false;
			}
		}

		private void cmdFileNewWorkspace_Click(object sender, EventArgs e)
		{
			// If the save prompt is cancelled, the current workspace stays open.
			if (!SaveChanges()) return;
			LoadWorkspace("");
			// The name is cleared, so the next Save goes through Save As.
			mstrFileName = "";
			ActivateDrawing();
			Document.Changed = false;
			Controller.UndoInit();
			WorkspaceChanged?.Invoke("");
		}

		private void mnuFileOpenWorkspace_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				// The dialog starts in the folder stored by the last successful open or save, or
				// in the controller's data path when none is stored.
				dlg.InitialDirectory = sytarexRegistry.AppSetting.Load("LastOpenFolder", Controller.DataPath);
				// Filter and extension are copied from the save dialog, so open and save accept
				// the same file type.
				dlg.Filter = dlgFileSave.Filter;
				dlg.DefaultExt = dlgFileSave.DefaultExt;
				dlg.Title = "Open Workspace";
				// The file is chosen before the save prompt because of the short-circuit, and
				// cancelling either one leaves the workspace as it is.
				if (dlg.ShowDialog() == DialogResult.OK && SaveChanges())
					WorkspaceOpen(dlg.FileName);
			}
		}

		private void cmdWorkspaceLoad_Click(object sender, EventArgs e)
		{
			mnuFileOpenWorkspace_Click(sender, e);
		}

		private void mnuFileSaveWorkspace_Click(object sender, EventArgs e)
		{
			// An unnamed workspace goes through Save As; a named one is saved in place with no
			// dialog.
			if (mstrFileName.Length == 0) cmdFileSaveAs_Click(sender, e);
			else WorkspaceSave(mstrFileName);
		}

		private void cmdWorkspaceSave_Click(object sender, EventArgs e)
		{
			mnuFileSaveWorkspace_Click(sender, e);
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FindForm().Close();
		}

		#endregion

		#region Undo

		public void UndoSnapshot(string Caption)
		{
			// Without an undo manager, edits are simply not recorded.
			if (Controller.UndoManager == null) return;
			// Each snapshot is the whole workspace XML, which is why undo restores state by
			// reloading it through LoadWorkspace.
			Controller.UndoManager.Snapshot(Caption, Document.WorkspaceXML);
			UpdateToolbarState();
		}

		public void PerformUndo(int Steps)
		{
			// The manager returns the XML to restore. An empty string means nothing is reloaded.
			string xml = Controller.UndoManager.Undo(Steps);
			if (xml.Length > 0) LoadWorkspace(xml);
			Controller.UndoManager.Undoing = false;
			// Undo and redo mark the workspace changed even when nothing was reloaded, so closing
			// afterwards prompts to save.
			Document.Changed = true;
			UpdateToolbarState();
		}

		public void PerformRedo(int Steps)
		{
			// Follows the same path as PerformUndo, using the manager's redo XML.
			string xml = Controller.UndoManager.Redo(Steps);
			if (xml.Length > 0) LoadWorkspace(xml);
			Controller.UndoManager.Undoing = false;
			Document.Changed = true;
			UpdateToolbarState();
		}

		private void mnuEditRedo_Click(object sender, EventArgs e)
		{
			PerformRedo(1);
		}

		#endregion

		#region Probes

		/// <summary>
		/// SuppressUndo is set by callers that take the undo snapshot themselves.
		/// </summary>
		public ProbeBase AddProbe(ProbeTypes ProbeType, bool SuppressUndo)
		{
			ProbeBase probe = Document.AddProbe(ProbeType);
			Document.Changed = true;
			UpdateProbeListState();
			Render();
			// The new probe is passed to the broadcast, whereas DeleteProbe and CloneProbe
			// broadcast with no argument.
			BroadcastUpdateCalculatedProperties(probe);
			// The snapshot is taken last, once the document holds the probe, because it records
			// the whole workspace XML.
			if (!SuppressUndo) UndoSnapshot("Add " + ProbeType + " Probe");
			return probe;
		}

		public void DeleteProbe(ProbeBase probe)
		{
			// The question is asked only when the option is on. Any result other than OK cancels
			// the delete with nothing changed.
			if (Controller.Options.PromptDeleteProbe &&
				DeleteMessageBox.ShowDialog("Are you sure you want to delete this probe?", "Delete Probe", "Delete", "Don't Delete") != DialogResult.OK)
				return;
			CloseProbePropertyPopovers();
			// The probe is taken out in three places: its own Delete, the document's probe list
			// and the overlays.
			probe.Delete();
			Document.Probes.Remove(probe);
			_overlays.Remove(probe);
			Document.Changed = true;
			UpdateProbeListState();
			Render();
			BroadcastUpdateCalculatedProperties();
			UndoSnapshot("Delete Probe");
		}

		public void CloneProbe(ProbeBase probe)
		{
			// The copy returned by probe.Clone is appended to the list, and the original stays
			// where it was.
			Document.Probes.Add(probe.Clone());
			Document.Changed = true;
			UpdateProbeListState();
			Render();
			BroadcastUpdateCalculatedProperties();
			UndoSnapshot("Clone Probe");
		}

		/// <summary>
		/// Shows the probe bar in its display mode: side mode docks it at the left, the others on top.
		/// </summary>
		public void UpdateProbeListState()
		{
			var mode = probeList.DisplayMode;
			cmdProbeBarStateCompact.Checked = mode == ProbeList.ProbeListDisplayModes.Compact;
			cmdProbeBarStateFull.Checked = mode == ProbeList.ProbeListDisplayModes.Full;
			cmdProbeBarStateSide.Checked = mode == ProbeList.ProbeListDisplayModes.Side;
			// Any mode that is neither Compact nor Full gets the side icon, including a value read
			// from settings that matches no mode.
			if (mode == ProbeList.ProbeListDisplayModes.Compact) cmdProbeBarState.Image = Properties.Resources.ProbeBarCompact;
			else if (mode == ProbeList.ProbeListDisplayModes.Full) cmdProbeBarState.Image = Properties.Resources.ProbeBarFull;
			else cmdProbeBarState.Image = Properties.Resources.ProbeBarSide;
			// Likewise, only Side docks the bar on the left. LayoutProbeBoxes runs after the dock
			// change, so the boxes are laid out in the new shape.
			probeList.Dock = mode == ProbeList.ProbeListDisplayModes.Side ? DockStyle.Left : DockStyle.Top;
			probeList.LayoutProbeBoxes();
		}

		/// <summary>
		/// Each probe bar item only sets the mode and leaves the checks, icon, dock and layout to
		/// UpdateProbeListState.
		/// </summary>
		private void cmdProbeBarStateCompact_Click(object sender, EventArgs e)
		{
			probeList.DisplayMode = ProbeList.ProbeListDisplayModes.Compact;
			UpdateProbeListState();
		}

		private void cmdProbeBarStateFull_Click(object sender, EventArgs e)
		{
			probeList.DisplayMode = ProbeList.ProbeListDisplayModes.Full;
			UpdateProbeListState();
		}

		private void cmdProbeBarStateSide_Click(object sender, EventArgs e)
		{
			probeList.DisplayMode = ProbeList.ProbeListDisplayModes.Side;
			UpdateProbeListState();
		}

		#endregion

		#region Settings

		/// <summary>
		/// The probe bar and drawing surface settings kept between sessions.
		/// </summary>
		public void LoadAppSettings()
		{
			// The stored mode is text and is cast to the enum, with 0 given to SafeDataCaster as
			// the fallback. SaveAppSettings writes it back as the enum's integer text.
			probeList.DisplayMode = (ProbeList.ProbeListDisplayModes)SafeDataCaster.ToInt(sytarexRegistry.AppSetting.Load("ProbeDisplayMode"), 0);

			// These three flags go into the fields as well as onto the surface, because the fields
			// are the workspace's own copy that ActivateDrawing restores.
			_ShowRuler = sytarexRegistry.AppSetting.LoadBool("ShowRulers", true);
			CadSurface.ShowRulers = _ShowRuler;
			_ShowGrid = sytarexRegistry.AppSetting.LoadBool("ShowGrid", false);
			CadSurface.ShowGrid = _ShowGrid;
			_ShowGridAxis = sytarexRegistry.AppSetting.LoadBool("ShowGridAxis", false);
			CadSurface.ShowGridAxis = _ShowGridAxis;
			// The options from here on are kept only on the surface and are saved from it at exit,
			// not per drawing.
			CadSurface.ShowAlignmentMarker = sytarexRegistry.AppSetting.LoadBool("ShowAlignmentMarker", true);
			CadSurface.ShowCrossHair = sytarexRegistry.AppSetting.LoadBool("ShowCrossHair", false);
			CadSurface.ShowViewports = sytarexRegistry.AppSetting.LoadBool("ShowViewports", true);

			CadSurface.SnapGrid = sytarexRegistry.AppSetting.LoadBool("SnapGrid", true);
			CadSurface.SnapOrtho = sytarexRegistry.AppSetting.LoadBool("SnapOrtho", false);
			CadSurface.SnapPoint = sytarexRegistry.AppSetting.LoadBool("SnapPoint", false);
			CadSurface.SnapAlign = sytarexRegistry.AppSetting.LoadBool("SnapAlign", false);
			CadSurface.SnapMidPoint = sytarexRegistry.AppSetting.LoadBool("SnapMidPoint", false);
			CadSurface.SnapNearest = sytarexRegistry.AppSetting.LoadBool("SnapNearest", false);

			CadSurface.ShowRulerMarkers = sytarexRegistry.AppSetting.LoadBool("ShowRulerMarkers", true);
			CadSurface.ShowAxisLabels = sytarexRegistry.AppSetting.LoadBool("ShowAxisLabels", true);
			// The style is stored as an integer, and 1 is used when nothing is stored.
			CadSurface.CrosshairStyle = (CrosshairStyles)sytarexRegistry.AppSetting.LoadInt("CrosshairStyle", 1);
			CadSurface.ShowGeometryInspector = sytarexRegistry.AppSetting.LoadBool("GeometryInspectorVisible", false);
			CadSurface.ShowCLI = sytarexRegistry.AppSetting.LoadBool("CommandPromptVisible", false);

			// The 3D viewport starts now unless it is set to start later or a debugger is
			// attached; in those cases it is started on first use.
			if (!sytarexRegistry.AppSetting.LoadBool("Delay3DStart", false) && !Debugger.IsAttached) Start3DViewport();

			// This runs last, so the probe bar takes the mode read at the top.
			UpdateProbeListState();
		}

		public void SaveAppSettings()
		{
			// The licence check timer is stopped first so that it cannot fire while closing.
			timerHASPCheck.Enabled = false;
			// The grid and ruler flags are saved from the fields, which SaveDisplaySettings filled.
			sytarexRegistry.AppSetting.SaveBool("ShowGrid", _ShowGrid);
			sytarexRegistry.AppSetting.SaveBool("ShowGridAxis", _ShowGridAxis);
			sytarexRegistry.AppSetting.SaveBool("ShowRulers", _ShowRuler);
			// Unlike the three flags above, the remaining options are read straight from the
			// surface, so they are saved as last shown, whether a drawing or the workspace was
			// active.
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
			// Stored as integer text to match the parse in LoadAppSettings.
			sytarexRegistry.AppSetting.Save("ProbeDisplayMode", ((int)probeList.DisplayMode).ToString());
		}

		public void SaveDisplaySettings()
		{
			// Null means the workspace is active, whose settings live in fields rather than in a
			// Drawing.
			if (Document.DrawingSet.CurrentDrawing == null)
			{
				_ShowGrid = CadSurface.ShowGrid;
				_ShowRuler = CadSurface.ShowRulers;
				_ShowGridAxis = CadSurface.ShowGridAxis;
			}
			else
				Document.DrawingSet.CurrentDrawing.SaveDisplaySetting(CadSurface);
		}

		private void cmdOptions_Click(object sender, EventArgs e)
		{
			// Options are applied again, readout units refreshed and the view redrawn only on OK;
			// a cancelled dialog changes nothing here.
			if (Controller.Options.ShowDialog(this) == DialogResult.OK)
			{
				InitFormOptions();
				Controller.BroadcastUpdateReadoutUnits();
				Render();
			}
		}

		#endregion

		#region Drawing Sets

		private void cmdDrawingAdd_Click(object sender, EventArgs e)
		{
			// A blank drawing with empty strings and false flags is offered for editing. It joins
			// the set only on OK, so a cancel discards it.
			ZennoRia.Drawing d = new ZennoRia.Drawing("", "", false, false, false);
			if (frmDrawingProperties.EditDrawingProperties(d) == DialogResult.OK)
			{
				Document.DrawingSet.Add(d);
				Document.Changed = true;
				// Activating by key also saves the flags of the view being left and loads the new
				// drawing's flags.
				ActivateDrawing(d._ID);
			}
		}

		private void cmdDrawingCurrent_DropDownOpening(object sender, EventArgs e)
		{
			// The gallery is rebuilt each time the list opens, so it lists the drawings as they
			// are now.
			_drawingGallery.ConstructDrawingGallery(Document.DrawingSet);
		}

		public void ActivateDrawing(ZennoRia.Drawing drawing)
		{
			ActivateDrawing(drawing._ID);
		}

		public void ActivateDrawing(string Key = "")
		{
			// This must come before CurrentDrawing changes, because SaveDisplaySettings writes
			// into whichever of the workspace fields or the drawing is current when it is called.
			SaveDisplaySettings();
			// An empty key and "WORKSPACE" both select the workspace; any other key must match a
			// drawing in the set.
			if (string.IsNullOrEmpty(Key) || Key == "WORKSPACE")
			{
				_ActiveDrawing = "";
				Document.DrawingSet.CurrentDrawing = null;
				// Returning to the workspace switches it to side view; the click handler is called
				// directly with null arguments.
				cmdViewSide_Click(null, null);
				ProbeList.Visible = true;
				cmdDrawingCurrent.Text = "Workspace";
				mnuDrawingSetProperties.Enabled = false;
				mnuDrawingSetRemove.Enabled = false;
				// The workspace's flags come back from the fields, which SaveDisplaySettings or
				// LoadAppSettings filled.
				CadSurface.ShowGrid = _ShowGrid;
				CadSurface.ShowRulers = _ShowRuler;
				CadSurface.ShowGridAxis = _ShowGridAxis;
				Render();
			}
			else
			{
				ZennoRia.Drawing drawing = Document.DrawingSet.GetByKey(Key);
				// With an unknown key the selection stays as it was, but the toolbar update and
				// zoom below still run.
				if (drawing != null)
				{
					_ActiveDrawing = Key;
					Document.DrawingSet.CurrentDrawing = drawing;
					cmdDrawingCurrent.Text = drawing.Name;
					CadSurface.Layers = drawing.Layers;
					// A drawing is 2D: the surface comes in front of the 3D view, with its zoom tools.
					CadSurface.BringToFront();
					Update2DToolButtons(true);
					ProbeList.Visible = false;
					mnuDrawingSetProperties.Enabled = true;
					mnuDrawingSetRemove.Enabled = true;
					// The drawing's own flags are applied last, after the surface holds its
					// layers.
					drawing.LoadDisplaySettings(CadSurface);
				}
			}
			UpdateToolbarState();
			// Both branches end with a fit, so each switch shows the whole drawing or workspace.
			CadSurface.ZoomFit(FitAlignment.Default);
		}

		private void mnuDrawingSetProperties_Click(object sender, EventArgs e)
		{
			// The dialog opens on the flags the drawing shows.
			SaveDisplaySettings();
			// The dialog edits the current drawing, so this item is enabled only while a drawing
			// is active, as ActivateDrawing sets it.
			if (frmDrawingProperties.EditDrawingProperties(Document.DrawingSet.CurrentDrawing) == DialogResult.OK)
			{
				cmdDrawingCurrent.Text = Document.DrawingSet.CurrentDrawing.Name;
				// On OK the edited flags are shown on the surface; on cancel the surface keeps its
				// current flags.
				Document.DrawingSet.CurrentDrawing.LoadDisplaySettings(CadSurface);
				Document.Changed = true;
			}
		}

		private void cmdDrawingRemove_Click(object sender, EventArgs e)
		{
			if (DeleteMessageBox.ShowDialog("Are you sure you want to delete this drawing?", "Delete Drawing", "Delete", "Don't Delete") == DialogResult.OK)
			{
				// The drawing is cleared, then removed, and ActivateDrawing with no key returns to
				// the workspace.
				Document.DrawingSet.CurrentDrawing.ClearDrawing();
				Document.DrawingSet.Remove(Document.DrawingSet.CurrentDrawing);
				Document.Changed = true;
				ActivateDrawing();
			}
		}

		#endregion

		#region Views and zoom

		/// <summary>
		/// Creates the 3D viewport once, behind the drawing surface.
		/// </summary>
		public void Start3DViewport()
		{
			if (viewport3D == null)
			{
				viewport3D = new ESViewport() { Name = "viewport3D", Dock = DockStyle.Fill };
				Controls.Add(viewport3D);
				CadSurface.BringToFront();
			}
		}

		private void cmdView3D_Click(object sender, EventArgs e)
		{
			// The 2D selection is cleared even when the view is already 3D.
			CadSurface.ClearSelection();
			Start3DViewport();
			viewport3D.BringToFront();
			// When already in ISO, the viewport is only raised. The mode change, toolbar update,
			// render and zoom run only when switching from another mode.
			if (_ViewMode == ViewModes.ISO) return;

			_ViewMode = ViewModes.ISO;
			Update2DToolButtons(false);
			// Zoom fit stays enabled in 3D while Update2DToolButtons(false) handles the 2D tools.
			cmdToolZoomFit.Enabled = true;
			UpdateToolbarState();
			Render();
			viewport3D.ZoomFit();
		}

		/// <summary>
		/// The command prompt's "zoom" command reaches the fit through this method.
		/// </summary>
		public void ZoomFit()
		{
			cmdZoomFit_Click(null, null);
		}

		private void cmdZoomIn_Click(object sender, EventArgs e)
		{
			CadSurface.ZoomIn();
		}

		private void cmdZoomOut_Click(object sender, EventArgs e)
		{
			CadSurface.ZoomOut();
		}

		private void cmdZoomSelected_Click(object sender, EventArgs e)
		{
			CadSurface.ZoomSelection();
		}

		public void StatusMessage(string Message = "")
		{
			lblPrompt.Text = Message;
		}

		/// <summary>
		/// The wheel goes to the control under the pointer rather than the one with focus.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_MOUSEWHEEL:
				case WM_MOUSEHWHEEL:
					// On Windows the wheel message's LParam packs the screen cursor position as x in
					// the low word and y in the high word; Mono packs the position within the window
					// under the pointer, so there the cursor's screen position is taken.
					Point pt = OnWindows ? new Point((int)m.LParam) : Cursor.Position;
					// Mono has no user32: there the control under the pointer is found among the
					// open forms, and the message is handed to its WndProc as SendMessage would.
					Control target = OnWindows ? null : ControlAtPoint(pt);
					// On Mono, when no control is found, hWnd falls back to the message's own
					// window, which the next check then leaves to normal handling.
					IntPtr hWnd = OnWindows ? WindowFromPoint(pt) : (target == null ? m.HWnd : target.Handle);
					// Forwarding to the message's own target would repeat without end.
					if (hWnd == m.HWnd) return false;
					// Both paths hand the copy straight to the target's window procedure without
					// the message loop, so this filter does not see it again.
					if (OnWindows) SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
					else typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(target, new object[] { Message.Create(hWnd, m.Msg, m.WParam, m.LParam) });
					// Returning true stops the original message from being dispatched to the
					// focused control.
					return true; // eat it
			}
			// All other messages pass through unchanged.
			return false;
		}

		static Control ControlAtPoint(Point pt)
		{
			// Open forms are searched from last to first, and the first visible form containing
			// the point is used.
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Control c = Application.OpenForms[i];
				// Bounds is compared with the screen point directly, which matches for top-level
				// forms because their Bounds are in screen coordinates.
				if (!c.Visible || !c.Bounds.Contains(pt)) continue;
				// The loop descends through visible children at the point until there are none,
				// converting the point into each parent's client coordinates, so the deepest
				// control is returned.
				for (Control child; (child = c.GetChildAtPoint(c.PointToClient(pt), GetChildAtPointSkip.Invisible)) != null;) c = child;
				return c;
			}
			// Null when no visible form contains the point.
			return null;
		}

		private void CadSurface_CLICommandEntered(CLIArgs args)
		{
			// Only undo, redo and zoom are handled here. Other commands return early with Handled
			// left false, so other handlers may take them.
			switch (args.Command)
			{
				case "undo":
					// Undo and redo obey their menu items' Enabled state, so the prompt cannot go
					// beyond what the menu allows.
					if (mnuEditUndo.Enabled) PerformUndo(1);
					break;
				case "redo":
					if (mnuEditRedo.Enabled) PerformRedo(1);
					break;
				case "zoom":
					ZoomFit();
					break;
				default:
					return;
			}
			args.Handled = true;
		}

		#endregion

		#region Snapshots

		private void cmdSnapshotImage_Click(object sender, EventArgs e)
		{
			CadSurface.CopyBitmapToClipboard();
		}

		private void cmdSnapshotMetafile_Click(object sender, EventArgs e)
		{
			// EmfPlusDual stores both GDI+ and plain GDI records, so programs that read only GDI
			// metafiles can still show the copy.
			CadSurface.CopyMetafileToClipboard(EmfType.EmfPlusDual);
		}

		private void cmdSnapShot_ButtonClick(object sender, EventArgs e)
		{
			cmdSnapshotImage_Click(sender, e);
		}

		private void cmdEditCopyImage_Click(object sender, EventArgs e)
		{
			cmdSnapshotImage_Click(sender, e);
		}

		private void cmdEditCopyMetafile_Click(object sender, EventArgs e)
		{
			cmdSnapshotMetafile_Click(sender, e);
		}

		#endregion

		#region Editors and tools

		static Point BelowItem(ToolStripItem item)
		{
			// Item bounds are relative to the owning strip, so the bottom-left corner is converted
			// through Owner to a screen point that places each editor just under its button.
			return item.Owner.PointToScreen(new Point(item.Bounds.Left, item.Bounds.Bottom));
		}

		private void cmdPropertiesPiece_Click(object sender, EventArgs e)
		{
			Controller.ShowPieceEditor(BelowItem(cmdPieceType));
		}

		private void cmdWeldProperties_Click(object sender, EventArgs e)
		{
			Controller.ShowWeldEditor(BelowItem(cmdWeldProperties));
		}

		private void cmdCalBlockProperties_Click(object sender, EventArgs e)
		{
			Controller.ShowStandardCalBlockDesigner(BelowItem(cmdCalBlockProperties));
		}

		private void mnuToolsZonalCalibrationBlockDesigner_Click(object sender, EventArgs e)
		{
			Controller.ShowZonalCalBlockDesigner();
		}

		private void cmdShowDefectTable_Click(object sender, EventArgs e)
		{
			// The button's Checked state decides whether the defect editor is shown or hidden.
			if (cmdShowDefectTable.Checked) Controller.ShowDefectEditor();
			else Controller.HideDefectEditor();
		}

		private void cmdAnimation_ButtonClick(object sender, EventArgs e)
		{
			Controller._AnimationControl.PlayPause();
		}

		private void mnuToolsCommandPrompt_Click(object sender, EventArgs e)
		{
			CadSurface.ShowCLI = mnuToolsCommandPrompt.Checked;
		}

		private void mnuToolsSimplifyPolyline_Click(object sender, EventArgs e)
		{
			CadSurface.SimplifySelectedPolylines();
			CadSurface.RaiseGeometriesChanged("Simplify Poly-Geometry", true);
		}

		/// <summary>
		/// As RenderTopViewT does for a T piece, every X of the custom side view becomes a line
		/// along the piece length, closed at both ends.
		/// </summary>
		private void mnuToolsConstructTopView_Click(object sender, EventArgs e)
		{
			var piece = Document.SubjectPiece;
			var xs = new List<double>();
			// This collects every distinct X among the bounding points of all side view graphics.
			// List.Contains compares exact doubles, so nearly equal Xs both remain.
			foreach (esgLayer layer in piece.SideViewGeometryLayers)
				foreach (esgGraphic g in layer)
					foreach (var p in g.BoundingPoints())
						if (!xs.Contains(p.X)) xs.Add(p.X);
			// With no side view geometry, nothing is drawn and no snapshot is taken.
			if (xs.Count == 0) return;
			xs.Sort();
			// The new lines go into whichever top view layer is current.
			var top = piece.TopViewGeometryLayers.CurrentLayer;
			// Example: Xs 25, 0 and 10 sort to 0, 10, 25. With Length 100 this gives lines at x=0,
			// x=10 and x=25 from y 0 to 100, then end lines from (0,0) to (25,0) and from (0,100)
			// to (25,100).
			foreach (double x in xs) top.AddLine(x, 0, x, piece.Length);
			top.AddLine(xs[0], 0, xs[xs.Count - 1], 0);
			top.AddLine(xs[0], piece.Length, xs[xs.Count - 1], piece.Length);
			Document.Changed = true;
			Render();
			UndoSnapshot("Construct Top View");
		}

		public void ShowAddonManager()
		{
			using (var frm = new frmAddOnManager())
			{
				frm.ShowDialog(this);
			}
			// The toolbar is refreshed after the dialog closes, whatever its result.
			UpdateToolbarState();
		}

		private void mnuToolsAddOnManager_Click(object sender, EventArgs e)
		{
			ShowAddonManager();
		}

		private void recentInstruments_ItemSelected(object sender, string Item)
		{
			// Choosing a recent instrument sets the model name and refreshes every view through
			// BroadcastUpdateAll with null.
			Document.DrawingInfo.InstrumentModel = Item;
			Document.Changed = true;
			BroadcastUpdateAll(null);
		}

		#endregion

		#region Import and export

		private void mnuFileImportCreaform_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog f = new OpenFileDialog())
			{
				f.Title = "Import Creaform Profile";
				f.Filter = "CSV (*.csv)|*.csv";
				f.DefaultExt = "csv";
				if (f.ShowDialog() == DialogResult.Cancel)
					return;
				string[] data = File.ReadAllLines(f.FileName);
				string[] sec = data[0].Split(',');
				esgPolyline p = new esgPolyline();
				p.Name = sec[0];
				// More than three lines are read as one x,y pair per line after the first. Exactly
				// three lines are read as a header plus a row of Xs and a row of Ys. Fewer lines
				// give a polyline with no points.
				if (data.Length > 3)
				{
					for (int i = 1; i < data.Length; i++)
					{
						sec = data[i].Split(',');
						// Only lines with exactly two non-empty fields become points.
						if (sec.Length == 2 && !string.IsNullOrEmpty(sec[0]) && !string.IsNullOrEmpty(sec[1]))
						{
							// Example: the line "1.5,2" gives the point (1.5, 2), while "1.5,2,3"
							// has three fields and is skipped.
							p.Append(SafeDataCaster.ToDouble(sec[0]), SafeDataCaster.ToDouble(sec[1]));
						}
					}
				}
				else if (data.Length == 3)
				{
					// Horizontal layout; column 0 of each row is skipped, and points stop at the
					// end of the shorter row.
					string[] xsec = data[1].Split(',');
					string[] ysec = data[2].Split(',');
					// Example: the rows "X,1,2,3" and "Y,4,5" give the points (1,4) and (2,5).
					for (int i = 1; i < xsec.Length && i < ysec.Length; i++)
					{
						if (!string.IsNullOrEmpty(xsec[i]) && !string.IsNullOrEmpty(ysec[i]))
						{
							p.Append(SafeDataCaster.ToDouble(xsec[i]), SafeDataCaster.ToDouble(ysec[i]));
						}
					}
				}
				// The polyline is added to the surface's current layer even when it has no points.
				CadSurface.Layers.CurrentLayer.Add(p);
				CadSurface.RefreshDrawing();
				Document.Changed = true;
			}
		}

		private void mnuFileImportGeometries_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = "Import Layers";
				dlg.Filter = "ZennoRia Layers (*.btrl)|*.btrl";
				dlg.DefaultExt = "btrl";
				if (dlg.ShowDialog() != DialogResult.OK) return;
				// Everything after this runs only when Import reports success.
				if (CadSurface.GeometryLayers.Import(dlg.FileName))
				{
					Controller.ReflectiveGeometries = null;
					Document.Changed = true;
					Render();
					CadSurface.ZoomFit(FitAlignment.Center);
					UndoSnapshot("Import Layers");
				}
			}
		}

		private void mnuFileExportGeometries_Click(object sender, EventArgs e)
		{
			CadSurface.GeometryLayers.Export();
		}

		private void mnuFileExportSVG_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Title = "Export SVG";
				dlg.Filter = "SVG (*.svg)|*.svg";
				dlg.DefaultExt = "svg";
				// A file is written only when one is chosen.
				if (dlg.ShowDialog() == DialogResult.OK)
					CadSurface.Layers.SVGDocument().Save(dlg.FileName);
			}
		}

		private void mnuFileExportAutodesk_Click(object sender, EventArgs e)
		{
			// The Autodesk export goes through the 3D viewport, as the import does.
			Start3DViewport();
			// viewport3D stays null until Start3DViewport creates it, so the call above must come
			// first.
			viewport3D.ExportAutodesk(CadSurface.GeometryLayers);
		}

		private void mnuFileExportSTEP_Click(object sender, EventArgs e)
		{
			// As with the Autodesk export, the viewport is created first if needed.
			Start3DViewport();
			viewport3D.ExportSTEP();
		}

		#endregion

		#region Help

		private void mhuHelpContents_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, theHelpProvider.HelpNamespace);
		}

		private void mnuHelpIndex_Click(object sender, EventArgs e)
		{
			Help.ShowHelpIndex(this, theHelpProvider.HelpNamespace);
		}

		private void cmdHelpReleaseHistory_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, theHelpProvider.HelpNamespace, "Release History.html");
		}

		internal void cmdHelpApplicationTips_Click(object sender, EventArgs e)
		{
			using (var frm = new frmUsageTips())
			{
				frm.ShowDialog(this);
			}
		}

		private void cmdHelpUpdate_Click(object sender, EventArgs e)
		{
			// The update address comes from settings, falling back to the controller's UPDATE_URL
			// constant, and versions are compared at the Minor level.
			var update = new sytarexWebUpdate(Application.ProductName, Application.ProductVersion,
				sytarexRegistry.AppSetting.Load("UpdateURL", Controller.UPDATE_URL), "-u", UpdateCompareLevel.Minor);
			update.UpdateDownloadAttribute = "URLHL";
			update.CheckForUpdate(this);
		}

		private void mnuHelpFastSupport_Click(object sender, EventArgs e)
		{
			// The remote support tool ships beside the program, as the localization tool does.
			Process.Start(sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "FastSupport.exe");
		}

		private void mnuHelpAbout_Click(object sender, EventArgs e)
		{
			// The about box shows the product name, version and the licence key's ID.
			MessageBox.Show(this, string.Format("{0}\nVersion {1}\nHASP # : {2}", Application.ProductName, Application.ProductVersion, HASP.HASPService.KeyID),
				"About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion
	}
}
