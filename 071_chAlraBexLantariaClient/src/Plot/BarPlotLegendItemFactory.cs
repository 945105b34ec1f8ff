#region using directives

using System;

using ch.AlraBex.Lantaria.Client.Series;


#endregion using directives

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Class allowing to create a <see cref="BarPlotLegendItem"/> for a <see cref="BarPlot"/>.
    /// </summary>
    public class BarPlotLegendItemFactory : StandardPlotLegendItemFactory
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
            // The priority is the same value of 1 that the other factories in this loader use.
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
            // The model's support check runs before the plot type test, so it runs for every plot,
            // not only bar plots.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && (plot is BarPlot);
        }

        /// <summary>
        /// Creates a plot legend.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="plotLegend"></param>
        /// <returns>A legend item.</returns>
        public override PlotLegendItem CreatePlotLegendItem(IDataSeries series, PlotLegend plotLegend)
        {
            // CreatePlotLegendItem checks IsApplicable again, so a direct call with an unsuitable
            // plot throws rather than building an item.
            if (IsApplicable(series, plotLegend.Plot))
            {
                // A series can pass the model's support check and still not be ISeries1Index, so
                // that case gets its own exception.
                var series1Index1 = series as ISeries1Index;
                if (series1Index1 == null)
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.InvalidBarSeries);

                return new BarPlotLegendItem(plotLegend, series1Index1);
            }

            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.FactoryNotApplicable);
        }

        #endregion public methods/operators
    }
}
