using System;
using ch.AlraBex.Lantaria.Common.Driver;

namespace ch.AlraBex.Lantaria.Server.Common;

public abstract partial class ServerDriver<TDeviceDriver>
    where TDeviceDriver : IDeviceDriver
{
    protected sealed override void OnUninitialize()
    {
        if (DeviceDrivers != null)
        {
            foreach (var deviceDriver in DeviceDrivers)
            {
                try
                {
                    UnregisterDataProvider(deviceDriver);
                    deviceDriver.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }

        DeviceDrivers = null;
        ManagedDevices = null;
        ProvidedEntities = null;

        _dataConsumerEntityControllers?.Dispose();
        _dataConsumerEntityControllers = null;

        _dataProviderEntityControllers?.Dispose();
        _dataProviderEntityControllers = null;
    }
}
