/*
 * Declares a Profinet server adapter holding a bindable list of slot adapters that callers create,
 * remove one at a time or clear.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfinetServerAdapter : ICommunicationInterfaceServerAdapter
    {
        BindingList<IProfinetSlotAdapter> Slots { get; }

        IProfinetSlotAdapter CreateSlot();

        void RemoveSlot(IProfinetSlotAdapter slotAdapter);

        void ClearSlots();

    }
}
