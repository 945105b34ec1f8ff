// Stands in for the provider's SAException, carrying the SQL Anywhere native error code.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
	[Serializable]
	public sealed class SAException : DbException
	{
		private readonly int _nativeError;

		public int NativeError
		{
			get { return _nativeError; }
		}

		public SAException(string message, int nativeError)
			: this(message, nativeError, null)
		{
		}

		public SAException(string message, int nativeError, Exception innerException)
			: base(message, innerException)
		{
			_nativeError = nativeError;
		}

		internal static SAException FromSqlite(SqliteException e, SAConnection connection)
		{
			string message = e.Message ?? string.Empty;
			int nativeError;
			switch (e.ErrorCode)
			{
			case SQLiteErrorCode.Constraint:
				nativeError = ConstraintError(message, connection);
				break;
			case SQLiteErrorCode.Busy:
			case SQLiteErrorCode.Locked:
				nativeError = -210;
				break;
			case SQLiteErrorCode.CantOpen:
			case SQLiteErrorCode.NotADatabase:
				nativeError = -83;
				break;
			case SQLiteErrorCode.Interrupt:
				nativeError = -299;
				break;
			case SQLiteErrorCode.Full:
				nativeError = -1000;
				break;
			case SQLiteErrorCode.Mismatch:
				nativeError = -157;
				break;
			default:
				if (message.IndexOf("no such table", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					nativeError = -141;
				}
				else if (message.IndexOf("no such column", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					nativeError = -143;
				}
				else if (message.IndexOf("no such function", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					nativeError = -265;
				}
				else if (message.IndexOf("syntax error", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					nativeError = -131;
				}
				else if (message.IndexOf("already exists", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					nativeError = -110;
				}
				else
				{
					nativeError = -300;
				}
				break;
			}
			return new SAException(message, nativeError, e);
		}

		private static int ConstraintError(string message, SAConnection connection)
		{
			if (message.IndexOf("NOT NULL", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return -195;
			}
			if (message.IndexOf("FOREIGN KEY", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return -194;
			}
			if (message.IndexOf("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return -193;
			}
			const string unique = "UNIQUE constraint failed:";
			int index = message.IndexOf(unique, StringComparison.OrdinalIgnoreCase);
			if (index < 0)
			{
				return -209;
			}
			string[] columns = message.Substring(index + unique.Length).Split(new[] { ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			var table = (string)null;
			var names = new List<string>();
			foreach (string column in columns)
			{
				string text = column.Trim();
				int dot = text.IndexOf('.');
				if (dot <= 0)
				{
					continue;
				}
				table = text.Substring(0, dot);
				names.Add(text.Substring(dot + 1));
			}
			if (table == null || connection == null)
			{
				return -196;
			}
			List<string> key = connection.GetPrimaryKeyColumns(table);
			if (key.Count == names.Count && key.TrueForAll(k => names.Exists(n => string.Equals(n, k, StringComparison.OrdinalIgnoreCase))))
			{
				return -193;
			}
			return -196;
		}
	}
}
