namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Represents a factory to handle configuration node.
/// </summary>
public interface IConfigurationNodeFactory
{
	/// <summary>
	/// Gets the descriptor to identify this instance.
	/// </summary>
	ConfigurationNodeTypeDescriptor Descriptor { get; }

	/// <summary>
	/// Gets the display priority of this instance. The lower priority first displayed.
	/// </summary>
	/// <value>The priority.</value>
	int DisplayPriority { get; }

	/// <summary>
	/// Creates the properties based on the <see cref="Descriptor"/> of this instance.
	/// </summary>
	/// <returns>The created properties.</returns>
	ConfigurationNodeProperties CreateProperties();

	/// <summary>
	/// Determines whether this instance can add new configuration node on the specified parent node.
	/// </summary>
	/// <param name="parentNode">The parent node.</param>
	/// <returns>True if can add new configuratio node, false otherwise.</returns>
	bool CanAddNewConfigurationNode(IConfigurationNode parentNode);

	/// <summary>
	/// Add a new configuration node.
	/// </summary>
	/// <param name="parent">The parent configuration node of the properties to apply.</param>
	/// <param name="properties">The configuration node properties to apply.</param>
	/// <returns>The created configuration node.</returns>
	IConfigurationNode AddNewConfigurationNode(IConfigurationNode parent, ConfigurationNodeProperties properties);

	/// <summary>
	/// Determines whether this instance can remove the specified configuration node.
	/// </summary>
	/// <param name="configurationNode">The configuration node.</param>
	/// <returns>True if this instance can remove the specified configuration node, false otherwise.</returns>
	bool CanRemoveConfigurationNode(IConfigurationNode configurationNode);

	/// <summary>
	/// Removes the specified configuration node.
	/// </summary>
	/// <param name="configurationNode">The configuration node to remove.</param>
	void RemoveConfigurationNode(IConfigurationNode configurationNode);
}
