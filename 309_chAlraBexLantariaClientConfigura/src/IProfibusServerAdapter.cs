/*
 * Declares a Profibus server adapter holding a bindable list of slot adapters that callers create,
 * remove one at a time or clear.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfibusServerAdapter : ICommunicationInterfaceServerAdapter
    {
        BindingList<IProfibusSlotAdapter> Slots { get; }

        IProfibusSlotAdapter CreateSlot();

        void RemoveSlot(IProfibusSlotAdapter slotAdapter);

        void ClearSlots();

    }
}
