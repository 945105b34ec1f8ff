/*
 * Defines how configuration files for a connectable device are built, validated, compared and
 * pushed. A connector produces DeviceConfigurationFilesInfo, optionally for an activation time,
 * validates it into an error list, and compares local files with remote ones. Connect opens an
 * XnpTcpSocket of the kind SetAndActivateConfiguration takes. Both report failure as false with an
 * error message.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IDeviceConnector
    {
        DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device);

        DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device,
            DateTime activationDateTime);

        bool ValidateDeviceConfiguration(DeviceConfigurationFilesInfo deviceConfigurationFilesInfo,
            out IEnumerable<string> errorList);

        bool SetAndActivateConfiguration(XnpTcpSocket tcpSocket, IConnectableDevice device, DeviceOperationStatus deviceStatus, DateTime configurationTime,
            out string errorMessage, out string cymeDorConfigurationHash);

        bool Connect(IConnectableDevice device, out XnpTcpSocket xnpTcpSocket, out string errorMessage);

        bool WaitDeviceConfigurationIsInitialized(IConnectableDevice device, string expectedConfigHash);

        void Locate(IConnectableDevice device);

        bool AreConfigurationEquals(IDevice targetDevice, DeviceConfigurationFilesInfo localConfigurationFilesInfo,
            DeviceConfigurationFilesInfo remoteConfigurationFilesInfo);
    }
}
