/*
 * Specialises the two-index cursor view for X axes holding plain numbers, where the axis double
 * and the float value differ only in precision.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Plot.DataCursorView
{
    internal sealed class LightningSingleFloatingCartesianCursorView : LightningSingle2IndexesCartesianCursorViewBase<float>
    {
        public LightningSingleFloatingCartesianCursorView(SingleDataCursor dataCursor, IDimension xDimension,
                                                          IValueDimension yDimension, CartesianChart chart,
                                                          ChartValueAxis yChartAxis)
            : base(dataCursor, xDimension, yDimension, chart, yChartAxis)
        {
            RegisterEvents();
            RefreshView();
        }

        #region LightningSingleCartesianCursorViewBase members implementation

        protected override float GetXValueFromDouble(double value)
        {
            // The narrowing cast can lose precision, so a position that is converted and then
            // converted back may differ slightly from the original.
            return (float) value;
        }

        protected override double GetDoubleFromXValue(float value)
        {
            // NaN stays NaN, and any other value is widened exactly to a double.
            return float.IsNaN(value) ? double.NaN : value;
        }

        #endregion
    }
}
