using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

/// <summary>
/// Factory for one configuration node type. It creates, adds and removes nodes of that type.
/// </summary>
public interface IConfigurationNodeFactory
{
    /// <summary>
    /// Describes the node type that this factory handles.
    /// </summary>
    ConfigurationNodeTypeDescriptor Descriptor { get; }

    /// <summary>
    ///     An int value that indicates the order to know in what order the element of the same type must be sorted. Classically, use the slot
    ///     number (1, 2, ....) for slot items and 0 for other items.
    /// </summary>
    int DisplayPriority { get; }

    /// <summary>
    /// Creates the default properties to pass to AddNewConfigurationNode.
    /// </summary>
    ConfigurationNodeProperties CreateProperties();

    /// <summary>
    ///     Indicates if the configuration node can be added to the parent node.
    /// </summary>
    /// <param name="parentNode">The parent to add to.</param>
    /// <returns>True if the configuration node can be added.</returns>
    bool CanAddNewConfigurationNode(IConfigurationNode parentNode);

    /// <summary>
    /// Check CanAddNewConfigurationNode on the parent first. Returns the node it created under that
    /// parent.
    /// </summary>
    IConfigurationNode AddNewConfigurationNode(IConfigurationNode parent, ConfigurationNodeProperties properties);

    /// <summary>
    ///     Indicates if the configuration node can be removed. For example XXX in VLI-35+(XXX-R1) can't be removed because we
    ///     can't remove a copy relay.
    /// </summary>
    /// <param name="configurationNode">The configuration node to remove.</param>
    /// <returns>True if the configuration node can be removed.</returns>
    bool CanRemoveConfigurationNode(IConfigurationNode configurationNode);

    /// <summary>
    ///     Remove the configuration node.
    /// </summary>
    /// <param name="configurationNode">Configuration node to remove.</param>
    void RemoveConfigurationNode(IConfigurationNode configurationNode);
}
