using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Events
{
    /// <summary>
    /// Acts as both consumer and provider: consumes live data from the sub-system interfaces and
    /// re-provides their event entities to its own consumers. Provided entities are rebuilt each
    /// time any sub-system raises ConfigurationLoaded.
    /// </summary>
    public class DevicesLiveEventsManager : IDataConsumer, IDataConsumerController, IDataHandler, IDataProvider, IDisposable
    {
        /// <summary>
        /// This lock object is used to synchronize access <see cref="DevicesLiveEventsManager"/> members,
        /// preventing data race conditions and ensuring atomicity for operations involving these members.
        /// </summary>
        private readonly object _sync = new();
        /// <summary>
        /// Provides a mapping between sensor subdata interfaces and their respective event entities list.
        /// </summary>
        private readonly Dictionary<ISubSystemDevicesDataInterface, IList<ILantariaEventEntity>> _eventEntitiesByDeviceSubDataInterface = new();
        /// <summary>
        /// Data controllers, based on source(<see cref="ILantariaEntity"/>).
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;

        /// <summary>
        /// Data controllers, based on destination(<see cref="ILantariaEntity"/>).
        /// </summary>
        private DataConsumerEntityControllers _dataConsumerEntityControllers;

        /// <summary>
        /// The subdata interfaces, where the events are extracted, when <see cref="ISubSystemDevicesDataInterface.ConfigurationLoaded"/> event is raised.
        /// </summary>
        private readonly IEnumerable<ISubSystemDevicesDataInterface> _subDataInterfaces;

        /// <summary>
        /// Event on the creation of a new data flow from a source entity to a destination entity.
        /// </summary>
        /// <remarks>
        /// This event is triggered when a new data flow is established.
        /// The event handler receives the controller responsible for controlling this specific data flow.
        /// </remarks>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <summary>
        /// Event on the removal of one data flow.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <summary>
        ///  Event raised after the minimum consume rate is changed for the <see cref="IDataConsumerController"/>s.
        /// </summary>
        public event EventHandler MinimumUpdateRateChanged;

        /// <inheritdoc cref="IDataConsumer.ConsumedEntityControllers"/>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        /// <inheritdoc cref="IDataHandler.Name"/>
        public string Name => $"{nameof(DevicesLiveEventsManager)} type {typeof(DevicesLiveEventsManager).FullName}";

        /// <inheritdoc cref="IDataHandler.Identifier"/>
        public DataHandlerIdentifier Identifier { get; } = new(new Guid("785E4BCB-4727-41CC-8ED4-301898BC3894"));

        /// <inheritdoc cref="IDataProvider.ProvidedEntities"/>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _dataProviderEntityControllers.ProvidedEntities;

        /// <inheritdoc cref="IDataProvider.MinimumUpdateRate"/>
        public TimeSpan MinimumUpdateRate => TimeSpan.Zero;

        /// <inheritdoc cref="IDataProvider.ProviderName"/>
        public string ProviderName => Name;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DevicesLiveEventsManager));

        internal DevicesLiveEventsManager(IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces)
        {
            // Created before the subscriptions so that its events can be forwarded as this
            // instance's ControllerCreated and ControllerRemoved.
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
            _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);
            _subDataInterfaces = subDataInterfaces;
            foreach (var subDataInterface in _subDataInterfaces)
            {
                // Every sub-system gets an entry up front, so the indexer in OnConfigurationLoaded
                // cannot miss for a known interface.
                _eventEntitiesByDeviceSubDataInterface.Add(subDataInterface, new List<ILantariaEventEntity>());
                subDataInterface.ConfigurationLoaded += OnConfigurationLoaded;
            }
            // Starts with no provided entities; they appear only after the first
            // ConfigurationLoaded.
            _dataProviderEntityControllers = new DataProviderEntityControllers(this, Enumerable.Empty<ILantariaEntity>(), GetSourceDataControllers);
        }

        /// <inheritdoc cref="IDataConsumer.RegisterDataProvider"/>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // A null field is taken here as the disposed state.
            if (_dataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException(
                    $"{Name}: Unable to register a data provider when the controller has been disposed.");
            }

            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        /// <inheritdoc cref="IDataConsumer.UnregisterDataProvider"/>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        /// <inheritdoc cref="IDataConsumer.ConsumeData"/>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            _dataProviderEntityControllers.ProvideData(consumedData);
        }

        /// <inheritdoc cref="IDataProvider.RegisterDataConsumer"/>
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException(
                    $"{Name}: Unable to register a data consumer when the controller has been disposed.");
            }

            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <inheritdoc cref="IDataProvider.UnregisterDataConsumer"/>
        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        /// <summary>
        /// Unsubscribes from every sub-system and drops the collected event entities under the
        /// lock. The entity controllers are released as well.
        /// </summary>
        public void Dispose()
        {
            lock (_sync)
            {
                foreach (var requestDataInterface in _subDataInterfaces)
                {
                    requestDataInterface.ConfigurationLoaded -= OnConfigurationLoaded;
                    requestDataInterface.UnregisterDataConsumer(this);
                }

                if (_dataProviderEntityControllers != null)
                {
                    foreach (var consumer in _dataProviderEntityControllers.Consumers.ToList())
                    {
                        _dataProviderEntityControllers.UnregisterDataConsumer(consumer);
                    }

                    _dataProviderEntityControllers.Dispose();
                    _dataProviderEntityControllers = null;
                }

                if (_dataConsumerEntityControllers != null)
                {
                    foreach (var provider in _dataConsumerEntityControllers.RegisteredDataProviders.ToList())
                    {
                        _dataConsumerEntityControllers.UnregisterDataProvider(provider);
                    }

                    _dataConsumerEntityControllers = null;
                }

                _eventEntitiesByDeviceSubDataInterface.Clear();
            }
        }

        /// <summary>
        /// Returns the data controller of the registered provider for the specified entity.
        /// Generated controllers have the <see cref="DataCreationFlag.PreBufferedData"/> flag set.
        /// </summary>
        /// <param name="lantariaEntity">The entity for which the provider is to be determined.</param>
        /// <returns>The available providers.</returns>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity lantariaEntity)
        {
            // SingleOrDefault throws if two registered providers both provide the same entity
            // identifier; zero matches yields null.
            var consumer = _dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p => p.ProvidedEntities.ContainsKey(lantariaEntity.Identifier));
            
            if (consumer != null)
            {
                // Immediate | Loop asks for data right away and keeps it flowing repeatedly rather
                // than once.
                return new IDataConsumerEntityController[]
                {
                    _dataConsumerEntityControllers.GetController(
                        consumer,
                        lantariaEntity.Identifier,
                        DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)
                };
            }
            _logger.Error($"No source was found for entity '{lantariaEntity.EntityName}' with identifier {lantariaEntity.Identifier}");

            // An entity without a source gets no controller; it is logged, not thrown.
            return Enumerable.Empty<IDataConsumerEntityController>();
        }

        /// <summary>
        /// Rebuilds the provided controllers from the current entities of all sub-systems while
        /// keeping the existing consumers attached. Only the reloaded sub-system's list is
        /// refreshed; the others keep their last entities.
        /// </summary>
        private void OnConfigurationLoaded(ISubSystemDevicesDataInterface subSystemDevicesDataInterface, EventArgs args)
        {
            if (!_subDataInterfaces.Contains(subSystemDevicesDataInterface))
            {
                throw new ArgumentException(nameof(subSystemDevicesDataInterface));
            }

            // Snapshot of the consumers taken before disposal so they can be re-registered on the
            // new controllers afterwards.
            var consumers = _dataProviderEntityControllers.Consumers;
            foreach (var consumer in consumers)
            {
                _dataProviderEntityControllers.UnregisterDataConsumer(consumer);
            }

            _dataProviderEntityControllers.Dispose();
            // Unregistered then registered again so that the subscription reflects the newly
            // loaded entities.
            subSystemDevicesDataInterface.UnregisterDataConsumer(this);

            _eventEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface].Clear();
            subSystemDevicesDataInterface.RegisterDataConsumer(this);
            foreach (var providedEntity in subSystemDevicesDataInterface.ProvidedEntities.Values.OfType<ILantariaEventEntity>())
            {
                _eventEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface].Add(providedEntity);
            }

            // Built from all sub-systems, not just the reloaded one, so entities of other
            // sub-systems stay provided.
            _dataProviderEntityControllers = new DataProviderEntityControllers(
                this, 
                _eventEntitiesByDeviceSubDataInterface.SelectMany(kv => kv.Value), 
                GetSourceDataControllers);
            // Must run before consumers are re-registered so they attach to initialised
            // controllers.
            _dataProviderEntityControllers.InitializeControllers();

            foreach (var consumer in consumers)
            {
                _dataProviderEntityControllers.RegisterDataConsumer(consumer);
            }
        }
    }
}
