namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public class LantariaEventEntityCollection : EntityCollection<ILantariaEventEntity>
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public LantariaEventEntityCollection(IConfigurationNode configurationNode)
        : base(configurationNode)
    {
    }

    /// <summary>
    /// Gets the definition identifier for the event entity.
    /// </summary>
    protected override Guid GetDefinitionId(ILantariaEventEntity entity)
    {
        return entity.DefinitionId;
    }

    /// <summary>
    /// Matches the configuration node for an event entity.
    /// </summary>
    protected override bool MatchConfigurationNode(ILantariaEventEntity entity, IConfigurationNode configurationNode)
    {
        // Both the cached identifier and the live configuration node must match the node's id and
        // revision. An entity whose node changed after its identifier was cached therefore does
        // not match.
        return entity.Identifier.ConfigurationNodeId.Equals(configurationNode.Id) 
            && entity.Identifier.ConfigurationNodeRevision == configurationNode.Revision
            && entity.ConfigurationNode != null
            && entity.ConfigurationNode.Id.Equals(configurationNode.Id)
            && entity.ConfigurationNode.Revision == configurationNode.Revision;
    }
}
