/*
 * Creates Rlc16StandardLogicalFunction items in slots. Build fills a slot already held by its
 * collection; AddAndBuild first inserts the slot into its OwningCollection. Both run under a
 * single undo/redo transaction named after the slot and end in the shared BuildSlot, which passes
 * a new function to the owning node. The transaction is a using declaration, so it is disposed
 * when the method returns, after Commit.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.SlotBuilders
{
    public class Rlc16StandardLogicalFunctionSlotBuilder : ISlotItemBuilder
    {
        public int Priority => 5;

        public bool CanBuild(ISlot slot)
        {
            return Rlc16ConfigurationNodeTypeProvider.Rlc16StandardLogicalFunction.Is(slot.Descriptor.NodeType);
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            // A slot without an OwningCollection is refused because both AddAndBuild and BuildSlot
            // read it without a check.
            return slot.OwningCollection != null && this.CanBuild(slot);
        }

        public void Build(ISlot slot)
        {
            using Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.Configurator.AddItem, slot.Name));
            
            BuildSlot(slot);
            
            transaction.Commit();
        }

        public void AddAndBuild(ISlot slot)
        {
            using Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.Configurator.AddItem, slot.Name));
            
            slot.OwningCollection.Add(slot);
            BuildSlot(slot);

            transaction.Commit();
        }

        private static void BuildSlot(ISlot slot)
        {
            // If the owner is not an IConfigurationNodeWithSlots, the cast throws and the caller's
            // transaction is left uncommitted.
            IConfigurationNodeWithSlots owner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;
            owner.AddSlotElement(slot, new Rlc16StandardLogicalFunction());
        }
    }
}
