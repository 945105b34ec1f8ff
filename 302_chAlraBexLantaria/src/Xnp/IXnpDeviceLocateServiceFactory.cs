/*
 * Selects a locate service: IsApplicable tells whether this factory handles the given device, and
 * GetLocateService returns the service to use.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Xnp
{
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1649:FileNameMustMatchTypeName",
        Justification = "Factories are interface and implementation at a time")]
    public interface IXnpDeviceLocateServiceFactory
    {
        bool IsApplicable(IConnectableDevice connectableDevice);

        IXnpDeviceLocateService GetLocateService();
    }
}
