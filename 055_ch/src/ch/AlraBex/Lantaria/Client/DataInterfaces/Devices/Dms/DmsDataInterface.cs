/*
 * Runs operations against DMS modules through DmsDeviceDriver. Execute chooses how to reach the
 * device from the kind of connector configuration: a manual host name or IP address, a discovered
 * network node object, or that node's identifier. It then hands the callback an XnpTcpSocket and
 * device info and returns the callback's result. Compatibility checks and configuration readback
 * go through Execute. SendCommand instead uses the DeviceDriver built by CreateDeviceDriver, so
 * that driver must be initialized before any command is sent. Command failures are rethrown as
 * CommandExecutionException with resource-based messages.
 */
using System;
using System.Net.Sockets;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.ComposedCommandEntity;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Dms.Driver;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    /// <summary>
    ///     Defines a data interface for IS-LANTARIA compliant DMS products using DMS protocol over an Ethernet connection, using
    ///     TCP.
    ///     <para>Supported products are Xtran, Xstat and Xmsi.</para>
    /// </summary>
    internal class DmsDataInterface(IConnectorConfiguration connectorConfiguration)
        : DeviceSubDataInterface(connectorConfiguration)
    {
        public sealed override string Name => "DMS";

        /// <summary>
        /// Generic wrapper: the callback does the protocol work on the open socket, and its value
        /// of type T is returned unchanged. Other members pass their own lambdas or method groups
        /// here rather than connecting themselves.
        /// </summary>
        public T Execute<T>(Func<XnpTcpSocket, IGetDeviceInfo, T> function, CancellationToken cancellationToken)
        {
            switch (ConnectorConfiguration)
            {
                case IManualDataInterfaceConnectorConfiguration:
                    // Manual configurations connect by HostNameOrIpAddress.
                    return DmsDeviceDriver.Execute(function, ConfigurationNodeType, HostNameOrIpAddress, cancellationToken);

                case IDiscoveredDataInterfaceConnectorConfiguration:
                    // Discovered configurations prefer the resolved NetworkNode object and fall
                    // back to NetworkNodeIdentifier when the node is null.
                    return NetworkNode is not null ? DmsDeviceDriver.Execute(function, ConfigurationNodeType, NetworkNode, cancellationToken) : DmsDeviceDriver.Execute(function, ConfigurationNodeType, NetworkNodeIdentifier, cancellationToken);

                default:
                    // Any other connector configuration kind fails before a connection is
                    // attempted.
                    throw new NotSupportedException("Unsupported connection type");
            }
        }

        protected override IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)
        {
            // Only IDmsModule devices get a driver. The alarm evaluator factory singleton, the
            // connection settings and ProtectionConfigurationIdentifier are passed through to the
            // new driver.
            return device is not IDmsModule dmsModule
                ? throw new NotSupportedException("Unsupported device type.")
                : (IDeviceDriver)new DmsDeviceDriver(dmsModule, AlarmEvaluatorFactoryService.Instance, false, driverConnectionConfiguration, ProtectionConfigurationIdentifier, true);
        }

        public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
        {
            // The driver's static method already matches the (socket, device info) callback shape,
            // so it is passed as a method group.
            return Execute(DmsDeviceDriver.GetCompatibilityResult, cancellationToken);
        }

        public string GetDeviceConfiguration(CancellationToken cancellationToken)
        {
            // The device info argument is discarded; only the socket is needed to read the
            // configuration string.
            return Execute((socket, _) => DmsDeviceDriver.GetConfiguration(socket), cancellationToken);
        }

        /// <summary>
        /// The result depends only on the supported node type. Xstat or Xtran gives 10, and Xmsi
        /// gives 7. Any other type is logged and raises NotSupportedException, so callers should
        /// treat readback as unavailable in that case.
        /// </summary>
        public int GetMinimumSchemaVersionForReadback()
        {
            if (ConnectorConfiguration.SupportedConfigurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXstatModule) ||
                ConnectorConfiguration.SupportedConfigurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXtranModule))
            {
                return 10;
            }

            if (ConnectorConfiguration.SupportedConfigurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXmsiModule))
            {
                return 7;
            }

            _logger.Error($"The device {ProviderName} ({ConnectorConfiguration.SupportedConfigurationNodeType}) does not support the DMS readback feature.");
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fails early if the driver is not initialized, so the DmsDeviceDriver casts further down
        /// operate on a live driver.
        /// </summary>
        public void SendCommand(ICommandItem commandItem)
        {
            CheckDriverInitialization();

            ICommandDefinition commandDefinition = commandItem.Entity.Definition;
            // Dispatch compares the command definition by equality. Alarm bypass, alarm reset and
            // trip multiply map to a DSI identifier, sensor bypass has its own path, and any other
            // definition throws.
            if (commandDefinition.Equals(DmsCommandDefinitionsProvider.AlarmBypassStatus))
            {
                ActivateDsi(commandItem, DsiCommandIdentifier.AlarmBypass);
            }
            else if (commandDefinition.Equals(DmsCommandDefinitionsProvider.AlarmResetStatus))
            {
                ActivateDsi(commandItem, DsiCommandIdentifier.AlarmReset);
            }
            else if (commandDefinition.Equals(DmsCommandDefinitionsProvider.TripMultiplyStatus))
            {
                ActivateDsi(commandItem, DsiCommandIdentifier.TripMultiply);
            }
            else if (commandDefinition.Equals(DmsCommandDefinitionsProvider.SensorBypassStatus))
            {
                ConfigureSensorBypass(commandItem);
            }
            else
            {
                throw new NotSupportedException("The command is not supported");
            }
        }

        /// <summary>
        /// The item must be a BooleanCommandItem and the driver a DmsDeviceDriver. A failed cast
        /// raises InvalidCastException, which only the final catch-all handles. Specific handlers
        /// come before Exception, so each known failure gets its own message.
        /// </summary>
        private void ActivateDsi(ICommandItem item, DsiCommandIdentifier commandIdentifier)
        {
            try
            {
                _logger.Information("Sending command ActivateDsi to device {ConnectionName}.", ConnectorConfiguration.Name);
                ((DmsDeviceDriver)DeviceDriver).ActivateDsi(commandIdentifier, ((BooleanCommandItem)item).Value);
                _logger.Information("Command ActivateDsi sent to device {ConnectionName}.", ConnectorConfiguration.Name);
            }
            catch (InvalidOperationException ex)
            {
                // Reported as a pairing failure. This path neither logs nor attaches the inner
                // exception; only its message is kept.
                throw new CommandExecutionException(string.Format(Properties.Resources.ActivateDsi_PairingFailed, ex.Message));
            }
            catch (XnpException ex)
            {
                // The XNP exception is kept as the inner exception, and its message is embedded in
                // the resource text.
                throw new CommandExecutionException(ex, string.Format(Properties.Resources.ActivateDsi_XnpError, ex.Message));
            }
            catch (SocketException ex)
            {
                // Socket failures are logged before being wrapped, because the user-facing message
                // gives no detail.
                _logger.Error(ex);
                throw new CommandExecutionException(ex, Properties.Resources.ActivateDsi_ConnectionFailed);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new CommandExecutionException(ex, Properties.Resources.ActivateDsi_UnknownError);
            }
        }

        private void ConfigureSensorBypass(ICommandItem item)
        {
            try
            {
                _logger.Information("Sending command Configure SensorBypass to device {ConnectionName}.", ConnectorConfiguration.Name);
                // The sensor bypass command needs a composed item, which carries both the target
                // ChannelId and the Value to apply.
                var comandEntityItem = (ComposedCommandItem)item;
                ((DmsDeviceDriver)DeviceDriver).SensorBypass(comandEntityItem.ChannelId, comandEntityItem.Value);
                _logger.Information("Command Configure SensorBypass sent to device {ConnectionName}.", ConnectorConfiguration.Name);
            }
            catch (InvalidOperationException ex)
            {
                // Same error mapping and the same ActivateDsi resource strings as the DSI path, so
                // both command kinds report failures identically.
                throw new CommandExecutionException(string.Format(Properties.Resources.ActivateDsi_PairingFailed, ex.Message));
            }
            catch (XnpException ex)
            {
                throw new CommandExecutionException(ex, string.Format(Properties.Resources.ActivateDsi_XnpError, ex.Message));
            }
            catch (SocketException ex)
            {
                _logger.Error(ex);
                throw new CommandExecutionException(ex, Properties.Resources.ActivateDsi_ConnectionFailed);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new CommandExecutionException(ex, Properties.Resources.ActivateDsi_UnknownError);
            }
        }

        /// <summary>
        /// One static logger is shared by every instance.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsDataInterface));
    }
}
