// Stands in for the provider's SADataReader: reads SQLite rows and returns them as the SQL Anywhere column types.
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
	public sealed class SADataReader : DbDataReader
	{
		private static readonly Regex StoredDateTime = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{7}$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

		private SqliteDataReader _reader;

		private SqliteCommand _command;

		private readonly SAConnection _connection;

		private readonly bool _closeConnection;

		private bool _closed;

		public override int Depth
		{
			get { return 0; }
		}

		public override int FieldCount
		{
			get
			{
				CheckOpen();
				return _reader.FieldCount;
			}
		}

		public override bool HasRows
		{
			get
			{
				CheckOpen();
				return _reader.HasRows;
			}
		}

		public override bool IsClosed
		{
			get { return _closed; }
		}

		public override int RecordsAffected
		{
			get { return _reader != null ? _reader.RecordsAffected : -1; }
		}

		public override object this[int ordinal]
		{
			get { return GetValue(ordinal); }
		}

		public override object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		internal SADataReader(SqliteDataReader reader, SqliteCommand command, SAConnection connection, bool closeConnection)
		{
			_reader = reader;
			_command = command;
			_connection = connection;
			_closeConnection = closeConnection;
		}

		public override bool Read()
		{
			CheckOpen();
			try
			{
				return _reader.Read();
			}
			catch (SqliteException e)
			{
				throw SAException.FromSqlite(e, _connection);
			}
		}

		public override bool NextResult()
		{
			CheckOpen();
			try
			{
				return _reader.NextResult();
			}
			catch (SqliteException e)
			{
				throw SAException.FromSqlite(e, _connection);
			}
		}

		public override void Close()
		{
			if (_closed)
			{
				return;
			}
			_closed = true;
			_reader.Dispose();
			_command.Dispose();
			_command = null;
			if (_closeConnection && _connection != null)
			{
				_connection.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		public override string GetName(int ordinal)
		{
			CheckOpen();
			return _reader.GetName(ordinal);
		}

		public override int GetOrdinal(string name)
		{
			CheckOpen();
			return _reader.GetOrdinal(name);
		}

		public override string GetDataTypeName(int ordinal)
		{
			CheckOpen();
			return _reader.GetDataTypeName(ordinal);
		}

		public override Type GetFieldType(int ordinal)
		{
			CheckOpen();
			switch (GetColumnKind(ordinal))
			{
			case ColumnKind.Int64:
				return typeof(long);
			case ColumnKind.Int32:
				return typeof(int);
			case ColumnKind.Int16:
				return typeof(short);
			case ColumnKind.Byte:
				return typeof(byte);
			case ColumnKind.Boolean:
				return typeof(bool);
			case ColumnKind.Guid:
				return typeof(Guid);
			case ColumnKind.DateTime:
				return typeof(DateTime);
			case ColumnKind.Double:
				return typeof(double);
			case ColumnKind.Single:
				return typeof(float);
			case ColumnKind.String:
				return typeof(string);
			case ColumnKind.Binary:
				return typeof(byte[]);
			default:
				Type type = _reader.GetFieldType(ordinal);
				return type == typeof(long) ? typeof(int) : type;
			}
		}

		public override DataTable GetSchemaTable()
		{
			CheckOpen();
			return _reader.GetSchemaTable();
		}

		public override object GetValue(int ordinal)
		{
			CheckOpen();
			object value;
			try
			{
				value = _reader.GetValue(ordinal);
			}
			catch (SqliteException e)
			{
				throw SAException.FromSqlite(e, _connection);
			}
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			switch (GetColumnKind(ordinal))
			{
			case ColumnKind.Int64:
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			case ColumnKind.Int32:
				return NarrowInteger(value);
			case ColumnKind.Int16:
				return Convert.ToInt16(value, CultureInfo.InvariantCulture);
			case ColumnKind.Byte:
				return Convert.ToByte(value, CultureInfo.InvariantCulture);
			case ColumnKind.Boolean:
				return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
			case ColumnKind.Guid:
				return ToGuid(value);
			case ColumnKind.DateTime:
				return ToDateTime(value);
			case ColumnKind.Double:
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			case ColumnKind.Single:
				return Convert.ToSingle(value, CultureInfo.InvariantCulture);
			case ColumnKind.String:
				return value is byte[] ? value : Convert.ToString(value, CultureInfo.InvariantCulture);
			case ColumnKind.Binary:
				return value;
			default:
				if (value is long)
				{
					return NarrowInteger(value);
				}
				string text = value as string;
				if (text != null && StoredDateTime.IsMatch(text))
				{
					return ToDateTime(text);
				}
				return value;
			}
		}

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < count; i++)
			{
				values[i] = GetValue(i);
			}
			return count;
		}

		public override bool IsDBNull(int ordinal)
		{
			CheckOpen();
			return _reader.IsDBNull(ordinal);
		}

		public override bool GetBoolean(int ordinal)
		{
			return Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override byte GetByte(int ordinal)
		{
			return Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			CheckOpen();
			return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		}

		public override char GetChar(int ordinal)
		{
			object value = GetValue(ordinal);
			string text = value as string;
			return text != null ? text[0] : Convert.ToChar(value, CultureInfo.InvariantCulture);
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string text = GetString(ordinal);
			if (buffer == null)
			{
				return text.Length;
			}
			int count = (int)Math.Max(0, Math.Min(length, text.Length - dataOffset));
			text.CopyTo((int)dataOffset, buffer, bufferOffset, count);
			return count;
		}

		public override DateTime GetDateTime(int ordinal)
		{
			return ToDateTime(GetValue(ordinal));
		}

		public override decimal GetDecimal(int ordinal)
		{
			return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override double GetDouble(int ordinal)
		{
			return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override float GetFloat(int ordinal)
		{
			return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override Guid GetGuid(int ordinal)
		{
			return ToGuid(GetValue(ordinal));
		}

		public override short GetInt16(int ordinal)
		{
			return Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override int GetInt32(int ordinal)
		{
			return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public uint GetUInt32(int ordinal)
		{
			return Convert.ToUInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override long GetInt64(int ordinal)
		{
			return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override string GetString(int ordinal)
		{
			object value = GetValue(ordinal);
			if (value is DBNull)
			{
				throw new InvalidCastException("The column value is NULL.");
			}
			if (value is DateTime)
			{
				return ((DateTime)value).ToString(SAParameter.DateTimeStorageFormat, CultureInfo.InvariantCulture);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this, false);
		}

		private void CheckOpen()
		{
			if (_closed)
			{
				throw new InvalidOperationException("The data reader is closed.");
			}
		}

		private ColumnKind GetColumnKind(int ordinal)
		{
			string declared = _reader.GetDataTypeName(ordinal);
			if (string.IsNullOrEmpty(declared))
			{
				return ColumnKind.Undeclared;
			}
			string type = declared.ToUpperInvariant();
			int parenthesis = type.IndexOf('(');
			if (parenthesis >= 0)
			{
				type = type.Substring(0, parenthesis);
			}
			type = type.Replace("UNSIGNED", string.Empty).Trim();
			if (type == "UNIQUEIDENTIFIER" || type == "UNIQUEIDENTIFIERSTR" || type == "GUID")
			{
				return type == "UNIQUEIDENTIFIERSTR" ? ColumnKind.String : ColumnKind.Guid;
			}
			if (type.Contains("TIMESTAMP") || type.Contains("DATETIME") || type == "DATE" || type == "SMALLDATETIME")
			{
				return ColumnKind.DateTime;
			}
			if (type == "BIGINT")
			{
				return ColumnKind.Int64;
			}
			if (type == "SMALLINT")
			{
				return ColumnKind.Int16;
			}
			if (type == "TINYINT")
			{
				return ColumnKind.Byte;
			}
			if (type == "BIT" || type == "BOOLEAN")
			{
				return ColumnKind.Boolean;
			}
			if (type == "INT" || type == "INTEGER")
			{
				return ColumnKind.Int32;
			}
			if (type == "DOUBLE" || type == "DOUBLE PRECISION")
			{
				return ColumnKind.Double;
			}
			if (type == "REAL" || type == "FLOAT")
			{
				return ColumnKind.Single;
			}
			if (type.Contains("CHAR") || type.Contains("TEXT") || type == "XML" || type == "NTEXT")
			{
				return ColumnKind.String;
			}
			if (type.Contains("BINARY") || type.Contains("BLOB") || type == "IMAGE")
			{
				return ColumnKind.Binary;
			}
			return ColumnKind.Undeclared;
		}

		private static object NarrowInteger(object value)
		{
			if (value is bool)
			{
				return (bool)value ? 1 : 0;
			}
			long number = Convert.ToInt64(value, CultureInfo.InvariantCulture);
			if (number >= int.MinValue && number <= int.MaxValue)
			{
				return (int)number;
			}
			return number;
		}

		private static Guid ToGuid(object value)
		{
			if (value is Guid)
			{
				return (Guid)value;
			}
			byte[] bytes = value as byte[];
			if (bytes != null)
			{
				return bytes.Length == 16 ? new Guid(bytes) : new Guid(System.Text.Encoding.UTF8.GetString(bytes));
			}
			if (value is DBNull)
			{
				throw new InvalidCastException("The column value is NULL.");
			}
			return new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		private static DateTime ToDateTime(object value)
		{
			if (value is DateTime)
			{
				return (DateTime)value;
			}
			if (value is DBNull)
			{
				throw new InvalidCastException("The column value is NULL.");
			}
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			DateTime result;
			if (DateTime.TryParseExact(text, SAParameter.DateTimeStorageFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
			{
				return result;
			}
			return DateTime.Parse(text, CultureInfo.InvariantCulture);
		}

		private enum ColumnKind
		{
			Undeclared,
			Int64,
			Int32,
			Int16,
			Byte,
			Boolean,
			Guid,
			DateTime,
			Double,
			Single,
			String,
			Binary
		}
	}
}
