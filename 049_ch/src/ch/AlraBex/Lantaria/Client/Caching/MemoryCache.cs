/*
 * Keeps key/value pairs in memory up to a count limit and evicts the least recently used first. A
 * dictionary holds the values, and a list records use order, oldest at index 0 and newest at the
 * end. Each read hit or write moves the key to the end. Every write or capacity change trims from
 * the front until the count fits. All public members take one lock, and the private helpers rely
 * on already running under it.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Caching
{
    public class MemoryCache<TKey, TValue> : ICache<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> m_memoryCache;
        /// <summary>
        /// Holds exactly the dictionary's keys, with index 0 the least recently used.
        /// </summary>
        private readonly List<TKey> m_stack;
        private readonly object m_sync;

        private int m_capacity;

        public TValue this[TKey key]
        {
            get
            {
                lock (m_sync)
                {
                    // A missing key throws here, before BubbleUp, so the order list stays
                    // unchanged.
                    TValue retVal = m_memoryCache[key];
                    BubbleUp(key);
                    return retVal;
                }
            }
            set
            {
                lock (m_sync)
                {
                    m_memoryCache[key] = value;
                    BubbleUp(key);
                    Cleanup();
                }
            }
        }

        public long Capacity
        {
            get => m_capacity;
            set
            {
                lock (m_sync)
                {
                    // Shrinking evicts at once: 5 entries with capacity set to 3 drops the two
                    // least recently used.
                    m_capacity = (int) value;
                    Cleanup();
                }
            }
        }

        public MemoryCache(int initialCapacity)
        {
            m_memoryCache = new Dictionary<TKey, TValue>();
            m_stack = new List<TKey>();
            m_sync = new object();

            m_capacity = initialCapacity;
        }

        public void Add(TKey key, TValue value)
        {
            lock (m_sync)
            {
                // An existing key is overwritten instead of throwing, and it becomes the most
                // recently used.
                if (m_memoryCache.ContainsKey(key))
                {
                    m_memoryCache[key] = value;
                }
                else
                {
                    m_memoryCache.Add(key, value);
                }

                BubbleUp(key);
                Cleanup();
            }
        }

        public bool Contains(TKey key)
        {
            lock (m_sync)
            {
                return m_memoryCache.ContainsKey(key);
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (m_sync)
            {
                bool retVal = m_memoryCache.TryGetValue(key, out value);
                if (retVal)
                {
                    BubbleUp(key);
                }

                return retVal;
            }
        }

        public bool Remove(TKey key)
        {
            lock (m_sync)
            {
                bool retVal = m_memoryCache.Remove(key);
                // Runs even when the key was absent; List.Remove then simply returns false.
                m_stack.Remove(key);
                return retVal;
            }
        }

        public void Clear()
        {
            lock (m_sync)
            {
                m_memoryCache.Clear();
                m_stack.Clear();
            }
        }

        // Called from locked context
        private void BubbleUp(TKey key)
        {
            // Removing and then re-adding moves the key to the end; both steps are linear in the
            // list length.
            m_stack.Remove(key);
            m_stack.Add(key);
        }

        // Called from locked context
        private void Cleanup()
        {
            // Runs after BubbleUp, so the key just written sits at the end. Example: capacity 2
            // with A then B used, adding C gives A, B, C, and A is dropped from both collections.
            while (m_memoryCache.Count > m_capacity)
            {
                TKey key = m_stack[0];
                m_stack.RemoveAt(0);
                m_memoryCache.Remove(key);
            }
        }
    }
}
