/*
 * Adapts a Lightning XY series to DateTime X values by converting between DateTime values and axis
 * values through the series' X axis in both directions.
 */
using System;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningCartesian2DChartSeriesDateTimeAdapter : LightningCartesian2DChartSeriesAdapter<DateTime>
    {
        public LightningCartesian2DChartSeriesDateTimeAdapter(Cartesian2DChartSeriesDateTime cartesian2DChartSeriesDateTime, ChartControl chartControl)
            : base(cartesian2DChartSeriesDateTime, chartControl)
        {
        }

        #region LightningCartesian2DChartSeriesAdapter<DateTime>

        /// <summary>
        /// The X axis performs the conversion, so the resulting number depends on that axis's
        /// DateTime settings.
        /// </summary>
        protected override double TypedValueToAxisValue(DateTime typedValue)
        {
            return this.XAxis.DateTimeToAxisValue(typedValue);
        }

        protected override DateTime AxisValueToTypedValue(double axisValue)
        {
            return this.XAxis.AxisValueToDateTime(axisValue);
        }

        #endregion LightningCartesian2DChartSeriesAdapter<DateTime> 
    }
}
