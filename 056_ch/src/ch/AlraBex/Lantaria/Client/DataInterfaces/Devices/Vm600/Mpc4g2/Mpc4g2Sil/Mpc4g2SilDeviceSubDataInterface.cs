/*
 * Gives the client access to an MPC4G2-SIL device in a VM600 rack, both for reading data and for
 * sending commands through a device driver. Reads go through Execute, which picks the connection
 * route from the kind of connector configuration and lets a static driver function run against the
 * device's socket. Commands go through SendCommand, which checks that the driver is initialized
 * and dispatches on the command definition to one of four private methods. Those methods share the
 * same logging and exception mapping.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2Sil;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;
using Vm600DriverResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Driver;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil
{
    internal class Mpc4g2SilDeviceSubDataInterface : Vm600DeviceSubDataInterface, ISplitConfigurationDeviceSubDataInterface
    {
        public override string Name => "MPC4G2-SIL";

        public Mpc4g2SilDeviceSubDataInterface(IConnectorConfiguration connectorConfiguration)
            : base(connectorConfiguration)
        {
        }

        /// <summary>
        /// Manual connectors reach the device by host name or IP address. Discovered connectors use
        /// the network node when one is present and otherwise the network node identifier. Any
        /// other connector kind raises NotSupportedException.
        /// </summary>
        public T Execute<T>(Func<XnpTcpSocket, T> function, CancellationToken cancellationToken)
        {
            if (ConnectorConfiguration is IManualDataInterfaceConnectorConfiguration)
                return Mpc4g2SilDeviceDriver.Execute(function, HostNameOrIpAddress, cancellationToken);
            else if (ConnectorConfiguration is IDiscoveredDataInterfaceConnectorConfiguration)
                return (NetworkNode != null) ? Mpc4g2SilDeviceDriver.Execute(function, NetworkNode, cancellationToken) : Mpc4g2SilDeviceDriver.Execute(function, NetworkNodeIdentifier, cancellationToken);
            else
                throw new NotSupportedException("The connection type not supported by the Vm600 Device subkind dataInterface (e.g. ImportedConnectorConfiguration)");

        }

        public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
        {
            // Passes the driver's static check as the socket function, so the check runs over
            // whichever route Execute chooses.
            return Execute(Mpc4g2SilDeviceDriver.GetCompatibilityResult, cancellationToken);
        }

        /// <summary>
        /// The driver functions take IXnpSocket, and delegate contravariance lets them serve as the
        /// Func&lt;XnpTcpSocket, T&gt; that Execute expects. The flag only chooses which
        /// configuration is read, not how the connection is made.
        /// </summary>
        public override DeviceSplitConfigurationInfo GetSplitConfigurations(bool getProtectionConfigurationOnly, CancellationToken cancellationToken)
        {
            Func<IXnpSocket, DeviceSplitConfigurationInfo> getConfiguration = getProtectionConfigurationOnly
                ? Mpc4g2DeviceDriver.GetProtectionConfiguration // read the protection configuration only
                : Mpc4g2DeviceDriver.GetRunningConfiguration; // read the running configuration (the complete device configuration)

            return Execute(getConfiguration, cancellationToken);
        }

        /// <summary>
        /// Works only on the passed text without contacting the device; of the information parsed
        /// from it, only the hash is returned.
        /// </summary>
        public string GetCymedorConfigurationHash(string cymeDorConfiguration)
        {
            Mpc4g2SerializationHelper.GetCymeDorConfigurationInformation(cymeDorConfiguration, out string hash);
            return hash;
        }

        public override DeviceStatus GetDeviceStatus(CancellationToken cancellationToken)
        {
            return Execute(Mpc4g2SilDeviceDriver.GetDeviceStatus, cancellationToken);
        }

        /// <summary>
        /// Both readback versions are fixed at 1 for this device type.
        /// </summary>
        public override int GetDeviceSerializationVersionForReadback()
        {
            return 1;
        }

        public override int GetMinimumSchemaVersionForReadback()
        {
            return 1;
        }

        /// <summary>
        /// The driver must be initialized before dispatch. Each definition also fixes the item
        /// type: alarm bypass expects a ByteCommandItem whose value is read as a channel mask, trip
        /// multiply expects a BooleanCommandItem, and reset and card lock take no value. Any other
        /// definition raises NotSupportedException.
        /// </summary>
        public override void SendCommand(ICommandItem commandItem)
        {
            CheckDriverInitialization();

            ICommandDefinition commandDefinition = commandItem.Entity.Definition;
            if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus))
            {
                ExecuteAlarmBypassCommand((Mpc4g2AlarmBypassChannelIdMask)((ByteCommandItem)commandItem).Value);
            }
            else if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.AlarmResetStatus))
            {
                ExecuteAlarmResetCommand();
            }
            else if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus))
            {
                ExecuteTripMultiplyCommand(((BooleanCommandItem)commandItem).Value);
            }
            else if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.CardLock))
            {
                ExecuteCardLockCommand();
            }
            else
            {
                throw new NotSupportedException("Execution of command with sent command item is not implemented");
            }
        }

        /// <summary>
        /// Lists the same four definitions that SendCommand dispatches, so an entry added here
        /// needs a matching branch there, or sending it fails with NotSupportedException.
        /// </summary>
        public static IEnumerable<CommandDefinition> GetManagedCommands()
        {
            return new[]{
                Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus,
                Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus,
                Mpc4g2CommandDefinitionsProvider.AlarmResetStatus,
                Mpc4g2CommandDefinitionsProvider.CardLock,
            };
        }

        /// <summary>
        /// Rejects any device that is not an Mpc4g2SilDevice before building the driver, so a
        /// driver built here is an Mpc4g2SilDeviceDriver, the type the command methods cast
        /// DeviceDriver to.
        /// </summary>
        protected override IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)
        {
            Mpc4g2SilDevice mpc4g2SilDevice = device as Mpc4g2SilDevice;
            if (!(device is Mpc4g2SilDevice))
                throw new NotSupportedException("Mpc4g2Sil dataInterface requires a device of type Mpc4g2SilDevice");

            return new Mpc4g2SilDeviceDriver(mpc4g2SilDevice, AlarmEvaluatorFactoryService.Instance, false, ProtectionConfigurationIdentifier, MonitoringConfigurationIdentifier, driverConnectionConfiguration, true);
        }

        /// <summary>
        /// Wraps every exception in CommandExecutionException. An InvalidOperationException becomes
        /// a pairing failure that carries only its message, with no inner exception, and is not
        /// logged. XNP errors keep the inner exception and their message. Socket errors and all
        /// other exceptions are logged first. SocketException must stay above the catch of
        /// Exception, which would otherwise take it.
        /// </summary>
        private void ExecuteAlarmBypassCommand(Mpc4g2AlarmBypassChannelIdMask channelIdMask)
        {
            try
            {
                _logger.Information("Sending alarm bypass command to Vm600 Mpc4g2 Sil device '{0}' ...", ConnectorConfiguration.Name);
                ((Mpc4g2SilDeviceDriver)DeviceDriver).ExecuteAlarmBypassCommand(channelIdMask);
                _logger.Information("Alarm bypass command to Vm600 Mpc4g2 Sil device '{0}' complete", ConnectorConfiguration.Name);
            }
            catch (InvalidOperationException exc)
            {
                throw new CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, exc.Message));
            }
            catch (XnpException exc)
            {
                throw new CommandExecutionException(exc, string.Format(Vm600DriverResources.AlarmBypass_XnpError, exc.Message));
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.ConnectionFailed);
            }
            catch (Exception exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.AlarmBypass_UnknownError);
            }
        }

        /// <summary>
        /// Uses the same exception mapping as the alarm bypass command, with the trip multiply
        /// messages; enable is passed to the driver unchanged.
        /// </summary>
        private void ExecuteTripMultiplyCommand(bool enable)
        {
            try
            {
                _logger.Information("Sending trip multiply command to Vm600 Mpc4g2 Sil device '{0}' ...", ConnectorConfiguration.Name);
                ((Mpc4g2SilDeviceDriver)DeviceDriver).ExecuteTripMultiplyCommand(enable);
                _logger.Information("Trip multiply command to Vm600 Mpc4g2 Sil device '{0}' complete", ConnectorConfiguration.Name);
            }
            catch (InvalidOperationException exc)
            {
                throw new CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, exc.Message));
            }
            catch (XnpException exc)
            {
                throw new CommandExecutionException(exc, string.Format(Vm600DriverResources.TripMulitply_XnpError, exc.Message));
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.ConnectionFailed);
            }
            catch (Exception exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.TripMulitply_UnknownError);
            }
        }

        /// <summary>
        /// Follows the same pattern with the alarm reset messages; the command takes no argument.
        /// </summary>
        private void ExecuteAlarmResetCommand()
        {
            try
            {
                _logger.Information("Sending alarm reset command to Vm600 Mpc4g2 Sil device '{0}' ...", ConnectorConfiguration.Name);
                ((Mpc4g2SilDeviceDriver)DeviceDriver).ExecuteAlarmResetCommand();
                _logger.Information("Alarm reset command to Vm600 Mpc4g2 Sil device '{0}' complete", ConnectorConfiguration.Name);
            }
            catch (InvalidOperationException exc)
            {
                throw new CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, exc.Message));
            }
            catch (XnpException exc)
            {
                throw new CommandExecutionException(exc, string.Format(Vm600DriverResources.AlarmReset_XnpError, exc.Message));
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.ConnectionFailed);
            }
            catch (Exception exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.AlarmReset_UnknownError);
            }
        }

        /// <summary>
        /// Follows the same pattern with the card lock messages. A DeviceDriver of another type
        /// fails the cast and ends in the final catch, reported as an unknown error.
        /// </summary>
        private void ExecuteCardLockCommand()
        {
            try
            {
                _logger.Information("Sending card lock command to Vm600 Mpc4g2 Sil device '{0}' ...", ConnectorConfiguration.Name);
                ((Mpc4g2SilDeviceDriver)DeviceDriver).ExecuteCardLockCommand();
                _logger.Information("Card lock command to Vm600 Mpc4g2 Sil device '{0}' complete", ConnectorConfiguration.Name);
            }
            catch (InvalidOperationException exc)
            {
                throw new CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, exc.Message));
            }
            catch (XnpException exc)
            {
                throw new CommandExecutionException(exc, string.Format(Vm600DriverResources.LockCard_XnpError, exc.Message));
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.ConnectionFailed);
            }
            catch (Exception exc)
            {
                _logger.Error(exc, null);
                throw new CommandExecutionException(exc, Vm600DriverResources.LockCard_UnknownError);
            }
        }

        /// <summary>
        /// Shared by all instances; the command methods log progress and errors through it under
        /// the Mpc4g2Sil name.
        /// </summary>
        private static readonly Lantaria.Logger _logger = LoggerProvider.GetLogger("Mpc4g2Sil");
    }
}
