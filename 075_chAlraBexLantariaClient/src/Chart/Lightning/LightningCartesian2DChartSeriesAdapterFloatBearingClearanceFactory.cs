/*
 * Builds the bearing clearance variant of the Lightning 2D float adapter, and it does so only for
 * shaft centerline chart series. IsApplicable performs a single type test on the chart series.
 * CreateChartSeriesAdapter casts, repeats that test, and passes the series with its chart's
 * control to the adapter. The data series argument plays no part in the decision.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartAdapterFactory"/> implementation that creates LightningChartSeriesAdapter for
    /// <see cref="ShaftCenterlineChartSeries"/>.
    /// </summary>
    public class LightningCartesian2DChartSeriesAdapterFloatBearingClearanceFactory : IChartSeriesAdapterFactory
    {
        #region IChartSeriesAdapterFactory Members

        /// <inheritdoc />
        public bool IsApplicable(IDataSeries series, ChartSeries chartSeries)
        {
            return (chartSeries is ShaftCenterlineChartSeries);
        }

        /// <inheritdoc />
        public IChartSeriesAdapter CreateChartSeriesAdapter(IDataSeries series, ChartSeries chartSeries,
            params object[] additionalConstructorArgs)
        {
            // Null or differently typed chart series become null here and are rejected with an
            // ArgumentException, not an ArgumentNullException.
            ShaftCenterlineChartSeries shaftCenterlineChartSeries = chartSeries as ShaftCenterlineChartSeries;
            if (shaftCenterlineChartSeries == null)
            {
                throw new ArgumentException(
                    "ChartSeries must be an instance of ShaftCenterlineChartSeriesAdapter<float, float>.", "chartSeries");
            }

            if (IsApplicable(series, chartSeries))
            {
                // The series must belong to a chart, because Chart is dereferenced to fetch the
                // ChartControl.
                return new LightningCartesian2DChartSeriesAdapterFloatBearingClearance(shaftCenterlineChartSeries,
                    shaftCenterlineChartSeries.Chart.ChartControl);
            }
            else
            {
                throw new ArgumentException("Chart series is not applicable.", "chartSeries");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 200, the largest value returned by any series adapter factory in
            // this folder.
            return 200;
        }

        #endregion
    }
}
