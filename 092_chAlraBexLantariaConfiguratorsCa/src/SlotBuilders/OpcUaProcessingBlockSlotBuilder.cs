using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.SlotBuilders
{
    public class OpcUaProcessingBlockSlotBuilder : ISlotItemBuilder
    {
        public int Priority
        {
            get { return 5; }
        }

        public bool CanBuild(ISlot slot)
        {
            return slot is Slot<OpcUaProcessingBlock>;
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

            var slotElement = new OpcUaProcessingBlock
            {
                IsAutoNaming = true
            };

            slotOwner.AddSlotElement(slot, slotElement);
        }
    }
}
