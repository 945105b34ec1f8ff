/*
 * Accepts a status item for a consumer only if the base checks pass and its status entity
 * identifier equals the one given at construction; no other state is kept.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events {
    internal class DataConsumerStatusEntityController : DataConsumerEntityController, IDataConsumerStatusEntityController {
        public ILantariaStatusEntityIdentifier EntityIdentifier { get; }

        public DataConsumerStatusEntityController(IDataProvider dataProvider, IDataConsumerController dataConsumerController, ILantariaStatusEntityIdentifier statusEntityIdentifier)
            : base(dataConsumerController, dataProvider, statusEntityIdentifier) {
            EntityIdentifier = statusEntityIdentifier;
        }

        public override bool AskedByConsumer(DataCreationFlag dataCreationFlag, ILantariaItem item, IItemNotificationInformation itemNotificationInformation) {

            // The cast runs before the base check, so a non-status item throws
            // InvalidCastException even when the base would reject it.
            var statusItem = (ILantariaStatusItem)item;
            return base.AskedByConsumer(dataCreationFlag, item, itemNotificationInformation)
                   && Equals(statusItem.EntityIdentifier, EntityIdentifier);
        }
    }
}
