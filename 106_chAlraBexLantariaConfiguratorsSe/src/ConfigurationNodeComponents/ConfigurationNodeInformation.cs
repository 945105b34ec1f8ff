namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// The model the wizard fills. It holds the chosen node type and the properties created for it, and
/// at the end adds the node through the factory registered for that type.
/// </summary>
public class ConfigurationNodeInformation
{
	private readonly IConfigurationNodeFactoryService _configurationNodeFactoryService;

	/// <summary>
	/// Gets the type of the configuration node.
	/// </summary>
	/// <value>The type of the configuration node.</value>
	public ConfigurationNodeType? ConfigurationNodeType { get; private set; }

	/// <summary>
	/// Gets the configurationNode properties.
	/// </summary>
	/// <value>The configuration node properties.</value>
	public ConfigurationNodeProperties? ConfigurationNodeProperties { get; private set; }

	/// <summary>
	/// Initializes a new instance of the <see cref="ConfigurationNodeInformation" /> class.
	/// </summary>
	/// <param name="configurationNodeFactoryService">The configurationNode node factory service.</param>
	public ConfigurationNodeInformation(IConfigurationNodeFactoryService configurationNodeFactoryService)
	{
		_configurationNodeFactoryService = configurationNodeFactoryService;
	}

	/// <summary>
	/// Gets the available configuration node descriptors.
	/// </summary>
	/// <param name="configurationNodeTypes">
	/// The available configuration node types
	/// filter only this types.
	/// </param>
	/// <returns>The available configuration node descriptors.</returns>
	public IEnumerable<ConfigurationNodeTypeDescriptor> GetDescriptors(params ConfigurationNodeType?[] configurationNodeTypes)
	{
		var result = new List<ConfigurationNodeTypeDescriptor>();

		foreach (var configurationNodeType in configurationNodeTypes)
		{
			// Types with no registered factory, null ones included, are skipped. The result can
			// therefore be shorter than the input, and it keeps the input's order.
			if (_configurationNodeFactoryService.TryGetFactory(configurationNodeType!, out var factory))
			{
				result.Add(factory!.Descriptor);
			}
		}

		return result;
	}

	/// <summary>
	/// Creates the configurationNode properties.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configuration node.</param>
	public void CreateProperties(ConfigurationNodeType configurationNodeType)
	{
		// Properties are rebuilt only when the type differs from theirs, so calling again with the
		// same type keeps the values already entered.
		if (ConfigurationNodeProperties == null || !ConfigurationNodeProperties.ConfigurationNodeType.Equals(configurationNodeType))
		{
			ConfigurationNodeType = configurationNodeType;

			if (_configurationNodeFactoryService.TryGetFactory(ConfigurationNodeType, out var factory))
			{
				ConfigurationNodeProperties = factory!.CreateProperties();
			}
		}
	}

	/// <summary>
	/// Creates the new configurationNode node and add it based on <see cref="ConfigurationNodeType" /> and
	/// <see cref="ConfigurationNodeProperties" />.
	/// </summary>
	/// <param name="configurationNode">The parent configurationNode.</param>
	/// <returns>The created configurationNode.</returns>
	public IConfigurationNode CreateConfigurationNodeAndAddItToConfiguration(IConfigurationNode configurationNode)
	{
		// Throws InvalidOperationException when no properties have been created yet or no factory
		// is registered for the stored type; CreateProperties must run first with a registered
		// type.
		if (ConfigurationNodeProperties != null && _configurationNodeFactoryService.TryGetFactory(ConfigurationNodeType!, out var factory))
		{
			return factory!.AddNewConfigurationNode(configurationNode, ConfigurationNodeProperties);
		}
		else
		{
			throw new InvalidOperationException();
		}
	}
}
