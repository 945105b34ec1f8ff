/*
 * Talks to one Belrevia card for one connector configuration. The card is reached in one of three
 * ways. A manual configuration uses its host name or IP address. A discovered configuration uses
 * its resolved network node, or the node identifier when no node is resolved. Execute and
 * ReadDeviceConfiguration both pick the target this way and pass it to the static driver methods.
 * The compatibility check and the string configuration go through Execute.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Belrevia.Driver;
using ch.AlraBex.Lantaria.Xnp;
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    /// <summary>
    /// Per-connector data interface for one Belrevia card, reached either by a manually entered host
    /// or address, or through a discovered network node.
    /// </summary>
    internal class Telvodex2DeviceSubDataInterface : DeviceSubDataInterface
    {
        /// <summary>
        /// Returns the fully qualified namespace string, not a short display name.
        /// </summary>
        public sealed override string Name => "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia";

        internal Telvodex2DeviceSubDataInterface(IConnectorConfiguration connectorConfiguration)
          : base(connectorConfiguration)
        {
        }

        public T Execute<T>(Func<IXnpSocket, T> function)
        {
            // Case order matters. The guarded discovered case must come before the unguarded one,
            // or a missing node would be handed to the driver.
            switch (this.ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration _:
                    return Telvodex2DeviceDriver.Execute<T>(function, this.HostNameOrIpAddress);
                case IDiscoveredDataInterfaceConnectorConfiguration _ when (object)this.NetworkNode == null:
                    return Telvodex2DeviceDriver.Execute<T>(function, this.NetworkNodeIdentifier);
                case IDiscoveredDataInterfaceConnectorConfiguration _:
                    return Telvodex2DeviceDriver.Execute<T>(function, this.NetworkNode);
                default:
                    // A null configuration also lands here. The null-conditional call then yields
                    // an empty type name in the message.
                    throw new NotSupportedException("The configuration type '" + this.ConnectorConfiguration?.GetType().Name + "' is not supported");
            }
        }

        /// <summary>
        /// Runs the driver's static check over a socket opened by Execute for the chosen target.
        /// </summary>
        public override CompatibilityResult GetCompatibilityResult() => this.Execute<CompatibilityResult>(new Func<IXnpSocket, CompatibilityResult>(Telvodex2DeviceDriver.GetCompatibilityResult));

        public override string GetStringConfiguration() => this.Execute<string>(new Func<IXnpSocket, string>(Telvodex2DeviceDriver.GetStringConfiguration));

        /// <summary>
        /// The driver receives all three possible targets, and any of them may be null, depending
        /// on the configuration kind.
        /// </summary>
        protected override IDeviceDriver CreateDeviceDriver(IDevice device) => (IDeviceDriver)new Telvodex2DeviceDriver(device, this.NetworkNode, this.NetworkNodeIdentifier, this.HostNameOrIpAddress);

        internal Telvodex2DeviceConfiguration ReadDeviceConfiguration()
        {
            // Uses the same three-way dispatch as Execute, but calls the driver's read method
            // directly instead of passing it a socket callback.
            switch (this.ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration _:
                    return Telvodex2DeviceDriver.ReadDeviceConfiguration(this.HostNameOrIpAddress);
                case IDiscoveredDataInterfaceConnectorConfiguration _ when (object)this.NetworkNode == null:
                    return Telvodex2DeviceDriver.ReadDeviceConfiguration(this.NetworkNodeIdentifier);
                case IDiscoveredDataInterfaceConnectorConfiguration _:
                    return Telvodex2DeviceDriver.ReadDeviceConfiguration(this.NetworkNode);
                default:
                    throw new NotSupportedException("The configuration type '" + this.ConnectorConfiguration?.GetType().Name + "' is not supported");
            }
        }
    }
}
