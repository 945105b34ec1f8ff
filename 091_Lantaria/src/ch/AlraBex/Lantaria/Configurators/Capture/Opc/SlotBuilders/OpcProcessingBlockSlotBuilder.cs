using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.SlotBuilders
{
    public class OpcProcessingBlockSlotBuilder : ISlotItemBuilder
    {
        public int Priority
        {
            get { return 5; }
        }

        public bool CanBuild(ISlot slot)
        {
            return slot is Slot<OpcProcessingBlock>;
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            return slot.OwningCollection != null && CanBuild(slot);
        }

        public void Build(ISlot slot)
        {
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, slot.Name)))
            {
                BuildSlot(slot);

                transaction.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, slot.Name)))
            {
                slot.OwningCollection.Add(slot);

                BuildSlot(slot);

                transaction.Commit();
            }
        }

        private static void BuildSlot(ISlot slot)
        {
            var opcDevice = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

            opcDevice.AddSlotElement(slot, new OpcProcessingBlock { IsAutoNaming = true });
        }
    }
}
