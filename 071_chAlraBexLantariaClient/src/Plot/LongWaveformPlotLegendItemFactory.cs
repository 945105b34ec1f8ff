using System;

using ch.AlraBex.Lantaria.Client.Series;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Factory method to create a <see cref="LongWaveformPlotLegendItem"/> for series which need a <see cref="LongWaveformPlot"/>.
    /// </summary>
    public class LongWaveformPlotLegendItemFactory : StandardPlotLegendItemFactory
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
            // The match is on the type of the view model's Model, not on the plot class, unlike
            // the other factories in this loader.
            return plot.PlotViewModel.PlotModel.IsSeriesSupported(series) && (plot.PlotViewModel.Model is LongWaveformPlotModel);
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
                // A series supported by a long waveform model must also be ISeries1Index, or an
                // exception is thrown.
                var series1Index1 = series as ISeries1Index;
                if (series1Index1 == null)
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.InvalidWaveformSeries);

                return new LongWaveformPlotLegendItem(plotLegend, series1Index1);
            }

            throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.FactoryNotApplicable);
        }

        #endregion public methods/operators
    }
}
