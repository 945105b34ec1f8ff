/*
 * Adapts state series with float X values, which are stored on the axis as their plain double
 * value.
 */
using Arction.WinForms.Charting;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning;

public class LightningCartesian2DStateChartSeriesFloatAdapter : LightningCartesian2DStateChartSeriesAdapter<float>
{
    #region Constructors and Destructors

    public LightningCartesian2DStateChartSeriesFloatAdapter(Cartesian2DStateChartSeriesFloat baseSeries, ChartControl chartControl) : base(baseSeries, chartControl)
    {
    }
    #endregion

    #region Methods

    protected override double TypedValueToAxisValue(float typedValue)
    {
        return typedValue;
    }

    /// <summary>
    /// Narrows back to float. Values that came from floats round-trip unchanged; for example, 0.1f
    /// widens to double and returns as 0.1f.
    /// </summary>
    protected override float AxisValueToTypedValue(double axisValue)
    {
        return (float)axisValue;
    }
    #endregion
}
