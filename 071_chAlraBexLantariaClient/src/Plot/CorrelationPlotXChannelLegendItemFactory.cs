#region using directives

using System;

using ch.AlraBex.Lantaria.Client.Series;


#endregion using directives

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Factory method to create a <see cref="PlotLegendItem"/> for a <see cref="XChannelCorrelationSeries"/>.
    /// </summary>
    public class CorrelationPlotXChannelLegendItemFactory : IPlotLegendItemFactory
    {
        #region public properties

        /// <summary>
        /// Gets the priority of this factory.
        /// </summary>
        /// <remarks>
        /// This factory always has the top priority (higher number).
        /// </remarks>
        public int FactoryPriority { get { return 1; } }

        #endregion public properties

        #region public methods/operators

        /// <summary>
        /// Determines whether this instance is applicable for the specified series/plot.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="plot">The plot.</param>
        /// <returns><c>true</c> if this instance is applicable for the specified series/plot; otherwise, <c>false</c>.</returns>
        public bool IsApplicable(IDataSeries series, Plot plot)
        {
            // Like the dual-channel factory, it never asks the plot model and relies only on the
            // series and plot types.
            return (series is XChannelCorrelationSeries) && (plot is CorrelationPlot);
        }

        /// <summary>
        /// Creates the identifier using the series provided.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns>The identifier associated to the plot legend item.</returns>
        public IPlotLegendItemIdentifier CreateIdentifier(IDataSeries series)
        {
            // The identifier does not depend on the series, so every X-channel series yields an
            // equal identifier, if equality is by value.
            return new CorrelationPlotXChannelLegendItemIdentifier();
        }

        /// <summary>
        /// Creates a new legend item.
        /// </summary>
        /// <param name="series">The data series.</param>
        /// <param name="plotLegend"></param>
        /// <returns>The legend item.</returns>
        public PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            if (IsApplicable(series, plotLegend.Plot))
            {
                // The legend item takes an array of series, here holding only this series.
                return new CorrelationPlotXChannelLegendItem(plotLegend, new IDataSeries[] { series });
            }

            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.FactoryNotApplicable);
        }
        #endregion public methods/operators
    }
}
