using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;

public static class SingleChannelFactoryManager
{
    private static readonly List<ISingleChannelFactory> _factories = new List<ISingleChannelFactory>();

    public static string FactoryNodes => string.Join(", ", _factories.Select(f => f.GetType().Name));

    public static void RegisterFactory(ISingleChannelFactory factory)
    {
        _factories.Add(factory);
    }

    public static bool TryGetFactory(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties, out ISingleChannelFactory factory)
    {
        factory = _factories.FirstOrDefault(f => f.IsApplicable(configurationNodeType, singleChannelProperties));
        return factory != null;
    }
}
