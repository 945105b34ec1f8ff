using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Numeric-versus-numeric series. Unlike the time-based series, the X values follow the
    /// baseline mode, and axis setting changes on X reload the data.
    /// </summary>
    public class Cartesian2DChartSeriesFloat : Cartesian2DChartSeries<float>
    {
        #region Fields

        private ICartesian2DChartSeriesAdapter<float> _adapter;

        #endregion

        #region Properties

        protected override ICartesian2DChartSeriesAdapter<float> Adapter => _adapter;

        /// <summary>
        /// Assigning this property disposes the previous adapter and immediately reloads all values
        /// into the new one. XCurveDimension must therefore already be set before the first
        /// assignment.
        /// </summary>
        protected ICartesian2DChartSeriesAdapter<float> SeriesAdapterFloat
        {
            get => _adapter;
            set
            {
                // The old adapter is disposed before the replacement is stored, so it is never
                // used again after this point.
                _adapter?.Dispose();
                _adapter = value;

                lock (_lock)
                {
                    SetAllValues();
                }
            }
        }

        public override IChartSeriesAdapter ChartSeriesAdapter => Adapter;
        /// <summary>
        ///     Gets the <see cref="ValuesCurveDimension" /> associated to the <see cref="Cartesian2DChartSeriesFloat" />.
        /// </summary>
        public CurveValueDimension XCurveDimension { get; }

        public override IDimension DimensionX => XCurveDimension;

        #endregion

        /// <summary>
        ///     Initializes a new instance of the <see cref="Cartesian2DChartSeriesFloat" /> class.
        /// </summary>
        /// <param name="chart">The chart the series is attached to.</param>
        /// <param name="curve">The curve.</param>
        /// <param name="xCurveDimension">The X curve dimension.</param>
        /// <param name="yCurveDimension">
        ///     The Y curve dimension (may be null if the <see cref="Cartesian2DChartSeriesFloat" /> is
        ///     not salvoChartSeries.<br />In that case the <see cref="FindCurveDimension{T}" /> method must be used to retrieve
        ///     the appropriate y dimension
        ///     corresponding to the selected data of the <see cref="Curve" />.
        /// </param>
        /// <param name="baselineMode">The baseline mode used to get the data.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public Cartesian2DChartSeriesFloat(Cartesian2DChart chart, Curve curve, CurveValueDimension xCurveDimension,
            CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, yCurveDimension, baselineMode)
        {
            // This must be set before SeriesAdapterFloat is assigned, because that setter calls
            // SetAllValues, which reads XCurveDimension.
            XCurveDimension = xCurveDimension ?? throw new ArgumentNullException(nameof(xCurveDimension));
            // The adapter is not null-checked here, unlike the DateTime series. A null from the
            // factory surfaces only when SetAllValues dereferences Adapter.
            SeriesAdapterFloat = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter
                                     <ICartesian2DChartSeriesAdapter<float>>(curve.DataSeries, this);

            RegisterCurveEvents();
            // X dimension events are registered only after the initial load. Every such event then
            // triggers a reload through ReloadXValues.
            RegisterXCurveDimensionEvents();
        }

        /// <summary>
        ///     Gets the X values.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="NotSupportedException">Unknown X baseline mode: {BaselineMode}</exception>
        public override float[] GetXValues()
        {
            // Each baseline mode maps to its own set of X values. For example, in
            // BaselineDeviation the X value is read from GetBaselineDeviationValues instead of the
            // raw readings.
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                    return XCurveDimension.GetValues();

                case ChartSeriesBaselineMode.Baseline:
                    return XCurveDimension.GetBaselineValues();

                case ChartSeriesBaselineMode.Deviation:
                    return XCurveDimension.GetBaselineDeviationValues();

                default:
                    throw new NotSupportedException($"Unknown X baseline mode: {BaselineMode}");
            }
        }

        /// <summary>
        ///     Dispose this instance.
        /// </summary>
        public override void Dispose()
        {
            UnregisterCurveEvents();
            // Both event sources are detached before the base class and adapter are disposed, so
            // no late reload can hit a disposed adapter.
            UnregisterXCurveDimensionEvents();

            base.Dispose();

            _adapter?.Dispose();
        }

        #region Event Handlers

        protected override void HandleCurveRebuilt()
        {
            lock (_lock)
            {
                SetAllValues();
            }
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
        /// <exception cref="NotSupportedException">Unknown X baseline mode: {BaselineMode}</exception>
        protected override bool GetXValue(int index, out float value)
        {
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                    // Only the None mode passes on the dimension's success flag.
                    return XCurveDimension.GetValue(index, out value);

                case ChartSeriesBaselineMode.Baseline:
                    // In the baseline modes the lookup result is discarded and true is always
                    // reported.
                    XCurveDimension.GetBaselineValue(index, out value);
                    return true;

                case ChartSeriesBaselineMode.Deviation:
                    XCurveDimension.GetBaselineDeviationValue(index, out value);
                    return true;

                default:
                    throw new NotSupportedException($"Unknown X baseline mode: {BaselineMode}");
            }
        }

        /// <summary>
        ///     Sets the Values by the X and Y values.
        /// </summary>
        protected virtual void SetAllValues()
        {
            var xValues = GetXValues();
            var yValues = GetYValues();

            Adapter.SetAllValues(xValues, yValues, null);
        }

        /// <summary>
        /// Builds one pair per index, in input order, and is shared by insert and update. The
        /// Get*Value success flags are ignored.
        /// </summary>
        protected List<Cartesian2DPointInfo<float>> GetCorrespondingCartesian2DPoints(
            IEnumerable<int> currentOperationIndexes)
        {
            var pairsToInsert = new List<Cartesian2DPointInfo<float>>();

            foreach (var index in currentOperationIndexes)
            {
                GetXValue(index, out var newX);
                GetYValue(index, out var newY);

                pairsToInsert.Add(new Cartesian2DPointInfo<float>
                {
                    Index = index,
                    XValue = newX,
                    YValue = newY
                });
            }

            return pairsToInsert;
        }

        #endregion

        #region XCurveDimension Events

        private void RegisterXCurveDimensionEvents()
        {
            // Always false after the constructor, which rejects a null dimension. Kept as a guard
            // for both registering and unregistering.
            if (XCurveDimension == null)
            {
                return;
            }

            XCurveDimension.UnitChanged += OnXCurveDimensionUnitChanged;
            XCurveDimension.RectifierChanged += OnXCurveDimensionRectifierChanged;
            XCurveDimension.AngleConventionChanged += OnXCurveDimensionAngleConventionChanged;
            XCurveDimension.ValueModeChanged += OnXCurveDimensionValueModeChanged;
        }

        private void UnregisterXCurveDimensionEvents()
        {
            if (XCurveDimension == null)
            {
                return;
            }

            XCurveDimension.UnitChanged -= OnXCurveDimensionUnitChanged;
            XCurveDimension.RectifierChanged -= OnXCurveDimensionRectifierChanged;
            XCurveDimension.AngleConventionChanged -= OnXCurveDimensionAngleConventionChanged;
            XCurveDimension.ValueModeChanged -= OnXCurveDimensionValueModeChanged;
        }

        /// <summary>
        /// Unit, rectifier, angle convention and value mode changes all route here, since each one
        /// alters every X value. Only X is reloaded; Y is left untouched.
        /// </summary>
        private void HandleXCurveDimensionUnitChanged()
        {
            ReloadXValues();
        }

        private void OnXCurveDimensionUnitChanged(object sender, EventArgs e)
        {
            HandleXCurveDimensionUnitChanged();
        }

        private void OnXCurveDimensionRectifierChanged(object sender, EventArgs e)
        {
            HandleXCurveDimensionUnitChanged();
        }

        private void OnXCurveDimensionAngleConventionChanged(object sender, EventArgs e)
        {
            HandleXCurveDimensionUnitChanged();
        }

        private void OnXCurveDimensionValueModeChanged(object sender, EventArgs e)
        {
            HandleXCurveDimensionUnitChanged();
        }

        #endregion
    }
}
