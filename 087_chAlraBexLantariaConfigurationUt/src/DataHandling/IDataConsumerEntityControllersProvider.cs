using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Provides entity controllers and corresponding access for entity that is exposed by a related <see cref="IDataConsumer"/> 
    /// </summary>
    public interface IDataConsumerEntityControllersProvider
    {
        /// <summary>
        /// Get a dictionary to access to all corresponding <see cref="IDataConsumerEntityController"/> through the entity identifier <see cref="ILantariaEntityIdentifier"/> of network node which is keyed.
        /// </summary>
        IReadOnlyDictionary<ILantariaEntityIdentifier, IDataConsumerEntityController> EntityControllerByEntityIdentifier { get; }

        /// <summary>Try to get a specific Data Providers Entity controller. </summary>
        /// <param name="identifier">Data Providers Entity Identifier.</param>
        /// <param name="controller">Data entity controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaDataEntityIdentifier identifier, out IDataConsumerEntityController controller);

        /// <summary>Try to get a specific State Providers Entity controller. </summary>
        /// <param name="identifier">Ststae Providers Entity Identifier.</param>
        /// <param name="controller">Data entity controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaStateEntityIdentifier identifier, out IStateEntityController controller);

        /// <summary>Try to get a specific Event Providers Entity controller. </summary>
        /// <param name="identifier">Event Providers Entity Identifier.</param>
        /// <param name="controller">Data entity controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaEventEntityIdentifier identifier, out IEventEntityController controller);
    }
}
