/*
 * Tracks one state entity for a data consumer: which notification types it requires and whether it
 * is in use. Changes to either raise their event only when the value actually differs.
 * GetCurrentValues only raises a request event. Dispose clears the in-use flag before signalling
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.Xnp
{
    internal class XnpStateEntityController : IDataConsumerStateEntityController
    {
        public IDataProvider DataProvider { get; }
        public IDataConsumerController DataConsumerController { get; }

        private IEnumerable<LantariaItemNotificationType> _requiredNotificationTypes;

        public IEnumerable<LantariaItemNotificationType> RequiredNotificationTypes
        {
            get => _requiredNotificationTypes;
            set
            {
                // A null assignment is treated as requiring no notification types.
                if (value == null)
                {
                    value = Enumerable.Empty<LantariaItemNotificationType>();
                }
                // Duplicates are dropped before the comparison and before the value is stored.
                value = value.Distinct();
                // The event fires when nothing was stored yet or when the content differs.
                // Assigning an equal set again stays silent.
                if (_requiredNotificationTypes == null || !_requiredNotificationTypes.ContentEquals(value))
                {
                    _requiredNotificationTypes = value;
                    RequiredNotificationTypesChanged?.Invoke(this, new EventArgs<IEnumerable<LantariaItemNotificationType>>(_requiredNotificationTypes));
                }
            }
        }


        /// <summary>
        /// Only raises CurrentValueAsked; this method fetches nothing itself.
        /// </summary>
        public void GetCurrentValues()
        {
            CurrentValueAsked?.Invoke(this, EventArgs.Empty);
        }


        private bool _isUsed;

        public bool IsUsed
        {
            get => _isUsed;
            set
            {
                // Assigning the current value again raises no IsUsedChanged event.
                if (_isUsed != value)
                {
                    _isUsed = value;
                    IsUsedChanged?.Invoke(this, this);
                }
            }
        }
        public ILantariaStateEntityIdentifier EntityIdentifier { get; }
        ILantariaEntityIdentifier IEntityController.EntityIdentifier => EntityIdentifier;

        public event ch.AlraBex.Lantaria.EventHandler<IDataConsumerEntityController, System.EventArgs> Disposed;
        public event ch.AlraBex.Lantaria.EventHandler<IEntityController, System.EventArgs> CurrentValueAsked;
        public event ch.AlraBex.Lantaria.EventHandler<IStateEntityController, EventArgs<IEnumerable<LantariaItemNotificationType>>> RequiredNotificationTypesChanged;
        public event EventHandler<IEntityController> IsUsedChanged;

        public XnpStateEntityController(ILantariaStateEntityIdentifier entityIdentifier, IDataConsumerController dataConsumer)
        {
            EntityIdentifier = entityIdentifier;
            DataConsumerController = dataConsumer;

            // At the start, every defined value of the enum is required, until the setter narrows
            // the set.
            _requiredNotificationTypes = Enum.GetValues(typeof(LantariaItemNotificationType)).Cast<LantariaItemNotificationType>();
        }

        /// <summary>
        /// The answer ignores the flag, the item and the notification details, and depends only on
        /// IsUsed.
        /// </summary>
        public bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation)
        {
            return IsUsed;
        }

        public void Dispose()
        {
            // Clearing IsUsed first raises IsUsedChanged if the entity was in use; Disposed
            // follows after it.
            IsUsed = false;
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }
}
