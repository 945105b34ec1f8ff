/*
 * Opens the system signature wizard with a model holding the device nearest the project's selected
 * node and the systems the user may choose from; the same model also seeds the wizard session.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature
{
    public static class SystemSignatureWizard
    {
        private static readonly IWizardService _wizardService = PrismServiceProvider.Instance.GetService<IWizardService>();
        private static readonly Client.Core.Services.Project.IProjectService _projectService = PrismServiceProvider.Instance.GetService<Client.Core.Services.Project.IProjectService>();

        public static void Open(bool allowSystemSelection)
        {
            var selectedDevice = _projectService.Project?.SelectedNode?.FindClosestParentOfType<HardwareDevice>(ConfigurationView.Hardware);

            // When selection is allowed, only active hardware devices with at least one active
            // signable device are offered, and a missing project or configuration gives an empty
            // list; otherwise the list holds just the selected device, which may be null.
            var availableHardware = allowSystemSelection ? (_projectService.Project?.Configuration?.HardwareDevices?.Where(hd => hd.IsActive && hd.Devices.OfType<ISignableDevice>().Any(d => d.IsActive)) ?? Enumerable.Empty<HardwareDevice>()) : new[] { selectedDevice };

            var model = new SystemSignatureInformation(selectedDevice, availableHardware);

            _wizardService.ShowWizard(SystemSignatureWizardDescriptors.WizardDescriptor, model, new WizardSession<SystemSignatureInformation>(model));
        }
    }
}
