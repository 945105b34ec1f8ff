using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Common.Driver {
    /// <summary>
    /// Base class for historical events drivers.
    /// </summary>
    public abstract class HistoricalEventsDriver : IDataConsumerController, IDataProvider, IDataHandler {
        private const string NAME = "Historical Events Driver";
        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;

        /// <summary>
        /// The controllers for the data provider entities of this driver.
        /// </summary>
        protected DataProviderEntityControllers DataProviderEntityControllers { get; }

        #region IDataConsumerController

        /// <summary>
        /// Raised if a new data consumer controller was created for a new consumed entity.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <summary>
        /// Raised if a data consuming entity got removed by a consumer.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <summary>
        /// Gets all entity controllers whose entities are consumed by this instance.
        /// </summary>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        #endregion

        #region IDataProvider

        /// <summary>
        /// Gets the name of the data provider.
        /// </summary>
        public string Name => NAME;

        /// <summary>
        /// Is raised if the minimum transmission rate of the data provider changes.
        /// </summary>
        public event EventHandler MinimumUpdateRateChanged;

        /// <summary>
        /// Gets all entities provided by the driver.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; }

        /// <summary>
        /// Not supported by this data provider.
        /// </summary>
        public TimeSpan MinimumUpdateRate => throw new NotSupportedException("This not supported for this data provider.");

        #endregion

        #region IDataHandler

        /// <summary>
        /// The name of the data handler.
        /// </summary>
        public string ProviderName => Name;

        /// <summary>
        /// Gets the unique identifier of this instance.
        /// </summary>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        #endregion

        /// <summary>
        /// Initializes a new instance with the given driver.
        /// Only events entities that will be created by the <paramref name="deviceDriver"/> can be logged.
        /// </summary>
        /// <param name="deviceDriver"></param>
        protected HistoricalEventsDriver(IDeviceDriver deviceDriver) {
            var providedEntities = new List<ILantariaEntity>();

            // Software events and inactive entities are dropped here, so they never appear in
            // ProvidedEntities and can never get a provider controller or be served to consumers.
            providedEntities.AddRange(deviceDriver.Device.GetEventEntities().Where(e => e.Type != LantariaEventType.SystemGenerated && e.IsEntityActive));

            // ToDictionary throws ArgumentException if two event entities share an identifier, so
            // the device must not report duplicates.
            ProvidedEntities = providedEntities.ToDictionary(e => e.Identifier);

            // Initialize data consumption
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // The inner controllers raise events with themselves as sender; forwarding through
            // these lambdas re-raises them on this driver's events, and the null-conditional call
            // skips the raise when nobody subscribed.
            _dataConsumerEntityControllers.ControllerCreated += (o, a) => ControllerCreated?.Invoke(o, a);
            _dataConsumerEntityControllers.ControllerRemoved += (o, a) => ControllerRemoved?.Invoke(o, a);

            // Initialize data provision
            DataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);
            // The driver registers itself as a consumer controller before InitializeControllers
            // runs, so controllers built during initialization can already resolve source
            // controllers through GetSourceDataControllers.
            DataProviderEntityControllers.RegisterDataConsumerController(this);
            DataProviderEntityControllers.InitializeControllers();
        }

        #region Public Methods

        /// <summary>
        /// Registers a data provider that provides entities that are consumed by this instance or this instances consumers.
        /// </summary>
        /// <param name="dataProvider">The provider to register</param>
        /// <exception cref="InvalidOperationException">If the consumer controllers are not initialized.</exception>
        public void RegisterDataProvider(IDataProvider dataProvider) {
            // Both controller fields are assigned in the constructor, so this check only matters
            // if a derived constructor calls in before the base constructor has finished.
            if (_dataConsumerEntityControllers == null) {
                throw new InvalidOperationException("Consumer controllers not initialized.");
            }

            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Removes the provider and it's entities from consumption.
        /// </summary>
        /// <param name="dataProvider"></param>
        public void UnregisterDataProvider(IDataProvider dataProvider) {
            // Unregistering is silent when the controllers are missing, unlike registering, which
            // throws.
            _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Registers a data consumer that consumes entities provided by this instance or this instances providers.
        /// </summary>
        /// <param name="dataConsumer"></param>
        public void RegisterDataConsumer(IDataConsumer dataConsumer) {
            if (DataProviderEntityControllers == null) {
                throw new InvalidOperationException("Provider controllers not initialized.");
            }

            DataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        /// <summary>
        /// Unregisters the given consumer from this instance.
        /// </summary>
        /// <param name="dataConsumer"></param>
        public void UnregisterDataConsumer(IDataConsumer dataConsumer) {
            DataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the requested time range from the given filter.
        /// </summary>
        /// <param name="filter">The filter containing the time range request.</param>
        /// <returns>The time range or UTC now - duration if the request is duration based.</returns>
        protected TimeRange GetTimeRange(EventFilter filter) {
            // Only the first constraint of each kind is used; any further absolute or relative
            // constraints in the filter are ignored.
            var absoluteTimeConstraint = filter.Constraints.OfType<AbsoluteTimeConstraint>().FirstOrDefault();
            var relativeTimeConstraint = filter.Constraints.OfType<RelativeTimeConstraint>().FirstOrDefault();

            TimeRange result = null;

            // An absolute constraint wins over a relative one when both are present, and only its
            // first period is returned; an empty period list yields null.
            if (absoluteTimeConstraint != null) {
                result = absoluteTimeConstraint.Periods.FirstOrDefault();
            } else if (relativeTimeConstraint != null) {
                // Without an explicit end date the range ends at the environment's current time,
                // e.g. a 2 h duration asked at 10:00 gives 08:00 to 10:00.
                var to = relativeTimeConstraint.ToDate ?? LantariaEnvironment.Instance.Now;

                result = new TimeRange(to - relativeTimeConstraint.Duration, to);
            }

            // Null when the filter has neither time constraint, so callers must handle a missing
            // range.
            return result;
        }

        /// <summary>
        /// Adds controllers for event entities to this instance's consumer controllers and the driver's provider controllers.
        /// </summary>
        /// <param name="filter">The filter containing the event entities to add.</param>
        /// <returns>The created data consumer event entity controllers.</returns>
        protected IEnumerable<IDataConsumerEventEntityController> AddDataConsumerEventEntityControllers(EventFilter filter) {
            var consumerEventEntityControllers = new List<IDataConsumerEventEntityController>();

            foreach (var entityIdentifier in filter.EntityIdentifiers) {
                // Identifiers the driver does not provide are skipped silently, so the result can
                // hold fewer controllers than the filter names, or none at all.
                if (DataProviderEntityControllers.TryGetEntityController(entityIdentifier, out var providerEntityController)) {
                    var dataConsumerEventEntityController = _dataConsumerEntityControllers.GetController(this, entityIdentifier);

                    // The controller is marked as used before it is attached, so it counts as in
                    // use as soon as the provider controller holds it.
                    dataConsumerEventEntityController.IsUsed = true;

                    // Add instances data consumption controllers to event entities provider controllers
                    providerEntityController.AddController(dataConsumerEventEntityController);

                    // Add event entities consumer controllers
                    consumerEventEntityControllers.Add(dataConsumerEventEntityController);
                }
            }

            return consumerEventEntityControllers;
        }

        #endregion

        #region Private Helpers

        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity entity) {
            // ToArray evaluates at once, so consumer controllers for all source entities are
            // created, if missing, when this is called, not lazily later.
            return entity.SourceEntities.Select(e => _dataConsumerEntityControllers.GetController(this, e.Identifier, DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)).ToArray();
        }

        #endregion
    }
}
