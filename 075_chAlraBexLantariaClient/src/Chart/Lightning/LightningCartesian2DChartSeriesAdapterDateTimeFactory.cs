/*
 * Builds the Lightning series adapter for 2D Cartesian chart series with DateTime keys. Whether
 * this factory applies depends only on the chart series type. The data series and any extra
 * constructor arguments are ignored. The adapter receives the typed series plus the ChartControl
 * of the chart that owns it.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="Cartesian2DChartSeriesDateTime"/>.
    /// </summary>
    public class LightningCartesian2DChartSeriesAdapterDateTimeFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is Cartesian2DChartSeriesDateTime);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // For a null chartSeries or one of another type, the cast yields null, which leads to
            // an ArgumentException naming "chartSeries".
            Cartesian2DChartSeriesDateTime xy2DChartSeries = chartSeries as Cartesian2DChartSeriesDateTime;
            if (xy2DChartSeries == null)
            {
                throw new ArgumentException(
                    "ChartSeries must be an instance of Cartesian2DChartSeriesAdapter<DateTime, TValue>.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // Requires that the series has a non-null Chart, since the control is read through
                // it.
                return new LightningCartesian2DChartSeriesDateTimeAdapter(xy2DChartSeries,
                    xy2DChartSeries.Chart.ChartControl);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 10, the same value returned by the float 2D, machine and machine
            // state series factories in this folder.
            return 10;
        }

        #endregion
    }
}
