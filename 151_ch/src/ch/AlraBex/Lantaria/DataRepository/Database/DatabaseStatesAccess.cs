using System.Data;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal class DatabaseStatesAccess : IDatabaseStatesAccess
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Database.DatabaseStatesAccess");

		private readonly Lazy<IDbConnection> m_connection;

		private readonly StateEntityCache m_stateEntityCache;

		private readonly StatesDatabaseTable m_databaseTable;

		private readonly DatabaseStatesReader m_statesReader;

		public IEnumerable<StatesTableDefinition> StatesTableDefinitions => new[] { StatesTableDefinition.Instance };

		public bool SupportsRead => true;

		public bool SupportsWrite => true;

		public DatabaseStatesAccess(Lazy<IDbConnection> connection, StateEntityCache stateEntityCache)
		{
			if (connection == null)
			{
				throw new ArgumentNullException(nameof(connection));
			}
			if (stateEntityCache == null)
			{
				throw new ArgumentNullException(nameof(stateEntityCache));
			}
			m_connection = connection;
			m_stateEntityCache = stateEntityCache;
			try
			{
				m_databaseTable = new StatesDatabaseTable(new StateLogsDatabaseQueryBuilder(new StateLogsDatabaseRowParser(m_stateEntityCache)));
				m_statesReader = new DatabaseStatesReader(m_connection, m_databaseTable);
			}
			catch (Exception e)
			{
				if (e.IsUnwrappable())
				{
					throw;
				}
				_logger.Error(e);
				throw new LantariaDataAccessLayerException("Could not initialize the States data access", e);
			}
		}

		public IStatesReader GetReader(StatesFilter filter, bool callingThreadAlreadyHoldLock = false)
		{
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}
			try
			{
				return new DatabaseStatesItemReader(m_connection.Value, Wrap(filter), m_databaseTable);
			}
			catch (LantariaDataAccessLayerException)
			{
				throw;
			}
			catch (Exception e)
			{
				if (e.IsUnwrappable())
				{
					throw;
				}
				_logger.Error(e);
				throw new LantariaDataAccessLayerException("Could not retrieve the States reader", e);
			}
		}

		public long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false)
		{
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}
			cancellationToken.ThrowIfCancellationRequested();
			return m_statesReader.GetStatesCount(Wrap(filter));
		}

		public bool HasStates(StatesFilter filter, bool callingThreadAlreadyHoldLock = false)
		{
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}
			return m_statesReader.HasStates(Wrap(filter));
		}

		public IStatesWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
		{
			try
			{
				return new StatesWriter(m_connection.Value);
			}
			catch (LantariaDataAccessLayerException)
			{
				throw;
			}
			catch (Exception e)
			{
				if (e.IsUnwrappable())
				{
					throw;
				}
				_logger.Error(e);
				throw new LantariaDataAccessLayerException("Could not get the States writer", e);
			}
		}

		private StateFilterWrapper Wrap(StatesFilter filter)
		{
			return new StateFilterWrapper(filter, i => m_stateEntityCache.GetEntity(i.Id));
		}
	}
}
