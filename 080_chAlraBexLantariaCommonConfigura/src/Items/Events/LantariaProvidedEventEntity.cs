/*
 * Base for event entities that keep only a definition Id and are resolved back through their
 * configuration node. The static persistence definition maps an entity to its node and Id, and
 * maps a node and Id back to an entity.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

[ProtoContract(AsReferenceDefault = true)]
public abstract class LantariaProvidedEventEntity : LantariaEventEntity, ILantariaProvidedEventEntity, IProvidedObject
{
    [ProtoMember(1)]
    private readonly Guid _definitionId;

    /// <summary>
    /// The resolver returns the first provided entity in the node's EventEntities with a matching
    /// DefinitionId. First throws InvalidOperationException when there is no match.
    /// </summary>
    public static readonly new ProvidedElementDefinition<LantariaProvidedEventEntity, IConfigurationNode, Guid>
        PersistanceDefinition =
            new(ResourceStrings.Get(118251), entity => entity.ConfigurationNode, (entity, _) => entity.DefinitionId,
                (node, guid) => node.EventEntities.OfType<LantariaProvidedEventEntity>().First(e => e.DefinitionId.Equals(guid)));

    public override IElementDefinition ElementDefinition => PersistanceDefinition;
    public override Guid DefinitionId => _definitionId;

    protected LantariaProvidedEventEntity()
    {
    }

    protected LantariaProvidedEventEntity(Guid definitionId, IConfigurationNode configurationNode)
        : base(configurationNode)
    {
        _definitionId = definitionId;
    }
}
