/*
 * Describes an Xmx device configuration: read-only slot and serial number, plus a settable
 * standard update rate and managed-by mode.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.Device
{
    public interface IXmxCommonDevice : IDevice
    {
        TimeSpan StandardUpdateRate { get; set; }
        int SlotNumber { get; }

        string SerialNumber { get; }

        Vm600ManagedByMode ManagedByMode { get; set; }
    }
}
