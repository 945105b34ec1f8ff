using System;
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    /// <summary>
    ///     A <see cref="ISlotCollection"/> provides a collection of slots. It can provide information about its descriptor, sorting logic, name and maximum number of slots. It also knows its owner.
    /// </summary>
    public interface ISlotCollection : ICollection, IDefinedObject, ILantariaNotifyCollectionChanged
    {
        /// <summary>
        /// Raised when the set of active elements changes.
        /// </summary>
        event EventHandler<ISlotCollection, SlotCollectionActiveElementsChangedEventArgs> ActiveElementsChanged;

        IEnumerable<ISlot> ActiveSlots { get;  }

        IEnumerable<IConfigurationNode> ActiveElements { get; }

        ISlotCollectionsOwner Owner { get; set; }

        ISlotCollectionDescriptor Descriptor { get; }

        string Name { get; }

        /// <summary>
        /// When true, MaximumNumberOfSlots of the descriptor does not apply.
        /// </summary>
        bool IsUnlimitedNumberOfSlots { get; }

        IEnumerable<ConfigurationNodeType> SupportedNodeTypes { get; }

        ISlot CreateSlot();

        void Add(ISlot newSlot);

        bool Remove(ISlot slot);

        int IndexOf(ISlot slot);

        ISlot GetElementAt(int index);

        /// <summary>
        /// Places the object at the index instead of adding a separate slot.
        /// </summary>
        void InsertObject(int index, object obj);

        /// <summary>
        /// Tells which node type the slot at this index accepts.
        /// </summary>
        ConfigurationNodeType GetSupportedNodeTypeAtIndex(int index);
    }
}
