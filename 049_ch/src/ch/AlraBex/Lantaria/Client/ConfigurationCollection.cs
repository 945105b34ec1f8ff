namespace ch.AlraBex.Lantaria.Client
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Threading;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// A configuration collection.
    /// </summary>
    public class ConfigurationCollection :
        IDefinedObject,
        IEnumerable<KeyValuePair<IDataInterfaceIdentifier,
            DataInterfaceConfigurationCollection>>,
        IDisposable
    {
        /// <summary>
        /// Persistance definition.
        /// </summary>
        public static PersistedElementDefinition<ConfigurationCollection>
            PersistanceDefinition = new(
                "ConfigurationCollection",
            [
                new DictionaryDefinition<ConfigurationCollection, IDataInterfaceIdentifier, DataInterfaceConfigurationCollection>(
                    "Configurations",
                    s => s.Configurations,
                    (m, k, v) =>
                    {
                        m._configurationsLock.EnterWriteLock();
                        try
                        {
                            m.Configurations.Add(k, v);
                        }
                        finally
                        {
                            m._configurationsLock.ExitWriteLock();
                        }

                        m.RebuildCacheAsync();
                    },
                    (n, k) => n.Configurations.Remove(k)),
            ],
            () => new());

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>
        /// The element definition.
        /// </value>
        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Remove a configuration for a data interface.
        /// </summary>
        /// <param name="dataInterfaceIdentifier">The data interface identifier.</param>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        /// <returns>
        ///   <c>true</c> if the configuration was removed, <c>false</c> otherwise.
        /// </returns>
        public bool RemoveConfiguration(
            IDataInterfaceIdentifier dataInterfaceIdentifier,
            LantariaConfigurationIdentifier configurationIdentifier)
        {
            // Lock order is always the cache lock first, then the configurations lock, the same
            // order the rebuild task uses. Taking them the other way round here could deadlock
            // against a running rebuild. The cache read lock also keeps a rebuild from starting
            // until this change is finished.
            this._cacheLock.EnterReadLock();
            try
            {
                this._configurationsLock.EnterWriteLock();
                try
                {
                    if (this.Configurations.TryGetValue(dataInterfaceIdentifier, out var dataInterfaceConfigurations))
                    {
                        bool removed = dataInterfaceConfigurations.RemoveConfiguration(configurationIdentifier);

                        // An interface whose last configuration is removed is dropped entirely, so
                        // later lookups for it return false rather than an empty set.
                        if (!dataInterfaceConfigurations.Any())
                        {
                            this.Configurations.Remove(dataInterfaceIdentifier);
                        }

                        return removed;
                    }

                    return false;
                }
                finally
                {
                    this._configurationsLock.ExitWriteLock();
                }
            }
            finally
            {
                // The rebuild is queued while the cache read lock is still held. Its write lock
                // can only be taken once this method exits, so it always sees the finished change.
                // It is queued on every call, including when nothing was removed or an exception
                // was thrown.
                this.RebuildCacheAsync();
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Removes all configurations for a data interface.
        /// </summary>
        /// <param name="dataInterfaceIdentifier">The data interface identifier.</param>
        /// <returns>
        ///   <c>true</c> if the configurations were removed, <c>false</c> otherwise.
        /// </returns>
        public bool RemoveConfigurations(
            IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            // Same lock order and rebuild scheduling as in RemoveConfiguration. Returns false when
            // the interface had no entry.
            this._cacheLock.EnterReadLock();
            try
            {
                this._configurationsLock.EnterWriteLock();
                try
                {
                    return this.Configurations.Remove(dataInterfaceIdentifier);
                }
                finally
                {
                    this._configurationsLock.ExitWriteLock();
                }
            }
            finally
            {
                // Until the queued rebuild runs, the entity lookups can still return entries from
                // the removed configurations.
                this.RebuildCacheAsync();
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attempts to get a configuration.
        /// </summary>
        /// <param name="dataInterfaceIdentifier">The data interface identifier.</param>
        /// <param name="configIdentifier">The configuration identifier.</param>
        /// <param name="configuration">The found configuration.</param>
        /// <returns>
        ///   <c>true</c> if the configuration was found, <c>false</c> otherwise.
        /// </returns>
        public bool TryGetConfiguration(
            IDataInterfaceIdentifier dataInterfaceIdentifier,
            LantariaConfigurationIdentifier configIdentifier,
            out LantariaConfiguration? configuration)
        {
            // This method reads only the configurations, so the cache lock is not needed.
            this._configurationsLock.EnterReadLock();
            try
            {
                // The out value must be assigned on every path. It stays null when the interface
                // is unknown.
                configuration = null;
                return this.Configurations.TryGetValue(dataInterfaceIdentifier, out var dataInterfaceConfigurations) &&
                       dataInterfaceConfigurations.TryGetConfiguration(configIdentifier, out configuration);
            }
            finally
            {
                this._configurationsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attempts to get all configurations for a data interface.
        /// </summary>
        /// <param name="dataInterfaceIdentifier">The data interface identifier.</param>
        /// <param name="configurations">The configurations.</param>
        /// <returns>
        ///   <c>true</c> if the configurations were found, <c>false</c> otherwise.
        /// </returns>
        public bool TryGetConfigurations(
            IDataInterfaceIdentifier dataInterfaceIdentifier,
            out IEnumerable<LantariaConfiguration>? configurations)
        {
            this._configurationsLock.EnterReadLock();
            try
            {
                if (this.Configurations.TryGetValue(dataInterfaceIdentifier, out var dataInterfaceConfigurations))
                {
                    // ToArray materializes the sequence while the read lock is held, so the caller
                    // enumerates a snapshot.
                    configurations = dataInterfaceConfigurations.Select(s => s.Value).ToArray();
                    return true;
                }

                configurations = null;
                return false;
            }
            finally
            {
                this._configurationsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attempts to get all configurations for a data interface.
        /// </summary>
        /// <param name="dataInterfaceIdentifier">The data interface identifier.</param>
        /// <param name="configurationsIdentifiers">The configurations.</param>
        /// <returns>
        ///   <c>true</c> if the configurations were found, <c>false</c> otherwise.
        /// </returns>
        public bool TryGetConfigurationsIdentifiers(
            IDataInterfaceIdentifier dataInterfaceIdentifier,
            out IEnumerable<LantariaConfigurationIdentifier>? configurationsIdentifiers)
        {
            this._configurationsLock.EnterReadLock();
            try
            {
                if (this.Configurations.TryGetValue(dataInterfaceIdentifier, out var dataInterfaceConfigurations))
                {
                    configurationsIdentifiers = dataInterfaceConfigurations.GetConfigurationsIdentifiers();
                    return true;
                }

                configurationsIdentifiers = null;
                return false;
            }
            finally
            {
                this._configurationsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Adds a configuration.
        /// </summary>
        /// <param name="interfaceIdentifier">The data interface identifier.</param>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        /// <param name="configuration">The configuration.</param>
        /// <exception cref="System.ArgumentNullException">
        /// interfaceIdentifier
        /// or
        /// configurationIdentifier
        /// or
        /// configuration
        /// </exception>
        public void AddConfiguration(
            IDataInterfaceIdentifier interfaceIdentifier,
            LantariaConfigurationIdentifier configurationIdentifier,
            LantariaConfiguration configuration)
        {
            // All three arguments are checked before any lock is taken, so a null argument leaves
            // the collection and the cache untouched.
            if (interfaceIdentifier == null)
            {
                throw new ArgumentNullException(nameof(interfaceIdentifier));
            }

            if (configurationIdentifier == null)
            {
                throw new ArgumentNullException(nameof(configurationIdentifier));
            }

            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            this._cacheLock.EnterReadLock();
            try
            {
                this._configurationsLock.EnterWriteLock();
                try
                {
                    // The per-interface collection is created on first use. Removal deletes it
                    // again once it is empty, so a stored entry always has at least one
                    // configuration unless inner removal leaves it otherwise.
                    if (!this.Configurations.TryGetValue(interfaceIdentifier, out var dataInterfaceConfigurations))
                    {
                        dataInterfaceConfigurations = [];
                        this.Configurations[interfaceIdentifier] = dataInterfaceConfigurations;
                    }

                    // What happens with a configuration identifier that already exists depends on
                    // DataInterfaceConfigurationCollection.AddConfiguration.
                    dataInterfaceConfigurations.AddConfiguration(configurationIdentifier, configuration);
                }
                finally
                {
                    this._configurationsLock.ExitWriteLock();
                }
            }
            finally
            {
                // Scheduled in the finally block, so a rebuild is queued even when
                // AddConfiguration throws.
                this.RebuildCacheAsync();
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Updates the data interface identifier associated with the configuration.
        /// </summary>
        /// <param name="oldDataInterfaceIdentifier">The old data interface identifier.</param>
        /// <param name="newDataInterfaceIdentifier">The new data interface identifier.</param>
        /// <exception cref="System.ArgumentNullException">
        /// oldDataInterfaceIdentifier
        /// or
        /// newDataInterfaceIdentifier
        /// </exception>
        public void UpdateDataInterfaceIdentifier(
            IDataInterfaceIdentifier oldDataInterfaceIdentifier,
            IDataInterfaceIdentifier newDataInterfaceIdentifier)
        {
            if (oldDataInterfaceIdentifier == null)
            {
                throw new ArgumentNullException(nameof(oldDataInterfaceIdentifier));
            }

            if (newDataInterfaceIdentifier == null)
            {
                throw new ArgumentNullException(nameof(newDataInterfaceIdentifier));
            }

            this._cacheLock.EnterReadLock();
            try
            {
                this._configurationsLock.EnterWriteLock();
                try
                {
                    // The configurations of the old key are moved under the new key in one step
                    // while the write lock is held. Readers therefore never see the entries under
                    // both keys or under neither.
                    this.Configurations.MoveItemsSafely(oldDataInterfaceIdentifier, newDataInterfaceIdentifier);
                }
                finally
                {
                    this._configurationsLock.ExitWriteLock();
                }
            }
            finally
            {
                // The caches are keyed by interface identifier. Until the rebuild runs, lookups
                // with the new identifier fail and lookups with the old one still succeed.
                this.RebuildCacheAsync();
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets a list of data interface identifiers with an associated configuration identifier.
        /// </summary>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        /// <returns>A list of data interface identifiers.</returns>
        public IEnumerable<IDataInterfaceIdentifier>
            GetDataInterfaceIdentifiersForConfigurationIdentifier(
                LantariaConfigurationIdentifier configurationIdentifier)
        {
            this._configurationsLock.EnterReadLock();
            try
            {
                // ToArray materializes the result while the read lock is held. The caller
                // therefore gets a snapshot that does not touch the dictionary after the lock is
                // released.
                return
                    this.Configurations
                        .Where(p => p.Value.ContainsConfigurationIdentifier(configurationIdentifier))
                        .Select(p => p.Key).ToArray();
            }
            finally
            {
                this._configurationsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attempts to get a data entity using a data interface identifier and its ids.
        /// </summary>
        /// <param name="interfaceIdentifier">The data interface identifier.</param>
        /// <param name="id">The data entity id.</param>
        /// <param name="subId">The data entity sub id. If it is the main data entity id, the entity with the matching id is returned.</param>
        /// <param name="dataEntity">The data entity.</param>
        /// <returns>True if a matching data entity could be found. Otherwise false.</returns>
        public bool TryGetDataEntityForDataInterfaceIdentifier(
            IDataInterfaceIdentifier interfaceIdentifier,
            Guid id,
            Guid subId,
            out IDataEntity? dataEntity)
        {
            // Lookups read only the caches, so they reflect the state as of the last finished
            // rebuild, not the newest changes.
            this._cacheLock.EnterReadLock();
            try
            {
                dataEntity = null;
                if (!this._dataEntityCache.TryGetValue(interfaceIdentifier, out Dictionary<Guid, IDataEntity>? dataEntityCache) ||
                    !dataEntityCache.TryGetValue(id, out dataEntity))
                {
                    return false;
                }

                // When the sub id is the main data entity marker, the cached entity itself is
                // returned. Any other sub id is resolved on that entity and can yield null, which
                // makes the method return false.
                if (!subId.Equals(DataEntitySubIdProvider.MainDataEntity))
                {
                    dataEntity = dataEntity.GetSubDataEntity<IDataEntity>(subId);
                }

                return dataEntity != null;
            }
            finally
            {
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attempts to get an event entity using a data interface identifier and its event entity identifier.
        /// </summary>
        /// <param name="interfaceIdentifier">The data interface identifier.</param>
        /// <param name="eventEntityIdentifier">The event entity identifier.</param>
        /// <param name="eventEntity">The event entity.</param>
        /// <returns>True if a matching event entity could be found. Otherwise false.</returns>
        public bool TryGetEventEntityForDataInterfaceIdentifier(
            IDataInterfaceIdentifier interfaceIdentifier,
            ILantariaEventEntityIdentifier eventEntityIdentifier,
            out ILantariaEventEntity? eventEntity)
        {
            this._cacheLock.EnterReadLock();
            try
            {
                eventEntity = null;
                // Entries are matched with EventEntityIdentifierEqualityComparer, that is by
                // ConfigurationNodeId and DefinitionId, not by reference.
                return
                    this._eventEntityCache.TryGetValue(interfaceIdentifier, out Dictionary<ILantariaEventEntityIdentifier, ILantariaEventEntity>? eventEntityCache) &&
                    eventEntityCache.TryGetValue(eventEntityIdentifier, out eventEntity);
            }
            finally
            {
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Attempts to get a state entity using a data interface identifier and its state entity identifier.
        /// </summary>
        /// <param name="interfaceIdentifier">The data interface identifier.</param>
        /// <param name="stateEntityIdentifier">The state entity identifier.</param>
        /// <param name="stateEntity">The state entity.</param>
        /// <returns>True if a matching state entity could be found. Otherwise false.</returns>
        public bool TryGetStateEntityForDataInterfaceIdentifier(
            IDataInterfaceIdentifier interfaceIdentifier,
            ILantariaStateEntityIdentifier stateEntityIdentifier,
            out ILantariaStateEntity? stateEntity)
        {
            this._cacheLock.EnterReadLock();
            try
            {
                stateEntity = null;
                // Entries are matched with StateEntityIdentifierEqualityComparer, that is by Id
                // only.
                return
                    this._stateEntityCache.TryGetValue(interfaceIdentifier, out Dictionary<ILantariaStateEntityIdentifier, ILantariaStateEntity>? stateEntityCache) &&
                    stateEntityCache.TryGetValue(stateEntityIdentifier, out stateEntity);
            }
            finally
            {
                this._cacheLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1" />
        /// that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<KeyValuePair<IDataInterfaceIdentifier, DataInterfaceConfigurationCollection>> GetEnumerator()
        {
            this._configurationsLock.EnterReadLock();
            try
            {
                // ToList copies the pairs under the read lock, so enumeration runs over a snapshot
                // and later changes do not affect it. The inner collections in the pairs are
                // shared, not copied.
                return this.Configurations.ToList().GetEnumerator();
            }
            finally
            {
                this._configurationsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only the configurations are cleared. The caches and locks are left as they are, and
            // a rebuild already queued may still run afterwards.
            this.Configurations.Clear();
        }

        /// <summary>
        /// Rebuilds the cache asynchronous.
        /// </summary>
        private void RebuildCacheAsync()
        {
            // Runs in the background. Callers return before the caches are updated.
            MonitoredTask.ExecuteTask(() =>
            {
                // Holding the cache write lock keeps all entity lookups out until every cache is
                // refilled, so they never see a half-built cache. The configurations read lock
                // taken inside keeps the source stable while it is being read.
                this._cacheLock.EnterWriteLock();
                try
                {
                    this._configurationsLock.EnterReadLock();
                    try
                    {
                        // The caches are rebuilt from scratch each time rather than updated. An
                        // interface removed from the configurations therefore disappears from
                        // every cache.
                        this._dataEntityCache.Clear();
                        this._eventEntityCache.Clear();
                        this._stateEntityCache.Clear();
                        foreach (KeyValuePair<IDataInterfaceIdentifier, DataInterfaceConfigurationCollection> dataInterfaceConfiguration in this.Configurations)
                        {
                            // Each cache gets exactly one inner dictionary per configured
                            // interface. An interface with no entities still has an empty one.
                            var dataEntityCache = new Dictionary<Guid, IDataEntity>();
                            this._dataEntityCache.Add(dataInterfaceConfiguration.Key, dataEntityCache);

                            // A custom comparer is used so that identifier objects with equal
                            // ConfigurationNodeId and DefinitionId hit the same entry even when
                            // they are different instances.
                            var eventEntityCache = new Dictionary<ILantariaEventEntityIdentifier, ILantariaEventEntity>(
                                    new EventEntityIdentifierEqualityComparer());
                            this._eventEntityCache.Add(dataInterfaceConfiguration.Key, eventEntityCache);

                            var stateEntityCache = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateEntity>(
                                new StateEntityIdentifierEqualityComparer());
                            this._stateEntityCache.Add(dataInterfaceConfiguration.Key, stateEntityCache);

                            // All configurations of one interface share one inner dictionary per
                            // kind. An id that appears in two configurations of the same interface
                            // makes Dictionary.Add throw ArgumentException. That ends the rebuild
                            // with the caches partly filled, and the finally blocks still release
                            // both locks.
                            foreach (KeyValuePair<LantariaConfigurationIdentifier, LantariaConfiguration> configuration in dataInterfaceConfiguration.Value)
                            {
                                foreach (IDataEntity dataEntity in configuration.Value.GetDataEntities())
                                {
                                    dataEntityCache.Add(dataEntity.Id, dataEntity);
                                }

                                foreach (ILantariaEventEntity eventEntity in configuration.Value.GetEventEntities())
                                {
                                    eventEntityCache.Add(eventEntity.Identifier, eventEntity);
                                }

                                foreach (ILantariaStateEntity stateEntity in configuration.Value.GetStateEntities())
                                {
                                    stateEntityCache.Add(stateEntity.Identifier, stateEntity);
                                }

                            }
                        }
                    }
                    finally
                    {
                        this._configurationsLock.ExitReadLock();
                    }
                }
                finally
                {
                    // Released last, matching the order in which the locks were taken.
                    this._cacheLock.ExitWriteLock();
                }
            }, nameof(this.RebuildCacheAsync));
        }

        /// <summary>
        /// The data entity cache.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, Dictionary<Guid, IDataEntity>>
            _dataEntityCache = [];

        /// <summary>
        /// The event entity cache.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, Dictionary<ILantariaEventEntityIdentifier, ILantariaEventEntity>>
            _eventEntityCache = [];

        /// <summary>
        /// The state entity cache.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, Dictionary<ILantariaStateEntityIdentifier, ILantariaStateEntity>>
            _stateEntityCache = [];

        /// <summary>
        /// The cache lock.
        /// </summary>
        private readonly ReaderWriterLockSlim
            _cacheLock = new();

        /// <summary>
        /// The configurations lock.
        /// </summary>
        private readonly ReaderWriterLockSlim
            _configurationsLock = new();

        /// <summary>
        /// Gets the configurations.
        /// </summary>
        /// <value>
        /// The configurations.
        /// </value>
        private Dictionary<IDataInterfaceIdentifier, DataInterfaceConfigurationCollection> Configurations { get; }
            = [];

        /// <summary>
        /// Two identifiers are treated as equal when both ConfigurationNodeId and DefinitionId are
        /// equal.
        /// </summary>
        private class EventEntityIdentifierEqualityComparer : IEqualityComparer<ILantariaEventEntityIdentifier>
        {
            public bool Equals(ILantariaEventEntityIdentifier? x, ILantariaEventEntityIdentifier? y)
            {
                // A null argument on either side never compares equal, not even two nulls.
                if (x == null || y == null)
                {
                    return false;
                }

                if (x.ConfigurationNodeId.Equals(y.ConfigurationNodeId))
                {
                    return x.DefinitionId.Equals(y.DefinitionId);
                }

                return false;
            }

            public int GetHashCode(ILantariaEventEntityIdentifier obj)
            {

                // XOR keeps the hash consistent with Equals: equal ids give equal hashes. Swapping
                // the two ids between identifiers also gives the same hash, which only costs extra
                // Equals calls.
                return obj.ConfigurationNodeId.GetHashCode() ^ obj.DefinitionId.GetHashCode();

            }
        }

        /// <summary>
        /// Two state identifiers are treated as equal when their Id values are equal.
        /// </summary>
        private class StateEntityIdentifierEqualityComparer : IEqualityComparer<ILantariaStateEntityIdentifier>
        {
            public bool Equals(ILantariaStateEntityIdentifier? x, ILantariaStateEntityIdentifier? y)
            {
                // As with events, a null argument never compares equal.
                if (x == null || y == null)
                {
                    return false;
                }

                return x.Id.Equals(y.Id);
            }

            public int GetHashCode(ILantariaStateEntityIdentifier obj)
            {

                // Uses only Id, matching Equals.
                return obj.Id.GetHashCode();

            }
        }
    }
}
