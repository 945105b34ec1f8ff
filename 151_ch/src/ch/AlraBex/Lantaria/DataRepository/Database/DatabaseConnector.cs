using Microsoft.Win32;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class DatabaseConnector
	{
		private const string ODBC_DATA_SOURCES_KEY = "SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources";

		private const string ODBC_INI_KEY = "SOFTWARE\\ODBC\\ODBC.INI\\";

		private const string DATABASE_FILE_VALUE = "DatabaseFile";

		private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseConnector");

		public bool IsDsn { get; }

		public string Name { get; }

		public string DatabaseFile { get; }

		public DatabaseConnector(bool isDsn, string name, string databaseFile)
		{
			IsDsn = isDsn;
			Name = name;
			DatabaseFile = databaseFile;
		}

		public static IEnumerable<DatabaseConnector> GetDatabaseConnectorList()
		{
			List<DatabaseConnector> connectors = new List<DatabaseConnector>();
			foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
			{
				try
				{
					using (RegistryKey dataSources = root.OpenSubKey(ODBC_DATA_SOURCES_KEY))
					{
						if (dataSources == null)
						{
							continue;
						}
						foreach (string dsn in dataSources.GetValueNames())
						{
							if (string.IsNullOrEmpty(dsn) || connectors.Any(c => string.Equals(c.Name, dsn, StringComparison.OrdinalIgnoreCase)))
							{
								continue;
							}
							string databaseFile = null;
							using (RegistryKey dsnKey = root.OpenSubKey(ODBC_INI_KEY + dsn))
							{
								databaseFile = dsnKey?.GetValue(DATABASE_FILE_VALUE) as string;
							}
							connectors.Add(new DatabaseConnector(true, dsn, databaseFile));
						}
					}
				}
				catch (Exception e)
				{
					_logger.Warning(e, "Failed to read the ODBC data sources of " + root.Name);
				}
			}
			return connectors;
		}
	}
}
