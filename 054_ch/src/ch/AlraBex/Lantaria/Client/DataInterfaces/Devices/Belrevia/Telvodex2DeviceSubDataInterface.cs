/*
 * Routes calls for devices on a Belrevia unit to Telvodex2DeviceDriver according to the kind of
 * connector configuration. A manual configuration reaches the unit by host name or IP address. A
 * discovered one uses the resolved NetworkNode when present and otherwise its
 * NetworkNodeIdentifier. Any other kind throws NotSupportedException. Execute and
 * ReadDeviceConfiguration both use this dispatch, and GetCompatibilityResult goes through Execute.
 * CreateDeviceDriver hands all three addressing values to each new driver.
 */
using System;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Belrevia.Driver;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia;

/// <summary>
/// Handles all physical devices connected through the Belrevia hardware unit
/// </summary>
internal class Telvodex2DeviceSubDataInterface(
    IConnectorConfiguration connectorConfiguration
) : DeviceSubDataInterface(connectorConfiguration)
{
    public sealed override string Name => Properties.Resources.CardName;

    /// <summary>
    /// Runs the given function through Telvodex2DeviceDriver.Execute and returns its result
    /// unchanged. The driver is addressed as chosen by the configuration kind.
    /// </summary>
    public T Execute<T>(Func<Xnp.IXnpSocket, T> function, CancellationToken cancellationToken)
    {
        // Manual is tested first, so a configuration that implements both interfaces is treated as
        // manual.
        switch (ConnectorConfiguration)
        {
            case IManualDataInterfaceConnectorConfiguration:
                return Telvodex2DeviceDriver.Execute(function, HostNameOrIpAddress, cancellationToken);
            case IDiscoveredDataInterfaceConnectorConfiguration:
                // A discovered unit that has not been resolved to a node yet is addressed by its
                // identifier instead.
                return NetworkNode != null
                    ? Telvodex2DeviceDriver.Execute(function, NetworkNode, cancellationToken)
                    : Telvodex2DeviceDriver.Execute(function, NetworkNodeIdentifier, cancellationToken);
            default:
                throw new NotSupportedException("The manual or discovered connector configuration is not supported.");
        }
    }

    public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
    {
        // The driver's static GetCompatibilityResult is passed as the function, so it runs on the
        // socket that Execute selects.
        return Execute<CompatibilityResult>(Telvodex2DeviceDriver.GetCompatibilityResult, cancellationToken);
    }


    protected override Common.Driver.IDeviceDriver CreateDeviceDriver(
        Common.Configuration.Hardware.IDevice device,
        Common.Driver.ConnectionConfiguration.IDriverConnectionConfiguration driverConnectionConfiguration)
    {
        // The driver gets the node, the identifier and the host together, whatever the connector
        // kind.
        return new Telvodex2DeviceDriver(device, NetworkNode, NetworkNodeIdentifier, HostNameOrIpAddress);
    }

    /// <summary>
    /// The default token never cancels, so callers may omit it.
    /// </summary>
    internal Telvodex2DeviceConfiguration ReadDeviceConfiguration(CancellationToken cancellationToken = new CancellationToken())
    {
        switch (ConnectorConfiguration)
        {
            case IManualDataInterfaceConnectorConfiguration:
                return Telvodex2DeviceDriver.ReadDeviceConfiguration(HostNameOrIpAddress, cancellationToken);
            case IDiscoveredDataInterfaceConnectorConfiguration:
                return NetworkNode != null
                    ? Telvodex2DeviceDriver.ReadDeviceConfiguration(NetworkNode, cancellationToken)
                    : Telvodex2DeviceDriver.ReadDeviceConfiguration(NetworkNodeIdentifier, cancellationToken);
            default:
                throw new NotSupportedException("The manual or discovered connector configuration is not supported.");
        }
    }
}
