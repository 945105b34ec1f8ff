namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

using ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Default implementation of <see cref="IConfigurationNodeFactoryService"/>.
/// </summary>
/// <seealso cref="IConfigurationNodeFactoryService" />
public class ConfigurationNodeFactoryService : IConfigurationNodeFactoryService
{
	private readonly Dictionary<ConfigurationNodeType, IConfigurationNodeFactory> _factories = new Dictionary<ConfigurationNodeType, IConfigurationNodeFactory>();

	/// <summary>
	/// Initializes a new instance of the <see cref="ConfigurationNodeFactoryService" /> class.
	/// </summary>
	/// <param name="factories">The factories.</param>
	public ConfigurationNodeFactoryService(IConfigurationNodeFactory[] factories)
	{
		factories.ForEach(RegisterFactory);
	}

	/// <summary>
	/// Gets the factories.
	/// </summary>
	/// <returns>The factory list.</returns>
	public IEnumerable<IConfigurationNodeFactory> GetFactories()
	{
		// The order is the dictionary's, not DisplayPriority.
		return _factories.Values.ToList();
	}

	/// <summary>
	/// Tries to get factory.
	/// </summary>
	/// <param name="configurationNodeType">Type of the configuration node.</param>
	/// <param name="factory">The factory.</param>
	/// <returns>Sets <c>true</c> if it can be found.</returns>
	public bool TryGetFactory(ConfigurationNodeType configurationNodeType, out IConfigurationNodeFactory? factory)
	{
		factory = null;

		// A null type returns false with factory null, instead of the dictionary throwing
		// ArgumentNullException.
		return configurationNodeType is not null && _factories.TryGetValue(configurationNodeType, out factory);
	}

	private void RegisterFactory(IConfigurationNodeFactory factory)
	{
		// Dictionary.Add throws ArgumentException on a duplicate node type, so a second factory
		// for one type makes the service's construction fail instead of replacing the first.
		_factories.Add(factory.Descriptor.ConfigurationNodeType, factory);
	}
}
