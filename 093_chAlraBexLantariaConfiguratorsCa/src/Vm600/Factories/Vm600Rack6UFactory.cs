using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.NewConfigurationNode;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using System.Collections.Generic;
using System.Linq;
using static ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack6U;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Factories
{
    public class Vm600Rack6UFactory : ConfigurationNodeWizardStepPagesFactory
    {
        private readonly IProjectService _projectService;

        public override int DisplayPriority => 996;

        public Vm600Rack6UFactory(IProjectService projectService)
            : base(new ConfigurationNodeTypeDescriptor(Vm600Rack6U.Descriptor.ConfigurationNodeType, Vm600Rack6U.Descriptor.Name, Vm600Rack6U.Descriptor.Image))
        {
            _projectService = projectService;
        }

        public override ConfigurationNodeProperties CreateProperties()
        {
            return new EmptyConfigurationNodeProperties(Descriptor.ConfigurationNodeType);
        }

        public override bool CanAddNewConfigurationNode(IConfigurationNode parentNode)
        {
            return true;
        }

        public override IConfigurationNode AddNewConfigurationNode(IConfigurationNode parent, ConfigurationNodeProperties properties)
        {
            string defaultName = ConfigurationNodeHelper.GetIncrementalDefaultName(
                _projectService.Project.Configuration.HardwareDevices.Where(hardwareDevice => hardwareDevice.Type.Equals(Descriptor.ConfigurationNodeType)),
                Base.Vm600_6u_Name);

            var newHardwareDevice = new Vm600Rack6U
            {
                Name = defaultName
            };

            _projectService.Project.Configuration.HardwareDevices.Add(newHardwareDevice);

            return newHardwareDevice;
        }

        public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
        {
            if (configurationNode is Vm600Rack6U node)
                _projectService.Project.Configuration.HardwareDevices.Remove(node);
        }

        public override IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages()
        {
            return new List<WizardPageDescriptor<ConfigurationNodeInformation>>();
        }
    }
}
