/*
 * Supplies the magnetic flux descriptor, and a new magnetic flux processing block, to the
 * single-channel-and-processing factory base.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx
{
    /// <summary>
    /// Factory for a channel containing a magnetic flux processing block.
    /// </summary>
    public class XmxMagneticFluxChannelFactory : XmxSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor => XmxMagneticFluxProcessingBlock.Descriptor;

        /// <summary>
        /// Returns a new instance on every call, so no two calls share a processing block.
        /// </summary>
        protected override XmxProcessingBlock BuildProcessing()
        {
            return new XmxMagneticFluxProcessingBlock();
        }
    }
}
