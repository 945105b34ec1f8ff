/*
 * Fills an Rlc16SilRelay slot with a new relay that has IsAutoNaming set. The work runs inside an
 * undo/redo transaction named after the slot. Only slots that already exist are filled:
 * CanAddAndBuild is always false and AddAndBuild throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.SlotBuilders
{
    public class Rlc16SilRelayBuilder : ISlotItemBuilder
    {
        public int Priority => 5;

        public bool CanBuild(ISlot slot)
        {
            return Rlc16ConfigurationNodeTypeProvider.Rlc16SilRelay.Is(slot.Descriptor.NodeType);
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            return false;
        }

        public void Build(ISlot slot)
        {
            // The cast throws InvalidCastException if the slot's owner does not implement
            // IConfigurationNodeWithSlots, before any transaction is started.
            IConfigurationNodeWithSlots owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.Configurator.AddItem, slot.Name)))
            {
                // Unlike the Standard relay builder, this builder creates the relay with
                // IsAutoNaming set to true.
                owner.AddSlotElement(slot, new Rlc16SilRelay { IsAutoNaming = true });
                transaction.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            throw new System.NotSupportedException();
        }
    }
}
