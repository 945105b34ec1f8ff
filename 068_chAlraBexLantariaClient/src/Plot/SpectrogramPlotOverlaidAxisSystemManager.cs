/*
 * Fulfils the axis-system manager contract for spectrogram plots with handlers that all do
 * nothing, so series additions, removals, clearing, data cursor changes and disposal leave it
 * unchanged. Unlike the single-data managers, it derives straight from AxisSystemManagerBase
 * rather than the live-data base, so it has no CheckLiveDataValidity.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrogramPlotOverlaidAxisSystemManager : AxisSystemManagerBase
    {
        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
        }

        public override void HandleAllSeriesRemoved()
        {
        }

        public override void HandleBeforeDataCursorChanged()
        {
        }

        public override void HandleDataCursorChanged()
        {
        }

        public override void Dispose()
        {
        }
    }
}
