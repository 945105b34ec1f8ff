/*
 * Describes a boolean OPC UA state entity bound to one node id. The static constructor builds one
 * persistence definition shared by every instance. That definition maps a single key to OpcUaNode
 * and chains to the base definition. GetDefaultName derives a display name from the node id, or
 * from the entity's place in its group.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using static ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

public class OpcUaBooleanStateEntity : OpcUaStateEntity
{
    public static readonly PersistedElementDefinition<OpcUaBooleanStateEntity> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType => OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override ILantariaStateDefinition Definition => BooleanStateValues.Definition;

    /// <summary>   
    /// Initializes a new instance of the <see cref="OpcUaBooleanStateEntity"/> class.
    /// </summary>
    public OpcUaBooleanStateEntity() { }

    /// <summary>
    /// Used only by the persistence factory, so that a loaded entity keeps its stored id.
    /// </summary>
    private OpcUaBooleanStateEntity(Guid id) : base(id) { }

    static OpcUaBooleanStateEntity()
    {

        const string typeIdentifier = "OpcUaBooleanStateEntity";

        IPropertyDefinition<OpcUaBooleanStateEntity>[]
            propertiesDefinitions =
            [
                new ObjectDefinition<OpcUaBooleanStateEntity, string?>(
                    "lantaria.opcua.booleanstateentity.nodeid",
                    entity => entity.OpcUaNode,
                    (entity, v) => entity.OpcUaNode = v
                )
            ];

        PersistanceDefinition = new(
            typeIdentifier,
            propertiesDefinitions,
            id => new(id),
            OpcUaStateEntity.PersistanceDefinition);
    }
    
    /// <inheritdoc />
    public override string GetDefaultName()
    {
        if (!string.IsNullOrEmpty(OpcUaNode))
        {
            // Keeps the text after the last backslash, then the text after the last colon, so
            // Folder\2:Pressure gives Pressure; text with neither character comes back whole.
            return OpcUaNode.Split('\\').Last().Split(':').Last();
        }
        // Without a group the index is 0 and the name ends in 1; the third entity of a group ends
        // in 3.
        var index = OpcUaStatesGroup?.OpcUaStateEntities.IndexOf(this) ?? 0;
        return $"{Localization.Packages.OpcUa.OpcUa.State} {index + 1}";
    }
}
