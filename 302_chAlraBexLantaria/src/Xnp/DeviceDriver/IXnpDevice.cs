/*
 * A connectable device that also exposes its standard update rate as a TimeSpan.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDevice : IConnectableDevice, IDevice
    {
        TimeSpan StandardUpdateRate { get; }
    }
}
