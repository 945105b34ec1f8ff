/*
 * Fills in the two-index 3D cursor view for series whose X is a float value and whose Z is a
 * DateTime time value. X and Z are each read at the cursor's two indexes for this series. X then
 * widens directly to double, and Z is mapped by the LightningChart Z axis to its axis position.
 */
using System;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public sealed class LightningSingleCartesianCursorView3D2IndexesFloatDateTime : LightningSingleCartesianCursorView3D2Indexes<float, DateTime>
    {
        private readonly IValueDimension m_xDimension;
        private readonly ITimeDimension m_zDimension;

        public LightningSingleCartesianCursorView3D2IndexesFloatDateTime(DataCursor.DataCursor dataCursor, Cartesian3DChart chart, AxisSystemData axisSystemData, IValueDimension xDimension, IValueDimension yDimension, ITimeDimension zDimension)
            : base(dataCursor, chart, axisSystemData, yDimension)
        {
            m_xDimension = xDimension;
            m_zDimension = zDimension;
            // These calls come only after both dimension fields are set, because the overridden
            // readers use them.
            RegisterEvents();
            RefreshView();
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetXValue"/>
        protected override bool GetXValue(out float xValue)
        {
            var series2Indexes = (ISeries2Indexes) Series;

            // The indexes are fetched again on each call, so GetXValue and GetZValue each query
            // the cursor separately.
            SingleDataCursor.GetIndexesForSeries(series2Indexes, out var firstIndexValue, out var firstIndexMode, out var secondIndexValue, out var secondIndexMode);

            // An out-of-range index in either dimension gives NaN and false.
            if (firstIndexMode == IndexMode.OutOfRange || secondIndexMode == IndexMode.OutOfRange)
            {
                xValue = float.NaN;
                return false;
            }

            return series2Indexes.GetValue(firstIndexValue, secondIndexValue, m_xDimension.SeriesDimension, out xValue);
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetZValue"/>
        protected override bool GetZValue(out DateTime zValue)
        {
            var series2Indexes = (ISeries2Indexes) Series;

            SingleDataCursor.GetIndexesForSeries(series2Indexes, out var firstIndexValue, out var firstIndexMode, out var secondIndexValue, out var secondIndexMode);

            // An out-of-range index in either dimension gives default(DateTime) and false, which
            // makes Update hide the marker.
            if (firstIndexMode == IndexMode.OutOfRange || secondIndexMode == IndexMode.OutOfRange)
            {
                zValue = default(DateTime);
                return false;
            }

            return series2Indexes.GetValue(firstIndexValue, secondIndexValue, m_zDimension.SeriesDimension, out zValue);
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetDoubleFromXValue"/>
        protected override double GetDoubleFromXValue(float value)
        {
            return value;
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetDoubleFromZValue"/>
        protected override double GetDoubleFromZValue(DateTime value)
        {
            // This turns the date into the axis's numeric scale so the marker's Z coordinate
            // matches the plotted data.
            return ZAxis.DateTimeToAxisValue(value);
        }
    }
}
