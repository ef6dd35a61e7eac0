// Stand-in for Excel's automation interface (Microsoft.Office.Interop.Excel), written from this
// project's calls: opening a workbook reads it with ExcelDataReader into memory; new workbooks live
// in memory only. No Excel program is started or shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
	public class Application
	{
		public Application() { Workbooks = new Workbooks(); }

		public Workbooks Workbooks { get; private set; }

		// There is no window to show.
		public bool Visible { get; set; }
	}

	public class Workbooks
	{
		/// <summary>Reads every sheet of an .xls or .xlsx file; the other arguments of the automation call are ignored.</summary>
		public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
			object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
			object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
		{
			Workbook book = new Workbook();
			using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					Worksheet sheet = book.AddSheet(reader.Name);
					int row = 1;
					while (reader.Read())
					{
						for (int col = 0; col < reader.FieldCount; col++)
							if (reader.GetValue(col) != null) sheet.SetValue(row, col + 1, reader.GetValue(col));
						row++;
					}
				} while (reader.NextResult());
			}
			return book;
		}

		/// <summary>A new workbook with one empty sheet.</summary>
		public Workbook Add(object Template = null)
		{
			Workbook book = new Workbook();
			book.AddSheet("Sheet1");
			return book;
		}
	}

	public class Workbook
	{
		private readonly List<Worksheet> _sheets = new List<Worksheet>();

		internal Worksheet AddSheet(string name)
		{
			Worksheet sheet = new Worksheet { Name = name };
			_sheets.Add(sheet);
			return sheet;
		}

		public Sheets Sheets { get { return new Sheets(_sheets); } }
	}

	public class Sheets
	{
		private readonly List<Worksheet> _sheets;
		internal Sheets(List<Worksheet> sheets) { _sheets = sheets; }

		/// <summary>Sheets are numbered from 1, as in Excel.</summary>
		public Worksheet this[object index] { get { return _sheets[Convert.ToInt32(index) - 1]; } }
	}

	public class Worksheet
	{
		private readonly Dictionary<long, object> _cells = new Dictionary<long, object>();

		public string Name { get; set; }

		internal object GetValue(int row, int col)
		{
			object v;
			return _cells.TryGetValue(((long)row << 16) | (uint)col, out v) ? v : null;
		}

		internal void SetValue(int row, int col, object value) { _cells[((long)row << 16) | (uint)col] = value; }

		/// <summary>Cells[row, column], both from 1.</summary>
		public CellsAccessor Cells { get { return new CellsAccessor(this); } }

		/// <summary>Range["A1", "ZZ100"].</summary>
		public RangeAccessor Range { get { return new RangeAccessor(this); } }

		/// <summary>Pastes clipboard text at A1, one cell per tab and one row per line.</summary>
		public void PasteSpecial()
		{
			if (!Clipboard.ContainsText()) return;
			string[] lines = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');
			for (int r = 0; r < lines.Length; r++)
			{
				string[] fields = lines[r].Split('\t');
				for (int c = 0; c < fields.Length; c++)
					if (fields[c].Length > 0) SetValue(r + 1, c + 1, fields[c]);
			}
		}
	}

	public class CellsAccessor
	{
		private readonly Worksheet _sheet;
		internal CellsAccessor(Worksheet sheet) { _sheet = sheet; }

		public Range this[int row, int column] { get { return new Range(_sheet, row, column); } }
	}

	public class RangeAccessor
	{
		private readonly Worksheet _sheet;
		internal RangeAccessor(Worksheet sheet) { _sheet = sheet; }

		public Range this[object cell1, object cell2] { get { return new Range(_sheet, 1, 1); } }
	}

	public class Range
	{
		private readonly Worksheet _sheet;
		private readonly int _row, _column;

		internal Range(Worksheet sheet, int row, int column)
		{
			_sheet = sheet;
			_row = row;
			_column = column;
		}

		/// <summary>The cell's value as read: a string, double, bool or DateTime, or null when empty.</summary>
		public object Value
		{
			get { return _sheet.GetValue(_row, _column); }
			set { _sheet.SetValue(_row, _column, value); }
		}

		public Range EntireColumn { get { return this; } }

		// Column widths have no meaning without a window.
		public object AutoFit() { return true; }
	}
}
