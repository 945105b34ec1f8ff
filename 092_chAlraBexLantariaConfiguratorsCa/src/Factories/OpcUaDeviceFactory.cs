using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.NewConfigurationNode;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using OpcUaTexts = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Factories
{
    public class OpcUaDeviceFactory : ConfigurationNodeWizardStepPagesFactory
    {
        private readonly IProjectService _projectService;

        public override int DisplayPriority => 995;

        public OpcUaDeviceFactory(IProjectService projectService)
            : base(new ConfigurationNodeTypeDescriptor(OpcUaConfigurationNodeTypeProvider.OpcUaDevice, OpcUaTexts.OpcUaDevice_Name, new Uri("COMPONENTS/OpcUa/OpcUaDevice.png", UriKind.Relative)))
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
                OpcUaTexts.OpcUaDevice_Name);

            var opcUaDevice = new OpcUaDevice
            {
                Name = defaultName
            };

            _projectService.Project.Configuration.HardwareDevices.Add(opcUaDevice);

            return opcUaDevice;
        }

        public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
        {
            if (configurationNode is OpcUaDevice opcUaDevice)
                _projectService.Project.Configuration.HardwareDevices.Remove(opcUaDevice);
        }

        public override IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages()
        {
            return new List<WizardPageDescriptor<ConfigurationNodeInformation>>();
        }
    }
}
