/*
 * Specialises the two-index cursor view for X axes holding dates, converting between DateTime and
 * axis doubles through the LightningChart axis.
 */
using System;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Plot.DataCursorView
{
    internal sealed class LightningSingleDateTimeCartesianCursorView : LightningSingle2IndexesCartesianCursorViewBase<DateTime>
    {
        public LightningSingleDateTimeCartesianCursorView(SingleDataCursor dataCursor, IDimension xDimension,
                                                          IValueDimension yDimension, CartesianChart chart,
                                                          ChartValueAxis yChartAxis)
            : base(dataCursor, xDimension, yDimension, chart, yChartAxis)
        {
            // Events are registered and the view drawn only after the base constructor has
            // finished.
            RegisterEvents();
            RefreshView();
        }

        #region LightningSingleCartesianCursorViewBase members implementation

        protected override DateTime GetXValueFromDouble(double value)
        {
            // Turns an axis position into the date it stands for on the X axis.
            return XAxis.AxisValueToDateTime(value);
        }

        protected override double GetDoubleFromXValue(DateTime value)
        {
            return XAxis.DateTimeToAxisValue(value);
        }

        #endregion
    }
}
