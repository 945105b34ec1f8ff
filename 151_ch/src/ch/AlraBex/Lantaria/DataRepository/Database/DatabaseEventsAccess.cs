using Cache = ch.AlraBex.Lantaria.Common.Configuration.Cache;
using Common_Configuration_Filters_Events = ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using Common_Configuration_Items_Events = ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using DataRepository = ch.AlraBex.Lantaria.DataRepository;
using DataRepository_Database = ch.AlraBex.Lantaria.DataRepository.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Specific <see cref="DatabaseEventsAccess"/> for our Database implementation.
    /// </summary>
    /// <remarks>
    /// The goal of this class is to provide consistent encapsulation of database facility and services.
    /// </remarks>
    internal partial class DatabaseEventsAccess : DataRepository_Database::IDatabaseEventsAccess, DataRepository::IEventsAccess, IDisposable
    {
        #region Public properties ************************************************

        /// <summary>
        /// Gets the events tables.
        /// </summary>
        /// <value>A collection containing one table per event type.</value>
        public IEnumerable<DataRepository_Database::EventsTableDefinition> EventTableDefinitions => m_eventsTables.Select(t => t.Value.TableDefinition);

        #region Check LantariaObject capabilities implementation

        /// <summary>
        /// Provides information on the "Read" mode capability.
        /// </summary>
        /// <returns>True if the object support data read.</returns>
        public bool SupportsRead => true;

        /// <summary>
        /// Provides information on the "Write" mode capability.
        /// </summary>
        /// <returns>
        /// True if the object support data write.
        /// </returns>
        public bool SupportsWrite => true;

        #endregion

        #endregion

        #region Public Methods ***************************************************

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseEventsAccess"/> class.
        /// </summary>
        /// <param name="connection">The connection to use.</param>
        /// <param name="eventEntityCache">The event entity cache.</param>
        public DatabaseEventsAccess(Lazy<IDbConnection> connection, Cache::EventEntityCache eventEntityCache)
        {
            // The constructor fails here, before anything is stored, so a half-built access object
            // is never returned.
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (eventEntityCache == null)
            {
                throw new ArgumentNullException(nameof(eventEntityCache));
            }

            // Both fields must be set before BuildDataTableList runs, because the item factories
            // built there receive m_eventEntityCache.
            m_connection = connection;
            m_eventEntityCache = eventEntityCache;

            try
            {
                // The table list must be filled before the count reader is created, because the
                // count reader is given m_eventsTables. Dictionary.Add throws on a duplicate event
                // type, so this runs once, from the constructor only.
                BuildDataTableList();
                m_eventsCountReader = new EventDatabaseManager(connection, m_eventsTables);
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable is true are rethrown unchanged. All others
                // are logged and wrapped in LantariaDataAccessLayerException so callers see a single
                // exception type.
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not initialize the Events data access",
                    e);
            }
        }

        /// <summary>
        /// Returns an implementation of <see cref="DataRepository.DataRepository.IEventsReader"/>.
        /// </summary>
        /// <param name="filter">The filter to apply.</param>
        /// <param name="callingThreadAlreadyHoldLock">Not used.</param>
        /// <returns>An implementation of <see cref="DataRepository.DataRepository.IEventsReader"/>.</returns>
        DataRepository::IEventsReader DataRepository::IEventsAccess.GetReader(
            Common_Configuration_Filters_Events::EventFilter filter,
            bool callingThreadAlreadyHoldLock)
        {
            // This forwards to the public overload; the lock flag has no effect here.
            return GetReader(filter);
        }

        /// <summary>
        /// Returns an implementation of <see cref="IDatabaseEventsReader"/>.
        /// </summary>
        /// <param name="filter">The filter to apply.</param>
        /// <returns>An implementation of <see cref="IDatabaseEventsReader"/>.</returns>
        public IDatabaseEventsReader GetReader(
            Common_Configuration_Filters_Events::EventFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            try
            {
                // The wrapper resolves each identifier to its entity through the cache, keyed by
                // DefinitionId and ConfigurationNodeId.
                var wrapper = new DataRepository_Database::EventFilterWrapper(
                    filter,
                    i => m_eventEntityCache.GetEntity(i.DefinitionId, i.ConfigurationNodeId));
                // Reading m_connection.Value creates the connection on first access. A failure to
                // create it surfaces here and is wrapped like any other error.
                return new DatabaseEventsReader(m_connection.Value, wrapper, m_eventsTables);
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not retrieve the Events reader",
                    e);
            }
        }

        /// <summary>
        /// Returns an implementation of <see cref="IDatabaseEventsReader"/>.
        /// </summary>
        /// <param name="identifiers">An enumerable of identifiers.</param>
        /// <param name="entities">An enumerable of entities.</param>
        /// <returns>An implementation of <see cref="IDatabaseEventsReader"/>.</returns>
        public IDatabaseEventsReader GetReader(
            Common_Configuration_Items_Events::ILantariaEventItemIdentifier[] identifiers,
            Common_Configuration_Items_Events::ILantariaEventEntity[] entities)
        {
            if (identifiers == null)
            {
                throw new ArgumentNullException(nameof(identifiers));
            }

            if (entities == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            try
            {
                // Every reader shares the same m_eventsTables dictionary, so all readers use the
                // same query builders and table definitions.
                return new DatabaseEventsReader(
                    m_connection.Value,
                    identifiers,
                    entities,
                    m_eventsTables);
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not retrieve the Events reader",
                    e);
            }
        }

        /// <summary>
        /// Returns the number of events, which matches the specified filter.
        /// </summary>
        /// <param name="filter">The filter to apply.</param>
        /// <param name="callingThreadAlreadyHoldLock">Not used.</param>
        /// <returns>The number of events, which matches the specified filter.</returns>
        public long GetEventsCount(
            Common_Configuration_Filters_Events::EventFilter filter,
            bool callingThreadAlreadyHoldLock = false)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            try
            {
                var wrapper = new DataRepository_Database::EventFilterWrapper(
                    filter,
                    i => m_eventEntityCache.GetEntity(i.DefinitionId, i.ConfigurationNodeId));
                // The count reader is built once in the constructor and reused for every count
                // call.
                return m_eventsCountReader.GetEventsCount(wrapper);
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not retrieve the Events count for Filter",
                    e);
            }
        }

        /// <summary>
        /// Returns an implementation of <see cref="DataRepository.DataRepository.IEventsWriter"/>.
        /// </summary>
        /// <param name="callingThreadAlreadyHoldLock">Not used.</param>
        /// <returns>An implementation of <see cref="DataRepository.DataRepository.IEventsWriter"/>.</returns>
        public DataRepository::IEventsWriter GetWriter(
            bool callingThreadAlreadyHoldLock = false)
        {
            try
            {
                // A new writer is created on every call, but all writers use the same lazily
                // created connection.
                return new DatabaseEventsWriter(m_connection.Value);
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not get the Events writer",
                    e);
            }
        }

        /// <summary>
        /// Dispose method on component classes that provide Dispose.
        /// </summary>
        public void Dispose()
        {
            // We do not really have anything to dispose. We just need the method for the interface.
        }

        #endregion

        #region Private Methods **************************************************

        /// <summary>
        /// Helper method to create and initialize the data table list.
        /// </summary>
        private void BuildDataTableList()
        {
            // Define the Alarm table
            m_eventsTables.Add(
                Common_Configuration_Items_Events::LantariaEventType.Alarm,
                new DataRepository_Database::EventsDatabaseTable(
                    new AlarmEventReadRequest(
                        new AlarmEventParser(m_eventEntityCache)),
                    DataRepository_Database::AlarmEventsTableDefinition.Instance));

            // Define the System table
            m_eventsTables.Add(
                Common_Configuration_Items_Events::LantariaEventType.SystemGenerated,
                new DataRepository_Database::EventsDatabaseTable(
                    new EventSelectProcedures_Database(
                        new EventSelectProcedure_Database(m_eventEntityCache)),
                    DataRepository_Database::SystemEventsTableDefinition.Instance));

            // Define the User table
            m_eventsTables.Add(
                Common_Configuration_Items_Events::LantariaEventType.UserGenerated,
                new DataRepository_Database::EventsDatabaseTable(
                    new UserEventsTableReader(
                        new UserEventSelectProcedure_Database(m_eventEntityCache)),
                    DataRepository_Database::UserEventsTableDefinition.Instance));
        }

        #endregion

        #region Instance fields **************************************************

        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Database.DatabaseEventsAccess");

        /// <summary>
        /// The Database Connection.
        /// </summary>
        private readonly Lazy<IDbConnection> m_connection;

        /// <summary>
        /// The event entity cache.
        /// </summary>
        private readonly Cache::EventEntityCache m_eventEntityCache;

        /// <summary>
        /// A collection of events tables sorted by event type. This info will be created
        /// when controller initialized.
        /// </summary>
        private readonly Dictionary<Common_Configuration_Items_Events::LantariaEventType, DataRepository_Database::EventsDatabaseTable> m_eventsTables =
            new Dictionary<Common_Configuration_Items_Events::LantariaEventType, DataRepository_Database::EventsDatabaseTable>();

        /// <summary>
        /// The events count reader.
        /// </summary>
        private readonly EventDatabaseManager m_eventsCountReader;

        #endregion
    }
}
