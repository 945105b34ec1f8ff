namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <inheritdoc />
public class NamedConfigurationNodeProperties : ConfigurationNodeProperties
{
	/// <summary>
	/// Gets or sets the name of the configurationNode.
	/// </summary>
	/// <value>The name.</value>
	public string Name
	{
		// The null-forgiving operator skips any null check, so reading Name before it has been set
		// is not guaranteed to give a non-null string.
		get { return GetValue<string>(nameof(Name))!; }
		set { SetValue(value); }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NamedConfigurationNodeProperties" /> class.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configuration node.</param>
	public NamedConfigurationNodeProperties(ConfigurationNodeType configurationNodeType)
		: base(configurationNodeType)
	{
	}
}
