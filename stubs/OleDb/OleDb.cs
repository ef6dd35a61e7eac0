// Stand-in for the Jet OLE DB classes of System.Data.OleDb (Mono has no OLE DB engine), written from this project's calls.
// A data file is an ADO.NET DataSet XML file with its schema, kept under the name the code opens (Catalog.mdb, HighTempData.mdb).
// A command runs the code's own SQL against it: SELECT * | col, ... FROM table [WHERE col = ? | literal [AND ...]],
// with ? taking the Parameters in order. Compiled into the program, so these types take the place of System.Data's (CS0436).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		internal DataSet Data;

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; private set; }

		// Reads the whole file named by Data Source; a missing or unreadable file throws here, as Jet does.
		public void Open()
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
			var data = new DataSet();
			data.ReadXml(Convert.ToString(builder["Data Source"]), XmlReadMode.ReadSchema);
			Data = data;
		}

		public void Dispose()
		{
			Data = null;
		}
	}

	public sealed class OleDbCommand
	{
		static readonly Regex SelectSql = new Regex(@"^\s*select\s+(?<cols>.+?)\s+from\s+(?<table>\[(?:[^\]]|\]\])+\]|\w+)(?:\s+where\s+(?<where>.+?))?\s*;?\s*$",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex Condition = new Regex(@"^\s*(?<col>\[(?:[^\]]|\]\])+\]|\w+)\s*=\s*(?<val>\?|'(?:[^']|'')*'|[-+]?[\d.]+(?:e[-+]?\d+)?)\s*$",
			RegexOptions.IgnoreCase);

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		public OleDbDataReader ExecuteReader()
		{
			if (Connection == null || Connection.Data == null)
				throw new InvalidOperationException("ExecuteReader requires an open connection.");
			// Only a single-table SELECT of plain column names, with column = value conditions
			// joined by AND, is parsed. OR, ORDER BY, JOIN, other comparisons and other statements
			// throw here, and the errors are InvalidOperationException rather than the
			// OleDbException that Jet raises.
			Match sql = SelectSql.Match(CommandText);
			if (!sql.Success)
				throw new InvalidOperationException("Syntax error in query: " + CommandText);
			DataTable table = Connection.Data.Tables[Name(sql.Groups["table"].Value)];
			if (table == null)
				throw new InvalidOperationException("Cannot find the input table " + sql.Groups["table"].Value + ".");

			// Each condition is a column and the value it must equal, converted to the column's type.
			var conditions = new List<KeyValuePair<DataColumn, object>>();
			int parameter = 0;
			if (sql.Groups["where"].Success)
				foreach (string part in Regex.Split(sql.Groups["where"].Value, @"\s+and\s+", RegexOptions.IgnoreCase)) {
					Match cond = Condition.Match(part);
					DataColumn column = cond.Success ? table.Columns[Name(cond.Groups["col"].Value)] : null;
					if (column == null)
						throw new InvalidOperationException("Syntax error in WHERE clause: " + part);
					string literal = cond.Groups["val"].Value;
					object value;
					if (literal == "?") {
						if (parameter >= Parameters.Count)
							throw new InvalidOperationException("No value given for one or more required parameters.");
						value = Parameters[parameter++].Value;
					}
					else if (literal.StartsWith("'"))
						value = literal.Substring(1, literal.Length - 2).Replace("''", "'");
					else
						value = literal;
					if (value != null && !(value is DBNull))
						value = Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
					conditions.Add(new KeyValuePair<DataColumn, object>(column, value));
				}

			DataTable result = table.Clone();
			// Rows are matched with Equals on the converted values, so text must match exactly,
			// case included, unlike Jet, whose text comparison ignores case. A DBNull value
			// matches no row, as col = NULL does in Jet.
			foreach (DataRow row in table.Rows)
				if (conditions.All(c => !(c.Value is DBNull) && Equals(row[c.Key], c.Value)))
					result.ImportRow(row);
			string columns = sql.Groups["cols"].Value.Trim();
			if (columns != "*")
				result = new DataView(result).ToTable(table.TableName, false, columns.Split(',').Select(Name).ToArray());
			return new OleDbDataReader(result.CreateDataReader());
		}

		// A name as written in the SQL, without its brackets.
		static string Name(string name)
		{
			name = name.Trim();
			return name.StartsWith("[") ? name.Substring(1, name.Length - 2).Replace("]]", "]") : name;
		}
	}

	public sealed class OleDbParameter
	{
		public string ParameterName { get; set; }
		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection : List<OleDbParameter>
	{
		public OleDbParameter AddWithValue(string parameterName, object value)
		{
			var parameter = new OleDbParameter { ParameterName = parameterName, Value = value };
			Add(parameter);
			return parameter;
		}
	}

	// The rows a command selected, read through a DataTableReader.
	public sealed class OleDbDataReader : DbDataReader
	{
		readonly DataTableReader _rows;

		internal OleDbDataReader(DataTableReader rows)
		{
			_rows = rows;
		}

		public override int Depth => _rows.Depth;
		public override int FieldCount => _rows.FieldCount;
		public override bool HasRows => _rows.HasRows;
		public override bool IsClosed => _rows.IsClosed;
		public override int RecordsAffected => _rows.RecordsAffected;
		public override object this[int ordinal] => _rows[ordinal];
		public override object this[string name] => _rows[name];
		public override void Close() => _rows.Close();
		public override DataTable GetSchemaTable() => _rows.GetSchemaTable();
		public override bool NextResult() => _rows.NextResult();
		public override bool Read() => _rows.Read();
		public override bool GetBoolean(int ordinal) => _rows.GetBoolean(ordinal);
		public override byte GetByte(int ordinal) => _rows.GetByte(ordinal);
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _rows.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		public override char GetChar(int ordinal) => _rows.GetChar(ordinal);
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _rows.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
		public override string GetDataTypeName(int ordinal) => _rows.GetDataTypeName(ordinal);
		public override DateTime GetDateTime(int ordinal) => _rows.GetDateTime(ordinal);
		public override decimal GetDecimal(int ordinal) => _rows.GetDecimal(ordinal);
		public override double GetDouble(int ordinal) => _rows.GetDouble(ordinal);
		public override IEnumerator GetEnumerator() => _rows.GetEnumerator();
		public override Type GetFieldType(int ordinal) => _rows.GetFieldType(ordinal);
		public override float GetFloat(int ordinal) => _rows.GetFloat(ordinal);
		public override Guid GetGuid(int ordinal) => _rows.GetGuid(ordinal);
		public override short GetInt16(int ordinal) => _rows.GetInt16(ordinal);
		public override int GetInt32(int ordinal) => _rows.GetInt32(ordinal);
		public override long GetInt64(int ordinal) => _rows.GetInt64(ordinal);
		public override string GetName(int ordinal) => _rows.GetName(ordinal);
		public override int GetOrdinal(string name) => _rows.GetOrdinal(name);
		public override string GetString(int ordinal) => _rows.GetString(ordinal);
		public override object GetValue(int ordinal) => _rows.GetValue(ordinal);
		public override int GetValues(object[] values) => _rows.GetValues(values);
		public override bool IsDBNull(int ordinal) => _rows.IsDBNull(ordinal);
	}
}
