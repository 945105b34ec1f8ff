/*
 * Builds the error list for polar plots of vector series. After clearing, it runs the shared
 * checks for missing and filtered data, plus a rotation-speed check when the trend X dimension is
 * rotation speed. When the model supports an active baseline mode, it also checks the
 * baseline-capable series that have data. In overlaid mode, a series with a defined baseline needs
 * baseline and data unit groups that match. In deviation mode, a series needs a defined baseline
 * whose fixed-frequency deviation can be computed.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class PolarPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly PolarPlotModel m_model;

        internal PolarPlotModelErrorManager(PolarPlotModel model)
            : base(model)
        {
            m_model = model;
        }

        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            // Null selects all model series. Cast is lazy, so it runs again on each enumeration,
            // and a series that is not an IVectorSeries throws in the first check.
            var list = series != null ? new[] { (IVectorSeries)series } : m_model.Series.Cast<IVectorSeries>();

            CheckAndAddNoDataError(list);

            CheckAndAddFilteredDataError(list);

            if (m_model.TrendXDimensionType == SeriesDimensionType.RotationSpeed)
            {
                CheckAndAddNoRotationSpeedError(list);
            }

            // Testing for Off here means the Off case in the switch below is never reached from
            // this path.
            if (BaselinePlotModel != null && BaselinePlotModel.BaselineMode != BaselineMode.Off &&
                BaselinePlotModel.SupportsBaseline && list.Any())
            {
                // ToList fixes the filtered set, so the mode checks below do not re-run the
                // HasData filter.
                var baselineSeries = list.OfType<IBaselineSeries>().Where(s => s.HasData).ToList();
                if (baselineSeries.Count > 0)
                {
                    switch (BaselinePlotModel.BaselineMode)
                    {
                        case BaselineMode.Off:
                            break;
                        case BaselineMode.Overlaid:
                            baselineSeries.
                                Where(s => s.IsBaselineDefined && !s.AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual()).
                                    ForEach(s =>
                                        {
                                            AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible);
                                        });
                            break;
                        case BaselineMode.Deviation:
                            // A series without a baseline gets only this error. The next filter
                            // requires a defined baseline, so no series gets both errors.
                            baselineSeries.Where(s => !s.IsBaselineDefined).ForEach(s =>
                                {
                                    AddError(s, Resources.ErrorManager_NoBaselineDefinedToDisplayDeviation);
                                });
                            baselineSeries.
                                Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.FixedFrequency)).
                                    ForEach(s =>
                                        {
                                            AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible);
                                        }
                                    );
                            break;
                        default:
                            // An unknown mode value throws instead of being ignored.
                            throw new System.NotSupportedException();
                    }
                }
            }
        }
    }
}
