/*
 * Sits between the subsystem device data interfaces and the live data groups. It consumes
 * subsystem data through one controller collection and provides it to registered consumers through
 * a second one. Data arriving in ConsumeData is handed straight to the provider side. Whenever a
 * subsystem raises ConfigurationLoaded, the provider collection is replaced by one built from the
 * data entities of all subsystems, and the consumers registered before are moved onto it. For each
 * provided entity, GetSourceDataControllers finds the subsystem that supplies it and returns the
 * matching consumer-side controller.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.LiveData {
    public class DevicesLiveDataManager : ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataHandler, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider, System.IDisposable {
        /// <summary>
        /// Not readonly because OnConfigurationLoaded replaces it. The constructor starts it with
        /// no entities, so nothing is provided until a subsystem has loaded its configuration.
        /// </summary>
        private ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataProviderEntityControllers m_dataProviderEntityControllers;
        /// <summary>
        /// Consumer side, created once in the constructor. It holds the controllers obtained from
        /// the subsystem providers.
        /// </summary>
        private readonly ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataConsumerEntityControllers m_dataConsumerEntityControllers;
        private readonly System.Collections.Generic.IEnumerable<ISubSystemDevicesDataInterface> m_subDataInterfaces;
        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController>> ControllerCreated;
        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController>> ControllerRemoved;
        public event System.EventHandler MinimumUpdateRateChanged;
        public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> ConsumedEntityControllers {
            get {
                return m_dataConsumerEntityControllers.ConsumedEntityControllers;
            }
        }
        public string Name {
            get {
                return StringTable.Get(17474);
            }
        }
        public System.Collections.Generic.IReadOnlyDictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntityIdentifier, ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntity> ProvidedEntities {
            get {
                return m_dataProviderEntityControllers.ProvidedEntities;
            }
        }
        public System.TimeSpan MinimumUpdateRate {
            get {
                // Always zero, whatever the subsystems or groups ask for.
                return System.TimeSpan.Zero;
            }
        }
        public string ProviderName {
            get {
                return Name;
            }
        }
        private readonly object m_sync = new object();
        /// <summary>
        /// One entity list per subsystem, created empty in the constructor and refilled only when
        /// that subsystem loads its configuration. The union of all lists forms the provided
        /// entities.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ISubSystemDevicesDataInterface, System.Collections.Generic.IList<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>> m_dataEntitiesByDeviceSubDataInterface = new System.Collections.Generic.Dictionary<ISubSystemDevicesDataInterface, System.Collections.Generic.IList<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>>();
        public ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataHandlerIdentifier Identifier {
            // Parsed from a string table entry instead of a new Guid per instance as the groups
            // use.
            get;
        } = new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataHandlerIdentifier(new System.Guid(StringTable.Get(17507)));
        internal DevicesLiveDataManager(System.Collections.Generic.IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces) {
            if (subDataInterfaces == null) {
                throw new System.ArgumentNullException(StringTable.Get(17468));
            }
            m_dataConsumerEntityControllers = new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataConsumerEntityControllers(this);
            // Both events are re-raised unchanged with the inner sender and arguments.
            m_dataConsumerEntityControllers.ControllerCreated += (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> args) => {
                ControllerCreated?.Invoke(sender, args);
            };
            m_dataConsumerEntityControllers.ControllerRemoved += (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> args) => {
                ControllerRemoved?.Invoke(sender, args);
            };
            m_subDataInterfaces = subDataInterfaces;
            // A subsystem listed twice makes Dictionary.Add throw an ArgumentException and stops
            // construction.
            foreach (ISubSystemDevicesDataInterface subDataInterface in m_subDataInterfaces) {
                m_dataEntitiesByDeviceSubDataInterface.Add(subDataInterface, new System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>());
                subDataInterface.ConfigurationLoaded += OnConfigurationLoaded;
            }
            // Every provider collection built in this class gets GetSourceDataControllers as the
            // callback that resolves an entity to its source controllers.
            m_dataProviderEntityControllers = new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataProviderEntityControllers(this, System.Linq.Enumerable.Empty<ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntity>(), GetSourceDataControllers);
        }
        public void RegisterDataProvider(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider dataProvider) {
            if (m_dataConsumerEntityControllers == null) {
                throw new System.InvalidOperationException(StringTable.Get(19455));
            }
            m_dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }
        public void UnregisterDataProvider(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider dataProvider) {
            m_dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }
        public void ConsumeData(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider dataProvider, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IConsumedData consumedData) {
            // The providing subsystem is not used here. The data is handed on as a whole, and the
            // provider collection decides which consumers receive it.
            m_dataProviderEntityControllers.ProvideData(consumedData);
        }
        /// <summary>
        /// Groups call this from their constructor. OnConfigurationLoaded carries these
        /// registrations over to each rebuilt provider collection.
        /// </summary>
        public void RegisterDataConsumer(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer dataConsumer) {
            if (m_dataProviderEntityControllers == null) {
                throw new System.InvalidOperationException(StringTable.Get(19327));
            }
            m_dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }
        public void UnregisterDataConsumer(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer dataConsumer) {
            m_dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }
        public void Dispose() {
            // Held under the same lock as the configuration rebuild, so disposal and a rebuild
            // cannot interleave.
            lock (m_sync) {
                foreach (ISubSystemDevicesDataInterface subDataInterface in m_subDataInterfaces) {
                    subDataInterface.ConfigurationLoaded -= OnConfigurationLoaded;
                    subDataInterface.UnregisterDataConsumer(this);
                }
                m_dataEntitiesByDeviceSubDataInterface.Clear();
                m_dataProviderEntityControllers.Dispose();
            }
        }
        private System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController> GetSourceDataControllers(ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntity lantariaEntity) {
            // SingleOrDefault returns null when no registered provider supplies the identifier and
            // throws InvalidOperationException when more than one does. Example: if only subsystem
            // S1 provides entity X, the result is a one-element array with S1's controller for X.
            ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider sourceProvider = System.Linq.Enumerable.SingleOrDefault<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider>(m_dataConsumerEntityControllers.RegisteredDataProviders, (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider provider) => provider.ProvidedEntities.ContainsKey(lantariaEntity.Identifier));
            if (sourceProvider != null) {
                return new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController[]{m_dataConsumerEntityControllers.GetController(sourceProvider, lantariaEntity.Identifier, (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataCreationFlag)3)};
            }
            // An entity with no source is logged with its name and identifier and yields an empty
            // sequence.
            _logger.Error($"{StringTable.Get(19806)}{lantariaEntity.EntityName}{StringTable.Get(19834)}{lantariaEntity.Identifier}", System.Array.Empty<object>());
            return System.Linq.Enumerable.Empty<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumerEntityController>();
        }
        private void OnConfigurationLoaded(ISubSystemDevicesDataInterface subSystemDevicesDataInterface, System.EventArgs args) {
            lock (m_sync) {
                // A sender that is not one of the subsystems given at construction is rejected
                // with an ArgumentException.
                if (!System.Linq.Enumerable.Contains(m_subDataInterfaces, subSystemDevicesDataInterface)) {
                    throw new System.ArgumentException(StringTable.Get(19833));
                }
                // The current consumers are taken first so they can be unregistered from the old
                // collection and registered on the new one below.
                System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer> consumers = m_dataProviderEntityControllers.Consumers;
                foreach (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer consumer in consumers) {
                    m_dataProviderEntityControllers.UnregisterDataConsumer(consumer);
                }
                m_dataProviderEntityControllers.Dispose();
                ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider subDataProvider = subSystemDevicesDataInterface;
                // Unregistering and registering again binds this manager to the subsystem's
                // freshly loaded configuration.
                subDataProvider.UnregisterDataConsumer(this);
                System.Collections.Generic.IList<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity> dataEntities = m_dataEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface];
                // Only the sending subsystem's list is rebuilt. The lists of other subsystems keep
                // their entities.
                dataEntities.Clear();
                subDataProvider.RegisterDataConsumer(this);
                // OfType keeps only provided entities that are data entities and skips the rest.
                foreach (ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity dataEntity in System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>(subDataProvider.ProvidedEntities.Values)) {
                    dataEntities.Add(dataEntity);
                }
                // Example: S1's list holds a and b, and S2 has just loaded c. The new provider
                // collection is built over a, b and c.
                System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntity> allDataEntities = m_dataEntitiesByDeviceSubDataInterface.SelectMany((System.Collections.Generic.KeyValuePair<ISubSystemDevicesDataInterface, System.Collections.Generic.IList<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>> kv) => kv.Value);
                m_dataProviderEntityControllers = new ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataProviderEntityControllers(this, allDataEntities, GetSourceDataControllers);
                // Controllers are initialized before any consumer is registered again.
                m_dataProviderEntityControllers.InitializeControllers();
                foreach (ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataConsumer consumer in consumers) {
                    m_dataProviderEntityControllers.RegisterDataConsumer(consumer);
                }
            }
        }
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(21224));
    }
}
