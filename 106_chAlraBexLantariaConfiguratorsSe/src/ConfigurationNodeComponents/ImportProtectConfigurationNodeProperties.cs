namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Properties for importing a protected configuration node.
/// </summary>
public class ImportProtectConfigurationNodeProperties : ConfigurationNodeProperties
{
	/// <summary>
	/// Gets or sets the protect file path.
	/// </summary>
	public string ProtectFilePath
	{
		// The constructor always ties these properties to RootConfiguration, so
		// ConfigurationNodeInformation keeps them only while RootConfiguration stays the chosen
		// type; any other type replaces them.
		get
		{
			return GetValue<string>(nameof(ProtectFilePath))!;
		}

		set
		{
			SetValue(value);
		}
	}

	/// <summary>
	/// Gets or sets the protect file password.
	/// </summary>
	public string ProtectFilePassword
	{
		get
		{
			return GetValue<string>(nameof(ProtectFilePassword))!;
		}

		set
		{
			SetValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ImportProtectConfigurationNodeProperties" /> class.
	/// </summary>
	public ImportProtectConfigurationNodeProperties()
		: base(ConfigurationNodeTypeProvider.RootConfiguration)
	{
	}
}
