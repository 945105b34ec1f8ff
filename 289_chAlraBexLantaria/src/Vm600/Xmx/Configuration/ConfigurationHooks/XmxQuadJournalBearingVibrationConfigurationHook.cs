/*
 * Configuration hook that reacts after a slot holding an XmxChannel has its "ChannelReference"
 * property cleared. If the cleared value was a quad dynamic channel whose processing block is the
 * quad journal bearing vibration block, it removes from the slot's owning collection the channels
 * of that block's X absolute, Y absolute and XY relative dual-shaft blocks. The remaining
 * callbacks do nothing, and Priority is a fixed 30000.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ConfigurationHooks
{
    /// <summary>
    /// Hook for managing <see cref="XmxDynamicQuadChannel"/> things.
    /// </summary>
    public class XmxQuadJournalBearingVibrationConfigurationHook : IConfigurationHook
    {
        /// <inheritdoc/>
        public int Priority => 30000;


        /// <inheritdoc/>
        public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue,
            object newValue)
        {
        }

        /// <inheritdoc/>
        public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
        {
            // The value is already set when this runs, so the slot now holds null and
            // previousValue is the only way back to the old channel; the property name match is
            // exact and case-sensitive.
            if (source is Slot<XmxChannel> slot && propertyName.Equals("ChannelReference"))
            {
                // Only clearing triggers cleanup; replacing the quad channel with another non-null
                // value leaves the companion channels in place.
                if (previousValue is XmxDynamicQuadChannel previousQuadChannel && newValue == null)
                {
                    if (previousQuadChannel.ProcessingBlock is XmxQuadJournalBearingVibrationProcessingBlock pb)
                    {
                        // The three companion channels are removed from the collection that owns
                        // the slot, not from the processing block.
                        slot.OwningCollection.Remove(pb.Monitoring.XDualShaftAbsoluteVibrationProcessingBlock.Channel);
                        slot.OwningCollection.Remove(pb.Monitoring.YDualShaftAbsoluteVibrationProcessingBlock.Channel);
                        slot.OwningCollection.Remove(pb.Monitoring.XyDualShaftRelativeVibrationProcessingBlock.Channel);
                    }
                }
            }
        }

        /// <inheritdoc/>
        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem)
        {
        }

        /// <inheritdoc/>
        public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, object[] removedItems)
        {
        }
    }
}
