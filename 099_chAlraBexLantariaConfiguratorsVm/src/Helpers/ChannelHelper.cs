using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Helpers;

public static class ChannelHelper
{
    public static ChannelType GetChannelType(this ConfigurationNodeType nodeType)
    {
        if (nodeType.Is(ConfigurationNodeTypeProvider.SingleChannel))
        {
            return ChannelType.Single;
        }
        if (nodeType.Is(ConfigurationNodeTypeProvider.DualChannel))
        {
            return ChannelType.Dual;
        }
        if (nodeType.Is(ConfigurationNodeTypeProvider.QuadChannel))
        {
            return ChannelType.Quad;
        }
        throw new ArgumentOutOfRangeException(nameof(nodeType), nodeType, null);
    }
}
