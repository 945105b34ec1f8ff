/*
 * Serves data readers, counters and writers over a lazily created database connection, and
 * delegates storage per device kind to a set of IDeviceDatabaseAccess objects. The constructor
 * merges their tables and supported data types once. Incoming filters are wrapped so that each
 * identifier resolves through the entity cache for the active configuration. Readers and counters
 * force the connection into existence, while GetWriter never touches it. Unexpected failures are
 * logged and wrapped in LantariaDataAccessLayerException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseDataAccess : IDatabaseDataAccess
    {
        // logger
        private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseDataAccess");

        /// <summary>
        /// Distinct data types gathered from all device accesses.
        /// </summary>
        List<DataType> m_supportedDataTypes;

        /// <summary>
        /// For each data type, the device types of every access that supports it. Duplicates are
        /// kept: if two accesses support type A with device types [X] and [X,Y], A maps to [X,X,Y].
        /// </summary>
        Dictionary<DataType, List<DeviceType>> m_supportedDeviceTypeForDataType;

        /// <summary>
        /// Lazy, so the connection is only created when a reader or counter first asks for Value.
        /// </summary>
        private readonly Lazy<IDbConnection> m_connection;
        private readonly IEnumerable<IDeviceDatabaseAccess> m_deviceDatabaseAccesses;

        /// <summary>
        /// Tables of all device accesses flattened into one list; DataTableDefinitions projects it.
        /// </summary>
        private List<DataDatabaseTable> m_dataDatabaseTables;

        // object containing configuration information currently loaded in RAM
        private readonly DataEntityCache m_dataEntityCache;

        public bool SupportsRead
        {
            get { return true; }
        }

        public bool SupportsWrite
        {
            get { return true; }
        }

        public IEnumerable<DataTableDefinition> DataTableDefinitions
        {
            // The Select is deferred, so each enumeration reads the current list.
            get { return m_dataDatabaseTables.Select(t => t.TableDefinition); }
        }

        public DatabaseDataAccess(Lazy<IDbConnection> connection, DataEntityCache dataEntityCache,
            IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");
            // An empty sequence is rejected with the same ArgumentNullException as null.
            if (deviceDatabaseAccesses == null || !deviceDatabaseAccesses.Any())
                throw new ArgumentNullException("deviceDatabaseAccesses");

            m_connection = connection;
            m_deviceDatabaseAccesses = deviceDatabaseAccesses;
            // The cache is not null-checked; it is only dereferenced inside the lambdas handed to
            // DataFilterWrapper.
            m_dataEntityCache = dataEntityCache;
            try
            {
                // The lists are built eagerly, so DataTableDefinitions works right after
                // construction.
                BuildSupportedSupportedDataTypeList();
            }
            catch (LantariaDataAccessLayerException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException(
                    "Exception while trying to build the supported data type list", ex);
            }
        }

        #region IDataAccess members

        /// <summary>
        /// The lock flag is dropped; the public overload has no use for it.
        /// </summary>
        ILantariaDataReader IDataAccess.GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock)
        {
            return GetReader(filter, headerOnly);
        }

        public IDatabaseDataReader GetReader(DataFilter filter, bool headerOnly)
        {
            try
            {
                // The identifiers in the DataFilter still point to LantariaDataEntities and their revision.
                // There is no exact way to backtrack from these entities (they do not exist anymore)
                // to the DataDeviceConfigurations (thus their PhysicalTablesNames).
                // So as a work around, given an Identifier in DataFilter, we search for it in the EntityCache and
                // the DataFilter is generaed from this cache only,
                return new DatabaseDataReader(new DataFilterWrapper(filter, (i) => m_dataEntityCache.GetEntityForActiveConfiguration(i.Id)), m_connection.Value, m_deviceDatabaseAccesses, headerOnly);
            }
            catch (LantariaDataAccessLayerException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException("Exception while trying to get the data reader", ex);
            }
        }

        /// <summary>
        /// Unlike the filter overload, these identifiers go straight to the reader without lookup
        /// in the entity cache.
        /// </summary>
        public IDatabaseDataReader GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, DataType dataType)
        {
            try
            {
                return new DatabaseDataReader(m_connection.Value, m_deviceDatabaseAccesses, identifiers, dataType);
            }
            catch (LantariaDataAccessLayerException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException("Exception while trying to get the data reader", ex);
            }
        }

        /// <summary>
        /// callingThreadAlreadyHoldLock is accepted but not used.
        /// </summary>
        public long GetDataCount(DataFilter filter, bool callingThreadAlreadyHoldLock = false)
        {
            try
            {
                var accessToCalculate = new DatabaseDataCounter(m_connection.Value, m_deviceDatabaseAccesses);

                // Same cache-based identifier resolution as GetReader, so counts match what a
                // reader with this filter would address.
                var wrappedFilter = new DataFilterWrapper(filter, (i) => m_dataEntityCache.GetEntityForActiveConfiguration(i.Id));
             
                return accessToCalculate.GetDataCount(wrappedFilter);
            }
            catch (LantariaDataAccessLayerException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException("Exception while trying to get the data count", ex);
            }
        }

        public IDataWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
        {
            try
            {
                // The writer gets only the device accesses and no connection, so calling this does
                // not open the database.
                return new DataWriter(m_deviceDatabaseAccesses);
            }
            catch (LantariaDataAccessLayerException ex)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                    throw;
                _logger.Error(ex);
                throw new LantariaDataAccessLayerException("Exception while trying to get the data writer", ex);
            }
        }

        /// <summary>
        /// Build the supported data type list.
        /// </summary>
        private void BuildSupportedSupportedDataTypeList()
        {
            // All three collections are replaced, so a rebuild never mixes in earlier results.
            m_supportedDataTypes = new List<DataType>();
            m_supportedDeviceTypeForDataType = new Dictionary<DataType, List<DeviceType>>();
            m_dataDatabaseTables = new List<DataDatabaseTable>();

            foreach (var access in m_deviceDatabaseAccesses)
            {
                // Each access maps keys to lists of tables; SelectMany concatenates all those
                // lists.
                m_dataDatabaseTables.AddRange(access.DataDatabaseTables.SelectMany(kv => kv.Value));

                foreach (var dataType in access.SupportedDataTypes)
                {
                    // Contains keeps the list distinct, checking linearly for each type.
                    if (!m_supportedDataTypes.Contains(dataType))
                        m_supportedDataTypes.Add(dataType);
                    if (!m_supportedDeviceTypeForDataType.ContainsKey(dataType))
                        m_supportedDeviceTypeForDataType.Add(dataType, new List<DeviceType>());
                    // Appended once per data type the access supports.
                    m_supportedDeviceTypeForDataType[dataType].AddRange(access.SupportedDeviceTypes);
                }
            }
        }
        #endregion       
    }
}
