/*
 * Wraps the XMC device driver for one connector configuration: it builds an XmcDeviceDriver for a
 * device and runs one-off socket functions against the unit the connector points at. Execute
 * chooses how to reach that unit from the kind of connector configuration. GetCompatibilityResult
 * and GetDeviceConfiguration hand XmcDeviceDriver's static functions to Execute, so both go
 * through the same dispatch.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal class XmcDeviceDataInterfacesProvider : DeviceSubDataInterface
    {
        /// <summary>
        /// Title of the entry assembly, supplied by the factory and handed to every driver this
        /// instance creates.
        /// </summary>
        private readonly string _clientName;

        internal XmcDeviceDataInterfacesProvider(IConnectorConfiguration connectorConfiguration, string clientName) : base(connectorConfiguration)
        {
            _clientName = clientName;
        }

        protected override IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)
        {
            // Each new driver gets the shared alarm evaluator factory and the stored client name.
            return new XmcDeviceDriver(device, AlarmEvaluatorFactoryService.Instance, false, _clientName, driverConnectionConfiguration);
        }

        public sealed override string Name => Properties.Resources.XMC_DEVICE_DATA_INTERFACES_PROVIDER_NAME;

        public T Execute<T>(Func<IXnpSocket, T> function, CancellationToken cancellationToken)
        {
            // Manual connectors are reached by host name or IP address and discovered ones through
            // their network node; any other configuration type throws NotSupportedException.
            switch (ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration _:
                    return XmcDeviceDriver.Execute(function, HostNameOrIpAddress, cancellationToken);
                case IDiscoveredDataInterfaceConnectorConfiguration _:
                    // Uses the live node when the inherited NetworkNode is set, otherwise only its
                    // stored identifier.
                    return NetworkNode == null
                        ? XmcDeviceDriver.Execute(function, NetworkNodeIdentifier, cancellationToken)
                        : XmcDeviceDriver.Execute(function, NetworkNode, cancellationToken);
                default:
                    throw new NotSupportedException(Properties.Resources.UNQUALIFIED_STATE);
            }
        }

        public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
        {
            return Execute<CompatibilityResult>(XmcDeviceDriver.GetCompatibilityResult, cancellationToken);
        }

        public string GetDeviceConfiguration(CancellationToken cancellationToken)
        {
            return Execute(XmcDeviceDriver.GetStringConfiguration, cancellationToken);
        }
    }
}
