/*
 * Adds and removes Vm600Rack1U hardware devices in the current project's configuration for the
 * configuration node wizard. The constructor fixes the descriptor from Vm600Rack1U.Descriptor.
 * AddNewConfigurationNode and RemoveConfigurationNode both work on the HardwareDevices list
 * reached through the injected project service, so a project must be loaded in that service before
 * either is called. The factory offers no wizard pages of its own.
 */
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
using static ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack1U;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Factories
{
    public class Vm600Rack1UFactory : ConfigurationNodeWizardStepPagesFactory
    {
        private readonly IProjectService _projectService;

        public override int DisplayPriority => 997;

        public Vm600Rack1UFactory(IProjectService projectService)
            : base(new ConfigurationNodeTypeDescriptor(Vm600Rack1U.Descriptor.ConfigurationNodeType, Vm600Rack1U.Descriptor.Name, Vm600Rack1U.Descriptor.Image))
        {
            _projectService = projectService;
        }

        /// <summary>
        /// Returns properties that carry only the node type; AddNewConfigurationNode does not read
        /// them.
        /// </summary>
        public override ConfigurationNodeProperties CreateProperties()
        {
            return new EmptyConfigurationNodeProperties(Descriptor.ConfigurationNodeType);
        }

        /// <summary>
        /// Allows a new rack under any parent, null included, because the parent is never
        /// inspected.
        /// </summary>
        public override bool CanAddNewConfigurationNode(IConfigurationNode parentNode)
        {
            return true;
        }

        public override IConfigurationNode AddNewConfigurationNode(IConfigurationNode parent, ConfigurationNodeProperties properties)
        {
            // The default name is derived from the devices that already have this node type plus
            // the localized base name, so this lookup must run before the new device is added to
            // the list.
            string defaultName = ConfigurationNodeHelper.GetIncrementalDefaultName(
                _projectService.Project.Configuration.HardwareDevices.Where(hardwareDevice => hardwareDevice.Type.Equals(Descriptor.ConfigurationNodeType)),
                Base.Vm600_1u_Name);

            var newHardwareDevice = new Vm600Rack1U
            {
                Name = defaultName
            };

            _projectService.Project.Configuration.HardwareDevices.Add(newHardwareDevice);

            return newHardwareDevice;
        }

        /// <summary>
        /// Nodes of any other type are ignored; only a Vm600Rack1U instance is removed from the
        /// hardware device list.
        /// </summary>
        public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
        {
            if (configurationNode is Vm600Rack1U node)
                _projectService.Project.Configuration.HardwareDevices.Remove(node);
        }

        /// <summary>
        /// Contributes no wizard pages; each call returns a new empty list.
        /// </summary>
        public override IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages()
        {
            return new List<WizardPageDescriptor<ConfigurationNodeInformation>>();
        }
    }
}
