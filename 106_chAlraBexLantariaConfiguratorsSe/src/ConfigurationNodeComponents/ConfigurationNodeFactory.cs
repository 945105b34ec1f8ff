namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

/// <summary>
/// Represents a factory to handle configuration node.
/// </summary>
public abstract class ConfigurationNodeFactory : IConfigurationNodeFactory
{
	/// <summary>
	/// Gets the descriptor to identify this instance.
	/// </summary>
	public ConfigurationNodeTypeDescriptor Descriptor { get; }

	/// <summary>
	/// Gets the display priority of this instance. The lower priority first displayed.
	/// </summary>
	public virtual int DisplayPriority { get; } = 1;

	/// <summary>
	/// Creates the properties based on the <see cref="Descriptor"/> of this instance.
	/// </summary>
	/// <returns>The created properties.</returns>
	public abstract ConfigurationNodeProperties CreateProperties();

	/// <summary>
	/// Determines whether this instance can add new configuration node on the specified parent node.
	/// </summary>
	/// <param name="parentNode">The parent node.</param>
	/// <returns>True if can add new configuratio node, false otherwise.</returns>
	public abstract bool CanAddNewConfigurationNode(IConfigurationNode parentNode);

	/// <summary>
	/// Add a new configuration node.
	/// </summary>
	/// <param name="parent">The parent configuration node of the properties to apply.</param>
	/// <param name="properties">The configuration node properties to apply.</param>
	/// <returns>The created configuration node.</returns>
	public abstract IConfigurationNode AddNewConfigurationNode(IConfigurationNode parent, ConfigurationNodeProperties properties);

	/// <summary>
	/// Determines whether this instance can remove the specified configuration node.
	/// </summary>
	/// <param name="configurationNode">The configuration node.</param>
	/// <returns>True if this instance can remove the specified configuration node, false otherwise.</returns>
	public virtual bool CanRemoveConfigurationNode(IConfigurationNode configurationNode)
	{
		// Every node may be removed by default. Subclasses override this to refuse some nodes;
		// RemoveConfigurationNode has no default, so each subclass still decides how removal
		// happens.
		return true;
	}

	/// <summary>
	/// Removes the specified configuration node.
	/// </summary>
	/// <param name="configurationNode">The configuration node to remove.</param>
	public abstract void RemoveConfigurationNode(IConfigurationNode configurationNode);

	/// <summary>
	/// Initializes a new instance of the <see cref="ConfigurationNodeFactory" /> class.
	/// </summary>
	/// <param name="descriptor">The descriptor of the element.</param>
	protected ConfigurationNodeFactory(ConfigurationNodeTypeDescriptor descriptor)
	{
		// The descriptor is fixed for the factory's lifetime. Its node type is the key the factory
		// service registers this factory under, so two factories sharing one type cannot both be
		// registered.
		Descriptor = descriptor;
	}
}
