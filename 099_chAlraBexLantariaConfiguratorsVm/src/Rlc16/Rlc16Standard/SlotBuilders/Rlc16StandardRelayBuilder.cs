/*
 * Fills an Rlc16StandardRelay slot with a new default relay inside an undo/redo transaction whose
 * name is built from the slot name. Only existing slots are filled: CanAddAndBuild returns false
 * and AddAndBuild throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.SlotBuilders
{
    public class Rlc16StandardRelayBuilder : ISlotItemBuilder
    {
        public int Priority => 5;

        public bool CanBuild(ISlot slot)
        {
            return Rlc16ConfigurationNodeTypeProvider.Rlc16StandardRelay.Is(slot.Descriptor.NodeType);
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            return false;
        }

        public void Build(ISlot slot)
        {
            // Throws InvalidCastException when the owning collection's owner is not an
            // IConfigurationNodeWithSlots, before any transaction is started.
            IConfigurationNodeWithSlots owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.Configurator.AddItem, slot.Name)))
            {
                // No properties are set on the new relay, unlike the Sil relay builder, which sets
                // IsAutoNaming.
                owner.AddSlotElement(slot, new Rlc16StandardRelay());
                transaction.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            throw new System.NotSupportedException();
        }
    }
}
