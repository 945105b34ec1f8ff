/*
 * Represents a group of data series as one legend row for the X channel of a correlation plot,
 * with a fixed black colour and ranks taken as the group maximum. The shared series list is
 * guarded by a recursive reader-writer lock. Properties and quality queries read it under the read
 * lock, and AddSeries and RemoveSeries change it under the write lock. Each member's
 * SelectedStateChanged event is hooked and is unhooked on removal or Dispose, so a member's
 * selection change is forwarded as the row's own. Cursor, timestamp, speed, slow-roll and state
 * entries are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorrelationPlotXChannelLegendItem : PlotLegendItem
    {
        private readonly CorrelationPlotXChannelLegendItemIdentifier m_identifier;
        /// <summary>
        /// Recursion is allowed, so a thread that already holds this lock can enter it again
        /// instead of getting a LockRecursionException. This includes taking a read lock while it
        /// holds the write lock.
        /// </summary>
        private readonly ReaderWriterLockSlim m_seriesLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Order matters here, because the first entry supplies both the row name and the probe
        /// location.
        /// </summary>
        private readonly List<IDataSeries> m_seriesList;

        public override IPlotLegendItemIdentifier Identifier
        {
            get
            {
                return m_identifier;
            }
        }

        public override IEnumerable<IDataSeries> SeriesList
        {
            get
            {
                m_seriesLock.EnterReadLock();

                try
                {
                    // Returns a copy, so callers can enumerate it after the read lock is released
                    // while other threads add or remove series.
                    return m_seriesList?.ToArray() ?? new IDataSeries[0];
                }
                finally
                {
                    m_seriesLock.ExitReadLock();
                }
            }
        }

        public override int Rank
        {
            get
            {
                m_seriesLock.EnterReadLock();

                try
                {
                    // The group's rank is the highest member rank. For example, members at 2 and 5
                    // give 5, and an empty group gives 0.
                    return m_seriesList.Any() ? m_seriesList.Max(s => s.Rank) : 0;
                }
                finally
                {
                    m_seriesLock.ExitReadLock();
                }
            }
            set
            {
                throw new NotSupportedException("Setting the Rank is not supported.");
            }
        }

        public override int VisibleRank
        {
            get
            {
                m_seriesLock.EnterReadLock();

                try
                {
                    return m_seriesList.Any() ? m_seriesList.Max(s => s.VisibleRank) : 0;
                }
                finally
                {
                    m_seriesLock.ExitReadLock();
                }
            }
            set
            {
                throw new NotSupportedException("Setting the VisibleRank is not supported.");
            }
        }

        public override string Name
        {
            get
            {
                // The name is computed on every read, so it follows whichever series is currently
                // first.
                return GetName();
            }
        }

        public override bool AllowEditVisibleState
        {
            get
            {
                return false;
            }
        }

        public override System.Drawing.Color Color
        {
            get
            {
                return System.Drawing.Color.Black;
            }
            set
            {
                throw new NotSupportedException("Setting the Color is not supported.");
            }
        }

        public override bool IsColorChangeSupported
        {
            get
            {
                return false;
            }
        }

        public CorrelationPlotXChannelLegendItem(PlotLegend plotLegend, IEnumerable<IDataSeries> seriesList)
            : base(plotLegend)
        {
            // The list is copied, so later changes to the caller's sequence don't affect the
            // group. Every starting series is hooked here, just like series added later.
            m_seriesList = seriesList.ToList();
            m_seriesList.ForEach(RegisterSeriesEvents);

            m_identifier = new CorrelationPlotXChannelLegendItemIdentifier();
            CheckErrors();
        }

        public override void AddSeries(IDataSeries series)
        {
            m_seriesLock.EnterWriteLock();

            try
            {
                // Adding a series that is already present does nothing, which keeps the handler
                // from being subscribed twice.
                if (!m_seriesList.Contains(series))
                {
                    m_seriesList.Add(series);
                    RegisterSeriesEvents(series);
                }
            }
            finally
            {
                m_seriesLock.ExitWriteLock();
            }

            // Listeners are notified after the write lock is released, so their handlers don't run
            // while other threads are blocked on it.
            NotifyAllPropertiesChanged();
        }

        public override void RemoveSeries(IDataSeries series)
        {
            m_seriesLock.EnterWriteLock();

            try
            {
                // The handler is unhooked only for a series that was actually in the list.
                if (m_seriesList.Remove(series))
                {
                    UnregisterSeriesEvents(series);
                }
            }
            finally
            {
                m_seriesLock.ExitWriteLock();
            }

            NotifyAllPropertiesChanged();
        }

        public override void Dispose()
        {
            m_seriesLock.EnterReadLock();

            try
            {
                // Every remaining series is unhooked before base disposal, so none of them keeps
                // calling into this item.
                m_seriesList.ForEach(UnregisterSeriesEvents);
            }
            finally
            {
                m_seriesLock.ExitReadLock();
            }

            base.Dispose();
        }

        protected override string GetTimestamp()
        {
            return string.Empty;
        }

        protected override string GetMainCursorInfo()
        {
            return string.Empty;
        }

        protected override string GetDeltaCursorInfo()
        {
            return string.Empty;
        }

        protected override string GetCursorDiffAmplitude()
        {
            return string.Empty;
        }

        protected override string GetCursorDiffBase()
        {
            return string.Empty;
        }

        protected override string GetRotationSpeed()
        {
            return string.Empty;
        }

        protected override LantariaQuality GetQuality()
        {
            m_seriesLock.EnterReadLock();

            try
            {
                // An empty group counts as Uncertain. Otherwise the per-series qualities are
                // merged by LantariaQualityHelper.GetGlobalQuality.
                return m_seriesList.Any() ? LantariaQualityHelper.GetGlobalQuality(m_seriesList.Select(GetQuality)) : LantariaQuality.Uncertain;
            }
            finally
            {
                m_seriesLock.ExitReadLock();
            }
        }

        protected override IEnumerable<string> GetQualityErrors()
        {
            m_seriesLock.EnterReadLock();

            try
            {
                if (!m_seriesList.Any())
                {
                    // This matches the Uncertain quality returned for an empty group, with its
                    // localized text as the only error.
                    return new[] { LantariaQuality.Uncertain.ToLocalizedString() };
                }

                // Distinct stops the same error from being listed once for each series. The query
                // is materialized while the lock is held, so callers get a stable snapshot.
                return m_seriesList.SelectMany(GetQualityErrors).Distinct().ToArray();
            }
            finally
            {
                m_seriesLock.ExitReadLock();
            }
        }

        protected override IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState()
        {
            return new KeyValuePair<ILantariaStateItem, bool>[0];
        }

        protected override string GetProbeLocation()
        {
            m_seriesLock.EnterReadLock();

            try
            {
                var firstSeries = m_seriesList.FirstOrDefault();
                // The first series stands for the whole group's probe location. An empty group
                // gives an empty string.
                return firstSeries != null ? GetProbeLocation(firstSeries) : string.Empty;
            }
            finally
            {
                m_seriesLock.ExitReadLock();
            }
        }

        protected override string GetSlowRoll()
        {
            return string.Empty;
        }

        protected override string GetRotationSpeed(Unit unit)
        {
            return string.Empty;
        }

        protected override IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetGlobalStates()
        {
            return new KeyValuePair<ILantariaStateItem, bool>[0];
        }

        private string GetName()
        {
            m_seriesLock.EnterReadLock();

            IDataSeries series;
            try
            {
                // Only the reference is taken under the lock, and the name lookup runs after the
                // lock is released.
                series = m_seriesList.FirstOrDefault();
            }
            finally
            {
                m_seriesLock.ExitReadLock();
            }

            if (series == null)
            {
                return string.Empty;
            }

            var hierarchicalNameManager = PlotLegend.Plot.PlotViewModel.HierarchicalNameManager;
            // Removes the common path followed by the separator from the specific name part. For
            // example, with common path Plant, separator / and part Plant/Unit1, the result is
            // Unit1.
            return hierarchicalNameManager.GetNameSpecificPart(series.HierarchicalNamedNode).Replace(hierarchicalNameManager.CommonPath + hierarchicalNameManager.Separator, string.Empty);
        }

        private void RegisterSeriesEvents(IDataSeries series)
        {
            series.SelectedStateChanged += OnSeriesSelectedStateChanged;
        }

        private void UnregisterSeriesEvents(IDataSeries series)
        {
            series.SelectedStateChanged -= OnSeriesSelectedStateChanged;
        }

        private void OnSeriesSelectedStateChanged(IDataSeries series, EventArgs args)
        {
            // A selection change on any member is reported as a change of this row, without
            // passing on which series changed.
            NotifySelectedStateChanged();
        }
    }
}
