/*
 * Cartesian cursor view whose X values are floats, so converting between them and axis doubles is
 * a plain cast each way, with the base class doing the rest.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Provides a visual representation of data cursor for cartesian charts with float type series.
    /// </summary>
    internal sealed class LightningXFloatYSingleCartesianCursorView : LightningSingleCartesianCursorView2IndexesBase<float>
    {
        public LightningXFloatYSingleCartesianCursorView(SingleDataCursor dataCursor, IDimension xDimension, IValueDimension yDimension, CartesianChart chart, ChartAxis yChartAxis)
            : base(dataCursor, xDimension, yDimension, chart, yChartAxis)
        {
            RegisterEvents();
            RefreshView();
        }

        protected override float GetXValueFromDouble(double value)
        {
            // Narrowing to float can lose precision, so a position read back may differ slightly
            // from the double.
            return (float) value;
        }

        protected override double GetDoubleFromXValue(float value)
        {
            // NaN stays NaN, and any other float widens to double exactly.
            if (float.IsNaN(value))
            {
                return double.NaN;
            }

            return value;
        }
    }
}
