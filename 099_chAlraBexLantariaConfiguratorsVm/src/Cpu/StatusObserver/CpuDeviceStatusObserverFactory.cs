/*
 * Creates status observers for CPU devices. IsApplicable accepts only CpuDevice instances, and
 * CreateObserver wraps such a device in a CpuDeviceStatusObserver.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Cpu.StatusObserver
{
    public class CpuDeviceStatusObserverFactory : IDeviceStatusObserverFactory
    {
        #region Public Methods

        public bool IsApplicable(IDevice device)
        {
            return device is CpuDevice;
        }

        public IDeviceStatusObserver CreateObserver(IDevice device)
        {
            if(device is CpuDevice cpuDevice)
            {
                // The observer's constructor can itself throw NotSupportedException when no
                // connector factory exists for the device.
                return new CpuDeviceStatusObserver(cpuDevice);
            }

            // Any other device type is rejected here, so callers are expected to check
            // IsApplicable first.
            throw new ArgumentException("Device is not of the CPU type");
        }

        #endregion
    }
}
