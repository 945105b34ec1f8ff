using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public class UnlimitedSlotCollectionDescriptor : ISlotCollectionDescriptor
    {
        private SlotDescriptor _slotDescriptor;

        public UnlimitedSlotCollectionDescriptor()
        {
        }

        public UnlimitedSlotCollectionDescriptor(SlotDescriptor slotDescriptor, string name, Uri imagePath = null, ISlotSorter slotSorter = null)
        {
            _slotDescriptor = slotDescriptor;
            Name = name;
            ImagePath = imagePath;
            SlotSorter = slotSorter;
        }

        public Func<int, string> ShortName
        {
            set { _slotDescriptor = new SlotDescriptor(_slotDescriptor?.NodeType, value); }
        }

        public int MaximumNumberOfSlots
        {
            get { return int.MaxValue; }
        }

        public bool IsUnlimited
        {
            get { return true; }
        }

        public ISlotSorter SlotSorter { get; }

        public IEnumerable<ConfigurationNodeType> SupportedNodeTypes
        {
            get
            {
                if (_slotDescriptor?.NodeType == null)
                {
                    return Enumerable.Empty<ConfigurationNodeType>();
                }
                return new[] { _slotDescriptor.NodeType };
            }
        }

        public Uri ImagePath { get; }

        public string Name { get; }

        public SlotDescriptor GetSlotDescriptor(int slotNumber)
        {
            if (slotNumber < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(slotNumber));
            }
            return _slotDescriptor;
        }

        public int GetFirstSlotIndexForDescriptor(SlotDescriptor slotDescriptor)
        {
            return 0;
        }

        public bool TryGetGroupSlotIndexes(int singleSlotIndex, out IEnumerable<int> groupSlotIndexes, bool getOnlyStandaloneGroups = false)
        {
            groupSlotIndexes = Enumerable.Empty<int>();
            return false;
        }

        public IEnumerable<int> GetIndexesOfSingleSlotsInGroup(int groupSlotIndex)
        {
            return Enumerable.Empty<int>();
        }
    }
}
