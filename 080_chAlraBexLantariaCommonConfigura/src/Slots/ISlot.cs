using System.ComponentModel;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    /// <summary>
    ///     A slot (like card slots inside mechanical racks or I/O Cage slots) has references to its owning collection and neighboring slots, knows its index within the collection, provides a sort index, may be empty or contain an object and may provide a descriptor with information about this slot. A slot can be configured to allow only specific hardware types to be inserted.
    /// </summary>
    public interface ISlot : IConfigurationNode, IRenewIdAble, INotifyPropertyChanged
    {
        /// <summary>
        /// IsSlotEmpty reflects whether Object is set.
        /// </summary>
        bool IsSlotEmpty { get; }

        IConfigurationNode Object { get; set; }
        SlotDescriptor Descriptor { get; set; }

        ISlotCollection OwningCollection { get; }

        /// <summary>
        /// Index gives the position in OwningCollection; SortIndex gives the order for display,
        /// which may differ.
        /// </summary>
        int Index { get; }

        int SortIndex { get; }

        string ShortName { get; }

        // Same as descriptor, but not only to check per group, but also for every single slot
        int? SlotIndexForDescriptor { get; }
    }
}
