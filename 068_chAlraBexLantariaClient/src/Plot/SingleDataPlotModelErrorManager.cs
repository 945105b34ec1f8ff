/*
 * Collects display errors for a single-data plot: missing data in the model's active single data,
 * filtered data, and baseline problems per series when a baseline mode is on. The constructor
 * subscribes to the model's BaselineModeChanged event and Dispose removes that handler, so a mode
 * change reruns the whole check with a null series, which selects every series of the model. Each
 * UpdateErrorList call first clears the stored info for the given series and then adds errors
 * through the inherited AddError.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SingleDataPlotModelErrorManager : SeriesDocumentModelErrorManager
    {
        private readonly SingleDataPlotModel m_singleDataPlotModel;


        internal SingleDataPlotModelErrorManager(SingleDataPlotModel singleDataPlotModel) : base(singleDataPlotModel)
        {
            m_singleDataPlotModel = singleDataPlotModel;
            RegisterPlotModelEvents();
        }


        public override void Dispose()
        {
            base.Dispose();
            UnregisterPlotModelEvents();
        }


        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            // A null series means a full refresh over all model series; a single series that does
            // not implement IStaticDataSeries makes the explicit cast throw InvalidCastException.
            var concernedSeries = series == null
                                      ? m_singleDataPlotModel.Series.Cast<IStaticDataSeries>().ToArray()
                                      : new[] { (IStaticDataSeries)series };

            // The no-data check walks the model's ActiveSingleData rather than concernedSeries, so
            // even a single-series update reports each active entry that lacks data, against that
            // entry's DataSeries.
            CheckAndAddNoDataError(m_singleDataPlotModel.ActiveSingleData);
            CheckAndAddFilteredDataError(concernedSeries);

            if (m_singleDataPlotModel is not null &&
                m_singleDataPlotModel.BaselineMode != BaselineMode.Off &&
                m_singleDataPlotModel.SupportsBaseline &&
                concernedSeries.Any())
            {
                // Series without data are left out here, so they never receive baseline errors.
                var baselineSeries = concernedSeries.OfType<IBaselineSeries>().Where(s => s.HasData).ToList();
                if (baselineSeries.Count > 0)
                {
                    // Off and Overlaid need no baseline error; Deviation is checked below and any
                    // other mode throws NotSupportedException.
                    switch (m_singleDataPlotModel.BaselineMode)
                    {
                        case BaselineMode.Off:
                        case BaselineMode.Overlaid:
                            break;
                        // A series gets at most one of these two messages: the first is for a
                        // missing baseline, the second for a defined baseline that cannot yield a
                        // deviation for fixed-frequency sampling.
                        case BaselineMode.Deviation:
                            baselineSeries.Where(s => !s.IsBaselineDefined)
                                          .ForEach(s => AddError(s, Resources.ErrorManager_NoBaselineDefinedToDisplayDeviation));
                            baselineSeries.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.FixedFrequency))
                                          .ForEach(s => AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible));
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
        }


        private void CheckAndAddNoDataError(System.Collections.Generic.IEnumerable<SingleData> singleDataList) =>
            singleDataList.Where(b => !b.HasData).ForEach(b => AddError(b.DataSeries, Resources.ErrorManager_NoDataToDisplay));


        private void RegisterPlotModelEvents()
        {
            if (m_singleDataPlotModel is not null)
            {
                m_singleDataPlotModel.BaselineModeChanged += OnModelBaselineModeChanged;
            }
        }


        private void UnregisterPlotModelEvents()
        {
            if (m_singleDataPlotModel is not null)
            {
                m_singleDataPlotModel.BaselineModeChanged -= OnModelBaselineModeChanged;
            }
        }


        private void OnModelBaselineModeChanged(object sender, EventArgs args) => UpdateErrorListAndNotifyChangeIfNeeded(null);
    }
}
