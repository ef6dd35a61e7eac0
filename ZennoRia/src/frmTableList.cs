/*
 * Shows the rows of the DataTable assigned to records in a list, filtered by the filter builder's
 * where clause and sorted by Sort, so the user can pick one row. A caller sets records, and
 * optionally Sort, then calls InitList to build one column per table column and LoadList to fill
 * the list. Editing the filter reloads the list only when the where text differs from the one last
 * applied. Import or a row double-click closes the form with OK and Cancel closes it with Cancel.
 * GetSelection then returns the chosen row as column-name-to-text pairs.
 */
using System;
using SYTAREX.Services;
using SYTAREX.UI.DataGridView;
using System.Collections.Generic;

namespace ZennoRia
{
	public partial class frmTableList : System.Windows.Forms.Form
	{
		internal System.Data.DataTable records;
		internal string Sort;
		private bool _favouritesVisible;
		/// <summary>
		/// Where clause last applied by LoadList; filterBuilder_Changed compares against it to skip
		/// reloads when the text has not changed.
		/// </summary>
		private string _strWhere = "_";
		private System.Windows.Forms.BindingSource dbc;

		public frmTableList()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call
			SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this, tooltip);
		}

		public void InitList()
		{

			lstTable.Columns.Clear();

			if(_favouritesVisible)
			{
			}

			foreach(System.Data.DataColumn col in records.Columns)
			{
				lstTable.Columns.Add(new DataRowViewColumn(col.ColumnName, col.ColumnName, "", 200, SYTAREX.UI.SuperList.Alignment.TopLeft));
			}
		}

		public void LoadList()
		{

			lstTable.Items.Clear();

			_strWhere = filterBuilder.Where;

			try
			{
				System.Data.DataView drv = new System.Data.DataView(records);
				drv.Sort = this.Sort;

				// An empty where clause leaves RowFilter unset, so every row is shown.
				if(_strWhere.Length > 0)
					drv.RowFilter = _strWhere;

				lstTable.Items.AddRange(drv);

			}
			catch (Exception ex)
			{
			}


			lstTable.Items.SynchroniseWithUINow();
			lstTable.SizeColumnsToFit();

		}

		public void AutosizeColumns()
		{
			lstTable.Items.SynchroniseWithUINow();
			lstTable.SizeColumnsToFit();
		}

		public Dictionary<string, string> GetSelection()
		{

			// Returns null unless exactly one row is selected, including when none is.
			if(lstTable.SelectedItems.Count != 1)
				return null;

			Dictionary<string, string> Result = new Dictionary<string, string>();

			var dr = (System.Data.DataRowView) lstTable.SelectedDataItem;

			foreach(System.Data.DataColumn col in dr.DataView.Table.Columns)
				Result.Add(col.ColumnName, SafeDataCaster.ToString(dr[col.ColumnName], ""));

			return Result;
		}

		public bool Favourites {
			get { return _favouritesVisible; }
			// Setting the flag also shows or hides the Favourite toolbar button.
			set { _favouritesVisible = value; cmdFavourite.Visible = value; }
		}


		private void cmdImport_Click(object sender, System.EventArgs e)
		{

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();

		}

		private void filterBuilder_Changed(object sender)
		{

			if(_strWhere != filterBuilder.Where)
				LoadList();
		}

		private void filterBuilder_FilterHightChanged(object Sender)
		{
			filterBuilder.Height = filterBuilder.FilterHeight;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();

		}

		private void frmTableList_Load(object sender, System.EventArgs e)
		{

			// Sizes the filter builder to its filter height once on load, as later height changes
			// do.
			filterBuilder_FilterHightChanged(sender);
		}

		private void lstTable_RowDoubleClicked(object sender, System.EventArgs e)
		{
			// A double-click accepts the row the same way Import does.
			cmdImport_Click(sender, e);
		}

		private void cmdFavourite_Click(object sender, System.EventArgs e)
		{


		}


	}
}
