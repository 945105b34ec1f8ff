/*
 * Builds the error list for a trend plot: no-data and filtered-data checks on every concerned
 * series, a rotation-speed check when the X axis shows rotation speed, and baseline checks when
 * the inherited BaselinePlotModel has a baseline mode on. A null series argument checks every
 * model series without any cast, so any ISeries is accepted; otherwise only the given one is
 * checked, after its stored info is cleared.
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
    public class TrendPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly TrendPlotModel m_model;

        internal TrendPlotModelErrorManager(TrendPlotModel model) : base(model)
        {
            m_model = model;
        }


        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            var concernedSeries = series == null ? m_model.Series.ToArray() : new[] { series };
            CheckAndAddNoDataError(concernedSeries);
            CheckAndAddFilteredDataError(concernedSeries);

            if (Equals(m_model.XDimensionType, SeriesDimensionType.RotationSpeed))
            {
                // Only IStaticDataSeries are checked for rotation speed; other series types pass
                // without an error.
                CheckAndAddNoRotationSpeedError(concernedSeries.OfType<IStaticDataSeries>());
            }

            if (BaselinePlotModel != null &&
                BaselinePlotModel.BaselineMode != BaselineMode.Off &&
                BaselinePlotModel.SupportsBaseline &&
                concernedSeries.Any())
            {
                // Series without data are dropped, so they receive no baseline errors.
                var baselineSeries = concernedSeries.OfType<IBaselineSeries>().Where(s => s.HasData).ToList();
                if (baselineSeries.Count > 0)
                {
                    switch (BaselinePlotModel.BaselineMode)
                    {
                        case BaselineMode.Off:
                            break;
                        case BaselineMode.Overlaid:
                            // Overlaid mode only checks that a defined baseline shares the
                            // measured data's units group.
                            baselineSeries.Where(s => s.IsBaselineDefined && !s.AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual())
                                          .ForEach(s => AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible));
                            break;
                        case BaselineMode.Deviation:
                            baselineSeries.Where(s => !s.IsBaselineDefined)
                                          .ForEach(s => AddError(s, Resources.ErrorManager_NoBaselineDefinedToDisplayDeviation));
                            // The deviation test here always uses fixed-frequency sampling,
                            // whatever the X dimension.
                            baselineSeries.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.FixedFrequency))
                                          .ForEach(s => AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible));
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
        }
    }
}
