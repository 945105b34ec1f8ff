using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public class SlotCollectionActiveElementsChangedEventArgs : EventArgs
    {
        public IReadOnlyList<ISlot> Slots { get; }

        public SlotCollectionActiveElementsChangedEventArgs(ISlot slot)
            : this(new List<ISlot> { slot })
        {
        }

        public SlotCollectionActiveElementsChangedEventArgs(List<ISlot> slots)
        {
            Slots = slots.AsReadOnly();
        }
    }
}
