/*
 * Keeps a 3D chart series adapter filled with x, y and z value arrays taken from a curve's value
 * and time dimensions, and colors the series black while the plot's data cursor sits on it. The
 * generic base class reads Y values according to the baseline mode, turns curve point add, remove
 * and update notifications into single-point adapter calls, and reloads a whole axis when a
 * dimension's display settings, the baseline mode, or the baseline or slow-roll data change. The
 * float and DateTime subclass supplies the adapter, the X and Z arrays and the per-point reads.
 * Adapter writes here are made while m_lock is held, and every event subscription made in a
 * constructor is removed again in Dispose.
 */
#region Using Directives

using System;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;

#endregion

namespace ch.AlraBex.Lantaria.Client.Chart
{    /// @brief Abstract base class for all chart series which represent a curve in a cartesian 3D chart.
    /// @see TimeBased3DChartSeries
    public abstract class Cartesian3DChartSeries<TX, TZ> : CurveBasedChartSeries
    {
        /// <summary>
        /// Guards every adapter update and array reload. C# locks are reentrant on the same thread,
        /// so GetXValues and GetZValues can take it again when called from ReloadXValues,
        /// ReloadZValues or SetAllValues, which already hold it.
        /// </summary>
        protected readonly object m_lock = new object();

        /// <summary>
        /// The dimension whose values become Y; it is set once in the constructor and cannot be
        /// null after it, and its change events drive ReloadYValues.
        /// </summary>
        protected CurveValueDimension m_yCurveDimension;

        /// <summary>
        /// Receives the x, y, z values for drawing; the subclass supplies it, and it must exist
        /// before any insert, update or reload runs.
        /// </summary>
        protected abstract ICartesian3DChartSeriesAdapter<TX, TZ> Adapter
        {
            get;
        }

        /// <summary>
        /// Full arrays for the X and Z axes; ReloadXValues and ReloadZValues pass the results
        /// straight to the adapter.
        /// </summary>
        protected abstract TX[] GetXValues();
        protected abstract TZ[] GetZValues();

        /// <summary>
        /// Per-point hooks called from HandlePointsChanged with m_lock held; the index is the curve
        /// point position that was updated or added.
        /// </summary>
        protected abstract void HandlePointUpdated(int index);
        protected abstract void HandlePointAdded(int index);

        #region Constructors

        /// <summary>
        /// Rejects a null chart or Y dimension, then subscribes to the current data cursor, the
        /// curve's two-index series adapter, the Y dimension and the plot model, and finally sets
        /// the initial color. The plot model subscription lets the series follow a data cursor that
        /// is replaced later.
        /// </summary>
        protected Cartesian3DChartSeries(Cartesian3DChart chart, Curve curve, CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode) : base(curve, baselineMode)
        {
            if (chart == null)
            {
                throw new ArgumentNullException(nameof(chart));}
            if (yCurveDimension == null)
            {
                throw new ArgumentNullException(nameof(yCurveDimension));}


            Cartesian3DChart = chart;

            m_yCurveDimension = yCurveDimension;

            // A data cursor may not exist yet; in that case its events are hooked later by
            // OnPlotModelDataCursorChanged.
            var dataCursor = Cartesian3DChart.AxisSystem.PlotModel.DataCursor;
            if (dataCursor != null)
            {
                RegisterDataCursorEvents(dataCursor);
            }

            RegisterCurveSeriesAdapterEvents();

            RegisterYCurveDimensionEvents();

            RegisterPlotModelEvents();

            UpdateSeriesColor();
        }

        #endregion

        #region Overriden -> CurveBasedChartSeries

        public override Chart         Chart => Cartesian3DChart;

        public          Cartesian3DChart Cartesian3DChart { get; }

        public          CurveValueDimension YCurveDimension => m_yCurveDimension;

        /// <summary>
        /// Only the Y array is reloaded; X and Z stay as they are.
        /// </summary>
        public          override void HandleApplySlowRollCompensationChanged()
        {
            ReloadYValues();
        }

        /// @details This method gets called at runtime by the chart, when it is no longer used.
        public override void Dispose()
        {
            // Unhooks from whichever data cursor is current now; an earlier cursor was already
            // unhooked by OnPlotModelBeforeDataCursorChanged when it was replaced.
            var dataCursor = Cartesian3DChart.AxisSystem.PlotModel.DataCursor;
            if (dataCursor != null)
            {
                UnregisterDataCursorEvents(dataCursor);
            }

            UnregisterCurveSeriesAdapterEvents();
            UnregisterPlotModelEvents();
            UnregisterYCurveDimensionEvents();

            base.Dispose();
        }

        /// Gets the Y value of a given index.
        protected bool GetYValue(int index, out float value)
        {
            // Measure reads the raw value, Baseline the baseline value and Deviation the baseline
            // deviation value of the Y dimension; any other mode throws NotSupportedException.
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                    return m_yCurveDimension.GetValue(index, out value);

                case ChartSeriesBaselineMode.Baseline:
                    m_yCurveDimension.GetBaselineValue(index, out value);
                    return true;

                case ChartSeriesBaselineMode.Deviation:
                    m_yCurveDimension.GetBaselineDeviationValue(index, out value);
                    return true;
                default:
                    throw new NotSupportedException("Baseline mode " + BaselineMode + " not supported.");
            }
        }

        /// Gets the value of a given index of a value dimension, following the baseline mode.
        protected bool GetValue(CurveValueDimension dimension, int index, out float value)
        {
            // Same mode mapping as GetYValue, but for any dimension, and in every mode the
            // dimension's own result is returned; the subclass uses it for X.
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                    return dimension.GetValue(index, out value);

                case ChartSeriesBaselineMode.Baseline:
                    return dimension.GetBaselineValue(index, out value);

                case ChartSeriesBaselineMode.Deviation:
                    return dimension.GetBaselineDeviationValue(index, out value);
                default:
                    throw new NotSupportedException("Baseline mode " + BaselineMode + " not supported.");
            }
        }

        protected float[] GetYValues()
        {
            // Whole-array counterpart of GetYValue, used by ReloadYValues and SetAllValues; each
            // mode maps to one array getter of the Y dimension.
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                    return m_yCurveDimension.GetValues();

                case ChartSeriesBaselineMode.Baseline:
                    return m_yCurveDimension.GetBaselineValues();

                case ChartSeriesBaselineMode.Deviation:
                    return m_yCurveDimension.GetBaselineDeviationValues();
                default:
                    throw new NotSupportedException("Baseline mode " + BaselineMode + " not supported.");
            }
        }

        protected void InsertValuePair(int index, TX xValue, float yValue, TZ zValue)
        {
            // Forwards one new point to the adapter at the given index while holding m_lock.
            lock (m_lock)
            {
                Adapter.InsertValuePair(index, xValue, yValue, zValue);
            }
        }

        protected void UpdateValuePair(int index, TX xValue, float yValue, TZ zValue)
        {
            // Overwrites the values of an existing point in the adapter while holding m_lock.
            lock (m_lock)
            {
                Adapter.UpdateValuePair(index, xValue, yValue, zValue);
            }
        }

        protected override void HandlePointsChanged(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ch.AlraBex.Lantaria.Client.DataHandling.DataSet.OperationType, int>> indexes)
        {
            // Applies a batch of point changes in the order given, all under one hold of m_lock,
            // so no reload or other locked update interleaves with the batch. Example: [(Add, 5),
            // (Update, 2)] inserts point 5 and then rewrites point 2. Operation types other than
            // Add, Remove and Update are skipped.
            lock (m_lock)
            {
                foreach (var pair in indexes)
                {
                    var operationType = pair.Key;
                    var index = pair.Value;
                    
                    switch (operationType)
                    {
                        case ch.AlraBex.Lantaria.Client.DataHandling.DataSet.OperationType.Add:
                            HandlePointAdded(index);
                            break;

                        case ch.AlraBex.Lantaria.Client.DataHandling.DataSet.OperationType.Remove:
                            HandlePointRemoved(index);
                            break;

                        case ch.AlraBex.Lantaria.Client.DataHandling.DataSet.OperationType.Update:
                            HandlePointUpdated(index);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes no lock of its own; when reached through HandlePointsChanged, m_lock is already
        /// held.
        /// </summary>
        protected virtual void HandlePointRemoved(int index)
        {
            Adapter.RemoveValuePair(index);
        }

        protected override void HandleAllPointsRemoved()
        {
            // Clears every value in the adapter while holding m_lock.
            lock (m_lock)
            {
                Adapter.RemoveAllValues();
            }
        }

        /// <summary>
        /// The mode decides which Y array is used, so the whole Y array is fetched again.
        /// </summary>
        protected override void HandleBaselineModeChanged()
        {
            ReloadYValues();
        }

        protected override void HandleCurveBaselineDataChanged()
        {
            // In Measure mode Y does not use baseline data, so nothing is reloaded; in Baseline
            // and Deviation modes the Y array does and is fetched again.
            switch (BaselineMode)
            {
                case ChartSeriesBaselineMode.Measure:
                    return;

                case ChartSeriesBaselineMode.Baseline:
                case ChartSeriesBaselineMode.Deviation:
                    ReloadYValues();
                    break;

                default:
                    throw new NotSupportedException("Baseline mode " + BaselineMode + " not supported.");
            }
        }

        protected override void HandleCurveSlowrollDataChanged()
        {
            // Slow-roll data only reaches the Y values when the curve applies the compensation;
            // otherwise the Y array is left alone.
            if (Curve.ApplySlowRollCompensation)
            {
                ReloadYValues();
            }
        }

        #endregion

        #region Overridden -> ChartSeries

        protected override void UpdateSeriesColor()
        {
            // Black marks the curve the data cursor currently sits on; otherwise the data series'
            // own color is used. Called from the constructor and from every cursor or
            // constant-index change.
            var onCurve = IsDataCursorOnCurve();
            Style.CurveColor = onCurve ? System.Drawing.Color.Black : Curve.DataSeries.Color;
        }

        #endregion

        #region Private Methods

        void RegisterCurveSeriesAdapterEvents()
        {
            // Only a two-index series adapter has a constant index; for any other adapter type no
            // subscription is made, and the unregister method skips it the same way.
            if (Curve.SeriesAdapter is CurveSeries2IndexesAdapter adapter)
            {
                adapter.ConstantIndexChanged += OnCurveSeries2IndexesAdapterConstantIndexChanged;
            }
        }

        void UnregisterCurveSeriesAdapterEvents()
        {
            if (Curve.SeriesAdapter is CurveSeries2IndexesAdapter adapter)
            {
                adapter.ConstantIndexChanged -= OnCurveSeries2IndexesAdapterConstantIndexChanged;
            }
        }

        /// <summary>
        /// A new constant index can move the curve onto or off the data cursor's index, so the
        /// color is recomputed.
        /// </summary>
        void OnCurveSeries2IndexesAdapterConstantIndexChanged(object sender, EventArgs e)
        {
            UpdateSeriesColor();
        }

        void RegisterPlotModelEvents()
        {
            // BeforeDataCursorChanged and DataCursorChanged bracket a cursor replacement, letting
            // the handlers move the cursor subscriptions from the old cursor to the new one.
            var plotModel = Cartesian3DChart.AxisSystem.PlotModel;
            plotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
            plotModel.DataCursorChanged       += OnPlotModelDataCursorChanged;
        }

        void UnregisterPlotModelEvents()
        {
            var plotModel = Cartesian3DChart.AxisSystem.PlotModel;
            plotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
            plotModel.DataCursorChanged       -= OnPlotModelDataCursorChanged;
        }

        void RegisterDataCursorEvents(Plot.DataCursor.DataCursor dataCursor)
        {
            dataCursor.PositionChanged += OnDataCursorPositionChanged;
            dataCursor.SeriesChanged   += OnDataCursorSeriesChanged;
        }

        void UnregisterDataCursorEvents(Plot.DataCursor.DataCursor dataCursor)
        {
            dataCursor.PositionChanged -= OnDataCursorPositionChanged;
            dataCursor.SeriesChanged   -= OnDataCursorSeriesChanged;
        }

        void RegisterYCurveDimensionEvents()
        {
            // Each of the six events ends in ReloadYValues through
            // HandleYCurveDimensionUnitChanged.
            m_yCurveDimension.UnitChanged +=
                OnYCurveDimensionUnitChanged;
            m_yCurveDimension.RectifierChanged +=
                OnYCurveDimensionRectifierChanged;
            m_yCurveDimension.AngleConventionChanged +=
                OnYCurveDimensionAngleConventionChanged;
            m_yCurveDimension.ValueModeChanged +=
                OnYCurveDimensionValueModeChanged;
            m_yCurveDimension.UseDecibelsAutoReferenceLevelChanged +=
                OnYCurveDimensionUseDecibelsAutoReferenceLevelChanged;
            m_yCurveDimension.DecibelsManualReferenceLevelChanged +=
                OnYCurveDimensionDecibelsManualReferenceLevelChanged;
        }

        void UnregisterYCurveDimensionEvents()
        {
            if (m_yCurveDimension == null)
            {
                return;
            }

            m_yCurveDimension.UnitChanged -=
                OnYCurveDimensionUnitChanged;
            m_yCurveDimension.RectifierChanged -=
                OnYCurveDimensionRectifierChanged;
            m_yCurveDimension.AngleConventionChanged -=
                OnYCurveDimensionAngleConventionChanged;
            m_yCurveDimension.ValueModeChanged -= OnYCurveDimensionValueModeChanged;
            m_yCurveDimension.UseDecibelsAutoReferenceLevelChanged -=
                OnYCurveDimensionUseDecibelsAutoReferenceLevelChanged;
            m_yCurveDimension.DecibelsManualReferenceLevelChanged -=
                OnYCurveDimensionDecibelsManualReferenceLevelChanged;
        }

        void HandleYCurveDimensionUnitChanged()
        {
            ReloadYValues();
        }

        protected void ReloadXValues()
        {
            // Fetches the full X array from the subclass and hands it to the adapter inside one
            // hold of m_lock, so no point update lands between the read and the write.
            lock (m_lock)
            {
                TX[] values = GetXValues();
                Adapter.SetXValues(values);
            }
        }

        void ReloadYValues()
        {
            // Same pattern as ReloadXValues for Y; every Y dimension event, the baseline mode
            // change, slow-roll changes and baseline data changes end here.
            lock (m_lock)
            {
                var values = GetYValues();

                Adapter.SetYValues(values);
            }
        }

        protected void ReloadZValues()
        {
            lock (m_lock)
            {
                var values = GetZValues();

                Adapter.SetZValues(values);
            }
        }

        bool IsDataCursorOnCurve()
        {
            // True only when all three checks pass: the current cursor is a
            // SingleDataCursor2Indexes on this curve's series, its second index sits on a data
            // point, and that index, cast to int, equals the adapter's constant index. Example:
            // Index2 7 with ConstantIndex 7 gives true; with ConstantIndex 6 it gives false.
            if (!(Cartesian3DChart.AxisSystem.PlotModel.DataCursor is Plot.DataCursor.SingleDataCursor2Indexes
                  dataCursor) || !Equals(dataCursor.Series, Curve.Series))
            {
                return false;
            }

            if (!(dataCursor.IndexMode2 == Series.IndexMode.OnDataPoint))
            {
                return false;
            }

            var index = (int)dataCursor.Index2;
            var constantIndex =
                (int)((CurveSeries2IndexesAdapter)     Curve.SeriesAdapter).ConstantIndex;
                
            return index == constantIndex;
        }

        #endregion

        #region Event Handling

        void OnPlotModelBeforeDataCursorChanged(Plot.PlotModel sender, EventArgs args)
        {
            // Paired with OnPlotModelDataCursorChanged: this handler drops the subscriptions from
            // the cursor that DataCursor returns at this moment, and the other adds them to the
            // cursor returned afterwards and refreshes the color.
            var dataCursor = Cartesian3DChart.AxisSystem.PlotModel.DataCursor;
            if (dataCursor != null)
            {
                UnregisterDataCursorEvents(dataCursor);
            }
        }

        void OnPlotModelDataCursorChanged(Plot.PlotModel sender, EventArgs args)
        {
            var dataCursor = Cartesian3DChart.AxisSystem.PlotModel.DataCursor;
            if (dataCursor != null)
            {
                RegisterDataCursorEvents(dataCursor);
            }

            UpdateSeriesColor();
        }

        void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
        {
            // A cursor move or a switch to another series can change IsDataCursorOnCurve, so the
            // color is recomputed.
            UpdateSeriesColor();
        }

        void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
        {
            UpdateSeriesColor();
        }

        void OnYCurveDimensionUnitChanged(object sender, EventArgs e)
        {
            // Unit, rectifier, angle convention, value mode and both decibel reference settings
            // are all handled the same way: the full Y array is reloaded.
            HandleYCurveDimensionUnitChanged();
        }

        void OnYCurveDimensionRectifierChanged(object sender, EventArgs e)
        {
            HandleYCurveDimensionUnitChanged();
        }

        void OnYCurveDimensionAngleConventionChanged(object sender,
                                                     EventArgs    e)
        {
            HandleYCurveDimensionUnitChanged();
        }

        void OnYCurveDimensionValueModeChanged(object sender, EventArgs e)
        {
            HandleYCurveDimensionUnitChanged();
        }

        void OnYCurveDimensionDecibelsManualReferenceLevelChanged(object sender,
                                                                  EventArgs e)
        {
            HandleYCurveDimensionUnitChanged();
        }

        void OnYCurveDimensionUseDecibelsAutoReferenceLevelChanged(object sender,
                                                                   EventArgs e)
        {
            HandleYCurveDimensionUnitChanged();
        }

        #endregion
    }

    /// @brief The chart series representing a measurement curve in a colored 3D chart. Z axis system is based on the time of the x,y-annotated curve FIFO.
    /// @see Cartesian3DChart

    #region CartesianXYTimeBasedShellSeries2

    public class
        Cartesian3DChartSeriesFloatDateTime : Cartesian3DChartSeries<float, DateTime>
    {

        /// <summary>
        /// Created once in the constructor by the adapter factory for the curve's data series; this
        /// series owns it and disposes it last in Dispose.
        /// </summary>
        readonly ICartesian3DChartSeriesAdapter<float, DateTime> m_adapter;

        /// <inheritdoc />
        protected override ICartesian3DChartSeriesAdapter<float, DateTime> Adapter => m_adapter;

        /// <inheritdoc />
        public override IChartSeriesAdapter ChartSeriesAdapter => Adapter;

        /// <summary>
        /// X values come from a value dimension and follow the baseline mode; Z values come from a
        /// time dimension and are read the same way in every mode.
        /// </summary>
        public CurveValueDimension XCurveDimension { get; }
        public CurveTimeDimension  ZCurveDimension { get; }
        

        #region Constructors

        /// <summary>
        /// The base constructor runs first with the Y dimension. Then X and Z are checked for null,
        /// the adapter is created, all three arrays are loaded under m_lock, and only after that
        /// are the curve and X dimension events hooked.
        /// </summary>
        public Cartesian3DChartSeriesFloatDateTime(Cartesian3DChart   chart,
                                        Curve              curve,
                                        CurveValueDimension xCurveDimension,
                                        CurveValueDimension yCurveDimension,
                                        CurveTimeDimension zCurveDimension,
                                        ChartSeriesBaselineMode baselineMode)
            : base(chart, curve, yCurveDimension, baselineMode)
        {
            if (xCurveDimension == null)
            {
                throw new ArgumentNullException(nameof(xCurveDimension));}
            if (zCurveDimension == null)
            {
                throw new ArgumentNullException(nameof(zCurveDimension));}

            m_adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<ICartesian3DChartSeriesAdapter<float, DateTime>>(curve.DataSeries, this);

            XCurveDimension = xCurveDimension;
            ZCurveDimension = zCurveDimension;

            lock (m_lock)
            {
                SetAllValues();
            }
            RegisterCurveEvents();

            RegisterXCurveDimensionEvents();
        }
        #endregion

        #region Overriden -> Cartesian3DChartSeries<float, DateTime>

        /// @details This method gets called at runtime by the chart, when it is no longer used.
        public override void Dispose()
        {
            // Handlers are removed first, then the base unhooks its own events, and the adapter is
            // disposed last, after no handler here can reach it.
            UnregisterCurveEvents();
            UnregisterXCurveDimensionEvents();

            base.Dispose();

            m_adapter?.Dispose();
        }

        /// Gets the X values of the curve.
        protected override float[] GetXValues()
        {
            lock (m_lock)
            {
                float[] values;
                // Same mode mapping as GetYValues, applied to the X dimension; the lock is
                // re-entered when called from ReloadXValues or SetAllValues.
                switch (BaselineMode)
                {
                    case ChartSeriesBaselineMode.Measure:
                        values = XCurveDimension.GetValues();
                        break;

                    case ChartSeriesBaselineMode.Baseline:
                        values = XCurveDimension.GetBaselineValues();
                        break;

                    case ChartSeriesBaselineMode.Deviation:
                        values = XCurveDimension.GetBaselineDeviationValues();
                        break;
                    default:
                        throw new NotSupportedException("Baseline mode " + BaselineMode + " not supported.");
                }

                return values;
            }
        }

        /// Gets the Z values of the curve.
        protected override DateTime[] GetZValues()
        {
            lock (m_lock)
            {
                DateTime[] values;

                // Time values have no baseline form, so all three modes return the raw times and
                // only an unknown mode throws.
                switch (BaselineMode)
                {
                    case ChartSeriesBaselineMode.Measure:
                    case ChartSeriesBaselineMode.Baseline:
                    case ChartSeriesBaselineMode.Deviation:
                        values = ZCurveDimension.GetValues();
                        break;
                    default:
                        throw new NotSupportedException("Baseline mode " + BaselineMode + " not supported.");
                }

                return values;
            }
        }

        protected override void HandlePointUpdated(int index)
        {
            // Reads the point's x by baseline mode, y by baseline mode and z as its raw time, then
            // overwrites that index in the adapter.
            GetValue(XCurveDimension, index, out var xValue);

            GetYValue(index, out var yValue);
            ZCurveDimension.GetValue(index, out var zValue);

            // Update the x,y,z values directly by the use of its native type
            // (performance).
            UpdateValuePair(index, xValue, yValue, zValue);
        }

        protected override void HandlePointAdded(int index)
        {
            // Insert the new point into the x,y and z dataset.
            InsertValuePair(index);
        }

        protected override void HandleCurveRebuilt()
        {
            // A rebuilt curve replaces all three arrays at once rather than axis by axis.
            lock (m_lock)
            {
                SetAllValues();
            }
        }

        #endregion

        #region Overridable Baseline Methods

        void InsertValuePair(int index)
        {
            // Gathers the point's x, y and z the same way HandlePointUpdated does and inserts them
            // through the base InsertValuePair, which takes m_lock.
            GetValue(XCurveDimension, index, out var xValue);

            GetYValue(index, out var yValue);
            ZCurveDimension.GetValue(index, out var zValue);

            InsertValuePair(index, xValue, yValue, zValue);
        }

        #endregion

        #region Private Methods

        void SetAllValues()
        {
            // X goes through GetXValues, which follows the baseline mode, just as ReloadXValues
            // does.
            var xValues = GetXValues();
            // Callers hold m_lock; Y is read through GetYValues and Z as raw times, and the
            // adapter gets all three arrays in one SetAllValues call.
            var yValues = GetYValues();
            var zValues = ZCurveDimension.GetValues();

            Adapter.SetAllValues(xValues, yValues, zValues);
        }

        #endregion

        #region Event Registration & Derregistration 

        void RegisterXCurveDimensionEvents()
        {
            if (XCurveDimension == null)
            {
                return;
            }

            // X listens to four display-setting events; each one reloads only the X array through
            // HandleXCurveDimensionUnitChanged.
            XCurveDimension.UnitChanged += OnXCurveDimensionUnitChanged;
            XCurveDimension.RectifierChanged += OnXCurveDimensionRectifierChanged;
            XCurveDimension.AngleConventionChanged += OnXCurveDimensionAngleConventionChanged;
            XCurveDimension.ValueModeChanged += OnXCurveDimensionValueModeChanged;
        }

        void UnregisterXCurveDimensionEvents()
        {
            if (XCurveDimension == null)
            {
                return;
            }

            // Mirrors the registration, so Dispose removes each handler that was added.
            XCurveDimension.UnitChanged -= OnXCurveDimensionUnitChanged;
            XCurveDimension.RectifierChanged -= OnXCurveDimensionRectifierChanged;
            XCurveDimension.AngleConventionChanged -= OnXCurveDimensionAngleConventionChanged;
            XCurveDimension.ValueModeChanged -= OnXCurveDimensionValueModeChanged;
        }

        void HandleXCurveDimensionUnitChanged()
        {
            ReloadXValues();
        }
        #endregion

        #region Event Handling

        void OnXCurveDimensionUnitChanged(object sender, EventArgs e)
        {
            // Unit, rectifier, angle convention and value mode changes on X all lead to
            // ReloadXValues.
            HandleXCurveDimensionUnitChanged();
        }

        void OnXCurveDimensionRectifierChanged(object sender, EventArgs e)
        {
            HandleXCurveDimensionUnitChanged();
        }

        void OnXCurveDimensionAngleConventionChanged(object sender,
                                                     EventArgs    e)
        {
            HandleXCurveDimensionUnitChanged();
        }

        void OnXCurveDimensionValueModeChanged(object sender, EventArgs e)
        {
            HandleXCurveDimensionUnitChanged();
        }
        #endregion
    }
    #endregion
}
