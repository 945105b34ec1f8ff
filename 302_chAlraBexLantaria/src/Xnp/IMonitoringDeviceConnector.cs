/*
 * A device connector that also builds a monitoring configuration for an activation time through a
 * try-pattern and validates it into an error list.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IMonitoringDeviceConnector : IDeviceConnector
    {
        bool TryGetMonitoringConfigurationFilesInfo(IConnectableDevice device, DateTime activationDateTime,
            out DeviceConfigurationFilesInfo deviceConfigurationFilesInfo);

        bool ValidateDeviceMonitoringConfiguration(DeviceConfigurationFilesInfo deviceConfigurationFilesInfo,
            out IEnumerable<string> errorList);
    }
}
