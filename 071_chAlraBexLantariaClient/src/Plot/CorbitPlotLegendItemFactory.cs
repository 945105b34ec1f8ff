using System;

using ch.AlraBex.Lantaria.Client.Properties;
using ch.AlraBex.Lantaria.Client.Series;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Class allowing to create a <see cref="CorbitPlotLegendItem"/> for a <see cref="CorbitPlot"/>.
    /// </summary>
    public class CorbitPlotLegendItemFactory : StandardPlotLegendItemFactory
    {
        #region public properties

        /// <summary>
        /// Gets the priority of this factory.
        /// </summary>
        /// <remarks>
        /// This factory always has the top priority (higher number).
        /// </remarks>
        public override int FactoryPriority
        {
            get { return 1; }
        }

        #endregion public properties

        #region public methods/operators

        /// <summary>
        /// Determines whether this instance is applicable for the specified series/plot.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="plot">The plot.</param>
        /// <returns><c>true</c> if this instance is applicable for the specified series/plot; otherwise, <c>false</c>.</returns>
        public override bool IsApplicable(IDataSeries series, Plot plot)
        {
            // The plot type is tested first, so the model's support check only runs for a
            // CorbitPlot.
            return (plot is CorbitPlot) && plot.PlotViewModel.PlotModel.IsSeriesSupported(series);
        }

        /// <summary>
        /// Creates a plot legend.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="plotLegend"></param>
        /// <returns>A legend item.</returns>
        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            if (IsApplicable(series, plotLegend.Plot))
            {
                // The legend item needs the concrete CorbitSeries type; a supported series of
                // another type throws.
                var corbitSeries = series as CorbitSeries;
                if (corbitSeries == null)
                    throw new ArgumentException(Resources.INVALID_CORBIT_SERIES_FOR_CORBIT_LEGEND_ITEM);

                return new CorbitPlotLegendItem(plotLegend, corbitSeries);
            }

            // This exception is thrown when the series or plot does not apply, which is a
            // different case from a series of the wrong type.
            throw new ArgumentException(Resources.SERIES_NOT_APPLICABLE_FOR_CORBIT_LEGEND_ITEM);
        }

        #endregion public methods/operators
    }
}
