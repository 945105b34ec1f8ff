using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    ///     Represents a salvoChartSeries displaying a <see cref="Curve" /> based on a <see cref="SingleDimensionsDataSeries" />
    ///     as a XbaseB
    ///     salvoChartSeries.
    /// </summary>
    /// <typeparam name="TX">The salvoChartSeries X type.</typeparam>
    public abstract class Cartesian2DStateChartSeries<TX> : CurveBasedChartSeries
    {
        #region Fields

        /// <summary>
        /// Guards all adapter mutations from point-change and removal events so that batches are
        /// applied one at a time.
        /// </summary>
        protected readonly object Lock = new object();

        #endregion

        #region Properties

        protected abstract ICartesian2DChartSeriesAdapter<TX> Adapter { get; }

        public abstract IDimension DimensionX { get; }

        #region Charts And Curve Dimensions

        /// <summary>
        ///     Gets the <see cref="Chart" /> which contains the <see cref="Cartesian2DStateChartSeries{TX}" />.
        /// </summary>
        public Cartesian2DChart Cartesian2DChart { get; }


        /// <summary>
        ///     Gets the <see cref="Chart" /> which contains the <see cref="CurveBasedChartSeries" />.
        /// </summary>
        public override Chart Chart => Cartesian2DChart;

        /// <summary>
        ///     Gets the <see cref="ValuesCurveDimension" /> associated to the <see cref="Cartesian2DStateChartSeries{TX}" />.
        /// </summary>
        public CurveStateDimension YCurveDimension { get; }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="Cartesian2DStateChartSeries{TX}" /> class.
        /// </summary>
        /// <param name="chart">The salvoChart the salvoChartSeries is attached to.</param>
        /// <param name="curve">The curve.</param>
        /// <param name="yCurveDimension">
        ///     The Y curve dimension (may be null if the <see cref="Cartesian2DChartSeries{TX}" /> is
        ///     not salvoChartSeries. In that case the <see cref="FindCurveDimension{T}" /> method must be used to retrieve the
        ///     appropriate y dimension corresponding to the selected data of the <see cref="Curve" />.
        /// </param>
        protected Cartesian2DStateChartSeries(Cartesian2DChart chart, Curve curve,
            CurveStateDimension yCurveDimension) : base(curve, ChartSeriesBaselineMode.Measure)
        {
            // Only the chart is null-checked. A null YCurveDimension is accepted here but fails on
            // the first GetYValues call.
            Cartesian2DChart = chart ?? throw new System.ArgumentNullException(nameof(chart));
            // The baseline mode is fixed to None in the base call, which is why the baseline
            // handlers below do nothing.
            YCurveDimension = yCurveDimension;
        }

        #endregion

        /// <summary>
        ///     Handles the ApplySlowRollCompensation changed event.
        /// </summary>
        public override void HandleApplySlowRollCompensationChanged()
        {
            // Do nothing.
        }

        /// <summary>
        ///     Gets the Y values.
        /// </summary>
        /// <returns></returns>
        public float[] GetYValues()
        {
            return YCurveDimension.GetValues();
        }

        /// <summary>
        ///     Gets the Y values.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        protected bool GetYValue(int index, out float value)
        {
            return YCurveDimension.TryGetValue(index, out value);
        }

        #region HandlePointsChanged Helpers

        /// <summary>
        ///     Handles the points changed.
        /// </summary>
        /// <param name="indexes">The indexes with the relative operations to apply</param>
        protected override void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes)
        {
            // Materialised once so that the sequence is enumerated a single time, outside the
            // lock.
            indexes = indexes.ToArray();

            lock (Lock)
            {
                // Starting at Unknown makes the first loop iteration flush an empty Unknown batch.
                // ProcessCurrentOperations treats that batch as a no-op.
                var currentOperation = OperationType.Undefined;
                var currentOperationIndexes = new List<int>();

                foreach (var operation in indexes)
                {
                    // Consecutive entries with the same operation are grouped, and order between
                    // groups is kept. For example, Add 3, Add 4, Remove 1, Add 5 becomes three
                    // calls: Add[3,4], Remove[1], Add[5].
                    if (operation.Key != currentOperation)
                    {
                        ProcessCurrentOperations(currentOperation, currentOperationIndexes);
                        currentOperation = operation.Key;
                        currentOperationIndexes = new List<int>();
                    }

                    currentOperationIndexes.Add(operation.Value);
                }

                // Flushes the last group, which the loop leaves pending.
                ProcessCurrentOperations(currentOperation, currentOperationIndexes);
            }
        }

        /// <summary>
        ///     Handles all points removed.
        /// </summary>
        protected override void HandleAllPointsRemoved()
        {
            lock (Lock)
            {
                Adapter.RemoveAllValues();
            }
        }

        #region Not Implemented

        protected override void HandleBaselineModeChanged()
        {
            // Do nothing.
        }

        protected override void HandleCurveBaselineDataChanged()
        {
            // Do nothing.
        }

        protected override void HandleCurveSlowrollDataChanged()
        {
            // Do nothing.
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        ///     Processes the current operation.
        /// </summary>
        /// <param name="currentOperation">The current operation type.</param>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        private void ProcessCurrentOperations(OperationType currentOperation, IEnumerable<int> currentOperationIndexes)
        {
            // Empty batches of real operations are skipped. An Unknown batch falls through the
            // switch, which has no case for it, and so does nothing.
            if (currentOperation != OperationType.Undefined && !currentOperationIndexes.Any())
            {
                return;
            }

            switch (currentOperation)
            {
                case OperationType.Add:
                    HandlePointsAdded(currentOperationIndexes);
                    break;
                case OperationType.Remove:
                    HandlePointsRemoved(currentOperationIndexes);
                    break;
                case OperationType.Update:
                    HandlePointsUpdated(currentOperationIndexes);
                    break;
            }
        }

        /// <summary>
        ///     Handles the points added.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        protected abstract void HandlePointsAdded(IEnumerable<int> currentOperationIndexes);

        /// <summary>
        ///     Handles the points removed.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        private void HandlePointsRemoved(IEnumerable<int> currentOperationIndexes)
        {
            // Removal needs only indexes, so it is handled here once for all X types rather than
            // in each subclass.
            Adapter.RemoveValuePairs(currentOperationIndexes);
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        ///     Gets the X values.
        /// </summary>
        /// <returns></returns>
        public abstract TX[] GetXValues();

        /// <summary>
        ///     Handles the points updated.
        /// </summary>
        /// <param name="currentOperationIndexes">The current operation indexes.</param>
        protected abstract void HandlePointsUpdated(IEnumerable<int> currentOperationIndexes);

        protected abstract bool GetXValue(int index, out TX value);

        #endregion
    }
}
