/*
 * Adds a CPU fieldbus configuration element to slots whose descriptor node type is the CPU
 * fieldbus configuration type. Only building into an existing slot is supported: CanAddAndBuild
 * returns false and AddAndBuild throws. Build puts the new element into the slot's owning node
 * inside a single undo/redo transaction.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Cpu;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Cpu.SlotBuilders
{
    public class CpuFieldBusConfigurationSlotBuilder : ISlotItemBuilder
    {
        #region Properties

        public int Priority { get; } = 5;

        #endregion

        #region Methods

        public bool CanBuild(ISlot slot)
        {
            return CpuConfigurationNodeTypeProvider.CpuFieldbusConfiguration.Is(slot.Descriptor.NodeType);
        }

        public bool CanAddAndBuild(ISlot slot)
        {
            return false;
        }

        public void Build(ISlot slot)
        {
            var element = slot.OwningCollection.Owner;

            using(var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Configurator.AddItem, slot.Name)))
            {
                // The owner of the slot's collection must implement IConfigurationNodeWithSlots,
                // or this cast throws an InvalidCastException.
                var parent = (IConfigurationNodeWithSlots)element;
                // The new element starts with IsAutoNaming set to true.
                parent.AddSlotElement(slot, new CpuFieldbusConfiguration { IsAutoNaming = true });
                // Commit is reached only if AddSlotElement returns normally.
                transaction.Commit();
            }
        }

        public void AddAndBuild(ISlot slot)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
