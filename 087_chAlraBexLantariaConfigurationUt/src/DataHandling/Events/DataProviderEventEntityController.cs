/*
 * Provider-side controller for an event entity that keeps the entity and exposes its identifier.
 * Unlike the data and state providers, it aggregates nothing from its consumers. All four hooks
 * are empty, so registering or unregistering a consumer and HandleIsUsedChanged recompute nothing.
 * The args passed to SetDefaultPropertiesValuesToSourceControllers keep whatever values they
 * already had.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events {
    public class DataProviderEventEntityController : DataProviderEntityController<IDataConsumerEventEntityController>, IDataProviderEventEntityController {
        /// <summary>
        /// Gets the encapsulated event entity.
        /// </summary>
        public ILantariaEventEntity Entity { get; }

        /// <summary>
        /// Gets the entity identifier.
        /// </summary>
        public ILantariaEventEntityIdentifier EntityIdentifier => Entity.Identifier;

        public DataProviderEventEntityController(ILantariaEventEntity eventEntity, IDataProvider dataProvider, IEnumerable<IDataConsumerEntityController> dataConsumerSourceControllers)
            : base(eventEntity, dataProvider, dataConsumerSourceControllers) {
            Entity = eventEntity;
        }

        protected override void Register(IDataConsumerEventEntityController controller) { }

        protected override void Unregister(IDataConsumerEventEntityController controller) { }

        protected override void HandleIsUsedChanged() { }

        protected override void SetDefaultPropertiesValuesToSourceControllers(EntityControllersPropertiesChangedEventArgs args) { }
    }
}
