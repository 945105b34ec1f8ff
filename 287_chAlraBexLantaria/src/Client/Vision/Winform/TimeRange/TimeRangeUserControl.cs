/*
 * Lets the user pick a time-range mode from a combo box and shows that mode's editor in the panel
 * below it. Initialize builds one editor per mode from the view model's child view models, plus
 * two NotLicensedUserControl placeholders, and hooks HandleCreated and the view model's
 * provider-connection event. When the handle is first created, and whenever connections change,
 * the combo items are rebuilt from connection, license and data-support checks, and each mode is
 * pointed either at its editor or at a placeholder. Picking an item swaps the panel content and
 * writes the mode to the view model, and a TimeRangeChanged from the view model brings the
 * selection back in line.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    public partial class TimeRangeUserControl : XtraUserControl
    {
        private readonly object _sync = new object();
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Client.Vision.Winform.TimeRange.TimeRangeUserControl");
        private LiveDataTimeRangeModeUserControl _liveDataTimeRangeModeUserControl;
        private CustomTimeRangeModeUserControl _customTimeRangeModeUserControl;
        private MachineStatesTimeRangeModeUserControl _machineStatesTimeRangeModeUserControl;
        private AlarmsTimeRangeModeUserControl _alarmsTimeRangeModeUserControl;
        private NotLicensedUserControl _notLicensedHistoricalDataUserControl;
        private NotLicensedUserControl _notLicensedLiveDataUserControl;
        private TimeRangeViewModel _viewModel;

        /// <summary>
        /// Assigning a non-null view model subscribes this control to its TimeRangeChanged;
        /// assigning null adds no handler.
        /// </summary>
        public TimeRangeViewModel ViewModel
        {
            get { return this._viewModel; }
            set
            {
                this._viewModel = value;
                if (this._viewModel != null)
                {
                    this._viewModel.TimeRangeChanged += OnTimeRangeModelTimeRangeChanged;
                }
            }
        }

        public TimeRangeUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The argument must not be null, since its child view models are read at once.
        /// HandleCreated is hooked here, so the combo box is filled on handle creation only if
        /// Initialize runs before the handle exists; otherwise it is filled on the next
        /// provider-connection change.
        /// </summary>
        public void Initialize(TimeRangeViewModel timeRangeViewModel)
        {
            this.ViewModel = timeRangeViewModel;
            _liveDataTimeRangeModeUserControl = new LiveDataTimeRangeModeUserControl(timeRangeViewModel.LiveDataTimeRangeViewModel) {Dock = DockStyle.Fill};
            _customTimeRangeModeUserControl = new CustomTimeRangeModeUserControl(this._viewModel.HistoricalDataCustomTimeRangeViewModel) {Dock = DockStyle.Fill};
            _machineStatesTimeRangeModeUserControl = new MachineStatesTimeRangeModeUserControl(this._viewModel.HistoricalDataMachinesOperatingConditionsTimeRangeViewModel) {Dock = DockStyle.Fill};
            _alarmsTimeRangeModeUserControl = new AlarmsTimeRangeModeUserControl(this._viewModel.HistoricalDataAlarmsTimeRangeViewModel) {Dock = DockStyle.Fill};
            // The historical and live placeholders are separate instances because each carries its
            // own InformationMessage. The three historical modes, by contrast, share one
            // placeholder.
            _notLicensedHistoricalDataUserControl = new NotLicensedUserControl() {Dock = DockStyle.Fill};
            _notLicensedLiveDataUserControl = new NotLicensedUserControl() { Dock = DockStyle.Fill };
            HandleCreated += OnHandleCreated;

            RegisterDataProviderEvents();
        }

        /// <summary>
        /// When disposing, the control detaches from the view model before the designer components
        /// are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.ViewModel != null))
            {
                // Data provider events are unsubscribed only while a data manager is present. The view model is
                // then cleared so later events find no reference through this control.
                this.ViewModel.TimeRangeChanged -= OnTimeRangeModelTimeRangeChanged;
                if (this.ViewModel.DataManager != null)
                {
                    UnregisterDataProviderEvents();
                }
                this.ViewModel = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnHandleCreated(object sender, EventArgs e)
        {
            // The handler removes itself, so the initial population runs once even if the handle
            // is recreated later.
            this.HandleCreated -= OnHandleCreated;
            this.ExecuteTask(PopulateTimeRangeModes, _logger, Resources.TimeRangeUserControl_ErrorPopulatingTimeRangeModes, false);            
        }

        private void PopulateTimeRangeModes()
        {
            // Items.Clear drops the current selection, so callers that need it back call
            // SetSelectedTimeRangeMode afterwards. The historical entries are always added before
            // the live entry.
            void PopulateTimeRangeModesImpl()
            {
                this.m_comboBoxEditTimeRangeModes.Properties.Items.Clear();

                string historicalDataInformationMessage;
                if (this.CanShowHistoricalDataCriterion(out historicalDataInformationMessage))
                {
                    // The list always holds the same four modes, whatever the checks decide; only
                    // the control behind each entry changes. This keeps each mode selectable and
                    // gives SingleOrDefault exactly one match per mode.
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_MachineStatesModeName, TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions, _machineStatesTimeRangeModeUserControl));
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_AlarmsModeName, TimeRangeMode.HistoricalDataBasedOnAlarm, _alarmsTimeRangeModeUserControl));
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_CustomModeName, TimeRangeMode.HistoricalDataBasedOnCustomConfiguration, _customTimeRangeModeUserControl));
                    
                    _alarmsTimeRangeModeUserControl.InformationMessage = historicalDataInformationMessage;
                    _machineStatesTimeRangeModeUserControl.InformationMessage = historicalDataInformationMessage;
                    _customTimeRangeModeUserControl.InformationMessage = historicalDataInformationMessage;
                }
                else
                {
                    // If the historical check fails, all three historical entries point at the
                    // same placeholder, which shows the reason returned by
                    // CanShowHistoricalDataCriterion.
                    _notLicensedHistoricalDataUserControl.InformationMessage = historicalDataInformationMessage;
                    
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_MachineStatesModeName, TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions, _notLicensedHistoricalDataUserControl));
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_AlarmsModeName, TimeRangeMode.HistoricalDataBasedOnAlarm, _notLicensedHistoricalDataUserControl));
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_CustomModeName, TimeRangeMode.HistoricalDataBasedOnCustomConfiguration, _notLicensedHistoricalDataUserControl));
                }
                string liveDateInformationMessage;
                if (this.CanShowLiveDataCriterion(out liveDateInformationMessage))
                {
                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_LiveDataModeName, TimeRangeMode.LiveData, _liveDataTimeRangeModeUserControl));
                    
                    _liveDataTimeRangeModeUserControl.InformationMessage = liveDateInformationMessage;
                }
                else
                {
                    _notLicensedLiveDataUserControl.InformationMessage = liveDateInformationMessage;

                    this.m_comboBoxEditTimeRangeModes.Properties.Items.Add(new TimeRangeModeInfo(Resources.TimeRangeUserControl_LiveDataModeName, TimeRangeMode.LiveData, _notLicensedLiveDataUserControl));
                }
            }

            this.InvokeIfRequired(PopulateTimeRangeModesImpl);
        }

        /// <summary>
        /// Nothing happens while the view model has no TimeRangeModel. Otherwise the entry whose
        /// mode equals the view model's TimeRangeMode is selected. Setting SelectedItem raises
        /// EditValueChanged when the item differs, which runs OnTimeRangeModeChanged and swaps the
        /// panel.
        /// </summary>
        public void SetSelectedTimeRangeMode()
        {
            if (this.ViewModel.TimeRangeModel == null)
            {
                return;
            }

            void SetSelectedTimeRangeModeImpl()
            {
                // SingleOrDefault would throw if two entries shared a mode. PopulateTimeRangeModes
                // adds each mode once after clearing, so that does not happen.
                var timeRangeModeInfo = this.m_comboBoxEditTimeRangeModes.Properties.Items.OfType<TimeRangeModeInfo>().SingleOrDefault(i => (i.TimeRangeMode == this.ViewModel.TimeRangeMode));
                if (timeRangeModeInfo != null)
                {
                    this.m_comboBoxEditTimeRangeModes.SelectedItem = timeRangeModeInfo;
                }
            }

            this.InvokeIfRequired(SetSelectedTimeRangeModeImpl);
        }

        #region DataManager Handles

        private void RegisterDataProviderEvents()
        {
            this.ViewModel.DataManagerDataProviderConnectionsChanged += OnDataProviderConnectionsChanged;
        }
        private void UnregisterDataProviderEvents()
        {
            this.ViewModel.DataManagerDataProviderConnectionsChanged -= OnDataProviderConnectionsChanged;
        }

        /// <summary>
        /// The control is enabled only while the data manager reports a connection. The steps run
        /// in this order because PopulateTimeRangeModes clears the selection, and
        /// SetSelectedTimeRangeMode restores it afterwards.
        /// </summary>
        private void OnDataProviderConnectionsChanged(IDataHandlingDataProvider sender, EventArgs args)
        {

            this.InvokeIfRequired(() => this.Enabled = this.ViewModel.DataManager.IsConnected);
            PopulateTimeRangeModes();
            SetSelectedTimeRangeMode();

        }
        #endregion

        /// <summary>
        /// Every value change is logged as a user action, including changes made by
        /// SetSelectedTimeRangeMode.
        /// </summary>
        private void OnTimeRangeModeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("Window.TimeRange", "ModeChanged", new object[] { this.m_comboBoxEditTimeRangeModes.SelectedItem });
            this.ExecuteTask(this.OnTimeRangeModeChanged, _logger, Resources.TimeRangeUserControl_ErrorChangingTimeRangeMode);
        }

        private void OnTimeRangeModeChanged()
        {
            // If the combo box has no TimeRangeModeInfo selected, for example right after
            // Items.Clear, the panel and view model are left unchanged.
            if (!(this.m_comboBoxEditTimeRangeModes.SelectedItem is TimeRangeModeInfo timeRangeModeInfo))
            {
                return;
            }
            // ToArray takes a snapshot because the loop removes controls from the same collection.
            // Controls are compared by reference. If historical data is unlicensed, moving from
            // Alarms to Custom keeps the one shared placeholder in place, so it is neither
            // deactivated nor activated again.
            foreach (ITimeRangeModeUserControl userControl in this.m_panelControlTimeRangeMode.Controls.OfType<ITimeRangeModeUserControl>().ToArray())
            {
                if (userControl != timeRangeModeInfo.UserControl)
                {
                    userControl.Deactivate();
                    this.m_panelControlTimeRangeMode.Controls.Remove(userControl.UserControl);
                }
            }
            // Activate is called only when the control is newly added. Reselecting the control
            // that is already shown therefore does not activate it twice.
            if (!this.m_panelControlTimeRangeMode.Controls.Contains(timeRangeModeInfo.UserControl.UserControl))
            {
                timeRangeModeInfo.UserControl.UserControl.Dock = DockStyle.Fill;
                this.m_panelControlTimeRangeMode.Controls.Add(timeRangeModeInfo.UserControl.UserControl);
                timeRangeModeInfo.UserControl.Activate();
            }
            // The mode is written only when it differs from the view model's mode.
            // OnTimeRangeModelTimeRangeChanged likewise reselects only when the modes differ, so a
            // change made on one side does not start a second round of updates.
            if (this.ViewModel.TimeRangeModel != null && this.ViewModel.TimeRangeMode != timeRangeModeInfo.TimeRangeMode)
            {
                this.ViewModel.TimeRangeMode = timeRangeModeInfo.TimeRangeMode;
            }
        }

        /// <summary>
        /// The selected item is read through InvokeIfRequired into a captured local. The comparison
        /// with the view model then runs on the caller's thread.
        /// </summary>
        private void OnTimeRangeModelTimeRangeChanged(TimeRangeViewModel sender, EventArgs args)
        {
            TimeRangeModeInfo modeInfo = null;

            void RetrieveModeInfoImpl()
            {
                modeInfo = this.m_comboBoxEditTimeRangeModes.SelectedItem as TimeRangeModeInfo;
            }

            this.InvokeIfRequired(RetrieveModeInfoImpl);
            if ((modeInfo != null) && (modeInfo.TimeRangeMode != this.ViewModel.TimeRangeMode))
            {
                SetSelectedTimeRangeMode();
            }
        }

        /// <summary>
        /// The checks run in a fixed order: connection state, then the client's historical-data
        /// license, then global historical support. The first failure sets the message and returns
        /// false. On success the message is set to string.Empty.
        /// </summary>
        private bool CanShowHistoricalDataCriterion(out string informationMessage)
        {
            var dataProvider = this.ViewModel.DataManager.DataProvider;

            if (dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
                informationMessage = Resources.TimeRangeUserControl_DataInterfaceNotConnected;
                return false;
            }

            if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.DisplayHistoricalData))
            {
                informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ClientNoHistoricalData;
                return false;
            }

            var historicalDataSupport = dataProvider.DataSources.GlobalDataSupport.HistoricalData;

            // The value comes from the RemoteAccess feature license and is used under this name
            // without any change.
            var globalIsLocal = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess);

            informationMessage = string.Empty;

            switch (historicalDataSupport)
            {
                case DataSupport.Supported:
                    // Example: RemoteAccess is not licensed and there are two sources, a remote
                    // one that supports historical data and a local one that does not. No source
                    // is both supported and local, so the method returns false with the
                    // local-connections-only message.
                    if (globalIsLocal
                        || (dataProvider.DataSources.Any(s => ((s.DataSupport.HistoricalData == DataSupport.Supported) && s.IsLocal))))
                    {
                        return true;
                    }

                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_LocalConnectionsOnly;
                    return false;
                case DataSupport.NotSupported:
                    informationMessage = Resources.TimeRangeUserControl_DataInterfaceDoNotSupportHistoricalData;
                    return false;
                // Unknown and any unlisted DataSupport value give the same message.
                case DataSupport.Unknown:
                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerHistoricalDataUnknown;
                    return false;
                case DataSupport.NotLicensed:
                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerHistoricalDataNotLicensed;
                    return false;
                default:
                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerHistoricalDataUnknown;
                    return false;
            }
        }

        /// <summary>
        /// This check follows the same order as the historical one, using the DisplayLiveData
        /// license and global live-data support. When it returns true it can still set a message,
        /// which the live editor shows as a restriction notice.
        /// </summary>
        private bool CanShowLiveDataCriterion(out string informationMessage)
        {
            var dataProvider = this.ViewModel.DataManager.DataProvider;

            if (dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
                informationMessage = Resources.TimeRangeUserControl_DataInterfaceNotConnected;
                return false;
            }

            if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.DisplayLiveData))
            {
                informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ClientNoLiveData;
                return false;
            }

            var liveDataSupport = dataProvider.DataSources.GlobalDataSupport.LiveData;

            informationMessage = string.Empty;

            switch (liveDataSupport)
            {
                case DataSupport.Supported:
                    {
                        var isLocal = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess);

                        // Where is lazy, so the sources are enumerated again by Any and by All
                        // below.
                        var liveDataSources = dataProvider.DataSources.Where(s => (s.DataSupport.LiveData == DataSupport.Supported));

                        if (isLocal || (liveDataSources.Any(s => s.IsLocal)))
                        {
                            var clientRequestsSupported = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.StaticData);
                            var serverSupportsDynamicData = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.DynamicData);

                            // If both StaticData and DynamicData are licensed, a message is set
                            // only when no live source supports dynamic data. Because All is true
                            // on an empty sequence, the server-static message is also set when no
                            // source supports live data but RemoteAccess let the check pass. If
                            // only one of the two features is licensed, the matching client
                            // message is set.
                            if (clientRequestsSupported && serverSupportsDynamicData)
                            {
                                if (liveDataSources.All(s => (s.DataSupport.DynamicData != DataSupport.Supported)))
                                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerLiveStaticData;
                            }
                            else if (clientRequestsSupported)
                                informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ClientLiveStaticData;
                            else if (serverSupportsDynamicData)
                                informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ClientLiveDynamicData;
                            else
                                throw new NotSupportedException(@"requested should be restricted further");

                            // The NotSupportedException above, raised when neither feature is
                            // licensed, leaves this method. It escapes through
                            // PopulateTimeRangeModes to whichever caller started the population.
                            return true;
                        }

                        informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_LocalConnectionsOnly;
                        return false;
                    }
                case DataSupport.NotSupported:
                    informationMessage = Resources.TimeRangeUserControl_DataInterfaceDoNotSupportLiveData;
                    return false;
                // Unknown and any unlisted value give the same server-live-data-unknown message.
                case DataSupport.Unknown:
                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerLiveDataUnknown;
                    return false;
                case DataSupport.NotLicensed:
                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerLiveDataNotLicensed;
                    return false;
                default:
                    informationMessage = Resources.TimeRangeUserControl_LicenseRestriction_ServerLiveDataUnknown;
                    return false;
            }
        }
    }
}
