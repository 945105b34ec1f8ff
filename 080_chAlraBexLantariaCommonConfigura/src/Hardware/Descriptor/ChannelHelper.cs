using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    public static class ChannelHelper
    {
        public static ChannelType GetChannelType(this ConfigurationNodeType nodeType)
        {
            if (nodeType.Is(ConfigurationNodeTypeProvider.QuadChannel))
            {
                return ChannelType.Quad;
            }

            if (nodeType.Is(ConfigurationNodeTypeProvider.DualChannel))
            {
                return ChannelType.Dual;
            }

            if (nodeType.Is(ConfigurationNodeTypeProvider.SingleChannel))
            {
                return ChannelType.Single;
            }

            throw new NotSupportedException("No channel type for the node type " + nodeType);
        }
    }
}
