using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Commands;

public class ProjectSharedCommand : LantariaViewModel
{
    public ProjectSharedCommand(ICaptureProjectService captureProjectService, IHardwareDeviceSelectorWizardService hardwareDeviceSelectorWizardService)
    {
    }
}
