/*
 * Collects the data items or the state items that belong to one timestamp and reports when every
 * expected entity has delivered one. A constructor creates one dictionary key per entity
 * identifier, each with a null value. SetItem fills those keys and counts each first fill, and
 * IsFull compares the counts with the key counts. Clone copies keys, values and counters under a
 * new timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Items
{
    internal class TimeSlot
    {
        #region Private fields

        private readonly Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> m_dataItems;
        private readonly Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> m_stateItems;
        /// <summary>
        /// Counts keys whose value went from null to an item, so it cannot exceed the key count of
        /// the matching dictionary.
        /// </summary>
        private int m_dataItemCount;
        private int m_stateItemCount;

        #endregion

        #region Public properties

        public DateTime TimeStamp { get; }


        public IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> DataItems => m_dataItems;

        public IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> StateItems => m_stateItems;

        /// <summary>
        /// Example: with data identifiers A and B, inserting A, then A again, then B gives counts
        /// 1, 1 and 2, so the slot is full only after B. With no entities at all, it is full from
        /// the start.
        /// </summary>
        public bool IsFull => m_dataItemCount == m_dataItems.Count && m_stateItemCount == m_stateItems.Count;

        public bool HasTimeout { get; private set; }

        #endregion

        #region CTor

        public TimeSlot(DateTime timestamp, IEnumerable<IDataEntity> dataEntities)
        {
            TimeStamp = timestamp;
            m_dataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>(dataEntities.Count());
            foreach (var entity in dataEntities)
            {
                // Duplicate identifiers collapse into one key, so they do not raise the count
                // needed for IsFull.
                if (!m_dataItems.ContainsKey(entity.Identifier))
                {
                    m_dataItems.Add(entity.Identifier, null);
                }
            }

            m_dataItemCount = 0;
            m_stateItems = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>();
            m_stateItemCount = 0;
        }

        public TimeSlot(DateTime timestamp, IEnumerable<ILantariaStateEntity> stateEntities)
        {
            TimeStamp = timestamp;
            m_dataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>();
            m_dataItemCount = 0;
            m_stateItems = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>(stateEntities.Count());
            foreach (var entity in stateEntities)
            {
                // Unlike the data constructor, Add throws ArgumentException on a duplicate
                // identifier.
                m_stateItems.Add(entity.Identifier, null);
            }

            m_stateItemCount = 0;
        }

        /// <summary>
        /// The dictionaries are copied, so later inserts into either slot do not touch the other.
        /// The item objects are shared, and HasTimeout starts false.
        /// </summary>
        private TimeSlot(DateTime timestamp, TimeSlot timeSlot)
        {
            TimeStamp = timestamp;
            m_dataItems = new Dictionary<ILantariaDataEntityIdentifier, ILantariaDataItem>(timeSlot.m_dataItems);
            m_stateItems = new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem>(timeSlot.m_stateItems);
            m_dataItemCount = timeSlot.m_dataItemCount;
            m_stateItemCount = timeSlot.m_stateItemCount;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Both checks run before anything is stored. An item whose identifier has no key still
        /// throws from SetItem after the earlier items were stored.
        /// </summary>
        public void Insert(IEnumerable<ILantariaDataItem> items)
        {
            if (!items.Any())
            {
                throw new ArgumentException(@"The items to be inserted can't be empty.", nameof(items));
            }

            if (items.Any(i => i == null))
            {
                throw new ArgumentException(@"The items to be inserted can't be null.", nameof(items));
            }

            foreach (var item in items)
            {
                SetItem(m_dataItems, item.EntityIdentifier, item, ref m_dataItemCount);
            }
        }

        public void Insert(ILantariaStateItem item)
        {
            SetItem(m_stateItems, item.EntityIdentifier, item, ref m_stateItemCount);
        }

        public void NotifyTimeout()
        {
            HasTimeout = true;
        }

        public TimeSlot Clone(DateTime newTimestamp)
        {
            return new TimeSlot(newTimestamp, this);
        }

        #endregion

        #region Private methods

        private static void SetItem<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key, TValue value,
            ref int counter) where TValue : class
        {
            if (dictionary.TryGetValue(key, out var existing))
            {
                // if the slot was empty, we increment the counter
                if (existing == null)
                {
                    counter++;
                }

                dictionary[key] = value;

                return;
            }

            // Reached for identifiers the constructor did not register, so a slot never gains new
            // keys.
            throw new ArgumentException("The specified key doesn't exist in the time slot.");
        }

        #endregion
    }
}
