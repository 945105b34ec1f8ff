/*
 * Pairs a factory key with a list of connector configurations. Both are settable, so the whole
 * list can be replaced at once.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IDeviceSubDataInterfaceIdentifier : IDefinedObject
{
    string FactoryKey { get; set; }

    List<IConnectorConfiguration> ConnectorsConfigurations { get; set; }
}
