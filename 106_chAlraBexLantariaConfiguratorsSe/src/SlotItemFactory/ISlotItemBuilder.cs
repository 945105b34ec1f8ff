using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;

/// <summary>
///     The service that add a new slot item (channel, processing block,...) to a slot or get the existing ones if the
///     slot was already instantiated.
/// </summary>
public interface ISlotItemBuilder
{
    /// <summary>
    /// Used to choose among builders that apply to the same slot.
    /// </summary>
    int Priority { get; }

    /// <summary>
    ///     Indicates if the current factory can "get" the exiting slot item for the given slot.
    /// </summary>
    /// <param name="slot">The slot from which to create the items.</param>
    /// <returns>True if the existing items can be get.</returns>
    bool CanBuild(ISlot slot);

    /// <summary>
    ///     Indicates if the current factory can add a slot item to the given slot (and get the existing one).
    /// </summary>
    /// <param name="slot">The slot from which to create the items.</param>
    /// <returns>True if the items can be get or created.</returns>
    bool CanAddAndBuild(ISlot slot);

    /// <summary>
    ///     Gets the slot items (get the existing items)
    /// </summary>
    /// <param name="slot">The slot from which to create the items.</param>
    void Build(ISlot slot);

    /// <summary>
    ///     Adds the slot item (or get the exiting ones) to the slot.
    /// </summary>
    /// <param name="slot">The slot to which to add the item.</param>
    void AddAndBuild(ISlot slot);
}
