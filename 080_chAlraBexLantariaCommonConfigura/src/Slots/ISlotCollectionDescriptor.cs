/*
 * Fixed description of a slot collection: its slot limit or unlimited flag, sorter, supported node
 * types, image and name. It also maps slot numbers to slot descriptors, and single slot indexes to
 * the slot groups they belong to and back.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public interface ISlotCollectionDescriptor
    {
        int MaximumNumberOfSlots { get; }

        bool IsUnlimited { get; }

        ISlotSorter SlotSorter { get; }

        IEnumerable<ConfigurationNodeType> SupportedNodeTypes { get; }

        Uri ImagePath { get; }

        string Name { get; }

        SlotDescriptor GetSlotDescriptor(int slotNumber);

        int GetFirstSlotIndexForDescriptor(SlotDescriptor slotDescriptor);

        bool TryGetGroupSlotIndexes(int singleSlotIndex, out IEnumerable<int> groupSlotIndexes, bool getOnlyStandaloneGroups = false);

        IEnumerable<int> GetIndexesOfSingleSlotsInGroup(int groupSlotIndex);
    }
}
