/*
 * Wraps a PlotModel and the PlotDataManager passed to the constructor, exposing plot state to the
 * view as properties that raise change events and forwarding layout, zoom, data cursor and series
 * commands to the model. Most setters compare with the stored value and return early, so their
 * events fire only on real changes; QualityErrors and IsDisplayed are the exceptions. Zoom mode
 * changes travel the other way: the model raises ZoomModeChanged, which is subscribed in the
 * constructor, removed in Dispose and re-raised here as ActiveZoomModeChanged. Baseline, slow-roll
 * and DC gap operations throw NotSupportedException here, and the polar view model overrides the
 * first two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotViewModel : BasePlotViewModel
    {
        #region Constants
        /// <summary>
        /// Passed unchanged to every Axis.ZoomIn and Axis.ZoomOut call; the two values are
        /// reciprocals, so one ZoomIn followed by one ZoomOut hands the axes 0.5 and then 2.0.
        /// </summary>
        private const float ZOOM_IN_FACTOR = 0.5f;
        private const float ZOOM_OUT_FACTOR = 2.0f;
        #endregion

        #region Fields

        /// <summary>
        /// Guards every read and write of m_pauseCounter in AddPause, RemovePause and IsInPause.
        /// </summary>
        private readonly object m_pauseCounterLock = new object();

        /// <summary>
        /// Holds the range exactly as assigned; conversion happens only in the getter, so this
        /// field keeps the unconverted timestamps.
        /// </summary>
        private TimeRange m_globalTimeRange;
        private bool m_useHardwareAcceleration;
        private PlotAction m_activePlotAction;
        private LantariaQuality m_globalQuality;
        private IEnumerable<string> m_qualityErrors;
        /// <summary>
        /// Nesting count of pauses: each AddPause is meant to be matched by one RemovePause, and
        /// IsInPause is true while the count is nonzero, e.g. two AddPause calls and one
        /// RemovePause leave it at 1, still paused.
        /// </summary>
        private int m_pauseCounter;

        private bool m_isDisplayed;
        /// <summary>
        /// Starts true, so the first UpdatePlotExportOptions raises ExportEnabledChanged only if
        /// the model reports that it cannot be exported.
        /// </summary>
        private bool m_exportEnabled = true;
        private bool m_enabled;
        #endregion

        #region Events

        public event EventHandler ActivePlotActionChanged;
        public event EventHandler QualityErrorsChanged;
        public event EventHandler ActiveZoomModeChanged;
        public event EventHandler GlobalQualityChanged;
        public event EventHandler GlobalTimeRangeChanged;
        public event EventHandler ExportEnabledChanged;
        public event EventHandler EnabledChanged;

        #endregion

        #region Properties

        public override TimeRange GlobalTimeRange
        {
            get
            {
                // Builds a new TimeRange on every read, with Min and Max passed through the time
                // zone reference manager, so each caller gets a fresh object holding converted
                // timestamps.
                return m_globalTimeRange == null
	                ? null
	                : new TimeRange(TimestampTimeZoneReferenceManager.Instance.Convert(m_globalTimeRange.Min),
		                TimestampTimeZoneReferenceManager.Instance.Convert(m_globalTimeRange.Max));
            }
            set
            {
                // Two nulls count as equal, and two non-null ranges are compared with Equals
                // against the stored unconverted value; only a real change stores the value and
                // raises GlobalTimeRangeChanged.
                if ((value == null && m_globalTimeRange == null) || (value != null && m_globalTimeRange != null && value.Equals(m_globalTimeRange)))
                {
                    return;
                }

                m_globalTimeRange = value;
                NotifyGlobalTimeRangeChanged();
            }
        }

        public virtual string GlobalTimeRangeAdditionalInformation
        {
            get { return string.Empty; }
        }

        public PlotModel PlotModel { get; private set; }

        /// <summary>
        /// Exposes the same PlotModel through the base type's Model property.
        /// </summary>
        public override SeriesDocumentModel Model
        {
            get { return PlotModel; }
        }

        public override IPlotExporter PlotExporter
        {
            get { return null; }
        }

        public virtual bool UseTimeRangeController
        {
            get { return true; }
        }

        public virtual bool AllowSeverityLevel
        {
            get { return false; }
        }

        public PlotDataManager PlotDataManager { get; private set; }

        public bool UseHardwareAcceleration
        {
            get { return m_useHardwareAcceleration; }
            set
            {
                if (m_useHardwareAcceleration == value)
                {
                    return;
                }

                m_useHardwareAcceleration = value;
                UseHardwareAcceleration = m_useHardwareAcceleration;
            }
        }

        public virtual PlotAction ActivePlotAction
        {
            get { return m_activePlotAction; }
            set
            {
                if (value.Equals(m_activePlotAction))
                {
                    return;
                }

                m_activePlotAction = value;
                NotifyActivePlotActionChanged();
            }
        }

        public LantariaQuality GlobalQuality
        {
            get { return m_globalQuality; }
            set
            {
                if (value.Equals(m_globalQuality))
                {
                    return;
                }

                m_globalQuality = value;
                NotifyGlobalQualityChanged();
            }
        }

        public virtual bool UpdateQualityOnGlobalTimeRangeChange
        {
            get { return false; }
        }

        public HierarchicalNameManager HierarchicalNameManager
        {
            get { return PlotModel.HierarchicalNameManager; }
        }

        public ZoomMode ActiveZoomMode
        {
            get
            {
                return PlotModel.ZoomMode;
            }
            set
            {
                // The zoom mode lives in the model; no event is raised here, because the model's
                // ZoomModeChanged handler re-raises it as ActiveZoomModeChanged.
                if (value.Equals(PlotModel.ZoomMode))
                {
                    return;
                }

                PlotModel.ZoomMode = value;
            }
        }

        public bool PanningToolSelected { get; set; }

        public IEnumerable<string> QualityErrors
        {
            get
            {
                return m_qualityErrors;
            }
            set
            {
                // No equality check: every assignment raises QualityErrorsChanged, even when the
                // same sequence is assigned again.
                m_qualityErrors = value;
                QualityErrorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual bool DisplayDecimation
        {
            get { return true; }
        }

        public bool IsDisplayed
        {
            get
            {
                return m_isDisplayed;
            }
            set
            {
                // No equality check either, so each assignment pushes Active to the model and
                // reruns the smart-loader constraint handling; smart loading is updated first only
                // when the plot becomes displayed.
                m_isDisplayed = value;
                PlotModel.Active = m_isDisplayed;
                if (m_isDisplayed)
                {
                    PlotModel.UpdateSmartLoading();
                }

                PlotModel.HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        public bool ExportEnabled
        {
            get
            {
                return m_exportEnabled;
            }
            set
            {
                if (value != m_exportEnabled)
                {
                    m_exportEnabled = value;
                    ExportEnabledChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                if (value != m_enabled)
                {
                    m_enabled = value;
                    EnabledChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public virtual bool CanZoom
        {
            get { return true; }
        }

        public virtual bool CanPan
        {
            get { return true; }
        }

        #endregion

        protected PlotViewModel(PlotDataManager plotDataManager,
                                bool useHardwareAcceleration,
                                PlotModel plotModel)
        {
            // PlotModel must be assigned before RegisterPlotModelEvents, which subscribes to its
            // ZoomModeChanged; the initial Zoom action is written to the field directly, so
            // ActivePlotActionChanged is not raised during construction.
            PlotDataManager = plotDataManager;
            UseHardwareAcceleration = useHardwareAcceleration;
            PlotModel = plotModel;
            RegisterPlotModelEvents();

            m_activePlotAction = PlotAction.Zoom;
        }

        #region Public methods

        public void UpdatePlotExportOptions()
        {
            // Goes through the ExportEnabled setter, so ExportEnabledChanged fires only when the
            // model's answer differs from the current value.
            ExportEnabled = PlotModel.CanBeExported();
        }

        public void ChangeLayout(int rowsCount, int columnsCount)
        {
            // Data command processing stays paused while both layout properties change; the
            // finally block resumes it on every exit, including the returns inside the switch and
            // the NotSupportedException for any other display mode.
            PlotModel.PauseDataCommandProcessing();

            try
            {
                switch (PlotModel.DisplayMode)
                {
                    case PlotDisplayMode.Overlaid:
                        PlotModel.OverlaidModeProperties.RowsPerPage = rowsCount;
                        PlotModel.OverlaidModeProperties.ColumnCount = columnsCount;
                        return;
                    case PlotDisplayMode.Separated:
                        PlotModel.SeparatedModeProperties.RowsPerPage = rowsCount;
                        PlotModel.SeparatedModeProperties.ColumnCount = columnsCount;
                        return;
                    default:
                        throw new NotSupportedException($"The DisplayMode {PlotModel.DisplayMode} is not supported.");
                }
            }
            finally
            {
                PlotModel.ResumeDataCommandProcessing();
            }
        }

        public void InverseSynchronizeZoomValue()
        {
            PlotModel.SynchronizeZoom = !PlotModel.SynchronizeZoom;
        }

        public void RemoveAllSeries()
        {
            PlotModel.RemoveAllSeries();
        }

        public virtual void SetBaseline()
        {
            throw new NotSupportedException("SetBaseline is only supported in polar plots.");
        }

        public virtual void SetSlowRolls()
        {
            throw new NotSupportedException("SetSlowRolls is only supported in polar plots.");
        }

        public virtual void SetDcGapReferences()
        {
            throw new NotSupportedException("SetDcGapReferences is only supported in bode plots.");
        }

        #endregion

        #region Public methods

        public void NotifyGlobalTimeRangeChanged()
        {
            GlobalTimeRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual IEnumerable<string> GetGlobalQualityErrors()
        {
            // Flattens the errors of every data series and drops duplicates, so an error reported
            // by three series appears once.
            return PlotModel.DataSeries.SelectMany(s => s.GetQualityErrors()).Distinct();
        }

        public void AddPause()
        {
            lock (m_pauseCounterLock)
            {
                m_pauseCounter++;
            }
        }

        public bool IsInPause()
        {
            lock (m_pauseCounterLock)
            {
                return m_pauseCounter != 0;
            }
        }

        public void RemovePause()
        {
            lock (m_pauseCounterLock)
            {
                m_pauseCounter--;
            }
        }

        #endregion

        #region Public methods

        public void ToggleDualDataCursor()
        {
            // A dual cursor always becomes single; any other type becomes dual only if the model
            // supports dual cursors, otherwise the cursor type stays as it is.
            if (PlotModel.DataCursorType.Equals(DataCursorType.DualDataCursor))
            {
                PlotModel.DataCursorType = DataCursorType.SingleDataCursor;
            }
            else if (PlotModel.SupportedDataCursorTypes.Contains(DataCursorType.DualDataCursor))
            {
                PlotModel.DataCursorType = DataCursorType.DualDataCursor;
            }
        }

        public void ZoomIn()
        {
            if (!CanZoom)
            {
                return;
            }

            // This LINQ query is lazy and is evaluated again by Any and by each later enumeration
            // of the axis queries; with no Cartesian 2D system among the active elements nothing
            // is zoomed and the smart loader is not notified.
            IEnumerable<Cartesian2DAxisSystem> cartesianAxisSystems = PlotModel.ActiveAxisSystemElements.SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>();
            if (!cartesianAxisSystems.Any())
            {
                return;
            }

            // An X axis shared by two axis systems appears twice in this sequence; the Distinct
            // calls below make it zoom once rather than twice.
            IEnumerable<Axis> xAxes = cartesianAxisSystems.Select(a => a.XAxis);
            IEnumerable<Axis> yAxes = cartesianAxisSystems.SelectMany(a => a.YAxes);

            switch (PlotModel.ZoomMode)
            {
                case ZoomMode.FrameZoom:
                    // Frame zoom scales both directions; Union already drops duplicates, so an
                    // axis found both as an X axis and as a Y axis is zoomed only once.
                    foreach (Axis axis in xAxes.Union(yAxes).Distinct())
                    {
                        axis.ZoomIn(ZOOM_IN_FACTOR);
                    }
                    break;

                case ZoomMode.VerticalZoom:
                    foreach (Axis yAxis in yAxes.Distinct())
                    {
                        yAxis.ZoomIn(ZOOM_IN_FACTOR);
                    }
                    break;

                case ZoomMode.HorizontalZoom:
                    foreach (Axis xAxis in xAxes.Distinct())
                    {
                        xAxis.ZoomIn(ZOOM_IN_FACTOR);
                    }
                    break;

                default:
                    throw new NotSupportedException($"The zoom mode {PlotModel.ZoomMode} is not supported.");
            }

            // Reached only after at least one axis group was zoomed; MonitoredTask.ExecuteTask
            // receives a message naming the method for the case that it fails.
            MonitoredTask.ExecuteTask(() => PlotModel.HandleZoomSmartLoaderConstraintsChanged(), $"Task <{nameof(PlotModel.HandleZoomSmartLoaderConstraintsChanged)}> could not handle zoom in.");
        }

        public void ZoomOut()
        {
            if (!CanZoom)
            {
                return;
            }

            // Same selection, early exits and de-duplication as ZoomIn, with ZOOM_OUT_FACTOR
            // passed to Axis.ZoomOut instead.
            IEnumerable<Cartesian2DAxisSystem> cartesianAxisSystems = PlotModel.ActiveAxisSystemElements.SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>();
            if (!cartesianAxisSystems.Any())
            {
                return;
            }

            IEnumerable<Axis> xAxes = cartesianAxisSystems.Select(a => a.XAxis);
            IEnumerable<Axis> yAxes = cartesianAxisSystems.SelectMany(a => a.YAxes);

            switch (PlotModel.ZoomMode)
            {
                case ZoomMode.FrameZoom:
                    foreach (Axis axis in xAxes.Union(yAxes).Distinct())
                    {
                        axis.ZoomOut(ZOOM_OUT_FACTOR);
                    }
                    break;

                case ZoomMode.VerticalZoom:
                    foreach (Axis yAxis in yAxes.Distinct())
                    {
                        yAxis.ZoomOut(ZOOM_OUT_FACTOR);
                    }
                    break;

                case ZoomMode.HorizontalZoom:
                    foreach (Axis xAxis in xAxes.Distinct())
                    {
                        xAxis.ZoomOut(ZOOM_OUT_FACTOR);
                    }
                    break;

                default:
                    throw new NotSupportedException($"The zoom mode {PlotModel.ZoomMode} is not supported.");
            }

            MonitoredTask.ExecuteTask(() => PlotModel.HandleZoomSmartLoaderConstraintsChanged(), $"Task <{nameof(PlotModel.HandleZoomSmartLoaderConstraintsChanged)}> could not handle zoom out.");
        }

        public virtual void ResetZoom()
        {
	        // CanZoom is virtual; a derived class returning false turns ZoomIn, ZoomOut and
	        // ResetZoom into no-ops.
	        if (!CanZoom)
	        {
		        return;
	        }

	        PlotModel.ResetZoom();
        } 

        #endregion

        #region Overrides of BasePlotViewModel

        public override void Dispose()
        {
            // Unsubscribes from the model's ZoomModeChanged before base disposal, so the model no
            // longer holds this handler afterwards.
            UnregisterPlotModelEvents();
            base.Dispose();
        }

        #endregion

        public virtual Dictionary<LantariaQuality, int> GetSeriesQualities(IDataSeries series)
        {
            // One entry for every quality in LantariaQualityHelper.QualitiesList, including qualities
            // with a count of zero, so callers can index any quality.
            return LantariaQualityHelper.QualitiesList.ToDictionary(quality => quality, series.GetQualityCount);
        }

        public virtual string GetDimensionName(SeriesDimensionType seriesDimensionType)
        {
            // Returns the dimension's own name; being virtual, a derived view model can supply a
            // different label.
            return seriesDimensionType.Name;
        }

        #region Protected methods

        protected void ResetGlobalTimeRange()
        {
            // Clears the field directly, so unlike the GlobalTimeRange setter it raises no
            // GlobalTimeRangeChanged.
            m_globalTimeRange = null;
        }

        #endregion

        #region Private methods

        private void RegisterPlotModelEvents()
        {
            PlotModel.ZoomModeChanged += OnPlotModelOnZoomModeChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            PlotModel.ZoomModeChanged -= OnPlotModelOnZoomModeChanged;
        }

        private void NotifyActivePlotActionChanged()
        {
            ActivePlotActionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyActiveZoomModeChanged()
        {
            ActiveZoomModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyGlobalQualityChanged()
        {
            GlobalQualityChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void ToggleSingleDataCursor()
        {
            // From no cursor it switches to a single cursor only if the model supports one; from
            // any other type, single or dual, it removes the cursor.
            if (PlotModel.DataCursorType.Equals(DataCursorType.NoDataCursor))
            {
                if (PlotModel.SupportedDataCursorTypes.Contains(DataCursorType.SingleDataCursor))
                {
                    PlotModel.DataCursorType = DataCursorType.SingleDataCursor;
                }
            }
            else
            {
                PlotModel.DataCursorType = DataCursorType.NoDataCursor;
            }
        }

        #endregion

        #region Event handlers

        private void OnPlotModelOnZoomModeChanged(PlotModel sender, EventArgs args)
        {
            NotifyActiveZoomModeChanged();
        }

        #endregion
    }
}
