/*
 * Abstract base for event entities that binds each one to a configuration node, the only state
 * this class serializes. Subclasses supply the definition, name, type, data domain and source
 * entities. Identifier is built lazily from the node's Id and Revision and the subclass's
 * DefinitionId, so the node and definition have to be set before it is first read. A static
 * persistence definition with no properties serves as the root that derived persistence
 * definitions chain to.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ProtoBuf;

[ProtoContract(AsReferenceDefault = true)]
public abstract class LantariaEventEntity : ILantariaEventEntity
{
    public const string NAME_SEPARATOR = "#";

    [ProtoMember(1)]
    private IConfigurationNode _configurationNode;

    /// <summary>
    /// Not serialized. After deserialization it is rebuilt on first access of Identifier from the
    /// restored node.
    /// </summary>
    [ProtoIgnore]
    private LantariaEventEntityIdentifier _identifier;
    public static readonly PersistedElementDefinition<LantariaEventEntity> PersistanceDefinition;

    public abstract IElementDefinition ElementDefinition { get; }
    public abstract IEnumerable<ILantariaEntity> SourceEntities { get; }
    public abstract Guid DefinitionId { get; }
    public abstract string Name { get; }
    public abstract LantariaEventType Type { get; }
    public abstract DataDomain DataDomain { get; }

    protected abstract T GetDefinition<T>() where T : ILantariaEventDefinition;

    public string EntityName => Name;
    public virtual bool IsEntityActive => ConfigurationNode.IsActive;

    public ILantariaEventEntityIdentifier Identifier
    {
        get
        {
            // Built once and cached. If ConfigurationNode is replaced later, the cached identifier
            // still holds the earlier node's Id and Revision.
            _identifier ??= new LantariaEventEntityIdentifier(ConfigurationNode.Id, ConfigurationNode.Revision,
                                                         DefinitionId);
            return _identifier;
        }
    }

    public IConfigurationNode ConfigurationNode
    {
        get => _configurationNode;
        set => _configurationNode = value;
    }

    #region ILantariaEventEntity

    /// <summary>
    /// Explicit interface access goes through the subclass's GetDefinition, using the most general
    /// definition type.
    /// </summary>
    ILantariaEventDefinition ILantariaEventEntity.Definition => GetDefinition<ILantariaEventDefinition>();

    #endregion ILantariaEventEntity

    #region ILantariaEntity

    ILantariaEntityIdentifier ILantariaEntity.Identifier => Identifier;
    public DataType DataType => DataType.Event;

    #endregion ILantariaEntity

    protected LantariaEventEntity()
    {
    }

    protected LantariaEventEntity(IConfigurationNode configurationNode)
    {
        // A null node is rejected here because Identifier and IsEntityActive read it without a
        // check.
        ConfigurationNode = configurationNode ?? throw new ArgumentNullException(nameof(configurationNode));
    }

    static LantariaEventEntity()
    {
        // Root persistence definition with an empty property list and a null parent.
        // LantariaPersistedEventEntity passes it as the parent of its own definition.
        PersistanceDefinition =
            new PersistedElementDefinition<LantariaEventEntity>(ResourceStrings.Get(112600), Array.Empty<IPropertyDefinition<LantariaEventEntity>>(), null);
    }
}
