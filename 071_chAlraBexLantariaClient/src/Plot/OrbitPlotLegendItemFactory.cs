#region using directives

using System;

using ch.AlraBex.Lantaria.Client.Properties;
using ch.AlraBex.Lantaria.Client.Series;


#endregion using directives

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Factory method to create a <see cref="OrbitPlotLegendItem"/> for series which need a <see cref="OrbitPlot"/>.
    /// </summary>
    public class OrbitPlotLegendItemFactory : StandardPlotLegendItemFactory
    {
        #region public properties

        /// <summary>
        /// Gets the priority of this factory.
        /// </summary>
        /// <remarks>
        /// This factory always has the top priority (higher number).
        /// </remarks>
        public override int FactoryPriority { get { return 1; } }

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
            // The plot model's support check runs first, then the plot must be an OrbitPlot.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && (plot is OrbitPlot);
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
                // The orbit legend item is built from the ISeries1Index view of the series; any
                // other series throws.
                var series1Index1 = series as ISeries1Index;
                if (series1Index1 == null)
                    throw new ArgumentException(Resources.INVALID_WAVEFORM_SERIES_FOR_BAR_LEGEND_ITEM);

                return new OrbitPlotLegendItem(plotLegend, series1Index1);
            }

            // This exception covers a series or plot that does not apply, which is a different
            // case from the type check above.
            throw new ArgumentException(Resources.SERIES_NOT_APPLICABLE_FOR_BAR_LEGEND_ITEM);
        }

        #endregion public methods/operators
    }
}
