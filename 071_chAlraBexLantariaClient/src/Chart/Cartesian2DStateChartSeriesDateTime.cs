using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// State readings over time. There is no baseline handling: the mode is always None.
    /// </summary>
    public class Cartesian2DStateChartSeriesDateTime : Cartesian2DStateChartSeries<DateTime>
    {
        #region Properties

        protected override ICartesian2DChartSeriesAdapter<DateTime> Adapter { get; }

        /// <summary>
        ///     Gets the <see cref="ValuesCurveDimension" /> associated to the
        ///     <see cref="Cartesian2DStateChartSeriesDateTime" />.
        /// </summary>
        public CurveTimeDimension XCurveDimension { get; }
        public override IDimension DimensionX => XCurveDimension;

        public override IChartSeriesAdapter ChartSeriesAdapter => Adapter;

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="Cartesian2DStateChartSeriesDateTime" /> class.
        /// </summary>
        /// <param name="chart">The chart the series is attached to.</param>
        /// <param name="curve">The curve.</param>
        /// <param name="xCurveDimension">The X curve dimension.</param>
        /// <param name="yCurveDimension">
        ///     The Y curve dimension (may be null if the <see cref="Cartesian2DStateChartSeriesDateTime" />
        ///     is not salvoChartSeries.<br />In that case the <see cref="FindCurveDimension{T}" /> method must be used to retrieve
        ///     the appropriate y
        ///     dimension corresponding to the selected data of the <see cref="Curve" />.
        /// </param>
        public Cartesian2DStateChartSeriesDateTime(Cartesian2DChart chart, Curve curve,
            CurveTimeDimension xCurveDimension, CurveStateDimension yCurveDimension) : base(chart, curve,
            yCurveDimension)
        {
            // Not null-checked, unlike the numeric series. A null dimension fails at SetAllValues
            // in this constructor.
            XCurveDimension = xCurveDimension;
            // The adapter is not null-checked. A null from the factory fails at the first
            // SetAllValues call.
            Adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter
                                           <ICartesian2DChartSeriesAdapter<DateTime>>(curve.DataSeries, this);

            // The initial load happens before events are registered, so change handlers always
            // find a filled adapter.
            SetAllValues();
            RegisterCurveEvents();
        }

        /// <summary>
        ///     Gets the X values.
        /// </summary>
        /// <returns></returns>
        public override DateTime[] GetXValues()
        {
            return XCurveDimension.GetValues();
        }

        /// <summary>
        ///     Dispose this instance.
        /// </summary>
        public override void Dispose()
        {
            UnregisterCurveEvents();
            base.Dispose();
            // The adapter is released last, after curve events are detached and the base class is
            // disposed.
            Adapter?.Dispose();
        }

        #region Event Handlers

        /// <summary>
        /// SetAllValues takes the base Lock itself, so no lock is needed here.
        /// </summary>
        protected override void HandleCurveRebuilt()
        {
            SetAllValues();
        }

        #endregion

        #region HandlePointsAdded/Removed/Updated Helpers

        /// <summary>
        ///     Handles the points added.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        protected override void HandlePointsAdded(IEnumerable<int> currentOperationIndexes)
        {
            var pairsToInsert = GetCorrespondingCartesian2DPoints(currentOperationIndexes);
            Adapter.InsertValuesPairs(pairsToInsert);
        }

        /// <summary>
        ///     Handles the points updated.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        protected override void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes)
        {
            var pairsToUpdate = GetCorrespondingCartesian2DPoints(currentOperationIndexes);
            Adapter.UpdateValuePairs(pairsToUpdate);
        }

        /// <summary>
        ///     Gets the X value.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        protected override bool GetXValue(int index, out DateTime value)
        {
            return XCurveDimension.GetValue(index, out value);
        }

        /// <summary>
        ///     Sets the Values by the X and Y values.
        /// </summary>
        private void SetAllValues()
        {
            // Locks internally, unlike the value series where the callers take the lock. Callers
            // here must not assume the lock is already held.
            lock (Lock)
            {
                var xValues = GetXValues();
                var yValues = GetYValues();

                Adapter.SetAllValues(xValues, yValues, null);
            }
        }

        private List<Cartesian2DPointInfo<DateTime>> GetCorrespondingCartesian2DPoints(
            IEnumerable<int> currentOperationIndexes)
        {
            var pairsToInsert = new List<Cartesian2DPointInfo<DateTime>>();

            foreach (var index in currentOperationIndexes)
            {
                // Success flags are ignored, so an unreadable index still yields a pair with the
                // out parameter's value.
                GetXValue(index, out var newX);
                GetYValue(index, out var newY);

                pairsToInsert.Add(
                    new Cartesian2DPointInfo<DateTime>
                    {
                        Index = index,
                        XValue = newX,
                        YValue = newY
                    });
            }

            return pairsToInsert;
        }

        #endregion
    }
}
