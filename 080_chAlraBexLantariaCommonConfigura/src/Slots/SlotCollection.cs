/*
 * This is an ordered list of Slot<T> whose size rules and per-position SlotDescriptors come from
 * an ISlotCollectionDescriptor. Setting a limited descriptor pads or trims the list to its
 * maximum, after which elements go into and out of existing slots. An unlimited collection instead
 * gains and drops whole slots. Every change to the inner ObservableCollection passes through
 * OnSlotsCollectionChanged, which keeps each slot's PropertyChanged subscription in step and
 * re-raises the change as CollectionChanged and ActiveElementsChanged. A slot's own Object change
 * is forwarded as ActiveElementsChanged too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public sealed class SlotCollection<T> 
        : ISlotCollection, IList<Slot<T>> where T : class, IConfigurationNode, ISlotElement
    {
        /// <summary>
        /// Every slot change passes through this list's events, and InitializeSlots creates it
        /// once.
        /// </summary>
        private ObservableCollection<Slot<T>> _slots;

        private ISlotCollectionDescriptor _descriptor;

        /// <summary>
        /// Persisted slots come back through Add(Slot&lt;T&gt;), so they take this collection as
        /// owner and pass CanAddSlot. The factory uses the private constructor, so a loaded
        /// collection has no descriptor until one is assigned; until then CanAddSlot is true and no
        /// slot descriptors or sort indexes are set.
        /// </summary>
        public static readonly PersistedElementDefinition<SlotCollection<T>> PersistanceDefinition
            = new PersistedElementDefinition<SlotCollection<T>>("SlotCollection.Of." + typeof(T).Name,
                new IPropertyDefinition<SlotCollection<T>>[]
                {
                    new CollectionDefinition<SlotCollection<T>, Slot<T>>("Slots",
                        n => n._slots, (n, v) => n.Add(v), (n, v) => n._slots.Remove(v), true)
                },
                () => new SlotCollection<T>(), null, null);

        public SlotCollection(ISlotCollectionDescriptor descriptor)
        {
            // _slots must exist before Descriptor is set, because the setter creates or trims
            // slots in it.
            InitializeSlots();
            Descriptor = descriptor;
        }

        private SlotCollection()
        {
            InitializeSlots();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public ISlotCollectionsOwner Owner { get; set; }

        public string Name
        {
            get { return _descriptor.Name; }
        }

        public bool IsUnlimitedNumberOfSlots
        {
            get { return _descriptor.IsUnlimited; }
        }

        public int MaxNumberOfSlots
        {
            get { return _descriptor.MaximumNumberOfSlots; }
        }

        public int Count
        {
            get { return _slots.Count; }
        }

        /// <summary>
        /// This is never assigned, so it and IsReadOnly are always false.
        /// </summary>
        public bool IsSynchronized { get; }

        public bool IsReadOnly { get; }

        public bool CanAddSlot
        {
            get
            {
                // Example: a limited collection with a maximum of 4 and 4 slots gives false.
                // Setting a limited descriptor fills the list to its maximum, so such a collection
                // normally accepts elements only into empty slots.
                return _descriptor == null || IsUnlimitedNumberOfSlots ||
                       _slots.Count < _descriptor.MaximumNumberOfSlots;
            }
        }

        public IEnumerable<ConfigurationNodeType> SupportedNodeTypes
        {
            get { return Descriptor.SupportedNodeTypes; }
        }

        public ISlotCollectionDescriptor Descriptor
        {
            get { return _descriptor; }
            set
            {
                _descriptor = value;
                UpdateAccordingToDescriptor();
            }
        }

        /// <summary>
        /// These are the occupied slots' objects in slot order, and the query runs anew on each
        /// enumeration.
        /// </summary>
        public IEnumerable<T> ActiveElements
        {
            get { return _slots.Select(s => s.Object).Where(o => o != null); }
        }

        IEnumerable<ISlot> ISlotCollection.ActiveSlots
        {
            get { return _slots.Where(o => o.Object != null); }
        }

        IEnumerable<IConfigurationNode> ISlotCollection.ActiveElements
        {
            get { return ActiveElements; }
        }

        /// <summary>
        /// Clear keeps this snapshot while _slots.Clear runs, because the Reset notification
        /// carries no old items. The Reset branch reads it, and it is null at other times.
        /// </summary>
        public IList ClearedItems { get; private set; }

        public Slot<T> this[int index]
        {
            get { return _slots[index]; }
            set
            {
                // An out-of-range index throws before anything changes. The replaced slot is then
                // detached, and the new one gets this owner and the descriptor for this position.
                if (index < 0 || index >= _slots.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                _slots[index].OwningCollection = null;
                _slots[index] = value ?? throw new ArgumentNullException("value");
                value.OwningCollection = this;
                value.Descriptor = Descriptor.GetSlotDescriptor(index);
            }
        }

        public IElementDefinition ElementDefinition { get; } = PersistanceDefinition;

        public object SyncRoot { get; } = new object();

        public ISlot CreateSlot()
        {
            // The new slot is owned but not inserted, so its Index is -1 and its names use Count,
            // the position it takes when appended.
            var descriptor = _descriptor.GetSlotDescriptor(_slots.Count);
            return new Slot<T>
            {
                OwningCollection = this,
                Descriptor = descriptor
            };
        }

        /// <summary>
        /// Attempts to extract the slot containing the item passed as argument.
        /// </summary>
        /// <param name="item">The item in the slot to extract</param>
        /// <returns>The extracted slot, or null if not found</returns>
        public Slot<T> GetItemSlot(T item)
        {
            Slot<T> slot = null;
            for (var i = 0; i < _slots.Count; i++)
            {
                var s = _slots[i];
                // Empty slots are skipped, so a null item never matches and the result is null.
                if (!s.IsSlotEmpty && Equals(s.Object, item))
                {
                    slot = s;
                    break;
                }
            }
            return slot;
        }

        public int IndexOf(Slot<T> slot)
        {
            return _slots.IndexOf(slot);
        }

        public void Insert(int index, Slot<T> slot)
        {
            if (slot == null)
            {
                throw new ArgumentNullException("slot");
            }

            if (!CanAddSlot)
            {
                throw new InvalidOperationException("Can not add more slots");
            }

            // The slot enters the list before it takes ownership, so it misses the Add
            // notification for itself unless this collection already owned it. Its descriptor
            // comes from the position it actually landed at.
            _slots.Insert(index, slot);
            slot.OwningCollection = this;
            if (Descriptor != null)
            {
                slot.Descriptor = Descriptor.GetSlotDescriptor(_slots.IndexOf(slot));
                UpdateSortIndexes();
            }
        }

        public void Add(T obj)
        {
            // The lowest empty slot is filled first. A new slot is created only when no slot is
            // empty and CanAddSlot allows it; otherwise InvalidOperationException is thrown.
            var slot = _slots.FirstOrDefault(s => s.IsSlotEmpty);
            if (slot != null)
            {
                slot.Object = obj;
                return;
            }

            if (!CanAddSlot)
            {
                throw new InvalidOperationException("Cannot add more slots");
            }
            var newSlot = (Slot<T>) CreateSlot();
            newSlot.Object = obj;
            // Add(Slot<T>) sets the owner and descriptor again and refreshes the sort indexes.
            Add(newSlot);
        }

        public bool Remove(T obj)
        {
            // The first slot whose Object equals obj is used. An unlimited collection removes the
            // whole slot, while a limited one only empties it, so the slot count stays fixed.
            var foundSlot = _slots.FirstOrDefault(s => Equals(s.Object, obj));
            if (foundSlot == null)
            {
                return false;
            }

            if (IsUnlimitedNumberOfSlots)
            {
                return Remove(foundSlot);
            }

            foundSlot.Object = null;
            return true;
        }

        public void Add(Slot<T> slot)
        {
            if (slot == null)
            {
                throw new ArgumentNullException("slot");
            }

            if (!CanAddSlot)
            {
                throw new InvalidOperationException("Can not add more Items");
            }

            _slots.Add(slot);
            slot.OwningCollection = this;
            if (Descriptor != null)
            {
                slot.Descriptor = Descriptor.GetSlotDescriptor(_slots.IndexOf(slot));
                UpdateSortIndexes();
            }
        }

        public void Add(ISlot newSlot)
        {
            Add((Slot<T>)newSlot);
        }

        public bool Remove(ISlot slot)
        {
            // Removal goes by the held object, so for an empty slot null matches the first empty
            // slot, and that is the one acted on.
            return Remove((T)slot.Object);
        }

        public int IndexOf(ISlot slot)
        {
            for (var i = 0; i < _slots.Count; i++)
            {
                // This compares identity, unlike IndexOf(Slot<T>), which uses the list's equality.
                if (ReferenceEquals(_slots[i], slot))
                {
                    return i;
                }
            }

            return -1;
        }

        ISlot ISlotCollection.GetElementAt(int index)
        {
            return GetElementAt(index);
        }

        public Slot<T> GetElementAt(int index)
        {
            return _slots[index];
        }

        public void InsertObject(int index, object obj)
        {
            // This replaces whatever the slot at index holds without changing the count; obj must
            // be a T or null, or the cast throws.
            _slots[index].Object = (T) obj;
        }

        public ConfigurationNodeType GetSupportedNodeTypeAtIndex(int index)
        {
            // Limited collections answer per position from the slot's descriptor, while unlimited
            // ones ignore index and return the first supported type.
            if (!IsUnlimitedNumberOfSlots)
            {
                return _slots[index].Descriptor.NodeType;
            }
            return _descriptor.SupportedNodeTypes.First();
        }

        public void Clear()
        {
            // Each slot is emptied before it is detached, while it is still registered for
            // property changes. The slots themselves are then removed even in a limited
            // collection, whose count stays 0 until a descriptor is set again; ClearObjects keeps
            // the slots.
            using (var transaction = UndoRedoManager.Instance.StartTransaction("Clear collection"))
            {
                ClearedItems = _slots.ToList();
                for (var i = 0; i < _slots.Count; i++)
                {
                    var s = _slots[i];
                    s.Object = null;
                    s.OwningCollection = null;
                }
                // This raises Reset, whose handler unregisters the slots listed in ClearedItems.
                _slots.Clear();
                ClearedItems = null;
                transaction.Commit();
            }
        }

        public void ClearObjects()
        {
            for (var i = 0; i < _slots.Count; i++)
            {
                var slot = _slots[i];
                if (!slot.IsSlotEmpty)
                {
                    slot.Object = null;
                }
            }
        }

        public bool Contains(Slot<T> item)
        {
            return _slots.Contains(item);
        }

        public void CopyTo(Slot<T>[] array, int arrayIndex)
        {
            _slots.CopyTo(array, arrayIndex);
        }

        public void CopyTo(Array array, int index)
        {
            // This throws InvalidCastException unless array is a Slot<T>[].
            _slots.CopyTo((Slot<T>[]) array, index);
        }

        public bool Remove(Slot<T> item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            return _slots.Remove(item);
        }

        public void RemoveAt(int index)
        {
            // Only unlimited collections can drop a slot by position.
            if (!_descriptor.IsUnlimited)
            {
                throw new InvalidOperationException("Can not remove slot from a limited collection");
            }
            _slots.RemoveAt(index);
        }

        IEnumerator<Slot<T>> IEnumerable<Slot<T>>.GetEnumerator()
        {
            return _slots.GetEnumerator();
        }

        public IEnumerator GetEnumerator()
        {
            return _slots.GetEnumerator();
        }

        private void InitializeSlots()
        {
            _slots = new ObservableCollection<Slot<T>>();
            // The handler is attached before any slot exists, so every slot added later gets
            // registered.
            _slots.CollectionChanged += OnSlotsCollectionChanged;
        }

        private void UpdateAccordingToDescriptor()
        {
            // The count is fixed first so that SetDescriptors covers new slots, and the sort
            // indexes are then computed over the final list.
            UpdateSlotsCount();
            SetDescriptors();
            UpdateSortIndexes();
        }

        private void UpdateSlotsCount()
        {
            if (!Descriptor.IsUnlimited && Descriptor.MaximumNumberOfSlots != _slots.Count)
            {
                if (Descriptor.MaximumNumberOfSlots < _slots.Count)
                {
                    // Trailing slots are removed from the end backward, along with any elements
                    // they hold. Example: a maximum of 4 with 6 slots removes positions 5 and 4,
                    // and a maximum of 4 with 1 slot creates three slots. Unlimited collections
                    // keep their count.
                    for (var i = _slots.Count - 1; i >= Descriptor.MaximumNumberOfSlots; i--)
                    {
                        _slots.RemoveAt(i);
                    }
                    return;
                }
                while (_slots.Count < Descriptor.MaximumNumberOfSlots)
                {
                    var newSlot = (Slot<T>)CreateSlot();
                    _slots.Add(newSlot);
                }
            }
        }

        private void UpdateSortIndexes()
        {
            // Without a sorter, the existing SortIndex values are left unchanged.
            if (_descriptor.SlotSorter != null)
            {
                _slots.ForEach(s =>
                {
                    s.SortIndex = _descriptor.SlotSorter.GetSortIndex(s);
                });
            }
        }

        private void SetDescriptors()
        {
            for (var i = 0; i < _slots.Count; i++)
            {
                var s = _slots[i];
                var descriptor = _descriptor.GetSlotDescriptor(i);
                s.Descriptor = descriptor;
            }
        }

        private void RegisterSlotEvents(Slot<T> slot)
        {
            slot.PropertyChanged += OnSlotPropertyChanged;
        }

        private void UnregisterSlotEvents(Slot<T> slot)
        {
            slot.PropertyChanged -= OnSlotPropertyChanged;
        }

        private void OnSlotsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Moves are not forwarded.
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Add:
                    // One Add event is raised per slot, and each slot is registered so that its
                    // Object changes are followed.
                    var addedSlots = e.NewItems.OfType<Slot<T>>();
                    addedSlots.ForEach(slot =>
                    {
                        RegisterSlotEvents(slot);
                        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, slot));
                    });
                    NotifyActiveElementsChanged(addedSlots);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    var removedSlots = e.OldItems.OfType<Slot<T>>().ToArray();
                    for (var i = 0; i < removedSlots.Length; i++)
                    {
                        UnregisterSlotEvents(removedSlots[i]);
                        // Each removed slot is reported at its former position, OldStartingIndex
                        // plus its offset.
                        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedSlots[i], e.OldStartingIndex + i));
                    }
                    NotifyActiveElementsChanged(removedSlots);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    var oldSlot = e.OldItems.OfType<Slot<T>>().SingleOrDefault();
                    var newSlot = e.NewItems.OfType<Slot<T>>().SingleOrDefault();
                    if (oldSlot != null)
                    {
                        UnregisterSlotEvents(oldSlot);
                    }
                    if (newSlot != null)
                    {
                        RegisterSlotEvents(newSlot);
                    }
                    // A replace from the indexer carries one old and one new slot, and the
                    // position is looked up again from the new slot.
                    CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newSlot, oldSlot, _slots.IndexOf(newSlot)));
                    NotifyActiveElementsChanged(newSlot);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset carries no old items, so the slots come from the ClearedItems that
                    // Clear set.
                    ClearedItems.OfType<Slot<T>>().ForEach(UnregisterSlotEvents);
                    CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    NotifyActiveElementsChanged(ClearedItems.Cast<ISlot>());
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnSlotPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the held object alters the active elements, so other slot
            // properties are not forwarded.
            if (e.PropertyName == nameof(Slot<T>.Object))
            {
                NotifyActiveElementsChanged((ISlot)sender);
            }
        }

        public event EventHandler<ISlotCollection, SlotCollectionActiveElementsChangedEventArgs> ActiveElementsChanged;

        private void NotifyActiveElementsChanged(ISlot slot)
        {
            ActiveElementsChanged?.Invoke(this, new SlotCollectionActiveElementsChangedEventArgs(slot));
        }

        private void NotifyActiveElementsChanged(IEnumerable<ISlot> slots)
        {
            // The slots are copied into a list so that handlers get a fixed snapshot rather than a
            // lazy query.
            ActiveElementsChanged?.Invoke(this, new SlotCollectionActiveElementsChangedEventArgs(slots.ToList()));
        }
    }
}
