using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public class FixedSizeCollectionDescriptor : ISlotCollectionDescriptor
    {
        private readonly List<Tuple<IntegerRange, SlotDescriptor>> _slotDescriptors;

        private readonly Dictionary<int, IEnumerable<int>> _singleSlotToGroupSlotIndexes;

        public FixedSizeCollectionDescriptor(IList<Tuple<IntegerRange, SlotDescriptor>> slotDescriptors, string name, Uri imagePath = null, IDictionary<int, IEnumerable<int>> singleSlotToGroupSlotIndexes = null, ISlotSorter slotSorter = null)
        {
            if (slotDescriptors == null)
            {
                throw new ArgumentNullException(nameof(slotDescriptors));
            }
            _slotDescriptors = slotDescriptors.ToList();
            _singleSlotToGroupSlotIndexes = singleSlotToGroupSlotIndexes == null ? new Dictionary<int, IEnumerable<int>>() : new Dictionary<int, IEnumerable<int>>(singleSlotToGroupSlotIndexes);
            Name = name;
            ImagePath = imagePath;
            SlotSorter = slotSorter;
        }

        public int MaximumNumberOfSlots
        {
            get { return _slotDescriptors.Count == 0 ? 0 : _slotDescriptors.Max(d => d.Item1.Max) + 1; }
        }

        public bool IsUnlimited
        {
            get { return false; }
        }

        public ISlotSorter SlotSorter { get; }

        public IEnumerable<ConfigurationNodeType> SupportedNodeTypes
        {
            get { return _slotDescriptors.Select(d => d.Item2.NodeType).Where(t => t != null).Distinct(); }
        }

        public Uri ImagePath { get; }

        public string Name { get; }

        public SlotDescriptor GetSlotDescriptor(int slotNumber)
        {
            Tuple<IntegerRange, SlotDescriptor> slotDescriptor = _slotDescriptors.FirstOrDefault(d => d.Item1.IsValueInRange(slotNumber));
            if (slotDescriptor == null)
            {
                throw new ArgumentOutOfRangeException(nameof(slotNumber));
            }
            return slotDescriptor.Item2;
        }

        public int GetFirstSlotIndexForDescriptor(SlotDescriptor slotDescriptor)
        {
            Tuple<IntegerRange, SlotDescriptor> descriptor = _slotDescriptors.FirstOrDefault(d => ReferenceEquals(d.Item2, slotDescriptor));
            if (descriptor == null)
            {
                throw new ArgumentException(nameof(slotDescriptor));
            }
            return descriptor.Item1.Min;
        }

        public bool TryGetGroupSlotIndexes(int singleSlotIndex, out IEnumerable<int> groupSlotIndexes, bool getOnlyStandaloneGroups = false)
        {
            if (!_singleSlotToGroupSlotIndexes.TryGetValue(singleSlotIndex, out IEnumerable<int> indexes))
            {
                groupSlotIndexes = Enumerable.Empty<int>();
                return false;
            }
            groupSlotIndexes = getOnlyStandaloneGroups ? indexes.Where(i => !_singleSlotToGroupSlotIndexes.ContainsKey(i)).ToArray() : indexes.ToArray();
            return groupSlotIndexes.Any();
        }

        public IEnumerable<int> GetIndexesOfSingleSlotsInGroup(int groupSlotIndex)
        {
            return _singleSlotToGroupSlotIndexes.Where(p => p.Value.Contains(groupSlotIndex)).Select(p => p.Key).ToArray();
        }
    }
}
