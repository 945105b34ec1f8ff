/*
 * Identifies a configuration node by an optional Guid, a hierarchy string, or both. It is
 * described twice for storage: protobuf field numbers on the two properties, and a
 * persisted-element definition whose getter and setter lambdas read and write those same
 * properties and whose factory builds an empty instance.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy;

[ProtoContract]
public class ConfigurationNodeInfo : IDefinedObject
{
    /// <summary>
    /// The factory goes through the private constructor and the public setters, so a persisted load
    /// skips the argument check and can yield an instance with both values empty.
    /// </summary>
    public static readonly PersistedElementDefinition<ConfigurationNodeInfo> PersistanceDefinition =
        new PersistedElementDefinition<ConfigurationNodeInfo>(
            nameof(ConfigurationNodeInfo),
            new IPropertyDefinition<ConfigurationNodeInfo>[]
            {
                new ObjectDefinition<ConfigurationNodeInfo, Guid?>(nameof(Id),
                    n => n.Id,
                    (n, v) => n.Id = v),
                new ObjectDefinition<ConfigurationNodeInfo, string>(nameof(Hierarchy),
                    n => n.Hierarchy,
                    (n, v) => n.Hierarchy = v)
            },
            () => new ConfigurationNodeInfo());

    // Protobuf deserializer
    private ConfigurationNodeInfo()
    {
    }

    public ConfigurationNodeInfo(Guid? id, string hierarchy)
    {
        // At least one identifier is required. For example, (null, "") throws, while (null, "A/B")
        // or (someGuid, null) is accepted.
        if (id == null && string.IsNullOrEmpty(hierarchy))
            throw new ArgumentException(
                $"Invalid arguments when trying to create a new instance of {nameof(ConfigurationNodeInfo)}.");

        Id = id;
        Hierarchy = hierarchy;
    }

    public IElementDefinition ElementDefinition => PersistanceDefinition;

    [ProtoMember(1)]
    public Guid? Id { get; set; }

    [ProtoMember(2)]
    public string Hierarchy { get; set; }
}
