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
    public class OpcUaServerFactory : ConfigurationNodeWizardStepPagesFactory
    {
        private readonly IProjectService _projectService;

        public override int DisplayPriority => 993;

        public OpcUaServerFactory(IProjectService projectService)
            : base(new ConfigurationNodeTypeDescriptor(OpcUaConfigurationNodeTypeProvider.OpcUaServer, OpcUaTexts.OpcUaServer_Name, null))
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
                _projectService.Project.Configuration.DataServers.Where(dataServer => dataServer.Type.Equals(Descriptor.ConfigurationNodeType)),
                OpcUaTexts.OpcUaServer_Name);

            var opcUaServer = new OpcUaServer
            {
                Name = defaultName
            };

            _projectService.Project.Configuration.DataServers.Add(opcUaServer);

            return opcUaServer;
        }

        public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
        {
            if (configurationNode is OpcUaServer opcUaServer)
                _projectService.Project.Configuration.DataServers.Remove(opcUaServer);
        }

        public override IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages()
        {
            return new List<WizardPageDescriptor<ConfigurationNodeInformation>>();
        }
    }
}
