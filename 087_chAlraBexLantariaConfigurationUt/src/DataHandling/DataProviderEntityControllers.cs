/*
 * Coordinates one data provider with the consumers, consumer controllers and synchronous
 * processors attached to it. Registration stores each recipient in one of three lists and hooks
 * its consumer-side entity controllers into provider-side entity controllers, which a factory
 * creates lazily for entities in ProvidedEntities. ProvideData first stores the latest data, event
 * and state items of the entities chosen by InitializeControllers, then hands the raw data to
 * every synchronous processor and a filtered copy to each consumer. When a consumer entity
 * controller asks for its current value, the cached item is rewrapped and pushed through
 * ProvideData again. _dataConsumersLock guards the three lists, _entityControllersLock the
 * controller maps, and the item cache is locked on itself; Dispose detaches everything and makes
 * the guarded methods throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// This class is responsible for coordinating communication between a <see cref="IDataProvider"/> and any number of related <see cref="IDataConsumer"/>s.
    /// </summary>
    public class DataProviderEntityControllers : IDataProviderEntityControllersProvider, IDisposable
    {
        /// <summary>
        /// One logger shared by all instances; every error and debug message of this class goes
        /// through it.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataCoordinator");

        /// <summary>
        /// The list of all <see cref="IDataConsumerController"/>s connected to the main <see cref="IDataProvider"/>.
        /// </summary>
        private readonly List<IDataConsumerController> _dataConsumerControllers = new List<IDataConsumerController>();

        /// <summary>
        /// The list of all <see cref="IDataConsumer"/>s connected to the main <see cref="IDataProvider"/>.
        /// </summary>
        private readonly List<IDataConsumer> _dataConsumers = new List<IDataConsumer>();

        /// <summary>
        /// The list of all <see cref="ISyncDataProcessor"/>s connected to the main <see cref="IDataProvider"/>.
        /// </summary>
        private readonly List<ISyncDataProcessor> _syncDataProcessors = new List<ISyncDataProcessor>();

        /// <summary>
        /// Called with a provided entity whenever TryGetEntityController creates that entity's
        /// provider-side controller; its result is passed to the factory as the entity's source
        /// controllers.
        /// </summary>
        private readonly Func<ILantariaEntity, IEnumerable<IDataConsumerEntityController>> _sourceDataControllersGetter;

        /// <summary>
        /// Data entities whose latest item is cached. Only InitializeControllers fills it, and only
        /// with entities whose provider controller has no source controller for the same entity.
        /// </summary>
        private readonly HashSet<ILantariaDataEntityIdentifier> _dataEntitiesToCache = new HashSet<ILantariaDataEntityIdentifier>();
        /// <summary>
        /// Same rule for event entities; a deletion clears the cache only when it names the cached
        /// event.
        /// </summary>
        private readonly HashSet<ILantariaEventEntityIdentifier> _eventEntitiesToCache = new HashSet<ILantariaEventEntityIdentifier>();
        /// <summary>
        /// Same rule for state entities, which are cached and cleared like events.
        /// </summary>
        private readonly HashSet<ILantariaStateEntityIdentifier> _stateEntitiesToCache = new HashSet<ILantariaStateEntityIdentifier>();

        /// <summary>
        /// Dictionary for each connected <see cref="IDataConsumerController"/> its associated <see cref="IDataConsumerEntityController"/>s with the associated <see cref="ILantariaEntityIdentifier"/>s.
        /// </summary>
        private readonly Dictionary<IDataConsumerController, Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>> _entityControllersByDataConsumer =
            new Dictionary<IDataConsumerController, Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>>();

        /// <summary>
        /// List of all provider controllers.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, IDataProviderEntityController> _entityControllerByEntityIdentifier =
            new Dictionary<ILantariaEntityIdentifier, IDataProviderEntityController>();

        /// <summary>
        /// Synchronization objects used to synchronize access to the collections containing the <see cref="IDataProvider"/>'s
        /// <see cref="IDataConsumer"/>s and <see cref="IDataConsumerController"/>s.
        /// </summary>
        private readonly object _dataConsumersLock = new object();

        /// <summary>
        /// Guards both controller maps. AddController and TryGetEntityController take it again on
        /// the same thread, which Monitor locks allow.
        /// </summary>
        private readonly object _entityControllersLock = new object();

        /// <summary>
        /// Last item per entity identifier, written by the cache methods and read by
        /// OnSenderCurrentValueAsked; every access locks the dictionary itself.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, ILantariaItem> _itemCache =
            new Dictionary<ILantariaEntityIdentifier, ILantariaItem>();

        /// <summary>
        /// Defines if this class has been disposed or not. Once disposed, it cannot be reused.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// A value indicating whether or not the controllers have been initialized.
        /// </summary>
        private bool _controllersInitialized;

        /// <summary>
        /// Read-only view of the provider-side entity controllers keyed by entity identifier. It is
        /// usable only after InitializeControllers; before that it throws NotSupportedException.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> EntityControllerByEntityIdentifier
        {
            get
            {
                if (!_controllersInitialized)
                {
                    throw new NotSupportedException("Controllers must be initialized using InitializeControllers first.");
                }
                // The live dictionary is returned without a lock or copy, so controllers created
                // later by AddController also appear in it.
                return _entityControllerByEntityIdentifier;
            }
        }

        /// <summary>
        /// Represents all controllers (for any entity type, e.g. <see cref="IDataProviderDataEntityController"/>) connected to
        /// the <see cref="IDataProvider"/>.
        /// </summary>
        public IEnumerable<IDataConsumerController> ConsumerControllers
        {
            get
            {
                // NOTE: Make a snapshot of the _dataConsumers so changes do not conflict with iteration.
                lock (_dataConsumersLock)
                    return _dataConsumerControllers.ToArray();
            }
        }

        /// <summary>
        /// Represents all consumers (for any entity type, e.g. <see cref="IDataProviderDataEntityController"/>) connected to
        /// the <see cref="IDataProvider"/>.
        /// </summary>
        public IEnumerable<IDataConsumer> Consumers
        {
            get
            {
                // NOTE: Make a snapshot of the _dataConsumers so changes do not conflict with iteration.
                lock (_dataConsumersLock)
                    return _dataConsumers.ToArray();
            }
        }

        /// <summary>
        /// Represents all data processors (for any entity type, e.g. <see cref="IDataProviderDataEntityController"/>) connected to
        /// the <see cref="IDataProvider"/>.
        /// </summary>
        public IEnumerable<ISyncDataProcessor> SyncDataProcessors
        {
            // Uses the same lock as the other two lists, because registration checks all three
            // lists together.
            get
            {
                // NOTE: Make a snapshot of the _syncDataProcessors so changes do not conflict with iteration.
                lock (_dataConsumersLock)
                    return _syncDataProcessors.ToArray();
            }
        }

        /// <summary>
        /// Gets the <see cref="IDataProvider"/> instance.
        /// </summary>
        public IDataProvider DataProvider { get; }

        /// <summary>
        /// Keyed by entity identifier. TryGetEntityController can create a provider-side controller
        /// only for an identifier found here.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; }

        public DataProviderEntityControllers(IDataProvider dataProvider, IEnumerable<ILantariaEntity> providedEntities,
                                              Func<ILantariaEntity, IEnumerable<IDataConsumerEntityController>> sourceDataControllersGetter)
        {
            DataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            // A null sequence short-circuits to ArgumentNullException; otherwise ToDictionary
            // throws ArgumentException if two provided entities share an identifier.
            ProvidedEntities = providedEntities?.ToDictionary(e => e.Identifier) ?? throw new ArgumentNullException(nameof(providedEntities));
            _sourceDataControllersGetter = sourceDataControllersGetter ?? throw new ArgumentNullException(nameof(sourceDataControllersGetter));
        }

        /// <summary>
        /// Takes an already keyed map, so no duplicate-identifier check happens in this
        /// constructor.
        /// </summary>
        public DataProviderEntityControllers(IDataProvider dataProvider, IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> providedEntities,
                                             Func<ILantariaEntity, IEnumerable<IDataConsumerEntityController>> sourceDataControllersGetter)
        {
            DataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            // The caller's dictionary is stored by reference, so entities it adds later can still
            // get controllers created for them.
            ProvidedEntities = providedEntities ?? throw new ArgumentNullException(nameof(providedEntities));
            _sourceDataControllersGetter = sourceDataControllersGetter ?? throw new ArgumentNullException(nameof(sourceDataControllersGetter));
        }

        /// <summary>
        /// Builds a provider-side controller for each provided entity and decides which entities
        /// get their latest items cached; later calls return at once. Example: an entity E whose
        /// controller's source controllers cover entities A and B is cached, while one whose source
        /// controllers include E itself is not.
        /// </summary>
        public void InitializeControllers()
        {
            if (_controllersInitialized)
            {
                return;
            }

            foreach (var providedEntity in ProvidedEntities.Values)
            {
                // Creation permission is true here, so this is where controllers for provided
                // entities are normally built. A null result or a factory exception is logged by
                // TryGetEntityController and yields false, and the entity is then skipped.
                if (!TryGetEntityController(providedEntity.Identifier, out IDataProviderEntityController _, true))
                {
                    _logger.Error("No Data Provider Controller for Entity : {0}", providedEntity);
                    continue;
                }

                // The indexer cannot miss, because the lookup above has just found or stored the
                // controller.
                if (_entityControllerByEntityIdentifier[providedEntity.Identifier].DataConsumerSourceControllers.Any(c => c.EntityIdentifier.Equals(providedEntity.Identifier)))
                {
                    continue;
                }

                // Identifiers of any other kind, status identifiers included, match no case and
                // are never cached.
                switch (providedEntity.Identifier)
                {
                    case ILantariaDataEntityIdentifier dataId:
                        _dataEntitiesToCache.Add(dataId);
                        break;

                    case ILantariaEventEntityIdentifier eventId:
                        _eventEntitiesToCache.Add(eventId);
                        break;

                    case ILantariaStateEntityIdentifier stateId:
                        _stateEntitiesToCache.Add(stateId);
                        break;
                }
            }
            // Set even when some entities had no controller, so the property then exposes a
            // partial map.
            _controllersInitialized = true;
        }

        /// <summary>
        /// Registers the given <see cref="IDataConsumer"/> instance to receive <see cref="IConsumedData"/> from the <see cref="IDataProvider"/>.
        /// </summary>
        /// <param name="dataConsumer">The <see cref="IDataConsumer"/> instance.</param>
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (dataConsumer == null)
            {
                throw new ArgumentNullException(nameof(dataConsumer));
            }

            ThrowObjectDisposedExceptionIfNeeded();

            lock (_dataConsumersLock)
            {
                // The same object is checked against all three lists, so it can hold only one
                // role; a repeated registration is ignored without error.
                if (!_dataConsumers.Contains(dataConsumer) &&
                    !_dataConsumerControllers.Contains(dataConsumer) &&
                    !_syncDataProcessors.Contains(dataConsumer))
                {
                    // Steps run in this order: list entry, then RegisterDataProvider on the
                    // consumer, then hooking its entity controllers. A failure in any step rolls
                    // back through UnregisterDataConsumer, which re-enters _dataConsumersLock on
                    // the same thread, removes the list entry and runs the removal handler.
                    try
                    {
                        _dataConsumers.Add(dataConsumer);
                        dataConsumer.RegisterDataProvider(DataProvider);
                        // An IDataConsumer is passed where an IDataConsumerController is expected,
                        // so every consumer is also a consumer controller. This is also why the
                        // three lists can be checked against each other.
                        AddDataConsumerController(dataConsumer);
                        _logger.Debug("Data consumer registration success: {0} on {1}.", dataConsumer.Name, DataProvider.ProviderName);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "SourceDataCoordinator : SourceDataCoordinatorPath RegisterDataConsumer success: {0} on {1}.", dataConsumer.Name, DataProvider.ProviderName);
                        UnregisterDataConsumer(dataConsumer);
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters the given <see cref="IDataConsumer"/> instance from receiving <see cref="IConsumedData"/> from the <see cref="IDataProvider"/>.
        /// </summary>
        /// <param name="dataConsumer">The <see cref="IDataConsumer"/> instance.</param>
        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            // There is no null check here; an unknown consumer simply finds nothing to remove. The
            // removal handler runs after the lock is released, so the lock is not held while the
            // consumer is called back.
            ThrowObjectDisposedExceptionIfNeeded();

            bool removed;

            lock (_dataConsumersLock)
                removed = _dataConsumers.Remove(dataConsumer);

            if (removed)
            {
                HandleDataConsumerRemoved(dataConsumer);
            }
        }

        /// <summary>
        /// Registers the given <see cref="IDataConsumerController"/> instance to receive <see cref="IDataConsumerController"/> from the <see cref="IDataProvider"/>.
        /// </summary>
        /// <param name="dataConsumerController">The <see cref="IDataConsumerController"/> instance.</param>
        public void RegisterDataConsumerController(IDataConsumerController dataConsumerController)
        {
            ThrowObjectDisposedExceptionIfNeeded();

            lock (_dataConsumersLock)
            {
                // Same duplicate rule as RegisterDataConsumer, with the rollback going through
                // UnregisterDataConsumerController.
                if (!_dataConsumerControllers.Contains(dataConsumerController) &&
                    !_dataConsumers.Contains(dataConsumerController) &&
                    !_syncDataProcessors.Contains(dataConsumerController))
                {
                    try
                    {
                        _dataConsumerControllers.Add(dataConsumerController);
                        dataConsumerController.RegisterDataProvider(DataProvider);
                        AddDataConsumerController(dataConsumerController);
                        _logger.Debug("Data Consumer Ctrl registration success: {0} on {1}.", dataConsumerController.Name, DataProvider.ProviderName);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "SourceDataCoordinator : SourceDataCoordinatorPath RegisterDataConsumerController success: {0} on {1}.", dataConsumerController.Name, DataProvider.ProviderName);
                        UnregisterDataConsumerController(dataConsumerController);
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters the given <see cref="IDataConsumerController"/> instance from receiving <see cref="IDataConsumerController"/> from the <see cref="IDataProvider"/>.
        /// </summary>
        /// <param name="dataConsumerController">The <see cref="IDataConsumerController"/> instance.</param>
        public void UnregisterDataConsumerController(IDataConsumerController dataConsumerController)
        {
            ThrowObjectDisposedExceptionIfNeeded();

            bool removed;

            lock (_dataConsumersLock)
                removed = _dataConsumerControllers.Remove(dataConsumerController);

            if (removed)
            {
                HandleDataConsumerControllerRemoved(dataConsumerController);
            }
        }

        /// <summary>
        /// Registers the given <see cref="ISyncDataProcessor"/> instance to receive <see cref="IConsumedData"/> from the <see cref="IDataProvider"/>.
        /// </summary>
        /// <param name="syncDataProcessor">The <see cref="ISyncDataProcessor"/> instance.</param>
        public void RegisterDataProcessor(ISyncDataProcessor syncDataProcessor)
        {
            ThrowObjectDisposedExceptionIfNeeded();

            lock (_dataConsumersLock)
            {
                if (!_syncDataProcessors.Contains(syncDataProcessor) &&
                    !_dataConsumerControllers.Contains(syncDataProcessor) &&
                    !_dataConsumers.Contains(syncDataProcessor))
                {
                    try
                    {
                        _syncDataProcessors.Add(syncDataProcessor);
                        // Unlike the other two registrations, here the processor's entity
                        // controllers are hooked before RegisterDataProvider is called on it.
                        AddDataConsumerController(syncDataProcessor);
                        syncDataProcessor.RegisterDataProvider(DataProvider);

                        _logger.Debug("Data Processor registration success: {0} on {1}.", syncDataProcessor.Name, DataProvider.ProviderName);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "SourceDataCoordinator : SourceDataCoordinatorPath RegisterDataConsumer success: {0} on {1}.", syncDataProcessor.Name, DataProvider.ProviderName);
                        UnregisterDataProcessor(syncDataProcessor);
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters the given <see cref="ISyncDataProcessor"/> instance from receiving <see cref="IConsumedData"/> from the <see cref="IDataProvider"/>.
        /// </summary>
        /// <param name="syncDataProcessor">The <see cref="ISyncDataProcessor"/> instance.</param>
        public void UnregisterDataProcessor(ISyncDataProcessor syncDataProcessor)
        {
            ThrowObjectDisposedExceptionIfNeeded();

            bool removed;

            lock (_dataConsumersLock)
                removed = _syncDataProcessors.Remove(syncDataProcessor);

            if (removed)
            {
                HandleDataProcessorRemoved(syncDataProcessor);
            }
        }

        /// <summary>
        /// This method must:
        /// 
        /// - call the <see cref="ISyncDataProcessor.ConsumeData"/> method for all the <see cref="IDataProviderDataEntityController.SyncDataProcessors"/>
        /// - call the <see cref="IDataConsumer.ConsumeData"/> method for all the <see cref="IDataProviderDataEntityController.AsyncDataProcessors"/>
        /// 
        /// NOTE: This method MUST be non blocking and MUST run using the thread of the caller.
        /// </summary>
        /// <param name="consumedData">The data.</param>
        public void ProvideData(IConsumedData consumedData)
        {
            // Runs before delivery and outside the try blocks. The cache is updated before any
            // recipient sees the data, and an exception from it, such as an unknown notification
            // type, leaves ProvideData before any recipient is called.
            CacheItemValues(consumedData);
            
            // Holding the lock across both loops keeps the lists fixed while Parallel.ForEach
            // iterates them. Each ForEach returns only after all its iterations finish, so every
            // synchronous processor is done before the first consumer is called. Processors get
            // the data unfiltered and consumers a filtered copy. Each iteration catches and logs
            // its own failure, so one failing recipient does not stop the others.
            lock (_dataConsumersLock)
            {
                // Provide data to the synchronous processors...
                Parallel.ForEach(_syncDataProcessors, syncDataProcessor =>
                {
                    try
                    {
                        syncDataProcessor.ConsumeData(DataProvider, consumedData);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Unable to provide data to synchronous processor {0}", syncDataProcessor);
                    }
                });

                // ...and to the asynchronous processors.                
                Parallel.ForEach(_dataConsumers, dataConsumer =>
                {
                    try
                    {
                        // The consumedData's HandlerIdentifier is also the data consumer's identifier if
                        // the data has been provided by the consumer itself. If this is the case, the data
                        // is bounced back by the source and should be ignored. We therefore check the identifier
                        // here.
                        if (!Equals(consumedData.HandlerIdentifier, dataConsumer.Identifier))
                        {
                            // Returns null with hasData false when the consumer has no map entry
                            // or none of its entity controllers wants any item; only a non-empty
                            // copy is delivered.
                            IConsumedData filteredItems = Filter(dataConsumer, consumedData, out bool hasData);
                            if (hasData)
                            {
                                dataConsumer.ConsumeData(DataProvider, filteredItems);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Unable to provide data to consumer {0}", dataConsumer);
                    }
                });
            }
        }

        /// <summary>
        /// Updates the cache in a fixed order: data, then events, then states. Each step locks the
        /// matching lock of consumedData before _itemCache. Status items are not cached.
        /// </summary>
        public void CacheItemValues(IConsumedData consumedData)
        {
            CacheDataItemValues(consumedData);
            CacheEventItemValues(consumedData);
            CacheStateItemValues(consumedData);
        }

        #region DataProvider

        /// <summary>
        /// The public overloads never pass creation permission, so they only return controllers
        /// that already exist. A stored controller of another kind makes the cast in the generic
        /// method fail, which is logged and returns false.
        /// </summary>
        public bool TryGetEntityController(ILantariaDataEntityIdentifier identifier, out IDataProviderDataEntityController controller)
        {
            ThrowObjectDisposedExceptionIfNeeded();
            return TryGetEntityController<IDataProviderDataEntityController>(identifier, out controller);
        }

        public bool TryGetEntityController(ILantariaStateEntityIdentifier identifier, out IDataProviderStateEntityController controller)
        {
            ThrowObjectDisposedExceptionIfNeeded();
            return TryGetEntityController<IDataProviderStateEntityController>(identifier, out controller);
        }

        public bool TryGetEntityController(ILantariaEventEntityIdentifier identifier, out IDataProviderEventEntityController controller)
        {
            ThrowObjectDisposedExceptionIfNeeded();
            return TryGetEntityController<IDataProviderEventEntityController>(identifier, out controller);
        }

        public bool TryGetEntityController(ILantariaStatusEntityIdentifier identifier, out IDataProviderStatusEntityController controller)
        {
            ThrowObjectDisposedExceptionIfNeeded();
            return TryGetEntityController<IDataProviderStatusEntityController>(identifier, out controller);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// The lists are emptied under the lock, then each removed recipient is detached outside
        /// it: controllers first, then consumers, then processors. There is no disposed check, so a
        /// second call finds empty collections and only sets the flag again.
        /// </summary>
        public void Dispose()
        {
            IDataConsumerController[] dataConsumerControllersToUnregister;
            IDataConsumer[] dataConsumersToUnregister;
            ISyncDataProcessor[] dataProcessorsToUnregister;

            lock (_dataConsumersLock)
            {
                dataConsumerControllersToUnregister = _dataConsumerControllers.ToArray();
                _dataConsumerControllers.Clear();
                dataConsumersToUnregister = _dataConsumers.ToArray();
                _dataConsumers.Clear();
                dataProcessorsToUnregister = _syncDataProcessors.ToArray();
                _syncDataProcessors.Clear();
            }

            foreach (IDataConsumerController dataConsumerController in dataConsumerControllersToUnregister)
                HandleDataConsumerControllerRemoved(dataConsumerController);

            foreach (IDataConsumer dataConsumer in dataConsumersToUnregister)
                HandleDataConsumerRemoved(dataConsumer);

            foreach (ISyncDataProcessor dataProcessor in dataProcessorsToUnregister)
                HandleDataProcessorRemoved(dataProcessor);

            // Provider-side controllers are disposed and dropped, and _isDisposed is set under the
            // same lock. From then on, every method that calls
            // ThrowObjectDisposedExceptionIfNeeded throws.
            lock (_entityControllersLock)
            {
                _entityControllerByEntityIdentifier.Values.ForEach(c => c.Dispose());
                _entityControllerByEntityIdentifier.Clear();
                _isDisposed = true;
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Filters parts of the consumed data based on control settings of the consumer entity controllers.
        /// Not filtered data gets returned, filtered data is discarded.
        /// 
        /// Also, only items that are of a kind that the consumer controllers manage are returned. That is,
        /// if an item is not managed by any consumer controller, it is not returned.
        /// </summary>
        /// <returns>the filtered data, or null if not data remains after filtering.</returns>
        public static IConsumedData Filter(IDataProvider dataProvider, IConsumedData consumedDataToFilter,
                                           Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> consumerEntityControllers, out bool hasData)
        {
            // Static, so it works on any per-entity map. For each item kind, an item is kept when
            // its entity identifier has consumer entity controllers and at least one of them
            // AskedByConsumer for the input's creation flag and the item; states and status also
            // pass the notification information. A kind that is null in the input stays null.
            // Example: data items for entities A and B, with only A in the map and its controller
            // accepting, give a result holding only A's item, with hasData true.
            ILantariaDataItem[] dataItemsToProvide = consumedDataToFilter.Data?.Where(dataItem => consumerEntityControllers.TryGetValue(dataItem.EntityIdentifier, out var dataConsumerControllers) &&
                                                                                              dataConsumerControllers.Any(consumerEntityController => consumerEntityController.AskedByConsumer(consumedDataToFilter.DataCreationFlag, dataItem)))
                                                                    .ToArray();
            EventItemNotification[] eventItemsToProvide =
                consumedDataToFilter.Events?.Where(i => consumerEntityControllers.TryGetValue(i.Item.EntityIdentifier, out var dataConsumerControllers) &&
                                                        dataConsumerControllers.Any(c => c.AskedByConsumer(consumedDataToFilter.DataCreationFlag, i.Item)))
                                            .ToArray();
            StateItemNotification[] stateItemsToProvide =
                consumedDataToFilter.States?.Where(i => consumerEntityControllers.TryGetValue(i.Item.EntityIdentifier, out var dataConsumerControllers) &&
                                                        dataConsumerControllers.Any(c => c.AskedByConsumer(consumedDataToFilter.DataCreationFlag, i.Item, i.NotificationInformation)))
                                            .ToArray();
            StatusItemNotification[] statusItemsToProvide =
                consumedDataToFilter.Status?.Where(i => consumerEntityControllers.TryGetValue(i.Item.EntityIdentifier, out var dataConsumerControllers) &&
                                                        dataConsumerControllers.Any(c => c.AskedByConsumer(consumedDataToFilter.DataCreationFlag, i.Item, i.NotificationInformation)))
                                            .ToArray();
                                                                
            // Any kind with at least one kept item makes the result non-empty. The copy keeps the
            // input's timestamp, handler identifier and creation flag, and arrays of kinds that
            // were null are passed to AddItems as null.
            if ((dataItemsToProvide != null && dataItemsToProvide.Any()) ||
                (eventItemsToProvide != null && eventItemsToProvide.Any()) ||
                (stateItemsToProvide != null && stateItemsToProvide.Any()) ||
                (statusItemsToProvide != null && statusItemsToProvide.Any()))
            {
                hasData = true;
                var consumedDataToProvide = new ConsumedData(consumedDataToFilter.TimeStamp, consumedDataToFilter.HandlerIdentifier, consumedDataToFilter.DataCreationFlag);
                consumedDataToProvide.AddItems(dataItemsToProvide);
                consumedDataToProvide.AddItems(eventItemsToProvide);
                consumedDataToProvide.AddItems(stateItemsToProvide);
                consumedDataToProvide.AddItems(statusItemsToProvide);

                return consumedDataToProvide;
            }
            hasData = false;
            return null;
        }

        private void AddDataConsumerController(IDataConsumerController dataConsumerController)
        {
            // NOTE: Controllers are not removed when the connection is dropped (i.e. when
            // a connectionfailed or connectionlost event is raised), but only when an IDataConsumerController
            // is unregistered.
            lock (_entityControllersLock)
            {
                // Events are subscribed and the map entry is created only once per consumer
                // controller, so a controller is never hooked twice.
                if (!_entityControllersByDataConsumer.ContainsKey(dataConsumerController))
                {
                    // HINT: We add the controllers without registering. The IDataConsumerControllers
                    //       have been registered already, otherwise they would not exist.
                    dataConsumerController.ControllerCreated += OnDataConsumerControllerCreated;
                    dataConsumerController.ControllerRemoved += OnDataConsumerControllerRemoved;
                    // The entry must exist before AddController runs below, because AddController
                    // throws ArgumentException when the owning consumer controller has no entry.
                    _entityControllersByDataConsumer.Add(dataConsumerController, new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>());

                    // Controllers the consumer already has are attached now; ones created later
                    // arrive through OnDataConsumerControllerCreated.
                    foreach (IDataConsumerEntityController controller in dataConsumerController.ConsumedEntityControllers)
                    {
                        AddController(controller);
                    }
                }
            }
        }

        private void RemoveDataConsumerController(IDataConsumerController dataConsumerController)
        {
            // Stays empty when the controller was never added, so the call at the end then does
            // nothing.
            IEnumerable<IDataProviderEntityController> dataProviderEntityControllers = Enumerable.Empty<IDataProviderEntityController>();
            
            lock (_entityControllersLock)
            {
                if (_entityControllersByDataConsumer.ContainsKey(dataConsumerController))
                {
                    dataConsumerController.ControllerCreated -= OnDataConsumerControllerCreated;
                    dataConsumerController.ControllerRemoved -= OnDataConsumerControllerRemoved;

                    // Snapshot of every provider-side controller, not only those this consumer
                    // used; each is asked to drop it after the lock is released.
                    dataProviderEntityControllers = _entityControllerByEntityIdentifier.Values.ToArray();

                    _entityControllersByDataConsumer.Remove(dataConsumerController);
                }
            }

            dataProviderEntityControllers.ForEach(c => c.RemoveConsumerController(dataConsumerController));
        }

        private void AddController(IDataConsumerEntityController entityController)
        {
            lock (_entityControllersLock)
            {
                // Entity controllers that belong to another provider are ignored without error. So
                // are those whose entity has no provider controller and cannot get one created
                // from ProvidedEntities. TryGetEntityController re-enters _entityControllersLock
                // on the same thread.
                if (DataProvider.Equals(entityController.DataProvider) &&
                    TryGetEntityController(entityController.EntityIdentifier, out IDataProviderEntityController dataProviderEntityController, true))
                {
                    dataProviderEntityController.AddController(entityController);

                    // Looked up by the entity controller's own consumer controller, which
                    // AddDataConsumerController normally adds to the map before calling here.
                    if (!_entityControllersByDataConsumer.TryGetValue(entityController.DataConsumerController, out Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> entityControllersByDataConsumer))
                    {
                        throw new ArgumentException("Something went wrong while registering the data consumer controller.", "entityIdentifier");
                    }

                    if (!entityControllersByDataConsumer.TryGetValue(entityController.EntityIdentifier, out var controllers))
                    {
                        controllers = new List<IDataConsumerEntityController>();
                        entityControllersByDataConsumer.Add(entityController.EntityIdentifier, controllers);
                    }

                    // Handlers are attached per entity controller; OnEntityControllerDisposed
                    // detaches them again.
                    entityController.Disposed += OnEntityControllerDisposed;
                    entityController.CurrentValueAsked += OnSenderCurrentValueAsked;
                    controllers.Add(entityController);
                }
            }
        }

        private void CacheDataItemValues(IConsumedData consumedData)
        {
            // The consumed data's own lock is taken first, then _itemCache; the event and state
            // methods keep the same order.
            lock (consumedData.DataItemsLock)
            {
                if (consumedData.ContainsData)
                {
                    lock (_itemCache)
                    {
                        foreach (var dataItem in consumedData.Data)
                        {
                            if (_dataEntitiesToCache.Contains(dataItem.EntityIdentifier))
                            {
                                // Data items have no notification type, so each one replaces the
                                // cached item for its entity; with several items for one entity in
                                // a batch, the last one wins.
                                _itemCache[dataItem.EntityIdentifier] = dataItem;
                            }
                        }
                    }
                }
            }
        }

        private void CacheEventItemValues(IConsumedData consumedData)
        {
            lock (consumedData.EventItemsLock)
            {
                if (consumedData.ContainsEvent)
                {
                    lock (_itemCache)
                    {
                        foreach (var eventItemNotification in consumedData.Events)
                        {
                            var eventItem = eventItemNotification.Item;

                            if (_eventEntitiesToCache.Contains(eventItem.EntityIdentifier))
                            {
                                // Addition replaces the cached item; Deletion removes it only if
                                // it is the same event. Example: the cache holds event e2 for
                                // entity X and a deletion of e1 for X arrives; the identifiers
                                // differ, so e2 stays.
                                switch (eventItemNotification.NotificationInformation.NotificationType)
                                {
                                    case LantariaItemNotificationType.Addition:
                                    {
                                        _itemCache[eventItem.EntityIdentifier] = eventItem;
                                        break;
                                    }

                                    case LantariaItemNotificationType.Deletion:
                                    {
                                        if (_itemCache.TryGetValue(eventItem.EntityIdentifier, out var cachedItem)
                                            && cachedItem is ILantariaEventItem cachedEvent
                                            && eventItem.Identifier.Equals(cachedEvent.Identifier))
                                        {
                                            _itemCache.Remove(eventItem.EntityIdentifier);
                                        }

                                        break;
                                    }

                                    // Any other notification type throws out of ProvideData; items
                                    // earlier in this loop have already been cached.
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void CacheStateItemValues(IConsumedData consumedData)
        {
            lock (consumedData.StateItemsLock)
            {
                if (consumedData.ContainsState)
                {
                    lock (_itemCache)
                    {
                        foreach (var stateItemNotification in consumedData.States)
                        {
                            var stateItem = stateItemNotification.Item;

                            if (_stateEntitiesToCache.Contains(stateItem.EntityIdentifier))
                            {
                                // Same rules as for events: Addition replaces, Deletion removes
                                // only the matching cached state, and other types throw.
                                switch (stateItemNotification.NotificationInformation.NotificationType)
                                {
                                    case LantariaItemNotificationType.Addition:
                                    {
                                        _itemCache[stateItem.EntityIdentifier] = stateItem;
                                        break;
                                    }

                                    case LantariaItemNotificationType.Deletion:
                                    {
                                        if (_itemCache.TryGetValue(stateItem.EntityIdentifier, out var cachedItem)
                                            && cachedItem is ILantariaStateItem cachedState
                                            && stateItem.Identifier.Equals(cachedState.Identifier))
                                        {
                                            _itemCache.Remove(stateItem.EntityIdentifier);
                                        }

                                        break;
                                    }

                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only detaches the two handlers that AddController attached; the entity controller itself
        /// stays in the maps.
        /// </summary>
        private void OnEntityControllerDisposed(IDataConsumerEntityController sender, EventArgs args)
        {
            sender.CurrentValueAsked -= OnSenderCurrentValueAsked;
            sender.Disposed -= OnEntityControllerDisposed;
        }

        /// <summary>
        /// Serves a current-value request from the cache. The last item for the sender's entity is
        /// wrapped into a new ConsumedData and sent through ProvideData, so it is cached again and
        /// delivered, filtered, to every recipient, not just the one that asked.
        /// </summary>
        private void OnSenderCurrentValueAsked(IEntityController sender, EventArgs args)
        {
            ILantariaItem lastItem;
            lock (_itemCache)
            {
                // The lock covers only the lookup; ProvideData below runs after the lock is
                // released.
                _itemCache.TryGetValue(sender.EntityIdentifier, out lastItem);
            }

            if (lastItem != null)
            {
                ConsumedData consumedData = null;
                // Data items are sent as they are. Events and states get an Addition notification;
                // the state one has a second argument of true and is timestamped by TimeStampEnd.
                // Each copy names the provider as handler and uses StandardRateData. A cached item
                // of any other type sends nothing.
                switch (lastItem)
                {
                    case ILantariaDataItem lastDataItem:
                        consumedData = new ConsumedData(lastDataItem.TimeStamp, DataProvider.Identifier, DataCreationFlag.StandardRateData);
                        consumedData.AddItem(lastDataItem);
                        break;

                    case ILantariaEventItem lastEventItem:
                        consumedData = new ConsumedData(lastEventItem.TimeStamp, DataProvider.Identifier, DataCreationFlag.StandardRateData);
                        consumedData.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition),
                                                                       lastEventItem));
                        break;

                    case ILantariaStateItem lastStateItem:
                        consumedData = new ConsumedData(lastStateItem.TimeStampEnd, DataProvider.Identifier, DataCreationFlag.StandardRateData);
                        consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Addition, true),
                                                                       lastStateItem));
                        break;
                }

                if (consumedData != null)
                {
                    ProvideData(consumedData);
                }
            }
        }

        private IConsumedData Filter(IDataConsumer dataConsumer, IConsumedData consumedDataToFilter, out bool hasData)
        {
            lock (_entityControllersLock)
            {
                // The consumer's map is read and filtered while _entityControllersLock is held, so
                // controllers cannot be added or removed in the middle of filtering. A consumer
                // without an entry gets null and hasData false.
                if (_entityControllersByDataConsumer.TryGetValue(dataConsumer, out Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> entityControllersByEntityIdentifier))
                {
                    return Filter(DataProvider, consumedDataToFilter, entityControllersByEntityIdentifier, out hasData);
                }
            }

            hasData = false;
            return null;
        }

        /// <summary>
        /// Tries to get the associated <see cref="IDataProviderEntityController"/> for the given <see cref="ILantariaEntityIdentifier"/>.
        /// </summary>
        /// <param name="identifier">The <see cref="ILantariaEntityIdentifier"/>.</param>
        /// <param name="dataEntityController">The <see cref="IDataProviderEntityController"/>.</param>
        /// <param name="creationPermission">if set to <c>true</c> the coordinator is allowed to create a controller if required, else this method returns <c>false</c> if no controller exists.</param>
        /// <returns>
        ///   <c>true</c> if a <see cref="IDataProviderEntityController"/> has been found or created, else <c>false</c>.
        /// </returns>
        private bool TryGetEntityController<TDataProviderEntityController>(ILantariaEntityIdentifier identifier,
                                                                           out TDataProviderEntityController dataEntityController,
                                                                           bool creationPermission = false)
            where TDataProviderEntityController : class, IDataProviderEntityController
        {
            // Returns an existing controller when present. Otherwise it creates one only with
            // creation permission and when the identifier is in ProvidedEntities, passing the
            // getter's source controllers to the factory.
            lock (_entityControllersLock)
            {
                try
                {
                    dataEntityController = default;
                    if (_entityControllerByEntityIdentifier.TryGetValue(identifier, out var totalDataEntityController))
                    {
                        // A stored controller of another kind makes this cast throw
                        // InvalidCastException, which the catch turns into a logged false.
                        dataEntityController = (TDataProviderEntityController)totalDataEntityController;
                    }
                    else
                    {
                        if (creationPermission && ProvidedEntities.TryGetValue(identifier, out var providedEntity))
                        {
                            var sourceDataControllers = _sourceDataControllersGetter(providedEntity);
                            IDataProviderEntityController createdController = DataProviderEntityControllerFactory.CreateController(providedEntity, DataProvider, sourceDataControllers);
                            // The cast comes before Add, so a created controller of the wrong kind
                            // is never stored.
                            dataEntityController = (TDataProviderEntityController)createdController;
                            _entityControllerByEntityIdentifier.Add(providedEntity.Identifier, dataEntityController);
                        }
                    }

                    // False when nothing exists and creation was not allowed or possible, or when
                    // the factory returned null.
                    return dataEntityController != null;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "SourceDataCoordinator : SourceDataCoordinatorPath TryGetEntityController failed.");
                    dataEntityController = null;
                    return false;
                }
            }
        }

        private void ThrowObjectDisposedExceptionIfNeeded()
        {
            // Checked at the start of the registration, unregistration and lookup methods;
            // ProvideData and CacheItemValues do not call it.
            if (_isDisposed)
                throw new ObjectDisposedException("SourceDataCoordinatorPath" + "with Id :" + $"{DataProvider}");
        }

        private void OnDataConsumerControllerCreated(IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<IDataConsumerEntityController> args)
        {
            // AddController applies the same provider and entity checks as for controllers present
            // at registration.
            AddController(args.Data);
        }

        private void OnDataConsumerControllerRemoved(IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<IDataConsumerEntityController> args)
        {
            // Drops the entity controller from the sender's per-entity list and from the provider
            // controller of its entity; a sender or entity that is not in the maps is ignored.
            lock (_entityControllersLock)
            {
                if (_entityControllersByDataConsumer.TryGetValue(sender, out var entityControllersByType))
                {
                    if (entityControllersByType.TryGetValue(args.Data.EntityIdentifier, out var consumerControllers))
                    {
                        consumerControllers.Remove(args.Data);

                        if (_entityControllerByEntityIdentifier.TryGetValue(args.Data.EntityIdentifier, out var dataProviderEntityController))
                        {
                            dataProviderEntityController.RemoveController(args.Data);
                        }
                    }
                }
            }
        }

        private void HandleDataConsumerRemoved(IDataConsumer dataConsumer)
        {
            // Each step has its own try, so a failing UnregisterDataProvider still lets the entity
            // controllers be detached; the success line is logged whatever happened.
            try
            {
                dataConsumer.UnregisterDataProvider(DataProvider);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to unregister data provider for {0} on {1}.", dataConsumer.Name, DataProvider.ProviderName);
            }

            try
            {
                RemoveDataConsumerController(dataConsumer);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to unregister data provider for {0} on {1}.", dataConsumer.Name, DataProvider.ProviderName);
            }
            _logger.Debug("Data consumer unregistration success: {0} on {1}.", dataConsumer.Name, DataProvider.ProviderName);
        }

        private void HandleDataConsumerControllerRemoved(IDataConsumerController dataConsumerController)
        {
            // Same two independent steps as HandleDataConsumerRemoved, applied to a consumer
            // controller.
            try
            {
                dataConsumerController.UnregisterDataProvider(DataProvider);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to unregister data provider for {0} on {1}.", dataConsumerController.Name, DataProvider.ProviderName);
            }

            try
            {
                RemoveDataConsumerController(dataConsumerController);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to remove data provider for {0} on {1}.", dataConsumerController.Name, DataProvider.ProviderName);
            }
            _logger.Debug("Data Consumer Ctrl unregistration success: {0} on {1}.", dataConsumerController.Name, DataProvider.ProviderName);
        }

        private void HandleDataProcessorRemoved(ISyncDataProcessor syncDataProcessor)
        {
            // Same two independent steps, applied to a synchronous processor.
            try
            {
                syncDataProcessor.UnregisterDataProvider(DataProvider);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to unregister data provider for {0} on {1}.", syncDataProcessor.Name, DataProvider.ProviderName);
            }

            try
            {
                RemoveDataConsumerController(syncDataProcessor);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to unregister data provider for {0} on {1}.", syncDataProcessor.Name, DataProvider.ProviderName);
            }
            _logger.Debug("Data Processor unregistration success:" + syncDataProcessor.Name + "on" + DataProvider.ProviderName);
        }

        #endregion
    }
}
