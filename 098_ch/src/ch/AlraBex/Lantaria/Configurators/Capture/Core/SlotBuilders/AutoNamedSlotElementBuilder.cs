using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.SlotBuilders
{
    public class AutoNamedSlotElementBuilder<TElement> : ISlotItemBuilder
        where TElement : class, IConfigurationNodeSlotElement, ISupportAutoNaming, new()
    {
        public int Priority
        {
            get { return 5; }
        }

        public bool CanBuild(ISlot slot)
        {
            return slot is Slot<TElement>;
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            return slot.OwningCollection != null && CanBuild(slot);
        }

        public void Build(ISlot slot)
        {
            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, slot.Name)))
            {
                BuildSlot(slot);

                transaction.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, slot.Name)))
            {
                slot.OwningCollection.Add(slot);
                BuildSlot(slot);

                transaction.Commit();
            }
        }

        private static void BuildSlot(ISlot slot)
        {
            var slotOwner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

            slotOwner.AddSlotElement(slot, new TElement { IsAutoNaming = true });
        }
    }
}
