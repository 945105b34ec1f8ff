/*
 * Builds the error list for a waterfall or cascade plot model. It clears the old entries, then
 * records missing data, missing amplitude information and filtered data. It then checks each
 * series against the X dimension (orders or frequency) and the Z dimension (rotation speed) that
 * the model has chosen. A null argument checks every series of the model; otherwise only the given
 * one is checked.
 */
#region ================= U S I N G   S T A T E M E N T S ===================

using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class WaterfallCascadePlotModelPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly WaterfallCascadePlotModel m_model;

        #region =============== C T O R ===============

        internal WaterfallCascadePlotModelPlotModelErrorManager(WaterfallCascadePlotModel model) : base(model)
        {
            m_model = model;
        }

        #endregion

        #region =============== P U B L I C   M E T H O D S ===============

        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            // Both the LINQ Cast and the explicit cast throw InvalidCastException if a series is
            // not a WaterfallCascadeSeries, so this model must hold only that series type.
            var spectrumSeries = series == null ? m_model.Series.Cast<WaterfallCascadeSeries>().ToArray() : new WaterfallCascadeSeries[] { (WaterfallCascadeSeries)series };

            this.CheckAndAddNoDataError(spectrumSeries);

            // Only series with data are tested here, so an empty series gets the no-data error but
            // not an amplitude error as well.
            spectrumSeries.Where(s => s.HasData && !s.IsDimensionAvailable(SeriesDimensionType.Amplitude))
                .ForEach(s => this.AddError(s, Resources.ErrorManager_SpectrumNoAmplitudeInformationAvailable));

            this.CheckAndAddFilteredDataError(spectrumSeries);

            // The order and frequency checks skip series without amplitude, which already carry
            // the amplitude error. Any other X dimension gets no check here.
            if (m_model.XDimensionType.Equals(SeriesDimensionType.Orders))
            {
                spectrumSeries.Where(s => s.IsDimensionAvailable(SeriesDimensionType.Amplitude) && !s.IsOrderDimensionAvailable)
                    .ForEach(s => this.AddError(s, Resources.ErrorManager_NoOrderInformationAvailable));
            }
            else if (m_model.XDimensionType.Equals(SeriesDimensionType.Frequency))
            {
                spectrumSeries.Where(s => s.IsDimensionAvailable(SeriesDimensionType.Amplitude) && !s.IsFrequencyDimensionAvailable)
                    .ForEach(s => this.AddError(s, Resources.ErrorManager_NoFrequencyInformationAvailable));
            }

            // Unlike the checks above, the speed check ignores HasData and amplitude, so an empty
            // series can also get this error.
            if (m_model.ZDimensionType.Equals(SeriesDimensionType.RotationSpeed))
            {
                spectrumSeries.Where(s => !s.IsRotationSpeedDimensionAvailable)
                    .ForEach(s => this.AddError(s, Resources.ErrorManager_NoSpeedInformationAvailable));
            }
        }

        #endregion
    }
}
