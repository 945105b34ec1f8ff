/*
 * Builds the error list for polar waveform plots. After clearing, it runs the shared checks for
 * missing and filtered data. It then adds errors for series that lack the pole or angle dimension
 * that the model uses as its angular axis, and for each series without rotation speed. Each check
 * only adds errors, so one series can collect several.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class PolarWaveformPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly PolarWaveformPlotModel m_model;

        internal PolarWaveformPlotModelErrorManager(PolarWaveformPlotModel model)
            : base(model)
        {
            m_model = model;
        }

        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            // ToArray fixes the list once, because five checks enumerate it.
            var list = series == null ? m_model.Series.Cast<IWaveformSeries>().ToArray() : new[] { (IWaveformSeries)series };

            CheckAndAddNoDataError(list);
            CheckAndAddFilteredDataError(list);
            CheckPoleDimensionAvailability(list);
            CheckAngleDimensionAvailability(list);
            // Unlike the two dimension checks before it, the speed check runs whatever the angular
            // dimension type is.
            CheckSpeedReference(list);
        }

        private void CheckSpeedReference(System.Collections.Generic.IEnumerable<IWaveformSeries> seriesList)
        {
            seriesList.Where(s => !s.HasRotationSpeed()).ForEach(s =>
                {
                    AddError(s, Resources.ErrorManager_NoSpeedInformationAvailable);
                });
        }

        private void CheckPoleDimensionAvailability(System.Collections.Generic.IEnumerable<IWaveformSeries> seriesList)
        {
            // The pole and angle checks compare the same AngularDimensionType value, so only one
            // of them can add errors.
            if (m_model.AngularDimensionType.Equals(SeriesDimensionType.Pole))
            {
                seriesList.Where(s => !s.IsDimensionSupported(SeriesDimensionType.Pole)).ForEach(s =>
                    {
                        AddError(s, Resources.ErrorManager_PolarWaveformNoPoleInformationAvailable);
                    }
                );
            }
        }

        private void CheckAngleDimensionAvailability(System.Collections.Generic.IEnumerable<IWaveformSeries> seriesList)
        {
            if (m_model.AngularDimensionType.Equals(SeriesDimensionType.Angle))
            {
                seriesList.Where(s => !s.IsDimensionSupported(SeriesDimensionType.Angle)).ForEach(s =>
                    {
                        AddError(s, Resources.ErrorManager_PolarWaveformNoAngleInformationAvailable);
                    }
                );
            }
        }
    }
}
