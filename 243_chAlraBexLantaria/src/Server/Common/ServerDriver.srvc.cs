using System;
using ch.AlraBex.Lantaria.Common.Driver;

namespace ch.AlraBex.Lantaria.Server.Common;

public abstract partial class ServerDriver<TDeviceDriver>
    where TDeviceDriver : IDeviceDriver
{
    public void AdaptMinimumUpdateRate(TimeSpan minimumUpdateRate)
    {
        foreach (TDeviceDriver deviceDriver in DeviceDrivers ?? Array.Empty<TDeviceDriver>())
        {
            deviceDriver.AdaptMinimumUpdateRate(minimumUpdateRate);
        }
    }
}
