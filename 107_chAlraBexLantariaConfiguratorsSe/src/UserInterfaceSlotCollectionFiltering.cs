/*
 * Keeps slot-hiding rules per view context and decides whether a slot may be shown. The Register
 * methods fill three registries: node types that are always hidden, node types hidden only when
 * the slot is empty, and predicate functions. IsSlotCanBeDisplayed checks them in that order, each
 * under its own lock. It then applies grouping, where within a slot group only the highest-index
 * non-empty slot is shown, or every slot if all are empty.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.SlotCollection;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Services.UserInterface;
public class UserInterfaceSlotCollectionFiltering : IUserInterfaceSlotCollectionFiltering
{
    private readonly Dictionary<ViewContext, List<ConfigurationNodeType>> _slotsToHide = new();
    private readonly Dictionary<ViewContext, List<ConfigurationNodeType>> _slotsToHideIfEmpty = new();
    private readonly Dictionary<ViewContext, List<Func<ISlot, bool>>>
        _shouldHideSlotFunctionDictionary = new();

    public void RegisterSlotsToHide(ViewContext viewContext, IEnumerable<ConfigurationNodeType> types)
    {
        // Each registry is locked on its own dictionary, so work on one registry doesn't block the
        // others.
        lock (this._slotsToHide)
        {
            if (!_slotsToHide.TryGetValue(viewContext, out var list))
            {
                list = new List<ConfigurationNodeType>(types);
                _slotsToHide.Add(viewContext, list);
            }
            list.AddRange(types);
        }
    }
    
    public void RegisterSlotsToHideIfEmpty(ViewContext viewContext, IEnumerable<ConfigurationNodeType> types)
    {
        lock (this._slotsToHideIfEmpty)
        {
            if (!_slotsToHideIfEmpty.TryGetValue(viewContext, out var list))
            {
                list = new List<ConfigurationNodeType>(types);
                _slotsToHideIfEmpty.Add(viewContext, list);
            }
            list.AddRange(types);
        }
    }

    public void RegisterShouldHideSlotFunction(ViewContext viewContext, Func<ISlot, bool> shouldHideSlotFunction)
    {
        lock (this._shouldHideSlotFunctionDictionary)
        {
            if (!_shouldHideSlotFunctionDictionary.TryGetValue(viewContext, out var list))
            {
                list = new List<Func<ISlot, bool>>
                {
                    shouldHideSlotFunction
                };
                _shouldHideSlotFunctionDictionary.Add(viewContext, list);
            }
            list.Add(shouldHideSlotFunction);
        }
    }

    public bool IsSlotCanBeDisplayed(ViewContext viewContext, ISlot slot)
    {
        lock (_slotsToHide)
        {
            // Uses Contains, i.e. equality on the node type, whereas the empty-slot rule below
            // calls NodeType.Is against each registered type.
            if (_slotsToHide.TryGetValue(viewContext, out var hideSlots) &&
                hideSlots.Contains(slot.Descriptor.NodeType))
            {
                return false;
            }
        }

        if (slot.IsSlotEmpty)
        {
            lock (_slotsToHideIfEmpty)
            {
                if (_slotsToHideIfEmpty.TryGetValue(viewContext, out var hideSlots) &&
                    hideSlots.Any(t => slot.Descriptor.NodeType.Is(t)))
                {
                    return false;
                }
            }
        }

        // Any registered predicate returning true hides the slot; predicates run while the lock is
        // held.
        lock (_shouldHideSlotFunctionDictionary)
        {
            if (_shouldHideSlotFunctionDictionary.TryGetValue(viewContext, out var hideSlots) &&
                hideSlots.Any(f => f(slot)))
            {
                return false;
            }
        }

        // Takes the first single-slot index of the slot's group; when the sequence is empty,
        // DefaultIfEmpty falls back to the slot's own index.
        var firstGroupSlotIndex = slot.OwningCollection.Descriptor.GetIndexesOfSingleSlotsInGroup(slot.Index).DefaultIfEmpty(slot.Index).First();
        // Slot not in a group: the earlier rules alone decide, so it is shown.
        if (!slot.OwningCollection.Descriptor.TryGetGroupSlotIndexes(firstGroupSlotIndex, out var groupSlotIndexes, false))
            return true;
        
        // Example: group indexes 2, 3 and 4 with 3 and 4 non-empty order to 4, 3, so only slot 4
        // returns true; if all three are empty, each returns true.
        var firstNonEmptySlot = groupSlotIndexes.OrderByDescending(gsi => gsi).Where(gsi => !slot.OwningCollection.GetElementAt(gsi).IsSlotEmpty);
        
        return !firstNonEmptySlot.Any() || firstNonEmptySlot.First() == slot.Index;
    }
}
