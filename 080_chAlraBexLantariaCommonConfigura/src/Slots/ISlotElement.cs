/*
 * Element that exposes the slot that holds it.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public interface ISlotElement
    {
        ISlot Slot { get; }
    }
}
