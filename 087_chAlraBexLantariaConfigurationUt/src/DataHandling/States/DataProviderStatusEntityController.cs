/*
 * Provider-side controller for a status entity that only keeps the entity and exposes its
 * identifier. Its four hooks are empty, so consumer registration, unregistration and
 * HandleIsUsedChanged trigger no recomputation. SetDefaultPropertiesValuesToSourceControllers
 * leaves the args unchanged, and the class is internal to its assembly.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States {
    internal class DataProviderStatusEntityController : DataProviderEntityController<IDataConsumerStatusEntityController>, IDataProviderStatusEntityController {
        public ILantariaStatusEntity Entity { get; }

        public ILantariaStatusEntityIdentifier EntityIdentifier => Entity.Identifier;

        public DataProviderStatusEntityController(ILantariaStatusEntity statusEntity, IDataProvider dataProvider, IEnumerable<IDataConsumerEntityController> dataConsumerSourceControllers)
            : base(statusEntity, dataProvider, dataConsumerSourceControllers) {
            Entity = statusEntity;
        }

        protected override void Register(IDataConsumerStatusEntityController controller) { }

        protected override void Unregister(IDataConsumerStatusEntityController controller) { }

        protected override void HandleIsUsedChanged() { }

        protected override void SetDefaultPropertiesValuesToSourceControllers(EntityControllersPropertiesChangedEventArgs args) { }
    }
}
