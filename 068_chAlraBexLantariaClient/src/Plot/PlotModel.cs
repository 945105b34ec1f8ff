/*
 * Abstract plot model that keeps two sets of axis system elements, overlaid and separated, each
 * indexed by YAxisMode and guarded by its own reader-writer lock. DisplayMode and YAxisMode
 * together choose which element list is active, and readers get array or read-only copies taken
 * under the matching lock. The mode, zoom and zoom-group setters return early on an unchanged
 * value; otherwise they run Handle and Notify hooks in a fixed order around the field change.
 * Derived classes supply dimension ranges, axis system managers, default axis settings and the
 * supported data cursor types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using NotSupportedException = System.NotSupportedException;

namespace ch.AlraBex.Lantaria.Client.Plot;

public abstract partial class PlotModel : SeriesDocumentModel, IDataCursorOwner
{
    /// <summary>
    /// Names of the XML elements and attributes for the model's stored form. Axis items and axis
    /// system element items are both named "Item", and both y-axis mode attributes are "YAxisMode",
    /// so only the parent element tells them apart.
    /// </summary>
    private const string XML_ELEMENT_PLOT_MODEL = "PlotModel";
    private const string XML_ELEMENT_BASE = "Base";
    private const string XML_ELEMENT_AXES = "Axes";
    private const string XML_ELEMENT_AXIS_ITEM = "Item";
    private const string XML_ELEMENT_OVERLAID_SINGLE_AXIS_SYSTEM_ELEMENTS = "OverlaidSingleAxisSystemElements";
    private const string XML_ELEMENT_OVERLAID_GROUPED_BY_PHYSICAL_QUANTITY_AXIS_SYSTEM_ELEMENTS = "OverlaidGroupedByPhysicalQuantityAxisSystemElements";
    private const string XML_ELEMENT_OVERLAID_ONE_PER_CURVE_AXIS_SYSTEM_ELEMENTS = "OverlaidOnePerCurveAxisSystemElements";
    private const string XML_ELEMENT_SEPARATED_SINGLE_AXIS_SYSTEM_ELEMENTS = "SeparatedSingleAxisSystemElements";
    private const string XML_ELEMENT_SEPARATED_GROUPED_BY_PHYSICAL_QUANTITY_AXIS_SYSTEM_ELEMENTS = "SeparatedGroupedByPhysicalQuantityAxisSystemElements";
    private const string XML_ELEMENT_SEPARATED_ONE_PER_CURVE_AXIS_SYSTEM_ELEMENTS = "SeparatedOnePerCurveAxisSystemElements";
    private const string XML_ELEMENT_AXIS_SYSTEM_ELEMENT_ITEM = "Item";
    private const string XML_ATTRIBUTE_DATA_CURSOR_TYPE = "DataCursorType";
    private const string XML_ATTRIBUTE_DISPLAY_MODE = "DisplayMode";
    private const string XML_ATTRIBUTE_Y_AXIS_MODE = "YAxisMode";
    private const string XML_ATTRIBUTE_AXIS_SYSTEM_ELEMENT_ITEM_TYPE = "Type";
    private const string XML_ATTRIBUTE_ZOOM_MODE = "ZoomMode";
    private const string XML_ATTRIBUTE_ZOOM_SYNCHRONIZATION_PLOT_GROUP_NAME = "ZoomSynchronizationPlotGroupName";
    private const string XML_ATTRIBUTE_AXIS_ITEM_Y_AXIS_MODE = "YAxisMode";
    private const string XML_ATTRIBUTE_AXIS_ITEM_AXIS_POSITION_GROUP_ID = "AxisPositionGroupId";
    private const string XML_ATTRIBUTE_AXIS_ITEM_TYPE = "Type";

    /// <summary>
    /// Group name that means "synchronize with every plot". SynchronizeZoom reports true exactly
    /// when the current group name equals this value.
    /// </summary>
    private const string ZOOM_SYNCHRONIZATION_COMMON_PLOT_GROUP_NAME = "All";

    private readonly Dictionary<SeriesDimensionType, ZoomSyncAxisType> _seriesDimensionTypesRegisteredForZoomSyncDictionary = new Dictionary<SeriesDimensionType, ZoomSyncAxisType>();
    private readonly List<AxisPositionGroup> _axisPositionGroups;
    private readonly AxisGroupCollection _axis;
    /// <summary>
    /// Recursion is allowed, so a thread that already holds this lock can enter it again without
    /// throwing. The separated elements have their own lock, so the two lists can be read and
    /// rebuilt independently.
    /// </summary>
    private readonly ReaderWriterLockSlim _overlaidAxisSystemElementsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    private readonly ReaderWriterLockSlim _separatedAxisSystemElementsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    private IAxisSystemManager _overlaidAxisSystemManager;
    private IAxisSystemManager _separatedAxisSystemManager;
    private PlotDisplayMode _displayMode;
    private YAxisMode _yAxisMode;
    private readonly SeparatedModeProperties _separatedModeProperties;
    private readonly OverlaidModeProperties _overlaidModeProperties;

    private readonly AxisSystemElementCollection _overlaidAxisSystemElements;
    private readonly AxisSystemElementCollection _separatedAxisSystemElements;

    private ZoomMode _zoomMode;
    private bool _axisSystemRebuildInProgress;

    private readonly Dictionary<Guid, IValueAxisAutoScaleManager> _singleModeValueAxisAutoScaleManager;
    private readonly Dictionary<Tuple<Guid, Guid>, IValueAxisAutoScaleManager> _perCurveValueAxisAutoScaleManagers;
    private readonly Dictionary<Tuple<Guid, PhysicalQuantity>, IValueAxisAutoScaleManager> _perPhysicalQuantityValueAxisAutoScaleManagers;

    //Synchronization
    private string _zoomSynchronizationPlotGroupName;

    protected ReaderWriterLockSlim DataCursorLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    protected readonly IDictionary<Guid, HashSet<Guid>> PerCurveAxisSeriesMapping;
    /// <summary>
    /// Smart-loading counts for the data cursor. A selected curve loads twice as many items as an
    /// unselected one: 60 against 30 for variables, and 10 against 5 for other items.
    /// </summary>
    private const int DATA_CURSOR_SMART_LOADING_NB_VARIABLES_ITEMS_TO_LOAD_FOR_SELECTED_CURVE = 60;
    private const int DATA_CURSOR_SMART_LOADING_NB_VARIABLES_ITEMS_TO_LOAD_FOR_UNSELECTED_CURVE = 30;
    private const int DATA_CURSOR_SMART_LOADING_NB_OTHER_ITEMS_TO_LOAD_FOR_SELECTED_CURVE = 10;
    private const int DATA_CURSOR_SMART_LOADING_NB_OTHER_ITEMS_TO_LOAD_FOR_UNSELECTED_CURVE = 5;

    /// <summary>
    /// Sizes of the no-update range, in items: 20 for variables and 5 for other items.
    /// </summary>
    private const double DATA_CURSOR_SMART_LOADING_NB_VARIABLES_ITEMS_IN_NO_UPDATE_RANGE = 20;
    private const double DATA_CURSOR_SMART_LOADING_NB_OTHER_ITEMS_IN_NO_UPDATE_RANGE = 5;

    /// <summary>
    /// Initial display mode, y-axis mode and zoom synchronization come from the GeneralPlotSettings
    /// singleton. They are written straight to the fields, so no change hooks or events fire during
    /// construction. All collections are created before RegisterModeProperties and
    /// InitializeDataCursorSmartLoadingSettings run, so both calls can use them.
    /// </summary>
    protected PlotModel(string name, int dataCommandQueueCapacity)
        : base(name, dataCommandQueueCapacity)
    {
        PerCurveAxisSeriesMapping = new Dictionary<Guid, HashSet<Guid>>();

        _singleModeValueAxisAutoScaleManager = new Dictionary<Guid, IValueAxisAutoScaleManager>();

        _perCurveValueAxisAutoScaleManagers = new Dictionary<Tuple<Guid, Guid>, IValueAxisAutoScaleManager>();

        _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<Tuple<Guid, PhysicalQuantity>, IValueAxisAutoScaleManager>();

        _overlaidModeProperties = new OverlaidModeProperties();
        _separatedModeProperties = new SeparatedModeProperties();

        _axisPositionGroups = new List<AxisPositionGroup>();
        _axis = new AxisGroupCollection();

        _overlaidAxisSystemElements = new AxisSystemElementCollection();
        _separatedAxisSystemElements = new AxisSystemElementCollection();

        _displayMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.LayoutDisplayMode;
        _yAxisMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.LayoutYAxisMode;

        _dataCursorType = DataCursorType.NoDataCursor;

        _zoomMode = ZoomMode.FrameZoom;

        // The group name is set on the field, not through the private setter, so
        // HandleZoomSynchronizationPlotGroupNameChanged is not called here.
        _zoomSynchronizationPlotGroupName = GetZoomSynchronizationPlotGroupName(LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.SynchronizeZoom);

        RegisterModeProperties();

        InitializeDataCursorSmartLoadingSettings();
    }


    /// <summary>
    /// TryGetRange calls this with true, so its lookup also sees ranges of hidden chart dimensions.
    /// </summary>
    public abstract IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions);



    public abstract SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType);



    public abstract void ApplyDefaultAxisSettings(Axis axis);

    protected abstract bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup);

    public abstract SeriesDimensionType CursorSyncSeriesDimensionType { get; }

    public abstract SeriesDimensionType BaseDimensionType { get; }


    protected abstract IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode);

    public abstract IEnumerable<DataCursorType> SupportedDataCursorTypes { get; }

    public event EventHandler<AxisSystemElementsAddedEventArgs> OverlaidSingleAxisSystemElementsAdded;
    public event EventHandler<AxisSystemElementsAddedEventArgs> OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded;
    public event EventHandler<AxisSystemElementsAddedEventArgs> OverlaidOnePerCurveAxisSystemElementsAdded;

    public event EventHandler<AxisSystemElementsAddedEventArgs> SeparatedSingleAxisSystemElementsAdded;
    public event EventHandler<AxisSystemElementsAddedEventArgs> SeparatedGroupedByPhysicalQuantityAxisSystemElementsAdded;
    public event EventHandler<AxisSystemElementsAddedEventArgs> SeparatedOnePerCurveAxisSystemElementsAdded;


    public event EventHandler<AxisSystemElementsRemovedEventArgs> OverlaidSingleAxisSystemElementsRemoved;
    public event EventHandler<AxisSystemElementsRemovedEventArgs> OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved;
    public event EventHandler<AxisSystemElementsRemovedEventArgs> OverlaidOnePerCurveAxisSystemElementsRemoved;

    public event EventHandler<AxisSystemElementsRemovedEventArgs> SeparatedSingleAxisSystemElementsRemoved;
    public event EventHandler<AxisSystemElementsRemovedEventArgs> SeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved;
    public event EventHandler<AxisSystemElementsRemovedEventArgs> SeparatedOnePerCurveAxisSystemElementsRemoved;

    public event EventHandler AllOverlaidSingleAxisSystemElementsRemoved;
    public event EventHandler AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved;
    public event EventHandler AllOverlaidOnePerCurveAxisSystemElementsRemoved;

    public event EventHandler AllSeparatedSingleAxisSystemElementsRemoved;
    public event EventHandler AllSeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved;
    public event EventHandler AllSeparatedOnePerCurveAxisSystemElementsRemoved;

    public event EventHandler BeforeDisplayModeChanged;
    public event EventHandler DisplayModeChanged;
    public event EventHandler BeforeYAxisModeChanged;
    public event EventHandler YAxisModeChanged;

    public event EventHandler<PlotModel, EventArgs> ZoomModeChanged;

    public event EventHandler<PlotModel, SeriesDimensionTypeChangedEventArgs> SeriesDimensionTypeChanged;
    public event EventHandler<PlotModel, EventArgs> BaseDimensionTypeChanging;
    public event EventHandler<PlotModel, EventArgs> BaseDimensionTypeChanged;

    public event EventHandler<PlotModel, ZoomSyncEventArgs> AxisViewRangeChanged;
    public event EventHandler<PlotModel, EventArgs> PlotViewRangeChanged;
    public event EventHandler<PlotModel, ZoomSyncEventArgs> ZoomSynchronizationPlotGroupNameChanged;

    protected IAxisSystemManager OverlaidAxisSystemManager => _overlaidAxisSystemManager;

    protected IAxisSystemManager SeparatedAxisSystemManager => _separatedAxisSystemManager;

    protected AxisGroupCollection Axis => _axis;
    protected bool ZoomResetInProgress { get; set; }

    /// <summary>
    /// Builds a new filtered list on each access, keeping only series whose IsDataCursorSupported
    /// is true. Changing the returned list does not change DataSeries.
    /// </summary>
    public virtual IList<IDataSeries> DataCursorSeries => DataSeries.Where(s => s.IsDataCursorSupported).ToList();

    public PlotDisplayMode DisplayMode
    {
        get => _displayMode;
        // Order of steps: NotifyModelChanging, HandleBeforeDisplayModeChanged,
        // NotifyBeforeDisplayModeChanged, field assignment, HandleDisplayModeChanged,
        // NotifyDisplayModeChanged, NotifyModelChanged. Assigning the current value returns before
        // any of them runs.
        set
        {
            if (_displayMode == value)
            {
                return;
            }

            NotifyModelChanging();

            HandleBeforeDisplayModeChanged();
            try
            {
                NotifyBeforeDisplayModeChanged();
                _displayMode = value;
            }
            finally
            {
                // Runs in finally, so it runs even if a before-change subscriber throws. In that
                // case _displayMode keeps its old value, the exception then propagates, and
                // NotifyDisplayModeChanged and NotifyModelChanged are skipped.
                HandleDisplayModeChanged();
            }

            NotifyDisplayModeChanged();

            NotifyModelChanged();
        }
    }

    public YAxisMode YAxisMode
    {
        get => _yAxisMode;
        // Unlike DisplayMode, this setter has no NotifyModelChanging or NotifyModelChanged bracket
        // and no try/finally. If a before-change hook throws, the field keeps its old value and
        // the after-change hooks do not run.
        set
        {
            if (_yAxisMode == value)
            {
                return;
            }

            HandleBeforeYAxisModeChanged();
            NotifyBeforeYAxisModeChanged();

            _yAxisMode = value;

            HandleYAxisModeChanged();
            NotifyYAxisModeChanged();
        }
    }

    public SeparatedModeProperties SeparatedModeProperties => _separatedModeProperties;

    public OverlaidModeProperties OverlaidModeProperties => _overlaidModeProperties;

    public IEnumerable<AxisPositionGroup> AxisPositionGroups => _axisPositionGroups;

    public AxisSystemElementReadOnlyCollection OverlaidAxisSystemElements
    {
        get
        {
            _overlaidAxisSystemElementsLock.EnterReadLock();
            try
            {
                // The read-only copy is made under the lock, so callers can enumerate it after
                // the lock is gone while a rebuild changes the lists.
                return _overlaidAxisSystemElements.AsReadOnly();
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitReadLock();
            }
        }
    }

    public AxisSystemElementReadOnlyCollection SeparatedAxisSystemElements
    {
        // Follows the same pattern as OverlaidAxisSystemElements: the read-only collection is
        // built while the separated lock is held.
        get
        {
            _separatedAxisSystemElementsLock.EnterReadLock();
            try
            {
                return _separatedAxisSystemElements.AsReadOnly();
            }
            finally
            {
                _separatedAxisSystemElementsLock.ExitReadLock();
            }
        }
    }

    public IEnumerable<IAxisSystemElement> ActiveAxisSystemElements
    {
        get
        {
            // Picks the collection by display mode and the list by y-axis mode. For example,
            // Separated with OnePerCurve returns a copy of the separated OnePerCurve list. ToArray
            // copies inside the lock, so later rebuilds do not affect the returned array. Any
            // other display mode throws NotSupportedException.
            switch (_displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    _overlaidAxisSystemElementsLock.EnterReadLock();
                    try
                    {
                        return _overlaidAxisSystemElements[_yAxisMode].ToArray();
                    }
                    finally
                    {
                        _overlaidAxisSystemElementsLock.ExitReadLock();
                    }

                case PlotDisplayMode.Separated:
                    _separatedAxisSystemElementsLock.EnterReadLock();
                    try
                    {
                        return _separatedAxisSystemElements[_yAxisMode].ToArray();
                    }
                    finally
                    {
                        _separatedAxisSystemElementsLock.ExitReadLock();
                    }

                default:
                    throw new NotSupportedException($"The display mode {_displayMode} is not supported.");
            }
        }
    }

    public IEnumerable<IAxisSystemElement> AllAxisSystemElements
    {
        get
        {
            // Takes the overlaid lock first, then the separated lock, and releases them in that
            // same order.
            _overlaidAxisSystemElementsLock.EnterReadLock();
            _separatedAxisSystemElementsLock.EnterReadLock();
            try
            {
                // Union drops elements that appear in more than one of the six lists. ToArray runs
                // the deferred query while both read locks are still held; without it, the lists
                // would be enumerated after the locks are released.
                return _overlaidAxisSystemElements[YAxisMode.Single].Union(_overlaidAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity])
                                                                    .Union(_overlaidAxisSystemElements[YAxisMode.OnePerCurve])
                                                                    .Union(_separatedAxisSystemElements[YAxisMode.Single])
                                                                    .Union(_separatedAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity])
                                                                    .Union(_separatedAxisSystemElements[YAxisMode.OnePerCurve])
                                                                    .ToArray();
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitReadLock();
                _separatedAxisSystemElementsLock.ExitReadLock();
            }
        }
    }

    public ZoomMode ZoomMode
    {
        get => _zoomMode;
        set
        {
            // An unchanged value raises nothing. Otherwise NotifyModelChanging, the assignment,
            // NotifyZoomModeChanged and NotifyModelChanged run in that order.
            if (value.Equals(_zoomMode))
            {
                return;
            }

            NotifyModelChanging();

            _zoomMode = value;

            NotifyZoomModeChanged();

            NotifyModelChanged();
        }
    }

    public bool SynchronizeZoom
    {
        // True only for the common group name. A plot in any other group reports false here, even
        // though its zoom may still be synchronized within that group.
        get => ZoomSynchronizationPlotGroupName == ZOOM_SYNCHRONIZATION_COMMON_PLOT_GROUP_NAME;
        set
        {
            // Returns when the requested state matches the current state. Setting false on a plot
            // in a non-common group is therefore a no-op and leaves that group name unchanged.
            if (value.Equals(SynchronizeZoom))
            {
                return;
            }

            NotifyModelChanging();

            UpdateZoomSynchronizationPlotGroupName(value);

            NotifyModelChanged();
        }
    }

    public string ZoomSynchronizationPlotGroupName
    {
        get => _zoomSynchronizationPlotGroupName;
        // Only callable inside the class. HandleZoomSynchronizationPlotGroupNameChanged runs only
        // when the name actually changes, with ordinal string comparison.
        private set

        {
            if (_zoomSynchronizationPlotGroupName == value)
            {
                return;
            }

            _zoomSynchronizationPlotGroupName = value;
            HandleZoomSynchronizationPlotGroupNameChanged();
        }
    }

    public virtual IEnumerable<PlotDisplayMode> SupportedDisplayModes
    {
        get
        {
            // Builds a new list on each access. Derived plots override this to restrict which
            // display modes they offer.
            return new List<PlotDisplayMode> { PlotDisplayMode.Separated, PlotDisplayMode.Overlaid };
        }
    }


    /// <summary>
    /// Data cursor state. The three counters and ranges hold the smart-loading settings, and
    /// _lastDataCursorSyncEventArgs keeps the last cursor synchronization received.
    /// </summary>
    private int _countOfItemsToLoadForSelectedCurve;
    private int _countOfItemsToLoadAfterForUnselectedCurve;
    private double _nbItemsInNoUpdateRange;
    private ch.AlraBex.Lantaria.Client.Plot.DataCursor.DataCursor _dataCursor;
    private DataCursorType _dataCursorType;
    private CursorSyncEventArgs _lastDataCursorSyncEventArgs;

    /// <summary>
    /// The base plot never snaps; a derived plot overrides this to return true.
    /// </summary>
    public virtual bool SnapToPointOnIndex1
    {
        get => false;
    }


    /// <summary>
    /// HandleZoomResetting runs before any axis is reset and HandleZoomReset runs after the last
    /// one. Axes whose dimension type is Machine keep their view range. GetAxes is called with
    /// false.
    /// </summary>
    public void ResetZoom()
    {
        HandleZoomResetting();
        foreach (var axis in GetAxes(false).Where(a => !Equals(a.SeriesDimensionType, SeriesDimensionType.Machine)))
        {
            axis.ResetViewRange();
        }

        HandleZoomReset();
    }

    public void HandlePlotViewRangeChanged(bool notifyEvent = true)
    {
        if (ZoomResetInProgress)
        {
            //do net handle the plot view range when the zoom is reseting
            //becauseafter the last axis is reseted, this method is yet called 
            //and it might "break" the synchro (like setting zoom sync off or sth like that)
            return;
        }

        // The smart-loader update runs through MonitoredTask under its method name. It runs even
        // when notifyEvent is false; that flag only suppresses the PlotViewRangeChanged event.
        MonitoredTask.ExecuteTask(HandleZoomSmartLoaderConstraintsChanged, nameof(HandleZoomSmartLoaderConstraintsChanged));

        if (notifyEvent)
        {
            NotifyPlotViewRangeChanged();
        }
    }

    public ISeries1IndexDataLimitation GetDataLimitationForSeries(IDataSeries series)
    {
        // Searches only the active axis system elements. A curve matches when its adapter series
        // is the same object reference as series, and only CurveSeries1IndexAdapter adapters
        // count. Distinct removes repeated limitation objects, and FirstOrDefault returns null
        // when the series is not drawn in the active layout.
        return ActiveAxisSystemElements.SelectMany(a => a.AxisSystems).SelectMany(a => a.AxisSystemDataList)
                                       .OfType<Curve>().Where(c => ReferenceEquals(c.SeriesAdapter.Series, series))
                                       .Select(c => c.SeriesAdapter)
                                       .OfType<CurveSeries1IndexAdapter>()
                                       .Select(a => a.DataLimitation)
                                       .Distinct()
                                       .FirstOrDefault();
    }

    public virtual Axis GetSharedAxis(AxisId axisId, SubAreaComponentType subAreaComponentType, AxisType axisType)
    {
        var axisPosition = new AxisPosition(axisId, subAreaComponentType);
        // Single throws if no group, or more than one group, contains this axis id and sub-area
        // position.
        var axisPositionGroup = AxisPositionGroups.Single(epg => epg.AxisPositions.Contains(axisPosition));
        // Only groups shared across y-axis modes have one shared axis per type; any other group
        // throws InvalidOperationException.
        if (!axisPositionGroup.IsSharedAcrossYModes)
        {
            throw new InvalidOperationException("Multiple axis of the same position are not shared");
        }

        // Returns null when no shared axis has the given type in that group, and throws if more
        // than one does.
        return GetSharedAxes().SingleOrDefault(a => a.Type.Equals(axisType) && a.AxisPositionGroup == axisPositionGroup);
    }

    public bool TryGetRange(IDataSeries series, SeriesDimensionType dimensionType, out float minValue, out float maxValue)
    {
        // Only float ranges are considered, and the lookup matches on dimension type alone,
        // including hidden dimensions. More than one float range with the same dimension type
        // makes SingleOrDefault throw.
        var range = GetDimensionRanges(true).OfType<SeriesDimensionRange<float>>().SingleOrDefault(r => r.SeriesDimensionType.Equals(dimensionType));
        if (range is null)
        {
            // On a miss both outputs are NaN and the method returns false, so callers should check
            // the return value before using them.
            minValue = float.NaN;
            maxValue = float.NaN;
            return false;
        }
        else
        {
            minValue = range.MinValue;
            maxValue = range.MaxValue;
            return true;
        }
    }
}
