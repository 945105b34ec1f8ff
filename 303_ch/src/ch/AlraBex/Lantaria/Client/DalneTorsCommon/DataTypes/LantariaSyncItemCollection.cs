using System;
using System.Collections.Generic;
using System.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
    /// <summary>
    /// Keeps a count of stored items per LantariaQuality. An item's Quality is read when it enters and
    /// when it leaves, so it must not change while stored, or the counts drift.
    /// </summary>
    public class LantariaSyncItemCollection<T> : LantariaSyncCollection<T> where T : ILantariaDataItem
    {
        /// <summary>
        /// Serializes each list change with its count update; the base ReaderWriterLock guards only
        /// the list.
        /// </summary>
        readonly private object m_lock = new object();
        private Dictionary<LantariaQuality, int> m_qualityCount;

        public LantariaSyncItemCollection()
            : base()
        {
            InitializeQualityCount();
        }

        public LantariaSyncItemCollection(int capacity)
            : base(capacity)
        {
            InitializeQualityCount();
        }

        public LantariaSyncItemCollection(IEnumerable<T> collection)
            : base(collection)
        {
            InitializeQualityCount();
            AddToCounters(collection);
        }

        public override void Copy(LantariaSyncCollection<T> items)
        {
            lock (m_lock)
            {
                base.Copy(items);
                // Counts are rebuilt from the copied items, not adjusted from the old ones.
                this.InitializeQualityCount();
                AddToCounters(this);
            }
        }

        /// <summary>
        /// Method to add a sequence of items at once to the this collection. It is thread safe.
        /// </summary>
        /// <param name="items">Sequence to add.</param>
        public override void AddRange(IEnumerable<T> items)
        {
            lock (m_lock)
            {
                base.AddRange(items);
                AddToCounters(items);
            }
        }

        public override List<int> MergeSort(IList<T> collection, IComparer<T> comparer)
        {
            lock (m_lock)
            {
                AddToCounters(collection);
                return base.MergeSort(collection, comparer);
            }
        }

        public override T this[int index]
        {
            get { return base[index]; }
            set
            {
                lock (m_lock)
                {
                    // The index must be in range; outside it the base getter returns default(T),
                    // not a stored item.
                    this.m_qualityCount[base[index].Quality]--;
                    base[index] = value;
                    this.m_qualityCount[value.Quality]++;
                }
            }
        }

        public override void Insert(int index, T item)
        {
            lock (m_lock)
            {
                base.Insert(index, item);
                this.m_qualityCount[item.Quality]++;
            }
        }

        public override void RemoveAt(int index)
        {
            lock (m_lock)
            {
                // Quality is read before removal because the item is gone afterwards; the index
                // must be in range, as in the setter.
                this.m_qualityCount[base[index].Quality]--;
                base.RemoveAt(index);
            }
        }

        public override void Add(T item)
        {
            lock (m_lock)
            {
                base.Add(item);
                this.m_qualityCount[item.Quality]++;
            }
        }

        public override void Clear()
        {
            lock (m_lock)
            {
                base.Clear();
                this.InitializeQualityCount();
            }
        }

        public override bool Remove(T item)
        {
            lock (m_lock)
            {
                bool removed = base.Remove(item);
                if (removed)
                {
                    // Counts change only when an item was actually removed.
                    this.m_qualityCount[item.Quality]--;
                }
                return removed;
            }
        }

        /// <summary>
        /// Number of grid records with a specified quality.
        /// </summary>
        /// <param name="quality">Quality of grid records.</param>
        /// <returns></returns>
        public int GetQualityCount(LantariaQuality quality)
        {
            // Every defined LantariaQuality has an entry, so only an undefined value can throw
            // KeyNotFoundException.
            return m_qualityCount[quality];
        }

        private void InitializeQualityCount()
        {
            m_qualityCount = new Dictionary<LantariaQuality, int>();
            foreach (LantariaQuality q in Enum.GetValues(typeof(LantariaQuality)))
            {
                m_qualityCount.Add(q, 0);
            }
        }

        private void AddToCounters(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                m_qualityCount[item.Quality]++;
            }
        }
    }
}
