using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;
using XmxResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
    internal class XmxDataInterface : Vm600DeviceSubDataInterface
    {
        private readonly string _clientName;

        internal XmxDataInterface(XmxDataInterfaceConnectorConfiguration connectorConfiguration, string clientName)
            : base(connectorConfiguration)
        {
            _clientName = clientName;
        }

        public override string Name
        {
            get
            {
                switch (ConnectorConfiguration)
                {
                    case XmcDiscoveredDataInterfaceConnectorConfiguration _:
                    case XmcManualDataInterfaceConnectorConfiguration _:
                        return XmxResources.XmcNodeTypeText;
                    case XmvsDiscoveredDataInterfaceConnectorConfiguration _:
                    case XmvsManualDataInterfaceConnectorConfiguration _:
                        return XmxResources.XmvsNodeTypeText;
                    default:
                        return XmxResources.XmvNodeTypeText;
                }
            }
        }

        public T Execute<T>(Func<IXnpSocket, T> function, CancellationToken cancellationToken)
        {
            switch (ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration _:
                    return XmxDeviceDriver.Execute(function, HostNameOrIpAddress, cancellationToken);
                case IDiscoveredDataInterfaceConnectorConfiguration _:
                    return NetworkNode == null
                        ? XmxDeviceDriver.Execute(function, NetworkNodeIdentifier, cancellationToken)
                        : XmxDeviceDriver.Execute(function, NetworkNode, cancellationToken);
                default:
                    throw new NotSupportedException(Properties.Resources.UnsupportedConfigurationNodeType);
            }
        }

        public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
        {
            return Execute(XmxDeviceDriver.GetCompatibilityResult, cancellationToken);
        }

        public override DeviceSplitConfigurationInfo GetSplitConfigurations(bool getProtectionConfigurationOnly, CancellationToken cancellationToken)
        {
            return Execute(XmxDeviceDriver.GetCymeDorConfiguration, cancellationToken);
        }

        public override int GetDeviceSerializationVersionForReadback()
        {
            return 1;
        }

        public override int GetMinimumSchemaVersionForReadback()
        {
            return 1;
        }

        public override void SendCommand(ICommandItem commandItem)
        {
            throw new NotSupportedException(Properties.Resources.UnsupportedConfigurationNodeType);
        }

        public override DeviceStatus GetDeviceStatus(CancellationToken cancellationToken)
        {
            var compatibilityResult = GetCompatibilityResult(cancellationToken);
            return new DeviceStatus
            {
                IsFirmwareCompatible = compatibilityResult,
                ProtectionConfigurationStatus = compatibilityResult == CompatibilityResult.Compatible ? Mpc4g2ConfigurationStatus.Configured : Mpc4g2ConfigurationStatus.Unknown
            };
        }

        public static IEnumerable<CommandDefinition> GetManagedCommands()
        {
            return Array.Empty<CommandDefinition>();
        }

        protected override IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)
        {
            return new XmxDeviceDriver(device, AlarmEvaluatorFactoryService.Instance, false, _clientName, driverConnectionConfiguration);
        }
    }
}
