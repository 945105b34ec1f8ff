/*
 * Links one entity identifier to one data consumer controller and one data provider, and tracks
 * whether a consumer currently uses that entity. Changes to IsUsed are logged, passed to the
 * OnIsUsedChanging hook for subclasses and then announced through IsUsedChanged. Dispose clears
 * IsUsed before raising Disposed. A factory picks the concrete subclass from the runtime kind of
 * the entity identifier.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    public abstract class DataConsumerEntityController : IDataConsumerEntityController
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataConsumerEntityController));

        private bool _isUsed;

        public event EventHandler<IEntityController> IsUsedChanged;
        public event EventHandler<IDataConsumerEntityController, EventArgs> Disposed;
        public event EventHandler<IEntityController, EventArgs> CurrentValueAsked;

        public Guid Id { get; }
        public ILantariaEntityIdentifier EntityIdentifier { get; }

        public bool IsUsed
        {
            get => _isUsed;
            set
            {
                // Setting the same value again does nothing: no log line, no hook call and no
                // event.
                if (_isUsed != value)
                {
                    _isUsed = value;
                    _logger.Debug($"{GetType().Name}[{EntityIdentifier}]: DataProvider '{ DataProvider.ProviderName}', DataConsumerController '{DataConsumerController.Name}' ({Id}) IsUsed = '{_isUsed}'");
                    // The field already holds the new value when the hook runs. The event is
                    // raised after the hook, with this instance as both sender and argument.
                    OnIsUsedChanging(value);
                    IsUsedChanged?.Invoke(this, this);
                }
            }
        }

        public IDataProvider DataProvider { get; }
        public IDataConsumerController DataConsumerController { get; }

        protected DataConsumerEntityController(IDataConsumerController dataConsumerController, IDataProvider dataProvider, ILantariaEntityIdentifier dataEntityIdentifier)
        {
            // Each instance gets a fresh Id, which appears in every log line written here.
            Id = Guid.NewGuid();
            DataConsumerController = dataConsumerController ?? throw new ArgumentNullException(nameof(dataConsumerController));
            DataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            EntityIdentifier = dataEntityIdentifier ?? throw new ArgumentNullException(nameof(dataEntityIdentifier));

            _logger.Debug($"Created {GetType().Name}[{EntityIdentifier}]: DataProvider '{DataProvider.ProviderName}', DataConsumerController '{DataConsumerController.Name}' ({Id})");
        }

        /// <summary>
        /// By default the flag, the item and the notification are ignored and the answer is simply
        /// IsUsed; subclasses may override this.
        /// </summary>
        public virtual bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation)
        {
            return IsUsed;
        }

        /// <summary>
        /// This only raises CurrentValueAsked; producing the values is left to the event's
        /// subscribers.
        /// </summary>
        public void GetCurrentValues()
        {
            CurrentValueAsked?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Clearing IsUsed first means that subscribers receive IsUsedChanged, if it was true,
            // before Disposed.
            IsUsed = false;
            Disposed?.Invoke(this, EventArgs.Empty);
            _logger.Debug($"Disposed {GetType().Name}[{EntityIdentifier}]: DataProvider '{DataProvider.ProviderName}', DataConsumerController '{DataConsumerController.Name}' ({Id})");
        }

        protected virtual void OnIsUsedChanging(bool newIsUsedValue) { }
    }

    internal static class DataConsumerEntityControllerFactory
    {
        public static IDataConsumerEntityController CreateController(IDataProvider dataProvider, IDataConsumerController dataConsumer, ILantariaEntityIdentifier entity, DataCreationFlag consumedDataType)
        {
            // The first matching case wins, so an identifier that implements several of these
            // interfaces gets the earliest listed controller. Only the data controller receives
            // the creation flag, and unknown identifier kinds throw NotSupportedException.
            switch (entity)
            {
                case ILantariaDataEntityIdentifier data:
                    return new DataConsumerDataEntityController(dataProvider, dataConsumer, data, consumedDataType);
                case ILantariaEventEntityIdentifier events:
                    return new DataConsumerEventEntityController(dataProvider, dataConsumer, events);
                case ILantariaStateEntityIdentifier states:
                    return new DataConsumerStateEntityController(dataProvider, dataConsumer, states);
                case ILantariaStatusEntityIdentifier status:
                    return new DataConsumerStatusEntityController(dataProvider, dataConsumer, status);
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
