/*
 * Declares a wizard service that asks for a system choice, and for a device choice for a given
 * slot, returning the chosen hardware information.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;

public interface IHardwareDeviceSelectorWizardService
{
    HardwareDeviceInformation<SystemType> AskForSystemChoice();

    HardwareDeviceInformation<DeviceType> AskForDeviceChoice(ISlot slot);
}
