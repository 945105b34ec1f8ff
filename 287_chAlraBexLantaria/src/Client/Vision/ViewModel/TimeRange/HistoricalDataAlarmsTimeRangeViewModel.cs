/*
 * Connects a time range view to its TimeRangeModel, a DataManager and an
 * AlarmsTimeRangeModeStatesManager that it builds from the DataManager's data provider. It
 * subscribes to events from both managers, the manager's state item collection, the machine
 * selection provider and the time zone manager, and raises each one again as its own event.
 * Property getters read the alarms part of the model and return defaults while Model is null; most
 * setters hand the write to MonitoredTask.ExecuteTask and do nothing without a model. It also
 * keeps an observable list of MachineStateInfo in step with the loaded and selected state items,
 * changing it through InvokeActionInUiThread. The expected sequence is to construct it, assign
 * Model, call Activate and Deactivate as needed, and call Dispose to drop every subscription.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;

//TimeRangeViewModel to encapsulate business logic in order to provide a cleaner CodeBehind (MVVM).
//This implementation of _TimeRangeViewModel_ is a bridge between the CodeBehind and the _TimeRangeModel_, _DataManager_ and _StatesManager_.
//It will call the _DataManager_ and _StatesManager_ interfaces on behalf of the CodeBehind.
//It will also aggregate properties from the _TimeRangeModel_ and _HistoricalDataAlarmsTimeRangeModel_.
public class HistoricalDataAlarmsTimeRangeViewModel : IDisposable
{
    #region Private member fields

    /// <summary>
    /// Backing field for Model. The setter gives the same instance to the states manager, so both
    /// always work on one model.
    /// </summary>
    private TimeRangeModel _timeRangeModel;

    /// <summary>
    /// Built in the constructor from the DataManager's data provider and owned by this view model,
    /// which starts, stops and unsubscribes from it.
    /// </summary>
    private readonly AlarmsTimeRangeModeStatesManager _statesManager;
    private readonly DataManager _dataManager;

    /// <summary>
    /// May be null. In that case InvokeActionInUiThread runs actions directly on the calling
    /// thread.
    /// </summary>
    private readonly ISynchronizeInvoke _uithreadInvoker;

    /// <summary>
    /// Every change to this list in this class goes through InvokeActionInUiThread, so the bound
    /// view sees it on its own thread when an invoker is given.
    /// </summary>
    private readonly ObservableCollection<MachineStateInfo> _statesInfo;

    /// <summary>
    /// Created on first read of StatesInfo and reused after that.
    /// </summary>
    private ReadOnlyObservableCollection<MachineStateInfo> _readOnlyStatesInfo;

    /// <summary>
    /// Set once in the constructor to Day, Hour and Minute, in that order.
    /// </summary>
    public readonly IEnumerable<DurationUnit> AvailableUnits;

    #endregion

    #region Events

    //Relay the events of the DataManager and the StatesManager

    public event EventHandler<DataManager, EventArgs> DataManagerConfigurationChanged;

    /// <summary>
    /// Each of these is raised from the matching private handler below, with the original sender
    /// and args passed through unchanged.
    /// </summary>
    public event EventHandler<DataManager, EventArgs<IEnumerable<IDataEntity>>> DataManagerEntitiesAdded;

    public event EventHandler<DataManager, EventArgs<IEnumerable<IDataEntity>>> DataManagerEntitiesRemoved;

    public event EventHandler<DataManager, EventArgs> DataManagerLoadItemsFinished;

    public event EventHandler<DataManager, EventArgs> DataManagerBeginLoadingItems;

    /// <summary>
    /// Relayed from the states manager itself. The handlers first update IsLoadingData and the
    /// state info list.
    /// </summary>
    public event EventHandler<AlarmsTimeRangeModeStatesManager, EventArgs> StatesManagerLoadItemsFinished;

    public event EventHandler<AlarmsTimeRangeModeStatesManager, EventArgs> StatesManagerLoadItemsStarted;

    /// <summary>
    /// Relayed from the states manager's item collection, after the handler has applied the change
    /// to the state info list.
    /// </summary>
    public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StatesManagerItemsAdded;

    public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StatesManagerItemsUpdated;

    public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StatesManagerItemsRemoved;

    public event EventHandler<StateItemCollection, EventArgs> StatesManagerItemsCleared;

    public event EventHandler<EventArgs<IEnumerable<IMachineStatesContainerOwner>>> MachineUnitsSelectionChanged;

    /// <summary>
    /// Relayed from the shared TimestampTimeZoneReferenceManager instance.
    /// </summary>
    public event EventHandler<object, EventArgs> TimestampTimeZoneChanged;

    #endregion

    #region Properties

    /// <summary>
    /// Replacing the model here also retargets the states manager, because it receives the same
    /// reference.
    /// </summary>
    public TimeRangeModel Model
    {
        get => _timeRangeModel;
        set
        {
            _timeRangeModel = value;
            _statesManager.TimeRangeModel = _timeRangeModel;
        }
    }

    /// <summary>
    /// Set to true when the states manager starts loading and back to false when loading finishes.
    /// </summary>
    public bool IsLoadingData { get; set; }

    public ConfigurationTreeModelsMachinesProvider ConfigurationTreeModelsMachinesProvider { get; set; }

    /// <summary>
    /// Wraps the live private collection, so anyone holding this wrapper sees later additions and
    /// removals.
    /// </summary>
    public ReadOnlyObservableCollection<MachineStateInfo> StatesInfo
    {
        get
        {
            if (_readOnlyStatesInfo == null)
            {
                _readOnlyStatesInfo = new ReadOnlyObservableCollection<MachineStateInfo>(_statesInfo);
            }

            return _readOnlyStatesInfo;
        }
    }

    /// <summary>
    /// Returns an empty sequence when the model, its alarms part or the owner is missing. Otherwise
    /// it returns the owner's active points ordered by PointName, as a deferred query that runs
    /// again on each enumeration.
    /// </summary>
    public IEnumerable<IPoint> MachineUnitPoints
    {
        get
        {
            if (Model?.HistoricalDataAlarmsTimeRangeModel?.MachineStatesContainerOwner == null)
            {
                return Enumerable.Empty<IPoint>();
            }

            var points = (from e in MachineStatesContainerOwner.GetPoints()
                          where e.IsActive
                          orderby e.PointName
                          select e);

            return points;
        }
    }

    /// <summary>
    /// A selected Point takes precedence over the machine owner. Active static entities are grouped
    /// by Name and copied to an array. For example, two points that each have an active entity
    /// named "Temp" give one "Temp" group holding two entities.
    /// </summary>
    public IEnumerable<IGrouping<string, IStaticDataEntity>> StaticDataEntities
    {
        get
        {
            if (Point != null)
            {
                var result = from e in Point.GetEntities<IStaticDataEntity>().Values
                             where e.IsActive
                             group e by e.Name;

                return result.ToArray();
            }

            if (MachineStatesContainerOwner != null)
            {
                var r = from e in MachineStatesContainerOwner.GetPoints().SelectMany(p => p.GetEntities<IStaticDataEntity>().Values)
                        where e.IsActive
                        group e by e.Name;

                return r.ToArray();
            }

            return Enumerable.Empty<IGrouping<string, IStaticDataEntity>>();
        }
    }

    /// <summary>
    /// Null and inactive owners are dropped and duplicates are removed before the result is sorted
    /// by Name. It is empty when the provider or its list is null.
    /// </summary>
    public IEnumerable<IMachineStatesContainerOwner> MachineUnitsSelection => ConfigurationTreeModelsMachinesProvider?.MachineStatesContainerOwners != null ?
                                                                                     ConfigurationTreeModelsMachinesProvider.MachineStatesContainerOwners.Where(m => m != null && m.IsActive).Distinct().OrderBy(mu => mu.Name) :
                                                                                     Enumerable.Empty<IMachineStatesContainerOwner>();

    /// <summary>
    /// Filtered the same way as MachineUnitsSelection, but reads the provider's
    /// MachineUnitsDataEntities list.
    /// </summary>
    public IEnumerable<IMachineStatesContainerOwner> MachineUnitsDataEntities => ConfigurationTreeModelsMachinesProvider?.MachineUnitsDataEntities != null ?
                                                                                        ConfigurationTreeModelsMachinesProvider.MachineUnitsDataEntities.Where(m => m != null && m.IsActive).Distinct().OrderBy(mu => mu.Name) :
                                                                                        Enumerable.Empty<IMachineStatesContainerOwner>();

    public bool IsConfiguredWithAdvancedMode
    {
        // With no model the comparison is null == true, so the property reads as false.
        get => Model?.HistoricalDataAlarmsTimeRangeModel.IsConfiguredWithAdvancedMode == true;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.IsConfiguredWithAdvancedMode = value, "ModelHistoricalDataAlarmsTimeRangeModelIsConfiguredWithAdvancedModeSetValue");
            }
        }
    }

    /// <summary>
    /// The setter is private. Callers change the period through SetTimeRangePeriod, which also
    /// seeds the absolute bounds. The period reads as Relative when there is no model.
    /// </summary>
    public TimeRangePeriod TimeRangePeriod
    {
        get => Model?.HistoricalDataAlarmsTimeRangeModel.TimeRangePeriod ?? TimeRangePeriod.Relative;

        private set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.TimeRangePeriod = value, "ModelHistoricalDataAlarmsTimeRangeModelTimeRangePeriodSetValue");
            }
        }
    }

    public Duration RelativeTime
    {
        // Returns a default Duration when there is no model.
        get => Model?.HistoricalDataAlarmsTimeRangeModel.RelativeTime ?? new Duration();

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.RelativeTime = value, "ModelHistoricalDataAlarmsTimeRangeModelRelativeTimeSetValue");
            }
        }
    }

    public DateTime AbsoluteFromTime
    {
        // Falls back to the current environment time when there is no model, so the from and to
        // values match in that case.
        get => Model?.HistoricalDataAlarmsTimeRangeModel.AbsoluteFromTime ?? LantariaEnvironment.Instance.Now;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.AbsoluteFromTime = value, "ModelHistoricalDataAlarmsTimeRangeModelAbsoluteFromTimeSetValue");
            }
        }
    }

    public DateTime AbsoluteToTime
    {
        get => Model?.HistoricalDataAlarmsTimeRangeModel.AbsoluteToTime ?? LantariaEnvironment.Instance.Now;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.AbsoluteToTime = value, "ModelHistoricalDataAlarmsTimeRangeModelAbsoluteToTimeSetValue");
            }
        }
    }

    /// <summary>
    /// Read-only and derived by the model. It is null when there is no model.
    /// </summary>
    public Guid? MachineUnitId => Model?.HistoricalDataAlarmsTimeRangeModel.MachineUnitId;

    public IMachineStatesContainerOwner MachineStatesContainerOwner
    {
        get => Model?.HistoricalDataAlarmsTimeRangeModel.MachineStatesContainerOwner;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.MachineStatesContainerOwner = value, "ModelHistoricalDataAlarmsTimeRangeModelMachineStatesContainerOwnerSetValue");
            }
        }
    }

    public Guid? PointId => Model?.HistoricalDataAlarmsTimeRangeModel.PointId;

    public IPoint Point
    {
        get => Model?.HistoricalDataAlarmsTimeRangeModel.Point;
        // Unlike the other setters, this one writes straight to the model on the calling thread
        // instead of going through MonitoredTask.
        set => Model.HistoricalDataAlarmsTimeRangeModel.Point = value;
    }

    /// <summary>
    /// Returns a new empty array when there is no model, so callers can enumerate without a null
    /// check.
    /// </summary>
    public IEnumerable<Guid> MeasurementIds => Model == null ? new Guid[0] : Model.HistoricalDataAlarmsTimeRangeModel.MeasurementIds;

    public IEnumerable<IStaticDataEntity> Measurements
    {
        get => Model == null ? new IStaticDataEntity[0] : Model.HistoricalDataAlarmsTimeRangeModel.Measurements;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.Measurements = value, "HistoricalDataAlarmsTimeRangeModelMeasurementsSetValue");
            }
        }
    }

    public IEnumerable<ILantariaStateItem> SelectedStateItems
    {
        get => Model == null ? new ILantariaStateItem[0] : Model.HistoricalDataAlarmsTimeRangeModel.SelectedStateItems;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.SelectedStateItems = value, "HistoricalDataAlarmsTimeRangeModelSelectedStateItemsSetValue");
            }
        }
    }

    public IEnumerable<StateItemInfo> SelectedStateItemsInformation
    {
        get => Model == null ? new StateItemInfo[0] : Model.HistoricalDataAlarmsTimeRangeModel.SelectedStateItemsInformation;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.SelectedStateItemsInformation = value, "HistoricalDataAlarmsTimeRangeModelSelectedStateItemsInformationSetValue");
            }
        }
    }

    public int NumberOfItemsToLoad
    {
        // Reads 0 without a model. RefreshStates sets this to 100 before it forces a reload.
        get => Model?.HistoricalDataAlarmsTimeRangeModel.NumberOfItemsToLoad ?? 0;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.NumberOfItemsToLoad = value, "HistoricalDataAlarmsTimeRangeModelNumberOfItemsToLoadSetValue");
            }
        }
    }

    /// <summary>
    /// Checked by IsDefaultConfiguration, where any entry makes the configuration non-default.
    /// </summary>
    public IEnumerable<SeverityLevel> UnselectedSeverities
    {
        get => Model == null ? new SeverityLevel[0] : Model.HistoricalDataAlarmsTimeRangeModel.UnselectedSeverities;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataAlarmsTimeRangeModel.UnselectedSeverities = value, "HistoricalDataAlarmsTimeRangeModelUnselectedSeveritiesSetValue");
            }
        }
    }

    public StateItemCollection StatesManagerItemCollection => _statesManager.ItemCollection;

    public TimeRangeMode TimeRangeMode
    {
        // Falls back to HistoricalDataBasedOnAlarm when there is no model.
        get => Model?.TimeRangeMode ?? TimeRangeMode.HistoricalDataBasedOnAlarm;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.TimeRangeMode = value, "ModelTimeRangeModeSetValue");
            }
        }
    }

    public bool StatesManagerStarted => _statesManager.Started;

    public bool DataManagerStarted => _dataManager.Started;

    public LantariaConfiguration DataManagerActiveConfiguration => _dataManager.ActiveConfiguration;

    #endregion //Properties

    /// <summary>
    /// Only dataManager is checked for null. uithreadInvoker may be null, in which case list
    /// changes run on the caller's thread.
    /// </summary>
    public HistoricalDataAlarmsTimeRangeViewModel(DataManager dataManager, ConfigurationTreeModelsMachinesProvider configurationTreeModelsMachinesProvider, ISynchronizeInvoke uithreadInvoker)
    {
        _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
        _uithreadInvoker = uithreadInvoker;
        ConfigurationTreeModelsMachinesProvider = configurationTreeModelsMachinesProvider;
        _statesInfo = new ObservableCollection<MachineStateInfo>();
        AvailableUnits = new[] { DurationUnit.Day, DurationUnit.Hour, DurationUnit.Minute };
        _statesManager = new AlarmsTimeRangeModeStatesManager(_dataManager.DataProvider);

        _dataManager.ConfigurationChanged += OnDataManagerConfigurationChanged;
        _dataManager.EntitiesAdded += OnDataManagerEntitiesAdded;
        _dataManager.EntitiesRemoved += OnDataManagerEntitiesRemoved;
        _dataManager.BeginLoadingItems += OnDataManagerBeginLoadingItems;
        _dataManager.LoadItemsFinished += OnDataManagerLoadItemsFinished;

        ConfigurationTreeModelsMachinesProvider.MachineUnitsSelectionChanged += OnMachineUnitsSelectionChanged;

        _statesManager.LoadItemsFinished += OnStatesManagerLoadItemsFinished;
        _statesManager.LoadItemsStarted += OnStatesManagerLoadItemsStarted;

        // The item collection is subscribed only if it exists at construction time. Dispose makes
        // the same check before unsubscribing.
        if (_statesManager.ItemCollection != null)
        {
            _statesManager.ItemCollection.ItemsAdded += OnStatesManagerItemCollectionItemsAdded;
            _statesManager.ItemCollection.ItemsUpdated += OnStatesManagerItemCollectionItemsUpdated;
            _statesManager.ItemCollection.ItemsRemoved += OnStatesManagerItemCollectionItemsRemoved;
            _statesManager.ItemCollection.ItemsCleared += OnStatesManagerItemCollectionItemsCleared;
        }

        // The time zone manager is a shared singleton, so this subscription keeps the view model
        // reachable until Dispose removes it.
        TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
    }

    #region Public methods

    /// <summary>
    /// Starts the states manager before the data manager. The Started checks in the private helpers
    /// make repeated calls do nothing.
    /// </summary>
    public void Activate()
    {
        StatesManagerStart();

        DataManagerStart();

    }

    /// <summary>
    /// Stops the managers in the reverse order of Activate.
    /// </summary>
    public void Deactivate()
    {
        DataManagerStop();
        StatesManagerStop();
    }

    public void ClearStateInfos()
    {
        InvokeActionInUiThread(_statesInfo.Clear);
    }

    public void RemoveStateInfos(IEnumerable<MachineStateInfo> stateInfos)
    {
        // Items that are not in the list are skipped, because ObservableCollection.Remove just
        // returns false for them.
        InvokeActionInUiThread(() => stateInfos.ForEach(s => _statesInfo.Remove(s)));
    }

    /// <summary>
    /// All and Relative only set the period. Absolute sets the period and, only when the previous
    /// period was Relative, converts the relative window into absolute bounds ending now. Any other
    /// value throws NotSupportedException.
    /// </summary>
    public void SetTimeRangePeriod(TimeRangePeriod period)
    {
        switch (period)
        {
            case TimeRangePeriod.All:
            case TimeRangePeriod.Relative:
                TimeRangePeriod = period;
                break;

            case TimeRangePeriod.Absolute:
                {
                    // Read before the period is overwritten, because the bounds are seeded only
                    // when coming from Relative.
                    TimeRangePeriod previousPeriod = TimeRangePeriod;
                    TimeRangePeriod = TimeRangePeriod.Absolute;
                    if (previousPeriod == TimeRangePeriod.Relative)
                    {
                        var now = LantariaEnvironment.Instance.NowLocal;
                        var relativeTime = RelativeTime.ToTimeSpan();

                        // Prevents Subtract from going below DateTime.MinValue. For example, with
                        // now at 14:00 and a relative time of 2 hours, the range becomes 12:00 to
                        // 14:00. A span longer than the ticks of now gives DateTime.MinValue
                        // instead.
                        AbsoluteFromTime = now.Ticks >= relativeTime.Ticks && now > new DateTime(relativeTime.Ticks) ? now.Subtract(relativeTime) : DateTime.MinValue;
                        AbsoluteToTime = now;
                    }
                }

                break;

            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Each state item becomes one absolute period from its begin to its end timestamp, and the
    /// mode then switches to the custom configuration. Model must be set, and these writes run on
    /// the caller's thread.
    /// </summary>
    public void ConvertStatesToCustomHistorical(List<ILantariaStateItem> statesItems)
    {
        Model.HistoricalDataCustomTimeRangeModel.TimeRangePeriod = TimeRangePeriod.Absolute;
        Model.HistoricalDataCustomTimeRangeModel.UpdateAbsolutePeriods(statesItems.Select(s => new HistoricalDataCustomTimeRangeModelAbsolutePeriod { FromTime = s.TimeStampBegin, ToTime = s.TimeStampEnd }));
        Model.TimeRangeMode = TimeRangeMode.HistoricalDataBasedOnCustomConfiguration;
    }

    public IEnumerable<ILantariaStateItem> GetSelectedStateItemsForCurrentNode()
    {
        var historicalDataAlarmsTimeRangeModel = Model?.HistoricalDataAlarmsTimeRangeModel;
        if (historicalDataAlarmsTimeRangeModel == null)
        {
            return Enumerable.Empty<ILantariaStateItem>();
        }

        return historicalDataAlarmsTimeRangeModel.GetSelectedStateItemsForCurrentNode();
    }

    /// <summary>
    /// True only when the period is All and there are no measurements, no point and no unselected
    /// severities. For example, period All with one unselected severity returns false.
    /// </summary>
    public bool IsDefaultConfiguration() => TimeRangePeriod == TimeRangePeriod.All &&
                                            !Measurements.Any() &&
                                            Point == null &&
                                            !UnselectedSeverities.Any();

    public void DataManagerCancelRunningFilter()
    {
        _dataManager.CancelRunningFilter();
    }

    /// <summary>
    /// Adds selected items that are not yet listed, then removes entries that are neither loaded
    /// nor selected. An existing entry matches a selected item when both the begin timestamp and
    /// the entity identifier are equal.
    /// </summary>
    public void UpdateSelectedStatesInList()
    {
        InvokeActionInUiThread(() =>
        {
            ILantariaStateItem[] selectedStateItems = GetSelectedStateItemsForCurrentNode().ToArray();

            // The missing items are copied to an array before adding, because the filter
            // enumerates _statesInfo and the collection must not change during that enumeration.
            // They are appended newest first, after the entries already present.
            selectedStateItems.Where(item => !_statesInfo.Any(stateInfo => stateInfo.StateItem.Identifier.TimestampBegin.Equals(item.Identifier.TimestampBegin) && stateInfo.StateItem.Identifier.EntityIdentifier.Equals(item.Identifier.EntityIdentifier, true))).OrderByDescending(s => s.TimeStampBegin).ToArray().ForEach(item => _statesInfo.Add(new MachineStateInfo(item)));
            //Remove the stateInfos that are neither loaded nor selected
            ILantariaStateItem[] stateItems = StatesManagerItemCollection.StateItems.ToArray();
            // Iterates a snapshot so that removing entries does not break the enumeration.
            _statesInfo.ToArray().Where(stateInfo => !stateItems.Any(stateInfo.Is) && !selectedStateItems.Any(stateInfo.Is)).ForEach(s => _statesInfo.Remove(s));
        });
    }

    /// <summary>
    /// The page size reset and ForceRefresh run together inside one monitored task. The
    /// NumberOfItemsToLoad setter schedules its own model write in addition.
    /// </summary>
    public void RefreshStates()
    {
        MonitoredTask.ExecuteTask(() =>
        {
            NumberOfItemsToLoad = 100;
            _statesManager.ForceRefresh();
        }, "MachineSelectionHistoricalStatesManagerRefresh");
    }

    public bool StatesManagerHasRemainingItems()
    {
        return _statesManager.HasRemainingItems();
    }

    /// <summary>
    /// Also called from OnDataManagerConfigurationChanged with the DataManager's active
    /// configuration.
    /// </summary>
    public void StatesManagerSetActiveConfiguration(LantariaConfiguration viewModelDataManagerActiveConfiguration)
    {
        _statesManager.SetActiveConfiguration(viewModelDataManagerActiveConfiguration);
    }

    public void StatesManagerLoadNextItems(ILantariaStateItem lastStateItem, int numberOfItemsToLoad)
    {
        _statesManager.LoadNextItems(lastStateItem, numberOfItemsToLoad);
    }

    #endregion //Public methods

    #region Private methods

    private void StatesManagerStart()
    {
        // Checks Started so that Activate can be called again without restarting the manager.
        if (!StatesManagerStarted)
        {
            _statesManager.Start();
        }
    }

    private void StatesManagerStop()
    {
        if (StatesManagerStarted)
        {
            _statesManager.Stop();
        }
    }

    private void DataManagerStart()
    {
        if (!DataManagerStarted)
        {
            _dataManager.Start();
        }
    }

    private void DataManagerStop()
    {
        if (DataManagerStarted)
        {
            // Only the DataManager is stopped here. It stays owned by whoever passed it in, and
            // this class only subscribes to it.
            _dataManager.Stop(false);
        }
    }

    #endregion Private methods

    #region IDisposable implementation

    /// <summary>
    /// Removes every subscription made in the constructor but does not stop either manager, so call
    /// Deactivate first if they are running. A new delegate for the same method on this instance
    /// compares equal to the subscribed one, so the removal works.
    /// </summary>
    public void Dispose()
    {
        // Unsubscribe from the DataManager events
        _dataManager.ConfigurationChanged -= new(OnDataManagerConfigurationChanged);
        _dataManager.EntitiesAdded -= new(OnDataManagerEntitiesAdded);
        _dataManager.EntitiesRemoved -= new(OnDataManagerEntitiesRemoved);
        _dataManager.BeginLoadingItems -= OnDataManagerBeginLoadingItems;
        _dataManager.LoadItemsFinished -= OnDataManagerLoadItemsFinished;

        ConfigurationTreeModelsMachinesProvider.MachineUnitsSelectionChanged -= OnMachineUnitsSelectionChanged;

        // Unsubscribe from the StatesManager events
        _statesManager.LoadItemsFinished -= new(OnStatesManagerLoadItemsFinished);
        _statesManager.LoadItemsStarted -= new(OnStatesManagerLoadItemsStarted);

        if (_statesManager.ItemCollection != null)
        {
            _statesManager.ItemCollection.ItemsAdded -= new(OnStatesManagerItemCollectionItemsAdded);
            _statesManager.ItemCollection.ItemsUpdated -= new(OnStatesManagerItemCollectionItemsUpdated);
            _statesManager.ItemCollection.ItemsRemoved -= new(OnStatesManagerItemCollectionItemsRemoved);
            _statesManager.ItemCollection.ItemsCleared -= new(OnStatesManagerItemCollectionItemsCleared);
        }

        TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= new(OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged);

    }

    #endregion IDisposable implementation

    #region Private event handling

    //This is a helper in order to operate on the list in the UI Thread.
    private void InvokeActionInUiThread(Action action)
    {
        //Marshal on the UI Thread if we are using a winform plot.
        if (_uithreadInvoker != null && _uithreadInvoker.InvokeRequired)
        {
            // ISynchronizeInvoke.Invoke blocks until the UI thread has run the action, so list
            // changes are complete before the caller goes on.
            _uithreadInvoker.Invoke(action, null);
            return;
        }

        //if we are not using winform, we are probably using WPF and based on WPF's context thread marshalling, we are on the main thread already.
        action.Invoke();
    }

    private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs e)
    {
        // Passes the time zone manager's sender and args through unchanged.
        TimestampTimeZoneChanged?.Invoke(sender, e);
    }

    private void OnDataManagerConfigurationChanged(DataManager sender, EventArgs args)
    {
        // The states manager is switched to the new configuration before subscribers hear about
        // the change, so they see it already updated.
        StatesManagerSetActiveConfiguration(DataManagerActiveConfiguration);
        DataManagerConfigurationChanged?.Invoke(sender, args);
    }

    private void OnDataManagerLoadItemsFinished(DataManager sender, EventArgs args)
    {
        DataManagerLoadItemsFinished?.Invoke(sender, args);
    }

    private void OnDataManagerBeginLoadingItems(DataManager sender, EventArgs args)
    {
        DataManagerBeginLoadingItems?.Invoke(sender, args);
    }

    private void OnDataManagerEntitiesRemoved(DataManager sender, EventArgs<IEnumerable<IDataEntity>> args)
    {
        DataManagerEntitiesRemoved?.Invoke(sender, args);
    }

    private void OnDataManagerEntitiesAdded(DataManager sender, EventArgs<IEnumerable<IDataEntity>> args)
    {
        DataManagerEntitiesAdded?.Invoke(sender, args);
    }

    private void OnStatesManagerLoadItemsFinished(AlarmsTimeRangeModeStatesManager sender, EventArgs args)
    {
        // The order matters here: the loading flag is cleared and the list reconciled before
        // subscribers are told that loading finished.
        IsLoadingData = false;

        UpdateSelectedStatesInList();

        StatesManagerLoadItemsFinished?.Invoke(sender, args);
    }

    private void OnStatesManagerLoadItemsStarted(AlarmsTimeRangeModeStatesManager sender, EventArgs args)
    {
        // Empties the list before a load, so entries from an earlier load do not stay next to new
        // ones.
        ClearStateInfos();

        IsLoadingData = true;

        StatesManagerLoadItemsStarted?.Invoke(sender, args);
    }

    /// <summary>
    /// Appends a MachineStateInfo for each new item, and replaces selected items that share an
    /// identifier with the fresh instance. The selection is then rebuilt off the UI thread from the
    /// new items matching the previous selection info, united with the refreshed selected items.
    /// </summary>
    private void OnStatesManagerItemCollectionItemsAdded(StateItemCollection sender, ItemsEventArgs<ILantariaStateItem> args)
    {
        InvokeActionInUiThread(() =>
        {
            // ToDictionary throws if two selected items share an identifier.
            Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem> selectedStateItems = SelectedStateItems.ToDictionary(i => i.Identifier, i => i);

            foreach (ILantariaStateItem i in args.Items)
            {
                _statesInfo.Add(new MachineStateInfo(i));

                if (selectedStateItems.ContainsKey(i.Identifier))
                {
                    selectedStateItems[i.Identifier] = i;
                }
            }

            // Copied to an array so the background task works with the selection information as it
            // was at this moment.
            IEnumerable<StateItemInfo> previouslySelectedStateItemsInformation = SelectedStateItemsInformation.ToArray();

            //We need to execute it in a different thread otherwise it blocks the diagram.
            MonitoredTask.ExecuteTask(() =>
            {
                var alarmsModel = Model?.HistoricalDataAlarmsTimeRangeModel;
                if (alarmsModel != null)
                {
                    // Union drops items that appear both as matching new items and in the
                    // refreshed selection.
                    alarmsModel.SelectedStateItems = args.Items.Where(i => previouslySelectedStateItemsInformation.Any(s => s.Is(i))).Union(selectedStateItems.Values);
                    alarmsModel.SelectedStateItemsInformation = previouslySelectedStateItemsInformation;
                }
            }, "HistoricalDataAlarmsTimeRangeViewModelOnStatesManagerItemCollectionItemsAdded");
        });

        StatesManagerItemsAdded?.Invoke(sender, args);
    }

    /// <summary>
    /// Swaps listed entries in place by index, so their position is kept. Updated items that are
    /// not in the list only refresh the selection.
    /// </summary>
    private void OnStatesManagerItemCollectionItemsUpdated(StateItemCollection sender, ItemsEventArgs<ILantariaStateItem> args)
    {
        InvokeActionInUiThread(() =>
        {
            Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem> selectedStateItems = SelectedStateItems.ToDictionary(i => i.Identifier, i => i);

            foreach (ILantariaStateItem stateItem in args.Items)
            {
                MachineStateInfo stateInfo = _statesInfo.FirstOrDefault(si => si.StateItem.Identifier.Equals(stateItem.Identifier));

                if (stateInfo != null)
                {
                    int i = _statesInfo.IndexOf(stateInfo);
                    _statesInfo[i] = new MachineStateInfo(stateItem);
                }

                if (selectedStateItems.ContainsKey(stateItem.Identifier))
                {
                    selectedStateItems[stateItem.Identifier] = stateItem;
                }
            }

            IEnumerable<StateItemInfo> previouslySelectedStateItemsInformation = SelectedStateItemsInformation.ToArray();

            //We need to execute it in a different thread otherwise it blocks the diagram.
            MonitoredTask.ExecuteTask(() =>
            {
                // These go through the view model setters, which skip the write when the model is
                // null and schedule it again through MonitoredTask.
                SelectedStateItems = args.Items.Where(i => previouslySelectedStateItemsInformation.Any(s => s.Is(i))).Union(selectedStateItems.Values);
                SelectedStateItemsInformation = previouslySelectedStateItemsInformation;
            }, "HistoricalDataAlarmsTimeRangeViewModelOnStatesManagerItemCollectionItemsUpdated");
        });

        StatesManagerItemsUpdated?.Invoke(sender, args);
    }

    private void OnStatesManagerItemCollectionItemsRemoved(StateItemCollection sender, ItemsEventArgs<ILantariaStateItem> args)
    {
        // Nothing is removed without a model or when the event carries no items, but the event is
        // still relayed.
        if (Model != null && args.Items.Any())
        {
            InvokeActionInUiThread(() =>
            {
                foreach (ILantariaStateItem stateItem in args.Items)
                {
                    // Works on a snapshot so it can remove every entry sharing the identifier
                    // without changing the collection it enumerates.
                    foreach (MachineStateInfo si in _statesInfo.ToArray().Where(s => s.StateItem.Identifier.Equals(stateItem.Identifier)))
                    {
                        _statesInfo.Remove(si);
                    }
                }
            });
        }

        StatesManagerItemsRemoved?.Invoke(sender, args);
    }

    private void OnStatesManagerItemCollectionItemsCleared(StateItemCollection sender, EventArgs args)
    {
        // Without a model the list is left as it is, but the event is still relayed.
        if (Model != null)
        {
            InvokeActionInUiThread(() => { _statesInfo.Clear(); });
        }

        StatesManagerItemsCleared?.Invoke(sender, args);
    }

    private void OnMachineUnitsSelectionChanged(object sender, EventArgs<IEnumerable<IMachineStatesContainerOwner>> args)
    {
        // The provider's sender and selection args are passed through unchanged.
        MachineUnitsSelectionChanged?.Invoke(sender, args);
    }

    #endregion
}
