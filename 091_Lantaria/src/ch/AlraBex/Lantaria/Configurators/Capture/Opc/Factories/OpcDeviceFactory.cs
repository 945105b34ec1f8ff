using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.NewConfigurationNode;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Factories
{
    public class OpcDeviceFactory : ConfigurationNodeWizardStepPagesFactory
    {
        private readonly IProjectService _projectService;

        public override int DisplayPriority => 998;

        public OpcDeviceFactory(IProjectService projectService)
            : base(new ConfigurationNodeTypeDescriptor(OpcConfigurationNodeTypeProvider.OpcDevice, Localization.Packages.Opc.Opc.OpcDevice_Name, new Uri(@"/Configuration.Opc.Server;component/Images/Icons_Opc_16x16.png", UriKind.Relative)))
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
                Localization.Packages.Opc.Opc.OpcDevice_Name);

            var opcDevice = new OpcDevice
            {
                Name = defaultName
            };

            _projectService.Project.Configuration.HardwareDevices.Add(opcDevice);

            return opcDevice;
        }

        public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
        {
            if (configurationNode is OpcDevice opcDevice)
                _projectService.Project.Configuration.HardwareDevices.Remove(opcDevice);
        }

        public override IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages()
        {
            return new List<WizardPageDescriptor<ConfigurationNodeInformation>>();
        }
    }
}
