/*
 * Bridges sub-system device data interfaces to downstream consumers of device states. Upstream
 * providers are kept in the consumer controller set, and consumed data goes straight to the
 * provider controller set, which serves downstream consumers. When a sub-interface raises
 * ConfigurationLoaded, its state entities are collected again and the provider set is rebuilt over
 * the state entities of all sub-interfaces, with existing consumers carried over. The provider set
 * resolves each entity's source through GetSourceDataControllers. The configuration handler and
 * Dispose share one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.States
{
    public class DevicesLiveStatesManager : IDataConsumer, IDataConsumerController, IDataHandler, IDataProvider, IDisposable
    {
        #region Fields
        /// <summary>
        /// Serialises OnConfigurationLoaded and Dispose, which both dispose or replace the provider
        /// controller set and edit the entity lists.
        /// </summary>
        private readonly object m_sync = new object();

        /// <summary>
        /// One list per sub-interface, holding the state entities it provided at its last
        /// configuration load; keys are added once in the constructor.
        /// </summary>
        private readonly Dictionary<ISubSystemDevicesDataInterface, IList<ILantariaStateEntity>>
            m_stateEntitiesByDeviceSubDataInterface = new Dictionary<ISubSystemDevicesDataInterface, IList<ILantariaStateEntity>>();

        /// <summary>
        /// Not readonly because each configuration load disposes it and builds a new one.
        /// </summary>
        private DataProviderEntityControllers m_dataProviderEntityControllers;
        /// <summary>
        /// Holds the upstream providers and the controllers requested from them; its created and
        /// removed events are re-raised by this class with the same sender and arguments.
        /// </summary>
        private readonly DataConsumerEntityControllers m_dataConsumerEntityControllers;

        private readonly IEnumerable<ISubSystemDevicesDataInterface> m_subDataInterfaces;
        #endregion
        #region Events

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;
        public event EventHandler MinimumUpdateRateChanged;
        #endregion

        #region Properties

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
            => m_dataConsumerEntityControllers.ConsumedEntityControllers;
        #endregion

        public string Name => "DalneTor";

        public DataHandlerIdentifier Identifier { get; } =
            new DataHandlerIdentifier(new Guid("dde96540-f0f5-43d8-933b-57cd7f80567f"));

        internal DevicesLiveStatesManager(IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces)
        {
            m_dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            m_dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
            m_dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

            m_subDataInterfaces = subDataInterfaces;

            foreach (var subDataInterface in m_subDataInterfaces)
            {
                m_stateEntitiesByDeviceSubDataInterface.Add(subDataInterface, new List<ILantariaStateEntity>());
                subDataInterface.ConfigurationLoaded += OnConfigurationLoaded;
            }

            // Starts with no entities, so nothing is provided until OnConfigurationLoaded builds a
            // set from loaded state entities.
            m_dataProviderEntityControllers = new DataProviderEntityControllers(this, [], GetSourceDataControllers);
        }

        #region Methods

        /// <summary>
        /// GetSourceDataControllers later searches the providers registered here by entity
        /// identifier.
        /// </summary>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            if (m_dataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException("Controllers are not initialized");
            }

            m_dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider) =>
            m_dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);

        /// <summary>
        /// The source provider argument is not used; the data goes to whichever provider set is
        /// current at the time of the call.
        /// </summary>
        public void ConsumeData(IDataProvider sourceProvider, IConsumedData consumedData) =>
            m_dataProviderEntityControllers.ProvideData(consumedData);

        // Interface IDataProvider (for SubSystems)
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (m_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException("Controllers are not initialized");
            }

            // Consumers registered here are moved onto each new provider set by
            // OnConfigurationLoaded.
            m_dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        public void UnregisterDataConsumer(IDataConsumer dataConsumer) =>
            m_dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);

        /// <summary>
        /// Unsubscribes from each sub-interface before disposing the provider set, so a later
        /// ConfigurationLoaded cannot rebuild it.
        /// </summary>
        public void Dispose()
        {
            lock (m_sync)
            {
                foreach (var subDataInterface in m_subDataInterfaces)
                {
                    subDataInterface.ConfigurationLoaded -= OnConfigurationLoaded;
                    subDataInterface.UnregisterDataConsumer(this);
                }

                m_dataProviderEntityControllers.Dispose();
                m_stateEntitiesByDeviceSubDataInterface.Clear();
            }
        }

        /// <summary>
        /// Finds the one registered provider whose ProvidedEntities contains the entity's
        /// identifier and requests a single controller with standard-rate and pre-buffered flags.
        /// SingleOrDefault throws InvalidOperationException if two providers list the identifier;
        /// if none does, an error is logged and an empty sequence is returned, leaving the entity
        /// without a source.
        /// </summary>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity lantariaEntity)
        {
            var dataProvider =
                m_dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p =>
                    p.ProvidedEntities.ContainsKey(lantariaEntity.Identifier));

            if (dataProvider != null)
            {
                return [
                    m_dataConsumerEntityControllers.GetController(dataProvider, lantariaEntity.Identifier,
                    DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)
                ];
            }

            _logger.Error($"The client data interface doesn't support {lantariaEntity.EntityName} {lantariaEntity.Identifier}");
            return [];
        }

        /// <summary>
        /// Consumers are read from the old set and unregistered before it is disposed, then
        /// registered on the new set only after InitializeControllers has run.
        /// </summary>
        private void OnConfigurationLoaded(ISubSystemDevicesDataInterface subSystemDevicesDataInterface,
            EventArgs args)
        {
            lock (m_sync)
            {
                // Only sub-interfaces passed to the constructor are accepted; any other sender
                // throws ArgumentException.
                if (!m_subDataInterfaces.Contains(subSystemDevicesDataInterface))
                {
                    throw new ArgumentException("Unmatching DataInterface");
                }

                var consumers = m_dataProviderEntityControllers.Consumers;

                foreach (var consumer in consumers)
                {
                    m_dataProviderEntityControllers.UnregisterDataConsumer(consumer);
                }

                m_dataProviderEntityControllers.Dispose();

                // Re-registers this manager with the reloaded sub-interface; its entity list is
                // emptied between the two calls and refilled below.
                subSystemDevicesDataInterface.UnregisterDataConsumer(this);
                m_stateEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface].Clear();

                subSystemDevicesDataInterface.RegisterDataConsumer(this);

                // Only entities implementing ILantariaStateEntity are kept; for example, a
                // sub-interface providing 3 entities of which 2 are state entities contributes 2
                // entries.
                foreach (var stateEntity in
                         subSystemDevicesDataInterface.ProvidedEntities.Values.OfType<ILantariaStateEntity>())
                {
                    m_stateEntitiesByDeviceSubDataInterface[subSystemDevicesDataInterface].Add(stateEntity);
                }

                // The new set covers every sub-interface's list, not only the reloaded one: with
                // two sub-interfaces holding 4 and 2 state entities it receives 6.
                m_dataProviderEntityControllers = new DataProviderEntityControllers(this,
                    m_stateEntitiesByDeviceSubDataInterface.SelectMany(kv => kv.Value),
                    GetSourceDataControllers);

                m_dataProviderEntityControllers.InitializeControllers();

                foreach (var consumer in consumers)
                {
                    m_dataProviderEntityControllers.RegisterDataConsumer(consumer);
                }
            }
        }
        #endregion

        #region #IDataProvider
        /// <summary>
        /// Read from whichever provider set is current, so it changes after each configuration
        /// load.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities =>
            m_dataProviderEntityControllers.ProvidedEntities;

        public TimeSpan MinimumUpdateRate => TimeSpan.Zero;
        #endregion

        #region #IProviderWithName
        public string ProviderName => Name;
        #endregion

        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("ClientDevicesStatesManager");
    }
}
