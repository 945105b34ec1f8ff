/*
 * Supplies a series with data items drawn from one or more data entity item collections and turns
 * changes in those collections into commands for registered consumers. The constructor subscribes
 * to each collection's item, clear and notification-bracket events. Each event becomes a command
 * aimed at the series item collection, and added, removed and updated items are filtered first.
 * Registering a consumer reloads the series collection with the filtered items of all sources.
 * Dispose removes the same subscriptions.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class DataItemSeriesDataProvider : ISeriesDataProvider, IDisposable, IDataEntityItemsConsumer<ILantariaDataItem>
    {
        public ISeriesDataItemCollection SeriesDataItemCollection { get => m_seriesDataItemCollection; }
        public IDataEntitySeriesDataIdentifier SeriesDataEntityDataIdentifier { get; private set; }

        private readonly IEnumerable<IDataEntityItemCollection> m_dataEntityItemCollections;
        private readonly DataEntityItemCollectionFilters m_filters;
        private readonly SeriesDataItemsCollection m_seriesDataItemCollection;
        private readonly HashSet<ISeriesDataProviderCommandConsumer> m_commandConsumers = new HashSet<ISeriesDataProviderCommandConsumer>();
        private readonly object m_lock = new object();

        public DataItemSeriesDataProvider(DataEntityItemCollectionFilters filters,
                                           IDataEntitySeriesDataIdentifier seriesDataEntityDataIdentifier,
                                           IEnumerable<IDataEntityItemCollection> dataEntityItemCollections)
        {
            if (dataEntityItemCollections == null)
            {
                throw new ArgumentNullException(nameof(dataEntityItemCollections));
            }
            // At least one source collection is required; an empty sequence is rejected just as
            // null is.
            if (!dataEntityItemCollections.Any())
            {
                throw new ArgumentException($"{nameof(dataEntityItemCollections)} 未包含任何元素", nameof(dataEntityItemCollections));
            }
            if (filters == null)
            {
                throw new ArgumentNullException(nameof(filters));
            }
            if (seriesDataEntityDataIdentifier == null)
            {
                throw new ArgumentNullException(nameof(seriesDataEntityDataIdentifier));
            }

            m_dataEntityItemCollections = dataEntityItemCollections;
            m_filters = filters;

            SeriesDataEntityDataIdentifier = seriesDataEntityDataIdentifier;
            // The series item collection is created here and exposed through
            // SeriesDataItemCollection; every command built later targets this instance.
            m_seriesDataItemCollection = new SeriesDataItemsCollection(seriesDataEntityDataIdentifier);
            // Subscribing comes last, after all fields are set, because a collection event can
            // arrive as soon as the handlers are attached.
            RegisterDataEntityItemCollectionEvents();
        }

        public void RegisterCommandConsumer(ISeriesDataProviderCommandConsumer commandConsumer)
        {
            lock (m_lock)
            {
                m_commandConsumers.Add(commandConsumer);
            }

            // Replaces the series contents with the filtered items of every source, concatenated
            // in source order, so a new consumer starts from the current state.
            m_seriesDataItemCollection.SetDataItems(m_dataEntityItemCollections.SelectMany(deic => m_filters.Filter(deic.DataItems)));
        }

        public void UnregisterCommandConsumer(ISeriesDataProviderCommandConsumer commandConsumer)
        {
            lock (m_lock)
            {
                m_commandConsumers.Remove(commandConsumer);
            }
        }

        public bool CanAcceptMoreChanges()
        {
            lock (m_lock)
            {
                // With no consumers registered, All returns true, so changes are accepted.
                return m_commandConsumers.All(c => c.CanAddCommands());
            }
        }

        public void HandleDataItemsChanges(object source, IEnumerable<ILantariaDataItem> addedItems, IEnumerable<ILantariaDataItem> removedItems, IEnumerable<ILantariaDataItem> updatedItems)
        {
            lock (m_lock)
            {
                // Each of the three change lists goes through the same filter chain separately, so
                // items outside the filtered range are dropped from all three before the command
                // is built.
                NotifyCommandCreated(new ChangeDataItemsCommand(SeriesDataItemCollection, m_filters.Filter(addedItems), m_filters.Filter(removedItems), m_filters.Filter(updatedItems)));
            }
        }

        /// <summary>
        /// Undoes exactly the subscriptions made in RegisterDataEntityItemCollectionEvents; after
        /// Dispose, source changes no longer produce commands.
        /// </summary>
        public void Dispose() => UnregisterDataEntityItemCollectionEvents();

        // PRIVATE =====================================================================================================
        private void RegisterDataEntityItemCollectionEvents()
        {
            foreach (IDataEntityItemCollection deic in m_dataEntityItemCollections)
            {
                deic.RegisterDataEntityItemConsumer(this);
                deic.AllItemsRemoved += OnDataEntityItemCollectionAllItemsRemoved;

                deic.DataItemSet.NotificationsBegin += OnDataItemSetNotificationsBegin;
                deic.DataItemSet.NotificationsEnd += OnDataItemSetNotificationsEnd;
            }
        }

        private void UnregisterDataEntityItemCollectionEvents()
        {
            foreach (IDataEntityItemCollection deic in m_dataEntityItemCollections)
            {
                deic.UnregisterDataEntityItemConsumer(this);
                deic.AllItemsRemoved -= OnDataEntityItemCollectionAllItemsRemoved;

                deic.DataItemSet.NotificationsBegin -= OnDataItemSetNotificationsBegin;
                deic.DataItemSet.NotificationsEnd -= OnDataItemSetNotificationsEnd;
            }
        }

        private void NotifyCommandCreated(ICommand command)
        {
            lock (m_lock)
            {
                // Callers already hold m_lock when they get here; C# locks are re-entrant for the
                // same thread, so the nested lock does not block.
                m_commandConsumers.ForEach(c => c.HandleNewCommand(command));
            }
        }

        // Events ======================================================================================================
        // Data collection
        private void OnDataEntityItemCollectionAllItemsRemoved(IItemCollection<ILantariaDataItem> sender, EventArgs args)
        {
            lock (m_lock)
            {
                // A full clear of any source becomes a single clear command for the whole series
                // collection.
                NotifyCommandCreated(new ClearCommand(SeriesDataItemCollection));
            }
        }

        // Data set notifications
        private void OnDataItemSetNotificationsBegin(IDataItemSet sender, EventArgs args)
        {
            lock (m_lock)
            {
                NotifyCommandCreated(new BeginDataItemNotificationsCommand(SeriesDataItemCollection));
            }
        }

        private void OnDataItemSetNotificationsEnd(IDataItemSet sender, EventArgs args)
        {
            lock (m_lock)
            {
                NotifyCommandCreated(new EndDataItemNotificationsCommand(SeriesDataItemCollection));
            }
        }
    }
}
