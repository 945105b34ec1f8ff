/*
 * Pairs a main data series with a secondary one so the main series shows a lighter shade of the
 * secondary's color and follows its visibility. Linking records the pair, stores the secondary's
 * color under the main series, lightens the main series, and subscribes to the secondary's
 * ColorChanged and VisibleStateChanged events. Unlinking or clearing unsubscribes and writes the
 * stored color back onto the main series. Every public call and handler runs under one recursive
 * reader-writer lock, and _isUpdatingColor marks color writes made here so the ColorChanged
 * handler ignores them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class PairSeriesManager
    {
        /// <summary>
        /// Each tuple is (main, secondary); lookups by sender match on the secondary only.
        /// </summary>
        private readonly List<Tuple<IDataSeries, IDataSeries>> _seriesPair = new List<Tuple<IDataSeries, IDataSeries>>();
        /// <summary>
        /// Keyed by main series; holds the secondary's color as last copied, which
        /// RestoreSeriesColors writes back and then removes.
        /// </summary>
        private readonly Dictionary<IDataSeries, Color> _initialColors = new Dictionary<IDataSeries, Color>();
        /// <summary>
        /// True only while this class assigns a Color, so the ColorChanged raised by that
        /// assignment is skipped.
        /// </summary>
        private bool _isUpdatingColor;

        /// <summary>
        /// Recursion is allowed because handlers take the lock and can run while this thread
        /// already holds the write lock.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public void LinkSeries(IDataSeries mainSeries, IDataSeries secondarySeries, bool switchColors = true)
        {
            _lock.EnterWriteLock();

            try
            {
                // An exact duplicate pair returns early, so colors are not recomputed and handlers
                // are never subscribed twice for it.
                if (_seriesPair.Any(p => p.Item1.Equals(mainSeries) && p.Item2.Equals(secondarySeries)))
                {
                    return;
                }

                _seriesPair.Add(new Tuple<IDataSeries, IDataSeries>(mainSeries, secondarySeries));
                if (switchColors)
                {
                    // With switchColors the secondary first takes the main's color, so the shade
                    // computed next derives from the main's own color.
                    secondarySeries.Color = mainSeries.Color;
                }

                UpdateSeriesColors(mainSeries, secondarySeries);
                // Subscribing after the color writes means those writes raise no ColorChanged to
                // this manager's handler for this series.
                RegisterSeriesEvent(secondarySeries);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public void UnlinkSeries(IDataSeries mainSeries, IDataSeries secondarySeries)
        {
            _lock.EnterWriteLock();

            try
            {
                var link = _seriesPair.FirstOrDefault(p => p.Item1.Equals(mainSeries) && p.Item2.Equals(secondarySeries));
                if (link == null)
                {
                    // Unlinking a pair that is not linked throws rather than doing nothing.
                    throw new ArgumentException("Element not found");
                }

                // It receives the secondary series, the one whose events LinkSeries subscribed.
                UnregisterMainSeriesEvent(secondarySeries);
                RestoreSeriesColors(mainSeries);

                _seriesPair.Remove(link);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        public void ClearSeriesPair()
        {
            _lock.EnterWriteLock();

            try
            {
                foreach (var seriesPair in _seriesPair)
                {
                    UnregisterMainSeriesEvent(seriesPair.Item2);
                }

                // ToArray copies the entries because RestoreSeriesColors removes keys from
                // _initialColors during the loop, and enumerating the dictionary itself would then
                // throw.
                foreach (var kvp in _initialColors.ToArray())
                {
                    RestoreSeriesColors(kvp.Key);
                }

                _seriesPair.Clear();
                _initialColors.Clear();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        private void UpdateSeriesColors(IDataSeries mainSeries, IDataSeries secondarySeries)
        {
            _initialColors[mainSeries] = secondarySeries.Color;
            _isUpdatingColor = true;
            // The stored color is read back and lightened with GetLighterColor(0.6f) before being
            // assigned to the main series.
            mainSeries.Color = _initialColors[mainSeries].GetLighterColor(0.6f);
            _isUpdatingColor = false;
        }

        private void RestoreSeriesColors(IDataSeries mainSeries)
        {
            _isUpdatingColor = true;
            mainSeries.Color = _initialColors[mainSeries];
            _isUpdatingColor = false;

            _initialColors.Remove(mainSeries);
        }

        private void RegisterSeriesEvent(IDataSeries series)
        {
            series.ColorChanged += SeriesOnColorChanged;
            series.VisibleStateChanged += SeriesOnVisibleStateChanged;
        }

        private void UnregisterMainSeriesEvent(IDataSeries mainSeries)
        {
            mainSeries.ColorChanged -= SeriesOnColorChanged;
            mainSeries.VisibleStateChanged -= SeriesOnVisibleStateChanged;
        }

        private void SeriesOnColorChanged(IDataSeries sender, EventArgs args)
        {
            _lock.EnterWriteLock();

            try
            {
                // The lock allows recursion, so this handler can run inside a write made under the
                // lock on the same thread; the flag check exits before any lookup.
                if (_isUpdatingColor)
                {
                    return;//this is to prevent System.StackOverflowException exception to be raised in case of two serie on the same track
                }

                // Only the first pair whose secondary is the sender is updated.
                var link = _seriesPair.FirstOrDefault(s => s.Item2.Equals(sender));
                if (link == null)
                {
                    // A ColorChanged from a series found in no pair throws.
                    throw new ArgumentException("link not found");
                }

                UpdateSeriesColors(link.Item1, link.Item2);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        private void SeriesOnVisibleStateChanged(IDataSeries sender, EventArgs args)
        {
            _lock.EnterReadLock();

            try
            {
                var link = _seriesPair.FirstOrDefault(s => s.Item2.Equals(sender));
                if (link == null)
                {
                    throw new ArgumentException("link not found");
                }

                // The main series takes the secondary's current visibility.
                link.Item1.Visible = link.Item2.Visible;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
    }
}
