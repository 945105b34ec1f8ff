/*
 * Creates and removes HdaGateway nodes in the project's gateway group, and gives each new gateway
 * a hidden data storage group whose one rule logs all of that gateway's data. Adding a gateway
 * works in this order: pick a unique default name, attach the gateway, reach the root
 * configuration through it, then register the storage group there and link it back on the gateway.
 * Removal reverses this. It drops the linked storage group from the configuration's hidden groups,
 * then removes the gateway's references from the gateway group. Nodes carry empty properties and
 * need no wizard pages.
 */
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.NewConfigurationNode;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Common.HdaGateway;

using HdaGateway = ch.AlraBex.Lantaria.Common.Configuration.Gateways.HdaGateway;

public class HdaGatewayFactory : ConfigurationNodeWizardStepPagesFactory
{
    private readonly IProjectService _projectService;

    public HdaGatewayFactory(IProjectService projectService) : base(new
        ConfigurationNodeTypeDescriptor(ConfigurationNodeTypeProvider.HdaGateway,
            Base.HdaGateway_Name,
            new Uri("pack://application:,,,/Lantaria.Configurators.Common;component/Resources/hda_gateway_16.png")))
    {
        _projectService = projectService;
    }

    public override int DisplayPriority => 994;

    public override ConfigurationNodeProperties CreateProperties()
    {
        return new EmptyConfigurationNodeProperties(ConfigurationNodeTypeProvider.HdaGateway);
    }

    /// <summary>
    /// Adding is allowed under any parent, including one that is null.
    /// </summary>
    public override bool CanAddNewConfigurationNode(IConfigurationNode parentNode)
    {
        return true;
    }

    public override IConfigurationNode AddNewConfigurationNode(IConfigurationNode? parent, ConfigurationNodeProperties properties)
    {
        // Only existing gateways of the HdaGateway type are counted for the incremental name, so
        // other gateway types do not affect the numbering.
        string name =
            ConfigurationNodeHelper.GetIncrementalDefaultName(_projectService.Project.Configuration.GatewayGroup
                                                                                                .Gateways.Where(s => s.Type
                                                                                                    .Equals(
                                                                                                        ConfigurationNodeTypeProvider.HdaGateway)),
                                                              ConfigurationNodeTypeProvider.HdaGateway.Name);

        HdaGateway hdaGateway = new()
        {
            Name = name
        };

        // The gateway is attached before its Root is read, because the check below needs the node
        // to be part of the configuration tree.
        _projectService.Project.Configuration.GatewayGroup.AddChild(hdaGateway);

        if (hdaGateway.Root is not LantariaConfiguration configuration)
        {
            throw new InvalidOperationException("Unable to configure data logging. LANTARIA configuration not found.");
        }

        // The group is hidden and logs everything from this gateway, and nothing else is added to
        // it here.
        HiddenDataStorageGroup dataStorageGroup = new();
        dataStorageGroup.Rules.Add(new LogAllGatewayDataLoggingRule
        {
            Gateway = hdaGateway
        });
        configuration.DataLogging.HiddenDataGroups.Add(dataStorageGroup);

        // This back-reference is how RemoveConfigurationNode later finds the same group to
        // unregister.
        hdaGateway.DataStorageGroup = dataStorageGroup;

        return hdaGateway;
    }

    public override void RemoveConfigurationNode(IConfigurationNode configurationNode)
    {
        // Nodes of any other type are ignored without error.
        if (configurationNode is HdaGateway hdaGateway)
        {
            // Root is read while the gateway is still attached, before RemoveReference runs below.
            if (hdaGateway.Root is not LantariaConfiguration configuration)
            {
                throw new InvalidOperationException("Unable to configure data logging. LANTARIA configuration not found.");
            }

            // A gateway without a linked storage group skips the unregistration and is still
            // removed from the gateway group.
            if (hdaGateway.DataStorageGroup is not null)
            {
                configuration.DataLogging.HiddenDataGroups.Remove(hdaGateway.DataStorageGroup);
            }

            List<ConfigurationNode> toUpdate = [];
            _projectService.Project.Configuration.GatewayGroup.RemoveReference(hdaGateway, toUpdate);
        }
    }

    /// <summary>
    /// An empty sequence means the node is created with no extra wizard steps.
    /// </summary>
    public override IEnumerable<WizardPageDescriptor<ConfigurationNodeInformation>> GetWizardStepPages() => [];
}
