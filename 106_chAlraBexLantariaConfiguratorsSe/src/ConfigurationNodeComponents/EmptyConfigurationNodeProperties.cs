namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <inheritdoc />
public class EmptyConfigurationNodeProperties : ConfigurationNodeProperties
{
	/// <summary>
	/// Initializes a new instance of the <see cref="EmptyConfigurationNodeProperties" /> class.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configuration node.</param>
	public EmptyConfigurationNodeProperties(ConfigurationNodeType configurationNodeType)
		: base(configurationNodeType)
	{
	}
}
