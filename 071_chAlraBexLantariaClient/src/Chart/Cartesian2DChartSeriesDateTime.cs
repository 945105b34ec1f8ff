using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Time-based series for numeric readings. The X values are the same in every baseline mode,
    /// and only the Y values depend on the mode.
    /// </summary>
    public class Cartesian2DChartSeriesDateTime : Cartesian2DChartSeries<DateTime>
    {
        #region Fields

        private readonly ICartesian2DChartSeriesAdapter<DateTime> _adapter;

        #endregion

        #region Properties

        protected override ICartesian2DChartSeriesAdapter<DateTime> Adapter => _adapter;

        public override IDimension DimensionX => XCurveDimension;
        public override IChartSeriesAdapter ChartSeriesAdapter => Adapter;

        /// <summary>
        ///     Gets the <see cref="ValuesCurveDimension" /> associated to the
        ///     <see cref="Cartesian2DChartSeriesDateTime" />.
        /// </summary>
        public CurveTimeDimension XCurveDimension { get; }

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="Cartesian2DChartSeriesDateTime" /> class.
        /// </summary>
        /// <param name="chart">The chart the series is attached to.</param>
        /// <param name="curve">The curve.</param>
        /// <param name="xCurveDimension">The X curve dimension.</param>
        /// <param name="yCurveDimension">
        ///     The Y curve dimension (may be null if the <see cref="Cartesian2DChartSeriesDateTime" />
        ///     is not salvoChartSeries.<br />In that case the <see cref="FindCurveDimension{T}" /> method must be used to retrieve
        ///     the appropriate y
        ///     dimension corresponding to the selected data of the <see cref="Curve" />.
        /// </param>
        /// <param name="baselineMode">The baseline mode used to get the data.</param>
        /// <exception cref="NotSupportedException">The selected SeriesAdapter is not in the right format (must be a single float).</exception>
        public Cartesian2DChartSeriesDateTime(Cartesian2DChart chart, Curve curve, CurveTimeDimension xCurveDimension,
            CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, yCurveDimension, baselineMode)
        {
            // The adapter is created before any values are set, because SetAllValues below writes
            // through it. If the factory returns no matching adapter, construction fails here,
            // before any events are registered.
            _adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter
                           <ICartesian2DChartSeriesAdapter<DateTime>>(curve.DataSeries, this)
                       ?? throw new NotSupportedException(
                           "The selected SeriesAdapter is not in the right format. It must be a float TwoDimensionalChartSeriesAdapter");

            // Checked after the adapter exists. If this throws, the adapter just created is not
            // disposed here.
            XCurveDimension = xCurveDimension ?? throw new ArgumentNullException(nameof(xCurveDimension));

            // The initial load runs under the base lock so that it cannot interleave with
            // point-change handling.
            lock (_lock)
            {
                SetAllValues();
            }
            // Curve events are registered only after the first full load. A change notification
            // then never arrives before the adapter holds data.
            RegisterCurveEvents();
        }

        /// <summary>
        ///     Gets the X values.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="NotSupportedException">Unknown X baseline mode: {BaselineMode}</exception>
        public override DateTime[] GetXValues()
        {
            // A timestamp has no baseline form, so all three known modes return the raw time
            // values. Any new mode value throws rather than silently plotting raw data.
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                case ChartSeriesBaselineMode.Baseline:
                case ChartSeriesBaselineMode.Deviation:
                    return XCurveDimension.GetValues();

                default:
                    throw new NotSupportedException($"Unknown X baseline mode: {BaselineMode}");
            }
        }

        /// <summary>
        ///     Dispose this instance.
        /// </summary>
        public override void Dispose()
        {
            // Handlers are detached first, so no curve event can reach the adapter while it is
            // being disposed.
            UnregisterCurveEvents();
            base.Dispose();

            // The adapter is disposed last, after the base class has released its resources.
            _adapter?.Dispose();
        }

        #region HandlePointsChanged Helpers

        /// <summary>
        ///     Handles the points added.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        protected override void HandlePointsAdded(IEnumerable<int> currentOperationIndexes)
        {
            var pairsToInsert = new List<Cartesian2DPointInfo<DateTime>>();
            foreach (var index in currentOperationIndexes)
            {
                // This reads the dimension directly rather than going through GetXValue, unlike
                // HandlePointsUpdated. Any mode check in GetXValue is therefore skipped for added
                // points.
                XCurveDimension.GetValue(index, out var newX);
                // The returned success flags are ignored, so an index that cannot be read still
                // gets a pair with whatever value the out parameter holds.
                GetYValue(index, out var newY);

                pairsToInsert.Add(new Cartesian2DPointInfo<DateTime>
                {
                    Index = index,
                    XValue = newX,
                    YValue = newY
                });
            }

            // One batched insert per run of consecutive Add operations, not one call per point.
            _adapter.InsertValuesPairs(pairsToInsert);
        }

        /// <summary>
        ///     Handles the points updated.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        protected override void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes)
        {
            var pairsToUpdate = new List<Cartesian2DPointInfo<DateTime>>();
            foreach (var index in currentOperationIndexes)
            {
                GetXValue(index, out var newX);
                GetYValue(index, out var newY);

                pairsToUpdate.Add(new Cartesian2DPointInfo<DateTime>
                {
                    Index = index,
                    XValue = newX,
                    YValue = newY
                });
            }

            _adapter.UpdateValuePairs(pairsToUpdate);
        }

        /// <summary>
        ///     Gets the X value.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        protected override bool GetXValue(int index, out DateTime value)
        {
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                case ChartSeriesBaselineMode.Baseline:
                case ChartSeriesBaselineMode.Deviation:
                    return XCurveDimension.GetValue(index, out value);

                default:
                    throw new NotSupportedException($"Unknown X baseline mode: {BaselineMode}");
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A rebuilt curve replaces every point, so the whole series is reloaded rather than
        /// patched.
        /// </summary>
        protected override void HandleCurveRebuilt()
        {
            lock (_lock)
            {
                SetAllValues();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///     Sets the Values by the X and Y values.
        /// </summary>
        private void SetAllValues()
        {
            var xValues = GetXValues();
            var yValues = GetYValues();

            // The third argument is passed as null, so no labels are supplied on a full load.
            Adapter.SetAllValues(xValues, yValues, null);
        }

        #endregion
    }
}
