/*
 * Detects a merged XMX processing block whose input-channel reference points to a channel on a
 * different rack from the block's own device. It resolves this by switching the block to a local
 * input channel. IsApplicable inspects only the merged block. TryHandleProcessingReferences calls
 * XmxReferenceReplacerHelper.ReplaceWithLocalInputChannel and then builds a report naming the
 * referenced channel and the new local one.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConnectionResolver;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ImportReferencesSolver;
using static ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ConfigurationImporter.ReferencesSolver
{
    public class XmxReferencedProcessingBlockDeletedSolver : IMonitoringProcessingReferenceSolver
    {
        public int Priority => 100;

        public bool IsApplicable(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessing)
        {
            // The property pattern matches only an XmxProcessingBlock whose InputChannel is an
            // IXmxInputChannelReference.
            if (mergedProcessing is XmxProcessingBlock { InputChannel: IXmxInputChannelReference xmxInputChannelReference })
            {
                var mergedInputChannel = xmxInputChannelReference.Vm600InputChannel;

                // If the referenced channel is on a different rack than the merged processing block, then this means it doesn't exist and has been deleted
                // it cannot be on the same because otherwise the merger would have replace it with a local channel
                return mergedInputChannel?.Device?.Rack != ((XmxProcessingBlock)mergedProcessing).Device?.Rack;
            }

            return false;
        }

        public bool TryHandleProcessingReferences(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessingBlock, out ConfigurationImportResult result)
        {
            XmxReferenceReplacerHelper.ReplaceWithLocalInputChannel((XmxProcessingBlock)monitoringProcessingBlock, (XmxProcessingBlock)mergedProcessingBlock);

            // The casts assume both blocks are XmxProcessingBlock and that the monitoring block's
            // InputChannel is an IXmxInputChannelReference; otherwise an InvalidCastException is
            // thrown.
            var currentlyReferencedChannel = ((IXmxInputChannelReference)monitoringProcessingBlock.InputChannel).Vm600InputChannel;

            // The message arguments are the referenced device and channel names, then the merged
            // block's device and channel names; the method returns true with this report.
            result = new ConfigurationImportResult(
                string.Format(XmxImport_ReferencedDeviceDeleted, currentlyReferencedChannel.Device.Name, currentlyReferencedChannel.Name, mergedProcessingBlock.Device.Name, mergedProcessingBlock.InputChannel.Channel.Name),
                (global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice)mergedProcessingBlock.Device,
                mergedProcessingBlock);

            return true;
        }
    }
}
