/*
 * Keeps a list of machine-state items in sync with a time range model and a data provider, for
 * display in a client view. It builds two state filters with their own controllers: one loads the
 * items shown in ItemCollection, and the other only answers whether older matching items exist.
 * UpdateFilters rebuilds both filters from the model's mode and period and applies them. It runs
 * whenever the model is set or its machine-states criterion changes, on a connection change, or on
 * ForceRefresh. LoadNextItems and HasRemainingItems then page backwards in time from the oldest
 * loaded item. Start, Stop and Dispose control item loading and event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.States;


namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    using TimeRange = ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange;

    /// <summary>
    /// Owns two filter controllers built in the constructor. Callers set TimeRangeModel, then call
    /// Start once a system is connected. Start throws if the manager is already started, and Stop
    /// throws if it is not started.
    /// </summary>
    public class MachineStatesTimeRangeModeManager : IDisposable
    {
        /// <summary>
        /// Shared by UpdateFilters and LoadNextItems, because both rewrite the main time range
        /// criterion and then apply the filter, so their steps must not interleave.
        /// </summary>
        private readonly object m_sync = new object();
        private readonly IDataHandlingDataProvider m_dataProvider;

        /// <summary>
        /// Main controller whose ItemCollection holds the loaded items; its ItemsLoadingFinished
        /// event drives LoadItemsFinished.
        /// </summary>
        private StatesFilterController m_statesFilterController;
        /// <summary>
        /// Second controller over the same state definitions and nodes, queried only through
        /// HasItems by HasRemainingItems, so the shown list is never touched.
        /// </summary>
        private StatesFilterController m_statesFilterCounterController;

        /// <summary>
        /// Time range criterion inside the main filter, kept here so it can be changed in place
        /// before each UpdateFilter and ApplyFilter. Dispose sets it to null, and after that
        /// UpdateFilters returns false at once.
        /// </summary>
        private TimeRangeCriterion m_statesFilterTimeRangeCriterion;
        /// <summary>
        /// Counter filter's own criterion, so paging queries can use a different period from the
        /// main filter.
        /// </summary>
        private TimeRangeCriterion m_statesCounterFilterTimeRangeCriterion;

        private TimeRangeModel m_timeRangeModel;
        private LantariaConfiguration m_activeConfiguration;

        public event EventHandler<MachineStatesTimeRangeModeManager, EventArgs> LoadItemsStarted;
        public event EventHandler<MachineStatesTimeRangeModeManager, EventArgs> LoadItemsFinished;
        public event EventHandler<MachineStatesTimeRangeModeManager, EventArgs> TimeRangeModelChanged;

        public StateItemCollection ItemCollection => m_statesFilterController?.ItemCollection;

        public TimeRangeModel TimeRangeModel
        {
            get => m_timeRangeModel;
            // The old model is unsubscribed before the field is replaced, so a model that is no
            // longer in use cannot trigger refreshes. TimeRangeModelChanged is raised even when
            // the value is null and no filters are updated.
            set
            {
                if (m_timeRangeModel != null)
                {
                    m_timeRangeModel.HistoricalDataMachineStatesTimeRangeModel.MachineStatesCriterionChanged -= OnTimeRangeModelMachineStatesCriterionChanged;
                }
                m_timeRangeModel = value;
                if (m_timeRangeModel != null)
                {
                    m_timeRangeModel.HistoricalDataMachineStatesTimeRangeModel.MachineStatesCriterionChanged += OnTimeRangeModelMachineStatesCriterionChanged;
                    UpdateFilters();
                }
                TimeRangeModelChanged?.Invoke(this, EventArgs.Empty);             
            }
        }
        
        public bool Started { get; private set; }

        public MachineStatesTimeRangeModeManager(IDataHandlingDataProvider dataProvider)
        {
            // The provider is required because the controllers, connection checks and event
            // subscription all depend on it. The manager does not start here; Start must be called
            // separately.
            m_dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));

            InitializeFilterControllers();
            RegisterDataProviderEvents();
        }

        public void Start()
        {
            if (Started)
            {
                throw new InvalidOperationException("Manager already started");
            }
            // Loading cannot be activated without a connection. UpdateFilters makes the same
            // check, so the connection-change handler only calls Start after a successful update.
            if (m_dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
                throw new InvalidOperationException("Cannot start states time range mode manager if no system is connected");
            }

            Started = true;
            m_statesFilterController.ItemsLoadingActive = true;
        }

        public void Stop()
        {
            if (!Started)
            {
                throw new InvalidOperationException("Manager not started");
            }

            Started = false;
            // The flag is only reset when it is set, so a controller already turned off is not
            // written again.
            if (m_statesFilterController.ItemsLoadingActive)
            {
                m_statesFilterController.ItemsLoadingActive = false;
            }
        }

        /// <summary>
        /// Passes the configuration to both filters and to the model's historical part, so all
        /// three work from the same configuration. Either controller or the model may be null, and
        /// those are skipped.
        /// </summary>
        public void SetActiveConfiguration(LantariaConfiguration configuration)
        {
            m_activeConfiguration = configuration;
            m_statesFilterController?.Filter.SetConfiguration(m_activeConfiguration);
            m_statesFilterCounterController?.Filter.SetConfiguration(m_activeConfiguration);
            TimeRangeModel?.HistoricalDataMachineStatesTimeRangeModel.UpdateAccordingToConfiguration(configuration);
        }


        /// <summary>
        /// Shall be called after a load next items operation has resulted in adding new items.<br/>
        /// If result is true, there are still more items to load.
        /// </summary>
        public bool HasRemainingItems()
        {
            // The earliest TimeStampBegin among the loaded items marks where older data would
            // begin.
            IEnumerable<ILantariaStateItem> c = m_statesFilterController.ItemCollection.StateItems;
            if (c.Any())
            {
                m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                // The counter period runs from DateTime.MinValue to one tick before the oldest
                // loaded item. For example, if the oldest item begins at 08:00:00.0000000, the
                // period ends at 07:59:59.9999999, so that item itself is not counted.
                m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = [new TimeRange(DateTime.MinValue, c.Min(i => i.TimeStampBegin).AddTicks(-1))];
            }
            else
            {
                // With nothing loaded, only the historical mode is copied from the main criterion.
                // The counter's duration or periods stay as UpdateFilters last set them.
                m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode;
            }

            return m_statesFilterCounterController.HasItems();
        }

        /// <summary>
        /// The item is the reference point for paging, usually the oldest one shown. Up to
        /// numberOfItemsToLoad items ending one tick before its begin time are requested and added
        /// to the same collection.
        /// </summary>
        public void LoadNextItems(ILantariaStateItem item, int numberOfItemsToLoad)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            lock (m_sync)
            {
                // This switches the main criterion to a specific period. The next UpdateFilters in
                // historical mode writes the model's own period back again.
                m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoad = numberOfItemsToLoad;
                m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = [new TimeRange(DateTime.MinValue, item.TimeStampBegin.AddTicks(-1))];

                m_statesFilterController.UpdateFilter();
                // This call rebuilds and applies the main filter only; the counter filter keeps
                // its settings.
                m_statesFilterController.ApplyFilter(true);
            }
        }

        /// <summary>
        /// Reapplies the current model settings to both filters. It does nothing when no model is
        /// set, the manager is disposed, or no system is connected.
        /// </summary>
        public void ForceRefresh()
        {
            UpdateFilters();
        }

        public void ClearData()
        {
            m_statesFilterController?.ItemCollection?.Clear();
        }


        /// <summary>
        /// Unsubscribing comes first, so a connection change during teardown cannot restart the
        /// manager.
        /// </summary>
        public void Dispose()
        {
            UnregisterDataProviderEvents();

            if (Started)
            {
                Stop();
            }

            ClearData();

            // The null check lets a second Dispose skip this step. Setting the criterion to null
            // also blocks any later UpdateFilters.
            if (m_statesFilterTimeRangeCriterion != null)
            {
                m_statesFilterController.ItemsLoadingFinished -= OnItemsLoadingFinished;
                m_statesFilterTimeRangeCriterion = null;
            }
        }


        private void InitializeFilterControllers()
        {
            m_statesFilterController = new StatesFilterController(m_dataProvider);
            // Only the main controller reports loading completion; the counter controller is only
            // asked whether items exist.
            m_statesFilterController.ItemsLoadingFinished += OnItemsLoadingFinished;

            StatesFilter filter = new StatesFilter();
            filter.SetConfiguration(null);
            m_statesFilterTimeRangeCriterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Historical };
            filter.TimeRangeCriteria.Add(m_statesFilterTimeRangeCriterion);
            // Both filters accept only the MachineState.True value, so both return the same kind
            // of items and differ only in their time period.
            filter.StateValuesCriterion.SetStateValues(new ILantariaStateValue[] { StatesDefinitionProvider.MachineState.True });
            m_statesFilterController.Filter = filter;


            filter = new StatesFilter();
            filter.SetConfiguration(null);
            m_statesFilterCounterController = new StatesFilterController(m_dataProvider);
            m_statesCounterFilterTimeRangeCriterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Historical };
            filter.TimeRangeCriteria.Add(m_statesCounterFilterTimeRangeCriterion);
            filter.StateValuesCriterion.SetStateValues(new ILantariaStateValue[] { StatesDefinitionProvider.MachineState.True });
            m_statesFilterCounterController.Filter = filter;
        }

        /// <summary>
        /// Returns false without changes when the manager is disposed, has no model, or has no
        /// connection. It returns true after both filters are applied. Unknown modes or periods
        /// throw NotSupportedException.
        /// </summary>
        private bool UpdateFilters()
        {

            lock (m_sync)
            {
                if (m_statesFilterTimeRangeCriterion == null || TimeRangeModel == null || m_dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
                {
                    return false;
                }

                switch (TimeRangeModel.TimeRangeMode)
                {
                    case TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions:
                        m_statesFilterTimeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
                        // Old items are cleared first, so results from the previous period are not
                        // mixed with the new ones.
                        m_statesFilterController.ItemCollection.Clear();

                        // Definitions and nodes in both filters are rebuilt from scratch each
                        // time. When the model has no state group owner, or the group is null, the
                        // lists stay empty and the filters are still applied.
                        m_statesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Clear();
                        m_statesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Clear();
                        m_statesFilterCounterController.Filter.StateDefinitionCriterion.StateDefinitions.Clear();
                        m_statesFilterCounterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Clear();

                        // Each IMachineState in the group adds its definition and its parent node
                        // to both filters, which keeps the two queries matching the same states.
                        if (TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.MachineStatesContainerOwner is IStateGroupOwner stateGroupOwner && stateGroupOwner.GetStatesGroup() is not null)
                        {
                            foreach (IMachineState machineState in stateGroupOwner.GetStatesGroup().GetStateEntities().OfType<IMachineState>())
                            {
                                m_statesFilterController.Filter.StateDefinitionCriterion.StateDefinitions.Add(machineState.Definition);
                                m_statesFilterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(machineState.Parent);
                                m_statesFilterCounterController.Filter.StateDefinitionCriterion.StateDefinitions.Add(machineState.Definition);
                                m_statesFilterCounterController.Filter.ConfigurationNodeCriterion.ConfigurationNodes.Add(machineState.Parent);
                            }

                            switch (TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.TimeRangePeriod)
                            {
                                case TimeRangePeriod.All:
                                    m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.All;
                                    m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.All;
                                    break;
                                case TimeRangePeriod.Relative:
                                    m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;
                                    m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SelectedDuration = TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.RelativeTime;
                                    m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.Duration;
                                    m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SelectedDuration = TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.RelativeTime;
                                    break;
                                case TimeRangePeriod.Absolute:
                                    m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                                    // The absolute range is taken from the model as given. The
                                    // main and counter filters get separate TimeRange instances
                                    // with the same bounds.
                                    m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = [new TimeRange(TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.AbsoluteFromTime, TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.AbsoluteToTime)];
                                    m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
                                    m_statesCounterFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.SpecificPeriods = [new TimeRange(TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.AbsoluteFromTime, TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.AbsoluteToTime)];
                                    break;
                                default:
                                    throw new NotSupportedException($"Unsupported {nameof(TimeRangePeriod)} [{TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.TimeRangePeriod}]");
                            }
                            // Only the main filter has a load limit; the counter filter is used
                            // only to check whether items exist.
                            m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.NumberOfItemsToLoad = TimeRangeModel.HistoricalDataMachineStatesTimeRangeModel.NumberOfItemsToLoad;
                            m_statesFilterTimeRangeCriterion.HistoricalTimeRangeCriterion.BufferLimitationMode = (BufferLimitationMode)0b1111_1111;
                        }
                        // After the historical criteria are set, control jumps to the shared
                        // branch that notifies listeners and applies both filters.
                        goto case TimeRangeMode.LiveData;

                    case TimeRangeMode.LiveData:
                    case TimeRangeMode.HistoricalDataBasedOnAlarm:
                    case TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
                        // LoadItemsStarted is raised before loading. LoadItemsFinished comes later
                        // from OnItemsLoadingFinished.
                        NotifyLoadItemsStarted();

                        m_statesFilterController.UpdateFilter();
                        m_statesFilterController.ApplyFilter(true);

                        m_statesFilterCounterController.UpdateFilter();
                        m_statesFilterCounterController.ApplyFilter(true);

                        return true;
                    default:
                        throw new NotSupportedException($"Unsupported {nameof(TimeRangeMode)} [{TimeRangeModel.TimeRangeMode}]");
                }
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
            m_dataProvider.ConnectionsChanged += OnDataProviderConnectionsChanged;
        }

        private void UnregisterDataProviderEvents()
        {
            m_dataProvider.ConnectionsChanged -= OnDataProviderConnectionsChanged;
        }


        /// <summary>
        /// The manager restarts after a connection change. It stops if started, then calls Start
        /// only when UpdateFilters succeeded, which means a system is connected and a model is set.
        /// Because Stop runs first, Start does not throw for being already started.
        /// </summary>
        private void OnDataProviderConnectionsChanged(IDataHandlingDataProvider dataProvider, EventArgs args)
        {
            if (Started)
            {
                Stop();
            }

            if (UpdateFilters())
            {
                Start();
            }
        }

        private void OnTimeRangeModelMachineStatesCriterionChanged(object sender, EventArgs args)
        {
            UpdateFilters();
        }

        private void OnItemsLoadingFinished(object? sender, EventArgs e)
        {
            // ItemsLoadingFinished may fire while the controller still reports loading in
            // progress. LoadItemsFinished is raised only once ItemsLoadingRunning is false.
            if (!m_statesFilterController.ItemsLoadingRunning)
            {
                NotifyLoadItemsFinished();
            }
        }
    }
}
