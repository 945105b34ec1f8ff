using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.SystemTreeControlNodeFilterFactory;

public class SystemTreeControlNodeFilterFactoryService : ISystemTreeControlNodeFilterFactoryService
{
    private readonly List<ISystemTreeControlNodeFilterFactory> _factories = new List<ISystemTreeControlNodeFilterFactory>();

    public void RegisterFactory(ISystemTreeControlNodeFilterFactory factory)
    {
        _factories.Add(factory ?? throw new ArgumentNullException(nameof(factory)));
    }

    public bool MustFilterConfigurationNode(IConfigurationNode configurationNode)
    {
        return _factories.Any(f => f.MustFilterConfigurationNode(configurationNode));
    }
}
