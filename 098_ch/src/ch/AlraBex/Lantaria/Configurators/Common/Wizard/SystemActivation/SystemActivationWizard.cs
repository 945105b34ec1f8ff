/*
 * Opens the system activation wizard with a SystemActivationInformation built from the current
 * project. The selected device is the closest device above the selected node in the hardware view.
 * The choices are either all active devices or only that device.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Wpf.Services;

using Lantaria.Configurators.Common.Wizard.SystemActivation;
namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;

public static class SystemActivationWizard
{
    private static readonly IWizardService _wizardService;
    private static readonly IProjectService _projectService;

    /// <summary>
    /// Resolves both services once, on first use of the class, from the application's service
    /// provider.
    /// </summary>
    static SystemActivationWizard()
    {
        _wizardService = PrismServiceProvider.Instance.GetService<IWizardService>();
        _projectService = PrismServiceProvider.Instance.GetService<IProjectService>();
    }

    public static void Open(bool allowSystemSelection)
    {
        var hardwareDevice = _projectService.Project?.SelectedNode?.FindClosestParentOfType<HardwareDevice>(ConfigurationView.Hardware);
        // If the project or its configuration is missing, the choice list is empty instead of
        // null.
        var allHardwareDevices = allowSystemSelection
            ? _projectService.Project?.Configuration?.HardwareDevices.Where(hd => hd.IsActive) ?? Enumerable.Empty<HardwareDevice>()
            : [hardwareDevice];
        SystemActivationInformation information = new(hardwareDevice, allHardwareDevices);
        // The same information object goes to both the wizard and its session, so both work on one
        // shared state.
        _wizardService.ShowWizard(SystemActivationWizardDescriptors.WizardDescriptor, information, new SystemActivationWizardSession(information));
    }
}
