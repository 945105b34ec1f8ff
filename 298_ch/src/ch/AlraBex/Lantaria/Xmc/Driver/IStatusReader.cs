using System;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public interface IStatusReader : IXnpStatusReader
    {
        DateTime StatusTime { get; }

        TimeSpan DifferenceBetweenDeviceAndHost { get; }

        bool HasTimeInformation { get; }
    }
}
