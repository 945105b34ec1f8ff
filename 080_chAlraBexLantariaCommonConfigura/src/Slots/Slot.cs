/*
 * Slot<T> is a configuration node that holds at most one T at a position in a SlotCollection<T>.
 * Its parent, index, names and per-descriptor index are all computed from the owning collection
 * and its SlotDescriptor. It subscribes to the collection's CollectionChanged so these values are
 * raised again when slots shift. A change of the held Object is reported to child listeners as a
 * removal and an addition.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public sealed class Slot<T> 
        : ConfigurationNode, ISlot where T : class, IConfigurationNode, ISlotElement
    {
        private SlotCollection<T> _owningCollection;

        /// <summary>
        /// Each element type gets its own persisted name from T's type name, and only Object is
        /// stored on top of ConfigurationNode's definition. Loading rebuilds the slot through the
        /// Guid constructor, so it keeps its identity.
        /// </summary>
        public static readonly PersistedElementDefinition<Slot<T>> PersistanceDefinition 
            = new PersistedElementDefinition<Slot<T>>("Slot.Of." + typeof(T).Name,
                new IPropertyDefinition<Slot<T>>[]
                {
                    new ObjectDefinition<Slot<T>, T>("Object",
                        n => n.Object, (n, v) => n.Object = v, true)
                },
                id => new Slot<T>(id), ConfigurationNode.PersistanceDefinition, null);

        public SlotCollection<T> OwningCollection
        {
            get { return _owningCollection; }
            set
            {
                // Unsubscribing from the old collection first means that moving the slot, or
                // assigning the same collection again, leaves exactly one handler on the current
                // collection.
                if (_owningCollection != null)
                {
                    _owningCollection.CollectionChanged -= OnOwningCollectionChanged;
                }

                _owningCollection = value;

                if (_owningCollection != null)
                {
                    _owningCollection.CollectionChanged += OnOwningCollectionChanged;
                }

                // Name, ShortName and SlotIndexForDescriptor are all computed from the owning
                // collection, so they are raised together with it.
                RaisePropertyChanged(() => OwningCollection);
                RaisePropertyChanged(() => Name);
                RaisePropertyChanged(() => ShortName);
                RaisePropertyChanged(() => SlotIndexForDescriptor);
            }
        }

        public int Index
        {
            // This is -1 without an owning collection, or while the slot is owned but not yet in
            // the list, as with a slot just made by SlotCollection.CreateSlot.
            get { return OwningCollection?.IndexOf(this) ?? -1; }
        }

        /// <summary>
        /// SlotCollection assigns this from its descriptor's SlotSorter; it stays 0 until a
        /// collection with a sorter assigns it.
        /// </summary>
        public int SortIndex { get; internal set; }

        [DependsOnProperty(nameof(Object))]
        public bool IsSlotEmpty
        {
            get { return Object == null; }
        }

        public T Object
        {
            get { return GetValue<T>(); }
            set { SetValue(value); }
        }

        IConfigurationNode ISlot.Object
        {
            get { return Object; }
            // A non-null value that is not a T throws InvalidCastException here, while null
            // empties the slot.
            set { Object = (T) value; }
        }

        public override IConfigurationNode Parent
        {
            get { return OwningCollection?.Owner; }
            // Assignments are ignored, because the parent is always the owner of the owning
            // collection, or null without one.
            set { }
        }

        public SlotDescriptor Descriptor { get; set; }

        [DependsOnProperty(nameof(Descriptor))]
        public override string Name
        {
            get
            {
                if (OwningCollection == null)
                {
                    return null;
                }

                // An owned slot that is not yet in the list counts as the next position, Count.
                // Example: with 3 slots and a first index of 2 for this descriptor, completeIndex
                // is 3 and BuildSlotName receives 1. Without a Descriptor the name is null.
                var completeIndex = Index == -1 ? OwningCollection.Count : Index;
                return Descriptor?.BuildSlotName(completeIndex - OwningCollection.Descriptor.GetFirstSlotIndexForDescriptor(Descriptor));
            }
            set
            {
            } // Not used
        }

        [DependsOnProperty(nameof(Descriptor))]
        public string ShortName
        {
            get
            {
                if (OwningCollection == null)
                {
                    return null;
                }

                var completeIndex = Index == -1 ? OwningCollection.Count : Index;
                return Descriptor?.BuildShortSlotName(completeIndex - OwningCollection.Descriptor.GetFirstSlotIndexForDescriptor(Descriptor));
            }
            set
            {
            } // Not used
        }

        [DependsOnProperty(nameof(Descriptor))]
        public int? SlotIndexForDescriptor
        {
            get
            {
                if (OwningCollection == null)
                {
                    return null;
                }
                // This is the index of the slot in its collection minus the first index for the descriptor. Example:
                // A slot of double descriptor has the index 14, the slot at index 12 has the same descriptor as the first one
                // so the SlotIndexForDescriptor will be 14 - 12 -> 2;
                var completeIndex = Index == -1 ? OwningCollection.Count : Index;
                return completeIndex - OwningCollection.Descriptor.GetFirstSlotIndexForDescriptor(Descriptor);
            }
            set
            {
            } // Not used
        }

        ISlotCollection ISlot.OwningCollection
        {
            get { return OwningCollection; }
        }

        public Slot(T obj)
            : this()
        {
            Object = obj;
        }

        public override IElementDefinition ElementDefinition { get; } = PersistanceDefinition;

        protected override ConfigurationNodeType NodeType { get; } = ConfigurationNodeTypeProvider.Slot;
        
        public Slot()
        {
        }

        /// <summary>
        /// Only the persistence factory uses this constructor, to restore a slot with its stored
        /// Guid.
        /// </summary>
        private Slot(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// An empty slot has no children, and an occupied one has exactly its Object.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            if (Object != null)
            {
                children.Add(Object);
            }
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // The collection's owner comes after the base parents, so a slot outside any
            // collection gets only those.
            if (OwningCollection?.Owner != null)
            {
                parents.Add(OwningCollection.Owner);
            }
        }

        protected override Boolean IsInView(ConfigurationView view)
        {
            // Slots appear only in the Hardware and Machinery views.
            return object.Equals(view, ConfigurationView.Hardware) || object.Equals(view, ConfigurationView.Machinery);
        }

        protected override void HandleAfterNewValueSet<TV>(string propertyName, TV previousValue, TV newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            // Replacing A with B yields a Remove of A and then an Add of B, while emptying the
            // slot yields only the Remove.
            if (propertyName == nameof(Object))
            {
                if (previousValue != null)
                {
                    NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                        previousValue));
                }
                if (newValue != null)
                {
                    NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                        newValue));
                }
            }
        }

        private void OnOwningCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change in the owning collection can shift this slot's position, so the
            // position-based properties are raised again.
            RaisePropertyChanged(() => OwningCollection);
            RaisePropertyChanged(() => Index);
            RaisePropertyChanged(() => Name);
            RaisePropertyChanged(() => ShortName);
        }
    }
}
