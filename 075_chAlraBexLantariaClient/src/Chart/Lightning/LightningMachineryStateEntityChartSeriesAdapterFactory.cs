/*
 * Builds the Lightning adapter for machine state entity chart series. IsApplicable accepts only
 * MachineStateEntityChartSeries. CreateChartSeriesAdapter casts, repeats that test, and passes the
 * typed series together with the control of its chart. The data series and extra arguments are
 * ignored.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="MachineStateEntityChartSeries"/>.
    /// </summary>
    public class LightningMachineryStateEntityChartSeriesAdapterFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is MachineStateEntityChartSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // Null input and any other chart series type both fail this cast, and both throw the
            // ArgumentException below.
            MachineStateEntityChartSeries machineryChartSeries = chartSeries as MachineStateEntityChartSeries;
            if (machineryChartSeries == null)
            {
                throw new ArgumentException("ChartSeries must be an instance of MachinerChartSeriesAdapter.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The control is read through the untyped chartSeries reference, which points to
                // the same object as machineryChartSeries, so the series must already have a
                // Chart.
                return new LightningMachineStateEntityChartSeriesAdapter(machineryChartSeries, chartSeries.Chart.ChartControl);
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
