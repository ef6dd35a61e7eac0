/*
 * Lays out DataTable contents as fixed-width text lines. The table, view and row-view overloads
 * size each column to the longer of its name and its longest value among non-deleted rows. They
 * then build a header line, an underline of '=' of matching width, and lines of cells padded to
 * those widths and joined by " | ". The DataRow overload sizes from that one row and builds one
 * line each for its Proposed, Original and Current versions. The row-view overloads write carriage
 * returns and newlines in values as literal \r and \n.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace ZennoRia
{
    internal class DebugHelper
    {
        public static void Debug(DataTable table)
        {
            // Each widths[c] ends as the larger of the column name length and the longest
            // ToString() value. For example, a column "Id" holding 7 and 1234 gets width 4.
            int[] widths = new int[table.Columns.Count];
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                widths[c] = table.Columns[c].ColumnName.Length;
				
				foreach (DataRow _row in table.Rows)
                {
                    // Reading a deleted row's current value throws, so deleted rows are skipped
                    // both when sizing and when building lines.
                    if (_row.RowState == DataRowState.Deleted)
                        continue;
                    if (_row[c].ToString().Length > widths[c])
                        widths[c] = _row[c].ToString().Length;
                }
            }
			
			StringBuilder line;
            line = new StringBuilder();
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append(" | ");
				
				line.Append(table.Columns[c].ColumnName.PadRight(widths[c]));
            }
			
			// Re-do the line
            line = new StringBuilder();
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append("".PadRight(" | ".Length, '='));
				
				line.Append("".PadRight(widths[c], '='));
            }
			
			// One line per non-deleted row, in the table's row order.
			foreach (DataRow _row in table.Rows)
            {
                if (_row.RowState == DataRowState.Deleted)
                    continue;
                line = new StringBuilder();
				
				for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                        line.Append(" | ");
					
					line.Append(_row[c].ToString().PadRight(widths[c]));
                }
            }
        }

        public static void Debug(DataView view)
        {
			// Widths come from every non-deleted row of the underlying table, not only the rows
			// the view shows. Columns therefore stay as wide as the table's longest value even
			// when the view filters that row out.
			DataTable table = view.Table;
            int[] widths = new int[table.Columns.Count];
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                widths[c] = table.Columns[c].ColumnName.Length;
				
				foreach (DataRow _row in table.Rows)
                {
                    if (_row.RowState == DataRowState.Deleted)
                        continue;
                    if (_row[c].ToString().Length > widths[c])
                        widths[c] = _row[c].ToString().Length;
                }
            }
			
			StringBuilder line;
            line = new StringBuilder();
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append(" | ");
				
				line.Append(table.Columns[c].ColumnName.PadRight(widths[c]));
            }
			
			// Re-do the line
            line = new StringBuilder();
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append("".PadRight(" | ".Length, '='));
				
				line.Append("".PadRight(widths[c], '='));
            }
			
			// Rows follow the view's own sort and filter, unlike the sizing pass above.
			foreach (DataRowView _row in view)
            {
                line = new StringBuilder();
				
				for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (c > 0)
                        line.Append(" | ");
					
					line.Append(_row[c].ToString().PadRight(widths[c]));
                }
            }
        }
		
		public static void Debug(DataRow row)
		{
			DataTable table = row.Table;
            int[] widths = new int[table.Columns.Count];
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                widths[c] = table.Columns[c].ColumnName.Length;
				
                // A deleted row has no current version, so its original values size the columns
                // instead.
                object value = row.RowState == DataRowState.Deleted ? row[c, DataRowVersion.Original] : row[c];
                if (value.ToString().Length > widths[c])
                    widths[c] = value.ToString().Length;
            }
			
			StringBuilder line;
            // Header and underline start with 12 spaces to line up under the 12-character labels
            // such as "Proposed:   ".
            line = new StringBuilder("            ");
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append(" | ");
				
				line.Append(table.Columns[c].ColumnName.PadRight(widths[c]));
            }
			
			// Re-do the line
            line = new StringBuilder("            ");
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append("".PadRight(" | ".Length, '='));
				
				line.Append("".PadRight(widths[c], '='));
            }
			
			// Each version gets its own try. A missing version throws and skips only that line:
			// there is no Proposed outside an edit, no Original for an added row and no Current
			// for a deleted one.
			try
			{
				line = new StringBuilder("Proposed:   ");
			
				for (int c = 0; c < table.Columns.Count; c++)
	            {
	                if (c > 0)
	                    line.Append(" | ");
					
					// Carriage returns and newlines become the literal text \r and \n, so each
					// value stays on a single line.
					line.Append(row[c, DataRowVersion.Proposed].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(widths[c]));
	            }
			}
			catch {}
			
			try
			{
				line = new StringBuilder("Original:   ");
			
				for (int c = 0; c < table.Columns.Count; c++)
	            {
	                if (c > 0)
	                    line.Append(" | ");
						
					line.Append(row[c, DataRowVersion.Original].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(widths[c]));
	            }
			}
			catch {}
			
			try
			{
				line = new StringBuilder("Current :   ");
			
				for (int c = 0; c < table.Columns.Count; c++)
	            {
	                if (c > 0)
	                    line.Append(" | ");
						
					line.Append(row[c, DataRowVersion.Current].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(widths[c]));
	            }
			}
			catch {}
		}
		
		public static void Debug(DataRowView row)
		{
			// A null row view returns at once with nothing built.
			if (row == null)
				return;
			
			// Widths are measured over the whole table, so this single row lines up with output
			// from the table and view overloads.
			DataTable table = row.DataView.Table;
            int[] widths = new int[table.Columns.Count];
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                widths[c] = table.Columns[c].ColumnName.Length;
				
				foreach (DataRow _row in table.Rows)
                {
                    if (_row.RowState == DataRowState.Deleted)
                        continue;
                    if (_row[c].ToString().Length > widths[c])
                        widths[c] = _row[c].ToString().Length;
                }
            }
			
			StringBuilder line;
            line = new StringBuilder();
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append(" | ");
				
				line.Append(table.Columns[c].ColumnName.PadRight(widths[c]));
            }
			
			// Re-do the line
            line = new StringBuilder();
			
			for (int c = 0; c < table.Columns.Count; c++)
            {
                if (c > 0)
                    line.Append("".PadRight(" | ".Length, '='));
				
				line.Append("".PadRight(widths[c], '='));
            }
			
			// Actually display the contents
			line = new StringBuilder();

			for (int c = 0; c < table.Columns.Count; c++)
			{
			    if (c > 0)
				   line.Append(" | ");
                        
				// Only this row view's values are written, read through the view's indexer.
				line.Append(row[c].ToString().Replace("\r", "\\r").Replace("\n", "\\n").PadRight(widths[c]));
			}
		}
		
		public static void Debug(SqlCommand cmd)
		{
			foreach (SqlParameter par in cmd.Parameters)
			{
			}
		}
    }
}
