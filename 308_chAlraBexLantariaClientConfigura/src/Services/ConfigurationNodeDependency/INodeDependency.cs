using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.ConfigurationNodeDependency
{
	internal interface INodeDependency
	{
		bool IsSourceNodeTrigger(IConfigurationNode sourceNode, ConfigurationView configurationView);

		bool IsDestinationParentTrigger(IConfigurationNode destinationParentNode, ConfigurationView configurationView);

		IConfigurationNode BuildNode(IConfigurationNode sourceNode, IConfigurationNode destinationParentNode);

		bool HasTriggered(IConfigurationNode sourceNode, IConfigurationNode triggeredNode);
	}
}
