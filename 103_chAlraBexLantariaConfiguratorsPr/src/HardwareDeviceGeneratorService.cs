/*
 * Builds a new hardware device node from the given information, adds it to the current project's
 * configuration and makes it the selected node, so the new device is selected at once.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using Lantaria.Configurators.Protect.Services.Definitions.HardwareDeviceGeneratorService;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Services;

public class HardwareDeviceGeneratorService : IHardwareDeviceGeneratorService
{
    private readonly IProtectProjectService _protectProjectService;

    public HardwareDeviceGeneratorService(IProtectProjectService protectProjectService)
    {
        _protectProjectService = protectProjectService;
    }

    public void CreateEmptySystem(HardwareDeviceInformation<SystemType> hardwareDeviceInformation)
    {
        // The cast needs CreateConfigurationNode to return a HardwareDevice; any other node type
        // throws before the project is changed.
        var hardwareDevice = (HardwareDevice)hardwareDeviceInformation.CreateConfigurationNode();
        
        _protectProjectService.Project!.Configuration!.HardwareDevices.Add(hardwareDevice);
        _protectProjectService.Project.SelectedNode = hardwareDevice;
    }
}
