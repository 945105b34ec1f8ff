/*
 * Factory that reports itself applicable only to SIL MPC4 devices and creates a SIL status
 * observer for them.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class Mpc4g2SilDeviceStatusObserverFactory : IDeviceStatusObserverFactory
    {
        public bool IsApplicable(IDevice device)
        {
            return device is Mpc4g2SilDevice;
        }

        public IDeviceStatusObserver CreateObserver(IDevice device)
        {
            // This check accepts any Mpc4g2Device, which is wider than IsApplicable; any other
            // device throws ArgumentException.
            if (device is Mpc4g2Device vm600Module)
            {
                return new Mpc4g2SilDeviceStatusObserver(vm600Module);
            }

            throw new ArgumentException($"Can't create observer of {GetType().Name} because provided module is not {nameof(Mpc4g2Device)}.");
        }
    }
}
