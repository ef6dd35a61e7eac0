/*
 * Handles the events of an editor window for a zonal phased-array beam set, with the beams shown
 * in a grid bound to the beam set's beam list. Load and the Init methods fill the drop-downs. Grid
 * buttons add, clone, remove and reorder beams, resetting the binding source and then reselecting
 * a row. Most edits go through UpdateDrawing, which saves the selected beam's properties, requests
 * a render and refreshes the grid. Solve refuses Custom pieces, and while AutoSolve is on, the
 * velocity and skip toggles ignore clicks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.Services;
using SYTAREX.UI;
using ZennoRia.UTObjects;
using ZennoRia.Controls;
using ZennoRia.UTObjects.PhasedArray;
using ZennoRia.UTObjects.Weld;

namespace ZennoRia.PA
{
	public partial class frmBSZonal : TransparentMoveForm, IBeamForm
	{
		/// <summary>
		/// Keeps the _receiveMode field and the button caption in step, then refreshes which
		/// controls are editable for the new mode.
		/// </summary>
		private void SetReceiveMode(PAReceiveModes receiveMode)
		{
			_receiveMode = receiveMode;
			cmdRecieveMode.Text = receiveMode.ToString();
			UpdateEditability();
		}

		#region Event Handlers

		private void frmBSZonal_Load(object sender, EventArgs e)
		{
			//Ensure Colors
			Preview.BackColor = pnlBeamset.BackColor;

			//Create Receive Mode Dropdown!
			_galleryRecieveMode = new SYTAREX.UI.Plastic.Gallery.GalleryDropDown();
			// Each gallery key is the enum name, so OnReceiveModeChanged can turn the clicked key
			// back into a PAReceiveModes value with Enum.TryParse.
			_galleryRecieveMode.AddItem(PAReceiveModes.PulseEcho.ToString(),		"Pulse-Echo",			"Transmit and receive using the same elements.",	Properties.Resources.DropDownItemPulseEcho,			true);
			_galleryRecieveMode.AddItem(PAReceiveModes.PitchCatchManual.ToString(),	"Pitch-Catch Manual",	"Transmit and receive using different elements and manually steer the transmit and receive beams to the target.",	Properties.Resources.DropDownItemPitchCatchManual,	true);
			_galleryRecieveMode.AddItem(PAReceiveModes.PitchCatchAuto.ToString(),	"Pitch-Catch Auto",		"Transmit and receive using different elements and automatically steer the transmit and receive beams to the target.",	Properties.Resources.DropDownItemPitchCatchAuto,	true);
			_galleryRecieveMode.ItemClicked += OnReceiveModeChanged;
			cmdRecieveMode.DropDown = _galleryRecieveMode;

			UpdateParameterBounds();
			UpdateEditability();
		}

		void BeamColorChanged(object sender)
		{
			UpdateDrawing(null, null);
		}

		private void InitDBDropMenu()
		{
			// The menu text is the value cast to int, which truncates toward zero, so a value of
			// 6.5 would be listed as "6".
			foreach (float db in Controller.srvTableLookup.DBDropVaues)
			{
				int i = (int)db;
				ToolStripItem tsmi = valTxDBDrop.AddMenuItem(i.ToString(), null);
				tsmi.Click += DBDropItemClick;
			}
		}

		private void DBDropItemClick(object sender, EventArgs e)
		{
			// The clicked item's text becomes the control value, and UpdateDrawing then saves it
			// onto the selected beam and redraws.
			ToolStripItem tsmi = (ToolStripItem)sender;
			valTxDBDrop.Value = tsmi.Text;
			UpdateDrawing(null, null);
		}

		private void InitUsageMenu()
		{
			// The empty first item gives the user a blank choice.
			valUsage.AddMenuItem("", null);
			valUsage.AddMenuItem("Fusion", null);
			valUsage.AddMenuItem("Volumetric", null);
			valUsage.AddMenuItem("Coupling", null);
			valUsage.AddMenuItem("TOFD", null);
		}

		private void InitFilterMenu()
		{
			valFilterType.AddMenuItem("", null);
			valFilterType.AddMenuItem("High Pass", null);
			valFilterType.AddMenuItem("Low Pass", null);
			valFilterType.AddMenuItem("Band Pass", null);

			//Hide the value controls
			valFilter1.Visible = false;
			valFilter2.Visible = false;
		}

		private void InitPresentationsMenu()
		{
			valPresentations.AddMenuItem("B-Scan", Presentations.BScan);
			valPresentations.AddMenuItem("Weld Plot", Presentations.WeldPlot);
			valPresentations.AddMenuItem("Coupling", Presentations.Coupling);
			valPresentations.AddMenuItem("TOFD", Presentations.TOFD);
		}

		/// <summary>
		/// Saving comes before rendering so the render uses the values just entered. Any exception
		/// is swallowed, so a failed save or redraw does not break the event that called this.
		/// </summary>
		private void UpdateDrawing(object sender, EventArgs e)
		{
			try
			{
				SaveBeamsetProperties(_selectedBeam);
				RequestRender();
				bndsrcBeams.ResetCurrentItem();
				dgvBeams.Refresh();
			}
			catch { }
		}

		private void ValidateParameters(object sender, SYTAREX.UI.Graphite.SpinSlider.ValidationEventArgs args)
		{
			// The slider change is rejected whenever the selected beam fails IsBeamValid.
			args.Cancel = !IsBeamValid(_selectedBeam);
		}

		private void frmBSZonal_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
				ApplyBeamsetSelection();
		}

		private void frmBSZonal_FormClosing(object sender, FormClosingEventArgs e)
		{
			// While not disposing, an undo snapshot is taken on every close. A close by the user
			// is cancelled and the form is only hidden, so showing it again triggers
			// VisibleChanged and reapplies the selection.
			if (!this.Disposing)
			{
				Controller.UndoSnapshot(string.Format("Edits to Beamset \"{0}\" Parameters", _beamset.Label));
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					this.Hide();
					Controller.Focus();
					ResetBeamSelection();
					UpdateDrawing(null, null);
				}
			}
		}

		private void dgvBeams_SelectionChanged(object sender, EventArgs e)
		{
			if (Visible) ApplyBeamsetSelection();
		}

		private void dgvBeams_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells have negative indexes and are skipped, as are read-only columns; any
			// other cell enters edit mode on a single click.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
			if (dgvBeams.Columns[e.ColumnIndex].ReadOnly) return;
			dgvBeams.CurrentCell = dgvBeams.Rows[e.RowIndex].Cells[e.ColumnIndex];
			dgvBeams.BeginEdit(true);
		}

		private void dgvBeams_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (_selectedBeam == null) return;
			DataGridViewColumn column = dgvBeams.Columns[e.ColumnIndex];
			if (column == clmZoneName)
			{
				// The beam set's side picks the right or left zone list, and a name not found
				// there falls back to GetZoneByName.
				string zoneName = _selectedBeam.ZoneName;
				esgAdvancedWeldBevel weld = Document.SubjectPiece.AdvancedWeldBevel;
				WeldZone zone = (_beamset.Side == WeldZone.ZoneSides.Right ? weld.RightZones : weld.LeftZones)
										.Find(z => z.Name == zoneName) ?? weld.GetZoneByName(zoneName);
				// Picking a zone copies its target, angle and side, as seen from the beam set's side, onto the beam.
				_selectedBeam.Target = zone.Target;
				_selectedBeam.TargetAngle = zone.Angle;
				_selectedBeam.TargetSide = zone.Side;
				RequestRender();
			}
		}

		private void dgvBeams_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				// The catch below swallows any formatting error, so one bad row does not disturb
				// painting the grid.
				if (dgvBeams.Rows.Count < e.RowIndex) return;

				DataGridViewRow row = dgvBeams.Rows[e.RowIndex];
				PABeamZonal rowBeam = (PABeamZonal)row.DataBoundItem;
				// The transmit side must be valid in every mode, but the receive side is checked
				// only outside Pulse-Echo, where receiving uses separate elements.
				if (!rowBeam.TxValid || (rowBeam.ReceiveMode != PAReceiveModes.PulseEcho && !rowBeam.RxValid))
					e.CellStyle.ForeColor = Color.Red;
			}
			catch (Exception) { }
		}

		private void cmdAddBeam_Click(object sender, EventArgs e)
		{
			// The new beam goes after the selected row, or at the end when nothing is selected;
			// with row 2 selected it is inserted at index 3. Bindings are reset before the new row
			// is selected so the grid already contains it.
			int cnt = dgvBeams.Rows.Count;
			if (dgvBeams.SelectedRows.Count > 0)
				cnt = dgvBeams.SelectedRows[0].Index + 1;
			_beamset.AddBeam(cnt);
			bndsrcBeams.ResetBindings(false);
			dgvBeams.Rows[cnt].Selected = true;
			dgvBeams.CurrentCell = dgvBeams.Rows[cnt].Cells[0];
			dgvBeams.BeginEdit(false);
		}

		private void cmdCloneBeam_Click(object sender, EventArgs e)
		{
			if (dgvBeams.SelectedRows.Count <= 0) return;
			int cnt = dgvBeams.SelectedRows[0].Index + 1;
			// The copy keeps the selected beam's settings but gets a blank label and zone name.
			PABeamZonal beam = (PABeamZonal)_selectedBeam.Clone();
			beam.Label = "";
			beam.ZoneName = "";
			_beamset.AddBeam(beam, cnt);
			bndsrcBeams.ResetBindings(false);
			dgvBeams.Rows[cnt].Selected = true;
			dgvBeams.CurrentCell = dgvBeams.Rows[cnt].Cells[0];
			dgvBeams.BeginEdit(false);
		}

		private void cmdRemove_ButtonClick(object sender, EventArgs e)
		{			
			if (dgvBeams.SelectedRows.Count <= 0) return;
			// The index is taken before removal. If the last row is removed it steps back one, so
			// with 5 rows, removing index 4 selects index 3.
			int idx = dgvBeams.SelectedRows[0].Index;
			if (idx >= dgvBeams.Rows.Count - 1) idx--;
			_beamset.Beams.Remove(_selectedBeam);
			bndsrcBeams.ResetBindings(false);
			if (dgvBeams.SelectedRows.Count > 0)
				dgvBeams.Rows[idx].Selected = true;
			UpdateDrawing(null, null);
		}

		private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveAllBeams();			
			UpdateDrawing(null, null);
		}

		private void cmdSolve_Click(object sender, EventArgs e)
		{
			Solve();
		}

		private void Solve()
		{
			// Custom pieces are rejected with a warning. Otherwise the whole set is solved by
			// passing null, and the bindings are reset so the grid shows the solved values.
			if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom)
			{
				MessageBox.Show("Cannot solve on a Custom Piece", "Zonal Solver", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (_beamset != null) _beamset.Solve(null);
			bndsrcBeams.ResetBindings(false);
		}

		private void cmdMoveUp_Click(object sender, EventArgs e)
		{			
			if (dgvBeams.SelectedRows.Count != 1) return;
			// The beam is captured before the selection is cleared and the bindings are reset, so
			// UdpateSelection can select the same beam at its new row.
			PABeamZonal beam = _selectedBeam;
			_beamset.MoveBeamUp(beam);
			dgvBeams.ClearSelection();
			bndsrcBeams.ResetBindings(false);
			UdpateSelection(beam);
			UpdateDrawing(null, null);
		}

		private void cmdMoveDown_Click(object sender, EventArgs e)
		{
			if (dgvBeams.SelectedRows.Count != 1) return;
			PABeamZonal beam = _selectedBeam;
			_beamset.MoveBeamDown(beam);
			dgvBeams.ClearSelection();
			bndsrcBeams.ResetBindings(false);
			UdpateSelection(beam);
			UpdateDrawing(null, null);
		}

		private void cmdBeamSolverOptions_Click(object sender, EventArgs e)
		{
			using (frmZonalSolverOptions frm = new frmZonalSolverOptions())
				frm.ShowDialog(this);
			// The options dialog is modal, so this line runs only after it closes.
			if (_beamset.AutoSolve) Solve();	//Don't re-solve if manual solver...
		}

		void OnReceiveModeChanged(object sender, string key)
		{
			PAReceiveModes rec;
			// A key that does not parse leaves the receive mode as it is, but the drawing is still
			// refreshed.
			if (Enum.TryParse(key, out rec)) SetReceiveMode(rec);
			UpdateDrawing(this, null);
		}

		private void txVelocityShear_Click(object sender, EventArgs e)
		{
			// The two velocity buttons act as a radio pair: a click always leaves the clicked one
			// checked and the other cleared.
			if (_beamset.AutoSolve) return;
			if (!txVelocityShear.Checked) txVelocityShear.Checked = true;
			txVelocityCompression.Checked = false;
			UpdateDrawing (sender, e);
		}

		private void txVelocityCompression_Click(object sender, EventArgs e)
		{
			if (_beamset.AutoSolve) return;
			if (!txVelocityCompression.Checked) txVelocityCompression.Checked = true;
			txVelocityShear.Checked = false;
			UpdateDrawing (sender, e);
		}

		private void rxVelocityShear_Click(object sender, EventArgs e)
		{
			if (_beamset.AutoSolve) return;
			if (!rxVelocityShear.Checked) rxVelocityShear.Checked = true;
			rxVelocityCompression.Checked = false;
			UpdateDrawing (sender, e);
		}

		private void rxVelocityCompression_Click(object sender, EventArgs e)
		{
			if (_beamset.AutoSolve) return;
			if (!rxVelocityCompression.Checked) rxVelocityCompression.Checked = true;
			rxVelocityShear.Checked = false;
			UpdateDrawing (sender, e);
		}

		private void txSkipped_Click(object sender, EventArgs e)
		{
			if (_beamset.AutoSolve) return;
			txSkipped.Checked = !txSkipped.Checked;
			UpdateDrawing (sender, e);
		}

		private void rxSkipped_Click(object sender, EventArgs e)
		{
			// Receive skip is also locked in Pulse-Echo, where reception uses the transmit
			// elements.
			if (_beamset.AutoSolve || _selectedBeam.ReceiveMode == PAReceiveModes.PulseEcho) return;
			rxSkipped.Checked = !rxSkipped.Checked;
			UpdateDrawing (sender, e);
		}

		private void valFilterType_Changed (object sender, EventArgs e)
		{
			SetFiilterVisibility();
			UpdateDrawing (sender, e);
		}

		private void SetFiilterVisibility()
		{
			// High and low pass need one value control, band pass needs two, and a blank or
			// unknown type hides both.
			switch (valFilterType.Value)
			{
				case "High Pass":
					valFilter1.Visible = true;
					valFilter2.Visible = false;
					break;
				case "Low Pass":
					valFilter1.Visible = true;
					valFilter2.Visible = false;
					break;
				case "Band Pass":
					valFilter1.Visible = true;
					valFilter2.Visible = true;
					break;
				default:
					valFilter1.Visible = false;
					valFilter2.Visible = false;
					break;
			}
		}

		private void cmdAutoSolve_Click(object sender, EventArgs e)
		{
			// Switching to auto solve solves at once, while manual mode below only unlocks the
			// controls.
			cmdAutoSolve.Checked = true;
			cmdManual.Checked = false;
			_beamset.AutoSolve = true;
			UpdateEditability();
			Solve();
		}

		private void cmdManual_Click(object sender, EventArgs e)
		{
			cmdAutoSolve.Checked = false;
			cmdManual.Checked = true;
			_beamset.AutoSolve = false;
			UpdateEditability();
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Writes the beam set's focal law through SaveFocalLaw.
			_beamset.SaveFocalLaw();
		}

		private void cmdSolveSingle_Click(object sender, EventArgs e)
		{
			// The grid selection is applied first so _selectedBeam matches the highlighted row
			// before it is solved on its own.
			ApplyBeamsetSelection();            
			if (_selectedBeam == null) return;
			_beamset.Solve(_selectedBeam);
		}
  
        #endregion

    }
}
