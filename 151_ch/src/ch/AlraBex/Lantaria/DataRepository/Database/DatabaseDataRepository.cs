using System.Data;
using Braincase.RalroRen.Database;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class DatabaseDataRepository : IDataRepository
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseDataRepository");

		private readonly SAConnection m_connection;

		private readonly Lazy<IDbConnection> m_lazyConnection;

		private readonly IEnumerable<IDeviceDatabaseAccess> m_deviceDatabaseAccesses;

		private readonly DataEntityCache m_dataEntityCache;

		private readonly EventEntityCache m_eventEntityCache;

		private readonly StateEntityCache m_stateEntityCache;

		private DatabaseConfigurationAccess m_configurationAccess;

		private DatabaseDataAccess m_dataAccess;

		private DatabaseStatesAccess m_statesAccess;

		private DatabaseEventsAccess m_eventsAccess;

		private DatabaseAnalysisParametersAccess m_analysisParametersAccess;

		private DatabaseGeneralInformationsAccess m_generalInformationsAccess;

		private EmptyFileAccess m_filesAccess;

		private bool m_disposed;

		public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

		public DatabaseDataRepositoryIdentifier Identifier { get; }

		public IDatabaseConfigurationAccess ConfigurationAccess => m_configurationAccess ?? (m_configurationAccess = new DatabaseConfigurationAccess(m_connection));

		public IDatabaseDataAccess DataAccess => m_dataAccess ?? (m_dataAccess = new DatabaseDataAccess(m_lazyConnection, m_dataEntityCache, m_deviceDatabaseAccesses ?? ComponentLoader.LoadComponents<IDeviceDatabaseAccess>(SearchOption.TopDirectoryOnly, m_connection, m_dataEntityCache)));

		public IDatabaseStatesAccess StatesAccess => m_statesAccess ?? (m_statesAccess = new DatabaseStatesAccess(m_lazyConnection, m_stateEntityCache));

		public IDatabaseEventsAccess EventsAccess => m_eventsAccess ?? (m_eventsAccess = new DatabaseEventsAccess(m_lazyConnection, m_eventEntityCache));

		public IDatabaseAnalysisParametersAccess AnalysisParametersAccess => m_analysisParametersAccess ?? (m_analysisParametersAccess = new DatabaseAnalysisParametersAccess(m_connection));

		public IDatabaseGeneralInformationsAccess GeneralInformationsAccess => m_generalInformationsAccess ?? (m_generalInformationsAccess = new DatabaseGeneralInformationsAccess(m_connection));

		public IFilesAccess FilesAccess => m_filesAccess ?? (m_filesAccess = new EmptyFileAccess());

		IConfigurationAccess IDataRepository.ConfigurationAccess => ConfigurationAccess;

		IDataAccess IDataRepository.DataAccess => DataAccess;

		IStatesAccess IDataRepository.StatesAccess => StatesAccess;

		IEventsAccess IDataRepository.EventsAccess => EventsAccess;

		IAnalysisParametersAccess IDataRepository.AnalysisParametersAccess => AnalysisParametersAccess;

		IGeneralInformationsAccess IDataRepository.GeneralInformationsAccess => GeneralInformationsAccess;

		IDataRepositoryIdentifier IDataRepository.Identifier => Identifier;

		private DatabaseConfigurationReader ConfigurationReader => (DatabaseConfigurationReader)ConfigurationAccess.GetReader();

		private DatabaseDataRepository(DatabaseDataRepositoryIdentifier identifier, DatabaseConnectionInformation connectionInformation, IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException(nameof(identifier));
			}
			if (connectionInformation == null)
			{
				throw new ArgumentNullException(nameof(connectionInformation));
			}
			Identifier = identifier;
			m_deviceDatabaseAccesses = deviceDatabaseAccesses?.ToList();
			m_connection = new SAConnection(connectionInformation.GetConnectionString(identifier));
			try
			{
				m_connection.Open();
			}
			catch (SAException e)
			{
				m_connection.Dispose();
				_logger.Error(e);
				throw DatabaseAccessUtilities.WrapException(e, "Could not open the database " + identifier);
			}
			m_lazyConnection = new Lazy<IDbConnection>(() => m_connection);
			m_dataEntityCache = new DataEntityCache(() => ConfigurationReader.GetActiveConfiguration(), r => ConfigurationReader.GetConfiguration(r));
			m_eventEntityCache = new EventEntityCache(() => ConfigurationReader.GetActiveConfiguration(), r => ConfigurationReader.GetConfiguration(r));
			m_stateEntityCache = new StateEntityCache(() => ConfigurationReader.GetActiveConfiguration(), r => ConfigurationReader.GetConfiguration(r));
		}

		public static DatabaseDataRepository GetDatabaseDataRepository(DatabaseDataRepositoryIdentifier identifier, DatabaseConnectionInformation connectionInformation, IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses = null)
		{
			return new DatabaseDataRepository(identifier, connectionInformation, deviceDatabaseAccesses);
		}

		public static DatabaseDataRepository CreateNewDataRepository(DatabaseDataRepositoryIdentifier identifier, bool overwrite, DatabaseConnectionInformation connectionInformation = null, IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses = null)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException(nameof(identifier));
			}
			if (!identifier.IsDsn && File.Exists(identifier.DatabaseFile))
			{
				if (!overwrite)
				{
					throw new IOException("The database " + identifier.DatabaseFile + " already exists");
				}
				File.Delete(identifier.DatabaseFile);
			}
			return new DatabaseDataRepository(identifier, connectionInformation ?? new DatabaseConnectionInformation(null, null, null), deviceDatabaseAccesses);
		}

		public IDbCommand CreateDbCommand()
		{
			if (m_disposed)
			{
				throw new ObjectDisposedException(nameof(DatabaseDataRepository));
			}
			return m_connection.CreateCommand();
		}

		public bool IsUpdateRequired(out IEnumerable<IDataRepositoryUpdaterDescriptor> updateDescriptors, out bool isDataRepositoryTooRecent)
		{
			updateDescriptors = Enumerable.Empty<IDataRepositoryUpdaterDescriptor>();
			isDataRepositoryTooRecent = false;
			return false;
		}

		public IDataRepositoryUpdateBackgroundWorker GetBackgroundWorkerUpdater()
		{
			throw new NotSupportedException();
		}

		public void ForceFlush()
		{
		}

		public bool TryGetActivationDateOfEarliestConfiguration(out DateTime firstActivation)
		{
			firstActivation = default(DateTime);
			DatabaseConfigurationReader configurationReader = ConfigurationReader;
			List<int> revisions = configurationReader.GetRevisions().ToList();
			if (revisions.Count == 0)
			{
				return false;
			}
			ConfigurationInformation configurationInformation;
			if (configurationReader.TryGetConfigurationInformation(revisions.Min(), out configurationInformation))
			{
				firstActivation = configurationInformation.ActivationDate;
				if (firstActivation == default(DateTime))
				{
					_logger.Error("The activation date is default!");
				}
				return true;
			}
			return false;
		}

		public void CheckIfCorrupted()
		{
			ConfigurationReader.GetRevisions();
		}

		public void Dispose()
		{
			if (m_disposed)
			{
				return;
			}
			m_disposed = true;
			m_eventsAccess?.Dispose();
			m_configurationAccess?.Dispose();
			m_dataEntityCache.Dispose();
			m_eventEntityCache.Dispose();
			m_stateEntityCache.Dispose();
			m_connection.Dispose();
		}

		public override string ToString()
		{
			return Identifier.ToString();
		}
	}
}
