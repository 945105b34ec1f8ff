using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Items are grouped by the entity identifier carried on each item key, so every lookup first
    /// picks the entity group and then the item. Each change to the stored items is also sent to
    /// the state list control, and errors from that control are logged instead of thrown.
    /// </summary>
    public class LantariaStateItemsCollection : IDictionary<ILantariaStateItemIdentifier, ILantariaStateItem>
    {
        private readonly IStateListControl m_stateListControl;
        private readonly Dictionary<ILantariaStateEntityIdentifier, Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>> m_items;
        private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaStateItemsCollection");

        public LantariaStateItemsCollection(IStateListControl stateListControl)
        {
            m_stateListControl = stateListControl;
            m_items = new Dictionary<ILantariaStateEntityIdentifier, Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>>();
        }

        /// <summary>
        ///     Gets an enumerator that iterates through the collection. 
        /// </summary>
        /// <returns>
        ///     A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public IEnumerator<KeyValuePair<ILantariaStateItemIdentifier, ILantariaStateItem>> GetEnumerator()
        {
            // The groups are copied into one flat dictionary, so an item key that appears under
            // two entities throws ArgumentException here. The copy also means callers can change
            // the collection while they enumerate.
            var entities = new Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>();
            foreach (var entityCollection in m_items.Values)
                foreach (var pair in entityCollection)
                    entities.Add(pair.Key, pair.Value);

            return entities.GetEnumerator();
        }

        /// <summary>
        ///     Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        ///     An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        ///     Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <param name="item">
        ///     The object to add to the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </param>
        public void Add(KeyValuePair<ILantariaStateItemIdentifier, ILantariaStateItem> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        ///     Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        public void Clear()
        {
            // The stored items are cleared before the display is asked to, so the data stays empty
            // even when the display throws.
            m_items.Clear();

            try
            {
                m_stateListControl.Clear();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        ///     Determines whether the <see cref="T:System.Collections.Generic.ICollection`1" /> contains a specific value.
        /// </summary>
        /// <returns>
        ///     true if <paramref name="item" /> is found in the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false.
        /// </returns>
        /// <param name="item">
        /// The item to check.
        /// </param>
        public bool Contains(KeyValuePair<ILantariaStateItemIdentifier, ILantariaStateItem> item)
        {
            // Only the key is looked up; the value in the pair is not compared, so a pair with a
            // matching key and a different value still counts as contained.
            if (!m_items.TryGetValue(item.Key.EntityIdentifier, out var entitycolletion))
                return false;

            return entitycolletion.ContainsKey(item.Key);
        }

        /// <summary>
        ///     Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1" /> to an
        ///     <see cref="T:System.Array" />, starting at a particular <see cref="T:System.Array" /> index.
        /// </summary>
        /// <param name="array">
        ///     The one-dimensional <see cref="T:System.Array" /> that is the destination of the elements copied from
        ///     <see cref="T:System.Collections.Generic.ICollection`1" />. The <see cref="T:System.Array" /> must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">
        ///     The zero-based index in <paramref name="array" /> at which copying begins.
        /// </param>
        public void CopyTo(KeyValuePair<ILantariaStateItemIdentifier, ILantariaStateItem>[] array, int arrayIndex)
        {
            // Nothing checks the array length, so a destination shorter than arrayIndex + Count
            // throws IndexOutOfRangeException partway through, with some elements already written.
            foreach (var pair in this)
                array[arrayIndex++] = pair;
        }

        /// <summary>
        ///     Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <returns>
        ///     true if <paramref name="item" /> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1" />;
        ///     otherwise, false. This method also returns false if <paramref name="item" /> is not found in the original
        ///     <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        /// <param name="item">
        /// The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </param>
        public bool Remove(KeyValuePair<ILantariaStateItemIdentifier, ILantariaStateItem> item)
        {
            return Remove(item.Key);
        }

        /// <summary>
        ///     Determines whether the <see cref="T:System.Collections.Generic.IDictionary`2" /> contains an element with the specified key.
        /// </summary>
        /// <returns>
        ///     true if the <see cref="T:System.Collections.Generic.IDictionary`2" /> contains an element with the key; otherwise, false.
        /// </returns>
        /// <param name="key">
        /// The key to locate in the <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </param>
        public bool ContainsKey(ILantariaStateItemIdentifier key)
        {
            if (!m_items.TryGetValue(key.EntityIdentifier, out var entitycolletion))
                return false;

            return entitycolletion.ContainsKey(key);
        }

        /// <summary>
        ///     Adds an element with the provided key and value to the <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </summary>
        /// <param name="key">
        /// The object to use as the key of the element to add.
        /// </param>
        /// <param name="value">
        /// The object to use as the value of the element to add.
        /// </param>
        /// <exception cref="T:System.ArgumentException">
        /// key doesn't belong to value.
        /// </exception>
        public void Add(ILantariaStateItemIdentifier key, ILantariaStateItem value)
        {
            // A key must equal the identifier of its value, because AddToCollection stores the
            // item under value.Identifier and ignores the key that was passed.
            if (!(key.Equals(value.Identifier)))
                throw new ArgumentException("HighLevelProperty key and value must be of the same type");

            // A duplicate key throws here from Dictionary.Add, before the display is updated, so
            // the data and the display stay in step.
            AddToCollection(value);

            try
            {
                m_stateListControl.SetState(value);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        ///     Removes the element with the specified key from the <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </summary>
        /// <returns>
        ///     true if the element is successfully removed; otherwise, false.  This method also returns false if
        ///     <paramref name="key" /> was not found in the original <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </returns>
        /// <param name="key">
        /// The key of the element to remove.
        /// </param>
        public bool Remove(ILantariaStateItemIdentifier key)
        {
            // Only a stored key is sent to the display, so removing an unknown key does not reach
            // the control.
            if (!m_items.TryGetValue(key.EntityIdentifier, out var entityDictionary))
                return false;
            if (!entityDictionary.ContainsKey(key))
                return false;

            try
            {
                // The display row is removed before the data, and the data is removed even if the
                // display throws.
                m_stateListControl.RemoveState(key);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }

            return entityDictionary.Remove(key);
        }

        /// <summary>
        ///     Gets the value associated with the specified key.
        /// </summary>
        /// <returns>
        ///     true if the object that implements <see cref="T:System.Collections.Generic.IDictionary`2" /> contains an element with the
        ///     specified key; otherwise, false.
        /// </returns>
        /// <param name="key">
        /// The key whose value to get.
        /// </param>
        /// <param name="value">
        /// When this method returns, the value associated with the specified key, if the key is found;
        /// otherwise, the default value for the type of the value parameter.
        /// This parameter is passed uninitialized.
        /// </param>
        public bool TryGetValue(ILantariaStateItemIdentifier key, out ILantariaStateItem value)
        {
            if (!m_items.TryGetValue(key.EntityIdentifier, out var entitycolletion))
            {
                value = null;
                return false;
            }

            return entitycolletion.TryGetValue(key, out value);
        }

        /// <summary>
        /// Every item is stored first and the display is then updated in one call. If a duplicate
        /// throws partway through, the earlier items stay stored but the display never receives any
        /// of them.
        /// </summary>
        public void AddRange(IEnumerable<ILantariaStateItem> stateItems)
        {
            foreach (var stateItem in stateItems)
                AddToCollection(stateItem);

            try
            {
                // The sequence is enumerated a second time here, so a lazy source may yield
                // different items to the display than to the store.
                m_stateListControl.SetStates(stateItems);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Replaces all items of the item's entity with this single item. An existing entity group
        /// is emptied one key at a time, and each removal is sent to the display separately.
        /// </summary>
        public void SetUniqueStateItem(ILantariaStateItem stateItem)
        {
            if (m_items.TryGetValue(stateItem.EntityIdentifier, out var entityDictionary))
            {
                // The keys are copied with ToList because the dictionary is changed inside the
                // loop.
                foreach (var key in entityDictionary.Keys.ToList())
                {
                    entityDictionary.Remove(key);

                    try
                    {
                        m_stateListControl.RemoveState(key);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                }
            }
            else
            {
                entityDictionary = new Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>();
                m_items.Add(stateItem.EntityIdentifier, entityDictionary);
            }

            entityDictionary.Add(stateItem.Identifier, stateItem);

            try
            {
                m_stateListControl.SetState(stateItem);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// The emptied entity group is left in place, so later additions for the same entity reuse
        /// it. An unknown entity is ignored.
        /// </summary>
        public void RemoveAll(ILantariaStateEntityIdentifier stateEntityIdentifier)
        {
            if (!m_items.TryGetValue(stateEntityIdentifier, out var entityDictionary))
                return;

            foreach (var key in entityDictionary.Keys.ToList())
            {
                entityDictionary.Remove(key);

                try
                {
                    m_stateListControl.RemoveState(key);
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }

        /// <summary>
        /// Stores only and never touches the display; callers decide whether the display gets one
        /// item or a batch.
        /// </summary>
        private void AddToCollection(ILantariaStateItem stateItem)
        {
            if (!m_items.TryGetValue(stateItem.EntityIdentifier, out var entityDictionary))
            {
                entityDictionary = new Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>();
                m_items.Add(stateItem.EntityIdentifier, entityDictionary);
            }

            entityDictionary.Add(stateItem.Identifier, stateItem);
        }

        /// <summary>
        ///     Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <returns>
        ///     The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public int Count => m_items.Values.Select(d => d.Values.Count).AggregateSafe((i, j) => i + j);

        /// <summary>
        ///     Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only.
        /// </summary>
        /// <returns>
        ///     true if the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly => false;

        /// <summary>
        ///     Gets or sets the element with the specified key.
        /// </summary>
        /// <returns>
        ///     The element with the specified key.
        /// </returns>
        /// <param name="key">
        /// The key of the element to get or set.
        /// </param>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">
        /// The property is retrieved and key does not exist in the collection.
        /// </exception>
        public ILantariaStateItem this[ILantariaStateItemIdentifier key]
        {
            // Throws KeyNotFoundException when either the entity or the item key is missing.
            get => m_items[key.EntityIdentifier][key];
            set
            {
                // Unlike Add, the setter overwrites an existing item and does not check that the
                // key matches value.Identifier.
                if (!m_items.TryGetValue(key.EntityIdentifier, out var entitycolletion))
                {
                    entitycolletion = new Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>();
                    m_items.Add(key.EntityIdentifier, entitycolletion);
                }

                entitycolletion[key] = value;

                try
                {
                    m_stateListControl.SetState(value);
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }

        /// <summary>
        ///     Gets an <see cref="T:System.Collections.Generic.ICollection`1" /> containing the keys of the
        ///     <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </summary>
        /// <returns>
        ///     An <see cref="T:System.Collections.Generic.ICollection`1" /> containing the keys of the object that implements
        ///     <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </returns>
        public ICollection<ILantariaStateItemIdentifier> Keys => m_items.Values.Select(d => d.Keys).Cast<IEnumerable<ILantariaStateItemIdentifier>>().AggregateSafe((i, j) => i.Concat(j)).ToList().AsReadOnly();

        /// <summary>
        ///     Gets an <see cref="T:System.Collections.Generic.ICollection`1" /> containing the values in the
        ///     <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </summary>
        /// <returns>
        ///     An <see cref="T:System.Collections.Generic.ICollection`1" /> containing the values in the object that implements
        ///     <see cref="T:System.Collections.Generic.IDictionary`2" />.
        /// </returns>
        public ICollection<ILantariaStateItem> Values => m_items.Values.Select(d => d.Values).Cast<IEnumerable<ILantariaStateItem>>().AggregateSafe((i, j) => i.Concat(j)).ToList().AsReadOnly();
    }
}
