namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Represents a factory service to handle configuration node.
/// <remarks>
/// The <see cref="IConfigurationNodeFactory.Descriptor"/> must be unique for any registered factory.
/// </remarks>
/// </summary>
public interface IConfigurationNodeFactoryService
{
	/// <summary>
	/// Gets the factories that has been registered.
	/// </summary>
	/// <returns>The registered factories.</returns>
	IEnumerable<IConfigurationNodeFactory> GetFactories();

	/// <summary>
	/// Tries to get factory.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configurationNode.</param>
	/// <param name="factory">The factory.</param>
	/// <returns>Sets <c>true</c> if it can be found.</returns>
	bool TryGetFactory(ConfigurationNodeType configurationNodeType, out IConfigurationNodeFactory? factory);
}
