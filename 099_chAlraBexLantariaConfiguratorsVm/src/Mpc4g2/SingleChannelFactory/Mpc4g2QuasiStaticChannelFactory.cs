/*
 * Decides when a quasi-static channel applies and builds one. IsApplicable accepts two cases: an
 * auxiliary channel node whose selected processing is a single-channel processing block with the
 * Dc coupling flag set, or a node that is itself of the quasi-static type. IsCompatible and
 * CreateSingleChannel both work on Mpc4g2QuasiStaticChannel, and new channels start with auto
 * naming on.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.SingleChannelFactory
{
   public class Mpc4g2QuasiStaticChannelFactory : ISingleChannelFactory
   {
      #region ISingleChannelFactory Members

      public bool IsApplicable(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties)
      {
         if (configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel))
         {
            var channel = singleChannelProperties.SelectedProcessing as SingleChannelProcessingBlockDescriptor;
            // Coupling is tested as a flag set, so a coupling holding Dc together with other flags
            // still matches. A null or non-block SelectedProcessing falls through to the plain
            // type check below.
            if (channel != null && 
                (channel.Coupling & global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Dc) == global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Dc)
            {
               return true;
            }
         }

         // An auxiliary node without Dc coupling reaches this check and is rejected, because it is
         // not of the quasi-static type.
         return configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticChannel);
      }

      public bool IsCompatible(ISingleChannel singleChannel)
      {
         return singleChannel is Mpc4g2QuasiStaticChannel;
      }

      public ISingleChannel CreateSingleChannel()
      {
         return new Mpc4g2QuasiStaticChannel { IsAutoNaming = true };
      }

      #endregion
   }
}
