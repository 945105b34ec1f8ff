/*
 * Base for 3D cartesian cursor views over series addressed by two indexes. Update reads the X, Y
 * and Z values at the cursor's position and moves the marker there, the marker being the first
 * point of the inherited PointLineSeries3D. It hides the marker when any value can't be read.
 * Subclasses supply how X and Z are read and how they become axis doubles, while Y is read here
 * through the shared YDimension according to its value mode.
 */
using System;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Series3D;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Provides a visual representation of data cursor for cartesian charts.
    /// </summary>
    public abstract class LightningSingleCartesianCursorView3D2Indexes<TX, TZ> : LightningCursorView3D
    {
        protected readonly IValueDimension YDimension;

        /// <summary>
        /// This casts the base cursor, so it throws InvalidCastException if the view was built with
        /// another kind of cursor.
        /// </summary>
        protected SingleDataCursor2Indexes SingleDataCursor
        {
            get
            {
                return (SingleDataCursor2Indexes) DataCursor;
            }
        }

        /// <summary> Protected access to the LightningChart Z axis. </summary>
        protected AxisZ3D ZAxis { get; }

        protected LightningSingleCartesianCursorView3D2Indexes(DataCursor.DataCursor dataCursor, Cartesian3DChart chart, AxisSystemData axisSystemData, IValueDimension yDimension)
            : base(dataCursor, chart, axisSystemData)
        {
            YDimension = yDimension;

            // The axis is fetched once here and cast to AxisZ3D so subclasses can convert Z
            // values, such as dates, to axis positions.
            ZAxis = (AxisZ3D) chart.ZChartAxis.AxisAdapter.GetLightningAxis3D();
        }

        /// <inheritdoc cref="LightningCursorView3D.Update()"/>
        protected override void Update()
        {
            // A disposed view, or a series the cursor's owner no longer lists as a cursor series,
            // is an error rather than a hidden marker.
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            if (!DataCursor.Owner.DataCursorSeries.Contains(Series))
            {
                throw new InvalidOperationException("Data cursor is not assigned to Series.");
            }

            // The && chain stops at the first value that can't be read, so the marker is hidden
            // without reading the rest.
            if (GetXValue(out var xValue)
                && GetYValue(out var yValue)
                && GetZValue(out var zValue))
            {
                // The point changes go through InvokeIfRequired on the chart's owner, because the
                // marker belongs to the chart control.
                Chart.Owner.InvokeIfRequired(() =>
                {
                    PointLineSeries3D.Points[0].X = GetDoubleFromXValue(xValue);
                    PointLineSeries3D.Points[0].Y = yValue;
                    PointLineSeries3D.Points[0].Z = GetDoubleFromZValue(zValue);
                    PointLineSeries3D.Visible = true;
                });
            }
            else
            {
                Chart.Owner.InvokeIfRequired(() => { PointLineSeries3D.Visible = false; });
            }
        }

        protected abstract bool GetXValue(out TX xValue);

        protected abstract bool GetZValue(out TZ zValue);

        protected abstract double GetDoubleFromXValue(TX value);

        protected abstract double GetDoubleFromZValue(TZ value);

        protected bool GetYValue(out float yValue)
        {
            var series2Indexes = (ISeries2Indexes) Series;

            SingleDataCursor.GetIndexesForSeries(series2Indexes, out var firstIndexValue, out var firstIndexMode, out var secondIndexValue, out var secondIndexMode);

            // If either index is out of range there is no value at the cursor, so Y becomes NaN
            // and false is returned.
            if (firstIndexMode == IndexMode.OutOfRange || secondIndexMode == IndexMode.OutOfRange)
            {
                yValue = float.NaN;
                return false;
            }

            // The Y dimension's value mode picks engineering-unit, full-scale, decibel or decibel
            // full-scale reading, and any other mode throws NotSupportedException.
            switch (YDimension.ValueMode)
            {
                case ValueMode.EngineeringUnits:
                    return series2Indexes.GetValue(firstIndexValue, secondIndexValue, YDimension.SeriesDimension, out yValue);

                case ValueMode.Fsd:
                    return series2Indexes.GetFsdValue(firstIndexValue, secondIndexValue, YDimension.SeriesDimension, out yValue);

                case ValueMode.Decibels:
                    return series2Indexes.GetDecibelValue(firstIndexValue, secondIndexValue, YDimension.SeriesDimension, out yValue);

                case ValueMode.DecibelsFsd:
                    return series2Indexes.GetDecibelFsdValue(firstIndexValue, secondIndexValue, YDimension.SeriesDimension, out yValue);

                default:
                    throw new NotSupportedException($"Invalid AxisSystemMode: {YDimension.ValueMode}");
            }
        }
    }
}
