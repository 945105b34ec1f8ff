using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Base chart class. Partly implements the IChart interface.
    /// </summary>
    public abstract class Chart : ChartPageLayoutElementBase, ISubLayoutElement
    {
        #region Fields

        private const float MARGIN = 2f;

        private bool _visible;
        private IChartPageLayoutElement _parentElement;

        #endregion

        #region Events

        /// <inheritdoc />
        public event EventHandler VisibleChanged;

        /// <inheritdoc />
        public event EventHandler Resized;

        #endregion

        #region Properties
        
        /// <summary>
        /// Returns an enumeration of all the chart axes contained by the chart object.
        /// </summary>
        public abstract IEnumerable<ChartAxis> ChartAxes { get; }

        /// <summary>
        /// Gets the series dimension type of the chart.
        /// </summary>
        public abstract SeriesDimensionType SeriesDimensionType { get; }

        /// <summary>
        /// Gets the plot model associated to the chart.
        /// </summary>
        protected sealed override PlotModel PlotModel
        {
            // Null when no axis system was given, since the constructor accepts a null axis
            // system.
            get { return AxisSystem?.PlotModel; }
        }

        /// <summary>
        /// Returns the chart adapter associated to the chart.
        /// </summary>
        public IChartAdapter ChartAdapter { get; private set; }

        /// <summary>
        /// Returns the chart owner associated to the chart object.
        /// </summary>
        public IChartOwner Owner { get; }
        
        /// <summary>
        /// Gets the associated axis system.
        /// </summary>
        public AxisSystem.AxisSystem AxisSystem { get; }

        /// <summary>
        /// Gets a value indicating whether the chart must have a squared frame zoom.
        /// True if the zoom must be squared, False otherwise.
        /// </summary>
        public virtual bool ForceSquareFrameZoom
        {
            get { return false; }
        }
        
        /// <summary>
        /// Get an enumeration of ChartSeries associated to the chart.
        /// </summary>
        public IEnumerable<ChartSeries> ChartSeries
        {
            get
            {
                // The series are copied under the read lock, so callers enumerate a snapshot
                // rather than the live dictionaries.
                _chartSeriesLock.EnterReadLock();
                try
                {
                    return _chartSeries.Values.SelectMany(v => v.Values).ToList();
                }
                finally
                {
                    _chartSeriesLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// A chart nested in a parent element takes the control from the parent's layout, not from
        /// its own page layout.
        /// </summary>
        public ChartControl ChartControl
        {
            get
            {
                if (_parentElement != null)
                {
                    // Null when the parent is not attached to a layout yet.
                    return _parentElement.Layout?.ChartControl;
                }
                return ChartPageLayout?.ChartControl;
            }
        }

        /// <inheritdoc />
        public virtual bool Visible
        {
            get { return _visible; }
            set
            {
                // Assigning the current value does nothing, so no VisibleChanged event is raised.
                if (value != _visible)
                {
                    _visible = value;
                    UpdateChartElementsVisibility();
                }
            }
        }

        /// <inheritdoc />
        public float LeftLocationInPercent
        {
            // These layout properties forward to the adapter and throw until LoadChartAdapter has
            // run.
            get { return ChartAdapter.LeftLocationInPercent; }
            set { ChartAdapter.LeftLocationInPercent = value; }
        }

        /// <inheritdoc />
        public float TopLocationInPercent
        {
            get { return ChartAdapter.TopLocationInPercent; }
            set { ChartAdapter.TopLocationInPercent = value; }
        }

        /// <inheritdoc />
        public float HeightInPercent
        {
            get { return ChartAdapter.HeightInPercent; }
            set { ChartAdapter.HeightInPercent = value; }
        }

        /// <inheritdoc />
        public float WidthInPercent
        {
            get { return ChartAdapter.WidthInPercent; }
            set { ChartAdapter.WidthInPercent = value; }
        }

        /// <inheritdoc />
        public Margins Margins
        {
            get { return ChartAdapter.Margins; }
            set { ChartAdapter.Margins = value; }
        }

        /// <inheritdoc />
        public Margins Padding
        {
            get { return ChartAdapter.Padding; }
            set { ChartAdapter.Padding = value; }
        }

        /// <inheritdoc />
        public BoundsMode BoundsMode
        {
            get { return ChartAdapter.BoundsMode; }
            set { ChartAdapter.BoundsMode = value; }
        }
        
        /// <summary>
        /// Returns a value indicating whether or not the chart has a configuration error.
        /// </summary>
        public bool HasError { get; private set; }

        /// <summary>
        /// Returns the cursor view associated to the chart object.
        /// </summary>
        public ICursorView CursorView { get; private set; }

        /// <summary>
        /// Returns a value indicating whether the chart is building up a segmented spectrum (waterfall).
        /// </summary>
        public bool IsSegmented { get; }
        
        #endregion

        /// <summary>
        /// Gets the associated axis system.
        /// </summary>
        public override IAxisSystemElement AxisSystemElement
        {
            get { return AxisSystem; }
        }

        /// <summary>
        /// Switching parents moves the layout event subscriptions to the new parent, so a chart
        /// never listens to two parents at once.
        /// </summary>
        IChartPageLayoutElement ISubLayoutElement.Parent
        {
            get { return _parentElement; }
            set
            {
                if (_parentElement != null)
                {
                    UnregisterParentLayoutEvents();
                }

                _parentElement = value;

                if (_parentElement != null)
                {
                    RegisterParentLayoutEvents();
                }
            }
        }

        #region Init

        /// <summary>
        /// Creates a new instance of the <see cref="Chart"/> class.
        /// </summary>
        protected Chart(IChartOwner owner, AxisSystem.AxisSystem axisSystem, bool isSegmented = false)
        {
            // The owner is required because its events are registered at once; the axis system may
            // be null.
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }

            Owner = owner;
            AxisSystem = axisSystem;
            IsSegmented = isSegmented;

            // The header is computed before _visible is set, so ComputeHeaderText sees a hidden
            // chart here and returns null.
            UpdateHeader();
            _visible = true;

            RegisterChartOwnerEvents(Owner);
        }

        #endregion

        private readonly object _errorLock = new object();

        /// <summary>
        /// Holds one series per baseline mode for each axis system data; a key exists from
        /// AddAxisSystemData until RemoveAxisSystemData.
        /// </summary>
        private readonly Dictionary<AxisSystemData, Dictionary<ChartSeriesBaselineMode, ChartSeries>> _chartSeries = new Dictionary<AxisSystemData, Dictionary<ChartSeriesBaselineMode, ChartSeries>>();
        /// <summary>
        /// Recursion is allowed because the handlers called under this lock may call back into
        /// GetChartSeries or ChartSeries on the same thread.
        /// </summary>
        private readonly ReaderWriterLockSlim _chartSeriesLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly Logger _logger = LoggerProvider.GetLogger(new StackTrace().GetFrame(0).GetMethod().DeclaringType);

        /// <summary>
        /// A list where axis system data notifications for a chart which hasn't been attached to a layout are stored so that they can be sent to the chart when it gets attached to a layout.
        /// </summary>
        protected readonly List<AxisSystemDataNotificationInfo> PendingAxisSystemDataNotifications = new List<AxisSystemDataNotificationInfo>();

        /// <summary>
        /// Protects the cursor view from modifications to a cursor view instance while the cursor view is being read.
        /// </summary>
        protected readonly ReaderWriterLockSlim CursorViewLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        
        /// <summary>
        /// Returns the chart axis of an hit test result.
        /// </summary>
        /// <param name="hitTestResult">The hit test result.</param>
        /// <returns>The chart axis or null.</returns>
        public virtual ChartAxis GetChartAxis(HitTestResult hitTestResult)
        {
            return ChartAdapter.GetChartAxis(hitTestResult);
        }

        /// <summary>
        /// Initializes the chart.
        /// </summary>
        public virtual void Initialize()
        {
            UpdateErrorMessage();
        }

        /// <summary>
        /// Return an enumeration of the chart series associated to the specified axis system data.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        /// <returns>The enumeration of chart series.</returns>
        public IEnumerable<ChartSeries> GetChartSeries(AxisSystemData axisSystemData)
        {
            _chartSeriesLock.EnterReadLock();
            try
            {
                if (_chartSeries.TryGetValue(axisSystemData, out var dict))
                {
                    // The values of the inner dictionary are copied under the lock, so the caller
                    // reads a snapshot.
                    return dict.Values.ToList();
                }
                return Enumerable.Empty<ChartSeries>();
            }
            finally
            {
                _chartSeriesLock.ExitReadLock();
            }
        }
        
        /// <inheritdoc />
        public override void Refresh()
        {
            // A chart that has not been placed in a page layout cannot be sized, so the refresh is
            // skipped.
            if (ChartPageLayout != null)
            {
                AdjustToPageLayout();
            }
        }

        /// <summary>
        /// Handles the event when the parent element is attached to a layout.
        /// </summary>
        public void HandleParentAtachingToLayout()
        {
            HandleSelfOrParentAtachingToLayout();
        }

        /// <summary>
        /// Handles the event when the parent element is detached from a layout.
        /// </summary>
        public void HandleParentDetachedFromLayout()
        {
            HandleSelfOrParentDetachedFromLayout();
        }

        #region IDisposable impl

        /// <inheritdoc />
        public override void Dispose()
        {
            try
            {
                // The cursor view is disposed outside CursorViewLock, and the property keeps
                // pointing to the disposed instance.
                CursorView?.Dispose();

                _chartSeriesLock.EnterReadLock();
                KeyValuePair<AxisSystemData, Dictionary<ChartSeriesBaselineMode, ChartSeries>>[] chartSeries;
                try
                {
                    // The map is copied so series can be disposed and events unregistered without
                    // holding the lock.
                    chartSeries = _chartSeries.ToArray();
                }
                finally
                {
                    _chartSeriesLock.ExitReadLock();
                }

                foreach (var kvp in chartSeries)
                {
                    foreach (var seriesPair in kvp.Value)
                    {
                        seriesPair.Value.Dispose();
                    }

                    UnregisterAxisSystemDataEvents(kvp.Key);
                }

                // Clear runs without the write lock after the copy has been processed.
                _chartSeries.Clear();

                if (_parentElement != null)
                {
                    UnregisterParentLayoutEvents();
                }

                if (Owner != null)
                {
                    UnregisterChartOwnerEvents(Owner);
                }

                // Throws when no adapter was ever loaded; the catch logs this and base.Dispose
                // still runs.
                ChartAdapter.ChartResized -= OnChartAdapterChartResized;
                ChartAdapter.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
            finally
            {
                base.Dispose();
            }
        }

        #endregion

        #region Private\Protected methods

        /// <summary>
        /// Load the chart adapter by getting the one at the top of the factory stack.
        /// </summary>
        protected void LoadChartAdapter()
        {
            // The adapter can only be loaded once, because a second resize subscription would
            // duplicate events.
            if (ChartAdapter != null)
            {
                throw new NotSupportedException("The chart adapter factory manager has already been loaded.");
            }

            var adapter = ChartAdapterFactoryManager.Instance.CreateChartAdapter<IChartAdapter>(this);
            // The factory returns null when no adapter is registered for this concrete chart type.
            ChartAdapter = adapter ?? throw new NotSupportedException(@"No chart adapter factory found for chart type """ + GetType().FullName + @"""");
            ChartAdapter.ChartResized += OnChartAdapterChartResized;
        }

        /// <summary>
        /// Updates the visibility of the chart and its inner elements according to the chart visibility flag.
        /// </summary>
        protected virtual void UpdateChartElementsVisibility()
        {
            ChartAdapter.UpdateComponentVisibility();
            UpdateHeader();
            NotifyVisibleChanged();
        }

        /// <summary>
        /// Computes the header text of the chart.
        /// </summary>
        protected sealed override string ComputeHeaderText()
        {
            // Nested charts show no header of their own; this also covers hidden charts, charts
            // without an axis system, and a single-page single-cell layout with only one chart.
            if (_parentElement != null)
            {
                return null;
            }

            if (!_visible)
            {
                return null;
            }

            if (!(AxisSystem is AxisSystem.AxisSystem axisSystem))
            {
                return null;
            }

            var plotScheme = axisSystem.PlotModel;
            if (plotScheme.DisplayMode == PlotDisplayMode.Overlaid && plotScheme.OverlaidModeProperties.RowsPerPage == 1 &&
                plotScheme.OverlaidModeProperties.ColumnCount == 1)
            {
                return null;
            }

            IEnumerable<IDataSeries> enabledPlotSeries = plotScheme.GetAxisSystemElementSeries(axisSystem, plotScheme.YAxisMode);
            IEnumerable<IDataSeries> enabledSeries = plotScheme.Series.OfType<IDataSeries>();
            return ComputeHeaderText(Owner, enabledPlotSeries, enabledSeries);
        }

        /// <summary>
        /// Adds the axis system data to the axis system data collection.
        /// Also registers to events of data.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        protected void AddAxisSystemData(AxisSystemData axisSystemData)
        {
            // An upgradeable read lock is used so that the write lock taken by AddChartSeries in
            // the derived handler can be entered from the same thread.
            _chartSeriesLock.EnterUpgradeableReadLock();
            try
            {
                if (_chartSeries.ContainsKey(axisSystemData))
                {
                    throw new InvalidOperationException("The specified axis system data has already been inserted.");
                }
                // The empty inner dictionary must exist before HandleAxisSystemDataAdded runs,
                // because AddChartSeries throws without it.
                _chartSeries.Add(axisSystemData, new Dictionary<ChartSeriesBaselineMode, ChartSeries>());
                RegisterAxisSystemDataEvents(axisSystemData);

                // Data that is in error gets no series here; OnAxisSystemDataErrorChanged adds
                // them once the error clears.
                if (!axisSystemData.HasError)
                {
                    HandleAxisSystemDataAdded(axisSystemData);
                }

                // Axis colours are refreshed after the series change so that they match the data
                // just added.
                UpdateAxesColor();
            }
            finally
            {
                _chartSeriesLock.ExitUpgradeableReadLock();
            }
        }

        private void HandleAxisSystemDataApplySlowRollCompensationChanged(IEnumerable<ChartSeries> chartSeriesList)
        {
            // When slow roll compensation is applied update all values (except freeform interval series, since it should always have slow roll compensation disabled.).
            foreach (var chartSeries in chartSeriesList.Where(c => !c.BaselineMode.Equals(ChartSeriesBaselineMode.Measure)))
            {
                chartSeries.HandleApplySlowRollCompensationChanged();
            }
        }

        /// <summary>
        /// Removes the axis system data to the axis system data collection.
        /// Also removes the attached events.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        protected void RemoveAxisSystemData(AxisSystemData axisSystemData)
        {
            _chartSeriesLock.EnterWriteLock();
            try
            {
                if (!_chartSeries.ContainsKey(axisSystemData))
                {
                    throw new InvalidOperationException("The axis system data is not part of the axis system.");
                }

                // Events are unregistered first so that no handler runs on data that is half
                // removed.
                UnregisterAxisSystemDataEvents(axisSystemData);

                if (!axisSystemData.HasError)
                {
                    HandleAxisSystemDataRemoved(axisSystemData);
                }

                UpdateAxesColor();
                // The key is removed last, so RemoveChartSeries calls from
                // HandleAxisSystemDataRemoved still find their dictionary.
                _chartSeries.Remove(axisSystemData);
            }
            finally
            {
                _chartSeriesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Add a new chart series.
        /// </summary>
        /// <param name="chartSeries">The chart series</param>
        protected void AddChartSeries(ChartSeries chartSeries)
        {
            _chartSeriesLock.EnterWriteLock();
            try
            {
                var axisSystemData = chartSeries.AxisSystemData;
                if (!_chartSeries.TryGetValue(axisSystemData, out var dict))
                {
                    // Also thrown when the data was never added through AddAxisSystemData, not
                    // only when it is null.
                    throw new InvalidOperationException("AxisSystemData is null");
                }
                // Dictionary.Add throws when a series with the same baseline mode already exists
                // for this data.
                dict.Add(chartSeries.BaselineMode, chartSeries);
            }
            finally
            {
                _chartSeriesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// removes a chart series.
        /// </summary>
        /// <param name="chartSeries">The chart series</param>
        protected void RemoveChartSeries(ChartSeries chartSeries)
        {
            _chartSeriesLock.EnterWriteLock();
            try
            {
                var axisSystemData = chartSeries.AxisSystemData;
                if (!_chartSeries.TryGetValue(axisSystemData, out var dict))
                {
                    throw new InvalidOperationException("AxisSystemData is null");
                }
                // Removing a mode that is not present does nothing and does not throw.
                dict.Remove(chartSeries.BaselineMode);
            }
            finally
            {
                _chartSeriesLock.ExitWriteLock();
            }
        }
        
        /// <summary>
        /// Initializes the cursor view.
        /// </summary>
        protected void InitializeCursorView()
        {
            CursorViewLock.EnterWriteLock();
            try
            {
                // Any existing view is disposed first, so a hidden chart or an unready control
                // ends up with no cursor view.
                RemoveCursorView();

                if (!Visible)
                {
                    return;
                }

                DataCursor cursor = AxisSystem.PlotModel.DataCursor;
                // A view is only created when a data cursor exists, the control is ready and the
                // axis system is error free.
                if (cursor != null && ChartControl?.IsReady == true && !AxisSystem.HasError)
                {
                    CursorView = CursorViewFactoryManager.Instance.CreateCursorView(cursor, this);
                    if (CursorView != null)
                    {
                        HandleCursorViewInitialized();
                    }
                }
            }
            finally
            {
                CursorViewLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes the cursor view.
        /// </summary>
        protected void RemoveCursorView()
        {
            // The check under an upgradeable lock lets the write lock be entered from the same
            // thread, including from InitializeCursorView, which already holds the write lock.
            CursorViewLock.EnterUpgradeableReadLock();
            try
            {
                if (CursorView == null)
                {
                    return;
                }

                CursorViewLock.EnterWriteLock();
                try
                {
                    CursorView.Dispose();
                    CursorView = null;
                }
                finally
                {
                    CursorViewLock.ExitWriteLock();
                }
            }
            finally
            {
                CursorViewLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Updates the chart error state and error message.
        /// </summary>
        protected void UpdateErrorMessage()
        {
            // Only the flag and the message are guarded; the visibility update runs outside the
            // lock to keep adapter calls out of it.
            lock (_errorLock)
            {
                if (AxisSystem != null && AxisSystem.TryGetErrors(out var errors))
                {
                    HasError = true;
                    // Several errors are shown one per line, for example two errors give two
                    // lines.
                    var concatenatedError = string.Join(Environment.NewLine, errors);
                    ChartAdapter.SetErrorMessage(concatenatedError);
                }
                else
                {
                    HasError = false;
                }
            }

            UpdateChartElementsVisibility();
        }

        /// <summary>
        /// Updates the color of all axes in the chart to the currently registered color in the color map.
        /// </summary>
        protected void UpdateAxesColor()
        {
            // Only value axis have a known color on chart axes.
            foreach (var valueAxis in ChartAxes.OfType<ChartValueAxis>())
            {
                valueAxis.UpdateColor();
            }
        }

        /// <inheritdoc />
        protected override void HandleAttachingToLayout()
        {
            HandleSelfOrParentAtachingToLayout();
            // Attaching runs first, so that the chart is registered with the control before its
            // bounds are set.
            AdjustToPageLayout();
        }

        /// <inheritdoc />
        protected override void HandleDetachingFromLayout()
        {
            // Nothing to do
        }

        /// <inheritdoc />
        protected override void HandleDetachedFromLayout()
        {
            HandleSelfOrParentDetachedFromLayout();
        }

        /// <inheritdoc />
        protected override void HandleElementMoved()
        {
            AdjustToPageLayout();
        }

        /// <inheritdoc />
        protected override void HandleLayoutModified()
        {
            AdjustToPageLayout();
        }

        /// <inheritdoc />
        protected override void HandleChartControlResize()
        {
            AdjustToPageLayout();
        }

        /// <inheritdoc />
        protected override void HandleSeriesNameManagerCommonPathChanged()
        {
            UpdateHeader();
        }

        /// <inheritdoc />
        protected override void HandleBeginModification()
        {
            ChartAdapter.BeginUpdate();
        }

        /// <inheritdoc />
        protected override void HandleEndModification()
        {
            ChartAdapter.EndUpdate();
        }

        /// <inheritdoc />
        protected override IEnumerable<Chart> GetCharts()
        {
            return new[] { this };
        }

        #endregion

        #region EventHandlers

        #region Parent layout event handlers

        private void OnParentElementAttachedToLayout(object sender, EventArgs e)
        {
            NotifyAttachedToLayout();
        }

        private void OnParentElementDetachingFromLayout(object sender, EventArgs e)
        {
            NotifyDetachingFromLayout();
        }

        private void OnParentElementDetachedFromLayout(object sender, EventArgs e)
        {
            NotifyDetachedFromLayout();
        }

        #endregion

        #region Private methods

        private void OnAxisSystemDataBaselineModeChanged(AxisSystemData axisSystemData, EventArgs eventArgs)
        {
            if (axisSystemData == null)
                return;

            _chartSeriesLock.EnterUpgradeableReadLock();
            try
            {
                // Events for data that has already been removed from this chart are ignored.
                if (!_chartSeries.TryGetValue(axisSystemData, out Dictionary<ChartSeriesBaselineMode, ChartSeries> dict))
                {
                    return;
                }

                HandleAxisSystemDataBaselineModeChanged(axisSystemData);
            }
            finally
            {
                _chartSeriesLock.ExitUpgradeableReadLock();
            }
        }

        private void OnAxisSystemDataApplySlowRollCompensationChanged(AxisSystemData axisSystemData, EventArgs args)
        {
            if (axisSystemData == null)
                return;

            _chartSeriesLock.EnterReadLock();
            try
            {
                if (!_chartSeries.TryGetValue(axisSystemData, out Dictionary<ChartSeriesBaselineMode, ChartSeries> dict))
                {
                    return;
                }

                HandleAxisSystemDataApplySlowRollCompensationChanged(dict.Values);
            }
            finally
            {
                _chartSeriesLock.ExitReadLock();
            }
        }

        private void OnAxisSystemErrorChanged(AxisSystem.AxisSystem sender, EventArgs args)
        {
            // An axis system in error loses its cursor view, and the view is rebuilt once the
            // error clears.
            if (AxisSystem.HasError)
            {
                RemoveCursorView();
            }
            else
            {
                InitializeCursorView();
            }

            UpdateErrorMessage();
        }

        private void OnAxisSystemDataErrorChanged(AxisSystemData axisSystemData, EventArgs<bool> args)
        {
            if (axisSystemData == null)
                return;

            _chartSeriesLock.EnterUpgradeableReadLock();
            try
            {
                if (!_chartSeries.TryGetValue(axisSystemData, out Dictionary<ChartSeriesBaselineMode, ChartSeries> dict))
                {
                    // Unlike the other handlers this one throws for unknown data, because the
                    // subscription exists only while the data is registered.
                    throw new ArgumentException("The specified axis system data is not referenced in the chart.");
                }

                // Data that enters an error loses its series, and data that leaves the error gets
                // them built again.
                if (args.Data)
                {
                    HandleAxisSystemDataRemoved(axisSystemData);
                }
                else
                    HandleAxisSystemDataAdded(axisSystemData);
            }
            finally
            {
                _chartSeriesLock.ExitUpgradeableReadLock();
            }
        }

        private void OnChartAdapterChartResized(object sender, EventArgs e)
        {
            Resized?.Invoke(this, e);
        }

        private void NotifyVisibleChanged()
        {
            VisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forces the chart to take into account the new page layout and update the chart location and size.
        /// </summary>
        private void AdjustToPageLayout()
        {
            // Sizes are percentages of the whole control with all pages stacked vertically; for
            // example 2 columns, 3 pages and 2 rows per page give a width of 50 and a height of
            // 100/6 ≈ 16.67.
            float columnWidth = 100f / ChartPageLayout.ColumnCount;
            float rowHeight = 100f / (ChartPageLayout.PageCount * ChartPageLayout.RowsPerPage);
            // Row is counted across all pages, so the top offset already includes the pages above.
            float topMargin = Row * rowHeight;

            WidthInPercent = columnWidth;
            HeightInPercent = rowHeight;
            TopLocationInPercent = topMargin;
            LeftLocationInPercent = Column * WidthInPercent;
            BoundsMode = BoundsMode.Stretch;
            // The vertical margin is divided by the page count so that it keeps its visible size
            // when the pages are stacked; with 4 pages the top and bottom margins are 0.5.
            Margins = Margins.CreateRelativeMargins(MARGIN, MARGIN / ChartPageLayout.PageCount,
                MARGIN, MARGIN / ChartPageLayout.PageCount);
        }

        /// <summary>
        /// Handles chart operations required when the chart or its parent is attached to a chart layout.
        /// </summary>
        protected virtual void HandleSelfOrParentAtachingToLayout()
        {
            // ChartControl is dereferenced without a null check, so a layout or parent with a
            // control is required here, unlike on detach.
            ChartControl.AddChart(this);
            ChartAdapter.HandleChartAttachedToLayout();
            UpdateErrorMessage();
        }

        /// <summary>
        /// Handles chart operations required when the chart or its parent is detached from a chart layout.
        /// </summary>
        protected virtual void HandleSelfOrParentDetachedFromLayout()
        {
            // The adapter is detached before the chart is removed from the control, the reverse of
            // the attach order.
            ChartAdapter.HandleChartDetachedFromLayout();
            ChartControl?.RemoveChart(this);
        }
        
        /// <summary>
        /// Registers to layout events.
        /// </summary>
        private void RegisterParentLayoutEvents()
        {
            if (_parentElement == null)
            {
                return;
            }
            _parentElement.AttachedToLayout += OnParentElementAttachedToLayout;
            _parentElement.DetachingFromLayout += OnParentElementDetachingFromLayout;
            _parentElement.DetachedFromLayout += OnParentElementDetachedFromLayout;
        }

        /// <summary>
        /// Unregisters to layout events.
        /// </summary>
        private void UnregisterParentLayoutEvents()
        {
            if (_parentElement == null)
            {
                return;
            }
            _parentElement.AttachedToLayout -= OnParentElementAttachedToLayout;
            _parentElement.DetachingFromLayout -= OnParentElementDetachingFromLayout;
            _parentElement.DetachedFromLayout -= OnParentElementDetachedFromLayout;
        }

        /// <summary>
        /// Register to axis system data events (BaselineModeChanged, ApplySlowRollCompensationChanged, ErrorChanged).
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        private void RegisterAxisSystemDataEvents(AxisSystemData axisSystemData)
        {
            if (axisSystemData == null)
                return;
            axisSystemData.BaselineModeChanged += OnAxisSystemDataBaselineModeChanged;
            axisSystemData.ApplySlowRollCompensationChanged += OnAxisSystemDataApplySlowRollCompensationChanged;
            axisSystemData.ErrorChanged += OnAxisSystemDataErrorChanged;
        }

        /// <summary>
        /// Unregister from axis system data events (BaselineModeChanged, ApplySlowRollCompensationChanged, ErrorChanged).
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        private void UnregisterAxisSystemDataEvents(AxisSystemData axisSystemData)
        {
            if (axisSystemData == null)
                return;
            axisSystemData.BaselineModeChanged -= OnAxisSystemDataBaselineModeChanged;
            axisSystemData.ApplySlowRollCompensationChanged -= OnAxisSystemDataApplySlowRollCompensationChanged;
            axisSystemData.ErrorChanged -= OnAxisSystemDataErrorChanged;
        }

        #endregion

        #endregion

        #region Methods to implement

        /// <summary>
        /// Method to be called when an axis system data is added.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        protected abstract void HandleAxisSystemDataAdded(AxisSystemData axisSystemData);

        /// <summary>
        /// Method to be called when an axis system data is removed.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        protected abstract void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData);

        /// <summary>
        /// Method to be called when an axis system data baseline mode changed.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        protected abstract void HandleAxisSystemDataBaselineModeChanged(AxisSystemData axisSystemData);

        /// <summary>
        /// Method to be called when the cursor view has been initialized.
        /// </summary>
        protected virtual void HandleCursorViewInitialized()
        {
            // Nothing to do here
        }

        #endregion

        #region Virtual methods

        /// <summary>
        /// Registers to axis system events (ErrorChanged).
        /// </summary>
        protected virtual void RegisterAxisSystemEvents()
        {
            // Derived charts must call this themselves; the constructor only registers the owner
            // events.
            if (AxisSystem == null)
                return;
            AxisSystem.ErrorChanged += OnAxisSystemErrorChanged;
        }

        /// <summary>
        /// Unregister from axis system events (ErrorChanged).
        /// </summary>
        protected virtual void UnregisterAxisSystemEvents()
        {
            if (AxisSystem == null)
                return;
            AxisSystem.ErrorChanged -= OnAxisSystemErrorChanged;
        }

        #endregion
    }
}
