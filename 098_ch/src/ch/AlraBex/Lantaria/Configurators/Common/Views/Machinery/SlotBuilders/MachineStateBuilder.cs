/*
 * Slot item builder for slots of custom machine states. Build fills an existing slot, while
 * AddAndBuild first adds the slot to its owning collection. Each runs its work in one undo/redo
 * transaction labelled with the slot name. The shared BuildSlot creates an auto-named state whose
 * colour is chosen to differ from the colours already used by the owner's active custom states.
 */
using System.Drawing;
using Color = System.Drawing.Color;
using System.Linq;
using ch.AlraBex.Lantaria.Colors;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.SlotBuilders
{
    public class MachineStateBuilder : ISlotItemBuilder
    {
        public int Priority
        {
            get { return 5; }
        }

        public bool CanBuild(ISlot slot)
        {
            return slot is Slot<CustomMachineState>;
        }

        /// <summary>
        /// Adding needs a collection to add into, so slots without an OwningCollection are refused.
        /// </summary>
        public bool CanAddAndBuild(ISlot slot)
        {
            return slot.OwningCollection != null && CanBuild(slot);
        }

        public void Build(ISlot slot)
        {
            using (var _ = UndoRedoManager.Instance.StartTransaction($"{string.Format(Configurator.AddItem, slot.Name)}"))
            {
                BuildSlot(slot);

                _.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            using (var _ = UndoRedoManager.Instance.StartTransaction($"{string.Format(Configurator.AddItem, slot.Name)}"))
            {
                // The slot joins its collection before it is filled, inside the same transaction,
                // so both steps are undone together.
                slot.OwningCollection.Add(slot);
                BuildSlot(slot);

                _.Commit();
            }
        }

        private static void BuildSlot(ISlot slot)
        {
            // The cast requires the collection's owner to implement IConfigurationNodeWithSlots.
            var slotOwner = (IConfigurationNodeWithSlots) slot.OwningCollection.Owner;
            IMachineStatesContainerOwner machineStatesContainerOwner =
                slot.FindClosestParentOfType<MachineTrain>(ConfigurationView.Machinery);

            // The closest MachineTrain ancestor wins; the closest Machine is searched only when no
            // train is found.
            machineStatesContainerOwner ??= slot.FindClosestParentOfType<Machine>(ConfigurationView.Machinery);

            var slotElement = new CustomMachineState()
            {
                IsAutoNaming = true,
                Color = GetMachineStateColor(machineStatesContainerOwner)
            };

            slotOwner.AddSlotElement(slot, slotElement);
        }

        private static Color GetMachineStateColor(IMachineStatesContainerOwner machineStatesContainerOwner)
        {
            // Duplicate colours are removed before the helper picks the next most different
            // colour.
            return ColorHelper.GetNextMostDifferentColor(machineStatesContainerOwner.MachineStatesContainer.CustomMachineStatesSlotCollection.ActiveElements.Select(cms => cms.Color).Distinct(), 3.4, 210);
        }
    }
}
