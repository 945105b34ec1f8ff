/*
 * Republishes device status data from a set of sub-system device data interfaces as one provider,
 * acting both as a consumer of source providers and as a provider to its own consumers. Data
 * passed to ConsumeData is handed straight to the current provider-side controllers, which forward
 * it to registered consumers. Each provided entity obtains its source controller through
 * GetSourceDataControllers, which asks the registered source providers which one holds that
 * entity. Whenever a sub-interface raises ConfigurationLoaded, the provider-side controllers are
 * torn down and rebuilt from the status entities of all sub-interfaces, with existing consumers
 * moved over to the new controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Status
{
    public class DevicesLiveStatusManager : IDataProvider, IDataConsumer, IDataConsumerController, IDataHandler, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(21933));

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        public event EventHandler MinimumUpdateRateChanged;

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        public string Name => "DevicesLiveStatusManager";

        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _dataProviderEntityControllers.ProvidedEntities;

        /// <summary>
        /// Fixed identifier, identical for every instance of this manager.
        /// </summary>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.Parse("741C6364-B44C-4857-BED5-4739DCE67AC0"));

        public TimeSpan MinimumUpdateRate => TimeSpan.Zero;

        public string ProviderName => Name;

        /// <summary>
        /// Not readonly because OnConfigurationLoaded replaces it with a new instance on each
        /// configuration reload.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;

        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;

        private readonly object _sync = new object();

        private readonly IEnumerable<ISubSystemDevicesDataInterface> _subDataInterfaces;

        /// <summary>
        /// Holds one status-entity list per sub-interface, so one interface can reload without
        /// losing the entities collected from the others.
        /// </summary>
        private readonly Dictionary<ISubSystemDevicesDataInterface, IList<ILantariaStatusEntity>> _statusEntitiesByDeviceSubDataInterface = new Dictionary<ISubSystemDevicesDataInterface, IList<ILantariaStatusEntity>>();

        internal DevicesLiveStatusManager(IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces)
        {
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // Re-raises the inner controller events from this manager, keeping the original sender
            // and arguments.
            _dataConsumerEntityControllers.ControllerCreated += delegate (IDataConsumerController c, EventArgs<IDataConsumerEntityController> a)
            {
                this.ControllerCreated?.Invoke(c, a);
            };
            _dataConsumerEntityControllers.ControllerRemoved += delegate (IDataConsumerController c, EventArgs<IDataConsumerEntityController> a)
            {
                this.ControllerRemoved?.Invoke(c, a);
            };
            _subDataInterfaces = subDataInterfaces;
            // Each sub-interface gets an empty list up front, so the indexer lookups in
            // OnConfigurationLoaded always find a key for a known interface.
            foreach (ISubSystemDevicesDataInterface subDataInterface in _subDataInterfaces)
            {
                _statusEntitiesByDeviceSubDataInterface.Add(subDataInterface, new List<ILantariaStatusEntity>());
                subDataInterface.ConfigurationLoaded += OnConfigurationLoaded;
            }
            // Starts with no provided entities; entities appear only after the first
            // ConfigurationLoaded rebuild.
            _dataProviderEntityControllers = new DataProviderEntityControllers(this, Enumerable.Empty<ILantariaEntity>(), GetSourceDataControllers);
        }

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            if (_dataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException(StringTable.Get(20412));
            }
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        /// <summary>
        /// The dataProvider argument is ignored; all incoming data goes to the current
        /// provider-side controllers.
        /// </summary>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            _dataProviderEntityControllers.ProvideData(consumedData);
        }

        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException(StringTable.Get(19840));
            }
            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        /// <summary>
        /// Detaching the handlers stops any further controller rebuilds after disposal.
        /// </summary>
        public void Dispose()
        {
            lock (_sync)
            {
                foreach (ISubSystemDevicesDataInterface subDataInterface in _subDataInterfaces)
                {
                    subDataInterface.ConfigurationLoaded -= OnConfigurationLoaded;
                }
                _statusEntitiesByDeviceSubDataInterface.Clear();
            }
        }

        /// <summary>
        /// Returns one controller when exactly one registered provider holds the entity, and an
        /// empty sequence otherwise, after logging an error. SingleOrDefault throws
        /// InvalidOperationException if two providers hold the same identifier.
        /// </summary>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity lantariaEntity)
        {
            IDataProvider dataProvider = _dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault((IDataProvider p) => p.ProvidedEntities.ContainsKey(lantariaEntity.Identifier));
            if (dataProvider != null)
            {
                // Requests standard-rate and pre-buffered data for the entity from the matching
                // provider.
                return new IDataConsumerEntityController[1] { _dataConsumerEntityControllers.GetController(dataProvider, lantariaEntity.Identifier, DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData) };
            }
            _logger.Error($"{StringTable.Get(21996)}{lantariaEntity.EntityName}{StringTable.Get(21898)}{lantariaEntity.Identifier}");
            return Enumerable.Empty<IDataConsumerEntityController>();
        }

        private void OnConfigurationLoaded(ISubSystemDevicesDataInterface subSystemDevicesDataInterface, EventArgs args)
        {
            // Only interfaces passed to the constructor are accepted, so the indexer below cannot
            // miss.
            if (!_subDataInterfaces.Contains(subSystemDevicesDataInterface))
            {
                throw new ArgumentException(StringTable.Get(21897));
            }
            // The consumer set is read from the old controllers so the same consumers can be
            // registered on the replacement at the end.
            IEnumerable<IDataConsumer> consumers = _dataProviderEntityControllers.Consumers;
            foreach (IDataConsumer item in consumers)
            {
                _dataProviderEntityControllers.UnregisterDataConsumer(item);
            }
            _dataProviderEntityControllers.Dispose();
            // Unregistering and then registering again attaches this manager to the interface's
            // reloaded configuration.
            subSystemDevicesDataInterface.UnregisterDataConsumer(this);
            _statusEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface].Clear();
            subSystemDevicesDataInterface.RegisterDataConsumer(this);
            // Only status entities are kept; other entity types in ProvidedEntities are dropped.
            foreach (ILantariaStatusEntity item2 in subSystemDevicesDataInterface.ProvidedEntities.Values.OfType<ILantariaStatusEntity>())
            {
                _statusEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface].Add(item2);
            }
            // Built from every interface's list, not just the one that reloaded. For example, if A
            // holds 3 entities and B reloads from 2 to 4, the new controllers cover 7.
            _dataProviderEntityControllers = new DataProviderEntityControllers(this, _statusEntitiesByDeviceSubDataInterface.SelectMany((KeyValuePair<ISubSystemDevicesDataInterface, IList<ILantariaStatusEntity>> kv) => kv.Value), GetSourceDataControllers);
            _dataProviderEntityControllers.InitializeControllers();
            foreach (IDataConsumer item3 in consumers)
            {
                _dataProviderEntityControllers.RegisterDataConsumer(item3);
            }
        }
    }
}
