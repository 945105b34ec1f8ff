/*
 * Concrete event entity created from a system-generated definition. It takes its name, data domain
 * and definition from that definition and reports its type as SystemGenerated. The definition and
 * the source entities are protobuf members, and the definition's Id is handed to the
 * provided-entity base as DefinitionId. Its persistence definition resolves an entity from a
 * configuration node by definition Id.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;

[ProtoContract(AsReferenceDefault = true)]
public class LantariaSystemGeneratedEventEntity : LantariaProvidedEventEntity, ILantariaSystemGeneratedEventEntity
{
    [ProtoMember(1)]
    private readonly LantariaSystemGeneratedEventDefinition _definition;
    [ProtoMember(2)]
    private readonly IEnumerable<ILantariaEntity> _sourceEntities;

    /// <summary>
    /// Takes the first entity in the node's EventEntities with a matching DefinitionId and casts
    /// it. A match of another type throws InvalidCastException, and no match throws
    /// InvalidOperationException.
    /// </summary>
    public static readonly new ProvidedElementDefinition<LantariaSystemGeneratedEventEntity, IConfigurationNode, Guid>
        PersistanceDefinition = new(ResourceStrings.Get(115171), entity => entity.ConfigurationNode, (entity, _) => entity.DefinitionId,
                                    (node, guid) => (LantariaSystemGeneratedEventEntity)node.EventEntities.First(e => e.DefinitionId.Equals(guid)));

    public override IElementDefinition ElementDefinition => PersistanceDefinition;
    public override string Name => _definition.Name;
    public ILantariaSystemGeneratedEventDefinition Definition => _definition;
    public override LantariaEventType Type => LantariaEventType.SystemGenerated;
    public override DataDomain DataDomain => _definition.DataDomain;

    public override IEnumerable<ILantariaEntity> SourceEntities => _sourceEntities;

    public LantariaSystemGeneratedEventEntity()
    {
    }
    public LantariaSystemGeneratedEventEntity(LantariaSystemGeneratedEventDefinition definition,
        IConfigurationNode configurationNode, IEnumerable<ILantariaEntity> sourceEntities = null)
        : base(definition.Id, configurationNode)
    {
        _definition = definition;
        // A missing sequence becomes an empty one, so SourceEntities is not null after this
        // constructor.
        _sourceEntities = sourceEntities ?? Enumerable.Empty<ILantariaEntity>();
    }

    #region ILantariaEntity override methods

    protected override T GetDefinition<T>()
    {
        // Casting through object allows the generic conversion, but a T that the stored definition
        // does not implement throws InvalidCastException.
        return (T)(object)_definition;
    }

    #endregion ILantariaEntity override methods
}
