using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.QuadChannelFactory;

public static class QuadChannelFactoryManager
{
    private static readonly List<IQuadChannelFactory> _factories = new List<IQuadChannelFactory>();

    public static string FactoryNodes => string.Join(", ", _factories.Select(f => f.GetType().Name));

    public static void RegisterFactory(IQuadChannelFactory factory)
    {
        _factories.Add(factory);
    }

    public static bool TryGetFactory(ConfigurationNodeType configurationNodeType, out IQuadChannelFactory factory)
    {
        factory = _factories.FirstOrDefault(f => f.IsApplicable(configurationNodeType));
        return factory != null;
    }
}
