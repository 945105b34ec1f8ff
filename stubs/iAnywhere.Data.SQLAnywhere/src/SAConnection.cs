// Stands in for the provider's SAConnection: maps the SQL Anywhere connection parameters to a SQLite database file and opens it.
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
	public sealed class SAConnection : DbConnection
	{
		private const string DatabaseFolderName = "SADatabases";

		private const string DatabaseFileExtension = ".db";

		private string _connectionString = string.Empty;

		private SqliteConnection _connection;

		private SATransaction _transaction;

		private ConnectionState _state = ConnectionState.Closed;

		private string _databaseFile;

		public override string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				if (_state != ConnectionState.Closed)
				{
					throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
				}
				_connectionString = value ?? string.Empty;
				_databaseFile = null;
			}
		}

		public override string Database
		{
			get
			{
				string name = GetParameter("DatabaseName", "DBN");
				if (!string.IsNullOrEmpty(name))
				{
					return name;
				}
				string file = GetParameter("DatabaseFile", "DBF");
				return string.IsNullOrEmpty(file) ? string.Empty : Path.GetFileNameWithoutExtension(file);
			}
		}

		public override string DataSource
		{
			get
			{
				string server = GetParameter("ServerName", "ENG", "Server");
				return string.IsNullOrEmpty(server) ? (_databaseFile ?? string.Empty) : server;
			}
		}

		public override string ServerVersion
		{
			get
			{
				if (_state != ConnectionState.Open)
				{
					throw new InvalidOperationException("The connection is not open.");
				}
				return _connection.ServerVersion;
			}
		}

		public override ConnectionState State
		{
			get { return _state; }
		}

		internal SqliteConnection InnerConnection
		{
			get { return _connection; }
		}

		internal SqliteTransaction InnerTransaction
		{
			get { return (_transaction != null && _transaction.IsActive) ? _transaction.InnerTransaction : null; }
		}

		public SAConnection()
		{
		}

		public SAConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override void Open()
		{
			if (_state != ConnectionState.Closed)
			{
				throw new InvalidOperationException("The connection is already open.");
			}
			string file = ResolveDatabaseFile();
			string directory = Path.GetDirectoryName(file);
			if (!string.IsNullOrEmpty(directory))
			{
				Directory.CreateDirectory(directory);
			}
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = file;
			builder.DefaultTimeout = GetTimeout();
			var connection = new SqliteConnection(builder.ConnectionString);
			try
			{
				connection.Open();
				using (SqliteCommand command = connection.CreateCommand())
				{
					command.CommandText = "PRAGMA journal_mode=WAL; PRAGMA foreign_keys=ON;";
					command.ExecuteNonQuery();
				}
			}
			catch (SqliteException e)
			{
				connection.Dispose();
				throw SAException.FromSqlite(e, null);
			}
			_connection = connection;
			_databaseFile = file;
			_state = ConnectionState.Open;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
		}

		public override void Close()
		{
			if (_state == ConnectionState.Closed)
			{
				return;
			}
			if (_transaction != null)
			{
				_transaction.Dispose();
				_transaction = null;
			}
			_connection.Dispose();
			_connection = null;
			_state = ConnectionState.Closed;
			OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
		}

		public override void ChangeDatabase(string databaseName)
		{
			bool open = _state == ConnectionState.Open;
			Close();
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = _connectionString;
			foreach (string key in new[] { "DatabaseFile", "DBF", "DatabaseName", "DBN" })
			{
				builder.Remove(key);
			}
			builder["DBN"] = databaseName;
			ConnectionString = builder.ConnectionString;
			if (open)
			{
				Open();
			}
		}

		public new SACommand CreateCommand()
		{
			return new SACommand(null, this);
		}

		public new SATransaction BeginTransaction()
		{
			return BeginTransaction(IsolationLevel.Unspecified);
		}

		public new SATransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			if (_state != ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection is not open.");
			}
			if (_transaction != null && _transaction.IsActive)
			{
				throw new InvalidOperationException("The connection already has an active transaction.");
			}
			IsolationLevel level = (isolationLevel == IsolationLevel.Serializable || isolationLevel == IsolationLevel.RepeatableRead || isolationLevel == IsolationLevel.Snapshot) ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted;
			try
			{
				_transaction = new SATransaction(this, _connection.BeginTransaction(level), isolationLevel);
			}
			catch (SqliteException e)
			{
				throw SAException.FromSqlite(e, this);
			}
			return _transaction;
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		internal void EndTransaction(SATransaction transaction)
		{
			if (_transaction == transaction)
			{
				_transaction = null;
			}
		}

		internal List<string> GetPrimaryKeyColumns(string table)
		{
			var columns = new SortedList<int, string>();
			if (_state != ConnectionState.Open)
			{
				return new List<string>();
			}
			using (SqliteCommand command = _connection.CreateCommand())
			{
				command.CommandText = "PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")";
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						int key = Convert.ToInt32(reader["pk"]);
						if (key > 0)
						{
							columns[key] = Convert.ToString(reader["name"]);
						}
					}
				}
			}
			return new List<string>(columns.Values);
		}

		private string ResolveDatabaseFile()
		{
			if (_databaseFile != null)
			{
				return _databaseFile;
			}
			string file = GetParameter("DatabaseFile", "DBF");
			if (!string.IsNullOrEmpty(file))
			{
				return Path.GetFullPath(Environment.ExpandEnvironmentVariables(file));
			}
			string name = GetParameter("DatabaseName", "DBN");
			if (string.IsNullOrEmpty(name))
			{
				name = GetParameter("ServerName", "ENG", "Server");
			}
			if (string.IsNullOrEmpty(name))
			{
				name = GetParameter("DataSourceName", "DSN");
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new SAException("Database server not found", -100);
			}
			foreach (char invalid in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(invalid, '_');
			}
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), DatabaseFolderName, name + DatabaseFileExtension);
		}

		private int GetTimeout()
		{
			int timeout;
			string text = GetParameter("ConnectionTimeout", "ConnectTimeout", "Timeout");
			return (int.TryParse(text, out timeout) && timeout > 0) ? timeout : 30;
		}

		private string GetParameter(params string[] keys)
		{
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = _connectionString;
			foreach (string key in keys)
			{
				object value;
				if (builder.TryGetValue(key, out value) && value != null)
				{
					string text = Convert.ToString(value).Trim();
					if (text.Length > 0)
					{
						return text;
					}
				}
			}
			return null;
		}
	}
}
