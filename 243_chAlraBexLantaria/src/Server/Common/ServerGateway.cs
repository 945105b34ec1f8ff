/*
 * Base class for a server gateway that sits between the data consumer side and the data provider
 * side, built on the CoreComponent lifecycle. OnInitialize sets up a consumer-side helper and asks
 * the subclass to build gateway controllers, gateways and provided entities from the active
 * configuration. It registers each controller as a data provider and creates a provider-side
 * helper that resolves source controllers through GetSourceDataControllers. Data passed to
 * ConsumeData or ProvideData is forwarded to the provider-side helper. OnStart starts the
 * controllers, OnStop stops those that are started, and OnUninitialize unregisters and disposes
 * everything and clears all state.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Represents a entity controller server gateway, providing and consuming data.
    /// </summary>
    /// <typeparam name="TGatewayController">Type of gateway controller</typeparam>
    /// <typeparam name="TGateway">Type of gateway</typeparam>
    public abstract class ServerGateway<TGatewayController, TGateway> : CoreComponent, IServerGateway
        where TGatewayController : IGatewayController
        where TGateway : Gateway
    {
        /// <summary>
        /// Static fields in a generic class exist once per closed type, but nameof on a generic
        /// type gives only the simple name, so every closed ServerGateway type logs under the same
        /// name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerGateway<TGatewayController, TGateway>));

        /// <summary>
        /// Only ActiveConfiguration is read, and only once, in OnInitialize.
        /// </summary>
        private readonly IConfigurationManager _configurationManager;
        /// <summary>
        /// Stays null until OnInitialize and after OnUninitialize, and also when OnInitialize found
        /// no active configuration.
        /// </summary>
        private DataProviderEntityControllers? _dataProviderEntityControllers;
        /// <summary>
        /// Created in OnInitialize whether or not an active configuration exists, and cleared again
        /// in OnUninitialize.
        /// </summary>
        private DataConsumerEntityControllers? _dataConsumerEntityControllers;

        /// <summary>
        /// Creates a <see cref="ServerGateway{TGatewayController,TGateway}"/> using specified <see cref="IConfigurationManager"/>.
        /// </summary>
        /// <param name="configurationManager">The <see cref="IConfigurationManager"/> providing the active configuration.</param>
        protected ServerGateway(IConfigurationManager configurationManager)
        {
            // Null is rejected here, so later code can read _configurationManager without checking
            // it.
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
        }

        #region IDataHandler Properties

        /// <inheritdoc />
        public abstract DataHandlerIdentifier Identifier { get; }

        #endregion

        #region IDataProvider Properties

        /// <inheritdoc/>
        public abstract string ProviderName { get; }

        #endregion

        #region IDataConsumer Properties

        /// <inheritdoc />
        public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

        #endregion

        #region IDataConsumer Methods

        /// <inheritdoc />
        public abstract List<(DateTime TimeOfLastProcessedDataRange, DateTime LastInformationImportDate, LantariaConfigurationIdentifier Identifier)> GetLastImportedDataTimestampForSpecifiedEntities(
            IEnumerable<ILantariaEntity?> entities);

        /// <inheritdoc />
        public event EventHandler? MinimumUpdateRateChanged;

        #endregion

        #region IDataConsumerController Properties

        /// <inheritdoc />
        public abstract string Name { get; }

        #endregion

        /// <summary>
        /// Generate specified number of <typeparamref name="TGatewayController"/> and initialize them.
        /// </summary>
        /// <param name="configuration">Active <see cref="LantariaConfiguration"/> the controllers shall be mapped against.</param>
        /// <param name="gateways">Returns generated <see cref="Gateway"/> <see cref="IEnumerable{T}"/>.</param>
        /// <param name="providedEntities">Returns <see cref="IDictionary{TKey,TValue}"/> with signals provided by specified <typeparamref name="TGatewayController"/>.</param>
        /// <returns>Generated <see cref="IEnumerable{T}"/> of <typeparamref name="TGatewayController"/>.</returns>
        protected abstract IEnumerable<TGatewayController> CreateAndInitializeGatewayControllers(LantariaConfiguration configuration,
            out IEnumerable<TGateway> gateways,
            out IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> providedEntities);

        /// <summary><see cref="EventHandler{TSender,TEventArgs}"/> of controller addition.</summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerCreated;

        /// <summary><see cref="EventHandler{TSender,TEventArgs}"/> of controller removal.</summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerRemoved;

        /// <summary>
        /// The <see cref="IEnumerable{T}"/> of <typeparamref name="TGatewayController"/> to process the signals.
        /// </summary>
        protected IEnumerable<TGatewayController> GatewayControllers { get; private set; }

        /// <summary>
        /// All signals provided by the <see cref="ServerGateway{TGatewayController,TGateway}"/>.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; protected set; }

        /// <summary>
        /// A copy of the instances being created upon <see cref="CreateAndInitializeGatewayControllers"/>.
        /// </summary>
        public IEnumerable<TGateway> ManagedGateways { get; private set; }

        #region IDataConsumer Methods

        /// <inheritdoc />
        public void RegisterDataConsumer(IDataConsumer? dataConsumer)
        {
            // Registering fails loudly before initialization, and also when no active
            // configuration existed, because the provider-side helper is never built then.
            if (_dataProviderEntityControllers == null)
                throw new InvalidOperationException($"Register called despite {nameof(OnInitialize)} was not yet called.");

            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <inheritdoc />
        public void UnregisterDataConsumer(IDataConsumer? dataConsumer)
        {
            // Unlike RegisterDataConsumer, this is a silent no-op when the provider-side helper
            // does not exist.
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        #region IDataConsumerController Properties

        /// <inheritdoc />
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        #endregion

        #endregion

        #region IDataProvider Methods

        /// <inheritdoc />
        public void RegisterDataProvider(IDataProvider? dataProvider)
        {
            if (_dataConsumerEntityControllers == null)
                throw new InvalidOperationException($"Register called despite {nameof(OnInitialize)} was not yet called.");

            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        /// <inheritdoc />
        public void UnregisterDataProvider(IDataProvider? dataProvider)
        {
            _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
        }

        /// <inheritdoc />
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // The dataProvider argument is ignored: incoming data goes straight out through the
            // provider-side helper to this gateway's own consumers.
            _dataProviderEntityControllers.ProvideData(consumedData);
        }

        #endregion

        /// <summary>
        /// Called when <see cref="CoreComponent.Initialize"/> is called.
        /// </summary>
        protected override void OnInitialize()
        {
            // This helper is created before the configuration check, so it exists even when no
            // gateway controllers are created.
            _dataConsumerEntityControllers = new(this);
            // The handlers are attached before any provider is registered, so controller events
            // raised during registration below are already forwarded. The inner sender is passed
            // on unchanged.
            _dataConsumerEntityControllers.ControllerCreated += (controller, args) => ControllerCreated?.Invoke(controller, args);
            _dataConsumerEntityControllers.ControllerRemoved += (controller, args) => ControllerRemoved?.Invoke(controller, args);
            
            // Without an active configuration, GatewayControllers, ManagedGateways and
            // ProvidedEntities stay null, and OnStart later returns false.
            if (_configurationManager.ActiveConfiguration is { } activeConfiguration)
            {
                GatewayControllers = CreateAndInitializeGatewayControllers(activeConfiguration, out IEnumerable<TGateway> gateways, out IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> providedEntities);
                
                ManagedGateways = gateways;
                ProvidedEntities = providedEntities;

                // GetSourceDataControllers is handed over as the lookup for an entity's source
                // controller. It searches the providers registered on the next lines.
                _dataProviderEntityControllers = new(this, ProvidedEntities, GetSourceDataControllers);

                // Each gateway controller becomes a provider on the consumer side. That makes its
                // ProvidedEntities visible to GetSourceDataControllers.
                foreach (TGatewayController gatewayController in GatewayControllers)
                    RegisterDataProvider(gatewayController);
            }
        }

        /// <summary>
        /// Called when <see cref="CoreComponent.Uninitialize"/> is called.
        /// </summary>
        protected override void OnUninitialize()
        {
            // The null check covers uninitializing after an initialization that had no active
            // configuration.
            if (GatewayControllers != null)
            {
                foreach (TGatewayController gatewayController in GatewayControllers)
                {
                    // The try sits inside the loop, so one controller failing to unregister or
                    // dispose is logged and does not stop the cleanup of the rest.
                    try
                    {
                        UnregisterDataProvider(gatewayController);
                        gatewayController.Dispose();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                }
            }

            // State is cleared only after every controller has been processed, because the loop
            // above enumerates GatewayControllers.
            GatewayControllers = null;
            ProvidedEntities = null;
            ManagedGateways = null;

            // This gateway is unregistered as a consumer controller before the helper is disposed.
            _dataProviderEntityControllers?.UnregisterDataConsumerController(this);
            _dataProviderEntityControllers?.Dispose();
            _dataProviderEntityControllers = null;

            _dataConsumerEntityControllers?.Dispose();
            _dataConsumerEntityControllers = null;
        }

        /// <summary>
        /// Called when <see cref="CoreComponent.Start"/> is called.
        /// </summary>
        protected sealed override bool OnStart()
        {
            // A null ProvidedEntities means OnInitialize ran without an active configuration.
            if (ProvidedEntities != null)
            {
                // An empty controller list still counts as a successful start. In that case
                // InitializeControllers is skipped.
                if (GatewayControllers.Any() == false)
                {
                    _logger.Information("No {GatewayController} are being initialized", Name);
                    
                    return true;
                }

                // The provider-side controllers are initialized before any gateway controller
                // starts.
                _dataProviderEntityControllers.InitializeControllers();

                foreach (TGatewayController gatewayController in GatewayControllers)
                    gatewayController.Start();

                _logger.Information("{GatewayControllerCount} {GatewayController} are being started", Name, GatewayControllers.Count());

                return true;
            }

            _logger.Information("{GatewayController} has no active configuration, not starting", Name);

            return false;
        }

        /// <summary>
        /// Called when <see cref="CoreComponent.Stop"/> is called.
        /// </summary>
        protected sealed override void OnStop()
        {
            if (GatewayControllers != null)
            {
                foreach (TGatewayController gatewayController in GatewayControllers)
                {
                    try
                    {
                        // Only started controllers are stopped. Each call is wrapped so one
                        // failure does not leave the others running.
                        if (gatewayController.Started)
                            gatewayController.Stop();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                }

                // OnStop keeps controllers and state intact, so only OnUninitialize releases them.
                _logger.Information("{GatewayController} have been stopped", Name);
            }
        }

        /// <summary>
        /// Provides data of specified entities to registered data consumers.
        /// </summary>
        /// <param name="consumedData">Data to provide.</param>
        protected void ProvideData(IConsumedData consumedData)
        {
            // For subclasses to push their own data. This needs OnInitialize to have run with an
            // active configuration.
            _dataProviderEntityControllers.ProvideData(consumedData);
        }

        /// <summary>
        /// Gets the source data (i.e. <see cref="IDataConsumerEntityController"/>) for specified <see cref="ILantariaEntity"/>.
        /// </summary>
        /// <returns>The source <see cref="IDataConsumerEntityController"/>.</returns>
        /// <exception cref="InvalidOperationException">No registered data provider provides specified entity.</exception>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
        {
            // Example: providers A and B are registered, and only A lists entity X, so the result
            // is a one-element array holding A's StandardRateData controller for X. If both listed
            // X, SingleOrDefault itself would throw InvalidOperationException.
            if (_dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p => p.ProvidedEntities.ContainsKey(providedEntity.Identifier)) is { } dataProvider)
                return new[] { _dataConsumerEntityControllers.GetController(dataProvider, providedEntity.Identifier, DataCreationFlag.StandardRateData) };

            // The same message is logged and then thrown, so the failure is recorded even if the
            // caller swallows the exception.
            _logger.Error($"No data consumer for entity {providedEntity.EntityName}: {providedEntity.Identifier}");
            throw new InvalidOperationException($"No data consumer for entity {providedEntity.EntityName}: {providedEntity.Identifier}");
        }
    }
}
