/*
 * Checks whether a connector type string is supported and builds a connector configuration from
 * XML. Creation may return null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IConnectorConfigurationFactory
{
    bool IsSupported(string connectorType);

    IConnectorConfiguration? CreateConnectorConfiguration(XmlReader xmlReader);
}
