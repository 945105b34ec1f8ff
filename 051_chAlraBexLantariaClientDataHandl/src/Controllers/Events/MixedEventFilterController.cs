/*
 * Shows past events and then keeps receiving new ones in a single view, by running a historical
 * loader and a live loader that both write into the same event collection. SetFilter copies the
 * live buffer limit into the historical criterion, so the history loads the same window the live
 * buffer keeps. Loading clears the collection, starts historical and then live, and stopping
 * reverses that order. Synchronous loading and all counting throw NotSupportedException, which
 * matches IsCountingSupported being false.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events
{
    class MixedEventFilterController : ISubEventFilterController, IDisposable
    {
        private readonly ISubEventFilterController m_liveEventFilterController;
        private readonly ISubEventFilterController m_historicalEventFilterController;
        /// <summary>
        /// The same instance is handed to both sub-controllers, so historical and live items end up
        /// in one collection; Dispose drops this reference.
        /// </summary>
        private EventItemCollection m_eventCollection;

        public bool IsCountingSupported => false;

        /// <summary>
        /// The four callbacks go only to the historical controller, because the live controller
        /// takes none.
        /// </summary>
        public MixedEventFilterController(IDataHandlingHistoricalEventsProvider historicalEventsProvider, IDataHandlingLiveEventsProvider liveEventsProvider, EventItemCollection eventCollection, Action loadHistoricalItemsFinishedCallback, Action loadHistoricalItemsErrorCallback, Action<long> countHistoricalItemsFinishedCallback, Action countHistoricalItemsErrorCallback)
        {
            m_eventCollection = eventCollection;
            m_liveEventFilterController = new LiveEventFilterController(liveEventsProvider, m_eventCollection);
            m_historicalEventFilterController = new HistoricalEventFilterController(historicalEventsProvider, m_eventCollection, loadHistoricalItemsFinishedCallback, loadHistoricalItemsErrorCallback, countHistoricalItemsFinishedCallback, countHistoricalItemsErrorCallback);
        }

        public void SetConfiguration(LantariaConfiguration activeConfiguration)
        {
            m_liveEventFilterController.SetConfiguration(activeConfiguration);
            m_historicalEventFilterController.SetConfiguration(activeConfiguration);
        }

        public void SetFilter(EventFilter eventFilter)
        {
            // LINQ First throws InvalidOperationException when no enabled criterion in Mixed mode
            // exists, so the filter must contain one.
            TimeRangeCriterion timeRangeCriterion = eventFilter.TimeRangeCriteria.First((TimeRangeCriterion c) => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Mixed);
            // This changes the caller's criterion in place. For example, a live buffer of one hour
            // makes the historical part load the last hour by duration, and a live buffer of 500
            // items makes it load 500 items by size.
            if (timeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode == BufferLimitationMode.ByTimeSpan)
            {
                timeRangeCriterion.HistoricalTimeRangeCriterion.SelectedDuration = timeRangeCriterion.LiveTimeRangeCriterion.BufferDuration;
                timeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;
            }
            else
            {
                timeRangeCriterion.HistoricalTimeRangeCriterion.BufferSize = timeRangeCriterion.LiveTimeRangeCriterion.BufferSize;
                timeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.BufferSize;
            }
            // Both controllers receive the same filter after it has been changed, with historical
            // set before live.
            m_historicalEventFilterController.SetFilter(eventFilter);
            m_liveEventFilterController.SetFilter(eventFilter);
        }

        public ILantariaEventItem[] LoadItemsSync()
        {
            throw new NotSupportedException();
        }

        public long CountItemsSync()
        {
            throw new NotSupportedException();
        }

        public void StartLoadItemsAsync()
        {
            // The collection is cleared first so items from an earlier load do not mix with the
            // new historical and live items.
            m_eventCollection.Clear();
            m_historicalEventFilterController.StartLoadItemsAsync();
            m_liveEventFilterController.StartLoadItemsAsync();
        }

        public void StopLoadItemsAsync()
        {
            m_liveEventFilterController.StopLoadItemsAsync();
            m_historicalEventFilterController.StopLoadItemsAsync();
        }

        public void StartCountItemsAsync()
        {
            throw new NotSupportedException();
        }

        public void StopCountItemsAsync()
        {
            throw new NotSupportedException();
        }

        public void CancelItemsLoading()
        {
            // Only the historical load is cancelled; the live controller is left running.
            m_historicalEventFilterController.CancelItemsLoading();
        }

        public void Dispose()
        {
            m_eventCollection = null;
            // Only the live controller gets a null configuration before both are disposed.
            m_liveEventFilterController.SetConfiguration(null);
            m_liveEventFilterController.Dispose();
            m_historicalEventFilterController.Dispose();
        }
    }
}
