/*
 * Tries to locate a connectable device and reports success along with a message.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IXnpDeviceLocateService
    {
        bool TryLocateDevice(IConnectableDevice connectableDevice, out string message);
    }
}
