/*
 * Builds and maintains a three-axis Cartesian chart from an axis system, turning each curve into
 * one or two chart series and each surface into one or two spectrogram chart surfaces, depending
 * on the baseline mode. Chart axes are created in the constructor for whichever X, Y and Z axes
 * exist, and Initialize then populates data, builds the cursor view and subscribes to axis-system,
 * plot-model and data-cursor events. After that, events drive all changes: added or removed curves
 * are applied at once or queued until the chart is attached to a layout, and surfaces are tracked
 * in a two-level dictionary keyed by surface and baseline mode. Two recursive reader-writer locks
 * guard the surface dictionary and the queue of pending curve notifications, and the cursor view
 * is rebuilt or removed whenever the shown data changes.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract class Cartesian3DChart : CartesianChart
    {
        // -- Members ------------------------------------------------------------

        // Fields
        private readonly Cartesian3DAxisSystem m_axisSystem;

        /// <summary>
        /// Null when the axis system had no X axis at construction; it is then set only by
        /// OnAxisSystemAxisAdded.
        /// </summary>
        private ChartAxis m_xChartAxis;
        private ChartAxis m_yChartAxis;

        /// <summary>
        /// Set only at the end of Initialize, so repeat calls return early, and data-added handlers
        /// create a cursor view only after the first full initialization.
        /// </summary>
        private bool m_initialized;
        private Chart3DViewPoint m_viewPoint;
        private Chart3DDimensions m_dimensions;

        /// <summary>
        /// Recursion is needed because AddSurface and RemoveSurface hold the write lock while
        /// calling AddChartSurface, RemoveChartSurface and GetChartSurfaces, each of which takes
        /// this lock again.
        /// </summary>
        private readonly ReaderWriterLockSlim m_chartSurfacesLock = new(LockRecursionPolicy.SupportsRecursion);
        private readonly ReaderWriterLockSlim m_pendingCurvesLock = new(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Outer key is the source surface, inner key the baseline mode; an overlaid surface
        /// therefore has two entries, Measure and Deviation, while Off or Deviation has one. The
        /// outer entry exists as long as the surface is tracked, even while its inner dictionary is
        /// empty because the surface has an error.
        /// </summary>
        private readonly Dictionary<Surface, Dictionary<ChartSeriesBaselineMode, ChartSurface>> m_chartSurfaces;

        // Events
        public event EventHandler ViewPointChanged;
        public event EventHandler DimensionsChanged;

        // Properties
        public override IEnumerable<ChartAxis> ChartAxes { get { return new List<ChartAxis> { m_xChartAxis, m_yChartAxis, ZChartAxis }; } }
        public Cartesian3DAxisSystem Cartesian3DAxisSystem { get { return m_axisSystem; } }
        public override ChartAxis XChartAxis { get { return m_xChartAxis; } }
        public override ChartAxis[] YChartAxes { get { return new[] { m_yChartAxis }; } }
        public ChartAxis ZChartAxis { get; private set; }

        /// <summary>
        /// Calls base.Visible, which the cursor view follows: it is created when the chart becomes
        /// visible and removed when it is hidden.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                // Setting the current value again returns here, so the cursor view is not rebuilt
                // or removed twice.
                if (value == base.Visible)
                {
                    return;
                }

                base.Visible = value;

                if (base.Visible)
                {
                    InitializeCursorView();
                }
                else
                {
                    RemoveCursorView();
                }
            }
        }

        public override bool UsePlotAspect
        {
            // The adapter is cast on each access; an adapter that does not implement
            // ICartesianChartAdapter makes both accessors throw InvalidCastException.
            get { return ((ICartesianChartAdapter)ChartAdapter).UsePlotAspect; }
            set { ((ICartesianChartAdapter)ChartAdapter).UsePlotAspect = value; }
        }

        public IEnumerable<ChartSurface> ChartSurfaces
        {
            get
            {
                try
                {
                    m_chartSurfacesLock.EnterReadLock();

                    // The surfaces are copied under the read lock, so callers enumerate a snapshot
                    // rather than the live dictionaries.
                    return m_chartSurfaces.Values.SelectMany(v => v.Values).ToList();
                }
                finally
                {
                    m_chartSurfacesLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Only stored here; the index-1 flag goes to the base constructor instead.
        /// </summary>
        public bool SnapCursorToPointOnIndex2 { get; }

        public Chart3DViewPoint ViewPoint
        {
            get { return m_viewPoint; }
            set
            {
                // An equal view point changes nothing: the adapter is not called and no event is
                // raised.
                if (m_viewPoint.Equals(value))
                {
                    return;
                }

                // The adapter receives the new view point before listeners are notified, so
                // ViewPointChanged handlers see the rendered state already updated.
                m_viewPoint = value;
                ((ICartesian3DChartAdapter)ChartAdapter).SetViewPoint(m_viewPoint);
                NotifyViewPointChanged();
            }
        }

        public Chart3DDimensions Dimensions
        {
            get { return m_dimensions; }
            set
            {
                // Same pattern as ViewPoint: equal values are ignored, and the adapter is updated
                // before DimensionsChanged fires.
                if (m_dimensions.Equals(value))
                {
                    return;
                }

                m_dimensions = value;
                ((ICartesian3DChartAdapter)ChartAdapter).SetDimensions(m_dimensions);
                NotifyDimensionsChanged();
            }
        }

        // -- Constructors -------------------------------------------------------

        protected Cartesian3DChart(IChartOwner owner, Cartesian3DAxisSystem axisSystem, Chart3DViewPoint viewPoint, Chart3DDimensions dimensions, bool snapCursorToPointOnIndex1 = false, bool snapCursorToPointOnIndex2 = false)
            : base(owner, axisSystem, snapCursorToPointOnIndex1, false, "Chart", null)
        {
            // The base constructor has already received axisSystem by this point, so the check
            // guards only this class's own use of it.
            if (axisSystem is null)
            {
                throw new ArgumentNullException(nameof(axisSystem));
            }

            m_axisSystem = axisSystem;

            SnapCursorToPointOnIndex2 = snapCursorToPointOnIndex2;

            m_chartSurfaces = new Dictionary<Surface, Dictionary<ChartSeriesBaselineMode, ChartSurface>>();

            m_viewPoint = viewPoint;
            m_dimensions = dimensions;

            // Only axes the axis system has now get a chart axis; missing ones remain null until
            // an AxisAdded event supplies them.
            if (m_axisSystem.XAxis is not null)
            {
                m_xChartAxis = CreateXChartAxis();
            }

            if (m_axisSystem.YAxis is not null)
            {
                m_yChartAxis = CreateYChartAxis();
            }

            if (m_axisSystem.ZAxis is not null)
            {
                ZChartAxis = CreateZChartAxis();
            }

            // Events are not subscribed yet; nothing reacts to the axis system until Initialize
            // runs.
            m_initialized = false;
        }

        // -- Methods ------------------------------------------------------------

        public override void Initialize()
        {
            // Makes Initialize idempotent: a second call neither adds curves and surfaces again
            // nor subscribes handlers twice.
            if (m_initialized)
            {
                return;
            }

            base.Initialize();

            m_xChartAxis?.Initialize();
            m_yChartAxis?.Initialize();
            ZChartAxis?.Initialize();

            // Existing curves and surfaces are loaded before the events are subscribed, so data
            // present now comes from these collections and later data from the event handlers.
            foreach (Curve curve in m_axisSystem.Curves)
            {
                AddAxisSystemData(curve);
            }

            foreach (Surface surface in m_axisSystem.Surfaces)
            {
                AddSurface(surface);
            }

            // Runs after all data is loaded, so the cursor view can be built against the series
            // and surfaces that now exist.
            InitializeCursorView();

            RegisterAxisSystemEvents();
            RegisterDataCursorEvents();

            m_initialized = true;
        }

        public override void Dispose()
        {
            // Each chart surface is disposed and its surface's ErrorChanged handler detached
            // before the dictionary is cleared.
            if (m_chartSurfaces != null)
            {
                foreach (KeyValuePair<Surface, Dictionary<ChartSeriesBaselineMode, ChartSurface>> kv in m_chartSurfaces) // note: lock is useless here because Dispose should not be called when sending concurrent instructions to this class
                {
                    foreach (ChartSurface chartSurface in kv.Value.Values)
                    {
                        chartSurface.Dispose();
                    }

                    UnregisterSurfaceEvents(kv.Key);
                }

                m_chartSurfaces.Clear();
            }

            m_xChartAxis?.Dispose();
            m_yChartAxis?.Dispose();
            ZChartAxis?.Dispose();

            // The base class is disposed last, after this class has released its own surfaces,
            // axes and subscriptions.
            if (m_axisSystem is not null)
            {
                UnregisterAxisSystemEvents();
                UnregisterDataCursorEvents();
            }

            base.Dispose();
        }

        protected override void RegisterAxisSystemEvents()
        {
            // With no axis system there is nothing to subscribe; the base class is not asked to
            // subscribe either.
            if (m_axisSystem is null)
            {
                return;
            }

            base.RegisterAxisSystemEvents();

            m_axisSystem.CurvesAdded += OnAxisSystemCurvesAdded;
            m_axisSystem.CurvesRemoved += OnAxisSystemCurvesRemoved;

            m_axisSystem.AxisAdded += OnAxisSystemAxisAdded;
            m_axisSystem.AxisRemoved += OnAxisSystemAxisRemoved;

            m_axisSystem.SurfacesAdded += OnAxisSystemSurfacesAdded;
            m_axisSystem.SurfacesRemoved += OnAxisSystemSurfacesRemoved;

            // Cursor events come from the plot model and are skipped when the axis system has
            // none.
            if (m_axisSystem.PlotModel is not null)
            {
                m_axisSystem.PlotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
                m_axisSystem.PlotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            }
        }

        /// <summary>
        /// Mirrors RegisterAxisSystemEvents handler for handler, so each subscription made there is
        /// removed here.
        /// </summary>
        protected override void UnregisterAxisSystemEvents()
        {
            if (m_axisSystem is null)
            {
                return;
            }

            base.UnregisterAxisSystemEvents();

            m_axisSystem.CurvesAdded -= OnAxisSystemCurvesAdded;
            m_axisSystem.CurvesRemoved -= OnAxisSystemCurvesRemoved;

            m_axisSystem.AxisAdded -= OnAxisSystemAxisAdded;
            m_axisSystem.AxisRemoved -= OnAxisSystemAxisRemoved;

            m_axisSystem.SurfacesAdded -= OnAxisSystemSurfacesAdded;
            m_axisSystem.SurfacesRemoved -= OnAxisSystemSurfacesRemoved;

            if (m_axisSystem.PlotModel is not null)
            {
                m_axisSystem.PlotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
                m_axisSystem.PlotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            }
        }

        /// <summary>
        /// Maps one curve to chart series: the three dimensions bound to the X, Y and Z axes are
        /// looked up, the Z axis type picks the series class, and the baseline mode picks how many
        /// series are added.
        /// </summary>
        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            if (axisSystemData is not Curve curve)
            {
                throw new NotSupportedException("Curves must be used here. Hmm? In fact, is it ever executed?");
            }

            // A curve with an error gets no series; any later handling of it is left to the base
            // class.
            if (curve.HasError)
            {
                return;
            }

            // SingleOrDefault throws if a curve has two dimensions on the same axis, and yields
            // null if it has none, which the next check turns into InvalidOperationException.
            CurveDimension curveX = curve.CurveDimensions.SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.XAxis));
            CurveValueDimension curveY = curve.CurveDimensions.OfType<CurveValueDimension>().SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.YAxis));
            CurveDimension curveZ = curve.CurveDimensions.SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.ZAxis));

            if (curveX is null || curveY is null || curveZ is null)
            {
                throw new InvalidOperationException("Expected to find all dimensions.");
            }

            // A time X axis is rejected for curves, which is why curveX can be cast to
            // CurveValueDimension in both branches below.
            if (m_axisSystem.XAxis is TimeAxis)
            {
                throw new NotSupportedException();
            }

            // A time Z axis selects the float/DateTime series with a CurveTimeDimension, otherwise
            // the float/float series. For example, an Overlaid curve on a time Z axis adds two
            // Cartesian3DChartSeriesFloatDateTime instances, one Measure and one Deviation.
            if (m_axisSystem.ZAxis is TimeAxis)
            {
                switch (curve.BaselineMode)
                {
                    // Off shows the raw measure only, so it maps to a single Measure series.
                    case BaselineMode.Off:
                        {
                            AddChartSeries(new Cartesian3DChartSeriesFloatDateTime(this, curve, (CurveValueDimension)curveX, curveY, (CurveTimeDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            break;
                        }

                    case BaselineMode.Overlaid:
                        {
                            AddChartSeries(new Cartesian3DChartSeriesFloatDateTime(this, curve, (CurveValueDimension)curveX, curveY, (CurveTimeDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            AddChartSeries(new Cartesian3DChartSeriesFloatDateTime(this, curve, (CurveValueDimension)curveX, curveY, (CurveTimeDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    case BaselineMode.Deviation:
                        {
                            AddChartSeries(new Cartesian3DChartSeriesFloatDateTime(this, curve, (CurveValueDimension)curveX, curveY, (CurveTimeDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    default:
                        {
                            throw new NotSupportedException($"The baseline mode '{curve.BaselineMode}' is not supported.");
                        }
                }
            }
            else
            {
                switch (curve.BaselineMode)
                {
                    case BaselineMode.Off:
                        {
                            AddChartSeries(new Cartesian3DChartSeriesFloatFloat(this, curve, (CurveValueDimension)curveX, curveY, (CurveValueDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            break;
                        }

                    case BaselineMode.Overlaid:
                        {
                            AddChartSeries(new Cartesian3DChartSeriesFloatFloat(this, curve, (CurveValueDimension)curveX, curveY, (CurveValueDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            AddChartSeries(new Cartesian3DChartSeriesFloatFloat(this, curve, (CurveValueDimension)curveX, curveY, (CurveValueDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    case BaselineMode.Deviation:
                        {
                            AddChartSeries(new Cartesian3DChartSeriesFloatFloat(this, curve, (CurveValueDimension)curveX, curveY, (CurveValueDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    default:
                        {
                            throw new NotSupportedException($"The baseline mode '{curve.BaselineMode}' is not supported.");
                        }
                }
            }

            // The upgradeable read lock lets only one thread at a time test for a missing cursor
            // view and create it, while plain readers can still proceed.
            CursorViewLock.EnterUpgradeableReadLock();

            try
            {
                // Before initialization the cursor view is left alone; Initialize creates it once
                // all data has been loaded.
                if (m_initialized && CursorView == null)
                {
                    InitializeCursorView();
                }
            }
            finally
            {
                CursorViewLock.ExitUpgradeableReadLock();
            }
        }

        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            // The series are copied into a list first because RemoveChartSeries changes the
            // collection that GetChartSeries reads from.
            List<ChartSeries> chartSeriesList = GetChartSeries(axisSystemData).ToList();

            foreach (ChartSeries chartSeries in chartSeriesList)
            {
                RemoveChartSeries(chartSeries);
                chartSeries.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the series for the new mode: for example, switching from Off to Overlaid
        /// removes the single Measure series and then adds a Measure and a Deviation series.
        /// </summary>
        protected override void HandleAxisSystemDataBaselineModeChanged(AxisSystemData axisSystemData)
        {
            bool active = axisSystemData.Active;
            // The data is deactivated during the remove and re-add and its earlier Active value
            // restored afterwards, so the rebuild runs on inactive data.
            axisSystemData.Active = false;

            RemoveAxisSystemData(axisSystemData);
            AddAxisSystemData(axisSystemData);

            axisSystemData.Active = active;
        }

        protected override void HandleSelfOrParentAtachingToLayout()
        {
            // The write lock keeps the pending list to one flusher and holds off event handlers,
            // which append to the list under read locks.
            m_pendingCurvesLock.EnterWriteLock();

            try
            {
                base.HandleSelfOrParentAtachingToLayout();

                // Each queued notification is replayed in order, additions before removals within
                // one entry, so a curve added and removed while detached ends up absent.
                foreach (AxisSystemDataNotificationInfo axisSystemDataNotificationInfo in PendingAxisSystemDataNotifications)
                {
                    if (axisSystemDataNotificationInfo.AddedAxisSystemDataCollection.Any())
                    {
                        AddAxisSystemDataCollection(axisSystemDataNotificationInfo.AddedAxisSystemDataCollection);
                    }

                    if (axisSystemDataNotificationInfo.RemovedAxisSystemDataCollection.Any())
                    {
                        RemoveAxisSystemDataCollection(axisSystemDataNotificationInfo.RemovedAxisSystemDataCollection);
                    }
                }

                // Cleared while the write lock is still held, so no handler can append an entry
                // that would then be lost.
                PendingAxisSystemDataNotifications.Clear();
            }
            finally
            {
                m_pendingCurvesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same mapping as for curves but for surfaces, with the roles of the axes swapped: a time
        /// Z axis is rejected, and a time X axis picks the DateTime spectrogram surface.
        /// </summary>
        protected void HandleSurfaceAdded(Surface surface)
        {
            // Surfaces with an error get no chart surface; OnSurfaceHasErrorChanged calls this
            // again once the error clears.
            if (surface.HasError)
            {
                return;
            }

            // The X and Z dimensions may be value or time dimensions, so they are found as
            // IDimension and cast once the axis types are known.
            IDimension curveX = surface.Dimensions.SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.XAxis));
            SurfaceValueDimension curveY = surface.Dimensions.OfType<SurfaceValueDimension>().SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.YAxis));
            IDimension curveZ = surface.Dimensions.SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.ZAxis));

            if (curveX == null || curveY == null || curveZ == null)
            {
                throw new InvalidOperationException("Expected to find all dimensions.");
            }

            if (m_axisSystem.ZAxis is TimeAxis)
            {
                throw new NotSupportedException("This is currently not supported.");
            }

            // For example, a Deviation surface on a time X axis becomes one
            // SpectrogramChartSurfaceDateTime in Deviation mode, and an Overlaid one becomes two,
            // Measure and Deviation.
            if (m_axisSystem.XAxis is TimeAxis)
            {
                switch (surface.BaselineMode)
                {
                    case BaselineMode.Off:
                        {
                            AddChartSurface(new SpectrogramChartSurfaceDateTime(this, surface, (SurfaceTimeDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            break;
                        }

                    case BaselineMode.Overlaid:
                        {
                            AddChartSurface(new SpectrogramChartSurfaceDateTime(this, surface, (SurfaceTimeDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            AddChartSurface(new SpectrogramChartSurfaceDateTime(this, surface, (SurfaceTimeDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    case BaselineMode.Deviation:
                        {
                            AddChartSurface(new SpectrogramChartSurfaceDateTime(this, surface, (SurfaceTimeDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    default:
                        {
                            throw new NotSupportedException($"The baseline mode '{surface.BaselineMode}' is not supported.");
                        }
                }
            }
            else
            {
                switch (surface.BaselineMode)
                {
                    case BaselineMode.Off:
                        {
                            AddChartSurface(new SpectrogramChartSurfaceFloat(this, surface, (SurfaceValueDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            break;
                        }

                    case BaselineMode.Overlaid:
                        {
                            AddChartSurface(new SpectrogramChartSurfaceFloat(this, surface, (SurfaceValueDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Measure));
                            AddChartSurface(new SpectrogramChartSurfaceFloat(this, surface, (SurfaceValueDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    case BaselineMode.Deviation:
                        {
                            AddChartSurface(new SpectrogramChartSurfaceFloat(this, surface, (SurfaceValueDimension)curveX, curveY, (SurfaceValueDimension)curveZ, ChartSeriesBaselineMode.Deviation));
                            break;
                        }

                    default:
                        {
                            throw new NotSupportedException($"The baseline mode '{surface.BaselineMode}' is not supported.");
                        }
                }
            }

            // As for curves, the cursor view is created only after initialization; here the check
            // runs under whatever surface lock the caller holds rather than the cursor view lock.
            if (m_initialized && CursorView == null)
            {
                InitializeCursorView();
            }
        }

        protected void HandleSurfaceRemoved(Surface surface)
        {
            // Copied to a list by GetChartSurfaces, so removing entries from the inner dictionary
            // during the loop is allowed.
            foreach (ChartSurface chartSurface in GetChartSurfaces(surface).ToList())
            {
                RemoveChartSurface(chartSurface);
                chartSurface.Dispose();
            }
        }

        // - Surfaces

        private void AddChartSurface(ChartSurface chartSurface)
        {
            // Requires the surface's outer entry to exist; AddSurface creates it before calling
            // HandleSurfaceAdded, so every chart surface lands in that surface's inner dictionary.
            try
            {
                m_chartSurfacesLock.EnterWriteLock();

                Surface s = chartSurface.Surface;

                if (!m_chartSurfaces.TryGetValue(s, out Dictionary<ChartSeriesBaselineMode, ChartSurface> chartSurfaceByBaselineMode))
                {
                    throw new InvalidOperationException("Cant find chartSurface with given surface ???");
                }

                // Dictionary.Add throws on a duplicate baseline mode, so adding a Measure surface
                // twice for the same surface fails instead of replacing the first.
                chartSurfaceByBaselineMode.Add(chartSurface.BaselineMode, chartSurface);
            }
            finally
            {
                m_chartSurfacesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Subscribes only when the plot model and its data cursor both exist;
        /// OnPlotModelDataCursorChanged calls this again for a new cursor.
        /// </summary>
        private void RegisterDataCursorEvents()
        {
            if (m_axisSystem.PlotModel?.DataCursor is null)
            {
                return;
            }

            m_axisSystem.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (m_axisSystem.PlotModel?.DataCursor is null)
            {
                return;
            }

            m_axisSystem.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
        }

#pragma warning disable S108

        /// <summary>
        /// A non-time X axis is cast to ValueAxis, which throws InvalidCastException for any other
        /// axis type.
        /// </summary>
        private ChartAxis CreateXChartAxis()
        {
            if (m_axisSystem.XAxis is not TimeAxis timeAxisX)
            {
                return new ChartValueAxis(this, AxisId.CartesianX, (ValueAxis)m_axisSystem.XAxis, 0, "DefaultAxisScaleType_TrueCoordinates");
            }

            return new ChartTimeAxis(this, AxisId.CartesianX, timeAxisX);
        }

        /// <summary>
        /// Y is always a value axis, which matches the series and surfaces requiring a value
        /// dimension on Y.
        /// </summary>
        private ChartValueAxis CreateYChartAxis()
        {
            return new ChartValueAxis(this, AxisId.CartesianY, m_axisSystem.YAxis, 0, "DefaultAxisScaleType_TrueCoordinates");
        }

        /// <summary>
        /// Same choice as for X: a TimeAxis gives a ChartTimeAxis, anything else is cast to
        /// ValueAxis.
        /// </summary>
        private ChartAxis CreateZChartAxis()
        {
            if (m_axisSystem.ZAxis is not TimeAxis timeAxisZ)
            {
                return new ChartValueAxis(this, AxisId.CartesianZ, (ValueAxis)m_axisSystem.ZAxis, 0, "DefaultAxisScaleType_TrueCoordinates");
            }

            return new ChartTimeAxis(this, AxisId.CartesianZ, timeAxisZ);
        }

#pragma warning restore S108

        /// <summary>
        /// Order matters here: the outer entry is created first so AddChartSurface can find it, and
        /// the error handler is attached even for a surface that has an error, so clearing that
        /// error later creates its chart surfaces.
        /// </summary>
        private void AddSurface(Surface surface)
        {
            try
            {
                m_chartSurfacesLock.EnterWriteLock();

                // A surface can be tracked only once; adding it again throws before anything
                // changes.
                if (m_chartSurfaces.ContainsKey(surface))
                {
                    throw new InvalidOperationException("Curve already exists");
                }

                m_chartSurfaces.Add(surface, new Dictionary<ChartSeriesBaselineMode, ChartSurface>());

                if (!surface.HasError)
                {
                    HandleSurfaceAdded(surface);
                }

                // Axis colours are refreshed after each add, since the set of shown data has
                // changed.
                UpdateAxesColor();

                RegisterSurfaceEvents(surface);
            }
            finally
            {
                m_chartSurfacesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Reverses AddSurface; the chart surfaces are removed before the outer entry, because
        /// RemoveChartSurface needs that entry to exist.
        /// </summary>
        private void RemoveSurface(Surface surface)
        {
            try
            {
                m_chartSurfacesLock.EnterWriteLock();

                if (!m_chartSurfaces.ContainsKey(surface))
                {
                    throw new InvalidOperationException("Curve does not exist");
                }

                // The error handler is detached first so an error change during removal cannot
                // re-add chart surfaces.
                UnregisterSurfaceEvents(surface);

                // A surface with an error has no chart surfaces, so only error-free surfaces need
                // them removed.
                if (!surface.HasError)
                {
                    HandleSurfaceRemoved(surface);
                }

                UpdateAxesColor();

                m_chartSurfaces.Remove(surface);
            }
            finally
            {
                m_chartSurfacesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Throws if the surface is not tracked; removing a baseline mode not in the inner
        /// dictionary is ignored by Dictionary.Remove.
        /// </summary>
        private void RemoveChartSurface(ChartSurface chartSurface)
        {
            try
            {
                m_chartSurfacesLock.EnterWriteLock();

                Surface surface = chartSurface.Surface;

                if (!m_chartSurfaces.TryGetValue(surface, out Dictionary<ChartSeriesBaselineMode, ChartSurface> chartSeriesByBaselineMode))
                {
                    throw new InvalidOperationException("Can't find curve with given Axissystemdata ???");
                }

                chartSeriesByBaselineMode.Remove(chartSurface.BaselineMode);
            }
            finally
            {
                m_chartSurfacesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// An untracked surface yields an empty array instead of throwing.
        /// </summary>
        private IEnumerable<ChartSurface> GetChartSurfaces(Surface surface)
        {
            try
            {
                m_chartSurfacesLock.EnterReadLock();

                // The values of the inner dictionary are copied under the lock, so the caller
                // reads a snapshot.
                return m_chartSurfaces.TryGetValue(surface, out Dictionary<ChartSeriesBaselineMode, ChartSurface> chartSeriesByBaselineMode)
                            ? chartSeriesByBaselineMode.Values.ToList()
                            : new ChartSurface[] { };
            }
            finally
            {
                m_chartSurfacesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Copies the delegate with the null-conditional call, so a handler removed at the same
        /// moment does not cause a NullReferenceException.
        /// </summary>
        private void NotifyViewPointChanged()
        {
            ViewPointChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDimensionsChanged()
        {
            DimensionsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only ErrorChanged is observed on a surface; it drives the removal and re-creation of its
        /// chart surfaces.
        /// </summary>
        private void RegisterSurfaceEvents(Surface surface)
        {
            if (surface is null)
            {
                return;
            }

            surface.ErrorChanged += OnSurfaceHasErrorChanged;
        }

        private void UnregisterSurfaceEvents(Surface surface)
        {
            if (surface is null)
            {
                return;
            }

            surface.ErrorChanged -= OnSurfaceHasErrorChanged;
        }

        /// <summary>
        /// After the data is added, the cursor view is rebuilt if there is none, or if it is
        /// showing some other series than the data cursor's while one of the added items belongs to
        /// the data cursor's series. For example, a cursor pointing to series B while the view
        /// shows A is rebuilt once data of B arrives.
        /// </summary>
        private void AddAxisSystemDataCollection(IEnumerable<AxisSystemData> axisSystemDataCollection)
        {
            foreach (AxisSystemData axisSystemData in axisSystemDataCollection)
            {
                AddAxisSystemData(axisSystemData);
            }

            CursorViewLock.EnterUpgradeableReadLock();

            try
            {
                if (CursorView == null || (!Equals(CursorView.Series, CursorView.DataCursor.Series) && axisSystemDataCollection.Any(c => c.Series.Equals(CursorView.DataCursor.Series))))
                {
                    InitializeCursorView();
                }
            }
            finally
            {
                CursorViewLock.ExitUpgradeableReadLock();
            }
        }

        private void RemoveAxisSystemDataCollection(IEnumerable<AxisSystemData> axisSystemDataCollection)
        {
            foreach (AxisSystemData axisSystemData in axisSystemDataCollection)
            {
                RemoveAxisSystemData(axisSystemData);
            }

            // Any() on the projection is true whenever ChartSeries has any element, so the cursor
            // view is removed only when no chart series remain.
            if (!ChartSeries.Select(s => s.AxisSystemData).Any())
            {
                RemoveCursorView();
            }
        }

        /// <summary>
        /// Runs under a read lock, so several event threads can add at once, while
        /// HandleSelfOrParentAtachingToLayout holds the write lock to replay and clear the queue.
        /// </summary>
        private void OnAxisSystemCurvesAdded(object sender, CurvesAddedEventArgs e)
        {
            m_pendingCurvesLock.EnterReadLock();

            try
            {
                // With no chart control yet, the addition is queued and replayed when the chart is
                // attached to a layout.
                if (ChartControl == null)
                {
                    PendingAxisSystemDataNotifications.Add(new AxisSystemDataNotificationInfo(e.Curves, new Curve[] { }));
                }
                else
                {
                    AddAxisSystemDataCollection(e.Curves);
                }
            }
            finally
            {
                m_pendingCurvesLock.ExitReadLock();
            }
        }

        private void OnAxisSystemCurvesRemoved(object sender, CurvesRemovedEventArgs e)
        {
            m_pendingCurvesLock.EnterReadLock();

            try
            {
                if (ChartControl == null)
                {
                    // Queued as an entry with no additions, so the replay only removes these
                    // curves.
                    PendingAxisSystemDataNotifications.Add(new AxisSystemDataNotificationInfo(new Curve[] { }, e.Curves));
                }
                else
                {
                    RemoveAxisSystemDataCollection(e.Curves);
                }
            }
            finally
            {
                m_pendingCurvesLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Each axis id may be added once; the new chart axis is initialized at once, because
        /// Initialize has already run for the axes present then.
        /// </summary>
        private void OnAxisSystemAxisAdded(object sender, AxisAddedEventArgs e)
        {
            switch (e.AxisId)
            {
                case AxisId.CartesianX:
                    {
                        if (m_xChartAxis != null)
                        {
                            throw new InvalidOperationException("An axis with the specified Id is already registered.");
                        }

                        m_xChartAxis = CreateXChartAxis();
                        m_xChartAxis.Initialize();

                        break;
                    }

                case AxisId.CartesianY:
                    {
                        if (m_yChartAxis != null)
                        {
                            throw new InvalidOperationException("An axis with the specified Id is already registered.");
                        }

                        m_yChartAxis = CreateYChartAxis();
                        m_yChartAxis.Initialize();

                        break;
                    }

                case AxisId.CartesianZ:
                    {
                        if (ZChartAxis != null)
                        {
                            throw new InvalidOperationException("An axis with the specified Id is already registered.");
                        }

                        ZChartAxis = CreateZChartAxis();
                        ZChartAxis.Initialize();

                        break;
                    }

                default:
                    throw new NotSupportedException($"The specified axis {e.AxisId} is not recongnized.");
            }
        }

        /// <summary>
        /// Every case throws, so removing any axis from the axis system fails while this chart is
        /// subscribed.
        /// </summary>
        private static void OnAxisSystemAxisRemoved(object sender, AxisRemovedEventArgs e)
        {
            switch (e.AxisId)
            {
                case AxisId.CartesianX:
                    throw new InvalidOperationException("Can not remove the main X Axis. It is used to create the Chart itself. A chart without Axis is not possible.");

                case AxisId.CartesianY:
                    throw new InvalidOperationException("Can not remove the main Y Axis. It is used to create the Chart itself. A chart without Axis is not possible.");

                case AxisId.CartesianZ:
                    throw new InvalidOperationException("Can not remove the main Z Axis. It is used to create the Chart itself. A chart without Axis is not possible.");

                default:
                    throw new NotSupportedException($"The specified axis {e.AxisId} is not recongnized.");
            }
        }

        /// <summary>
        /// Detaches from the old data cursor and drops the cursor view before the plot model swaps
        /// cursors, so nothing stays bound to the old one.
        /// </summary>
        private void OnPlotModelBeforeDataCursorChanged(PlotModel plotModel, EventArgs e)
        {
            UnregisterDataCursorEvents();
            RemoveCursorView();
        }

        /// <summary>
        /// Completes the swap begun in OnPlotModelBeforeDataCursorChanged: the new cursor is
        /// subscribed and a cursor view built for it.
        /// </summary>
        private void OnPlotModelDataCursorChanged(PlotModel plotModel, EventArgs e)
        {
            RegisterDataCursorEvents();
            InitializeCursorView();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs e)
        {
            // Only the Separated display mode rebuilds the cursor view when the cursor's series
            // changes.
            if (m_axisSystem.PlotModel.DisplayMode == PlotDisplayMode.Separated)
            {
                InitializeCursorView();
            }
        }

        /// <summary>
        /// Unlike curve events, surface events are applied at once without queuing; the cursor view
        /// is removed only when ChartSeries is empty, whatever surfaces remain.
        /// </summary>
        private void OnAxisSystemSurfacesRemoved(object sender, EventArgs<IEnumerable<Surface>> e)
        {
            foreach (Surface surface in e.Data)
            {
                RemoveSurface(surface);
            }

            if (!ChartSeries.Select(s => s.AxisSystemData).Any())
            {
                RemoveCursorView();
            }
        }

        /// <summary>
        /// Uses the same cursor view rule as AddAxisSystemDataCollection, applied to the added
        /// surfaces' series.
        /// </summary>
        private void OnAxisSystemSurfacesAdded(object sender, EventArgs<IEnumerable<Surface>> e)
        {
            foreach (Surface surface in e.Data)
            {
                AddSurface(surface);
            }

            if (CursorView == null || (!Equals(CursorView.Series, CursorView.DataCursor.Series) && e.Data.Any(c => c.Series.Equals(CursorView.DataCursor.Series))))
            {
                InitializeCursorView();
            }
        }

        /// <summary>
        /// Senders that are not surfaces are ignored.
        /// </summary>
        private void OnSurfaceHasErrorChanged(AxisSystemData sender, EventArgs<bool> args)
        {
            if (sender is not Surface surface)
            {
                return;
            }

            try
            {
                // An upgradeable read lock is taken because the handlers below may upgrade to the
                // write lock through AddChartSurface or RemoveChartSurface; only one thread can
                // hold it at a time.
                m_chartSurfacesLock.EnterUpgradeableReadLock();

                // A surface not tracked here throws ArgumentException; the outer entry is kept
                // while the surface has an error, so clearing it can add chart surfaces again.
                if (!m_chartSurfaces.TryGetValue(surface, out Dictionary<ChartSeriesBaselineMode, ChartSurface> chartSeriesByBaselineMode))
                {
                    throw new ArgumentException("Can't find curve with given Axissystemdata ???");
                }

                // True means the surface now has an error: its chart surfaces are removed and
                // disposed, but the surface stays tracked. False rebuilds them from its current
                // dimensions and baseline mode.
                if (args.Data) // error
                {
                    HandleSurfaceRemoved(surface);
                }
                else // non error
                {
                    HandleSurfaceAdded(surface);
                }
            }
            finally
            {
                m_chartSurfacesLock.ExitUpgradeableReadLock();
            }
        }
    }
}
