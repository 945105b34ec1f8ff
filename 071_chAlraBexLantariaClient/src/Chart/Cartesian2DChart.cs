/*
 * Mirrors a Cartesian 2D axis system onto a chart. It keeps one X chart axis and a list of Y chart
 * axes, turns each curve into one or more chart series, and keeps a cursor view in step with the
 * plot model's data cursor. The constructor only creates the axes; Initialize must be called
 * afterwards (typically once subclass constructors have run) to initialize the axes, add the
 * existing curves, build the cursor view and subscribe to events. From then on, curve and axis
 * events raised by the axis system drive the same add and remove paths. Dispose disposes the axes
 * and removes the event subscriptions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Settings;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Winform;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Localization;
using DevExpress.Utils.Drawing;
using DevExpress.Drawing;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract partial class Cartesian2DChart : CartesianChart
    {
        #region Constants
        /// <summary>
        /// Fallback format returned by GetYAxisFormat when the axis has no series dimension type,
        /// no format dictionary was given, or the dictionary has no entry for that type.
        /// </summary>
        private const string DEFAULT_Y_AXIS_FORMAT = "{0}";

        #endregion Constants

        #region Fields

        // Controls, Components, Dialogs and other Displays
        private ChartAxis _xChartAxis;
        /// <summary>
        /// Y chart axes in display order. AddYChartAxis inserts each one at its AxisIndex, so list
        /// position follows that index. In segmented mode one Axis can yield several chart axes,
        /// one per chart position index.
        /// </summary>
        private readonly List<ChartAxis> _yChartAxes;
        /// <summary>
        /// Backing field for ShowLabels, which raises ShowLabelsChanged only when the value
        /// actually changes.
        /// </summary>
        private bool _showLabels = false;

        #endregion Fields

        #region Properties

        // Booleans
        protected bool Initialized { get; private set; } = false;

        /// <summary>
        /// Builds a new list on each call: the X chart axis first, then the Y chart axes. If
        /// SetXChartAxis skipped storing an axis because the axis system had no X axis, the first
        /// element is null.
        /// </summary>
        public override IEnumerable<ChartAxis> ChartAxes { get { var result = new List<ChartAxis>() { _xChartAxis }; result.AddRange(_yChartAxes); return result; } }
        public Cartesian2DAxisSystem Cartesian2DAxisSystem { get; }

        public override ChartAxis XChartAxis { get { return _xChartAxis; } }

        /// <summary>
        /// Returns a copy, so callers cannot change the internal list.
        /// </summary>
        public override ChartAxis[] YChartAxes { get { return _yChartAxes.ToArray(); } }
        /// <summary>
        /// Showing the chart builds the cursor view and hiding it removes the view; assigning the
        /// current value returns early, so the view is not rebuilt needlessly.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (value == Visible) return;

                base.Visible = value;

                if (Visible)
                {
                    InitializeCursorView();
                }
                else
                {
                    RemoveCursorView();
                }
            }
        }
        /// <summary>
        /// Subclasses override this to report that round cursors are not supported.
        /// </summary>
        public virtual bool IsRoundCursorSupported => true;
        public bool ShowLabels
        {
            get { return _showLabels; }
            set
            {
                if (value == _showLabels) return;
                _showLabels = value;
                NotifyShowLabelsChanged();
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised from NotifyShowLabelsChanged after the ShowLabels value has changed.
        /// </summary>
        public event EventHandler<Cartesian2DChart, System.EventArgs> ShowLabelsChanged;
        #endregion

        #region Constructors

        protected Cartesian2DChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, bool snapCursorToPointOnIndex1 = false,
            bool isSegmented = false,
            string xAxisTitleFormat = "{0}", IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null) :
        base(owner, axisSystem, snapCursorToPointOnIndex1, isSegmented, xAxisTitleFormat, yAxisTitleFormats)
        {
            // The axis system is stored before the axes are created, because SetXChartAxis and
            // AddYChartAxes read it.
            Cartesian2DAxisSystem = axisSystem ?? throw new ArgumentNullException(nameof(axisSystem));

            // Created here rather than at the declaration so it exists before AddYChartAxis
            // inserts into it.
            _yChartAxes = new List<ChartAxis>();

            // Built from the axis system's X axis: a TimeAxis gives a time chart axis, any other
            // type is cast to ValueAxis.
            SetXChartAxis(CreateXChartAxis(Cartesian2DAxisSystem.XAxis));

            foreach (var yAxis in Cartesian2DAxisSystem.YAxes)
            {
                //Cartesian2DChart constructor is called by subclasses; hence, the initialization will not yet be done (which is only done afterwards in the subclass constructor); consequently, the axis must first be created and afterwards initialized
                AddYChartAxes(yAxis);
            }

            // Stays false until Initialize finishes. HandleAxisSystemDataAdded reads this flag to
            // decide whether to rebuild the cursor view.
            Initialized = false;
        }
        /// <summary>
        /// Only the first call does any work. The order matters: the axes are initialized before
        /// curves create series on them, existing curves are added before subscribing to
        /// CurvesAdded, and Initialized is set last.
        /// </summary>
        public override void Initialize()
        {
            if (Initialized)
            {
                return;
            }

            base.Initialize();

            //Axes
            _xChartAxis?.Initialize();

            // These axes were created uninitialized in the constructor (AddYChartAxes was called
            // with initialize false), so this is where they get initialized.
            _yChartAxes.ForEach(a => a.Initialize());

            // Initialized is still false at this point, so any cursor-view rebuild guarded by that
            // flag in HandleAxisSystemDataAdded is skipped. The view is built once after this
            // loop.
            foreach (var curve in Cartesian2DAxisSystem.Curves)
            {
                AddAxisSystemData(curve);
            }

            //Cursor
            InitializeCursorView();

            //Events
            RegisterAxisSystemEvents();
            // Does nothing when the plot model or its data cursor is null.
            RegisterDataCursorEvents();

            Initialized = true;
        }
        /// <summary>
        /// Unsubscribing is harmless even if Initialize never ran, because removing a handler that
        /// was never added has no effect on a C# event.
        /// </summary>
        public override void Dispose()
        {
            _xChartAxis?.Dispose();
            // The null-conditional and the Where clause skip a missing list or null entries.
            _yChartAxes?.Where(a => a != null).ForEach(a => a.Dispose());

            if (Cartesian2DAxisSystem != null)
            {
                UnregisterAxisSystemEvents();
                UnregisterDataCursorEvents();
            }

            base.Dispose();
        }

        /// <summary>
        /// Any axis that is not a TimeAxis is cast to ValueAxis, so other axis types throw
        /// InvalidCastException here. The X axis always gets position index 0 and uses
        /// XAxisTitleFormat.
        /// </summary>
        protected virtual ChartAxis CreateXChartAxis(Axis axis)
        {
            if (axis is TimeAxis timeAxis)
            {
                return new ChartTimeAxis(this, AxisId.CartesianX, timeAxis);
            }
            else
            {
                return new ChartValueAxis(this, AxisId.CartesianX, (ValueAxis)axis, 0, XAxisTitleFormat);
            }
        }
        /// <param name="forcePrimaryAxis">If true, the created chart axis will have its index position set to 0, i.e. having the primary axis position. This is notably needed for LvDt/EccEcp axis for which we always want to put on the primary axis (wether or not isSegmented is true or false)</param>
        protected virtual ChartAxis CreateYChartAxis(Axis axis, bool forcePrimaryAxis)
        {
            // The index is the current number of Y chart axes, so a new axis normally follows the
            // existing ones: with two present it gets 2. Forcing primary gives 0, and
            // AddYChartAxis then inserts it at the front.
            var nrOfExistingYAxis = forcePrimaryAxis ? 0 : _yChartAxes.Count;

            if (axis is ValueAxis valueAxis)
            {
                return new ChartValueAxis(this, AxisId.CartesianY, valueAxis, nrOfExistingYAxis, GetYAxisFormat(valueAxis));
            }
            else if (axis is StateAxis stateAxis)
            {
                return new ChartStateAxis(this, AxisId.CartesianY, stateAxis, nrOfExistingYAxis);
            }

            // Covers every axis type other than ValueAxis and StateAxis, such as a TimeAxis used
            // as a Y axis.
            throw new NotSupportedException($"The specified axis type ({axis.GetType()}) is not supported.");
        }

        /// <summary>
        /// Picks the format string for a value axis from YAxisTitleFormats, using the axis's
        /// SeriesDimensionType as the key. For example, a dictionary with an entry for that type
        /// returns that entry's string; otherwise the default is returned.
        /// </summary>
        protected string GetYAxisFormat(ValueAxis valueAxis)
        {
            //For AxisType == TimeAxis there is no conversion needed

            if (valueAxis.SeriesDimensionType == null || YAxisTitleFormats == null || !YAxisTitleFormats.TryGetValue(valueAxis.SeriesDimensionType, out var format))
            {
                format = DEFAULT_Y_AXIS_FORMAT;
            }

            return format;
        }

        /// <summary>
        /// Adds axis-system subscriptions on top of those made by the base class. The cursor-change
        /// handlers are attached only when a plot model exists.
        /// </summary>
        protected override void RegisterAxisSystemEvents()
        {
            base.RegisterAxisSystemEvents();

            Cartesian2DAxisSystem.CurvesAdded += OnAxisSystemCurvesAdded;
            Cartesian2DAxisSystem.CurvesRemoved += OnAxisSystemCurvesRemoved;
            Cartesian2DAxisSystem.AxisAdded += OnAxisSystemAxisAdded;
            Cartesian2DAxisSystem.AxisRemoved += OnAxisSystemAxisRemoved;

            if (Cartesian2DAxisSystem.PlotModel != null)
            {
                Cartesian2DAxisSystem.PlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
                Cartesian2DAxisSystem.PlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            }
        }

        /// <summary>
        /// Mirrors RegisterAxisSystemEvents handler for handler, so disposing leaves no handler on
        /// the axis system or plot model.
        /// </summary>
        protected override void UnregisterAxisSystemEvents()
        {
            base.UnregisterAxisSystemEvents();

            Cartesian2DAxisSystem.CurvesAdded -= OnAxisSystemCurvesAdded;
            Cartesian2DAxisSystem.CurvesRemoved -= OnAxisSystemCurvesRemoved;
            Cartesian2DAxisSystem.AxisAdded -= OnAxisSystemAxisAdded;
            Cartesian2DAxisSystem.AxisRemoved -= OnAxisSystemAxisRemoved;

            if (Cartesian2DAxisSystem.PlotModel != null)
            {
                Cartesian2DAxisSystem.PlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
                Cartesian2DAxisSystem.PlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            }
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Turns one curve into chart series. Only Curve is accepted, and curves that report an
        /// error are skipped silently. The curve must have exactly one dimension on this system's X
        /// axis and one on one of its Y axes; SingleOrDefault throws if more than one matches
        /// either rule.
        /// </summary>
        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            if (axisSystemData is not Curve curve)
            {
                throw new NotSupportedException("The specified Axis System Data is not supported in a Cartesian 2D chart");
            }

            if (curve.HasError)
            {
                return;
            }

            // The X dimension must also belong to a curve of this same axis system, not only to an
            // axis that compares equal.
            var xCurveDimension = curve.CurveDimensions.SingleOrDefault(cd => cd.Axis.Equals(Cartesian2DAxisSystem.XAxis)
                && cd.Curve.AxisSystem.Equals(Cartesian2DAxisSystem));

            var yCurveDimension = curve.CurveDimensions.SingleOrDefault(cd => Cartesian2DAxisSystem.YAxes.Contains(cd.Axis));

            if (xCurveDimension == null || yCurveDimension == null)
            {
                throw new InvalidOperationException("The AxisSystemData must contain a valid XAxis and YAxis for a Cartesian 2D Axis System");
            }

            // A time X axis leads to DateTime series, which are created through a Try method
            // because state dimensions are refused in non-Measure modes. Any other X axis leads to
            // float series. The casts throw InvalidCastException if the X dimension does not match
            // the axis kind.
            if (Cartesian2DAxisSystem.XAxis is TimeAxis)
            {
                // Off and Deviation add one series and Overlaid adds two. Each call here passes
                // Measure, so the Try method only fails for unsupported dimension types, and those
                // throw instead of returning false.
                switch (curve.BaselineMode)
                {
                    case Plot.BaselineMode.Off:
                        //Create series from "Min" dimension
                        if (TryCreateChartSeriesDateTime(curve, (CurveTimeDimension)xCurveDimension,
                            yCurveDimension, ChartSeriesBaselineMode.Measure, out var minSeries))
                        {
                            AddChartSeries(minSeries);
                        }
                        break;
                    case Plot.BaselineMode.Overlaid:
                        //Create a series from "Min" dimension
                        if (TryCreateChartSeriesDateTime(curve, (CurveTimeDimension)xCurveDimension,
                            yCurveDimension, ChartSeriesBaselineMode.Measure, out var minSeries2))
                        {
                            AddChartSeries(minSeries2);
                        }
                        //and another one from "Max" dimension
                        if (TryCreateChartSeriesDateTime(curve, (CurveTimeDimension)xCurveDimension,
                            yCurveDimension, ChartSeriesBaselineMode.Measure, out var maxSeries))
                        {
                            AddChartSeries(maxSeries);
                        }
                        break;
                    case Plot.BaselineMode.Deviation:
                        //Create series from "Y" dimension
                        if (TryCreateChartSeriesDateTime(curve, (CurveTimeDimension)xCurveDimension,
                            yCurveDimension, ChartSeriesBaselineMode.Measure, out var ySeries))
                        {
                            AddChartSeries(ySeries);
                        }

                        break;
                    default:
                        throw new NotSupportedException($"The Baseline Mode '{curve.BaselineMode}' is not supported");
                }
            }
            else
            {
                // The float factory never signals failure through its result; it throws for
                // unsupported Y dimensions, so each branch adds its series directly.
                ChartSeries series;
                switch (curve.BaselineMode)
                {
                    case Plot.BaselineMode.Off:
                        {
                            //Create series from "Min" dimension
                            series = CreateChartSeriesFloat(
                                curve, //AxisSytemData
                                (CurveValueDimension)xCurveDimension, //Dimension From XAxis
                                yCurveDimension, //Dimension From YAxis
                                ChartSeriesBaselineMode.Measure //Mode
                            );
                            AddChartSeries(series);
                            break;
                        }
                    case Plot.BaselineMode.Overlaid:
                        {
                            //Create a series from "Min" dimension
                            series = CreateChartSeriesFloat(
                                curve: curve,
                                xCurveValueDimension: (CurveValueDimension)xCurveDimension,
                                yCurveDimension: yCurveDimension,
                                ChartSeriesBaselineMode.Measure);
                            AddChartSeries(series);
                            //and another one from "Max" dimension
                            series = CreateChartSeriesFloat(
                                curve: curve,
                                xCurveValueDimension: (CurveValueDimension)xCurveDimension,
                                yCurveDimension: yCurveDimension,
                                ChartSeriesBaselineMode.Measure);
                            AddChartSeries(series);
                            break;
                        }
                    case Plot.BaselineMode.Deviation:
                        {
                            //Create series from "Y" dimension
                            series = CreateChartSeriesFloat(
                                curve, //AxisSytemData
                                (CurveValueDimension)xCurveDimension, //Dimension From XAxis
                                yCurveDimension, //Dimension From YAxis
                                ChartSeriesBaselineMode.Measure //Mode
                            );
                            AddChartSeries(series);
                            break;
                        }
                    default:
                        throw new NotSupportedException($"The Baseline Mode '{curve.BaselineMode}' is not supported");
                }
            }
            // Holding CursorViewLock keeps this rebuild from running alongside other holders of
            // the lock. The finally block releases the lock even if InitializeCursorView throws.
            CursorViewLock.EnterUpgradeableReadLock();
            try
            {
                if (Initialized)
                {
                    InitializeCursorView();
                }
            }
            finally
            {
                CursorViewLock.ExitUpgradeableReadLock();
            }
            // Runs whether or not the chart is initialized, so element visibility reflects the
            // newly added series.
            UpdateChartElementsVisibility();
        }
        /// <summary>
        /// Hooks for subclasses, called right after an axis is stored or removed. The base versions
        /// do nothing.
        /// </summary>
        protected virtual void HandleXChartAxisAdded(ChartAxis chartAxis) { }
        protected virtual void HandleYChartAxisAdded(ChartAxis chartAxis) { }
        protected virtual void HandleYChartAxisRemoved(ChartAxis chartAxis) { }

        /// <summary>
        /// The series are copied to a list first, so removing them does not change a sequence that
        /// is still being enumerated. Each series is disposed only after it has been removed from
        /// the chart.
        /// </summary>
        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            var chartSeries = GetChartSeries(axisSystemData).ToList();

            foreach (var series in chartSeries)
            {
                RemoveChartSeries(series);
                series.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the series of the data for its new baseline mode by removing and re-adding it.
        /// Active is switched off during the rebuild and its earlier value, true or false, is
        /// restored afterwards.
        /// </summary>
        protected override void HandleAxisSystemDataBaselineModeChanged(AxisSystemData axisSystemData)
        {
            var activeState = axisSystemData.Active;
            axisSystemData.Active = false;
            RemoveAxisSystemData(axisSystemData);

            AddAxisSystemData(axisSystemData);

            axisSystemData.Active = activeState;
        }

        /// <summary>
        /// A value Y dimension gives a series that uses the baseline mode. A state Y dimension
        /// gives a state series, which does not receive the mode at all.
        /// </summary>
        protected virtual CurveBasedChartSeries CreateChartSeriesFloat(Curve curve, CurveValueDimension xCurveValueDimension,
            CurveDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
        {
            switch (yCurveDimension)
            {
                case CurveValueDimension curveValueDimension:
                    return new Cartesian2DChartSeriesFloat(this, curve, xCurveValueDimension, curveValueDimension, baselineMode);
                case CurveStateDimension curveStateDimension:
                    return new Cartesian2DStateChartSeriesFloat(this, curve, xCurveValueDimension, curveStateDimension);
                default:
                    throw new NotSupportedException($"The specified curve dimension ({yCurveDimension.GetType()}) is not supported.");
            }
        }

        /// <summary>
        /// Returns false, with a null series, only for a state Y dimension combined with a
        /// non-Measure mode. Unsupported dimension types throw instead.
        /// </summary>
        protected virtual bool TryCreateChartSeriesDateTime(Curve curve, CurveTimeDimension xCurveTimeDimension, CurveDimension yCurveDimension,
            ChartSeriesBaselineMode baselineMode, out CurveBasedChartSeries curveBasedChartSeries)
        {
            switch (yCurveDimension)
            {
                case CurveValueDimension curveValueDimension:
                    curveBasedChartSeries = new Cartesian2DChartSeriesDateTime(this, curve, xCurveTimeDimension, curveValueDimension, baselineMode);
                    return true;
                case CurveStateDimension curveStateDimension:
                    if (baselineMode == ChartSeriesBaselineMode.Measure)
                    {
                        curveBasedChartSeries = new Cartesian2DStateChartSeriesDateTime(this, curve, xCurveTimeDimension, curveStateDimension);
                        return true;
                    }

                    curveBasedChartSeries = null;
                    return false;

                default:
                    throw new NotSupportedException($"The specified curve dimension ({yCurveDimension.GetType()}) is not supported.");
            }
        }

        /// <summary>
        /// Rejects an axis that is already present, then inserts it at its AxisIndex. An AxisIndex
        /// greater than the current count makes List.Insert throw ArgumentOutOfRangeException.
        /// </summary>
        protected void AddYChartAxis(ChartAxis chartAxis)
        {
            if (_yChartAxes.Contains(chartAxis))
            {
                throw new InvalidOperationException("Chart axis could not be added, it is already present.");
            }

            _yChartAxes.Insert(chartAxis.AxisIndex, chartAxis);
            HandleYChartAxisAdded(chartAxis);
        }

        /// <summary>
        /// For each new curve, finds the curve's Y axis by matching Ids against its axis system's Y
        /// axes; Single throws if there is none or more than one. A chart axis is created only if
        /// no existing one wraps that axis. Because the chart is already running, the new axis is
        /// initialized before it is added, and it takes its position from the curve.
        /// </summary>
        protected virtual void HandleAxisSystemCurvesAdded(IEnumerable<Curve> curves)
        {
            foreach (var curve in curves)
            {
                var yAxisIds = ((Cartesian2DAxisSystem)curve.AxisSystem).YAxes.Select(a => a.Id);
                var yAxis = curve.Dimensions.Select(d => d.Axis).Single(a => yAxisIds.Contains(a.Id));

                if (YChartAxes.All(a => !a.Axis.Equals(yAxis)))
                {
                    var chartAxis = CreateYChartAxis(yAxis, false);
                    chartAxis.ChartPositionIndex = curve.ChartPositionIndex;
                    chartAxis.Initialize();
                    AddYChartAxis(chartAxis);
                }

                AddAxisSystemData(curve);
            }

            CursorViewLock.EnterUpgradeableReadLock();
            try
            {
                // The cursor view is rebuilt when none exists, or when it shows a different series
                // than the data cursor and one of the new curves carries the data cursor's series.
                if (CursorView == null || (!Equals(CursorView.Series, CursorView.DataCursor.Series) && curves.Any(c => c.Series.Equals(CursorView.DataCursor.Series))))
                {
                    InitializeCursorView();
                }
            }
            finally
            {
                CursorViewLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Removes the data of each curve, then drops the cursor view once no chart series remain.
        /// </summary>
        protected virtual void HandleAxisSystemCurvesRemoved(IEnumerable<Curve> curves)
        {
            foreach (var curve in curves)
            {
                RemoveAxisSystemData(curve);
            }

            //Remove cursor series if this was the last chart series
            if (!ChartSeries.Select(s => s.AxisSystemData).Any())
            {
                RemoveCursorView();
            }
        }

        private void NotifyShowLabelsChanged()
        {
            ShowLabelsChanged?.Invoke(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// In non-segmented mode one chart axis is made for the axis. In segmented mode one chart
        /// axis is made per distinct ChartPositionIndex, collected separately for curve,
        /// single-data and machine-data dimensions; for example, curves at positions 0, 0 and 1
        /// give two chart axes. Curve dimensions count only if their axis system is active and is
        /// this chart's own. The constructor passes initialize false because Initialize takes care
        /// of it later.
        /// </summary>
        private void AddYChartAxes(Axis axis, bool initialize = false)
        {
            if (IsSegmented)
            {
                foreach (var chartPositionIndex in axis.Dimensions.OfType<CurveDimension>().Where(d => d.AxisSystemData.AxisSystem.Active && d.AxisSystemData.AxisSystem == AxisSystem).Select(d => d.Curve.ChartPositionIndex).Distinct())
                {
                    var valueAxis = CreateYChartAxis(axis, false);
                    valueAxis.ChartPositionIndex = chartPositionIndex;

                    if (initialize) valueAxis.Initialize();

                    AddYChartAxis(valueAxis);
                }
                foreach (var chartPositionIndex in axis.Dimensions.OfType<SingleDataDimension>().Where(d => d.AxisSystemData.AxisSystem.Active).Select(d => d.SingleData.ChartPositionIndex).Distinct())
                {
                    var valueAxis = CreateYChartAxis(axis, false);
                    valueAxis.ChartPositionIndex = chartPositionIndex;
                    if (initialize) valueAxis.Initialize();
                    AddYChartAxis(valueAxis);
                }
                foreach (var chartPositionIndex in axis.Dimensions.OfType<MachineDataDimension>().Where(d => d.AxisSystemData.AxisSystem.Active).Select(d => d.MachineData.ChartPositionIndex).Distinct())
                {
                    // Machine data gets a ChartMachineAxis with the format string "{1} {0}",
                    // indexed after the existing Y axes.
                    var valueAxis = new ChartMachineAxis(this, AxisId.CartesianY, (ValueAxis)axis, _yChartAxes.Count, "{1} {0}");
                    valueAxis.ChartPositionIndex = chartPositionIndex;

                    if (initialize) valueAxis.Initialize();
                    AddYChartAxis(valueAxis);
                }
            }
            else
            {
                ChartAxis yAxis = CreateYChartAxis(axis, false);
                if (initialize) yAxis.Initialize();
                AddYChartAxis(yAxis);
            }
        }

        /// <summary>
        /// Subscribes to the data cursor that is current on the plot model. After the cursor is
        /// replaced, OnPlotModelDataCursorChanged calls this again for the new cursor.
        /// </summary>
        private void RegisterDataCursorEvents()
        {
            var plotModel = Cartesian2DAxisSystem.PlotModel;
            if (plotModel?.DataCursor == null) return;

            Cartesian2DAxisSystem.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            var plotModel = Cartesian2DAxisSystem.PlotModel;
            if (plotModel?.DataCursor == null) return;

            Cartesian2DAxisSystem.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
        }

        /// <summary>
        /// When the axis system has no X axis, nothing is stored and the hook is not called.
        /// </summary>
        private void SetXChartAxis(ChartAxis chartAxis)
        {
            if (Cartesian2DAxisSystem.XAxis == null) return;

            _xChartAxis = chartAxis;
            HandleXChartAxisAdded(chartAxis);
        }


        /// <summary>
        /// Throws if the axis is not present; otherwise removes it and then calls the subclass
        /// hook. Disposing the axis is left to the caller.
        /// </summary>
        private void RemoveYChartAxis(ChartAxis chartAxis)
        {
            if (!_yChartAxes.Contains(chartAxis))
            {
                throw new InvalidOperationException("Chart axis could not be removed, it is not present.");
            }

            _yChartAxes.Remove(chartAxis);
            HandleYChartAxisRemoved(chartAxis);
        }
        #endregion Methods

        #region Event Handling
        private void OnAxisSystemCurvesAdded(object sender, CurvesAddedEventArgs e)
        {
            HandleAxisSystemCurvesAdded(e.Curves);
        }

        private void OnAxisSystemCurvesRemoved(object sender, CurvesRemovedEventArgs e)
        {
            HandleAxisSystemCurvesRemoved(e.Curves);
        }

        /// <summary>
        /// An X axis can be added only while none is set. A new axis, X or Y, is initialized as
        /// soon as it is created, since this path runs on an already initialized chart.
        /// </summary>
        private void OnAxisSystemAxisAdded(object sender, AxisAddedEventArgs e)
        {
            switch (e.AxisId)
            {
                case AxisId.CartesianX:
                    if (_xChartAxis != null)
                    {
                        throw new InvalidOperationException("The XAxis is already added.");
                    }

                    var chartAxis = CreateXChartAxis(e.Axis);
                    chartAxis.Initialize();
                    SetXChartAxis(chartAxis);
                    break;
                case AxisId.CartesianY:
                    AddYChartAxes(e.Axis, true);

                    break;
                default:
                    throw new NotSupportedException($"The specified axis id ('{e.AxisId}') is not supported.");
            }
        }

        /// <summary>
        /// Removing the X axis is always an error. A Y chart axis is looked up by reference to the
        /// removed axis; if none is found, the event is ignored, and otherwise the axis is removed
        /// and then disposed.
        /// </summary>
        private void OnAxisSystemAxisRemoved(object sender, AxisRemovedEventArgs e)
        {
            switch (e.AxisId)
            {
                case AxisId.CartesianX:
                    throw new InvalidOperationException("It should not be possible to remove the XAxis.");
                case AxisId.CartesianY:
                    {
                        var yAxis = _yChartAxes.SingleOrDefault(a => a.Axis == e.Axis);
                        if (yAxis != null)
                        {
                            RemoveYChartAxis(yAxis);
                            yAxis.Dispose();
                        }
                        break;
                    }
                default:
                    throw new NotSupportedException($"The specified axis id ('{e.AxisId}') is not supported.");
            }
        }

        /// <summary>
        /// Runs before the data cursor is replaced, so the handler is detached from the old cursor
        /// and the view that depends on it is removed.
        /// </summary>
        private void OnPlotModelBeforeDataCursorChanged(Plot.PlotModel plotModel, System.EventArgs e)
        {
            UnregisterDataCursorEvents();
            RemoveCursorView();
        }

        /// <summary>
        /// Pairs with the handler above: attaches to the new data cursor and builds the cursor view
        /// again.
        /// </summary>
        private void OnPlotModelDataCursorChanged(Plot.PlotModel plotModel, System.EventArgs e)
        {
            RegisterDataCursorEvents();
            InitializeCursorView();
        }

        /// <summary>
        /// The cursor view follows a change of the data cursor's series only in Tracking display
        /// mode.
        /// </summary>
        private void OnDataCursorSeriesChanged(object sender, System.EventArgs e)
        {
            if (Cartesian2DAxisSystem.PlotModel.DisplayMode == Plot.PlotDisplayMode.Tracking)
            {
                InitializeCursorView();
            }
        }
        #endregion Event Handling
    }
}
