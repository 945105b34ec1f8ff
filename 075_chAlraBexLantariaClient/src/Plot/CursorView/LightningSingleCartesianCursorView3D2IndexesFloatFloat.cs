/*
 * Fills in the two-index 3D cursor view for series whose X and Z are both float values. Each is
 * read from the series at the cursor's two indexes through its own value dimension. Both values
 * reach the marker unchanged apart from widening to double, while Y is handled by the base class.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Provides a visual representation of data cursor for cartesian charts of different type of data.
    /// </summary>
    public sealed class LightningSingleCartesianCursorView3D2IndexesFloatFloat : LightningSingleCartesianCursorView3D2Indexes<float, float>
    {
        /// <summary>
        /// These dimensions name which series dimension supplies X and Z, and both are read with
        /// plain GetValue calls.
        /// </summary>
        private readonly IValueDimension m_xDimension, m_zDimension;

        public LightningSingleCartesianCursorView3D2IndexesFloatFloat(DataCursor.DataCursor dataCursor, Cartesian3DChart chart, AxisSystemData axisSystemData, IValueDimension xDimension, IValueDimension yDimension, IValueDimension zDimension)
            : base(dataCursor, chart, axisSystemData, yDimension)
        {
            m_xDimension = xDimension;
            m_zDimension = zDimension;
            RegisterEvents();
            // This runs after the fields are set, because GetXValue and GetZValue read them.
            RefreshView();
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetXValue"/>
        protected override bool GetXValue(out float xValue)
        {
            var series2Indexes = (ISeries2Indexes) Series;

            SingleDataCursor.GetIndexesForSeries(series2Indexes, out var firstIndexValue, out var firstIndexMode, out var secondIndexValue, out var secondIndexMode);

            // An out-of-range index gives NaN and false, which makes Update hide the marker.
            if (firstIndexMode == IndexMode.OutOfRange || secondIndexMode == IndexMode.OutOfRange)
            {
                xValue = float.NaN;
                return false;
            }

            return series2Indexes.GetValue(firstIndexValue, secondIndexValue, m_xDimension.SeriesDimension, out xValue);
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetZValue"/>
        protected override bool GetZValue(out float zValue)
        {
            var series2Indexes = (ISeries2Indexes) Series;

            SingleDataCursor.GetIndexesForSeries(series2Indexes, out var firstIndexValue, out var firstIndexMode, out var secondIndexValue, out var secondIndexMode);

            // The same out-of-range rule applies as for X.
            if (firstIndexMode == IndexMode.OutOfRange || secondIndexMode == IndexMode.OutOfRange)
            {
                zValue = float.NaN;
                return false;
            }

            // This is a plain GetValue read: unlike Y, no full-scale or decibel variant is chosen
            // here.
            return series2Indexes.GetValue(firstIndexValue, secondIndexValue, m_zDimension.SeriesDimension, out zValue);
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetDoubleFromXValue"/>
        protected override double GetDoubleFromXValue(float value)
        {
            return value;
        }

        /// <inheritdoc cref="LightningSingleCartesianCursorView3D2Indexes{TX,TZ}.GetDoubleFromZValue"/>
        protected override double GetDoubleFromZValue(float value)
        {
            // Widening float to double keeps the value exactly, NaN included.
            return value;
        }
    }
}
