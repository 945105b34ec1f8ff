namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Abstract class for configurationNode properties.
/// </summary>
public abstract class ConfigurationNodeProperties : Bindable
{
	/// <summary>
	/// Gets the type of the configuration node.
	/// </summary>
	/// <value>The type of the configuration node.</value>
	public ConfigurationNodeType ConfigurationNodeType { get; }

	/// <summary>
	/// Initializes a new instance of the <see cref="ConfigurationNodeProperties" /> class.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configuration node.</param>
	protected ConfigurationNodeProperties(ConfigurationNodeType configurationNodeType)
	{
		// Fixed at construction. ConfigurationNodeInformation compares this type with a newly
		// chosen one to decide whether existing properties can be kept.
		ConfigurationNodeType = configurationNodeType;
	}
}
