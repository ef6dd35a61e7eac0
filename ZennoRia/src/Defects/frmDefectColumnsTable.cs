/*
 * Lets the user edit a DefectCollection's column definitions in a grid bound through bindingSource
 * to its Columns list. The constructor builds four fixed columns (read-only Name, Label, Picklist
 * and a Show check box) and then binds the data. As rows arrive, the Picklist cell is locked on
 * every row whose column type is not List. A single click on an editable cell starts editing at
 * once. Closing commits pending edits and saves the window settings, and a user close of a
 * modeless window only hides it.
 */
using ZennoRia.Defects;
using SYTAREX.Services;
using static SYTAREX.Services.sytarexRegistry;
using SYTAREX.UI.DataGridView;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.Defects
{
    public partial class frmDefectColumnsTable : Form
    {
        /// <summary>
        /// Set once in the constructor, before InitTable reads its Columns list.
        /// </summary>
        private DefectCollection _defects;
        public frmDefectColumnsTable(DefectCollection Defects)
        {
            InitializeComponent();
            _defects = Defects;

            // Must follow the assignment of _defects, because LoadColumns binds _defects.Columns.
            InitTable();
        }

        private void InitTable()
        {
            this.dataGridView.SuspendLayout();
            this.dataGridView.AutoGenerateColumns = false;

            // The DataPropertyName strings below must match DefectColumn property names, since the
            // binding looks values up by these names.
            this.dataGridView.Columns.Clear();

            var nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.DataPropertyName = "Name";
            nameColumn.HeaderText = "Name";
            nameColumn.Name = "Name";
            nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            nameColumn.ReadOnly = true;
            dataGridView.Columns.Add(nameColumn);

            var lblColumn = new DataGridViewTextBoxColumn();
            lblColumn.DataPropertyName = "Label";
            lblColumn.HeaderText = "Label";
            lblColumn.Name = "Label";
            lblColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridView.Columns.Add(lblColumn);

            var valColumn = new DataGridViewTextBoxColumn();
            valColumn.DataPropertyName = "Picklist";
            valColumn.HeaderText = "Picklist";
            valColumn.Name = "Picklist";
            // Picklist takes the remaining width, while the other columns size to their content.
            valColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView.Columns.Add(valColumn);

            var showColumn = new DataGridViewCheckBoxColumn();
            showColumn.DataPropertyName = "Show";
            showColumn.HeaderText = "Show";
            showColumn.Name = "Show";
            showColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridView.Columns.Add(showColumn);

            LoadColumns();
        }

        private void LoadColumns()
        {
            // A binding failure is only written to the console and leaves the grid empty, but the
            // ResumeLayout after the catch still runs and balances the SuspendLayout in InitTable.
            try
            {
                this.bindingSource.DataSource = _defects.Columns;
                this.dataGridView.DataSource = bindingSource;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            dataGridView.ResumeLayout();
            dataGridView.AutoResizeColumns();
        }

        private void CompleteEdits()
        {
            // The grid pushes the value of the cell being edited to its bound item first; then the
            // binding source commits that item. In the reverse order a pending cell value would be
            // missed.
            this.dataGridView.EndEdit();
            this.bindingSource.EndEdit();
        }

        private void frmDefectColumnsTable_Load(object sender, EventArgs e)
        {
            // Restores the settings that FormClosing saves.
            sytarexRegistry.FormSetting.Load(this);

            StaticLocalization.LocalizeControls(this, toolTipProvider);
            StaticLocalization.LocalizeComponents(components);
        }

        private void frmDefectColumnsTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits any cell still being edited before the window is saved and hidden or closed.
            CompleteEdits();

            sytarexRegistry.FormSetting.Save(this);

            // Only a user close of a modeless window is turned into a hide, so the same instance can
            // be shown again. A modal one, and other close reasons such as application exit, close
            // normally: a modal dialog that only hides leaves its owner disabled under Mono.
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                e.Cancel = true;
                Hide();
                // Runs after Hide, so the toolbar is updated with the window already hidden.
                Controller.UpdateToolbarState();
            }
        }

        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Visits e.RowCount rows starting at e.RowIndex; for RowIndex 3 and RowCount 2 it
            // visits rows 3 and 4.
            for (int row = e.RowIndex; row <= e.RowIndex + e.RowCount - 1; row++)
            {
                var dataGridViewRow = dataGridView.Rows[row];

                if (((DefectColumn)dataGridViewRow.DataBoundItem).Type != DefectColumn.DefectColumnType.List)
                {
                    // Only List-type columns get an editable picklist, and the grey background
                    // marks the locked cell.
                    dataGridViewRow.Cells["Picklist"].ReadOnly = true;
                    dataGridViewRow.Cells["Picklist"].Style.BackColor = Color.WhiteSmoke;
                }
            }
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Skips row-header clicks and read-only columns; cells locked in RowsAdded are left to
            // BeginEdit, which does not edit read-only cells.
            if (e.ColumnIndex < 0 || dataGridView.Columns[e.ColumnIndex].ReadOnly) return;
            // Column header clicks have row index -1.
            if (e.RowIndex == -1) return;
            dataGridView.CurrentCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            dataGridView.BeginEdit(true);
        }
    }
}
