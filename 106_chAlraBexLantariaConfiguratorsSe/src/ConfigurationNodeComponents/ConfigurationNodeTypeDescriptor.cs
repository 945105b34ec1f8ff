namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Model;

/// <summary>
/// Describes the supported configurationNode types.
/// </summary>
/// <seealso cref="IElementDescriptor" />
public class ConfigurationNodeTypeDescriptor : IElementDescriptor
{
	/// <summary>
	/// Gets the type of the configuration node.
	/// </summary>
	/// <value>The type of the configuration node.</value>
	public ConfigurationNodeType ConfigurationNodeType { get; }

	/// <summary>
	/// Gets the name of this element.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// Gets the image.
	/// </summary>
	/// <value>The image.</value>
	public Uri? Image { get; }

	/// <summary>
	/// Initializes a new instance of the <see cref="ConfigurationNodeTypeDescriptor" /> class.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configurationNode.</param>
	/// <param name="name">The name.</param>
	/// <param name="image">The image.</param>
	public ConfigurationNodeTypeDescriptor(ConfigurationNodeType configurationNodeType, string name, Uri? image)
	{
		// Values are set once and never change afterwards. The node type is the key the factory
		// service registers the owning factory under, and Image may be null when the type has no
		// picture.
		ConfigurationNodeType = configurationNodeType;
		Name = name;
		Image = image;
	}
}
