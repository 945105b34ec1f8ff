/*
 * Filters state items for a consumer of one state entity and keeps the set of notification types
 * it needs. An item passes when the base checks pass, its identifier matches, its notification
 * type is in that set and its notification information reports a state change. Changes to the set
 * are announced through RequiredNotificationTypesChanged, which DataProviderStateEntityController
 * listens to in order to rebuild its union over used consumers.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States {
    public class DataConsumerStateEntityController : DataConsumerEntityController, IDataConsumerStateEntityController {
        private System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType> _requiredNotificationTypes;

        public event ch.AlraBex.Lantaria.EventHandler<ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IStateEntityController, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType>>> RequiredNotificationTypesChanged;

        /// <summary>
        /// Gets the entity identifier.
        /// </summary>
        public ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntityIdentifier EntityIdentifier { get; }

        /// <summary>
        /// Gets or sets the type of notifications the controller need to work properly.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType> RequiredNotificationTypes {
            get => _requiredNotificationTypes;
            set {
                // Null is stored as an empty set, so every later notification type test fails
                // instead of throwing.
                if (value == null) {
                    value = Enumerable.Empty<LantariaItemNotificationType>();
                }
                // Distinct is deferred: the stored value is a query over the caller's sequence,
                // evaluated again on each read.
                value = value.Distinct();
                if (_requiredNotificationTypes == null || !_requiredNotificationTypes.ContentEquals(value)) {
                    _requiredNotificationTypes = value;
                    RequiredNotificationTypesChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType>>(_requiredNotificationTypes));
                }
            }
        }

        public DataConsumerStateEntityController(IDataProvider dataProvider, IDataConsumerController dataConsumerController, ILantariaStateEntityIdentifier stateEntityIdentifier)
            : base(dataConsumerController, dataProvider, stateEntityIdentifier) {
            EntityIdentifier = stateEntityIdentifier;
            // Starts with every member of LantariaItemNotificationType, so a new consumer accepts
            // all notification types until the set is narrowed.
            _requiredNotificationTypes = Enum.GetValues(typeof(LantariaItemNotificationType)).Cast<LantariaItemNotificationType>();
        }

        public override bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation) {
            // The null check comes first. The casts below then require a state item and a
            // StateItemNotificationInformation; otherwise InvalidCastException is thrown before
            // any other test.
            if (itemNotificationInformation == null) {
                throw new ArgumentNullException("ryvnBmn");
            }

            var stateItem = (ILantariaStateItem)item;
            var info = (StateItemNotificationInformation)itemNotificationInformation;
            return base.AskedByConsumer(dataCreationFlag, item, itemNotificationInformation)
                   && Equals(stateItem.EntityIdentifier, EntityIdentifier)
                   && RequiredNotificationTypes.Contains(itemNotificationInformation.NotificationType)
                   && info.StateChange;
        }
    }
}
