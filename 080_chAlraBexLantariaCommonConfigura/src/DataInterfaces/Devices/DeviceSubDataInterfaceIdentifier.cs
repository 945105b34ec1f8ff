/*
 * Identifies a device sub data interface by a factory key plus the connector configurations it
 * carries, and describes both for persistence and for protobuf. The persisted collection is filled
 * one item at a time through the Add delegate. The object made by createDelegate must therefore
 * already hold an empty list, which the parameterless constructor provides.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices
{
    [ProtoContract(AsReferenceDefault = true)]
    public class DeviceSubDataInterfaceIdentifier : IDeviceSubDataInterfaceIdentifier,
                                                    IEquatable<DeviceSubDataInterfaceIdentifier>
    {
        public static readonly PersistedElementDefinition<DeviceSubDataInterfaceIdentifier> PersistanceDefinition =
            new PersistedElementDefinition<DeviceSubDataInterfaceIdentifier>(
                "SubDeviceInterface",
                new PropertyDefinitionCollection<DeviceSubDataInterfaceIdentifier>
                {
                    new ObjectDefinition<DeviceSubDataInterfaceIdentifier, string>(
                        "FactoryKey",
                        n => n.FactoryKey,
                        (n, v) => n.FactoryKey = v,
                        isMandatory: true),
                    new CollectionDefinition<DeviceSubDataInterfaceIdentifier, IConnectorConfiguration>(
                        "Connectors",
                        n => n.ConnectorsConfigurations,
                        (n, v) => n.ConnectorsConfigurations.Add(v),
                        (n, v) => n.ConnectorsConfigurations.Remove(v),
                        isMandatory: true),
                },
                createDelegate: () => new DeviceSubDataInterfaceIdentifier());

        public IElementDefinition ElementDefinition =>
            PersistanceDefinition;

        [ProtoMember(1)]
        public string FactoryKey { get; set; }

        [ProtoMember(2)]
        public List<IConnectorConfiguration> ConnectorsConfigurations { get; set; }

        public DeviceSubDataInterfaceIdentifier()
        {
            ConnectorsConfigurations = new List<IConnectorConfiguration>();
        }

        /// <summary>
        /// Copies the given connectors into a new list, so later changes to the source sequence do
        /// not reach this instance; a null sequence makes the List constructor throw.
        /// </summary>
        public DeviceSubDataInterfaceIdentifier(string factoryKey, IEnumerable<IConnectorConfiguration> connectors)
        {
            FactoryKey = factoryKey;
            ConnectorsConfigurations = new List<IConnectorConfiguration>(connectors);
        }


        /// <summary>
        /// Equal only when the factory keys match and ContentEquals accepts both connector lists; a
        /// null other fails the key comparison and returns false.
        /// </summary>
        public bool Equals(DeviceSubDataInterfaceIdentifier other)
        {
            if (FactoryKey.Equals(other?.FactoryKey))
            {
                return ConnectorsConfigurations.ContentEquals(other?.ConnectorsConfigurations);
            }
            return false;
        }
    }
}
