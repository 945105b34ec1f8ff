/*
 * Reads a device's configuration information twice and checks that the two reads agree. From the
 * agreed files it then extracts the configuration name, device id and protection CRC needed for
 * signing. GetAndCompareRemoteConfiguration must come first, because it returns the files that
 * GetDeviceSignerConfigurationInformation takes, and any failure it records blocks that second
 * call. Errors are collected as messages and flagged with HasError rather than thrown. Both
 * methods return null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConfigurationsGetter;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Configurators.Common;

public class DeviceSignerConfigurationGetter
{
    private readonly List<string> _errorMessages = [];

    private readonly IDeviceConnector _deviceConnector;

    private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name);

    public DeviceSignerConfigurationGetter(IConnectableDevice device)
    {
        Device = device;
        if (!DeviceConnectorFactoryManager.TryGetFactory(Device, out IDeviceConnectorFactory deviceConnectorFactory))
        {
            throw new NotSupportedException(SystemSignature.Error_UnsupportedDevice);
        }

        // Any connector is accepted here. Whether it is signable is only checked in
        // GetDeviceSignerConfigurationInformation, so reading and comparing work for every device
        // that has a factory.
        _deviceConnector = deviceConnectorFactory.CreateDeviceConnector();
    }

    public IConnectableDevice Device { get; }

    public bool HasError { get; private set; }

    public string ErrorMessage
        => HasError ? string.Join(Environment.NewLine, _errorMessages) : string.Empty;

    public ConfigurationFileInfo[] GetAndCompareRemoteConfiguration()
    {
        try
        {
            var signingInformation = _deviceConnector.GetConfigurationFilesInfo(Device);
            // The second read passes the current time from LantariaEnvironment. The connector
            // alone decides whether this read and the first one are equal.
            var currentInformation = _deviceConnector.GetConfigurationFilesInfo(Device, LantariaEnvironment.Instance.Now);

            if (!_deviceConnector.AreConfigurationEquals(Device, currentInformation, signingInformation))
            {
                _errorMessages.Add(SystemSignature.Error_ConfigurationNotEquals);
                HasError = true;
                return null;
            }

            // On a match, the files from the first read are returned, copied into an array.
            return signingInformation.Configurations.ToArray();
        }
        catch (Exception exception)
        {
            // The exception text is inserted into the localized message so that the user sees the
            // cause.
            _errorMessages.Add(string.Format(SystemSignature.Error_ReadingConfiguration, exception.Message));
            HasError = true;
            _logger.Error(exception, "Exception occurred while getting configuration information for the device : " + ConnectionHelper.GetDeviceIdentification(Device) + ".");
        }

        return null;
    }

    public DeviceSignerConfigurationInformation GetDeviceSignerConfigurationInformation(ConfigurationFileInfo[] configurationFileInfos)
    {
        // HasError is only set by the catch and mismatch paths of this class, for example a
        // mismatch found in GetAndCompareRemoteConfiguration.
        if (HasError)
        {
            throw new InvalidOperationException(" Should not try to sign configuration when there are error messages.");
        }

        if (_deviceConnector is not ISignableDeviceConnector signableDeviceConnector)
        {
            throw new InvalidOperationException("The device connector must be signable.");
        }

        try
        {
            // The three values come back as out parameters and are bundled unchanged into the
            // result.
            signableDeviceConnector.ExtractDeviceConfiguration(configurationFileInfos, out var configurationName, out var deviceId, out var protectionFunctionCrc);

            return new DeviceSignerConfigurationInformation(configurationName, deviceId, protectionFunctionCrc);  
        }
        catch (Exception exception)
        {
            _errorMessages.Add(string.Format(SystemSignature.Error_ReadingConfiguration, exception.Message));
            HasError = true;
            _logger.Error(exception, "Exception occurred while getting information for the device : " + ConnectionHelper.GetDeviceIdentification(Device) + ".");
        }

        return null;
    }
}
