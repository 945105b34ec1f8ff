/*
 * Base for a post processing block that computes its provided entities inside the call that
 * delivers its input data, acting as consumer and provider at once. Initialization creates
 * consumer controllers for incoming data and, when the derived class supplies provided entities,
 * provider controllers that the component also subscribes to itself. Each provided entity's
 * sources are resolved to consumer controllers: sources it provides itself come from this
 * component, the others from the one registered provider that has them. ConsumeData first hands
 * data to the derived AddSynchronousData and then caches it in the provider controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Abstract implementation of a <see cref="ISynchronousPostProcessing"/> which executes the processing of data synchronously.
    /// </summary>
    /// <seealso cref="ISynchronousPostProcessing" />
    public abstract class SynchronousPostProcessing : CoreComponent, ISynchronousPostProcessing
    {
        /// <summary>
        /// The current <see cref="IDataProviderEntityControllers"/> if the component is initialized, otherwise <see langword="null"/>.
        /// </summary>
        protected IDataProviderEntityControllersProvider DataProviderEntityControllersProvider
        {
            // Null before initialization, after uninitialization, and when ProvidedEntities was
            // null at initialization.
            get { return _dataProviderEntityControllers; }
        }

        /// <summary>
        /// Controllers for the data this component consumes, from itself and from other providers.
        /// </summary>
        private DataConsumerEntityControllers _dataConsumerEntityControllers;
        /// <summary>
        /// Controllers that serve the provided entities to registered consumers, including this
        /// component itself.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;

        /// <inheritdoc/>
        /// <remarks>
        /// If a post processing algorithm requires data from other <see cref="IDataProvider">data providers</see> is have to announce this
        /// through <see cref="IDataConsumerEntityController.RequiredUpdateRate"/> and <see cref="IDataHandler.MinimumUpdateRate"/>.
        /// </remarks>
        public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

        /// <inheritdoc/>
        public abstract bool SupportPreBufferedData { get; }

        /// <inheritdoc/>
        public abstract bool SupportHighRateData { get; }

        /// <inheritdoc/>
        public abstract DataHandlerIdentifier Identifier { get; }

        /// <inheritdoc/>
        public abstract IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; }

        /// <inheritdoc/>
        public abstract string Name { get; }

        /// <summary>
        /// Post processes the <paramref name="consumedData"/> synchronously.
        /// </summary>
        /// <param name="dataProvider">The <see cref="IDataProvider"/> which provides <paramref name="consumedData"/>.</param>
        /// <param name="consumedData">The <see cref="IConsumedData"/> to be processed.</param>
        protected abstract void AddSynchronousData(IDataProvider dataProvider, IConsumedData consumedData);

        /// <summary>
        /// Initializes this <see cref="CoreComponent"/>.
        /// </summary>
        protected override void OnInitialize()
        {
            // Consumer controllers are always created, and their events are re-raised as this
            // component's own.
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
            _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

            // The derived ProvidedEntities must already be available when initialization runs; if
            // it is null, no provider controllers exist and RegisterDataConsumer is refused.
            if (ProvidedEntities != null)
            {
                _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);
                // Subscribing to its own provided entities lets one provided entity serve as the
                // source of another within the same component.
                _dataProviderEntityControllers.RegisterDataConsumer(this);
            }
        }

        /// <inheritdoc/>
        protected override bool OnStart()
        {
            // Start always succeeds; controllers are only set up when provided entities existed at
            // initialization.
            _dataProviderEntityControllers?.InitializeControllers();

            return true;
        }

        /// <summary>
        /// Uninitializes this <see cref="CoreComponent"/>.
        /// </summary>
        protected override void OnUninitialize()
        {
            // Both sets of controllers are disposed and cleared, so register calls are refused
            // until the next initialization.
            _dataConsumerEntityControllers?.Dispose();
            _dataConsumerEntityControllers = null;

            _dataProviderEntityControllers?.Dispose();
            _dataProviderEntityControllers = null;
        }

        /// <summary>
        /// Creates the <see cref="IDataProviderEntityControllers"/> instances for the provided <paramref name="providedEntity"/>.
        /// </summary>
        /// <param name="providedEntity">The <see cref="ILantariaEntity"/> to the <see cref="IDataConsumerEntityController">IDataConsumerEntityController(s)</see> for.</param>
        /// <returns>The <see cref="IDataProviderEntityControllers"/> instances.</returns>
        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
        {
            // An entity without source entities gets an empty list and consumes nothing.
            var sourceDataControllers = new List<IDataConsumerEntityController>();

            if (providedEntity.SourceEntities != null)
            {
                foreach (var sourceEntity in providedEntity.SourceEntities)
                {
                    // A source that this component provides itself is consumed from itself, at
                    // standard rate plus pre-buffered data.
                    if (ProvidedEntities.ContainsKey(sourceEntity.Identifier))
                    {
                        sourceDataControllers.Add(_dataConsumerEntityControllers.GetController(this, sourceEntity.Identifier, DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData));
                    }
                    else
                    {
                        // Other sources must come from exactly one other registered provider;
                        // SingleOrDefault throws when two or more provide the same identifier.
                        var otherDataProvider = _dataConsumerEntityControllers.RegisteredDataProviders.SingleOrDefault(p => p != this && p.ProvidedEntities.ContainsKey(sourceEntity.Identifier));
                        if (otherDataProvider != null)
                        {
                            // Data from another provider is requested at standard rate only.
                            sourceDataControllers.Add(_dataConsumerEntityControllers.GetController(otherDataProvider, sourceEntity.Identifier, DataCreationFlag.StandardRateData));
                        }
                        else
                        {
                            // A source with no registered provider makes resolution fail for the
                            // whole entity, so providers must be registered before the lookup.
                            throw new InvalidOperationException($"No data provider could be found for the source entity {sourceEntity}");
                        }
                    }
                }
            }

            return sourceDataControllers;
        }

        /// <inheritdoc/>
        public string ProviderName
        {
            get { return Name; }
        }

        /// <inheritdoc/>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <inheritdoc/>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <inheritdoc/>
        public event EventHandler MinimumUpdateRateChanged;

        /// <inheritdoc/>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        /// <inheritdoc/>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // The derived class processes the data before it is cached in the provider
            // controllers.
            AddSynchronousData(dataProvider, consumedData);
            _dataProviderEntityControllers.CacheItemValues(consumedData);
        }

        /// <inheritdoc/>
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (_dataProviderEntityControllers == null)
            {
                // Registration is refused before initialization, after uninitialization, and when
                // no provided entities existed at initialization.
                throw new InvalidOperationException($"{nameof(IDataProvider.RegisterDataConsumer)} must only be called after initialization and before uninitialization");
            }

            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <inheritdoc/>
        public void UnregisterDataConsumer(IDataConsumer dataConsumer) => _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);

        /// <inheritdoc/>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            if (_dataConsumerEntityControllers == null)
            {
                // The consumer controllers exist only between initialization and uninitialization.
                throw new InvalidOperationException($"{nameof(IDataConsumerController.RegisterDataProvider)} must only be called after initialization and before uninitialization");
            }

            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        /// <inheritdoc/>
        public void UnregisterDataProvider(IDataProvider dataProvider) => _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
    }
}
