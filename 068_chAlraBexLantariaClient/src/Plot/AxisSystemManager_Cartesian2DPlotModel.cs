/*
 * Plots plain Cartesian 2D series by taking only the ILongWaveformSeries among the added series.
 * Their amplitude is drawn against the model's X dimension in the main sub-area, with the baseline
 * off and no slow roll compensation, in all three Y-axis modes. Removal and clearing come from the
 * base class, and Dispose does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class AxisSystemManager_Cartesian2DPlotModel : AxisSystemManagerBase_Cartesian2DPlotModel
    {
        #region Constructors & Destructor

        public AxisSystemManager_Cartesian2DPlotModel([NotNull] Cartesian2DPlotModel cartesian2DPlotModel) :
            base(cartesian2DPlotModel)
        {
        }

        #endregion

        #region Public methods

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // OfType skips any series of another type without error.
            foreach (ILongWaveformSeries series in seriesList.OfType<ILongWaveformSeries>())
            {
                AddCurve(series, SeriesDimensionType.Amplitude, SubAreaComponentType.Main, BaselineMode.Off, false);
            }
        }

        #endregion

        #region Dispose pattern

        public override void Dispose()
        {
        }

        #endregion
    }
}
