/*
 * Carries one ordered sequence of item changes for an event, each pairing an OperationType with
 * its item, so handlers see the changes in the order the sequence yields them.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet
{
    public class MultipleOrderedItemsEventsArgs<T> : EventArgs
    {
        #region Fields
        readonly IEnumerable<KeyValuePair<OperationType, T>> m_itemsChanges;
        #endregion

        #region Properties
        public IEnumerable<KeyValuePair<OperationType, T>> ItemsChanges
        {
            get { return m_itemsChanges; }
        }
        #endregion

        /// <summary>
        /// A null sequence throws, while an empty one is accepted and stored as passed.
        /// </summary>
        public MultipleOrderedItemsEventsArgs(IEnumerable<KeyValuePair<OperationType, T>> itemsChanges)
        {
            if (itemsChanges == null)
            {
                throw new ArgumentNullException("itemsChanges");
            }
            m_itemsChanges = itemsChanges;
        }
    }
}
