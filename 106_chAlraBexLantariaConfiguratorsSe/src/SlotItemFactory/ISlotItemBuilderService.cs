using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SlotItemFactory;

/// <summary>
/// Finds the slot item builder to use for a slot and runs it.
/// </summary>
public interface ISlotItemBuilderService
{
    /// <summary>
    /// Gets the slot item (channel or processing block) associated to the slot if it exists.
    /// </summary>
    /// <param name="slot">The slot possibly containing the slot items.</param>
    /// <returns>Indicated if the slot is able to get the slot item if they exist.</returns>
    bool Build(ISlot slot);

    /// <summary>
    /// Gets or creates the slot item (channel or processing block) associated to the slot.
    /// </summary>
    /// <param name="slot">The slot to contain the slot items.</param>
    /// <returns>Indicated if the slot is able to create an item.</returns>
    bool AddAndBuild(ISlot slot);
}
