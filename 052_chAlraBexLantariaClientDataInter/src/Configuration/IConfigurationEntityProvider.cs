/*
 * Contract for looking up the data, event and state entities of a configuration, either by ids and
 * revision or by an identifier of their source entity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration
{
    public interface IConfigurationEntityProvider
    {
        /// <summary>
        /// A data entity is keyed by an id, a sub id and a revision number together.
        /// </summary>
        IDataEntity GetDataEntity(Guid id, Guid subId, int revision);

        IDataEntity GetSourceDataEntity(ILantariaDataEntityIdentifier dataEntityIdentifier);

        ILantariaEventEntity GetEventEntity(Guid nodeId, int revision, Guid definitionId);

        ILantariaEventEntity GetSourceEventEntity(ILantariaEventEntityIdentifier eventEntityIdentifier);

        ILantariaStateEntity GetStateEntity(Guid nodeId, int revision);

        ILantariaStateEntity GetSourceStateEntity(ILantariaStateEntityIdentifier stateEntityIdentifier);
    }
}
