/*
 * Supplies the bearing absolute vibration processing block to the shared single-channel factory
 * base. The dual bearing factory uses it to build each velocity-sensor sub-channel.
 * BuildProcessing returns a new block on each call.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ProcessingBlockFactories
{
    public class XmxBearingAbsoluteVibrationChannelFactory : XmxSingleChannelAndProcessingFactory
    {
        /// <inheritdoc />
        public override ProcessingBlockDescriptor Descriptor => XmxBearingAbsoluteVibrationProcessingBlock.Descriptor;

        /// <inheritdoc />
        protected override XmxProcessingBlock BuildProcessing()
        {
            return new XmxBearingAbsoluteVibrationProcessingBlock();
        }
    }
}
