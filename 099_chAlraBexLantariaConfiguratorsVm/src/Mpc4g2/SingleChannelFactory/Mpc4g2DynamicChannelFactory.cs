/*
 * Implements ISingleChannelFactory for the dynamic channel node type. IsApplicable matches on the
 * node type alone and ignores the channel properties. IsCompatible checks an existing channel's
 * runtime type. CreateSingleChannel returns a new Mpc4g2DynamicChannel with auto naming switched
 * on.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.SingleChannelFactory
{
   public class Mpc4g2DynamicChannelFactory : ISingleChannelFactory
   {
      #region ISingleChannelFactory Members

      public bool IsApplicable(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties)
      {
         return configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicChannel);
      }

      public bool IsCompatible(ISingleChannel singleChannel)
      {
         return singleChannel is Mpc4g2DynamicChannel;
      }

      public ISingleChannel CreateSingleChannel()
      {
         return new Mpc4g2DynamicChannel { IsAutoNaming = true };
      }

      #endregion
   }
}
