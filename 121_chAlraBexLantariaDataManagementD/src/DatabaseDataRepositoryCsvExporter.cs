using System.Data;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseDataRepositoryCsvExporter : IDataRepositoryExporter<CsvTransferablePackage>
	{
		private const string CSV_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.ffffff";

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DatabaseDataRepositoryCsvExporter));

		private readonly DatabaseDataRepository m_repository;

		private readonly TimeRange m_timeRange;

		private readonly string m_tempFolder;

		private readonly Queue<DataRepositoryContentIdentifier> m_identifiers;

		private bool m_disposed;

		public int DataTypesToExportCount { get; }

		internal DatabaseDataRepositoryCsvExporter(DatabaseDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange timeRange, string tempFolder)
		{
			if (repository == null)
			{
				throw new ArgumentNullException(nameof(repository));
			}
			if (copyOptions == null)
			{
				throw new ArgumentNullException(nameof(copyOptions));
			}
			if (string.IsNullOrWhiteSpace(tempFolder))
			{
				throw new ArgumentNullException(nameof(tempFolder));
			}
			m_repository = repository;
			m_timeRange = timeRange;
			m_tempFolder = tempFolder;
			m_identifiers = new Queue<DataRepositoryContentIdentifier>(DataRepositoryContentIdentifierProvider.GetDataRepositoryContentIdentifiersAndDataTypes().Select(t => t.Item1));
			DataTypesToExportCount = m_identifiers.Count;
		}

		public Task<CsvTransferablePackage> ReadAsync()
		{
			return Task.Run(() => ReadNext());
		}

		private CsvTransferablePackage ReadNext()
		{
			DataRepositoryContentIdentifier identifier;
			lock (m_identifiers)
			{
				if (m_disposed || m_identifiers.Count == 0)
				{
					return null;
				}
				identifier = m_identifiers.Dequeue();
			}
			ITableDefinition tableDefinition = DataRepositoryContentIdentifierProvider.GetTableDefinition(identifier);
			ICsvTransferablePackageDefinitionDatabaseMap databaseMap = DataRepositoryContentIdentifierProvider.GetDatabaseMap(identifier);
			if (tableDefinition == null || databaseMap == null)
			{
				return CsvTransferablePackage.CreateEmpty(identifier);
			}
			string csvFile = Path.Combine(m_tempFolder, identifier.Identifier.ToString("N") + "_" + Guid.NewGuid().ToString("N") + ".csv");
			try
			{
				return Export(identifier, tableDefinition, databaseMap, csvFile);
			}
			catch (Exception e)
			{
				_logger.Error(e, "Failed to export the table {0}.", tableDefinition.TableName);
				FileEx.SafeDelete(csvFile, 10000);
				return CsvTransferablePackage.CreateEmpty(identifier);
			}
		}

		private CsvTransferablePackage Export(DataRepositoryContentIdentifier identifier, ITableDefinition tableDefinition, ICsvTransferablePackageDefinitionDatabaseMap databaseMap, string csvFile)
		{
			string timestampColumnName = GetTimestampColumnName(tableDefinition);
			string revisionColumnName = (tableDefinition as TableDefinition)?.RevisionColumnName;
			int count = 0;
			DateTime? firstEntry = null;
			DateTime? lastEntry = null;
			HashSet<int> revisions = new HashSet<int>();
			using (IDbCommand dbCommand = m_repository.CreateDbCommand())
			{
				dbCommand.CommandText = "SELECT " + string.Join(", ", databaseMap.SelectFields) + " FROM " + databaseMap.TableName;
				if (timestampColumnName != null && m_timeRange != null)
				{
					dbCommand.CommandText += " WHERE " + timestampColumnName + " >= ? AND " + timestampColumnName + " <= ?";
					AddTimestampParameter(dbCommand, m_timeRange.Min);
					AddTimestampParameter(dbCommand, m_timeRange.Max);
				}
				using (IDataReader reader = dbCommand.ExecuteReader())
				using (StreamWriter writer = new StreamWriter(csvFile, false, new UTF8Encoding(true)))
				{
					int timestampIndex = -1;
					int revisionIndex = -1;
					string[] names = new string[reader.FieldCount];
					for (int i = 0; i < reader.FieldCount; i++)
					{
						names[i] = reader.GetName(i);
						if (string.Equals(names[i], timestampColumnName, StringComparison.OrdinalIgnoreCase))
						{
							timestampIndex = i;
						}
						if (string.Equals(names[i], revisionColumnName, StringComparison.OrdinalIgnoreCase))
						{
							revisionIndex = i;
						}
					}
					writer.WriteLine(string.Join(CsvTransferablePackage.COLUMN_SEPARATOR, names.Select(Quote)));
					object[] values = new object[reader.FieldCount];
					while (reader.Read())
					{
						reader.GetValues(values);
						writer.WriteLine(string.Join(CsvTransferablePackage.COLUMN_SEPARATOR, values.Select(FormatValue)));
						count++;
						if (timestampIndex >= 0 && values[timestampIndex] is DateTime timestamp)
						{
							firstEntry = !firstEntry.HasValue || timestamp < firstEntry.Value ? timestamp : firstEntry;
							lastEntry = !lastEntry.HasValue || timestamp > lastEntry.Value ? timestamp : lastEntry;
						}
						if (revisionIndex >= 0 && !(values[revisionIndex] is DBNull))
						{
							revisions.Add(Convert.ToInt32(values[revisionIndex], CultureInfo.InvariantCulture));
						}
					}
				}
			}
			if (count == 0)
			{
				FileEx.SafeDelete(csvFile, 10000);
				return CsvTransferablePackage.CreateEmpty(identifier);
			}
			return new CsvTransferablePackage(identifier, revisions.Select(r => ((LantariaConfigurationIdentifier)null, r)).ToList(), csvFile, count, firstEntry, lastEntry, true);
		}

		private static string GetTimestampColumnName(ITableDefinition tableDefinition)
		{
			switch (tableDefinition)
			{
				case DataTableDefinition dataTableDefinition:
					return dataTableDefinition.TimestampColumnName;
				case EventsTableDefinition eventsTableDefinition:
					return eventsTableDefinition.TimestampColumnName;
				case StatesTableDefinition statesTableDefinition:
					return statesTableDefinition.TimestampBeginColumnName;
				default:
					return null;
			}
		}

		private static void AddTimestampParameter(IDbCommand dbCommand, DateTime value)
		{
			IDbDataParameter parameter = dbCommand.CreateParameter();
			parameter.DbType = DbType.DateTime;
			parameter.Value = value;
			dbCommand.Parameters.Add(parameter);
		}

		private static string FormatValue(object value)
		{
			switch (value)
			{
				case null:
				case DBNull _:
					return string.Empty;
				case DateTime dateTime:
					return dateTime.ToString(CSV_DATETIME_FORMAT, CultureInfo.InvariantCulture);
				case byte[] bytes:
					return Convert.ToBase64String(bytes);
				case IFormattable formattable:
					return Quote(formattable.ToString(null, CultureInfo.InvariantCulture));
				default:
					return Quote(value.ToString());
			}
		}

		private static string Quote(string value)
		{
			if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
			{
				return value;
			}
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}

		public void Dispose()
		{
			lock (m_identifiers)
			{
				m_disposed = true;
				m_identifiers.Clear();
			}
		}
	}
}
