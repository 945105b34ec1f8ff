/*
 * Builds the error list for a Corbit plot. It clears the info of the given series, or of every
 * series when none is given, and then runs the shared checks for missing and filtered data. When
 * the model's Z dimension is rotation speed, it also flags each series that has no rotation-speed
 * information.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class CorbitPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly CorbitPlotModel m_model;

        public CorbitPlotModelErrorManager(CorbitPlotModel model)
            : base(model)
        {
            m_model = model;
        }

        protected override void UpdateErrorList(ISeries series)
        {
            ClearSeriesInfo(series);

            // A null series means a full refresh over all model series. Each of them, or the
            // single series passed in, must be a CorbitSeries, or the cast throws.
            var list = series == null ? m_model.Series.Cast<CorbitSeries>().ToArray() : new[] { (CorbitSeries)series };

            CheckAndAddNoDataError(list);

            CheckAndAddFilteredDataError(list);

            // The speed check runs only in this dimension mode, so series without speed data raise
            // no error in other Z modes.
            if (m_model.ZDimensionType == SeriesDimensionType.RotationSpeed)
            {
                list.Where(s => !s.IsRotationSpeedDimensionAvailable).ForEach(s =>
                    {
                        AddError(s, Resources.ErrorManager_NoSpeedInformationAvailable);
                    });
            }
        }
    }
}
