/*
 * Resolves a merged XMX processing block whose input channel is a reference to a channel on
 * another device, where that channel no longer holds a data connection on its rack's system bus.
 * IsApplicable requires the reference, a different device and no connection found through
 * Vm600BusAgent.TryGetConnection. TryHandleProcessingReferences then switches the block to a local
 * input channel through XmxReferenceReplacerHelper and reports the change.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConnectionResolver;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ImportReferencesSolver;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ConfigurationImporter.ReferencesSolver
{
    public class XmxReferencedProcessingBlockNotSharingAnymoreSolver : IMonitoringProcessingReferenceSolver
    {
        public int Priority => 80;

        public bool IsApplicable(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessingBlock)
        {
            // A reference with no resolved channel has a null device, which differs from any
            // non-null block device. Such a block passes this check and then counts as not
            // sharing, because GetSharedLine returns null for a null channel.
            if (mergedProcessingBlock is XmxProcessingBlock { InputChannel: IXmxInputChannelReference xmxInputChannelReference } &&
                xmxInputChannelReference.Vm600InputChannel?.Device != ((XmxProcessingBlock)mergedProcessingBlock).Device)
            {
                var mergedInputChannel = xmxInputChannelReference.Vm600InputChannel;

                return GetSharedLine(mergedInputChannel) is null;
            }

            return false;
        }

        public bool TryHandleProcessingReferences(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessingBlock, out ConfigurationImportResult result)
        {
            XmxReferenceReplacerHelper.ReplaceWithLocalInputChannel((XmxProcessingBlock)monitoringProcessingBlock, (XmxProcessingBlock)mergedProcessingBlock);

            // Assumes the monitoring block's input channel is still an IXmxInputChannelReference.
            // Its device and channel names fill the first two message arguments, and the merged
            // block's device and channel names fill the last two.
            var previouslyReferencedChannel = ((IXmxInputChannelReference)monitoringProcessingBlock.InputChannel).Vm600InputChannel;

            result = new ConfigurationImportResult(
                string.Format(XmxImport_ReferenceChannelNotSharedAnymore, previouslyReferencedChannel.Device.Name, previouslyReferencedChannel.Name, mergedProcessingBlock.Device.Name, mergedProcessingBlock.InputChannel.Channel.Name),
                (global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice)mergedProcessingBlock.Device,
                mergedProcessingBlock);

            return true;
        }

        private ConnectionUsage? GetSharedLine(IVm600InputChannel? inputChannel)
        {
            // Any null in the chain from channel to bus usage yields null, just as a missing
            // connection does.
            if (inputChannel?.Device?.Rack?.SystemBusUsage is not null &&
                Vm600BusAgent.TryGetConnection(inputChannel.Device.Rack.SystemBusUsage, inputChannel, out var connectionUsage))
            {
                return connectionUsage;
            }
            else
            {
                return null;
            }
        }
    }
}
