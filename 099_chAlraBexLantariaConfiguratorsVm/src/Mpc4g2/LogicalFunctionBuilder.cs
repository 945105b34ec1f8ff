/*
 * Creates a new Mpc4g2LogicalFunction for slots typed to hold one and attaches it through the node
 * that owns the slot's collection. Each build runs inside an undo/redo transaction named after the
 * slot, and the add variant first inserts the slot into its owning collection.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class LogicalFunctionBuilder : ISlotItemBuilder
{
    public int Priority { get; } = 5;






    public bool CanBuild(ISlot slot)
    {
        return slot is Slot<Mpc4g2LogicalFunction>;
    }










    public bool CanAddAndBuild(ISlot slot)
    {
        // BuildSlot reads OwningCollection.Owner, so a slot without an owning collection is
        // refused here.
        return slot.OwningCollection != null && CanBuild(slot);
    }












    public void Build(ISlot slot)
    {
        using var transaction = UndoRedoManager.Instance
                                              .StartTransaction(string.Format(Configurator.AddItem, slot.Name));
        BuildSlot(slot);
        transaction.Commit();
    }
















    public void AddAndBuild(ISlot slot)
    {
        using var transaction = UndoRedoManager.Instance
                                              .StartTransaction(string.Format(Configurator.AddItem, slot.Name));
        // Insertion and element creation share one transaction, so they form a single undoable
        // step.
        slot.OwningCollection.Add(slot);
        BuildSlot(slot);
        transaction.Commit();
    }








    /// <summary>
    /// The owner must implement IConfigurationNodeWithSlots; otherwise the cast throws
    /// InvalidCastException.
    /// </summary>
    private static void BuildSlot(ISlot slot)
    {
        ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, new Mpc4g2LogicalFunction());
    }
}
