/*
 * Keeps the series document's view model GlobalTimeRange in step with the model's overall time
 * range, converted into the current timestamp time zone. Activate subscribes to the model's series
 * events, to each data series' SeriesModified and to the shared time zone manager's change event,
 * then computes the range once. Each of these events simply recomputes the range. Deactivate,
 * which Dispose also reaches, detaches the same handlers. The m_isActive flag makes a repeated
 * Activate or Deactivate do nothing, so a second Activate does not attach handlers again.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SeriesDocumentTimeRangeController : IDisposable
    {
        private readonly ISeriesDocument m_seriesDocument;
        /// <summary>
        /// True between Activate and Deactivate; it guards both methods against being repeated.
        /// </summary>
        private Boolean m_isActive;

        public SeriesDocumentTimeRangeController(ISeriesDocument seriesDocument)
        {
            if (seriesDocument == null)
                throw new ArgumentNullException(StringTable.Get(10647));

            m_seriesDocument = seriesDocument;
        }

        public void Activate()
        {
            if (m_isActive)
                return;

            RegisterSeriesDocumentModelEvents();
            RegisterTimestampTimeZoneReferenceManagerEvents();

            // Series already in the model get their SeriesModified handler here, and series added
            // later get it from the SeriesAdded handler.
            foreach (IDataSeries series in m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.Series.OfType<IDataSeries>())
            {
                RegisterSeriesEvents(series);
            }

            m_isActive = true;

            Update();
        }

        /// <summary>
        /// Per-series SeriesModified handlers are detached here as well, and a later Activate
        /// attaches them again.
        /// </summary>
        public void Deactivate()
        {
            if (!m_isActive)
                return;

            UnregisterSeriesDocumentModelEvents();
            UnregisterTimestampTimeZoneReferenceManagerEvents();

            foreach (IDataSeries series in m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.Series.OfType<IDataSeries>())
            {
                UnregisterSeriesEvents(series);
            }

            m_isActive = false;
        }

        public void Dispose()
        {
            Deactivate();
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            // The manager is a process-wide singleton, so it keeps referencing this controller
            // through the handler until Deactivate detaches it.
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void RegisterSeriesDocumentModelEvents()
        {
            if (m_seriesDocument == null || m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel == null)
                return;

            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesAdded += OnSeriesDocumentModelSeriesAdded;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesRemoved += OnSeriesDocumentModelSeriesRemoved;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.AllSeriesRemoved += OnSeriesDocumentModelAllSeriesRemoved;
        }

        private void UnregisterSeriesDocumentModelEvents()
        {
            if (m_seriesDocument == null || m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel == null)
                return;

            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesAdded -= OnSeriesDocumentModelSeriesAdded;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesRemoved -= OnSeriesDocumentModelSeriesRemoved;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.AllSeriesRemoved -= OnSeriesDocumentModelAllSeriesRemoved;
        }

        /// <summary>
        /// Accepts any ISeries so that AllSeriesRemoved can pass its whole list; entries that are
        /// not IDataSeries are skipped.
        /// </summary>
        private void RegisterSeriesEvents(ISeries series)
        {
            if (series is IDataSeries)
            {
                IDataSeries dataSeries = (IDataSeries)series;

                dataSeries.SeriesModified += OnSeriesModified;
            }
        }

        private void UnregisterSeriesEvents(ISeries series)
        {
            if (series is IDataSeries)
            {
                IDataSeries dataSeries = (IDataSeries)series;

                dataSeries.SeriesModified -= OnSeriesModified;
            }
        }

        private void Update()
        {
            m_seriesDocument.SeriesDocumentViewModel.GlobalTimeRange = GetGlobalTimeRange();
        }

        /// <summary>
        /// Returns null when there is no document model or the model reports no range. Otherwise
        /// Min and Max are each passed through the time zone manager, so a time zone change alone
        /// changes the published range.
        /// </summary>
        private TimeRange GetGlobalTimeRange()
        {
            TimeRange model = null;
            if (m_seriesDocument != null && m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel != null)
                model = m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.GetGlobalTimeRange();

            if (model == null)
                return null;

            return new TimeRange(TimestampTimeZoneReferenceManager.Instance.Convert(model.Min), TimestampTimeZoneReferenceManager.Instance.Convert(model.Max));
        }

        /// <summary>
        /// The model range is read again as well, though only its conversion has changed.
        /// </summary>
        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            Update();
        }

        private void OnSeriesDocumentModelSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs e)
        {
            foreach (IDataSeries dataSeries in e.Series.OfType<IDataSeries>())
            {
                RegisterSeriesEvents(dataSeries);
            }

            Update();
        }

        private void OnSeriesDocumentModelSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
        {
            foreach (IDataSeries dataSeries in e.Series.OfType<IDataSeries>())
            {
                UnregisterSeriesEvents(dataSeries);
            }

            Update();
        }

        private void OnSeriesDocumentModelAllSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
        {
            // Unlike SeriesRemoved, every listed series is passed here, and the check in
            // UnregisterSeriesEvents drops the ones that are not data series.
            e.Series.ForEach(UnregisterSeriesEvents);

            Update();
        }

        /// <summary>
        /// The whole range is recomputed on any series change; no per-series state is kept.
        /// </summary>
        private void OnSeriesModified(IDataSeries series, EventArgs e)
        {
            Update();
        }
    }
}
