/*
 * Builds XMX dynamic quad channels for configuration nodes of that type, each created with auto
 * naming switched on.
 */
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.QuadChannelFactory;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.QuadChannelFactory;

public class XmxDynamicQuadChannelFactory : IQuadChannelFactory
{
   public bool IsApplicable(ConfigurationNodeType configurationNodeType)
   {
      return configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxDynamicQuadChannel);
   }

   public T CreateQuadChannel<T>() where T : class, IQuadChannel
   {
      // The cast through object lets the generic return compile; requesting a T that the new
      // channel cannot be cast to throws InvalidCastException.
      return (T)(object)new XmxDynamicQuadChannel
      {
         IsAutoNaming = true
      };
   }
}
