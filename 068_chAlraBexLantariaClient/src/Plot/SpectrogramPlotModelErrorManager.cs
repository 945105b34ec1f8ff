/*
 * Builds the error list for a spectrogram plot by checking each waterfall cascade series against
 * its spectrum count, its amplitude data and the dimensions shown on the model's X and Z axes. A
 * null series argument selects every series of the model; otherwise only that series is checked,
 * after its stored info is cleared.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrogramPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly SpectrogramPlotModel m_model;


        internal SpectrogramPlotModelErrorManager(SpectrogramPlotModel model) : base(model)
        {
            m_model = model;
        }


        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            var concernedSeries = series == null
                                      ? m_model.Series.Cast<WaterfallCascadeSeries>().ToArray()
                                      : new[] { (WaterfallCascadeSeries)series };

            // Fewer than two spectra, including zero, is an error whose message is formatted with
            // the actual count; for example, a series holding 1 spectrum gets the message filled
            // in with 1.
            foreach (var s in concernedSeries.Where(s => s.SpectraCount < 2))
            {
                var errorMessageContent = string.Format(Resources.ErrorManager_SpectrogramNeedsMin2Spectra, s.SpectraCount);
                AddError(s, errorMessageContent);
            }

            concernedSeries.Where(s => s.HasData && !s.IsDimensionAvailable(SeriesDimensionType.Amplitude))
                        .ForEach(s => AddError(s, Resources.ErrorManager_SpectrumNoAmplitudeInformationAvailable));

            CheckAndAddFilteredDataError(concernedSeries);

            // The Z-axis checks skip series without amplitude, which already got the amplitude
            // error above if they have data.
            if (Equals(m_model.ZDimensionType, SeriesDimensionType.Orders))
            {
                concernedSeries.Where(
                        s => s.IsDimensionAvailable(SeriesDimensionType.Amplitude) &&
                             !s.IsOrderDimensionAvailable)
                               .ForEach(s => AddError(s, Resources.ErrorManager_NoOrderInformationAvailable_YAxis));
            }
            else if (Equals(m_model.ZDimensionType, SeriesDimensionType.Frequency))
            {
                concernedSeries.Where(
                        s => s.IsDimensionAvailable(SeriesDimensionType.Amplitude) &&
                             !s.IsFrequencyDimensionAvailable)
                               .ForEach(s => AddError(s, Resources.ErrorManager_NoFrequencyInformationAvailable_YAxis));
            }


            // Unlike the Z-axis checks, rotation speed is required of every concerned series, with
            // or without data or amplitude.
            if (Equals(m_model.XDimensionType, SeriesDimensionType.RotationSpeed))
            {
                concernedSeries.Where(s => !s.IsRotationSpeedDimensionAvailable)
                               .ForEach(s => AddError(s, Resources.ErrorManager_NoSpeedInformationAvailable));
            }
        }
    }
}
