/*
 * Serves as the access point for one DMS module connection. Execute picks how to reach the device
 * from the connector configuration and passes the socket and device info to a DmsDeviceDriver
 * call; the compatibility and string-configuration queries reuse it. The readback schema threshold
 * is chosen by the module's configuration node type. SendCommand maps the three supported DMS
 * commands onto DSI activations through the driver built by CreateDeviceDriver. Failures during a
 * DSI activation are turned into CommandExecutionException with a localized message.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Dms.Xnp;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Dms.Driver;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Properties;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal class DmsDeviceSubDataInterface : DeviceSubDataInterface
    {
        public override sealed string Name
        {
            get
            {
                return "DMS";
            }
        }

        internal DmsDeviceSubDataInterface(IConnectorConfiguration connectorConfiguration) : base(connectorConfiguration)
        {
        }

        /// <summary>
        /// Routes the function to the device by address form. A manual configuration uses the host
        /// name or IP address. A discovered one uses the resolved NetworkNode, or falls back to
        /// NetworkNodeIdentifier while that node is still null. The guarded discovered case must
        /// stay above the unguarded one because the switch takes the first match. Any other
        /// configuration type throws NotSupportedException.
        /// </summary>
        public T Execute<T>(Func<XnpTcpSocket, IGetDeviceInfo, T> function)
        {
            switch (ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration _:
                    return DmsDeviceDriver.Execute(function, ConfigurationNodeType, HostNameOrIpAddress);
                case IDiscoveredDataInterfaceConnectorConfiguration _ when NetworkNode == null:
                    return DmsDeviceDriver.Execute(function, ConfigurationNodeType, NetworkNodeIdentifier);
                case IDiscoveredDataInterfaceConnectorConfiguration _:
                    return DmsDeviceDriver.Execute(function, ConfigurationNodeType, NetworkNode);
                default:
                    throw new NotSupportedException();
            }
        }

        public override CompatibilityResult GetCompatibilityResult()
        {
            return Execute(DmsDeviceDriver.GetCompatibilityResult);
        }

        public override string GetStringConfiguration()
        {
            // Reading the configuration text needs only the socket, so the device info argument is
            // dropped.
            return Execute((socket, getDeviceInfo) => DmsDeviceDriver.GetStringConfiguration(socket));
        }

        /// <summary>
        /// Returns the lowest configuration schema version accepted when reading a device back: 10
        /// for Xstat and Xtran modules, 6 for Xmsi. Any other node type is logged as an error and
        /// rejected with NotSupportedException.
        /// </summary>
        public int GetMinimumSchemaVersionForReadback()
        {
            if (ConnectorConfiguration.SupportedConfigurationNodeType.Equals(DmsConfigurationNodeTypeProvider
                .DmsXstatModule)
                || ConnectorConfiguration.SupportedConfigurationNodeType.Equals(
                    DmsConfigurationNodeTypeProvider.DmsXtranModule))
                return 10;
            if (ConnectorConfiguration.SupportedConfigurationNodeType.Equals(DmsConfigurationNodeTypeProvider
                .DmsXmsiModule))
                return 6;
            _logger.Error(
                $@"{ProviderName} - Unsupported schema check on [{ConnectorConfiguration.SupportedConfigurationNodeType}]");
            throw new NotSupportedException();
        }

        /// <summary>
        /// Requires the driver to be initialized first, then dispatches on the command definition.
        /// Each of the three known definitions becomes one DSI command; anything else throws
        /// NotSupportedException.
        /// </summary>
        public void SendCommand(ICommandItem commandItem)
        {
            CheckDriverInitialization();
            var commandDefinition = commandItem.Entity.Definition;
            if (commandDefinition.Equals(DmsCommandDefinitionsProvider.AlarmBypassStatus))
            {
                ActivateDsi(commandItem, DsiCommandIdentifier.MonitoringBypass);
            }
            else if (commandDefinition.Equals(DmsCommandDefinitionsProvider.AlarmResetStatus))
            {
                ActivateDsi(commandItem, DsiCommandIdentifier.AlarmReset);
            }
            else if (commandDefinition.Equals(DmsCommandDefinitionsProvider.TripMultiplyStatus))
            {
                ActivateDsi(commandItem, DsiCommandIdentifier.TripMultiplyFactor);
            }
            else
            {
                throw new NotSupportedException(@"Operation not supported!");
            }
        }

        protected override IDeviceDriver CreateDeviceDriver(IDevice device)
        {
            // Only IDmsModule devices can be driven over this connection; any other device is
            // rejected before a driver is built.
            if (!(device is IDmsModule dmsDevice))
                throw new NotSupportedException($"For this connection, the device has to be of type {nameof(IDmsModule)}");
            return new
                DmsDeviceDriver(dmsDevice, AlarmEvaluatorFactoryService.Instance, false, ConfigurationIdentifier);
        }
        
        /// <summary>
        /// Sends the boolean value of the command item to the driver as a DSI activation. An item
        /// that is not a BooleanCommandItem, or a driver that is not a DmsDeviceDriver, fails its
        /// cast and lands in the generic catch, which gives the unknown-error message.
        /// </summary>
        private void ActivateDsi(ICommandItem item, DsiCommandIdentifier commandIdentifier)
        {
            try
            {
                _logger.Information(
                    $"Acquiring {nameof(DeviceSubDataInterface)} pairing for DSI command [{ConnectorConfiguration.Name}]");

                var booleanCommandItem = (BooleanCommandItem) item;
                ((DmsDeviceDriver) DeviceDriver).ActivateDsi(commandIdentifier, booleanCommandItem.Value);
                _logger.Information(
                    $"Successfully executed pairing for DSI command [{ConnectorConfiguration.Name}]");
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException is reported as a pairing failure with its message
                // put into the text, without keeping the exception as inner exception.
                throw new CommandExecutionException(string.Format(Resources.ActivateDsi_PairingFailed,ex.Message));
            }
            catch (XnpException ex)
            {
                // Protocol and socket errors both give the connection-failed message and keep the
                // cause as inner exception.
                throw new CommandExecutionException(ex, Resources.ActivateDsi_ConnectionFailed);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new CommandExecutionException(ex, Resources.ActivateDsi_ConnectionFailed);
            }
            catch (Exception ex)
            {
                throw new CommandExecutionException(ex, Resources.ActivateDsi_UnknownError);
            }
            
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsDeviceSubDataInterface));
    }
}
