/*
 * Loads historical alarm state items for the alarms time range mode through two
 * StatesFilterController instances that share one data provider. One controller loads the items
 * that are shown, in pages. The second, the counter, is never given a load limit and is only asked
 * whether older alarms still exist. The active TimeRangeModel and data provider connection changes
 * feed into UpdateFilters, which rebuilds the state definition, configuration node and time range
 * criteria of both filters. It then raises LoadItemsStarted and reapplies both filters.
 * LoadNextItems narrows the shown filter to items older than a given item for paging. Loading
 * completion is reported through LoadItemsFinished.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.Winform;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;
using System.Linq;
using ILantariaStateValue = ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateValue;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    using TimeRange = ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange;

    public class AlarmsTimeRangeModeStatesManager : IDisposable
    {
        #region Fields

        /// <summary>
        /// The provider shared by both controllers; its connection state decides whether filters
        /// may be updated and whether Start succeeds.
        /// </summary>
        private readonly ch.AlraBex.Lantaria.Client.DataHandling.IDataHandlingDataProvider _dataProvider;

        /// <summary>
        /// Loads the items exposed through ItemCollection; its finished event drives
        /// LoadItemsFinished.
        /// </summary>
        private StatesFilterController _statesFilterController;
        /// <summary>
        /// Used only by HasRemainingItems to ask whether more items exist; nothing subscribes to
        /// its loading events.
        /// </summary>
        private StatesFilterController _statesFilterCounterController;

        /// <summary>
        /// Time range criterion of the shown filter; UpdateFilters and LoadNextItems both rewrite
        /// it. Dispose sets it to null, and after that UpdateFilters returns false at once.
        /// </summary>
        private TimeRangeCriterion _statesFilterTimeRangeCriterion;
        /// <summary>
        /// Time range criterion of the counter filter. UpdateFilters and HasRemainingItems rewrite
        /// it.
        /// </summary>
        private TimeRangeCriterion _statesCounterFilterTimeRangeCriterion;

        private TimeRangeModel _timeRangeModel;

        private LantariaConfiguration _activeConfiguration;

        /// <summary>
        /// Serialises UpdateFilters and LoadNextItems, which both change
        /// _statesFilterTimeRangeCriterion and reapply the shown filter; HasRemainingItems does not
        /// take it.
        /// </summary>
        private readonly object _sync = new object();

        #endregion

        #region Events

        /// <summary>
        /// Raised when the shown controller reports loading finished and is no longer running.
        /// </summary>
        public event EventHandler<AlarmsTimeRangeModeStatesManager, EventArgs> LoadItemsFinished;
        /// <summary>
        /// Raised from UpdateFilters just before both filters are reapplied.
        /// </summary>
        public event EventHandler<AlarmsTimeRangeModeStatesManager, EventArgs> LoadItemsStarted;
        public event EventHandler<AlarmsTimeRangeModeStatesManager, EventArgs> TimeRangeModelChanged;

        #endregion
        /// <summary>
        /// Null only if the shown controller were null; the constructor always creates it.
        /// </summary>
        public StateItemCollection ItemCollection => _statesFilterController?.ItemCollection;
        public TimeRangeModel TimeRangeModel
        {
            get => _timeRangeModel;
            // Moves the AlarmsCriterionChanged subscription from the old model to the new one, so
            // only the current model triggers UpdateFilters. A non-null model is applied at once,
            // and TimeRangeModelChanged is raised even when the new value is null.
            set
            {
                if (_timeRangeModel != null)
                    _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.AlarmsCriterionChanged -= OnTimeRangeModelAlarmsCriterionChanged;

                _timeRangeModel = value;

                if (_timeRangeModel != null)
                {
                    _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.AlarmsCriterionChanged += OnTimeRangeModelAlarmsCriterionChanged;

                    UpdateFilters();
                }

                TimeRangeModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Started { get; private set; }

        #region Construction and Destruction

        public AlarmsTimeRangeModeStatesManager(IDataHandlingDataProvider dataProvider)
        {
            _dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));

            InitializeFilterControllers();

            RegisterDataProviderEvents();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Throws if already started or if the data sources are not connected. Otherwise it only
        /// switches on item loading of the shown controller; the counter controller is not touched.
        /// </summary>
        public void Start()
        {
            if (Started)
                throw new InvalidOperationException("Manager already started");

            if (_dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
                throw new InvalidOperationException("No active connections");

            Started = true;

            _statesFilterController.ItemsLoadingActive = true;
        }

        /// <summary>
        /// Throws if not started; switches loading off only when it is still on.
        /// </summary>
        public void Stop()
        {
            if (!Started)
                throw new InvalidOperationException("Manager not started");

            Started = false;

            if (_statesFilterController.ItemsLoadingActive)
                _statesFilterController.ItemsLoadingActive = false;
        }

        /// <summary>
        /// Passes the configuration to both filters and to the alarms part of the current time
        /// range model. It does not reapply the filters; that happens on the next UpdateFilters.
        /// </summary>
        public void SetActiveConfiguration(LantariaConfiguration configuration)
        {
            _activeConfiguration = configuration;
            _statesFilterController?.Filter.SetConfiguration(_activeConfiguration);
            _statesFilterCounterController?.Filter.SetConfiguration(_activeConfiguration);

            TimeRangeModel?.HistoricalDataAlarmsTimeRangeModel.UpdateAccordingToConfiguration(configuration);
        }

        /// <summary>
        /// Points the counter filter at everything older than what is already loaded and asks it
        /// whether any item matches.
        /// </summary>
        public bool HasRemainingItems()
        {
            IEnumerable<ILantariaStateItem> stateItems = _statesFilterController.ItemCollection.StateItems;

            // Example: if the earliest loaded TimeStampBegin is 10:00:00.0000000, the counter
            // range becomes DateTime.MinValue to 09:59:59.9999999, one tick before that item.
            if (stateItems.Any()) //loaded at least some values
            {
                _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = new[] { new TimeRange(DateTime.MinValue, stateItems.Min(i => i.TimeStampBegin).AddTicks(-1)) };
            }
            else
                _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode;

            return _statesFilterCounterController.HasItems();
        }

        /// <summary>
        /// Pages backwards: the shown filter becomes a specific period from DateTime.MinValue to
        /// one tick before the given item's begin, capped at numberOfItemsToLoad. The item
        /// collection is not cleared here. A later UpdateFilters replaces this period with the
        /// model's settings again.
        /// </summary>
        public void LoadNextItems(ILantariaStateItem item, int numberOfItemsToLoad)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            lock (_sync)
            {
                _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoad = numberOfItemsToLoad;
                _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = new[] { new TimeRange(DateTime.MinValue, item.TimeStampBegin.AddTicks(-1)) };

                _statesFilterController.UpdateFilter();
                _statesFilterController.ApplyFilter(true);
            }
        }

        public void ForceRefresh()
        {
            UpdateFilters();
        }

        public void ClearData()
        {
            _statesFilterController?.ItemCollection?.Clear();
        }

        /// <summary>
        /// Unsubscribes from connection changes first, so no handler can restart the manager during
        /// teardown. It then stops, empties the loaded items and detaches the loading finished
        /// handler. The TimeRangeModel subscription stays, but UpdateFilters returns early once the
        /// criterion is null.
        /// </summary>
        public void Dispose()
        {
            UnregisterDataProviderEvents();

            if (Started)
                Stop();

            ClearData();

            if (_statesFilterController != null)
            {
                _statesFilterController.ItemsLoadingFinished -= OnItemsLoadingFinished;
                _statesFilterTimeRangeCriterion = null;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Builds both filters to match every alarm state value except Unknown, each with an
        /// enabled historical time range criterion. Only the shown filter gets a null configuration
        /// and is applied right away. The counter filter is first applied by UpdateFilters.
        /// </summary>
        private void InitializeFilterControllers()
        {
            ILantariaStateValue[] allStateValues = StatesDefinitionProvider.AlarmState.AllStates
                .Where(s => !Equals(s, StatesDefinitionProvider.AlarmState.Unknown)).ToArray();

            _statesFilterController = new StatesFilterController(_dataProvider);
            _statesFilterController.ItemsLoadingFinished += OnItemsLoadingFinished;

            var alarmsFilter = new StatesFilter();
            alarmsFilter.SetConfiguration(null);
            alarmsFilter.StateValuesCriterion.SetStateValues(allStateValues);

            _statesFilterTimeRangeCriterion = new TimeRangeCriterion
            {
                Enabled = true,
                TimeRangeSelectionMode = TimeRangeSelectionMode.Historical,
            };

            alarmsFilter.TimeRangeCriteria.Add(_statesFilterTimeRangeCriterion);

            _statesFilterController.Filter = alarmsFilter;
            _statesFilterController.ApplyFilter(true);



            var alarmsCounterFilter = new StatesFilter();
            alarmsCounterFilter.StateValuesCriterion.SetStateValues(allStateValues);

            _statesFilterCounterController = new StatesFilterController(_dataProvider);

            _statesCounterFilterTimeRangeCriterion = new TimeRangeCriterion
            {
                Enabled = true,
                TimeRangeSelectionMode = TimeRangeSelectionMode.Historical,
            };

            alarmsCounterFilter.TimeRangeCriteria.Add(_statesCounterFilterTimeRangeCriterion);

            _statesFilterCounterController.Filter = alarmsCounterFilter;
        }

        /// <summary>
        /// Returns false, changing nothing, when the manager is disposed, has no model, or the data
        /// sources are not connected. Otherwise it reapplies both filters and returns true, which
        /// OnDataProviderConnectionsChanged uses to decide whether to start.
        /// </summary>
        private bool UpdateFilters()
        {
            lock (_sync)
            {
                if (_statesFilterTimeRangeCriterion == null)
                    return false;

                if (_timeRangeModel == null)
                    return false;

                if (_dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
                    return false;

                switch (_timeRangeModel.TimeRangeMode)
                {
                    // These modes leave every criterion as it is, but the code still falls through
                    // to raising LoadItemsStarted and reapplying both filters.
                    case TimeRangeMode.LiveData:
                    case TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions:
                    case TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
                        break;
                    // Clears loaded items and the state definition and configuration node criteria
                    // of both filters before refilling them from the model.
                    case TimeRangeMode.HistoricalDataBasedOnAlarm:
                        _statesFilterTimeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
                        _statesFilterController.ItemCollection.Clear();
                        _statesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Clear();
                        _statesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Clear();
                        _statesFilterCounterController.Filter.StateDefinitionCriterion.StateDefinitions.Clear();
                        _statesFilterCounterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Clear();

                        // Without a container owner the criteria stay empty and no time range is
                        // set, yet both filters are still reapplied below.
                        if (_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.MachineStatesContainerOwner != null)
                        {
                            List<ILantariaStateEntity> measurementStateEntities = new List<ILantariaStateEntity>();

                            // Chooses the source of state entities: the measurements if there are
                            // any, else the point, else the container owner. Each yields its alarm
                            // state entity, and null results are dropped.
                            if (_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.Measurements != null && _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.Measurements.Any())
                            {
                                measurementStateEntities.AddRange(_timeRangeModel.HistoricalDataAlarmsTimeRangeModel
                                    .Measurements.Select(m => m.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).Where(e => e != null).Distinct());
                            }
                            else if (_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.Point != null)
                            {
                                ILantariaStateEntity measurementStateEntity =
                                    _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.Point.GetStateEntity(
                                        StatesDefinitionProvider.AlarmState.Definition.Id);
                                if (measurementStateEntity != null)
                                    measurementStateEntities.Add(measurementStateEntity);
                            }
                            else
                            {
                                ILantariaStateEntity measurementStateEntity =
                                    _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.MachineStatesContainerOwner.GetStateEntity(
                                        StatesDefinitionProvider.AlarmState.Definition.Id);

                                if (measurementStateEntity != null)
                                    measurementStateEntities.Add(measurementStateEntity);
                            }

                            // Each entity adds its definition and its parent node to both filters,
                            // so shown and counter results cover the same sources.
                            foreach (ILantariaStateEntity measurementEntity in measurementStateEntities)
                            {
                                _statesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Add(measurementEntity.Definition);
                                _statesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(measurementEntity.Parent);
                                _statesFilterCounterController.Filter.StateDefinitionCriterion.StateDefinitions.Add(measurementEntity.Definition);
                                _statesFilterCounterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(measurementEntity.Parent);
                            }

                            // The period choice is mirrored into both criteria so the counter
                            // checks the same time window. An unknown period throws, and the lock
                            // is released as the exception leaves.
                            switch (_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.TimeRangePeriod)
                            {
                                case TimeRangePeriod.All:
                                    _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.All;
                                    _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.All;
                                    break;
                                case TimeRangePeriod.Relative:
                                    _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;
                                    _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SelectedDuration = _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.RelativeTime;
                                    _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;
                                    _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SelectedDuration = _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.RelativeTime;
                                    break;
                                case TimeRangePeriod.Absolute:
                                    _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                                    _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = new TimeRange[] { new TimeRange(_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.AbsoluteFromTime, _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.AbsoluteToTime) };
                                    _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                                    _statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = new TimeRange[] { new TimeRange(_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.AbsoluteFromTime, _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.AbsoluteToTime) };
                                    break;
                                default:
                                    throw new NotSupportedException($"{_timeRangeModel.HistoricalDataAlarmsTimeRangeModel.TimeRangePeriod} not supported.");
                            }

                            // Only the shown filter is capped by item count; the counter filter
                            // gets no limit.
                            _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoad = _timeRangeModel.HistoricalDataAlarmsTimeRangeModel.NumberOfItemsToLoad;
                            _statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.ByItemCount;
                        }
                        break;
                    default:
                        throw new NotSupportedException($"Time Range Mode {_timeRangeModel.TimeRangeMode} not supported.");
                }

                // Raised inside the lock, before either filter is reapplied.
                NotifyLoadItemsStarted();

                _statesFilterController.UpdateFilter();
                _statesFilterController.ApplyFilter(true);

                _statesFilterCounterController.UpdateFilter();
                _statesFilterCounterController.ApplyFilter(true);

                return true;
            }
        }

        private void NotifyLoadItemsStarted()
        {
            LoadItemsStarted?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyLoadItemsFinished()
        {
            LoadItemsFinished?.Invoke(this, EventArgs.Empty);
        }

        private void RegisterDataProviderEvents()
        {
            _dataProvider.ConnectionsChanged += OnDataProviderConnectionsChanged;
        }

        private void UnregisterDataProviderEvents()
        {
            _dataProvider.ConnectionsChanged -= OnDataProviderConnectionsChanged;
        }

        /// <summary>
        /// Stops a running manager, then starts only if UpdateFilters succeeds. This calls Start
        /// whether or not the manager was running before, and Start cannot throw "already started"
        /// because of the Stop just before it.
        /// </summary>
        private void OnDataProviderConnectionsChanged(IDataHandlingDataProvider dataProvider, EventArgs args)
        {
            if (Started)
                Stop();

            if (UpdateFilters())
                Start();
        }

        /// <summary>
        /// Any change of the alarm criteria on the current model rebuilds and reapplies both
        /// filters.
        /// </summary>
        private void OnTimeRangeModelAlarmsCriterionChanged(object sender, EventArgs args)
        {
            UpdateFilters();
        }

        /// <summary>
        /// Raises LoadItemsFinished only when the shown controller reports that no loading is still
        /// running.
        /// </summary>
        private void OnItemsLoadingFinished(object sender, EventArgs e)
        {
            if (!_statesFilterController.ItemsLoadingRunning)
                NotifyLoadItemsFinished();
        }

        #endregion
    }
}
