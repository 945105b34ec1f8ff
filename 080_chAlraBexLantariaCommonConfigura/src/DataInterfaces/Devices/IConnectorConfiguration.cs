/*
 * Describes one connector configuration: its name, resolved location, the configuration node type
 * it supports, and an optional local device. It reads and writes itself as XML and can be compared
 * for equality with other connector configurations.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

[SuppressMessage("ReSharper", "CheckNamespace")]
[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:File may only contain a single type")]
public interface IConnectorConfiguration : IDefinedObject, IEquatable<IConnectorConfiguration>
{
    string Name { get; }

    string ResolvedLocation { get; }

    ConfigurationNodeType SupportedConfigurationNodeType { get; }

    IConnectableDevice? LocalDevice { get; }

    XmlSchema GetSchema();

    void ReadXml(XmlReader reader);

    void WriteXml(XmlWriter writer);
}
