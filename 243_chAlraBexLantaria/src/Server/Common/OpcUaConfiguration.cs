/*
 * Holds persisted settings with a single TCP port whose default is 51622. The static definition
 * tells the persistence layer how to create an instance and how to read and write the port under
 * the name TcpPort.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public class OpcUaConfiguration : IDefinedObject, IDefinitionCapableObject
    {
        public static readonly PersistedElementDefinition<OpcUaConfiguration> PersistanceDefinition = new PersistedElementDefinition<OpcUaConfiguration>(nameof(OpcUaConfiguration), new[]
        {
            new ObjectDefinition<OpcUaConfiguration, UInt16>(nameof(TcpPort), m => m.TcpPort,(m, v) => m.TcpPort = v)
        }, () => new OpcUaConfiguration());

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public UInt16 TcpPort { get; set; } = 51622;
    }
}
