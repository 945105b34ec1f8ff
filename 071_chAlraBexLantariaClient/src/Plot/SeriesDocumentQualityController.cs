/*
 * Keeps a table of how many values of each data series fall under each LantariaQuality, and
 * combines all tables into one worst-case quality that it writes to the view model's
 * GlobalQuality. Initialize must run first. It stores the two caller-supplied functions, fills the
 * table from the series already present, and subscribes to model, series and, optionally,
 * time-range events. Each later event recomputes the affected tables under the write lock and then
 * calls Update outside it. Quality error text is fetched only when the view model raises
 * QualityErrorsUpdateNeeded and is never derived from the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SeriesDocumentQualityController : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(10797));

        private readonly ISeriesDocument m_seriesDocument;
        /// <summary>
        /// Quality counts per series Id. An inner dictionary may lack some qualities, and
        /// GetQualityGlobalCount then counts them as zero for that series.
        /// </summary>
        private readonly Dictionary<Guid, Dictionary<LantariaQuality, Int32>> m_seriesQualityCount;
        /// <summary>
        /// Recursion is required because the SeriesAdded and SeriesRemoved handlers hold the write
        /// lock while AddSeries and RemoveSeries take it again. GetGlobalQuality likewise holds the
        /// read lock while GetQualityGlobalCount takes it again. Without SupportsRecursion these
        /// nested calls throw LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Set by Initialize and null before it runs; each handler calls it to get a series'
        /// current quality counts.
        /// </summary>
        private Func<IDataSeries, Dictionary<LantariaQuality, Int32>> m_getSeriesQualitiesFunction;
        private Func<IEnumerable<string>> m_getGlobalQualityErrorsFunction;

        public SeriesDocumentQualityController(ISeriesDocument seriesDocument)
        {
            if (seriesDocument == null) throw new ArgumentNullException(StringTable.Get(21172));

            m_seriesDocument = seriesDocument;

            m_seriesQualityCount = new Dictionary<Guid, Dictionary<LantariaQuality, Int32>>();
        }

        /// <summary>
        /// Nothing is tracked until this runs, because the model events are subscribed only here.
        /// The optional flag makes a change of the global time range recompute every tracked
        /// series.
        /// </summary>
        public void Initialize(
            Func<IDataSeries, Dictionary<LantariaQuality, Int32>> getSeriesQualitiesFunction,
            Func<IEnumerable<string>> getGlobalQualityErrorsFunction,
            Boolean updateQualityOnGlobalTimerangeChanged = false)
        {
            if (getSeriesQualitiesFunction == null)
                throw new ArgumentNullException(StringTable.Get(21804));
            if (getGlobalQualityErrorsFunction == null)
                throw new ArgumentNullException(StringTable.Get(21834));

            m_getSeriesQualitiesFunction = getSeriesQualitiesFunction;
            m_getGlobalQualityErrorsFunction = getGlobalQualityErrorsFunction;

            m_lock.EnterWriteLock();
            try
            {
                m_seriesQualityCount.Clear();

                // Handlers are attached before the existing series are added, with the write lock
                // held throughout. A SeriesAdded raised on another thread therefore waits for the
                // lock instead of interleaving with the initial fill.
                RegisterSeriesDocumentModelEvents();

                foreach (IDataSeries dataSeries in m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.DataSeries)
                {
                    AddSeries(dataSeries);
                }
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            // Publishes the first global quality after the lock is released; GetGlobalQuality
            // takes its own read lock.
            Update();

            if (updateQualityOnGlobalTimerangeChanged)
                m_seriesDocument.SeriesDocumentViewModel.GlobalTimeRangeChanged += OnSeriesDocumentGlobalTimeRangeChanged;
        }

        public void Uninitialize()
        {
            UnregisterSeriesDocumentModelEvents();

            m_seriesDocument.SeriesDocumentViewModel.GlobalTimeRangeChanged -= OnSeriesDocumentGlobalTimeRangeChanged;
        }

        public void Dispose()
        {
            m_seriesDocument.SeriesDocumentViewModel.GlobalTimeRangeChanged -= OnSeriesDocumentGlobalTimeRangeChanged;
            UnregisterSeriesDocumentModelEvents();
        }

        private void RegisterSeriesDocumentModelEvents()
        {
            // Nothing is subscribed while the view model's Model is null.
            if (m_seriesDocument == null || m_seriesDocument.SeriesDocumentViewModel.Model == null)
                return;

            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesAdded += OnSeriesDocumentModelSeriesAdded;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesRemoved += OnSeriesDocumentModelSeriesRemoved;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.AllSeriesRemoved += OnSeriesDocumentModelAllSeriesRemoved;
            m_seriesDocument.SeriesDocumentViewModel.QualityErrorsUpdateNeeded += OnSeriesDocumentQualityErrorsUpdateNeeded;
        }

        private void UnregisterSeriesDocumentModelEvents()
        {
            if (m_seriesDocument == null || m_seriesDocument.SeriesDocumentViewModel.Model == null)
                return;

            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesAdded -= OnSeriesDocumentModelSeriesAdded;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.SeriesRemoved -= OnSeriesDocumentModelSeriesRemoved;
            m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.AllSeriesRemoved -= OnSeriesDocumentModelAllSeriesRemoved;
            m_seriesDocument.SeriesDocumentViewModel.QualityErrorsUpdateNeeded -= OnSeriesDocumentQualityErrorsUpdateNeeded;

            // The per-series SeriesModified handlers are detached as well, for every series the
            // model holds at this point.
            foreach (IDataSeries dataSeries in m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.DataSeries)
            {
                UnregisterSeriesEvents(dataSeries);
            }
        }

        private void RegisterSeriesEvents(IDataSeries series)
        {
            if (series == null)
                return;

            series.SeriesModified += OnSeriesModified;
        }

        private void UnregisterSeriesEvents(IDataSeries series)
        {
            if (series == null)
                return;

            series.SeriesModified -= OnSeriesModified;
        }

        /// <summary>
        /// The counts are fetched before this method takes the lock. When Initialize or the
        /// SeriesAdded handler calls it, that caller already holds the write lock, so the function
        /// runs under it. Dictionary.Add throws ArgumentException if the Id is already tracked, and
        /// in that case no SeriesModified handler is attached.
        /// </summary>
        private void AddSeries(IDataSeries series)
        {
            Dictionary<LantariaQuality, Int32> qualities = m_getSeriesQualitiesFunction.Invoke(series);

            m_lock.EnterWriteLock();
            try
            {
                m_seriesQualityCount.Add(series.Id, qualities);
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            RegisterSeriesEvents(series);
        }

        /// <summary>
        /// An Id that is not tracked is ignored, and the SeriesModified handler is detached either
        /// way.
        /// </summary>
        private void RemoveSeries(IDataSeries series)
        {
            m_lock.EnterWriteLock();
            try
            {
                if (m_seriesQualityCount.ContainsKey(series.Id))
                    m_seriesQualityCount.Remove(series.Id);
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            UnregisterSeriesEvents(series);
        }

        /// <summary>
        /// Picks the worst quality present: any Bad count wins, then any Uncertain, then Good. With
        /// no counts at all, including an empty table, the result is Uncertain. Example: totals of
        /// Bad 0, Uncertain 2 and Good 5 give Uncertain, because only counts above zero are
        /// considered.
        /// </summary>
        private LantariaQuality GetGlobalQuality()
        {
            m_lock.EnterReadLock();
            try
            {
                if (GetQualityGlobalCount(LantariaQuality.Bad) > 0)
                    return LantariaQuality.Bad;
                if (GetQualityGlobalCount(LantariaQuality.Uncertain) > 0)
                    return LantariaQuality.Uncertain;

                return GetQualityGlobalCount(LantariaQuality.Good) > 0 ? LantariaQuality.Good : LantariaQuality.Uncertain;
            }
            finally
            {
                m_lock.ExitReadLock();
            }
        }

        private Int32 GetQualityGlobalCount(LantariaQuality quality)
        {
            m_lock.EnterReadLock();
            try
            {
                // Sums one quality across all series and skips dictionaries that lack that key.
                // Example: series A {Good: 3} and B {Good: 2, Bad: 1} give Good 5 and Bad 1.
                return m_seriesQualityCount.Select(d => d.Value).Where(d => d.ContainsKey(quality)).Select(d => d[quality]).Sum();
            }
            finally
            {
                m_lock.ExitReadLock();
            }
        }

        private void Update()
        {
            m_seriesDocument.SeriesDocumentViewModel.GlobalQuality = GetGlobalQuality();
        }

        /// <summary>
        /// The error list comes straight from the caller's function, not from the stored counts.
        /// </summary>
        private void UpdateQualityErrors()
        {
            m_seriesDocument.SeriesDocumentViewModel.QualityErrors = m_getGlobalQualityErrorsFunction.Invoke();
        }

        private void OnSeriesDocumentQualityErrorsUpdateNeeded(object sender, EventArgs e)
        {
            UpdateQualityErrors();
        }

        private void OnSeriesDocumentModelSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs e)
        {
            m_lock.EnterWriteLock();
            try
            {
                // Only IDataSeries entries are tracked; other series in the event are ignored.
                foreach (IDataSeries dataSeries in e.Series.OfType<IDataSeries>())
                {
                    AddSeries(dataSeries);
                }
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            Update();
        }

        private void OnSeriesDocumentModelSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
        {
            m_lock.EnterWriteLock();
            try
            {
                foreach (IDataSeries dataSeries in e.Series.OfType<IDataSeries>())
                {
                    RemoveSeries(dataSeries);
                }
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            Update();
        }

        /// <summary>
        /// Removes only the series listed in the event arguments, in the same way as SeriesRemoved.
        /// </summary>
        private void OnSeriesDocumentModelAllSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
        {
            m_lock.EnterWriteLock();
            try
            {
                foreach (IDataSeries dataSeries in e.Series.OfType<IDataSeries>())
                {
                    RemoveSeries(dataSeries);
                }
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            Update();
        }

        /// <summary>
        /// The counts are recomputed before the lock is taken, so the function runs without
        /// blocking readers. The result is stored only if the series is still tracked, so a
        /// modification that arrives after removal does not re-add it.
        /// </summary>
        private void OnSeriesModified(IDataSeries series, EventArgs e)
        {
            Dictionary<LantariaQuality, Int32> qualities = m_getSeriesQualitiesFunction.Invoke(series);

            m_lock.EnterWriteLock();
            try
            {
                if (m_seriesQualityCount.ContainsKey(series.Id))
                    m_seriesQualityCount[series.Id] = qualities;
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            Update();
        }

        /// <summary>
        /// Recomputes every tracked series of the document in one write-locked pass. A failure for
        /// one series is logged and leaves that series' old counts in place, so the remaining
        /// series are still refreshed and Update still runs.
        /// </summary>
        private void OnSeriesDocumentGlobalTimeRangeChanged(object sender, EventArgs eventArgs)
        {
            m_lock.EnterWriteLock();
            try
            {
                foreach (IDataSeries series in m_seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.DataSeries)
                {
                    try
                    {
                        if (m_seriesQualityCount.ContainsKey(series.Id))
                            m_seriesQualityCount[series.Id] = m_getSeriesQualitiesFunction.Invoke(series);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, StringTable.Get(10780));
                    }
                }
            }
            finally
            {
                m_lock.ExitWriteLock();
            }

            Update();
        }
    }
}
