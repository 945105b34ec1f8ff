/*
 * Supplies the custom quasi-static processing block to the shared single-channel factory base.
 * Descriptor reports that block's static descriptor, and BuildProcessing returns a new, separate
 * block instance on every call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.CustomQuasiStatic;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
    public class XmxCustomQuasiStaticChannelFactory : XmxSingleChannelAndProcessingFactory
    {
        /// <inheritdoc />
        public override ProcessingBlockDescriptor Descriptor => XmxCustomQuasiStaticProcessingBlock.Descriptor;

        /// <inheritdoc />
        protected override XmxProcessingBlock BuildProcessing()
        {
            return new XmxCustomQuasiStaticProcessingBlock();
        }
    }
}
