/*
 * Drives the live-data part of the time-range settings. It owns three single-configuration view
 * models for the standard, other and variables sub-configurations of the current model, and
 * re-raises their changes, the model's time-range and advanced-mode changes, and the data
 * manager's acquisition events as its own events. The data manager handlers are attached in the
 * constructor and removed in Dispose, while the model-related handlers are moved whenever Model is
 * assigned. Activate and Deactivate start or stop the shared DataManager.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot.Winform;
using ch.AlraBex.Lantaria.Configuration.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LantariaCommon;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange
{
    public class LiveDataTimeRangeViewModel : IDisposable
    {
        #region Private Fields

        private LiveDataTimeRangeModel _liveDataTimeRangeModel;

        private readonly DataManager _dataManager;

        #endregion Private Fields

        #region Public Events

        public event EventHandler<EventArgs> ConfigurationChanged;

        public event EventHandler<EventArgs> TimeRangeChanged;

        public event EventHandler IsConfiguredWithAdvancedModeChanged;

        #endregion Public Events

        /// <summary>
        /// A null data manager is rejected up front because the constructor subscribes to it
        /// immediately, and every start, stop and clear call goes through it.
        /// </summary>
        public LiveDataTimeRangeViewModel(DataManager dataManager)
        {
            _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
            // Offers five fixed durations, from 10 minutes to 1 day, as load choices; the list is
            // typed as object but holds only Duration values here.
            AvailableDurationsAndNumberOfItems = new object[] { new Duration(10, DurationUnit.Minute), new Duration(30, DurationUnit.Minute), new Duration(1, DurationUnit.Hour), new Duration(6, DurationUnit.Hour), new Duration(1, DurationUnit.Day) };
            AvailableIntervalUnits = new[] { DurationUnit.Second, DurationUnit.Minute, DurationUnit.Hour };
            _dataManager.LoadItemsFinished += OnDataManagerLoadItemsFinished;
            _dataManager.DataAcquisitionStarted += OnDataManagerDataAcquisitionStarted;
            _dataManager.DataAcquisitionStopped += OnDataManagerDataAcquisitionStopped;
        }

        #region Public Properties

        public LiveDataTimeRangeModel Model
        {
            get => _liveDataTimeRangeModel;
            // Order matters here: UnregisterChangeEvent runs while the field still points to the
            // old model, so the old model's handlers are the ones removed, and only then is the
            // new model stored and handed to the children.
            set
            {
                // The advanced-mode handler is detached here first and detached again inside
                // UnregisterChangeEvent, which does no harm because removing a handler that is not
                // attached does nothing.
                if (_liveDataTimeRangeModel != null)
                    _liveDataTimeRangeModel.IsConfiguredWithAdvancedModeChanged -=
                        OnIsConfiguredWithAdvancedModeChanged;

                if (value != null)
                {
                    UnregisterChangeEvent();

                    _liveDataTimeRangeModel = value;

                    StandardConfigurationViewModel.Model = _liveDataTimeRangeModel.StandardConfiguration;
                    OtherConfigurationViewModel.Model = _liveDataTimeRangeModel.OtherConfiguration;
                    VariablesConfigurationViewModel.Model = _liveDataTimeRangeModel.VariablesConfiguration;

                    // The previous handlers were removed above, so each handler is attached only once.
                    RegisterChangeEvent();
                }
                else
                {
                    // Clearing the children first makes their properties fall back to defaults
                    // before the old model's handlers are removed and the field is emptied.
                    StandardConfigurationViewModel.Model = null;
                    OtherConfigurationViewModel.Model = null;
                    VariablesConfigurationViewModel.Model = null;

                    UnregisterChangeEvent();

                    _liveDataTimeRangeModel = null;
                }
            }
        }

        public bool Started
        {
            get => Model != null && Model.Started;
            set
            {
                if (Model != null)
                    Model.Started = value;
            }
        }

        /// <summary>
        /// The getter reports false without a model, but the setter writes through the field
        /// directly and so needs Model to be set.
        /// </summary>
        public bool IsConfiguredWithAdvancedMode
        {
            get => Model != null && _liveDataTimeRangeModel.IsConfiguredWithAdvancedMode;
            set => _liveDataTimeRangeModel.IsConfiguredWithAdvancedMode = value;
        }

        /// <summary>
        /// The three children are created once and never replaced, so the subscriptions to their
        /// ConfigurationChanged events survive model swaps, and only their Model property changes.
        /// </summary>
        public LiveDataTimeRangeSingleConfigurationViewModel StandardConfigurationViewModel { get; } =
            new LiveDataTimeRangeSingleConfigurationViewModel();

        public LiveDataTimeRangeSingleConfigurationViewModel VariablesConfigurationViewModel { get; } =
            new LiveDataTimeRangeSingleConfigurationViewModel();

        public LiveDataTimeRangeSingleConfigurationViewModel OtherConfigurationViewModel { get; } =
            new LiveDataTimeRangeSingleConfigurationViewModel();

        public readonly IEnumerable<object> AvailableDurationsAndNumberOfItems;

        public readonly IEnumerable<DurationUnit> AvailableIntervalUnits;

        #endregion Public Properties

        public event EventHandler<DataManager, EventArgs> DataManagerDataAcquisitionStarted;

        public event EventHandler<DataManager, EventArgs> DataManagerDataAcquisitionStopped;

        public event EventHandler<DataManager, EventArgs> DataManagerLoadItemsFinished;

        public bool DataManagerStarted => _dataManager.Started;



        private void OnDataManagerDataAcquisitionStopped(DataManager sender, EventArgs args)
        {
            DataManagerDataAcquisitionStopped?.Invoke(sender, args);
        }

        private void OnDataManagerDataAcquisitionStarted(DataManager sender, EventArgs args)
        {
            DataManagerDataAcquisitionStarted?.Invoke(sender, args);
        }

        private void OnDataManagerLoadItemsFinished(DataManager sender, EventArgs args)
        {
            DataManagerLoadItemsFinished?.Invoke(sender, args);
        }


        /// <summary>
        /// Activate and Deactivate check the data manager's current state first, so calling either
        /// twice in a row starts or stops it only once.
        /// </summary>
        public void Activate()
        {
            if (!DataManagerStarted)
                DataManagerStart();
        }

        public void Deactivate()
        {
            if (DataManagerStarted)
                DataManagerStop();
        }

        public void DataManagerClearData()
        {
            _dataManager.ClearData(true);
        }

        public void DataManagerStart()
        {
            _dataManager.Start();
        }

        public void DataManagerStop()
        {
            _dataManager.Stop(false);
        }

        /// <summary>
        /// Only the three data manager handlers from the constructor are removed, so the data
        /// manager no longer holds a reference to this view model through them.
        /// </summary>
        public void Dispose()
        {
            _dataManager.LoadItemsFinished -= OnDataManagerLoadItemsFinished;

            _dataManager.DataAcquisitionStarted -= OnDataManagerDataAcquisitionStarted;
            _dataManager.DataAcquisitionStopped -= OnDataManagerDataAcquisitionStopped;
        }

        private void RegisterChangeEvent()
        {
            Model.TimeRangeChanged += OnTimeRangeChanged;
            Model.IsConfiguredWithAdvancedModeChanged += OnIsConfiguredWithAdvancedModeChanged;

            StandardConfigurationViewModel.ConfigurationChanged += OnConfigurationChanged;
            OtherConfigurationViewModel.ConfigurationChanged += OnConfigurationChanged;
            VariablesConfigurationViewModel.ConfigurationChanged += OnConfigurationChanged;
        }

        private void UnregisterChangeEvent()
        {
            if (Model != null)
            {
                Model.TimeRangeChanged -= OnTimeRangeChanged;
                Model.IsConfiguredWithAdvancedModeChanged -= OnIsConfiguredWithAdvancedModeChanged;
            }

            StandardConfigurationViewModel.ConfigurationChanged -= OnConfigurationChanged;
            OtherConfigurationViewModel.ConfigurationChanged -= OnConfigurationChanged;
            VariablesConfigurationViewModel.ConfigurationChanged -= OnConfigurationChanged;
        }

        /// <summary>
        /// All three children share this handler. The source is dropped and the event is re-raised
        /// with this view model as sender, so listeners cannot tell which sub-configuration
        /// changed.
        /// </summary>
        private void OnConfigurationChanged(object sender, EventArgs e)
        {
             ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnIsConfiguredWithAdvancedModeChanged(object sender,
            EventArgs eventArgs)
        {
            IsConfiguredWithAdvancedModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike the other forwarders, this one passes the model's original sender and arguments
        /// through unchanged.
        /// </summary>
        private void OnTimeRangeChanged(object sender, EventArgs e)
        {
            TimeRangeChanged?.Invoke(sender, e);
        }
    }
}
