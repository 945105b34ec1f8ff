/*
 * Combines the live-data view model and three historical-data view models (custom, machine
 * operating conditions, alarms) over one TimeRangeModel and one DataManager, and collapses their
 * change events into a single TimeRangeChanged. Assigning TimeRangeModel hands each child its part
 * of the model and then re-subscribes to the model and the children. Alarm criterion changes only
 * pass through while the mode is HistoricalDataBasedOnAlarm. It also relays data-provider
 * connection changes and passes the configuration view and project on to the shared machines
 * provider.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange
{
    public class TimeRangeViewModel : IDisposable
    {
        #region Public Events

        public event EventHandler<TimeRangeViewModel, EventArgs> TimeRangeChanged;

        public event EventHandler<IDataHandlingDataProvider, EventArgs> DataManagerDataProviderConnectionsChanged;

        #endregion Public Events

        #region Public Properties

        public TimeRangeMode TimeRangeMode
        {
            // Without a model the getter reports HistoricalDataBasedOnCustomConfiguration, but the
            // setter throws NotSupportedException, so the mode can only be changed once
            // TimeRangeModel is set.
            get => TimeRangeModel?.TimeRangeMode ?? TimeRangeMode.HistoricalDataBasedOnCustomConfiguration;
            set
            {
                if (TimeRangeModel != null)
                {
                    TimeRangeModel.TimeRangeMode = value;
                }
                else throw new NotSupportedException(nameof(TimeRangeModel));
            }
        }

        public LiveDataTimeRangeViewModel LiveDataTimeRangeViewModel { get; }

        public HistoricalDataCustomTimeRangeViewModel HistoricalDataCustomTimeRangeViewModel { get; }

        public HistoricalDataMachinesOperatingConditionsTimeRangeViewModel
            HistoricalDataMachinesOperatingConditionsTimeRangeViewModel { get; }

        public HistoricalDataAlarmsTimeRangeViewModel HistoricalDataAlarmsTimeRangeViewModel { get; }

        public DataManager DataManager { get; set; }

        public ConfigurationView ConfigurationView
        {
            get => _configurationView;
            set
            {
                // The value is kept even when there is no machines provider; it is only passed on
                // when one was supplied to the constructor.
                _configurationView = value;
                if (_configurationTreeModelsMachinesProvider != null)
                {
                    _configurationTreeModelsMachinesProvider.ConfigurationView = value;
                }
            }
        }

        private TimeRangeModel _timeRangeModel;
        private ConfigurationView _configurationView;
        private readonly ConfigurationTreeModelsMachinesProvider _configurationTreeModelsMachinesProvider;

        public TimeRangeModel TimeRangeModel
        {
            get => _timeRangeModel;
            // When the model is cleared, UnregisterChangeEvent runs before the field and the
            // children are reset, so it still reaches the old model and the old sub-models through
            // the children.
            set
            {
                if (value == null)
                    UnregisterChangeEvent();

                _timeRangeModel = value;

                // The live and custom children get sub-models, while the machine-condition and
                // alarm children receive the whole TimeRangeModel.
                LiveDataTimeRangeViewModel.Model = value?.LiveDataTimeRangeModel;
                HistoricalDataCustomTimeRangeViewModel.Model = value?.HistoricalDataCustomTimeRangeModel;
                HistoricalDataMachinesOperatingConditionsTimeRangeViewModel.Model = value;
                HistoricalDataAlarmsTimeRangeViewModel.Model = value;
                // Here the unregister step runs after the children hold the new model, so it acts
                // on the same objects that RegisterChangeEvent then uses. Removing first keeps
                // each handler attached only once when the same model is assigned again.
                if (value != null)
                {
                    UnregisterChangeEvent();
                    RegisterChangeEvent();
                }
            }
        }

        #endregion Public Properties
        
        /// <summary>
        /// dataManager and its DataProvider must not be null, because the constructor subscribes to
        /// the provider's ConnectionsChanged before building the children. The children are built
        /// over the same data manager, and the invoker and machines provider are passed to those
        /// that take them.
        /// </summary>
        public TimeRangeViewModel(DataManager dataManager,
            ConfigurationTreeModelsMachinesProvider
                configurationTreeModelsMachinesProvider,
            ISynchronizeInvoke uithreadInvoker)
        {
            DataManager = dataManager;
            _configurationTreeModelsMachinesProvider = configurationTreeModelsMachinesProvider;
            DataManager.DataProvider.ConnectionsChanged +=
                OnDataManagerDataProviderConnectionsChanged;

            LiveDataTimeRangeViewModel = new LiveDataTimeRangeViewModel(dataManager);
            HistoricalDataCustomTimeRangeViewModel =
                new HistoricalDataCustomTimeRangeViewModel(dataManager, uithreadInvoker);
            HistoricalDataMachinesOperatingConditionsTimeRangeViewModel =
                new HistoricalDataMachinesOperatingConditionsTimeRangeViewModel(dataManager,
                    configurationTreeModelsMachinesProvider, uithreadInvoker);
            HistoricalDataAlarmsTimeRangeViewModel =
                new HistoricalDataAlarmsTimeRangeViewModel(dataManager, configurationTreeModelsMachinesProvider,
                    uithreadInvoker);
        }

        /// <summary>
        /// Does nothing when no machines provider was supplied.
        /// </summary>
        public void SetProjectConfigurationTreeModelsMachinesProvider(CoreProject project)
        {
            if (_configurationTreeModelsMachinesProvider != null)
            {
                _configurationTreeModelsMachinesProvider.Project = project;
            }
        }

        /// <summary>
        /// Detaches the connection handler first and then disposes each child, with the live-data
        /// child last.
        /// </summary>
        public void Dispose()
        {
            DataManager.DataProvider.ConnectionsChanged -=
                OnDataManagerDataProviderConnectionsChanged;

            HistoricalDataAlarmsTimeRangeViewModel.Dispose();
            HistoricalDataMachinesOperatingConditionsTimeRangeViewModel.Dispose();
            HistoricalDataCustomTimeRangeViewModel.Dispose();
            LiveDataTimeRangeViewModel.Dispose();
        }

        #region Private Methods

        /// <summary>
        /// Requires TimeRangeModel and the sub-models reached through the machine-condition and
        /// alarm children to be set, because it uses them without null checks. The first four
        /// sources all lead to OnDataCriterionChanged.
        /// </summary>
        private void RegisterChangeEvent()
        {
            TimeRangeModel.TimeRangeChanged += OnDataCriterionChanged;

            LiveDataTimeRangeViewModel.TimeRangeChanged += OnDataCriterionChanged;

            HistoricalDataCustomTimeRangeViewModel.TimeRangeChanged += OnDataCriterionChanged;

            HistoricalDataMachinesOperatingConditionsTimeRangeViewModel.Model.HistoricalDataMachineStatesTimeRangeModel
                .DataCriterionChanged += OnDataCriterionChanged;
            // Alarm changes go through a separate handler that filters by mode.
            HistoricalDataAlarmsTimeRangeViewModel.Model.HistoricalDataAlarmsTimeRangeModel.DataCriterionChanged +=
                OnHistoricalDataAlarmsTimeRangeModelDataCriterionChanged;
        }

        private void UnregisterChangeEvent()
        {
            if (TimeRangeModel != null)
            {
                TimeRangeModel.TimeRangeChanged -= OnDataCriterionChanged;
            }

            if (LiveDataTimeRangeViewModel != null)
            {
                LiveDataTimeRangeViewModel.TimeRangeChanged -= OnDataCriterionChanged;
            }

            if (HistoricalDataCustomTimeRangeViewModel != null)
            {
                HistoricalDataCustomTimeRangeViewModel.TimeRangeChanged -= OnDataCriterionChanged;
            }

            // These null checks let the method run when the children hold no model, as when
            // TimeRangeModel is cleared before any model was set.
            if (HistoricalDataMachinesOperatingConditionsTimeRangeViewModel.Model != null)
            {
                HistoricalDataMachinesOperatingConditionsTimeRangeViewModel.Model
                    .HistoricalDataMachineStatesTimeRangeModel.DataCriterionChanged -= OnDataCriterionChanged;
            }

            if (HistoricalDataAlarmsTimeRangeViewModel.Model != null)
            {
                HistoricalDataAlarmsTimeRangeViewModel.Model.HistoricalDataAlarmsTimeRangeModel.DataCriterionChanged -=
                    OnHistoricalDataAlarmsTimeRangeModelDataCriterionChanged;
            }
        }

        /// <summary>
        /// Sender and arguments are discarded; listeners get this view model and empty arguments,
        /// whatever source changed.
        /// </summary>
        private void OnDataCriterionChanged(object sender, EventArgs args)
        {
            TimeRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnDataManagerDataProviderConnectionsChanged(IDataHandlingDataProvider sender,
            EventArgs args)
        {
            DataManagerDataProviderConnectionsChanged?.Invoke(sender, args);
        }

        private void OnHistoricalDataAlarmsTimeRangeModelDataCriterionChanged(object sender,
            EventArgs args)
        {
            // With any other mode, alarm criterion changes are ignored; for example, a change
            // while TimeRangeMode is HistoricalDataBasedOnCustomConfiguration raises nothing. This
            // needs TimeRangeModel to be set when the event fires.
            if (TimeRangeModel.TimeRangeMode == TimeRangeMode.HistoricalDataBasedOnAlarm)
            {
                TimeRangeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Private Methods
    }
}
