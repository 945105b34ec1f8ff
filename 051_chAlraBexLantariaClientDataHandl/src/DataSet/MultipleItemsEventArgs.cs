/*
 * Carries one batch of item changes for an event, split into added, removed and updated sequences.
 * The constructor rejects a null sequence and keeps each one as passed, so the properties return
 * those same sequences, while AllItems and TotalCount are worked out again on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    public class MultipleItemsEventArgs<T> : EventArgs where T: ILantariaItem
    {
        #region Fields
        readonly IEnumerable<T> m_addedItems;
        readonly IEnumerable<T> m_updatedItems;
        readonly IEnumerable<T> m_removedItems;
        #endregion

        #region Properties

        public IEnumerable<T> AddedItems
        {
            get { return m_addedItems; }
        }

        public IEnumerable<T> RemovedItems
        {
            get { return m_removedItems; }
        }

        public IEnumerable<T> UpdatedItems
        {
            get { return m_updatedItems; }
        }

        public IEnumerable<T> AllItems
        {
            get {
                // The combined order is added, then removed, then updated, not the constructor's
                // parameter order; Concat defers reading the sources until the result is
                // enumerated.
                return m_addedItems.Concat(m_removedItems).Concat(m_updatedItems);
            }
        }

        public int TotalCount
        {
            get
            {
                // Each Count() may walk its whole sequence; for example, 2 added, 0 removed and 3
                // updated give 5.
                return m_addedItems.Count() + m_removedItems.Count() + m_updatedItems.Count();
            }
        }
        #endregion


        /// <summary>
        /// Empty sequences are accepted; only a null argument throws.
        /// </summary>
        public MultipleItemsEventArgs(IEnumerable<T> addedItems, IEnumerable<T> removedItems, IEnumerable<T> updatedItems)
        {
            if (addedItems == null)
            {
                throw new ArgumentNullException("addedItems");
            }
            if (removedItems == null)
            {
                throw new ArgumentNullException("removedItems");
            }
            if (updatedItems == null)
            {
                throw new ArgumentNullException("updatedItems");
            }
            m_addedItems = addedItems;
            m_removedItems = removedItems;
            m_updatedItems = updatedItems;
        }
    }
}
