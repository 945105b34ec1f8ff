using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;

namespace Lantaria.Configurators.Protect.Services.Definitions.HardwareDeviceGeneratorService;

public interface IHardwareDeviceGeneratorService
{
    void CreateEmptySystem(HardwareDeviceInformation<ch.AlraBex.Lantaria.SystemType> hardwareDeviceInformation);
}
