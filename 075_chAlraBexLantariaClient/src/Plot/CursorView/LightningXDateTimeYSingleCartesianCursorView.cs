/*
 * Cartesian cursor view whose X values are DateTime, converting them to and from the inherited X
 * axis's numeric positions, with the base class doing the rest.
 */
using System;
using Arction.WinForms.Charting.Annotations;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Provides a visual representation of data cursor for cartesian charts with DateTime type series.
    /// </summary>
    internal sealed class LightningXDateTimeYSingleCartesianCursorView : LightningSingleCartesianCursorView2IndexesBase<DateTime>
    {
        public LightningXDateTimeYSingleCartesianCursorView(SingleDataCursor dataCursor, IDimension xDimension, IValueDimension yDimension, CartesianChart chart, ChartAxis yChartAxis)
            : base(dataCursor, xDimension, yDimension, chart, yChartAxis)
        {
            RegisterEvents();
            RefreshView();
        }
 
        protected override DateTime GetXValueFromDouble(double value)
        {
            // This maps an axis position back to a date and is the inverse of GetDoubleFromXValue
            // below.
            return XAxis.AxisValueToDateTime(value);
        }

        protected override double GetDoubleFromXValue(DateTime value)
        {
            // This gives the date's position on the X axis scale.
            return XAxis.DateTimeToAxisValue(value);
        }
    }
}
