using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Provides entity controllers and corresponding acces for entity that are exposed by a related <see cref="IDataProvider"/>
    /// </summary>
    public interface IDataProviderEntityControllersProvider
    {
        /// <summary>
        /// Get a dictionary to access to all entity controllers inc. event, data, state and status through the entity identifier
        /// <see cref="ILantariaEntityIdentifier"/> of network node which is keyed.
        /// </summary>
        IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> EntityControllerByEntityIdentifier { get; }

        /// <summary>Try to get a specific Data entity controller within Data Provider.</summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for.</param>
        /// <param name="controller">output, specific controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaDataEntityIdentifier identifier, out IDataProviderDataEntityController controller);

        /// <summary>Try to get a specific State entity controller within Data Provider.</summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for.</param>
        /// <param name="controller">output, specific controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaStateEntityIdentifier identifier, out IDataProviderStateEntityController controller);

        /// <summary>Try to get a specific Event entity controller within Data Provider.</summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for.</param>
        /// <param name="controller">output, specific controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaEventEntityIdentifier identifier, out IDataProviderEventEntityController controller);

        /// <summary>Try to get a specific Status entity controller within Data Provider.</summary>
        /// <param name="identifier">Identifier specifying the entity that is to be looked for.</param>
        /// <param name="controller">output, specific controller if exists.</param>
        /// <returns>True if exists.</returns>
        bool TryGetEntityController(ILantariaStatusEntityIdentifier identifier, out IDataProviderStatusEntityController controller);
    }
}
