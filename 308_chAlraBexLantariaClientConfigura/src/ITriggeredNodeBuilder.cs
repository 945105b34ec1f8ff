using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// A pattern for a builder that creates a configuration node when a source node is placed under a destination parent.
/// </summary>
internal interface ITriggeredNodeBuilder
{
    /// <summary>
    /// True when the source node can cause a node to be built.
    /// </summary>
    bool IsSourceNodeTrigger(IConfigurationNode sourceNode, ConfigurationView configurationView);

    bool IsDestinationParentTrigger(IConfigurationNode destinationParentNode, ConfigurationView configurationView);

    /// <summary>
    /// Creates the node for a source placed under the given parent.
    /// </summary>
    IConfigurationNode BuildNode(IConfigurationNode sourceNode, IConfigurationNode destinationParentNode);

    /// <summary>
    /// Lets callers check whether a triggered node already exists, so it is not built twice.
    /// </summary>
    bool HasTriggered(IConfigurationNode sourceNode, IConfigurationNode triggeredNode);
}
