using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using iAnywhere.Data.SQLAnywhere;
using ML.Ipac.Serial.Services;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class DatabaseBaseWriterWithBulkInsert : IDisposable
	{
		protected const int DEFAULT_COMMAND_TIMEOUT = 600;

		private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseBaseWriterWithBulkInsert");

		protected DataTable m_bulkCopyBuffer;

		private bool _closed;

		protected SAConnection Connection { get; }

		protected string TableName { get; }

		protected DataTable FileDataTable { get; set; }

		protected abstract int MaxBufferSize { get; }

		protected DatabaseBaseWriterWithBulkInsert(IDbConnection connection, string tableName)
		{
			if (connection == null)
			{
				throw new ArgumentNullException(nameof(connection));
			}
			Connection = (connection as SAConnection) ?? throw new ArgumentException(nameof(connection));
			TableName = tableName;
		}

		protected abstract void InitializeBuffers();

		protected abstract SACommand GetInsertCommand();

		protected abstract int GetBufferCommandMapping(out string[] commandColumnNames, out int[] commandColumnIndex, out string[] bufferColumnNames, out int[] bufferColumnIndex);

		protected virtual void FillDataRow(DataRow row, ILantariaDataItem item)
		{
			throw new NotSupportedException();
		}

		protected static void ExecuteInsertCatchingPrimaryNotUnique(SACommand command, string description, ILantariaDataItem item)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			try
			{
				command.ExecuteNonQuery();
			}
			catch (SAException e) when (e.NativeError == SqlAnywhereErrorCodes.SQLE_PRIMARY_KEY_NOT_UNIQUE)
			{
				_logger.Warning("{0}: {1} is already stored", description, item);
			}
		}

		protected void InitializeBulkObjects()
		{
			InitializeBuffers();
		}

		protected void WriteBuffer()
		{
			DataTable buffer = m_bulkCopyBuffer;
			if (buffer == null)
			{
				return;
			}
			lock (buffer)
			{
				if (buffer.Rows.Count == 0)
				{
					return;
				}
				SACommand command = GetInsertCommand();
				if (command == null)
				{
					throw new InvalidOperationException();
				}
				string[] commandColumnNames;
				int[] commandColumnIndex;
				string[] bufferColumnNames;
				int[] bufferColumnIndex;
				int count = GetBufferCommandMapping(out commandColumnNames, out commandColumnIndex, out bufferColumnNames, out bufferColumnIndex);
				lock (Connection)
				{
					SATransaction transaction = Connection.BeginTransaction();
					try
					{
						command.Transaction = transaction;
						foreach (DataRow row in buffer.Rows)
						{
							for (int i = 0; i < count; i++)
							{
								object value = (bufferColumnNames != null) ? row[bufferColumnNames[i]] : row[bufferColumnIndex[i]];
								if (commandColumnNames != null)
								{
									command.Parameters[commandColumnNames[i]].Value = value;
								}
								else
								{
									command.Parameters[commandColumnIndex[i]].Value = value;
								}
							}
							command.ExecuteNonQuery();
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						_logger.Error(ex);
						transaction.Rollback();
						throw;
					}
					finally
					{
						command.Transaction = null;
						transaction.Dispose();
					}
				}
				buffer.Rows.Clear();
			}
		}

		public virtual void Close()
		{
			if (_closed)
			{
				return;
			}
			_closed = true;
			WriteBuffer();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
