using System;
using System.ComponentModel;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;
using SYTAREX.UI.Dialogs;

namespace ZennoRia.Controls
{
	/// <summary>
	/// Summary description for TableList.
	/// </summary>
	public class TableList : System.ComponentModel.Component
	{
		/// <summary>
		/// Replaced on every ShowTable call, including when the dialog is cancelled.
		/// </summary>
		public Dictionary<string, string> Selection;
		public string TableName;
		public string Sort;
		public string Caption = "";
		public List<FilterField> FilterFields = new List<FilterField>();
		public List<string> DefaultFields = new List<string>();

		public TableList()    // Required by the Windows Form Designer
		{
            //
            // Required for Windows Form Designer support.
            //
            InitializeComponent();
		}

		public TableList(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

            //
            // Required for Windows Form Designer support.
            //
            InitializeComponent();
		}

		public void ClearFilterList()
		{
			FilterFields.Clear();
			DefaultFields.Clear();
		}

		public FilterField AddFilterField(string Name, FieldTypes Type)
		{
			FilterField ff = new FilterField(Name, Type);
			FilterFields.Add(ff);
			return ff;
		}

		public void AddCriteria(string Name)
		{
			DefaultFields.Add(Name);
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

		public DialogResult ShowTable()
		{
			DialogResult reply;
			using(frmTableList form = new frmTableList())
			{
				// Caption
				form.Text = Caption;

				// Hide the Filter Builder fields if there are no filter fields in this list.
				if(FilterFields.Count > 0)
				{
					form.filterBuilder.Visible = true;
					foreach (FilterField field in FilterFields) 
					{
						form.filterBuilder.AddField(field.Name, field.Type, "", null);
					}
					// Default criteria are added only when there is at least one filter field;
					// otherwise they are ignored.
					foreach (string s in DefaultFields) 
					{
						form.filterBuilder.AddCriteria(s);
					}
				}
				else
					form.filterBuilder.Visible = false;

				LoadListFromDB(form);
				form.ShowDialog();
				reply = form.DialogResult;
				// Selection is taken whatever button closed the dialog, so callers should check
				// the returned result before using it.
				Selection  = form.GetSelection();
			}
			return reply;
		}

		void LoadListFromDB(frmTableList form)
		{
			form.records = new DataTable();
			form.records = GetTable(TableName);
			form.Sort = Sort;
			form.InitList();
			form.LoadList();
			form.AutosizeColumns();
		}

		public DataTable GetTable(string table)
		{
			// Starts as an empty table with the requested name, so a failed open or query returns
			// an empty table rather than null.
			DataTable result = new DataTable(table);
			string connStr = string.Format("Provider = Microsoft.Jet.OLEDB.4.0; Data Source = {0}",Common.CatalogFileSpec());
			try
			{
				using (OleDbConnection conn = new OleDbConnection(connStr))
				{
					conn.Open();
					// The table name is wrapped in brackets with any "]" doubled, so a name
					// containing spaces or a closing bracket still reads as a single identifier.
					string sql = string.Format("SELECT * FROM [{0}]", table.Replace("]", "]]"));
					OleDbCommand myCommand=new OleDbCommand(sql,conn);
					OleDbDataReader dr = myCommand.ExecuteReader();
					DataSet data = new DataSet("Catalog");
					data.Load(dr, LoadOption.OverwriteChanges, table);
					result = data.Tables[table];
				}
			}
			catch(Exception ex)
			{
				// Errors are only shown to the user, not rethrown; callers then get the empty
				// table.
				MessageBox.Show(ex.Message + "\n" + connStr);
			}
			return result;
		}
	}
}
