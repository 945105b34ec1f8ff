using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;

public static class DualChannelFactoryManager
{
    private static readonly List<IDualChannelFactory> _factories = new List<IDualChannelFactory>();

    public static string FactoryNodes => string.Join(", ", _factories.Select(f => f.GetType().Name));

    public static void RegisterFactory(IDualChannelFactory factory)
    {
        _factories.Add(factory);
    }

    public static bool TryGetFactory(ConfigurationNodeType configurationNodeType, out IDualChannelFactory factory)
    {
        factory = _factories.FirstOrDefault(f => f.IsApplicable(configurationNodeType));
        return factory != null;
    }
}
