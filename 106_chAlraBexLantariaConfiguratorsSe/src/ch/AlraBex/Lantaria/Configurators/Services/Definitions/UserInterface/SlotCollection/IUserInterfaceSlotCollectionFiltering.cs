using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.SlotCollection;

/// <summary>
/// Decides per view context which slots are hidden, by node type, by emptiness or by a custom rule.
/// </summary>
public interface IUserInterfaceSlotCollectionFiltering
{
    /// <summary>
    /// Registers the slot nodes to hide
    /// </summary>
    void RegisterSlotsToHide(ViewContext viewContext, IEnumerable<ConfigurationNodeType> types);

    /// <summary>
    /// Registers the slot nodes to hide if empty IPortSlot
    /// </summary>
    /// <param name="types">must by IPortSlot</param>
    void RegisterSlotsToHideIfEmpty(ViewContext viewContext, IEnumerable<ConfigurationNodeType> types);

    /// <summary>
    /// Registers a function to evaluate if a slot must be hide or not.
    /// </summary>
    /// <param name="viewContext">the current view context</param>
    /// <param name="shouldHideSlotFunction">the function to evaluates if a slot must hide or not</param>
    void RegisterShouldHideSlotFunction(ViewContext viewContext, Func<ISlot, bool> shouldHideSlotFunction);

    /// <summary>
    /// Verifies if a slot can be displayed
    /// </summary>
    bool IsSlotCanBeDisplayed(ViewContext viewContext, ISlot slot);
}
