using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Numeric-X state series. X dimension setting changes are not subscribed here, so only curve
    /// events refresh the data.
    /// </summary>
    public class Cartesian2DStateChartSeriesFloat : Cartesian2DStateChartSeries<float>
    {
        #region Properties

        protected override ICartesian2DChartSeriesAdapter<float> Adapter { get; }

        /// <summary>
        ///     Gets the <see cref="ValuesCurveDimension" /> associated to the <see cref="Cartesian2DStateChartSeriesFloat" />.
        /// </summary>
        public CurveValueDimension XCurveDimension { get; }

        public override IDimension DimensionX => XCurveDimension;

        public override IChartSeriesAdapter ChartSeriesAdapter => Adapter;

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="Cartesian2DStateChartSeriesFloat" /> class.
        /// </summary>
        /// <param name="chart">The chart the series is attached to.</param>
        /// <param name="curve">The curve.</param>
        /// <param name="xCurveDimension">The X curve dimension.</param>
        /// <param name="yCurveDimension">
        ///     The Y curve dimension (may be null if the <see cref="Cartesian2DStateChartSeriesFloat" /> is
        ///     not salvoChartSeries.<br />In that case the <see cref="FindCurveDimension{T}" /> method must be used to retrieve
        ///     the appropriate y dimension
        ///     corresponding to the selected data of the <see cref="Curve" />.
        /// </param>
        public Cartesian2DStateChartSeriesFloat(Cartesian2DChart chart, Curve curve,
            CurveValueDimension xCurveDimension, CurveStateDimension yCurveDimension) : base(chart, curve,
            yCurveDimension)
        {
            // Not null-checked. A null dimension fails at SetAllValues below.
            XCurveDimension = xCurveDimension;
            // A null from the factory is not caught here, and fails on the first SetAllValues
            // call.
            Adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter
                                           <ICartesian2DChartSeriesAdapter<float>>(curve.DataSeries, this);

            // Filled before curve events are registered, so handlers never run against an empty
            // adapter.
            SetAllValues();
            RegisterCurveEvents();
        }

        /// <summary>
        ///     Gets the X values.
        /// </summary>
        /// <returns></returns>
        public override float[] GetXValues()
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
            // The adapter is disposed after curve events are detached and the base class is
            // disposed.
            Adapter?.Dispose();
        }

        #region Event Handlers

        /// <summary>
        /// SetAllValues takes Lock itself, so the rebuild needs no extra locking.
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
        protected override bool GetXValue(int index, out float value)
        {
            return XCurveDimension.GetValue(index, out value);
        }

        /// <summary>
        ///     Sets the Values by the X and Y values.
        /// </summary>
        private void SetAllValues()
        {
            // The lock is taken here rather than by the callers, which covers both the constructor
            // and rebuild paths.
            lock (Lock)
            {
                var xValues = GetXValues();
                var yValues = GetYValues();

                Adapter.SetAllValues(xValues, yValues, null);
            }
        }

        private List<Cartesian2DPointInfo<float>> GetCorrespondingCartesian2DPoints(
            IEnumerable<int> currentOperationIndexes)
        {
            var pairsToInsert = new List<Cartesian2DPointInfo<float>>();

            foreach (var index in currentOperationIndexes)
            {
                // Lookup failures are ignored, and a pair is emitted for every index in input
                // order.
                GetXValue(index, out var newX);
                GetYValue(index, out var newY);

                pairsToInsert.Add(
                    new Cartesian2DPointInfo<float>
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
