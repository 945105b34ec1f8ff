/*
 * Connects the MPC4 standard variant of a VM600 device to its device driver. Reads (compatibility,
 * split configurations and status) each run a driver function over an XNP TCP socket through
 * Execute, which picks the connection target from the connector configuration. Commands go through
 * SendCommand, which dispatches on the command definition to one of four private methods. These
 * cast the base class's DeviceDriver to the standard driver, log start and success with the shared
 * static logger, and turn every failure into a CommandExecutionException. CreateDeviceDriver
 * supplies that driver and accepts only an Mpc4g2StandardDevice.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2Standard;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;
using Vm600DriverResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Driver;

internal class Mpc4g2StandardSubDataInterface : Vm600DeviceSubDataInterface, ISplitConfigurationDeviceSubDataInterface
{
    public override string Name => "MPC4";

    public Mpc4g2StandardSubDataInterface(IConnectorConfiguration connectorConfiguration) : base(connectorConfiguration) { }

    /// <summary>
    /// Manual configurations connect by host name or IP address. Discovered ones use the resolved
    /// NetworkNode when present and otherwise fall back to the stored NetworkNodeIdentifier. Cases
    /// are tested in order, so a configuration implementing both interfaces is treated as manual,
    /// and any other configuration type throws NotSupportedException.
    /// </summary>
    public T Execute<T>(Func<XnpTcpSocket, T> function, CancellationToken cancellationToken)
    {
        switch (base.ConnectorConfiguration)
        {
            case IManualDataInterfaceConnectorConfiguration:
            {
                return Mpc4g2StandardDeviceDriver.Execute(function, base.HostNameOrIpAddress, cancellationToken);
            }
            
            case IDiscoveredDataInterfaceConnectorConfiguration:
            {
                if (base.NetworkNode == null)
                {
                    return Mpc4g2StandardDeviceDriver.Execute(function, NetworkNodeIdentifier, cancellationToken);
                }
                else
                {
                    return Mpc4g2StandardDeviceDriver.Execute(function, NetworkNode, cancellationToken);
                }
            }

            default:
                throw new NotSupportedException(global::StringTable.Get(13341));
        }
    }
   
    public override CompatibilityResult GetCompatibilityResult(CancellationToken cancellationToken)
    {
        return Execute(Mpc4g2StandardDeviceDriver.GetCompatibilityResult, cancellationToken);
    }

    public override DeviceSplitConfigurationInfo GetSplitConfigurations(bool getProtectionConfigurationOnly, CancellationToken cancellationToken)
    {
        // Both branches are wrapped in an explicit Func so the conditional has one delegate type.
        // Execute expects a function over XnpTcpSocket, and it accepts this function over
        // IXnpSocket through delegate contravariance. True reads only the protection
        // configuration; false reads the running one.
        var readFunction = getProtectionConfigurationOnly
            ? new Func<IXnpSocket, DeviceSplitConfigurationInfo>(Mpc4g2DeviceDriver.GetProtectionConfiguration)
            : new Func<IXnpSocket, DeviceSplitConfigurationInfo>(Mpc4g2DeviceDriver.GetRunningConfiguration);

        return this.Execute(readFunction, cancellationToken);
    }

    public override DeviceStatus GetDeviceStatus(CancellationToken cancellationToken)
    {
        return this.Execute(Mpc4g2StandardDeviceDriver.GetDeviceStatus, cancellationToken);
    }

    /// <summary>
    /// Readback reports version 1 both here and as the minimum schema version below.
    /// </summary>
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
        // Runs before any dispatch, so even an unsupported command first goes through the driver
        // initialization check.
        base.CheckDriverInitialization();

        // The definition is compared with Equals against the four managed definitions in turn; the
        // first match runs and returns, and an unmatched definition falls through to
        // NotSupportedException.
        var commandDefinition = commandItem.Entity.Definition;

        if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus))
        {
            // The item must be a ByteCommandItem, whose byte value is reinterpreted as a channel
            // mask. Any other item type throws InvalidCastException here, outside the wrapper's
            // try block, so it is not turned into a CommandExecutionException.
            ExecuteAlarmBypassCommand((Mpc4g2AlarmBypassChannelIdMask)((ByteCommandItem)commandItem).Value);
            return;
        }
        if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.AlarmResetStatus))
        {
            ExecuteAlarmResetCommand();
            return;
        }  
        if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus))
        {
            // Requires a BooleanCommandItem; its value is passed on unchanged as the enable flag.
            ExecuteTripMultiplyCommand(((BooleanCommandItem)commandItem).Value);
            return;
        }
        if (commandDefinition.Equals(Mpc4g2CommandDefinitionsProvider.CardLock))
        {
            ExecuteCardLockCommand();
            return;
        }
        throw new NotSupportedException(global::StringTable.Get(13346));
    }

    public string GetCymedorConfigurationHash(string cymeDorConfiguration)
    {
        // Only the hash from the out parameter is returned; the call's other result, if any, is
        // discarded.
        Mpc4g2SerializationHelper.GetCymeDorConfigurationInformation(cymeDorConfiguration, out var hash);
        return hash;
    }
    /// <summary>
    /// Lists the same four definitions that SendCommand handles, and builds a fresh array on each
    /// call.
    /// </summary>
    public static IEnumerable<CommandDefinition> GetManagedCommands()
    {
        return new[]
        {
            Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus,
            Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus,
            Mpc4g2CommandDefinitionsProvider.AlarmResetStatus,
            Mpc4g2CommandDefinitionsProvider.CardLock
        };
    }

    protected override IDeviceDriver CreateDeviceDriver(IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration)
    {
        // The as cast yields null for any other device type or a null device, which becomes a
        // NotSupportedException instead of an InvalidCastException.
        var mpc4g2StandardDevice = device as Mpc4g2StandardDevice;
        if (mpc4g2StandardDevice == null)
        {
            throw new NotSupportedException(global::StringTable.Get(13726));
        }

        return new Mpc4g2StandardDeviceDriver(mpc4g2StandardDevice, AlarmEvaluatorFactoryService.Instance,
            false, ProtectionConfigurationIdentifier,
            MonitoringConfigurationIdentifier, driverConnectionConfiguration,
            true);
    }

    /// <summary>
    /// All four command methods share one pattern: log the start, cast and call the driver, then
    /// log success. InvalidOperationException maps to the PairingFailed text without keeping the
    /// inner exception, and XnpException maps to a command-specific message that keeps it.
    /// SocketException maps to ConnectionFailed, and anything else, including a failed cast of
    /// DeviceDriver, maps to a command-specific unknown-error message. Only the last two cases are
    /// logged.
    /// </summary>
    private void ExecuteAlarmBypassCommand(Mpc4g2AlarmBypassChannelIdMask channelIdMask)
    {
        try
        {
            _logger.Information(global::StringTable.Get(13586), ConnectorConfiguration.Name);
            // The cast checks the runtime type against the standard driver, and the variable then
            // holds it through its Mpc4g2DeviceDriver base.
            Mpc4g2DeviceDriver mpc4g2Driver = (Mpc4g2StandardDeviceDriver)DeviceDriver;
            mpc4g2Driver.ExecuteAlarmBypassCommand(channelIdMask);
            _logger.Information(global::StringTable.Get(13639), ConnectorConfiguration.Name);
        }
        catch (InvalidOperationException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, ex.Message));
        }
        catch (XnpException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, string.Format(Vm600DriverResources.AlarmBypass_XnpError, ex.Message));
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.ConnectionFailed);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.AlarmBypass_UnknownError);
        }
    }
   
    /// <summary>
    /// Same pattern as ExecuteAlarmBypassCommand, with trip-multiply log entries and error texts;
    /// enable is forwarded to the driver as given.
    /// </summary>
    private void ExecuteTripMultiplyCommand(bool enable)
    {
        try
        {
            _logger.Information(global::StringTable.Get(15766), ConnectorConfiguration.Name);
            
            Mpc4g2DeviceDriver mpc4g2Driver = (Mpc4g2StandardDeviceDriver)DeviceDriver;
            mpc4g2Driver.ExecuteTripMultiplyCommand(enable);
            _logger.Information(global::StringTable.Get(15619), ConnectorConfiguration.Name);
        }
        catch (InvalidOperationException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, ex.Message));
        }
        catch (XnpException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, string.Format(Vm600DriverResources.TripMulitply_XnpError, ex.Message));
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.ConnectionFailed);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.TripMulitply_UnknownError);
        }
    }

    /// <summary>
    /// Same pattern as ExecuteAlarmBypassCommand, with alarm-reset log entries and error texts and
    /// no argument.
    /// </summary>
    private void ExecuteAlarmResetCommand()
    {
        try
        {
            _logger.Information(global::StringTable.Get(16055), ConnectorConfiguration.Name);
            Mpc4g2DeviceDriver mpc4g2Driver = (Mpc4g2StandardDeviceDriver)DeviceDriver;
            mpc4g2Driver.ExecuteAlarmResetCommand();
            _logger.Information(global::StringTable.Get(1729), ConnectorConfiguration.Name);
        }
        catch (InvalidOperationException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, ex.Message));
        }
        catch (XnpException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, string.Format(Vm600DriverResources.AlarmReset_XnpError, ex.Message));
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.ConnectionFailed);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.AlarmReset_UnknownError);
        }
    }
    /// <summary>
    /// Same pattern as ExecuteAlarmBypassCommand, with card-lock log entries and error texts and no
    /// argument.
    /// </summary>
    private void ExecuteCardLockCommand()
    {
        try
        {
            _logger.Information(global::StringTable.Get(1770), ConnectorConfiguration.Name);
            Mpc4g2DeviceDriver mpc4g2Driver = (Mpc4g2StandardDeviceDriver)DeviceDriver;
            mpc4g2Driver.ExecuteCardLockCommand();
            _logger.Information(global::StringTable.Get(1790), ConnectorConfiguration.Name);
        }
        catch (InvalidOperationException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(string.Format(Vm600DriverResources.PairingFailed, ex.Message));
        }
        catch (XnpException ex)
        {
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, string.Format(Vm600DriverResources.LockCard_XnpError, ex.Message));
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.ConnectionFailed);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw new global::ch.AlraBex.Lantaria.Client.DataInterfaces.Commands.CommandExecutionException(ex, Vm600DriverResources.LockCard_UnknownError);
        }
    }

    /// <summary>
    /// Static, so one logger is created at type initialization and shared by every instance; all
    /// four command methods write to it.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(1576));
}
