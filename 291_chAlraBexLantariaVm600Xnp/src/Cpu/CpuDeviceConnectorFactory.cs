/*
 * Hands CpuDevice instances to CpuDeviceConnector: IsApplicable checks the runtime type, and
 * CreateDeviceConnector returns a new connector on each call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
    public class CpuDeviceConnectorFactory : IDeviceConnectorFactory
    {
        public bool IsApplicable(IConnectableDevice device)
        {
            return device is CpuDevice;
        }

        public IDeviceConnector CreateDeviceConnector()
        {
            return new CpuDeviceConnector();
        }
    }
}
