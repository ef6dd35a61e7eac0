/*
 * Shows the document's zonal solver settings in a dialog with a General panel and an Instructions
 * grid, switched by the two toolbar buttons. LoadOptions fills the controls from a clone of
 * Document.ZonalSolverOptions and binds the clone's instruction list to the grid. SaveOptions
 * writes the control values and that list back onto the document's options. OK commits the grid
 * edit and saves. Import and Export go through the document's XML load and save. The grid handlers
 * lock the angle cells of perpendicular rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZennoRia.PA;

using SYTAREX;
using SYTAREX.UI;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using Localization = SYTAREX.UI.Services.StaticLocalization;

namespace ZennoRia.UTObjects.Weld
{
	public partial class frmZonalSolverOptions : Form
	{
		#region Constructors

		public frmZonalSolverOptions()
		{
			InitializeComponent();

			// localize form
			Localization.LocalizeControls(this, toolTipProvider);

			// localize contents of dynamic controls
			Localization.LocalizeComponents(this.components);

			// customized datagridview controls
			this.dgvInstructions.AutoGenerateColumns = false;

			// initialize GUI
			InitPresentationsMenus();
			// The combo columns get their items before LoadOptions binds rows, so bound string
			// values have matching entries; the General panel is then shown first, and that
			// handler ignores its arguments.
			InitInstructionsTable();
			LoadOptions();
			optGeneral_Click(null, null);
		}

		#endregion

		#region GUI Initialization

		/// <summary>
		/// Both combos get the same four captions, each paired with a Presentations value.
		/// </summary>
		private void InitPresentationsMenus()
		{
			valPresentationsFill.AddMenuItem(("B-Scan"), Presentations.BScan);
			valPresentationsFill.AddMenuItem(("Weld Plot"), Presentations.WeldPlot);
			valPresentationsFill.AddMenuItem(("Coupling"), Presentations.Coupling);
			valPresentationsFill.AddMenuItem(("TOFD"), Presentations.TOFD);

			valPresentationsVol.AddMenuItem(("B-Scan"), Presentations.BScan);
			valPresentationsVol.AddMenuItem(("Weld Plot"), Presentations.WeldPlot);
			valPresentationsVol.AddMenuItem(("Coupling"), Presentations.Coupling);
			valPresentationsVol.AddMenuItem(("TOFD"), Presentations.TOFD);
		}

		/// <summary>
		/// The combo columns hold enum names as plain strings, matching the ZoneTypeString,
		/// PathTypeString and ReceiveModeString properties bound by DataPropertyName.
		/// </summary>
		private void InitInstructionsTable()
		{

			this.clmZoneType.Items.AddRange(Enum.GetNames(typeof(ZoneTypes)));
			this.clmPathType.Items.AddRange(Enum.GetNames(typeof(PathTypes)));
			foreach (string enumName in Enum.GetNames(typeof(PAReceiveModes)))
			{
				// PitchCatchAutoModeConverted is offered only when Controller.MODULE_SPS is set.
				if (enumName == "PitchCatchAutoModeConverted" && !Controller.MODULE_SPS)
				{
					continue;
				}
				this.clmReceiveMode.Items.Add(enumName);
			}
		}

		#endregion

		#region Load / Save Methods

		private void LoadOptions()
		{
			// Working on a clone keeps grid and control edits off the document until SaveOptions
			// runs, so calling this again throws away unsaved edits.
			ZonalSolverOptions options = Document.ZonalSolverOptions.Clone();
			this.valAngleIncrement.Value = options.AngleIncrement;
			this.valTargetThreshold.Value = options.TargetThreshold;
			this.valMaxSkips.Value = (float)options.MaxSkips;
			this.valFusionDistBeforeWeld.Value = options.DistanceBeforeWeldFill;
			this.valFusionDistAfterCenter.Value = options.DistanceAfterWeldFill;
			this.valVolDistBeforeWeld.Value = options.DistanceBeforeWeldVol;
			this.valVolDistAfterWeld.Value = options.DistanceAfterWeldVol;


			this.valPresentationsFill.ValueTag = options.PresentationsFillLabel;
			this.valPresentationsVol.ValueTag = options.PresentationsVolLabel;


			List<ZonalSolverInstruction> solverInstructions = options.Instructions;
			bsInstructions.DataSource = solverInstructions;
			this.dgvInstructions.DataSource = bsInstructions;			
		}

		/// <summary>
		/// MaxSkips is cast to int, which truncates, so a slider value of 3.7 is stored as 3. The
		/// document's instruction list is replaced by the list the grid edited.
		/// </summary>
		private void SaveOptions()
		{
			Document.ZonalSolverOptions.AngleIncrement = this.valAngleIncrement.Value;
			Document.ZonalSolverOptions.TargetThreshold = this.valTargetThreshold.Value;
			Document.ZonalSolverOptions.MaxSkips = (int)this.valMaxSkips.Value;
			Document.ZonalSolverOptions.DistanceBeforeWeldFill = this.valFusionDistBeforeWeld.Value;
			Document.ZonalSolverOptions.DistanceAfterWeldFill = this.valFusionDistAfterCenter.Value;
			Document.ZonalSolverOptions.DistanceBeforeWeldVol = this.valVolDistBeforeWeld.Value = this.valVolDistBeforeWeld.Value;
			Document.ZonalSolverOptions.DistanceAfterWeldVol = this.valVolDistAfterWeld.Value;

			Document.ZonalSolverOptions.PresentationsFillLabel = this.valPresentationsFill.ValueTag;
			Document.ZonalSolverOptions.PresentationsVolLabel = this.valPresentationsVol.ValueTag;

			Document.ZonalSolverOptions.Instructions = (List<ZonalSolverInstruction>)bsInstructions.DataSource;
		}

		#endregion

		#region Utility

		private void SizeForm(Control control)
		{
			control.Location = new System.Drawing.Point(0, dockToolbar.Height);
			// The outer size is the border plus the content: with Width 1093 and a client width of
			// 1077, a 1077-wide control gives w = 1093, and the height adds both docks (68 + 30 at
			// design size).
			int w = Width - ClientRectangle.Width + control.Width;
			int h = Height - ClientRectangle.Height + control.Height + dockToolbar.Height + dockBottom.Height;
			Size = new System.Drawing.Size(w, h);
		}

		#endregion

		#region Event Handlers

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The grid uses EditOnEnter, so a cell is usually in edit mode; without EndEdit the
			// last typed value would not reach its bound instruction before SaveOptions.
			dgvInstructions.EndEdit();
			SaveOptions();
			Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// discard changes
			LoadOptions();
			// The document itself was never touched, unless Import or Export already wrote to it.
			Close();
		}

		private void optGeneral_Click(object sender, EventArgs e)
		{
			optGeneral.Checked = panelGeneral.Visible = true;
			optInstructions.Checked = panelInstructions.Visible = false;
		}

		private void optInstructions_Click(object sender, EventArgs e)
		{
			optGeneral.Checked = panelGeneral.Visible = false;
			optInstructions.Checked = panelInstructions.Visible = true;
		}

		private void cmdImport_Click(object sender, EventArgs e)
		{
			if (dlgFileOpen.ShowDialog() == DialogResult.OK)
			{
				// This overwrites the document's options at once, so a later Cancel reloads the
				// imported values rather than the earlier ones.
				Document.ZonalSolverOptions.XMLFileLoad(dlgFileOpen.FileName);
				LoadOptions();
			}
		}

		private void cmdExport_Click(object sender, EventArgs e)
		{
			if (dlgFileSave.ShowDialog() == DialogResult.OK)
			{
				// The document is updated here too, so these values stay even if the dialog is
				// then cancelled.
				SaveOptions(); // push current table to document so settings series are exactly the same

				// save settings to file
				Document.ZonalSolverOptions.XMLFileSave(dlgFileSave.FileName);
			}
		}

		/// <summary>
		/// This also fires for every row rebuilt by ResetBindings, so all rows added in the range
		/// starting at e.RowIndex and spanning e.RowCount get their lock state.
		/// </summary>
		private void dgvInstructions_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// Row angle fields enabled/disabled depending on the perpendicular flag
			for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
			{
				DataGridViewRow row = dgvInstructions.Rows[rowIndex];
				ZonalSolverInstruction instruction = (ZonalSolverInstruction)row.DataBoundItem;

				this.UpdateDGVRowDisplay(row, instruction);
			}
		}

		private void dgvInstructions_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			/* Row angle fields enabled/disabled depending on the perpendicular flag
			 * Update row display for each new cell value */
			if (e.RowIndex < 0) return;
			DataGridViewRow row = dgvInstructions.Rows[e.RowIndex];
			ZonalSolverInstruction instruction = (ZonalSolverInstruction)row.DataBoundItem;

			this.UpdateDGVRowDisplay(row, instruction);
		}

		private void UpdateDGVRowDisplay(DataGridViewRow row, ZonalSolverInstruction instruction)
		{
			// Cells are found by column Name, so renaming a column in the designer breaks these
			// lookups.
			this.DisableDGVCell(row.Cells["clmAngleOptimal"], instruction.BeamPerpendicular);
			this.DisableDGVCell(row.Cells["clmAngleMin"], instruction.BeamPerpendicular);
			this.DisableDGVCell(row.Cells["clmAngleMax"], instruction.BeamPerpendicular);
		}

		private void DisableDGVCell(DataGridViewCell cell, bool disable)
		{
			if (disable == true)
			{
				// The fore and back colors are both WhiteSmoke, so the value is hidden as well as
				// locked.
				cell.ReadOnly = true;
				cell.Style.BackColor = System.Drawing.Color.WhiteSmoke;
				cell.Style.ForeColor = System.Drawing.Color.WhiteSmoke;
			}
			else
			{
				cell.ReadOnly = false;
				cell.Style.BackColor = System.Drawing.Color.White;
				cell.Style.ForeColor = System.Drawing.Color.Black;
			}
		}

		private void cmdAddInstruction_Click(object sender, EventArgs e)
		{
			// add after current selection
			int selectionIndex = dgvInstructions.Rows.Count;
			// The new row goes at the end, or just after the selection: with 3 rows and row 1
			// selected it is inserted at index 2.
			if (dgvInstructions.SelectedRows.Count > 0) selectionIndex = dgvInstructions.SelectedRows[0].Index + 1;

			List<ZonalSolverInstruction> solverInstructions = (List<ZonalSolverInstruction>)bsInstructions.DataSource;

			ZonalSolverInstruction newInstruction = new ZonalSolverInstruction();
			solverInstructions.Insert(selectionIndex, newInstruction);

			// ResetBindings will update grid
			bsInstructions.ResetBindings(false);

			//Focus on the new row and start editing Zone type
			dgvInstructions.Rows[solverInstructions.Count - 1].Selected = true;
			// MultiSelect is off, so this selection replaces the one on the last row, and editing
			// starts in column 0, the zone type.
			dgvInstructions.Rows[selectionIndex].Selected = true;
			dgvInstructions.CurrentCell = dgvInstructions.Rows[selectionIndex].Cells[0];
			dgvInstructions.BeginEdit(false);
		}

		private void cmdRemoveInstruction_Click(object sender, EventArgs e)
		{
			if (dgvInstructions.SelectedRows.Count <= 0) return;

			int selectionIndex = dgvInstructions.SelectedRows[0].Index;
			// Removing the last row moves the selection up one: with 3 rows and index 2 removed,
			// row 1 is selected.
			if (selectionIndex == dgvInstructions.Rows.Count - 1) selectionIndex--;

			List<ZonalSolverInstruction> solverInstructions = (List<ZonalSolverInstruction>)bsInstructions.DataSource;

			ZonalSolverInstruction instructionToRemove = (ZonalSolverInstruction)dgvInstructions.SelectedRows[0].DataBoundItem;
			// The instruction is removed by reference through DataBoundItem, not by row index.
			solverInstructions.Remove(instructionToRemove);

			// ResetBindings will update grid
			bsInstructions.ResetBindings(false);

			if (dgvInstructions.SelectedRows.Count > 0) dgvInstructions.Rows[selectionIndex].Selected = true;
		}

		#endregion       		
	}
}
