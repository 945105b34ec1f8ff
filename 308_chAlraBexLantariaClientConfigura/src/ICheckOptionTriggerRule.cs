/*
 * Declares a rule contract: two predicates test a source node and a destination parent against a
 * view, BuildNode creates a node from both, and HasTriggered checks a result.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    interface ICheckOptionTriggerRule
    {
        bool IsSourceNodeTrigger(IConfigurationNode sourceNode, ConfigurationView configurationView);
        bool IsDestinationParentTrigger(IConfigurationNode destinationParentNode, ConfigurationView configurationView);
        IConfigurationNode BuildNode(IConfigurationNode sourceNode, IConfigurationNode destinationParentNode);
        bool HasTriggered(IConfigurationNode sourceNode, IConfigurationNode triggeredNode);
    }
}
