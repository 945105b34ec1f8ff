/*
 * Builds the error list for a spectrum plot: missing data, missing amplitude, missing order or
 * frequency information for the X axis, filtered data and baseline problems. A null series
 * argument checks every model series cast to ISpectrumSeries; otherwise only the given one is
 * checked, after its stored info is cleared. Baseline checks read the inherited BaselinePlotModel,
 * while axis checks read the spectrum model kept at construction.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrumPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly SpectrumPlotModel m_model;


        internal SpectrumPlotModelErrorManager(SpectrumPlotModel model) : base(model)
        {
            m_model = model;
        }


        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);
            // An explicit cast is used, so a series that is not an ISpectrumSeries makes this
            // throw InvalidCastException.
            var concernedSeries = series == null ? m_model.Series.Cast<ISpectrumSeries>().ToArray() : new[] { (ISpectrumSeries)series };
            CheckAndAddNoDataError(concernedSeries);
            concernedSeries.Where(s => s.HasData && !s.IsDimensionAvailable(SeriesDimensionType.Amplitude))
                        .ForEach(s => AddError(s, Resources.ErrorManager_SpectrumNoAmplitudeInformationAvailable));

            // The order and frequency checks are skipped only when the model is in peak-hold mode
            // and the series passed in is a peak-hold series whose PeakHoldStart has a value. That
            // decision is made from the series argument, so on a full refresh (series null) the
            // cast yields null and the check runs over every series.
            if (Equals(m_model.XDimensionType, SeriesDimensionType.Orders))
            {
                var peakHoldSeries = series as ISpectrumPeakHoldSeries;
                var notAPeakHoldOrNotValidPeakHold = !m_model.PeakHold || peakHoldSeries is null || !peakHoldSeries.PeakHoldStart.HasValue;
                if (notAPeakHoldOrNotValidPeakHold)
                {
                    // Only series with data and amplitude are tested, so a series lacking either
                    // is not reported again by this check.
                    concernedSeries.Where(s => s.HasData && s.IsDimensionAvailable(SeriesDimensionType.Amplitude) && !s.IsDimensionAvailable(SeriesDimensionType.Orders))
                        .ForEach(s => AddError(s, Resources.ErrorManager_NoOrderInformationAvailable));
                }
            }
            else if (Equals(m_model.XDimensionType, SeriesDimensionType.Frequency))
            {
                var peakHoldSeries = series as ISpectrumPeakHoldSeries;
                var notAPeakHoldOrNotValidPeakHold = !m_model.PeakHold || peakHoldSeries is null || !peakHoldSeries.PeakHoldStart.HasValue;
                if (notAPeakHoldOrNotValidPeakHold)
                {
                    concernedSeries.Where(s => s.HasData && s.IsDimensionAvailable(SeriesDimensionType.Amplitude) && !s.IsDimensionAvailable(SeriesDimensionType.Frequency))
                        .ForEach(s => AddError(s, Resources.ErrorManager_NoFrequencyInformationAvailable));
                }
            }

            CheckAndAddFilteredDataError(concernedSeries);

            if (BaselinePlotModel != null &&
                BaselinePlotModel.BaselineMode != BaselineMode.Off &&
                BaselinePlotModel.SupportsBaseline &&
                concernedSeries.Any())
            {
                // Only baseline series with data take part; the others get no baseline errors.
                var baselineSeries = concernedSeries.OfType<IBaselineSeries>().Where(s => s.HasData).ToList();
                if (baselineSeries.Count > 0)
                {
                    switch (BaselinePlotModel.BaselineMode)
                    {
                        case BaselineMode.Off:
                            break;
                        case BaselineMode.Overlaid:
                            // In Overlaid mode a defined baseline must share its units group with
                            // the measured data; an undefined baseline raises nothing here.
                            baselineSeries.Where(s => s.IsBaselineDefined && !s.AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual())
                                          .ForEach(s => AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible));
                            break;
                        case BaselineMode.Deviation:
                            baselineSeries.Where(s => !s.IsBaselineDefined)
                                          .ForEach(s => AddError(s, Resources.ErrorManager_NoBaselineDefinedToDisplayDeviation));
                            // The sampling mode for the deviation test follows the X axis:
                            // Frequency uses FixedFrequency and Orders uses OrderTracked, while
                            // any other X dimension only gets the undefined-baseline check above.
                            if (Equals(m_model.XDimensionType, SeriesDimensionType.Frequency))
                            {
                                foreach (var s in baselineSeries.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.FixedFrequency)))
                                {
                                    AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible);
                                }
                            }
                            else if (Equals(m_model.XDimensionType, SeriesDimensionType.Orders))
                            {
                                foreach (var s in baselineSeries.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.OrderTracked)))
                                {
                                    AddError(s, Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible);
                                }
                            }
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
        }
    }
}
