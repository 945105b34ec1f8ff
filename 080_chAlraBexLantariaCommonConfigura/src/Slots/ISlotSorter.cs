/*
 * Computes the sort index used to order a slot.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public interface ISlotSorter
    {
        int GetSortIndex(ISlot slot);
    }
}
