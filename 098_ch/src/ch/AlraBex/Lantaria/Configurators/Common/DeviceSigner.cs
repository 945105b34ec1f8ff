/*
 * Wraps a connector for one device so that the device can be connected and then asked to sign a
 * configuration. The constructor picks the connector through the factory registry. It rejects
 * devices that have no factory or whose connector is not signable. Connect opens the socket that
 * SignConfiguration later hands back to the connector, so Connect is expected first, and Dispose
 * closes that socket. Failures in either step are collected as messages and set HasError instead
 * of being thrown.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Configurators.Common;

public class DeviceSigner : IDisposable
{
    /// <summary>
    /// Gets one message per failed step, and ErrorMessage reads them back.
    /// </summary>
    private readonly List<string> _errorMessages = [];

    private readonly ISignableDeviceConnector _deviceConnector;

    /// <summary>
    /// The static initializer's declaring type is this class, so the logger is named after it.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name);

    /// <summary>
    /// Filled by Connect through an out parameter and null until then; Dispose releases it.
    /// </summary>
    private XnpTcpSocket _deviceXnpTcpSocket;

    public DeviceSigner(IConnectableDevice device)
    {
        Device = device;
        if (!DeviceConnectorFactoryManager.TryGetFactory(Device, out IDeviceConnectorFactory deviceConnectorFactory))
        {
            throw new NotSupportedException(SystemSignature.Error_UnsupportedDevice);
        }

        if (deviceConnectorFactory.CreateDeviceConnector() is not ISignableDeviceConnector signableDeviceConnector)
        {
            throw new InvalidOperationException("The device connector must be signable.");
        }

        _deviceConnector = signableDeviceConnector;
    }

    public IConnectableDevice Device { get; }

    public bool HasError { get; private set; }

    /// <summary>
    /// Joins the collected messages one per line, so two failures give two lines; it stays empty
    /// while HasError is false.
    /// </summary>
    public string ErrorMessage
        => HasError ? string.Join(Environment.NewLine, _errorMessages) : string.Empty;

    public void Connect()
    {
        try
        {
            // A false return counts as a handled failure that carries the connector's own message;
            // only thrown exceptions are logged.
            if (!_deviceConnector.Connect(Device, out _deviceXnpTcpSocket, out string errorMessage))
            {
                HasError = true;
                _errorMessages.Add(errorMessage);
            }
        }
        catch (Exception exception)
        {
            _logger.Error(exception, "Error when connecting to device :" + Device.SerialNumber);
            _errorMessages.Add(SystemActivation.Error_ConnectingTheDevice);
            HasError = true;
        }
    }

    public void SignConfiguration(int configurationId, byte[] protectionFunctionCrc, string operatorName, string operatorPcId)
    {
        // A failure already recorded, for example by Connect, blocks signing here with an
        // exception rather than another collected message.
        if (HasError)
        {
            throw new InvalidOperationException("Should not try to change the date and time of the device when there are error messages.");
        }

        try
        {
            bool isSuccess = _deviceConnector.SignConfiguration(_deviceXnpTcpSocket, Device, configurationId, protectionFunctionCrc, operatorName, operatorPcId, out string errorMessage);
            // HasError is known to be false at this point, so this assignment can only switch it
            // on.
            HasError = !isSuccess;
            if (HasError)
            {
                _errorMessages.Add(errorMessage);
            }
        }
        catch (Exception exception)
        {
            _errorMessages.Add(SystemSignature.Error_Signing);
            HasError = true;
            _logger.Error(exception, "Exception occurred while signing the configuration information for the device : " + ConnectionHelper.GetDeviceIdentification(Device) + ".");
        }
    }

    public void Dispose()
    {
        _deviceXnpTcpSocket?.Dispose();
    }
}
