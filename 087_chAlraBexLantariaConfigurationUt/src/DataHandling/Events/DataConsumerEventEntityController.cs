/*
 * Accepts an event item for a consumer only if the base checks pass and the item belongs to the
 * event entity given at construction; no other state is kept.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events {
    public class DataConsumerEventEntityController : DataConsumerEntityController, IDataConsumerEventEntityController {
        /// <summary>
        /// Gets the entity identifier.
        /// </summary>
        public ILantariaEventEntityIdentifier EntityIdentifier { get; }

        public DataConsumerEventEntityController(IDataProvider dataProvider, IDataConsumerController dataConsumerController, ILantariaEventEntityIdentifier eventEntityIdentifier)
            : base(dataConsumerController, dataProvider, eventEntityIdentifier) {
            EntityIdentifier = eventEntityIdentifier;
        }

        public override bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation) {

            // A non-event item makes this cast throw InvalidCastException before the base check
            // runs. The static Equals also treats two null identifiers as equal.
            var eventItem = (ILantariaEventItem)item;
            return base.AskedByConsumer(dataCreationFlag, item, itemNotificationInformation)
                   && Equals(eventItem.EntityIdentifier, EntityIdentifier);
        }
    }
}
