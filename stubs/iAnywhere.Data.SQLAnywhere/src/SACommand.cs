// Stands in for the provider's SACommand: translates the statement, binds its host variables by position and runs it on SQLite.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace iAnywhere.Data.SQLAnywhere
{
	public sealed class SACommand : DbCommand
	{
		private const int UnlimitedTimeout = 86400;

		private string _commandText = string.Empty;

		private int _commandTimeout = 30;

		private CommandType _commandType = CommandType.Text;

		private SAConnection _connection;

		private SATransaction _transaction;

		private readonly SAParameterCollection _parameters = new SAParameterCollection();

		private UpdateRowSource _updatedRowSource = UpdateRowSource.Both;

		private bool _designTimeVisible = true;

		private string _translatedText;

		private SASqlTranslator _translation;

		public override string CommandText
		{
			get { return _commandText; }
			set { _commandText = value ?? string.Empty; }
		}

		public override int CommandTimeout
		{
			get { return _commandTimeout; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentException("The timeout must not be negative.", "value");
				}
				_commandTimeout = value;
			}
		}

		public override CommandType CommandType
		{
			get { return _commandType; }
			set { _commandType = value; }
		}

		public new SAConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public new SAParameterCollection Parameters
		{
			get { return _parameters; }
		}

		public new SATransaction Transaction
		{
			get { return _transaction; }
			set { _transaction = value; }
		}

		public override bool DesignTimeVisible
		{
			get { return _designTimeVisible; }
			set { _designTimeVisible = value; }
		}

		public override UpdateRowSource UpdatedRowSource
		{
			get { return _updatedRowSource; }
			set { _updatedRowSource = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
			set { _connection = (SAConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return _parameters; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return _transaction; }
			set { _transaction = (SATransaction)value; }
		}

		public SACommand()
		{
		}

		public SACommand(string commandText)
		{
			CommandText = commandText;
		}

		public SACommand(string commandText, SAConnection connection)
		{
			CommandText = commandText;
			_connection = connection;
		}

		public SACommand(string commandText, SAConnection connection, SATransaction transaction)
			: this(commandText, connection)
		{
			_transaction = transaction;
		}

		public new SAParameter CreateParameter()
		{
			return new SAParameter();
		}

		public override void Prepare()
		{
			GetTranslation();
		}

		public override void Cancel()
		{
		}

		public override int ExecuteNonQuery()
		{
			if (System.Text.RegularExpressions.Regex.IsMatch(_commandText ?? string.Empty, "^\\s*SET\\s+(TEMPORARY\\s+)?OPTION\\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				return 0;
			}
			using (SqliteCommand command = BuildCommand())
			{
				try
				{
					return command.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw SAException.FromSqlite(e, _connection);
				}
			}
		}

		public override object ExecuteScalar()
		{
			using (SADataReader reader = ExecuteReader(CommandBehavior.SingleRow))
			{
				if (reader.Read() && reader.FieldCount > 0)
				{
					return reader.GetValue(0);
				}
				return null;
			}
		}

		public new SADataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new SADataReader ExecuteReader(CommandBehavior behavior)
		{
			SqliteCommand command = BuildCommand();
			try
			{
				SqliteDataReader reader = command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
				return new SADataReader(reader, command, _connection, (behavior & CommandBehavior.CloseConnection) != 0);
			}
			catch (SqliteException e)
			{
				command.Dispose();
				throw SAException.FromSqlite(e, _connection);
			}
			catch
			{
				command.Dispose();
				throw;
			}
		}

		protected override DbParameter CreateDbParameter()
		{
			return CreateParameter();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		private SASqlTranslator GetTranslation()
		{
			if (_translation == null || !string.Equals(_translatedText, _commandText, StringComparison.Ordinal))
			{
				_translation = SASqlTranslator.Translate(_commandText);
				_translatedText = _commandText;
			}
			return _translation;
		}

		private SqliteCommand BuildCommand()
		{
			if (_connection == null || _connection.State != ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection is not open.");
			}
			if (_commandType == CommandType.StoredProcedure)
			{
				throw new SAException("Procedure '" + _commandText + "' not found", -265);
			}
			if (_commandType == CommandType.TableDirect)
			{
				throw new NotSupportedException("CommandType.TableDirect is not supported.");
			}
			SASqlTranslator translation = GetTranslation();
			SqliteCommand command = _connection.InnerConnection.CreateCommand();
			command.CommandText = translation.Text;
			command.CommandTimeout = _commandTimeout == 0 ? UnlimitedTimeout : _commandTimeout;
			command.Transaction = _connection.InnerTransaction;
			IList<string> markers = translation.Markers;
			List<SAParameter> input = GetInputParameters();
			for (int i = 0; i < markers.Count; i++)
			{
				SAParameter parameter = ResolveParameter(input, i, markers[i]);
				command.Parameters.Add(new SqliteParameter(SASqlTranslator.MarkerPrefix + i, parameter.GetStorageValue()));
			}
			return command;
		}

		private List<SAParameter> GetInputParameters()
		{
			var input = new List<SAParameter>(_parameters.Count);
			foreach (SAParameter parameter in _parameters)
			{
				if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput)
				{
					input.Add(parameter);
				}
			}
			return input;
		}

		private SAParameter ResolveParameter(List<SAParameter> input, int position, string name)
		{
			if (position < input.Count)
			{
				return input[position];
			}
			if (name != null)
			{
				int index = _parameters.IndexOf(name);
				if (index >= 0)
				{
					return _parameters[index];
				}
			}
			throw new SAException("Not enough values for host variables", -188);
		}
	}
}
