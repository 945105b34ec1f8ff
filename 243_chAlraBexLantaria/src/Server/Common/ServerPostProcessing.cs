/*
 * Runs a set of post processing blocks as one core component that sits between outside data
 * providers, the blocks and downstream consumers. On initialization a derived class builds the
 * blocks and their provided entities from the active configuration. This component subscribes to
 * each block, so block output arrives in ConsumeData and goes on to the provider entity
 * controllers that serve registered consumers. Providers from outside are forwarded to every
 * block, while blocks registering as providers are tracked here so each provided entity can be
 * traced back to its block. Registration is only accepted between initialization and
 * uninitialization, and start checks licenses before starting anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Server.Common.Properties;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Implementation of a <see cref="ICoreComponent"/> which serves to easily integrate the execution of post processing blocks.
    /// </summary>
    /// <seealso cref="ICoreComponent" />
    /// <seealso cref="IServerPostProcessing" />
    /// <seealso cref="IDataConsumer" />
    /// <seealso cref="IDataProvider" />
    /// <seealso cref="IDataConsumerController"/>
    [PublicAPI]
    public abstract class ServerPostProcessing : CoreComponent, IServerPostProcessing, IDataConsumer, IDataProvider
    {
        /// <summary>
        /// Logger of this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerPostProcessing));

        /// <summary>
        /// The <see cref="IConfigurationManager"/> used to provide configuration objects.
        /// </summary>
        private readonly IConfigurationManager _configurationManager;

        /// <summary>
        /// Post processing algorithms which are to be executed with the <see cref="ComponentId"/> of this <see cref="CoreComponent"/>.
        /// </summary>
        private IEnumerable<IPostProcessing> _postProcessors;

        /// <summary>
        /// Holds the consumer entity controllers of this class.
        /// </summary>
        private DataConsumerEntityControllers _dataConsumerEntityControllers;

        /// <summary>
        /// Holds the entity controllers of this class and handles the state changes.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;

        /// <inheritdoc/>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        /// <inheritdoc/>
        public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

        /// <inheritdoc/>
        public abstract string Name { get; }

        /// <inheritdoc/>
        public abstract DataCreationFlag ConsumedDataType { get; }

        /// <inheritdoc/>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <inheritdoc/>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <inheritdoc/>
        public event EventHandler MinimumUpdateRateChanged;

        /// <summary>
        /// Gets the entity controllers of the provided entities.
        /// </summary>
        protected IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> ProvidedEntityControllers
        {
            // Usable only after an initialization that found an active configuration and before
            // uninitialization, since the field is null otherwise.
            get { return _dataProviderEntityControllers.EntityControllerByEntityIdentifier; }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// This components forwards to all <see cref="IPostProcessing"/> blocks managed by this component.
        /// </remarks>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        /// <inheritdoc/>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; private set; }

        /// <inheritdoc/>
        public string ProviderName
        {
            get { return Name; }
        }

        /// <summary>
        /// Instantiates a new <see cref="ServerPostProcessing"/>. 
        /// </summary>
        /// <param name="configurationManager">The <see cref="IConfigurationManager"/> to be used in this component.</param>
        protected ServerPostProcessing(IConfigurationManager configurationManager)
        {
            // The manager is only read later, in OnInitialize, so a null argument is rejected here
            // rather than failing there.
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
        }

        /// <inheritdoc/>
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            // The provider controllers exist only after an initialization that found an active
            // configuration, so registering before that, after uninitialization or without a
            // configuration is rejected.
            if (_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException($"{nameof(IDataProvider.RegisterDataConsumer)} must only be called after initialization and before uninitialization");
            }

            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <inheritdoc/>
        public void UnregisterDataConsumer(IDataConsumer dataConsumer) => _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);

        /// <inheritdoc/>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // Providers are split by kind: blocks created by this component feed its own consumer
            // controllers, and all other providers are handed to the blocks.
            switch (dataProvider)
            {
                // A block registers here as a provider of the entities it computes;
                // GetSourceDataControllers later looks it up among these registered providers.
                case IPostProcessing _:
                    if (_dataConsumerEntityControllers == null)
                    {
                        throw new InvalidOperationException($"{nameof(IDataConsumerController.RegisterDataProvider)} must only be called after initialization and before uninitialization");
                    }
                    _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
                    break;
                // Any provider that is not a block arrives here when no blocks exist, which is
                // before initialization, after uninitialization, or when no configuration was
                // active.
                case var x when _postProcessors == null:
                    throw new InvalidOperationException($"{nameof(IDataConsumerController.RegisterDataProvider)} must only be called after initialization and before uninitialization");
                default:
                    // Each block receives the outside provider itself, so blocks read their input
                    // data directly rather than through this component.
                    _postProcessors.ForEach(p => p.RegisterDataProvider(dataProvider));
                    break;
            }
        }

        /// <inheritdoc/>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            switch (dataProvider)
            {
                case IPostProcessing x:
                    // Mirrors the block branch of RegisterDataProvider.
                    _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
                    break;
                default:
                    // The null-conditional call makes unregistering an outside provider after
                    // uninitialization do nothing.
                    _postProcessors?.ForEach(p => p.UnregisterDataProvider(dataProvider));
                    break;
            }
        }

        /// <inheritdoc/>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData) => _dataProviderEntityControllers.ProvideData(consumedData);

        /// <inheritdoc/>
        protected override void OnInitialize()
        {
            // Consumer controllers are created whether or not a configuration is active, and their
            // events are re-raised as this component's own.
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
            _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

            // With no active configuration, no blocks, provided entities or provider controllers
            // are created; OnStart then reports the component as not started.
            var lantariaConfiguration = _configurationManager.ActiveConfiguration;
            if (lantariaConfiguration != null)
            {
                // The derived class returns the blocks and, through the out parameter, the
                // entities they provide; both are set together, so blocks exist whenever
                // ProvidedEntities is set.
                _postProcessors = CreatePostProcessors(lantariaConfiguration, out var providedEntities);

                // Keyed by identifier; two entities with the same identifier make ToDictionary
                // throw and stop initialization.
                ProvidedEntities = providedEntities.ToDictionary(e => e.Identifier);
                // GetSourceDataControllers is the callback that links each provided entity to the
                // consumer controller of the block producing it.
                _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);

                foreach (var p in _postProcessors)
                {
                    // Subscribing to every block routes their output into ConsumeData, which
                    // passes it to the provider controllers.
                    p.RegisterDataConsumer(this);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnUninitialize()
        {
            if (_postProcessors != null)
            {
                // Each block is unsubscribed before it is disposed, and the list is cleared so
                // that later register calls are refused.
                foreach (var p in _postProcessors)
                {
                    p.UnregisterDataConsumer(this);
                    p.Dispose();
                }

                _postProcessors = null;
            }

            _dataConsumerEntityControllers?.Dispose();
            _dataConsumerEntityControllers = null;

            _dataProviderEntityControllers?.Dispose();
            _dataProviderEntityControllers = null;
            ProvidedEntities = null;
        }

        /// <inheritdoc/>
        protected override bool OnStart()
        {
            // The base suite license is checked first; without it starting throws a
            // LicenseException instead of returning false.
            if (LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, KnownProductCode.Lantaria2SuiteEngBase))
            {
                // ProvidedEntities is null only when no configuration was active at
                // initialization.
                if (ProvidedEntities != null)
                {
                    // An empty set of blocks counts as a successful start, with nothing to run and
                    // no further license check.
                    if (!_postProcessors.Any())
                    {
                        _logger.Information(Properties.Resources.Log_NoPostProcessingBlocksFound, Name);
                        return true;
                    }

                    // The derived license check applies only when there is at least one block to
                    // run.
                    if (!CheckLicense())
                    {
                        _logger.Warning(Properties.Resources.PostProcessingServer_Log_NoLicense, Name);
                        return false;
                    }

                    // Controllers are set up after both checks pass and before any block starts.
                    _dataProviderEntityControllers.InitializeControllers();

                    foreach (var p in _postProcessors)
                    {
                        p.Start();
                    }

                    // Count enumerates the blocks again to log how many were started.
                    _logger.Information(Properties.Resources.Log_Started, Name, _postProcessors.Count());
                    return true;
                }

                // Reached only when initialization found no active configuration.
                _logger.Information(Properties.Resources.PostProcessingServer_Log_NoEntities, Name);
                // We have no valid configuration so we return that we have stopped again
                return false;
            }

            throw new LicenseException(LantariaProductInfoParser.Instance.Guid, KnownProductCode.Lantaria2SuiteEngBase, Properties.Resources.ResourceManager, nameof(Properties.Resources.Exception_NoLicense),
                this.ComponentId.Name);
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
            if (_postProcessors != null)
            {
                // Each block is stopped in its own try block, so one failing block is logged and
                // the rest are still stopped.
                foreach (var p in _postProcessors)
                {
                    try
                    {
                        p.Stop();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }

                _logger.Information(Properties.Resources.Log_Stopped, Name);
            }
        }

        /// <inheritdoc cref="IServerPostProcessing.CheckLicense"/>
        protected abstract bool CheckLicense();

        /// <inheritdoc cref="IServerPostProcessing.CreatePostProcessors"/>
        protected abstract IEnumerable<IPostProcessing> CreatePostProcessors(LantariaConfiguration configuration, out IEnumerable<ILantariaEntity> providedEntities);

        /// <summary>
        /// Gets the provided <see cref="ILantariaEntity">entities</see> within <paramref name="serverProcessingBlocks"/>.
        /// </summary>
        /// <param name="serverProcessingBlocks">The <see cref="ServerProcessingBlock"/>s to extract the information from.</param>
        /// <returns>The <see cref="ILantariaEntity">entities</see> provided by <paramref name="serverProcessingBlocks"/>.</returns>
        protected IEnumerable<ILantariaEntity> GetProvidedEntitiesFromServerProcessingBlocks(IEnumerable<ServerProcessingBlock> serverProcessingBlocks)
        {
            // Dependant data entities and inactive entities are left out of the provided set.
            var dataEntities = serverProcessingBlocks
                .SelectMany(d => d.GetEntities<IDataEntity>().Values)
                .Where(e => !(e is IDependantDataEntity) && e.IsEntityActive);

            // Events of type DataDiagnostic and inactive events are not provided.
            var eventEntities = serverProcessingBlocks
                .SelectMany(d => d.GetEventEntities())
                .Where(e => e.Type != LantariaEventType.DataDiagnostic && e.IsEntityActive);

            // Calculated states are not possible for the moment
            var stateEntities = serverProcessingBlocks
                .SelectMany(d => d.GetStateEntities())
                .Where(e => e.IsEntityActive);

            // OfType casts the data entities to ILantariaEntity so the three sets can be joined;
            // Union drops duplicates by default equality, and ToArray fixes the result so it is
            // not enumerated again.
            return dataEntities.OfType<ILantariaEntity>().Union(eventEntities).Union(stateEntities).ToArray();
        }

        /// <summary>
        /// Creates the <see cref="IDataProviderEntityControllers"/> instances for the provided <paramref name="providedEntity"/>.
        /// </summary>
        /// <param name="providedEntity">The <see cref="ILantariaEntity"/> to the <see cref="IDataConsumerEntityController">IDataConsumerEntityController(s)</see> for.</param>
        /// <returns>The <see cref="IDataProviderEntityControllers"/> instances.</returns>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
        {
            // SingleOrDefault returns null when no registered block provides the identifier,
            // handled below, and throws when two or more do, so each entity must come from exactly
            // one registered block.
            var dataProvider = _dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p => p.ProvidedEntities.ContainsKey(providedEntity.Identifier));
            if (dataProvider != null)
            {
                // Exactly one consumer controller is returned, asking for data of the derived
                // class's ConsumedDataType.
                return new[] { _dataConsumerEntityControllers.GetController(dataProvider, providedEntity.Identifier, ConsumedDataType) };
            }

            throw new InvalidOperationException(
                $"No data provider could be found for the provided entity {providedEntity.Identifier}");
        }
    }
}
