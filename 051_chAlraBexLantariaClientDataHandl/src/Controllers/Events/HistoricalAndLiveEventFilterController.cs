namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.Items.Events;
    using Lantaria.Common.Configuration.Filters;
    using Lantaria.Common.Configuration.Filters.Events;
    using Lantaria.Threading;
    using DataInterfaces;
    using DataSet;
    using Filters;

    /// <summary>
    /// Runs a historical and a live controller on one shared collection: history fills the buffer
    /// first, and live updates continue from there. Counting and synchronous loads are unsupported.
    /// </summary>
    internal class HistoricalAndLiveEventFilterController : ISubEventFilterController
    {
        #region Fields

        /// <summary>   The data handling event collection. </summary>
        EventItemCollection m_eventCollection;

        private readonly ISubEventFilterController m_liveEventFilterController;
        private readonly ISubEventFilterController m_historicalEventFilterController;
        #endregion Fields

        #region Properties

        /// <summary>   Gets a value indicating whether this object is counting supported. </summary>
        ///
        /// <value> True if this object is counting supported, false if not. </value>
        public bool IsCountingSupported => false;

        #endregion Properties

        #region Constructors

        /// <summary>   Constructor. </summary>
        ///
        /// <param name="historicalEventsProvider">                 The historical events provider. </param>
        /// <param name="liveEventsProvider">                       The live events provider. </param>
        /// <param name="eventCollection">                          Collection of events. </param>
        /// <param name="loadHistoricalItemsFinishedCallback">      The load items finished callback. </param>
        /// <param name="loadHistoricalItemsErrorCallback">         The load items error callback. </param>
        /// <param name="countHistoricalItemsFinishedCallback">     The count items finished callback. </param>
        /// <param name="countHistoricalItemsErrorCallback">        The count items error callback. </param>
        public HistoricalAndLiveEventFilterController(
            IDataHandlingHistoricalEventsProvider historicalEventsProvider,
            IDataHandlingLiveEventsProvider liveEventsProvider,
            EventItemCollection eventCollection,
            Action loadHistoricalItemsFinishedCallback,
            Action loadHistoricalItemsErrorCallback,
            Action<long> countHistoricalItemsFinishedCallback,
            Action countHistoricalItemsErrorCallback)
        {

            this.m_eventCollection = eventCollection;
            this.m_liveEventFilterController = new LiveEventFilterController(liveEventsProvider, m_eventCollection);
            this.m_historicalEventFilterController = new HistoricalEventFilterController(
                historicalEventsProvider,
                m_eventCollection,
                loadHistoricalItemsFinishedCallback,
                loadHistoricalItemsErrorCallback,
                countHistoricalItemsFinishedCallback,
                countHistoricalItemsErrorCallback);
        }

        #endregion Constructors

        #region Methods

        #region Public

        /// <summary>   Sets a configuration. </summary>
        ///
        /// <param name="activeConfiguration">  Configuration for the active. </param>
        public void SetConfiguration(LantariaConfiguration activeConfiguration)
        {
            // set the configuration to the live filter controller
            m_liveEventFilterController.SetConfiguration(activeConfiguration);

            // set the configuration to the hist filter controller
            m_historicalEventFilterController.SetConfiguration(activeConfiguration);
        }

        /// <summary>   Sets a filter. </summary>
        ///
        /// <exception cref="InvalidOperationException">        Thrown when the requested operation is
        ///                                                     invalid. </exception>
        ///
        /// <param name="eventFilter">  Filter to apply used to select the result. </param>
        public void SetFilter(Filters.Events.EventFilter eventFilter)
        {
            // First throws unless an enabled combined-mode criterion exists, so the filter must be
            // in that mode.
            var wrappedCriteria = eventFilter.TimeRangeCriteria.First(c => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.LiveandHistorical);
            // The live buffer limit is copied to the historical side, so history loads the same
            // window. For example, a live duration of 10 minutes loads the last 10 minutes of
            // history, and a live size of 500 loads the last 500 items.
            if (wrappedCriteria.LiveTimeRangeCriterion.BufferLimitationMode == BufferLimitationMode.ByTimeSpan)
            {
                wrappedCriteria.HistoricalTimeRangeCriterion.SelectedDuration = wrappedCriteria.LiveTimeRangeCriterion.BufferDuration;
                wrappedCriteria.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;

            }
            else
            {
                wrappedCriteria.HistoricalTimeRangeCriterion.BufferSize = wrappedCriteria.LiveTimeRangeCriterion.BufferSize;
                wrappedCriteria.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.BufferSize;
            }

            // Both parts get the same filter object, after the historical criterion has been
            // changed in place above.
            m_historicalEventFilterController.SetFilter(eventFilter);
            m_liveEventFilterController.SetFilter(eventFilter);
        }

        /// <summary>   Loads the items synchronous. </summary>
        ///
        /// <returns>   The items synchronous. </returns>
        public ILantariaEventItem[] LoadItemsSync()
        {
            throw new NotSupportedException();
        }

        /// <summary>   Count items sync. </summary>
        ///
        /// <returns>   A long. </returns>
        public long CountItemsSync()
        {
            throw new NotSupportedException();
        }

        /// <summary>   Starts the loading of the  loading items asynchronous.. </summary>
        ///
        /// <exception cref="InvalidOperationException">    Thrown when the requested operation is
        ///                                                 invalid. </exception>
        public void StartLoadItemsAsync()
        {
            // Cleared first so historical items are not mixed with old data. History starts before
            // live, and both write into the same collection.
            m_eventCollection.Clear();
            m_historicalEventFilterController.StartLoadItemsAsync();
            m_liveEventFilterController.StartLoadItemsAsync();
        }

        /// <summary>   Stops loading items asynchronous. </summary>
        public void StopLoadItemsAsync()
        {
            // Live stops first, so no new live items arrive while pending historical requests are
            // cancelled.
            m_liveEventFilterController.StopLoadItemsAsync();
            m_historicalEventFilterController.StopLoadItemsAsync();
        }

        /// <summary>   Starts count items asynchronous. </summary>
        ///
        /// <exception cref="NotSupportedException">    Thrown when the requested operation is not
        ///                                             supported. </exception>
        public void StartCountItemsAsync()
        {
            throw new NotSupportedException();
        }

        /// <summary>   Stops counting items asynchronous. </summary>
        ///
        /// <exception cref="NotSupportedException">    Thrown when the requested operation is not
        ///                                             supported. </exception>
        public void StopCountItemsAsync()
        {
            throw new NotSupportedException();
        }

        /// <summary>   Cancel items loading. </summary>
        public void CancelItemsLoading()
        {
            // Only historical requests can be cancelled; the live stream keeps running.
            m_historicalEventFilterController.CancelItemsLoading();
        }

        #endregion Public

        #region IDisposable

        /// <summary>   Releases the unmanaged resources used by this object and optionally releases the
        /// managed resources. </summary>
        public void Dispose()
        {
            // Only this field is cleared; both child controllers still reference the collection
            // until they are disposed.
            m_eventCollection = null;

            m_liveEventFilterController.SetConfiguration(null);
            m_liveEventFilterController.Dispose();
            m_historicalEventFilterController.Dispose();
        }
        #endregion IDisposable

        #endregion Methods
    }
}
