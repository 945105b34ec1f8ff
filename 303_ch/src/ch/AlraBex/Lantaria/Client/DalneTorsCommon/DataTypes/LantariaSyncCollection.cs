using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
    /// <summary>
    /// Basic synchronized collection.
    /// Eventhough Collection interface defines Insert method, Collection class have not implemented it. 
    /// A reason for this may be because SortedList should not be modified with Insert method.
    /// In most applications SortedList are the most useful for synchronization
    /// </summary>
    public class LantariaSyncCollection<T> : IList<T>, IDisposable
    {
        /// <summary>
        /// ReaderWriterLock lets many readers in at once but a writer alone. A thread holding only
        /// a reader lock that calls a writing member here waits on itself; it must use
        /// UpgradeToWriterLock first.
        /// </summary>
        private ReaderWriterLock m_locker = new ReaderWriterLock();   //should have called SynchronizingReaderWriterLock
        private List<T> m_collection;

        // Constructs a new empty collection
        public LantariaSyncCollection()
        {
            m_collection = new List<T>();
        }

        public LantariaSyncCollection(int capacity)
        {
            m_collection = new List<T>(capacity);
        }

        public LantariaSyncCollection(IEnumerable<T> collection)
        {
            m_collection = new List<T>(collection);
        }

        /// <summary>
        /// Returns default(T) on an empty collection instead of throwing; Last does the same.
        /// </summary>
        public T First
        {
            get
            {
                m_locker.AcquireReaderLock(Timeout.Infinite);
                T temp = m_collection.FirstOrDefault();
                m_locker.ReleaseReaderLock();
                return temp;
            }
        }

        public T Last
        {
            get
            {
                m_locker.AcquireReaderLock(Timeout.Infinite);
                T temp = m_collection.LastOrDefault();
                m_locker.ReleaseReaderLock();
                return temp;
            }
        }

        /// <summary>
        /// Callers may hold this lock across several calls; the members below reacquire it, which
        /// ReaderWriterLock permits for the owning thread, within the reader-to-writer limit noted
        /// above.
        /// </summary>
        public ReaderWriterLock SyncLocker
        {
            get { return m_locker; }
        }

        //for reclaiming memory of the collections
        public void Dispose()
        {
            // After this both fields are null, so any further call throws NullReferenceException.
            m_locker = null;
            m_collection.Clear();
            m_collection = null;

        }

        /// <summary>
        /// Copy items from another collection.  It has write lock.
        /// </summary>
        /// <param name="items">copy from collection</param>
        public virtual void Copy(LantariaSyncCollection<T> items)
        {
            List<T> source = items.CloneToList();
            try
            {
                // Passing this same instance keeps its items, because they are copied out
                // before the list is cleared.
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                this.m_collection.Clear();
                this.m_collection.AddRange(source);            
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }

        }

        public virtual void AddRange(IEnumerable<T> items)
        {
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                this.m_collection.AddRange(items);
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Clone the whole collection data to a new list
        /// </summary>
        /// <returns>a collection of the copy</returns>
        public List<T> CloneToList()
        {
            // A shallow snapshot: later changes to this collection do not reach the returned list,
            // but reference-type items are shared.
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                return new List<T>(m_collection);
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Perform merge_sort algorithm to collection
        /// Not sure about it's worst-case run-time for unbalance Search Tree, but definite have less compares than normal linear search, 
        /// which has normal worst-case run-time at O(n).
        /// From empty tree to 255 items, SortedList are in average a little slower than normal List with the PerformanceCollectionDiagram project run.  
        /// Probably analyzing algorithmm behavior by number of compares is not good in this case because lower number of avarage binary 
        /// search compares. Furthermore, if modification performace are determined only by insertion point search, then using Hashcode for 
        /// this implemetation instead of any implemention of IComparable<T> may give optimal complexity.      
        /// </summary>
        /// <param name="collection">the input unsorted collection</param>
        /// <param name="comparer">the comparison interface</param>
        /// <returns>the list of insertion sequence</returns>
        public virtual List<int> MergeSort(IList<T> collection, IComparer<T> comparer)
        {
            // Inserts each item into the stored list, which must already be sorted by comparer,
            // scanning back from the end. Returns each item's index at the moment it was inserted;
            // later inserts can shift it. Example: stored [1,3,5], input [4,2] gives [1,2,3,4,5]
            // and returns [2,1], though 4 then sits at index 3.
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                List<int> insertSequence = new List<int>(collection.Count);
                foreach (T item in collection)
                {
                    // Scanning from the end makes appending already ascending data one compare per
                    // item; the worst case is a full scan.
                    int index = this.m_collection.Count - 1;
                    // Stops at the first stored item not greater than item, so an equal item goes
                    // after existing equals and their order is kept.
                    for (; (index >= 0) && (comparer.Compare(this.m_collection[index], item) > 0); index--) ;
                    // only compare with the item when item at index is smaller than thestore item (< 0), if the store one is not smaller than the insert (>= 0) then shift the store one to right.
                    index++;
                    insertSequence.Add(index);
                    this.m_collection.Insert(index, item);
                }
                return insertSequence;

            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        ///
        /// List<T> interface
        ///

        /// <summary>
        /// get th index of an object in this collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(T item)
        {
            try
            {
                this.m_locker.AcquireReaderLock(Timeout.Infinite);
                return this.m_collection.IndexOf(item);
            }
            finally
            {
                this.m_locker.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// An index equal to Count appends; anything outside 0..Count throws
        /// IndexOutOfRangeException rather than the ArgumentOutOfRangeException of List.
        /// </summary>
        public virtual void Insert(int index, T item)
        {
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                if ((index >= 0) && (index <= this.m_collection.Count))
                {
                    this.m_collection.Insert(index, item);
                }
                else
                {
                    throw new IndexOutOfRangeException();
                }
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// An index out of range is ignored without error.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                if ((index >= 0) && (index < this.m_collection.Count))
                {
                    this.m_collection.RemoveAt(index);
                }
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        public virtual T this[int index]
        {
            // An out-of-range get returns default(T) instead of throwing; an out-of-range set is
            // ignored.
            get
            {
                try
                {
                    this.m_locker.AcquireReaderLock(Timeout.Infinite);
                    return (index < 0 || index >= this.m_collection.Count) ? default(T) : this.m_collection[index];
                }
                finally
                {
                    this.m_locker.ReleaseReaderLock();
                }
            }
            set
            {
                try
                {
                    this.m_locker.AcquireWriterLock(Timeout.Infinite);
                    if ((index >= 0) && (index < this.m_collection.Count))
                    {
                        this.m_collection[index] = value;
                    }
                }
                finally
                {
                    this.m_locker.ReleaseWriterLock();
                }
            }
        }

        ///
        /// ICollection<T> interface
        ///

        public virtual void Add(T item)
        {
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                this.m_collection.Add(item);
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        public virtual void Clear()
        {
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                this.m_collection.Clear();
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        public bool Contains(T item)
        {
            try
            {
                this.m_locker.AcquireReaderLock(Timeout.Infinite);
                return this.m_collection.Contains(item);
            }
            finally
            {
                this.m_locker.ReleaseReaderLock();
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            try
            {
                // Held as writer, so no reader runs during the copy; array bounds are checked by
                // List.CopyTo.
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                this.m_collection.CopyTo(array, arrayIndex);
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        public int Count
        {
            get { return this.m_collection.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public virtual bool Remove(T item)
        {
            try
            {
                this.m_locker.AcquireWriterLock(Timeout.Infinite);
                return this.m_collection.Remove(item);
            }
            finally
            {
                this.m_locker.ReleaseWriterLock();
            }
        }

        ///
        /// IEnumerable interface
        ///

        public IEnumerator<T> GetEnumerator()
        {
            // enumerate over a copy taken under the reader lock
            try
            {
                // So a foreach body may modify this collection without InvalidOperationException,
                // and sees no change made after this call.
                this.m_locker.AcquireReaderLock(Timeout.Infinite);
                List<T> temp = new List<T>(this.m_collection);
                return temp.GetEnumerator();
            }
            finally
            {
                this.m_locker.ReleaseReaderLock();
            }

        }

        /// IEnumerable interface definition
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Same snapshot rule as the generic enumerator.
            try
            {
                this.m_locker.AcquireReaderLock(Timeout.Infinite);
                List<T> temp = new List<T>(this.m_collection);
                return temp.GetEnumerator();
            }
            finally
            {
                this.m_locker.ReleaseReaderLock();
            }
        }
    }
}
