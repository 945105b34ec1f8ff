/*
 * Keeps data items keyed and ordered by TimeStamp, with a count per timestamp. A timestamp added
 * several times is stored once and leaves only after as many removals. SetDataItems replaces
 * everything, while HandleChange applies adds, removals and updates in that order. Both report
 * only the net changes through one ItemsChanged event. All dictionary access goes through one
 * recursive reader/writer lock, and events are raised after that lock is released, so handlers run
 * without holding it.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Series {
    public class SeriesDataItemsCollection : ISeriesDataItemCollection, IDisposable {
        /// <summary>
        /// Records per-item failures in Add, Remove and Update, which skip that item instead of
        /// aborting the whole batch.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SeriesDataItemsCollection));
        /// <summary>
        /// Occurs when a range of <see cref="ISeriesDataItemCollection"/> item(s) have been changed.
        /// </summary>
        /// <seealso cref="MultipleItemsEventArgs{ILantariaDataItem}"/>
        public event EventHandler<ISeriesDataItemCollection, MultipleItemsEventArgs<ILantariaDataItem>> ItemsChanged;
        /// <summary>
        /// Occurs when all <see cref="ISeriesDataItemCollection"/> items are going to be cleared.
        /// </summary>
        public event EventHandler<ISeriesDataItemCollection, EventArgs> ItemsClearing;
        /// <summary>
        /// Occurs when all <see cref="ISeriesDataItemCollection"/> items have been cleared.
        /// </summary>
        public event EventHandler<ISeriesDataItemCollection, EventArgs> ItemsCleared;
        /// <summary>
        /// Raised around SetDataItems and by BeginNotifications and EndNotifications, so
        /// subscribers can treat the changes in between as one batch.
        /// </summary>
        public event EventHandler<ISeriesDataItemCollection, EventArgs> NotificationsBegin;
        public event EventHandler<ISeriesDataItemCollection, EventArgs> NotificationsEnd;

        public Guid Id { get; } = Guid.NewGuid();

        public IDataEntitySeriesDataIdentifier SeriesDataEntityDataIdentifier { get; }

        /// <summary>
        /// The key is the item's TimeStamp, so distinct items with equal timestamps share one
        /// entry. The first one stored is kept until Update replaces it.
        /// </summary>
        private readonly SortedDictionary<DateTime, SeriesDataItem> m_dataItems;
        /// <summary>
        /// Recursion is required because SetDataItems and HandleChange hold the write lock while
        /// calling Add, Remove and Update, which enter it again. Without SupportsRecursion that
        /// second entry throws LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim m_dataItemsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public SeriesDataItemsCollection(IDataEntitySeriesDataIdentifier seriesDataEntityDataIdentifier) {
            SeriesDataEntityDataIdentifier = seriesDataEntityDataIdentifier;
            m_dataItems = new SortedDictionary<DateTime, SeriesDataItem>();
        }

        public void SetDataItems(IEnumerable<ILantariaDataItem> dataItems) {
            if (dataItems == null) {
                throw new ArgumentNullException(nameof(dataItems));
            }
            NotifyNotificationsBegin();
            IEnumerable<ILantariaDataItem> removedItems;
            IEnumerable<ILantariaDataItem> addedItems;
            m_dataItemsLock.EnterWriteLock();
            try {
                // ToArray takes the snapshot now, because a lazy Select would run after Clear and
                // report nothing as removed.
                removedItems = m_dataItems.Select(w => w.Value.DataItem).ToArray();
                m_dataItems.Clear();
                // Counts restart from the new input, so an item present both before and after
                // appears in the removed list and the added list.
                addedItems = Add(dataItems);
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }
            NotifyItemsChanged(addedItems, removedItems, Array.Empty<ILantariaDataItem>());
            NotifyNotificationsEnd();
        }

        /// <summary>
        /// Handles a change in the Series Data Collection.
        /// </summary>
        /// <param name="addedDataItems"><see cref="ILantariaDataItem"/>s that have been added.</param>
        /// <param name="removedDataItems"><see cref="ILantariaDataItem"/>s that have been removed.</param>
        /// <param name="updatedDataItems"><see cref="ILantariaDataItem"/>s that have been updated.</param>        
        public void HandleChange(IEnumerable<ILantariaDataItem> addedDataItems,
                                  IEnumerable<ILantariaDataItem> removedDataItems,
                                  IEnumerable<ILantariaDataItem> updatedDataItems) {
            IEnumerable<ILantariaDataItem> addedItems;
            IEnumerable<ILantariaDataItem> removedItems;
            IEnumerable<ILantariaDataItem> updatedItems;
            // The order is Add, then Remove, then Update. A new timestamp that is both added and
            // removed in one call is inserted with Count 1, dropped to 0 and deleted, so it is
            // reported in both lists and ends absent. A null sequence throws from its foreach,
            // leaving earlier steps applied and raising no event.
            m_dataItemsLock.EnterWriteLock();
            try {
                addedItems = Add(addedDataItems);
                removedItems = Remove(removedDataItems);
                updatedItems = Update(updatedDataItems);
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }

            NotifyItemsChanged(addedItems, removedItems, updatedItems);
        }

        /// <summary>
        /// Clears all Series Data Collections.
        /// </summary>
        public void Clear() {
            // Clearing is reported only through ItemsClearing and ItemsCleared, never through
            // ItemsChanged.
            NotifyItemsClearing();
            m_dataItemsLock.EnterWriteLock();
            try {
                m_dataItems.Clear();
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }
            NotifyItemsCleared();
        }

        /// <summary>
        /// Notifies subscribers that notifications are supposed to begin.
        /// </summary>
        public void BeginNotifications() {
            NotifyNotificationsBegin();
        }

        /// <summary>
        /// Notifies subscribers that notifications are supposed to end.
        /// </summary>
        public void EndNotifications() {
            NotifyNotificationsEnd();
        }

        public IEnumerator<ILantariaDataItem> GetEnumerator() {
            m_dataItemsLock.EnterReadLock();
            try {
                // Copies the items into a list under the read lock, so callers iterate a snapshot
                // in timestamp order that later changes do not touch.
                return m_dataItems.Select(w => w.Value.DataItem).ToList().GetEnumerator();
            } finally {
                m_dataItemsLock.ExitReadLock();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public void Dispose() {
            // Empties the items without raising any event.
            m_dataItemsLock.EnterWriteLock();
            try {
                m_dataItems.Clear();
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }
        }

        private IEnumerable<ILantariaDataItem> Add(IEnumerable<ILantariaDataItem> dataItems) {
            m_dataItemsLock.EnterWriteLock();
            try {
                var addedItems = new List<ILantariaDataItem>();
                foreach (var dataItem in dataItems) {
                    try {
                        // A timestamp already present only gets its count raised and is not
                        // reported. For example, adding two items at time t gives one entry with
                        // Count 2 and one reported addition.
                        if (m_dataItems.TryGetValue(dataItem.TimeStamp, out var resultDataItem)) {
                            resultDataItem.Count++;
                        } else {
                            m_dataItems.Add(dataItem.TimeStamp, new SeriesDataItem(dataItem));
                            addedItems.Add(dataItem);
                        }
                    } catch (Exception ex) {
                        // Failures, such as a null item in the sequence throwing on TimeStamp, are
                        // logged and that item is skipped.
                        _logger.Error(ex);
                    }
                }

                return addedItems;
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }
        }

        private IEnumerable<ILantariaDataItem> Remove(IEnumerable<ILantariaDataItem> dataItems) {
            m_dataItemsLock.EnterWriteLock();
            try {
                var removedItems = new List<ILantariaDataItem>();
                foreach (var dataItem in dataItems) {
                    try {
                        if (m_dataItems.TryGetValue(dataItem.TimeStamp, out var resultDataItem)) {
                            // Only the removal that brings the count to zero deletes the entry and
                            // is reported. With Count 2, the first removal leaves Count 1 and
                            // reports nothing. Unknown timestamps are ignored, and the reported
                            // object is the passed-in item rather than the stored one.
                            if (--resultDataItem.Count == 0) {
                                m_dataItems.Remove(dataItem.TimeStamp);
                                removedItems.Add(dataItem);
                            }
                        }
                    } catch (Exception ex) {
                        _logger.Error(ex);
                    }
                }

                return removedItems;
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }
        }

        private IEnumerable<ILantariaDataItem> Update(IEnumerable<ILantariaDataItem> dataItems) {
            m_dataItemsLock.EnterWriteLock();
            try {
                var updatedItems = new List<ILantariaDataItem>();
                foreach (var dataItem in dataItems) {
                    try {
                        if (m_dataItems.TryGetValue(dataItem.TimeStamp, out var resultDataItem)) {
                            // Replaces the stored item but keeps its count unchanged.
                            resultDataItem.DataItem = dataItem;
                            updatedItems.Add(dataItem);
                        } else {
                            // Update never creates an entry, so unknown timestamps are only
                            // logged.
                            _logger.Warning("Tried to update non-existing data item.");
                        }
                    } catch (Exception ex) {
                        _logger.Error(ex);
                    }
                }

                return updatedItems;
            } finally {
                m_dataItemsLock.ExitWriteLock();
            }
        }


        private void NotifyItemsChanged(IEnumerable<ILantariaDataItem> addedDataItems,
                                         IEnumerable<ILantariaDataItem> removedDataItems,
                                         IEnumerable<ILantariaDataItem> updatedDataItems) {
            // Raised even when all three lists are empty.
            ItemsChanged?.Invoke(this, new MultipleItemsEventArgs<ILantariaDataItem>(addedDataItems,
                                                                                 removedDataItems,
                                                                                 updatedDataItems));
        }

        private void NotifyItemsClearing() {
            ItemsClearing?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyItemsCleared() {
            ItemsCleared?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyNotificationsBegin() {
            NotificationsBegin?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyNotificationsEnd() {
            NotificationsEnd?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This must stay a class because TryGetValue returns the stored reference, so Count++ and
        /// the DataItem assignment change the entry in place. With a struct, those changes would
        /// affect only a copy.
        /// </summary>
        private class SeriesDataItem {
            public ILantariaDataItem DataItem;
            public int Count;
            public SeriesDataItem(ILantariaDataItem dataItem) {
                DataItem = dataItem;
                // Starts at 1 for the insertion that creates the entry.
                Count = 1;
            }
        }
    }
}
