/*
 * Pairs the custom dynamic processing block with the single-channel factory base. When an input
 * channel is updated, it first lets the base do its update. It then copies the channel's physical
 * quantity into the block's standard processing as the integrated physical quantity.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
    public class XmxCustomDynamicChannelFactory : XmxSingleChannelAndProcessingFactory
    {
        /// <inheritdoc />
        public override ProcessingBlockDescriptor Descriptor => XmxCustomDynamicProcessingBlock.Descriptor;

        /// <inheritdoc />
        protected override XmxProcessingBlock BuildProcessing()
        {
            return new XmxCustomDynamicProcessingBlock();
        }

        /// <inheritdoc />
        protected override void UpdateInputChannel(
            ConfigurationNodeType nodeType, 
            ISingleChannel channel, 
            SingleChannelProperties singleChannelProperties, 
            SignalCoupling oldCoupling
            )
        {
            // The base update runs first, so the copy below reads
            // channel.InputChannel.PhysicalQuantity as it stands after that update.
            base.UpdateInputChannel(nodeType, channel, singleChannelProperties, oldCoupling);
            // Nothing is copied when the channel holds another block type or Monitoring is null,
            // because the {} pattern does not match null.
            if (channel.ProcessingBlock is XmxCustomDynamicProcessingBlock xmxCustomDynamicProcessingBlock
                && xmxCustomDynamicProcessingBlock.Monitoring is {} xmxCustomDynamicProcessingBlockMonitoringSection)
            {
                xmxCustomDynamicProcessingBlockMonitoringSection.StandardProcessing.IntegratedPhysicalQuantity =
                    channel.InputChannel.PhysicalQuantity;
            }
        }
    }
}
