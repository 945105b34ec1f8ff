/*
 * Builds the error list for a waveform or orbit Cartesian 2D plot. After it clears old entries and
 * adds the shared no-data and filtered-data errors, it checks data series against the model's X
 * dimension. Duration, revolutions and pole each have their own rules. When a baseline model is
 * present and active, it then validates baseline overlay or deviation for each series. A null
 * argument checks all of the model's data series; otherwise only the given one is checked.
 */
#region ================= U S I N G   S T A T E M E N T S ===================

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using System;
using System.Linq;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class WaveformOrbitModelErrorManager : PlotModelErrorManager
    {
        private readonly Cartesian2DPlotModel m_model;

        #region =============== C T O R ===============

        public WaveformOrbitModelErrorManager(Cartesian2DPlotModel model) : base(model)
        {
            m_model = model;
        }

        #endregion

        #region =============== P U B L I C   M E T H O D S ===============

        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);
            var dataSeries = series == null ? m_model.DataSeries.ToArray() : new ISeries[] { series };

            this.CheckAndAddNoDataError(dataSeries);

            this.CheckAndAddFilteredDataError(dataSeries);

            // This is a lazy query that is enumerated again by each check below. Series that do
            // not implement IDataSeries are left out of the dimension and baseline checks.
            var multiSpectrumSeries = dataSeries.OfType<IDataSeries>();

            if (m_model.XDimensionType.Equals(SeriesDimensionType.Duration))
            {
                // Duration checks run only when exactly one matching waveform X axis exists for
                // the current Y axis mode. The axis itself is not used further.
                if (this.TryGetAxis(out var waveformXAxis))
                {
                    // A series that cannot support the dimension is flagged whether or not it has
                    // data.
                    multiSpectrumSeries
                        .Where(s => !s.IsDimensionSupported(SeriesDimensionType.Duration))
                        .ForEach(s => this.AddError(s, Resources.ErrorManager_DurationDimensionNotSupported));

                    // The condition requires the dimension to be supported, so a series gets at
                    // most one of the two duration errors. It also requires data, which keeps
                    // empty series to the no-data error.
                    multiSpectrumSeries
                        .Where(s => s.HasData && s.IsDimensionSupported(SeriesDimensionType.Duration) && !s.IsDimensionAvailable(SeriesDimensionType.Duration))
                        .ForEach(s => this.AddError(s, Resources.ErrorManager_NoDurationInformationAvailable));
                }
            }
            else if (m_model.XDimensionType.Equals(SeriesDimensionType.Revolutions))
            {
                multiSpectrumSeries
                    .Where(s => !s.IsDimensionSupported(SeriesDimensionType.Revolutions))
                    .ForEach(s => this.AddError(s, Resources.ErrorManager_RevolutionsDimensionNotSupported));

                multiSpectrumSeries
                    .Where(s => s.HasData && s.IsDimensionSupported(SeriesDimensionType.Revolutions) && !s.IsDimensionAvailable(SeriesDimensionType.Revolutions))
                    .ForEach(s => this.AddError(s, Resources.ErrorManager_NoRevolutionsInformationAvailable));
            }
            else if (m_model.XDimensionType.Equals(SeriesDimensionType.Pole))
            {
                // Pole has no supported check and no HasData filter, so every data series lacking
                // pole information is flagged, even an empty one.
                multiSpectrumSeries
                    .Where(s => !s.IsDimensionAvailable(SeriesDimensionType.Pole))
                    .ForEach(s => this.AddError(s, Resources.ErrorManager_NoPoleInformationAvailable));
            }

            // Baseline validation needs a baseline model whose mode is not Off, which supports
            // baselines, and at least one data series.
            if (this.BaselinePlotModel != null && !this.BaselinePlotModel.BaselineMode.Equals(BaselineMode.Off)
                && this.BaselinePlotModel.SupportsBaseline && multiSpectrumSeries.Any())
            {
                // Both lists keep only series with data. allSeries covers every kind of series,
                // while baselineSeries keeps only data series that also implement IBaselineSeries.
                var allSeries = dataSeries.OfType<ISeries>().Where(s => s.HasData).ToList();
                var baselineSeries = multiSpectrumSeries.OfType<IBaselineSeries>().Where(s => s.HasData).ToList();

                switch (this.BaselinePlotModel.BaselineMode)
                {
                    case BaselineMode.Off:
                        break;

                    case BaselineMode.Overlaid:
                        baselineSeries
                            .Where(s => s.IsBaselineDefined && !s.AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual())
                            .ForEach(s => this.AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible));
                        break;

                    case BaselineMode.Deviation:
                        // In deviation mode, every series with data that lacks baseline support is
                        // flagged as unsupported.
                        allSeries.Where(s => s is not IBaselineSeries)
                            .ForEach(s => this.AddError(s, Resources.ErrorManager_BaselineDeviationNotSupportedByHydroDataEntities));

                        baselineSeries.Where(s => !s.IsBaselineDefined)
                            .ForEach(s => this.AddError(s, Resources.ErrorManager_NoBaselineDefinedToDisplayDeviation));

                        // The sampling mode follows the X dimension: Duration uses FixedFrequency
                        // and Revolutions uses OrderTracked. For any other X dimension, defined
                        // baselines are not tested for compatibility.
                        if (m_model.XDimensionType.Equals(SeriesDimensionType.Duration))
                        {
                            foreach (var of in baselineSeries.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.FixedFrequency)))
                            {
                                this.AddError(of, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible);
                            }
                        }
                        else if (m_model.XDimensionType.Equals(SeriesDimensionType.Revolutions))
                        {
                            foreach (var of in baselineSeries.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.OrderTracked)))
                            {
                                this.AddError(of, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible);
                            }
                        }
                        break;

                    default:
                        // Any baseline mode added later without a case here makes the update
                        // throw.
                        throw new NotSupportedException();
                }
            }
        }

        private bool TryGetAxis(out WaveformXAxis waveformXAxis)
        {
            // SingleOrDefault returns null when no axis matches and throws
            // InvalidOperationException when more than one matches.
            var axes = m_model.GetAxes(m_model.YAxisMode).OfType<WaveformXAxis>().Where(a => a.Type.Equals(AxisType.WaveformXAxis));
            waveformXAxis = axes.SingleOrDefault();
            return waveformXAxis != null;
        }

        #endregion
    }
}
