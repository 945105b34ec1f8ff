using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    /// <summary>
    /// Helpers for locating paired channel slots within a group of four single channel slots.
    /// </summary>
    public static class SlotsHelper
    {
        /// <summary>
        /// Try to get the dual channel slot registered in the quad channel slot next to a channel appended in one of the four single channels slots
        /// </summary>
        /// <param name="channelsSlotCollection">The channels slot collection</param>
        /// <param name="quadSlotIndex">The index of the quad channel slot</param>
        /// <param name="dualChannelSlots">The matching dual channel slots</param>
        /// <returns>True if the index of the quad slot is valid</returns>
        public static bool TryGetDualChannelSlotsInQuadSlot<T>(SlotCollection<T> channelsSlotCollection, int quadSlotIndex, out Slot<T>[] dualChannelSlots) where T : class, IConfigurationNode, ISlotElement
        {
            var indexes =
                channelsSlotCollection.Descriptor.GetIndexesOfSingleSlotsInGroup(quadSlotIndex)
                    .OrderBy(i => i).ToArray();
            // Only a group of exactly four single slots counts as a quad; any other count returns
            // false with a null result.
            if (indexes.Length != 4)
            {
                dualChannelSlots = null;
                return false;
            }

            var dualChannelSlotsList = new List<Slot<T>>();

            foreach (var index in indexes)
            {
                channelsSlotCollection.Descriptor.TryGetGroupSlotIndexes(index,
                    out var on, false);
                // A slot can be reached from several of the four single slots, so duplicates are
                // skipped and each dual slot is listed once, in order of first appearance.
                foreach (var on2 in on)
                {
                    var elementAt = channelsSlotCollection.GetElementAt(on2);
                    if (elementAt.Descriptor.NodeType.Is(ConfigurationNodeTypeProvider.DualChannel) &&
                        !dualChannelSlotsList.Contains(elementAt))
                    {
                        dualChannelSlotsList.Add(elementAt);
                    }
                }
            }

            dualChannelSlots = dualChannelSlotsList.ToArray();

            // True means the quad index was valid, even if no dual slot was found and the array is
            // empty.
            return true;
        }
    }
}
