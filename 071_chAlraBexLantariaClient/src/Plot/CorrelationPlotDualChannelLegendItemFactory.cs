#region using directives

using System;

using ch.AlraBex.Lantaria.Client.Series;


#endregion using directives

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Factory method to create a <see cref="PlotLegendItem"/> for a <see cref="DualChannelCorrelationSeries"/>.
    /// </summary>
    public class CorrelationPlotDualChannelLegendItemFactory : StandardPlotLegendItemFactory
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
            // Applicability depends only on the series and plot types and never asks the plot
            // model whether it supports the series.
            return series is DualChannelCorrelationSeries && (plot is CorrelationPlot);
        }

        /// <summary>
        /// Creates a new legend item.
        /// </summary>
        /// <param name="series">The data series.</param>
        /// <param name="plotLegend"></param>
        /// <returns>The legend item.</returns>
        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            if (IsApplicable(series, plotLegend.Plot))
            {
                // A DualChannelCorrelationSeries that does not also implement ISeries1Index is
                // rejected here.
                var series1Index1 = series as ISeries1Index;
                if (series1Index1 == null)
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.InvalidCorrelationDualChannelSeries);

                // The item is built from the series seen as ISeries1Index, not as
                // DualChannelCorrelationSeries.
                return new CorrelationPlotDualChannelLegendItem(plotLegend, series1Index1);
            }

            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.FactoryNotApplicable);
        }

        #endregion public methods/operators
    }
}
