/*
 * Tracks two pieces of state for one state entity: which notification types are required and
 * whether the entity is in use. An event is raised only when either value actually changes. All
 * values of LantariaItemNotificationType are required at the start. AskedByConsumer answers from
 * IsUsed alone, and GetCurrentValues only raises CurrentValueAsked for subscribers to act on.
 * Dispose clears IsUsed before raising Disposed, so IsUsedChanged fires first if the flag was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Utils
{
    internal class DmsStateEntityController : IDataConsumerStateEntityController, IDataConsumerEntityController, IEntityController, IDisposable, IStateEntityController
    {
        private IEnumerable<LantariaItemNotificationType> _requiredNotificationTypes;

        public event ch.AlraBex.Lantaria.EventHandler<IEntityController, EventArgs> CurrentValueAsked;

        public event ch.AlraBex.Lantaria.EventHandler<IDataConsumerEntityController, EventArgs> Disposed;

        public event ch.AlraBex.Lantaria.EventHandler<IStateEntityController, ch.AlraBex.Lantaria.EventArgs<IEnumerable<LantariaItemNotificationType>>> RequiredNotificationTypesChanged;

        public event System.EventHandler<IEntityController> IsUsedChanged;

        public DmsStateEntityController(ILantariaStateEntityIdentifier entityIdentifier, IDataConsumerController dataConsumer)
        {
            EntityIdentifier = entityIdentifier;
            DataConsumerController = dataConsumer;
            // Every enum value is required at the start. Distinct is not applied here.
            _requiredNotificationTypes = Enum.GetValues(typeof(LantariaItemNotificationType)).Cast<LantariaItemNotificationType>();
        }

        public IDataProvider DataProvider { get; }

        public IDataConsumerController DataConsumerController { get; }

        public IEnumerable<LantariaItemNotificationType> RequiredNotificationTypes
        {
            get { return _requiredNotificationTypes; }
            // Null is treated as an empty set, and duplicates are dropped before the comparison.
            // For example, {A, A, B} is stored as A, B. The event fires only when ContentEquals
            // reports a difference from the stored sequence. The stored value is the lazy Distinct
            // query itself.
            set
            {
                if (value == null)
                    value = Enumerable.Empty<LantariaItemNotificationType>();

                value = value.Distinct();

                if (_requiredNotificationTypes == null || !_requiredNotificationTypes.ContentEquals(value))
                {
                    _requiredNotificationTypes = value;
                    RequiredNotificationTypesChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<LantariaItemNotificationType>>(_requiredNotificationTypes));
                }
            }
        }

        private bool _isUsed;

        public bool IsUsed
        {
            get { return _isUsed; }
            set
            {
                // Assigning the current value again raises no event.
                if (_isUsed == value)
                    return;

                _isUsed = value;
                // The controller is passed both as sender and as event argument.
                IsUsedChanged?.Invoke(this, this);
            }
        }

        public ILantariaStateEntityIdentifier EntityIdentifier { get; }

        /// <summary>
        /// Explicit implementation that exposes the typed identifier through the base identifier
        /// interface.
        /// </summary>
        ILantariaEntityIdentifier IEntityController.EntityIdentifier
        {
            get { return EntityIdentifier; }
        }

        public void GetCurrentValues()
        {
            CurrentValueAsked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// All three arguments are ignored. The answer depends only on IsUsed.
        /// </summary>
        public bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation)
        {
            return IsUsed;
        }

        public void Dispose()
        {
            // Clearing IsUsed first lets IsUsedChanged subscribers react before Disposed is
            // raised.
            IsUsed = false;
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }
}
