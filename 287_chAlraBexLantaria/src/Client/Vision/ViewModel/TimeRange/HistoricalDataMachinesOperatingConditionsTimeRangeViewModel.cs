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

public class HistoricalDataMachinesOperatingConditionsTimeRangeViewModel : IDisposable
{
    #region Private member fields

    private TimeRangeModel _timeRangeModel;

    private readonly MachineStatesTimeRangeModeManager _statesManager;
    private readonly DataManager _dataManager;

    private readonly ISynchronizeInvoke _uithreadInvoker;

    private readonly ObservableCollection<MachineStateInfo> _statesInfo;

    private ReadOnlyObservableCollection<MachineStateInfo> _readOnlyStatesInfo;

    public readonly IEnumerable<DurationUnit> AvailableUnits;

    #endregion

    #region Events

    public event EventHandler<DataManager, EventArgs> DataManagerConfigurationChanged;

    public event EventHandler<DataManager, EventArgs<IEnumerable<IDataEntity>>> DataManagerEntitiesAdded;

    public event EventHandler<DataManager, EventArgs<IEnumerable<IDataEntity>>> DataManagerEntitiesRemoved;

    public event EventHandler<DataManager, EventArgs> DataManagerLoadItemsFinished;

    public event EventHandler<DataManager, EventArgs> DataManagerBeginLoadingItems;

    public event EventHandler<MachineStatesTimeRangeModeManager, EventArgs> StatesManagerLoadItemsFinished;

    public event EventHandler<MachineStatesTimeRangeModeManager, EventArgs> StatesManagerLoadItemsStarted;

    public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StatesManagerItemsAdded;

    public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StatesManagerItemsUpdated;

    public event EventHandler<StateItemCollection, ItemsEventArgs<ILantariaStateItem>> StatesManagerItemsRemoved;

    public event EventHandler<StateItemCollection, EventArgs> StatesManagerItemsCleared;

    public event EventHandler<EventArgs<IEnumerable<IMachineStatesContainerOwner>>> MachineUnitsSelectionChanged;

    public event EventHandler<object, EventArgs> TimestampTimeZoneChanged;

    #endregion

    #region Properties

    public TimeRangeModel Model
    {
        get => _timeRangeModel;
        set
        {
            _timeRangeModel = value;
            _statesManager.TimeRangeModel = _timeRangeModel;
        }
    }

    public bool IsLoadingData { get; set; }

    public ConfigurationTreeModelsMachinesProvider ConfigurationTreeModelsMachinesProvider { get; set; }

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

    public IEnumerable<IMachineStatesContainerOwner> MachineUnitsDataEntities => ConfigurationTreeModelsMachinesProvider?.MachineUnitsDataEntities != null ?
                                                                                        ConfigurationTreeModelsMachinesProvider.MachineUnitsDataEntities.Where(m => m != null && m.IsActive).Distinct().OrderBy(mu => mu.Name) :
                                                                                        Enumerable.Empty<IMachineStatesContainerOwner>();

    public bool IsConfiguredWithAdvancedMode
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.IsConfiguredWithAdvancedMode == true;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.IsConfiguredWithAdvancedMode = value, "ModelHistoricalDataMachineStatesTimeRangeModelIsConfiguredWithAdvancedModeSetValue");
            }
        }
    }

    public TimeRangePeriod TimeRangePeriod
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.TimeRangePeriod ?? TimeRangePeriod.Relative;

        private set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.TimeRangePeriod = value, "ModelHistoricalDataMachineStatesTimeRangeModelTimeRangePeriodSetValue");
            }
        }
    }

    public Duration RelativeTime
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.RelativeTime ?? new Duration();

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.RelativeTime = value, "ModelHistoricalDataMachineStatesTimeRangeModelRelativeTimeSetValue");
            }
        }
    }

    public DateTime AbsoluteFromTime
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.AbsoluteFromTime ?? LantariaEnvironment.Instance.Now;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.AbsoluteFromTime = value, "ModelHistoricalDataMachineStatesTimeRangeModelAbsoluteFromTimeSetValue");
            }
        }
    }

    public DateTime AbsoluteToTime
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.AbsoluteToTime ?? LantariaEnvironment.Instance.Now;

        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.AbsoluteToTime = value, "ModelHistoricalDataMachineStatesTimeRangeModelAbsoluteToTimeSetValue");
            }
        }
    }

    public Guid? MachineUnitId => Model?.HistoricalDataMachineStatesTimeRangeModel.MachineUnitId;

    public IMachineStatesContainerOwner MachineStatesContainerOwner
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.MachineStatesContainerOwner;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.MachineStatesContainerOwner = value, "ModelHistoricalDataMachineStatesTimeRangeModelMachineStatesContainerOwnerSetValue");
            }
        }
    }

    public IEnumerable<ILantariaStateItem> SelectedStateItems
    {
        get => Model == null ? new ILantariaStateItem[0] : Model.HistoricalDataMachineStatesTimeRangeModel.SelectedStateItems;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.SelectedStateItems = value, "HistoricalDataMachineStatesTimeRangeModelSelectedStateItemsSetValue");
            }
        }
    }

    public IEnumerable<StateItemInfo> SelectedStateItemsInformation
    {
        get => Model == null ? new StateItemInfo[0] : Model.HistoricalDataMachineStatesTimeRangeModel.SelectedStateItemsInformation;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.SelectedStateItemsInformation = value, "HistoricalDataMachineStatesTimeRangeModelSelectedStateItemsInformationSetValue");
            }
        }
    }

    public int NumberOfItemsToLoad
    {
        get => Model?.HistoricalDataMachineStatesTimeRangeModel.NumberOfItemsToLoad ?? 0;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.NumberOfItemsToLoad = value, "HistoricalDataMachineStatesTimeRangeModelNumberOfItemsToLoadSetValue");
            }
        }
    }

    public IEnumerable<Guid> UnselectedMachineOperationConditionIds
    {
        get => Model == null ? new Guid[0] : Model.HistoricalDataMachineStatesTimeRangeModel.UnselectedMachineOperationConditionIds;
        set
        {
            if (Model != null)
            {
                MonitoredTask.ExecuteTask(() => Model.HistoricalDataMachineStatesTimeRangeModel.UnselectedMachineOperationConditionIds = value, "HistoricalDataMachineStatesTimeRangeModelUnselectedMachineOperationConditionIdsSetValue");
            }
        }
    }

    public StateItemCollection StatesManagerItemCollection => _statesManager.ItemCollection;

    public TimeRangeMode TimeRangeMode
    {
        get => Model?.TimeRangeMode ?? TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions;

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

    public HistoricalDataMachinesOperatingConditionsTimeRangeViewModel(DataManager dataManager, ConfigurationTreeModelsMachinesProvider configurationTreeModelsMachinesProvider, ISynchronizeInvoke uithreadInvoker)
    {
        _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
        _uithreadInvoker = uithreadInvoker;
        ConfigurationTreeModelsMachinesProvider = configurationTreeModelsMachinesProvider;
        _statesInfo = new ObservableCollection<MachineStateInfo>();
        AvailableUnits = new[] { DurationUnit.Day, DurationUnit.Hour, DurationUnit.Minute };
        _statesManager = new MachineStatesTimeRangeModeManager(_dataManager.DataProvider);

        _dataManager.ConfigurationChanged += OnDataManagerConfigurationChanged;
        _dataManager.EntitiesAdded += OnDataManagerEntitiesAdded;
        _dataManager.EntitiesRemoved += OnDataManagerEntitiesRemoved;
        _dataManager.BeginLoadingItems += OnDataManagerBeginLoadingItems;
        _dataManager.LoadItemsFinished += OnDataManagerLoadItemsFinished;

        ConfigurationTreeModelsMachinesProvider.MachineUnitsSelectionChanged += OnMachineUnitsSelectionChanged;

        _statesManager.LoadItemsFinished += OnStatesManagerLoadItemsFinished;
        _statesManager.LoadItemsStarted += OnStatesManagerLoadItemsStarted;

        if (_statesManager.ItemCollection != null)
        {
            _statesManager.ItemCollection.ItemsAdded += OnStatesManagerItemCollectionItemsAdded;
            _statesManager.ItemCollection.ItemsUpdated += OnStatesManagerItemCollectionItemsUpdated;
            _statesManager.ItemCollection.ItemsRemoved += OnStatesManagerItemCollectionItemsRemoved;
            _statesManager.ItemCollection.ItemsCleared += OnStatesManagerItemCollectionItemsCleared;
        }

        TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
    }

    #region Public methods

    public void Activate()
    {
        StatesManagerStart();

        DataManagerStart();

    }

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
        InvokeActionInUiThread(() => stateInfos.ForEach(s => _statesInfo.Remove(s)));
    }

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
                    TimeRangePeriod previousPeriod = TimeRangePeriod;
                    TimeRangePeriod = TimeRangePeriod.Absolute;
                    if (previousPeriod == TimeRangePeriod.Relative)
                    {
                        var now = LantariaEnvironment.Instance.NowLocal;
                        var relativeTime = RelativeTime.ToTimeSpan();

                        AbsoluteFromTime = now.Ticks >= relativeTime.Ticks && now > new DateTime(relativeTime.Ticks) ? now.Subtract(relativeTime) : DateTime.MinValue;
                        AbsoluteToTime = now;
                    }
                }

                break;

            default:
                throw new NotSupportedException();
        }
    }

    public void ConvertStatesToCustomHistorical(List<ILantariaStateItem> statesItems)
    {
        Model.HistoricalDataCustomTimeRangeModel.TimeRangePeriod = TimeRangePeriod.Absolute;
        Model.HistoricalDataCustomTimeRangeModel.UpdateAbsolutePeriods(statesItems.Select(s => new HistoricalDataCustomTimeRangeModelAbsolutePeriod { FromTime = s.TimeStampBegin, ToTime = s.TimeStampEnd }));
        Model.TimeRangeMode = TimeRangeMode.HistoricalDataBasedOnCustomConfiguration;
    }

    public IEnumerable<ILantariaStateItem> GetSelectedStateItemsForCurrentMachine()
    {
        var historicalDataMachineStatesTimeRangeModel = Model?.HistoricalDataMachineStatesTimeRangeModel;
        if (historicalDataMachineStatesTimeRangeModel == null)
        {
            return Enumerable.Empty<ILantariaStateItem>();
        }

        return historicalDataMachineStatesTimeRangeModel.GetSelectedStateItemsForCurrentMachine();
    }

    public void DataManagerCancelRunningFilter()
    {
        _dataManager.CancelRunningFilter();
    }

    public void UpdateSelectedStatesInList()
    {
        InvokeActionInUiThread(() =>
        {
            ILantariaStateItem[] selectedStateItems = GetSelectedStateItemsForCurrentMachine().ToArray();

            selectedStateItems.Where(item => !_statesInfo.Any(stateInfo => stateInfo.StateItem.Identifier.TimestampBegin.Equals(item.Identifier.TimestampBegin) && stateInfo.StateItem.Identifier.EntityIdentifier.Equals(item.Identifier.EntityIdentifier, true))).OrderByDescending(s => s.TimeStampBegin).ToArray().ForEach(item => _statesInfo.Add(new MachineStateInfo(item)));
            ILantariaStateItem[] stateItems = StatesManagerItemCollection.StateItems.ToArray();
            _statesInfo.ToArray().Where(stateInfo => !stateItems.Any(stateInfo.Is) && !selectedStateItems.Any(stateInfo.Is)).ForEach(s => _statesInfo.Remove(s));
        });
    }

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
            _dataManager.Stop(false);
        }
    }

    #endregion Private methods

    #region IDisposable implementation

    public void Dispose()
    {
        _dataManager.ConfigurationChanged -= new(OnDataManagerConfigurationChanged);
        _dataManager.EntitiesAdded -= new(OnDataManagerEntitiesAdded);
        _dataManager.EntitiesRemoved -= new(OnDataManagerEntitiesRemoved);
        _dataManager.BeginLoadingItems -= OnDataManagerBeginLoadingItems;
        _dataManager.LoadItemsFinished -= OnDataManagerLoadItemsFinished;

        ConfigurationTreeModelsMachinesProvider.MachineUnitsSelectionChanged -= OnMachineUnitsSelectionChanged;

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

    private void InvokeActionInUiThread(Action action)
    {
        if (_uithreadInvoker != null && _uithreadInvoker.InvokeRequired)
        {
            _uithreadInvoker.Invoke(action, null);
            return;
        }

        action.Invoke();
    }

    private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs e)
    {
        TimestampTimeZoneChanged?.Invoke(sender, e);
    }

    private void OnDataManagerConfigurationChanged(DataManager sender, EventArgs args)
    {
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

    private void OnStatesManagerLoadItemsFinished(MachineStatesTimeRangeModeManager sender, EventArgs args)
    {
        IsLoadingData = false;

        UpdateSelectedStatesInList();

        StatesManagerLoadItemsFinished?.Invoke(sender, args);
    }

    private void OnStatesManagerLoadItemsStarted(MachineStatesTimeRangeModeManager sender, EventArgs args)
    {
        ClearStateInfos();

        IsLoadingData = true;

        StatesManagerLoadItemsStarted?.Invoke(sender, args);
    }

    private void OnStatesManagerItemCollectionItemsAdded(StateItemCollection sender, ItemsEventArgs<ILantariaStateItem> args)
    {
        InvokeActionInUiThread(() =>
        {
            Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem> selectedStateItems = SelectedStateItems.ToDictionary(i => i.Identifier, i => i);

            foreach (ILantariaStateItem i in args.Items)
            {
                _statesInfo.Add(new MachineStateInfo(i));

                if (selectedStateItems.ContainsKey(i.Identifier))
                {
                    selectedStateItems[i.Identifier] = i;
                }
            }

            IEnumerable<StateItemInfo> previouslySelectedStateItemsInformation = SelectedStateItemsInformation.ToArray();

            MonitoredTask.ExecuteTask(() =>
            {
                var machineStatesModel = Model?.HistoricalDataMachineStatesTimeRangeModel;
                if (machineStatesModel != null)
                {
                    machineStatesModel.SelectedStateItems = args.Items.Where(i => previouslySelectedStateItemsInformation.Any(s => s.Is(i))).Union(selectedStateItems.Values);
                    machineStatesModel.SelectedStateItemsInformation = previouslySelectedStateItemsInformation;
                }
            }, "HistoricalDataMachinesOperatingConditionsTimeRangeViewModelOnStatesManagerItemCollectionItemsAdded");
        });

        StatesManagerItemsAdded?.Invoke(sender, args);
    }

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

            MonitoredTask.ExecuteTask(() =>
            {
                SelectedStateItems = args.Items.Where(i => previouslySelectedStateItemsInformation.Any(s => s.Is(i))).Union(selectedStateItems.Values);
                SelectedStateItemsInformation = previouslySelectedStateItemsInformation;
            }, "HistoricalDataMachinesOperatingConditionsTimeRangeViewModelOnStatesManagerItemCollectionItemsUpdated");
        });

        StatesManagerItemsUpdated?.Invoke(sender, args);
    }

    private void OnStatesManagerItemCollectionItemsRemoved(StateItemCollection sender, ItemsEventArgs<ILantariaStateItem> args)
    {
        if (Model != null && args.Items.Any())
        {
            InvokeActionInUiThread(() =>
            {
                foreach (ILantariaStateItem stateItem in args.Items)
                {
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
        if (Model != null)
        {
            InvokeActionInUiThread(() => { _statesInfo.Clear(); });
        }

        StatesManagerItemsCleared?.Invoke(sender, args);
    }

    private void OnMachineUnitsSelectionChanged(object sender, EventArgs<IEnumerable<IMachineStatesContainerOwner>> args)
    {
        MachineUnitsSelectionChanged?.Invoke(sender, args);
    }

    #endregion
}
