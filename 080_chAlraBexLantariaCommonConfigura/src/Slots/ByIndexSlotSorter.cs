/*
 * Uses each slot's current position in its collection as its sort key.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public class ByIndexSlotSorter : ISlotSorter
    {
        public int GetSortIndex(ISlot slot)
        {
            return slot.Index;
        }
    }
}
