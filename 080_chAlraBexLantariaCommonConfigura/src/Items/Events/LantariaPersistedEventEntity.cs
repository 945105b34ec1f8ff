/*
 * Base for event entities whose definition is stored with the entity rather than looked up by Id.
 * The definition is a protobuf member, and DefinitionId reads it from the definition. The static
 * persistence definition declares the definition and the configuration node as its two properties
 * and chains to LantariaEventEntity's root definition as parent.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

[ProtoContract(AsReferenceDefault = true)]
public abstract class LantariaPersistedEventEntity : LantariaEventEntity
{
    [ProtoMember(1)]
    private ILantariaPersistedEventDefinition _definition;
    /// <summary>
    /// Hides the base static field, and ElementDefinition returns this one for every instance of
    /// this type.
    /// </summary>
    public static readonly new PersistedElementDefinition<LantariaPersistedEventEntity> PersistanceDefinition;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public ILantariaPersistedEventDefinition Definition
    {
        get => _definition;
        private set => _definition = value;
    }

    public override Guid DefinitionId => Definition.Id;

    protected LantariaPersistedEventEntity()
    {
    }

    protected LantariaPersistedEventEntity(ILantariaPersistedEventDefinition definition, IConfigurationNode configurationNode)
        : base(configurationNode)
    {
        Definition = definition;
    }

    static LantariaPersistedEventEntity()
    {
        // The lambdas use the private Definition setter and the public ConfigurationNode setter.
        // Reading LantariaEventEntity.PersistanceDefinition runs the base static constructor
        // first, so the parent exists before it is passed here.
        PersistanceDefinition =
            new PersistedElementDefinition<LantariaPersistedEventEntity>(
                ResourceStrings.Get(112362),
                new IPropertyDefinition<LantariaPersistedEventEntity>[]
                {
                    new ObjectDefinition<LantariaPersistedEventEntity, ILantariaPersistedEventDefinition>(ResourceStrings.Get(118074), n => n.Definition,
                                                                                                (n, v) => n.Definition = v, true),
                    new ObjectDefinition<LantariaPersistedEventEntity, IConfigurationNode>(ResourceStrings.Get(118031), e => e.ConfigurationNode, (e, v) =>
                              {
                                  e.ConfigurationNode = v;
                              }, false)
                },
                LantariaEventEntity.PersistanceDefinition);
    }
}
