/*
 * Adds a new auto-named Mpc4g2AnalogOutput to an existing slot inside one undo/redo transaction.
 * Only direct building is offered; the add-and-build path is refused.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using System;

public class AnalogOutputBuilder : ISlotItemBuilder
{
    /// <summary>
    /// Matches on the slot's runtime generic type, so only slots typed for analog outputs qualify.
    /// </summary>
    public bool CanBuild(ISlot slot) => slot is Slot<Mpc4g2AnalogOutput>;

    public bool CanAddAndBuild(ISlot slot) => false;

    public void Build(ISlot slot)
    {
        var slotOwner = (IConfigurationNodeWithSlots)slot.OwningCollection.Owner;

        // Commit runs only after AddSlotElement returns. If AddSlotElement throws, the using
        // declaration disposes the transaction without it being committed.
        using var transaction = UndoRedoManager.Instance.StartTransaction(
            string.Format(Configurator.AddItem, slot.Name));
        slotOwner.AddSlotElement(slot, new Mpc4g2AnalogOutput() { IsAutoNaming = true });
        transaction.Commit();
    }

    public void AddAndBuild(ISlot slot) => throw new NotSupportedException();

    public int Priority { get; } = 5;
}
