/*
 * Adapts state series with DateTime X values. It converts through the chart's first X axis, so the
 * stored doubles follow that axis's date-to-value mapping.
 */
using Arction.WinForms.Charting;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning;

public class LightningCartesian2DStateChartSeriesDateTimeAdapter : LightningCartesian2DStateChartSeriesAdapter<DateTime>
{
    #region Constructors and Destructors

    public LightningCartesian2DStateChartSeriesDateTimeAdapter(
        Cartesian2DStateChartSeriesDateTime baseSeries,
        ChartControl chartControl) : base(baseSeries, chartControl)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Both directions use the same axis, so SetYValues can recover each point's DateTime from the
    /// stored double.
    /// </summary>
    protected override double TypedValueToAxisValue(DateTime typedValue)
    {
        return this.XAxis.DateTimeToAxisValue(typedValue);
    }

    protected override DateTime AxisValueToTypedValue(double axisValue)
    {
        return this.XAxis.AxisValueToDateTime(axisValue);
    }

    #endregion
}
