/*
 * Implements IAxisSystemManager for the waterfall cascade plot with members that all return
 * without doing anything. The lock calls, the series added and removed notifications and the data
 * cursor notifications change no state.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaterfallCascadePlotOverlaidAxisSystemManager : IAxisSystemManager, IDisposable
    {
        private readonly WaterfallCascadePlotModel m_plotModel;

        public WaterfallCascadePlotOverlaidAxisSystemManager(WaterfallCascadePlotModel plotModel)
        {
            // The constructor only rejects a null model, with the parameter name taken from the
            // string table, and keeps it.
            m_plotModel = plotModel ?? throw new ArgumentNullException(global::StringTable.Get(47664));
        }

        /// <summary>
        /// Acquire and exit do nothing, so calling them in any order or count has no effect.
        /// </summary>
        public void AcquireDataLock()
        {
        }

        public void ExitDataLock()
        {
        }

        public void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList)
        {
        }

        public void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
        }

        public void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
        }

        public void HandleBeforeAllSeriesRemoved()
        {
        }

        public void HandleAllSeriesRemoved()
        {
        }

        public void HandleBeforeDataCursorChanged()
        {
        }

        public void HandleDataCursorChanged()
        {
        }

        public void Dispose()
        {
        }
    }
}
