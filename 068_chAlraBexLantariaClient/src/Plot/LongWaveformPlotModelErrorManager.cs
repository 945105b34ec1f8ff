/*
 * Builds the error list for long-waveform plots. It clears the given series, or every series when
 * none is given. For live data, each affected series gets a not-supported error. Otherwise the
 * shared checks for missing and filtered data run.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class LongWaveformPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly LongWaveformPlotModel _model;

        public LongWaveformPlotModelErrorManager(LongWaveformPlotModel model)
            : base(model)
        {
            _model = model;
        }

        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            var list = series == null ? _model.Series.ToArray() : new[] { series };

            // In live mode the data checks are skipped entirely, so live series carry only the
            // live-data error.
            if (_model.IsLiveData)
            {
                list.ForEach(s =>
                {
                    AddError(s, Resources.ErrorManager_LiveDataNotSupported);
                });
            }
            else
            {
                CheckAndAddNoDataError(list);

                CheckAndAddFilteredDataError(list);
            }
        }
    }
}
