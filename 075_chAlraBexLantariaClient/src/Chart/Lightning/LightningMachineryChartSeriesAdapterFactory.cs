/*
 * Builds the Lightning machine series adapter for MachineChartSeries. It is the only series
 * factory here that requires an extra constructor argument. Creation checks three things in order:
 * the chart series type, then the extra arguments, then applicability. The adapter receives the
 * series and a PlotDisplayMode instead of a chart control.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapters for
    /// <see cref="MachineChartSeries"/>.
    /// </summary>
    public class LightningMachineryChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is MachineChartSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // A null or wrongly typed chart series fails here, before the extra arguments are
            // examined.
            MachineChartSeries machineryChartSeries = chartSeries as MachineChartSeries;
            if (machineryChartSeries == null)
            {
                throw new ArgumentException("ChartSeries must be an instance of MachinerChartSeriesAdapter.", "chartSeries");
            }

            // Exactly one extra argument of type PlotDisplayMode is required. Omitting it gives an
            // empty params array of length 0, and passing two values gives length 2, so both
            // throw. An explicit null array is caught by the first test.
            if (additionalConstructorArgs == null || additionalConstructorArgs.Length != 1 ||
                !(additionalConstructorArgs[0] is PlotDisplayMode))
            {
                throw new ArgumentException(
                    "You must provide exactly one additional parameter of type PlotDisplayMode for this chart series adapter factory.",
                    "additionalConstructorArgs");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The validated first extra argument is cast back to PlotDisplayMode and passed to
                // the adapter along with the series; no ChartControl is passed.
                return new LightningMachineChartSeriesAdapter(machineryChartSeries, (PlotDisplayMode)additionalConstructorArgs[0]);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 10.
            return 10;
        }

        #endregion
    }
}
