/*
 * Adds a new Mpc4g2FaultRelay with auto-naming on to a slot, inside an undo/redo transaction named
 * after the slot. The combined add-and-build path is not offered.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using System;

public class FaultRelayBuilder
    : ISlotItemBuilder
{
    /// <summary>
    /// Instead of testing the slot's type, this compares the slot descriptor's node type with the
    /// fault-relay node type.
    /// </summary>
    public bool CanBuild(ISlot slot) => slot.Descriptor.NodeType.Equals(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FaultRelay);

    public bool CanAddAndBuild(ISlot slot) => false;

    public void Build(ISlot slot)
    {
        // Throws InvalidCastException if the owner of the slot's collection is not a node with
        // slots.
        var slotOwner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

        using var transaction = UndoRedoManager.Instance.StartTransaction(
            string.Format(Configurator.AddItem, slot.Name));
        slotOwner.AddSlotElement(slot, new Mpc4g2FaultRelay() { IsAutoNaming = true });
        transaction.Commit();
    }

    public void AddAndBuild(ISlot slot) => throw new NotSupportedException();

    public int Priority { get; } = 5;
}
