/*
 * Matches a locate service to a device: IsApplicable accepts only Mpc4g2Device instances, and
 * GetLocateService returns a new Mpc4g2LocateService on each call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.LocateService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2
{
    public class Mpc4g2LocateServiceFactory : IXnpDeviceLocateServiceFactory
    {
        public bool IsApplicable(IConnectableDevice connectableDevice)
        {
            // A null device yields false, because the type test fails on null.
            return connectableDevice is Mpc4g2Device;
        }

        public IXnpDeviceLocateService GetLocateService()
        {
            return new Mpc4g2LocateService();
        }
    }
}
