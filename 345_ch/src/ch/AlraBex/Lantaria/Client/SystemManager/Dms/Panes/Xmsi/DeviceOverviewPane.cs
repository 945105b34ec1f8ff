/*
 * Shows live status, diagnostics, time synchronization and part-number data for one selected
 * XmsiModuleNode in a DevExpress layout pane. Assigning a node through SystemManagerNodes calls
 * SetDevice, which resets every label to NotAvailable and creates an XmsiModuleNetworkDevice for
 * the node's network node. When the main service already has endpoints, SetDevice also subscribes
 * to the device's five events and starts acquisition. The main service's EndPointsChanged event
 * later starts or stops that acquisition as endpoints appear or vanish. Handlers may run off the
 * UI thread, so every control update goes through InvokeRequired/Invoke, and the node and device
 * fields are guarded by a static lock in the setter and the endpoint handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Panes.Xmsi
{
    /// <summary>
    /// Hosts at most one device node at a time, held in _deviceNode with its information source in
    /// _deviceInfoGetter, and redraws labels from that source's events.
    /// </summary>
    public class DeviceOverviewPane : SystemManagerNodePane
    {
        /// <summary>
        /// Static, so one lock object is shared by every DeviceOverviewPane instance; the node
        /// setter and the endpoint handler both take it before reading or replacing _deviceNode.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// Used only in Dispose, to record failures from disposing the information source at debug
        /// level instead of letting them escape.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DeviceOverviewPane));

        /// <summary>
        /// Pane descriptor that identifies this pane type by the class name and creates new panes
        /// on request.
        /// </summary>
        internal class Descriptor : BasePaneDescriptor
        {
            /// <summary>
            /// Filled on the first read of Instance and returned unchanged afterwards.
            /// </summary>
            private static Descriptor _instance;

            private Descriptor() : base(nameof(DeviceOverviewPane))
            {
            }

            /// <summary>
            /// Creates the descriptor on the first access and returns the same object on later
            /// reads, so PaneType on every pane yields one descriptor.
            /// </summary>
            public static Descriptor Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new Descriptor();
                    }

                    return _instance;
                }
            }

            /// <summary>
            /// Sort position 0 among pane descriptors.
            /// </summary>
            public override int SortIndex => 0;

            /// <summary>
            /// Factory used by the pane infrastructure; each call returns a fresh pane with no
            /// device assigned.
            /// </summary>
            public override SystemManagerNodePane CreateInstance()
            {
                return new DeviceOverviewPane();
            }
        }

        /// <summary>
        /// Builds the layout, then overwrites the designer's "Result" placeholders with
        /// NotAvailable; the resets must follow InitializeComponent because the labels are created
        /// there.
        /// </summary>
        public DeviceOverviewPane()
        {
            InitializeComponent();
            // Leaves the serial number, IP, firmware compatibility and update-time labels at
            // "Result"; only SetDevice sets those.
            SetStatusNotAvailable();
            SetPnrsNotAvailable();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl _lctrlMainLayout;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrlgrpMainLayoutController;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpGlobalInformation;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpNetwork;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpDiagnostic;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem3;
        private DevExpress.XtraLayout.SimpleLabelItem _lblUpdateTime;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpModulePnr;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpBasePnr;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem5;
        /// <summary>
        /// Each _lbl...Value label shows one value and sits in the _layoutControlItem with the same
        /// suffix, which supplies the caption. At runtime the pane writes only label Text, plus the
        /// Text or Visibility of the two external-time items.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl _lblFirmwareCompatiblityValue;
        private DevExpress.XtraEditors.LabelControl _lblLockStatusValue;
        private DevExpress.XtraEditors.LabelControl _lblOperatingModeValue;
        private DevExpress.XtraEditors.LabelControl _lblSerialNumberValue;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemSerialNumber;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemOperatingMode;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemFirmwareCompatiblity;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemLockStatus;
        private DevExpress.XtraEditors.LabelControl _lblPairedDeviceValue;
        private DevExpress.XtraEditors.LabelControl _lblEthernetRightPortValue;
        private DevExpress.XtraEditors.LabelControl _lblEthernetLeftPortValue;
        private DevExpress.XtraEditors.LabelControl _lblNumberOfConnectionsValue;
        private DevExpress.XtraEditors.LabelControl _lblMaximumConnectionsReachedValue;
        private DevExpress.XtraEditors.LabelControl _lblIpAddressValue;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemIpAddress;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemConnectionsReached;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemNumberOfConnections;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemEthernetLeftPort;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemEthernetRightPort;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemPairedDevice;
        private DevExpress.XtraEditors.LabelControl _lblRealTimeNetworkValue;
        private DevExpress.XtraEditors.LabelControl _lblDspCpuLoadValue;
        private DevExpress.XtraEditors.LabelControl _lblTemperatureValue;
        private DevExpress.XtraEditors.LabelControl _lblPowerSupplyValue;
        private DevExpress.XtraEditors.LabelControl _lblAnalogChainValue;
        private DevExpress.XtraEditors.LabelControl _lblMemoryValue;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMemory;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemAnalogChain;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemPowerSupply;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemTemperature;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemDspCpuLoad;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemRealTimeNetwork;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrFinishedGoodPnrValue;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrHardwarePnrValue;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrSerialNumberValue;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrMacAddressValue;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrMacAddressFieldbusValue;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrMacAddressFieldbusPort1Value;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrMacAddressFieldbusPort2Value;
        private DevExpress.XtraEditors.LabelControl _lblModulePnrApplicationsValue;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrApplications;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrMacAddress;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrMacAddressFieldbus;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrMacAddressFieldbusPort1;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrMacAddressFieldbusPort2;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrSerialNumber;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrHardwarePnr;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemModulePnrFinishedGoodPnr;
        private DevExpress.XtraEditors.LabelControl _lblBasePnrFinishedGoodPnrValue;
        private DevExpress.XtraEditors.LabelControl _lblBasePnrHardwarePnrValue;
        private DevExpress.XtraEditors.LabelControl _lblBasePnrSerialNumberValue;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemBasePnrSerialNumber;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemBasePnrHardwarePnr;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemBasePnrFinishedGoodPnr;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl _lblEthernetRightPortRxQualityValue;
        private DevExpress.XtraEditors.LabelControl _lblEthernetLeftPortRxQualityValue;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemEthernetLeftPortRxQuality;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemEthernetRightPortRxQuality;
        private DevExpress.XtraEditors.LabelControl _lblExternalTimeSynchronizationAddressValue;
        private DevExpress.XtraEditors.LabelControl _lblExternalTimeSynchronizationValue;
        private DevExpress.XtraEditors.LabelControl _lblExternalTimeStatusValue;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpTimeSynchronization1;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemExternalTimeSynchronizationAddress;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemExternalTimeSynchronization;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemExternalTimeStatus;
        private DevExpress.XtraEditors.LabelControl _lblInternalTimeSynchronizationValue;
        private DevExpress.XtraEditors.LabelControl _lblInternalTimeSynchronizationMaster;
        private DevExpress.XtraLayout.LayoutControlGroup _lctrolgrpInternalTimeSynchronization;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemInternalTimeSynchronization;
        private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemInternalTimeSynchronizationMaster;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem7;
        /// <summary>
        /// The node currently shown, or null when none is selected; replaced only through
        /// SetDevice.
        /// </summary>
        private XmsiModuleNode _deviceNode;
        /// <summary>
        /// Information source for _deviceNode, declared as the base type but created as
        /// XmsiModuleNetworkDevice. It raises the status, time-sync, version, compatibility and
        /// update-time events this pane listens to.
        /// </summary>
        private ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase _deviceInfoGetter;

        /// <summary>
        /// Every pane returns the single descriptor instance.
        /// </summary>
        public override IPaneDescriptor PaneType
        {
            get { return Descriptor.Instance; }
        }

        /// <summary>
        /// Exposes and accepts the selection as an array of zero or one node.
        /// </summary>
        public override ISystemManagerNode[] SystemManagerNodes
        {
            get
            {
                lock (_lock)
                {
                    // Returns a new array on each read: empty when no device is set, otherwise a
                    // one-element array with the current node.
                    return _deviceNode == null ? new ISystemManagerNode[0] : new ISystemManagerNode[] { _deviceNode };
                }
            }
            set
            {
                // A null array fails here on Length; more than one node is rejected before the
                // lock is taken, so nothing changes on that path.
                if (value.Length > 1)
                {
                    throw new ArgumentException();
                }

                lock (_lock)
                {
                    // An empty array clears the pane, but only if a device is shown; clearing an
                    // already empty pane does nothing.
                    if (value.Length == 0)
                    {
                        if (_deviceNode != null)
                        {
                            SetDevice(null);
                        }
                    }
                    else
                    {
                        var deviceNode = value[0] as XmsiModuleNode;
                        // Reselecting the same node, or passing a node that is not an
                        // XmsiModuleNode, leaves the pane and its running acquisition
                        // untouched.
                        if (deviceNode != null && !deviceNode.Equals(_deviceNode))
                        {
                            SetDevice(deviceNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaches from the current node's endpoint notifications and disposes the information
        /// source, then lets the base class dispose child components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the endpoint handler cannot be called on a
            // pane that is being torn down.
            if (_deviceNode != null)
            {
                _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
            }

            // A failure while disposing the information source is logged and swallowed, so
            // base.Dispose below still runs.
            if (_deviceInfoGetter != null)
            {
                try
                {
                    _deviceInfoGetter.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex, $"Error disposing {nameof(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase)}");
                }
            }

            // The designer container is disposed only on an explicit Dispose call.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Switches the pane to deviceNode, or to no device when it is null, and starts acquisition
        /// only if the node already has main-service endpoints. It is called inside the setter's
        /// lock.
        /// </summary>
        private void SetDevice(XmsiModuleNode deviceNode)
        {
            // Every field is reset before the old source is released, so nothing from the previous
            // device stays visible while the new one loads.
            SetStatusNotAvailable();
            SetPnrsNotAvailable();
            // These assignments do not go through Invoke, unlike the reset helpers above, so they
            // run on the thread that calls the SystemManagerNodes setter.
            _lblSerialNumberValue.Text = Properties.Resources.NotAvailable;
            _lblIpAddressValue.Text = Properties.Resources.NotAvailable;
            _lblExternalTimeSynchronizationAddressValue.Text = Properties.Resources.NotAvailable;
            _lblFirmwareCompatiblityValue.Text = Properties.Resources.NotAvailable;
            // The update-time caption shows the not-yet-updated text until the first
            // UpdateTimeChanged arrives.
            _lblUpdateTime.Text = Properties.Resources.UpdateTimeNotUpdatedYet;
            // The previous source is disposed and the old main service's handler removed before
            // _deviceNode is replaced; after the swap, the reference needed for the unsubscribe
            // would be gone.
            if (_deviceNode != null)
            {
                _deviceInfoGetter.Dispose();
                _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
            }
            _deviceNode = deviceNode;
            if (_deviceNode != null)
            {
                // A new source is created for each selection, even when no endpoint exists yet, so
                // the endpoint handler later has an object to start.
                _deviceInfoGetter = new XmsiModuleNetworkDevice(deviceNode.NetworkNode);
                // The serial number comes from the network node itself, so it appears even when
                // the device cannot be reached yet.
                _lblSerialNumberValue.Text = deviceNode.NetworkNode.SerialNumber;
                var endPoints = deviceNode.NetworkNode.MainService.EndPoints;
                // With no endpoint, no handlers are attached and acquisition is not started;
                // OnDeviceMainServiceEndPointsChanged does both once an endpoint shows up.
                if (endPoints.Any())
                {
                    // All five handlers are attached before StartGettingInformation, so the first
                    // results cannot be raised before anyone listens.
                    _deviceInfoGetter.StatusReceived += OnStatusReceived;
                    _deviceInfoGetter.TimeSynchronizationConfigurationReceived += OnTimeSynchronizationConfigurationReceived;
                    _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                    _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
                    _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                    _deviceInfoGetter.StartGettingInformation();
                    // Only the first endpoint's address is shown; e.g. a service with two
                    // endpoints displays the address of endPoints.First().
                    _lblIpAddressValue.Text = endPoints.First().Address.ToString();
                }
                // Subscribed even when endpoints were empty, because this handler is what starts
                // acquisition later.
                _deviceNode.NetworkNode.MainService.EndPointsChanged += OnDeviceMainServiceEndPointsChanged;
            }
        }

        /// <summary>
        /// Sets every status-driven label to NotAvailable: mode, lock, both time-sync sections,
        /// network, diagnostics and port Rx quality.
        /// </summary>
        private void SetStatusNotAvailable()
        {
            this.InvokeIfRequired(() =>
            {
                _lblOperatingModeValue.Text = Properties.Resources.NotAvailable;
                _lblLockStatusValue.Text = Properties.Resources.NotAvailable;
                _lblExternalTimeStatusValue.Text = Properties.Resources.NotAvailable;
                // This reset also matters for SetStatus, which reads this label's text to decide
                // whether the external synchronization result is shown.
                _lblExternalTimeSynchronizationAddressValue.Text = Properties.Resources.NotAvailable;
                _lblExternalTimeSynchronizationValue.Text = Properties.Resources.NotAvailable;
                _lblInternalTimeSynchronizationValue.Text = Properties.Resources.NotAvailable;
                _lblInternalTimeSynchronizationMaster.Text = Properties.Resources.NotAvailable;
                _lblMaximumConnectionsReachedValue.Text = Properties.Resources.NotAvailable;
                _lblNumberOfConnectionsValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetLeftPortValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetRightPortValue.Text = Properties.Resources.NotAvailable;
                _lblPairedDeviceValue.Text = Properties.Resources.NotAvailable;
                _lblMemoryValue.Text = Properties.Resources.NotAvailable;
                _lblAnalogChainValue.Text = Properties.Resources.NotAvailable;
                _lblPowerSupplyValue.Text = Properties.Resources.NotAvailable;
                _lblTemperatureValue.Text = Properties.Resources.NotAvailable;
                _lblDspCpuLoadValue.Text = Properties.Resources.NotAvailable;
                _lblRealTimeNetworkValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetLeftPortRxQualityValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetRightPortRxQualityValue.Text = Properties.Resources.NotAvailable;
            });
        }

        /// <summary>
        /// Sets every module and base part-number label to NotAvailable; used at construction, on
        /// device switch and when endpoints vanish.
        /// </summary>
        private void SetPnrsNotAvailable()
        {
            this.InvokeIfRequired(() =>
            {
                _lblModulePnrApplicationsValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrFinishedGoodPnrValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrHardwarePnrValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrMacAddressValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrMacAddressFieldbusValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrMacAddressFieldbusPort1Value.Text = Properties.Resources.NotAvailable;
                _lblModulePnrMacAddressFieldbusPort2Value.Text = Properties.Resources.NotAvailable;
                _lblModulePnrSerialNumberValue.Text = Properties.Resources.NotAvailable;
                _lblBasePnrFinishedGoodPnrValue.Text = Properties.Resources.NotAvailable;
                _lblBasePnrHardwarePnrValue.Text = Properties.Resources.NotAvailable;
                _lblBasePnrSerialNumberValue.Text = Properties.Resources.NotAvailable;
            });
        }

        /// <summary>
        /// Fills the module and base part-number labels from a version report, marshalling to the
        /// UI thread first when called from another thread.
        /// </summary>
        private void SetDevicesConfiguration(XnpDeviceVersions devicesConfiguration)
        {
            if (InvokeRequired)
            {
                // Invoke re-enters this method on the UI thread and blocks the caller until that
                // call finishes.
                Invoke(new Action<XnpDeviceVersions>(SetDevicesConfiguration), devicesConfiguration);
            }
            else
            {
                // Each label is looked up by the XML component identifier of its
                // FirmwareComponentId, so the label text is the Version of that component in the
                // report.
                SetDeviceConfigurationText(_lblModulePnrApplicationsValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.Applications),  devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrFinishedGoodPnrValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.ModuleFinishedGoodPnr), devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrHardwarePnrValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.ModuleHardwarePnr), devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrMacAddressValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.MacAddress), devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrMacAddressFieldbusValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.MacAddressFieldbus), devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrMacAddressFieldbusPort1Value, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.MacAddressFieldbusPort1), devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrMacAddressFieldbusPort2Value, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.MacAddressFieldbusPort2), devicesConfiguration);
                SetDeviceConfigurationText(_lblModulePnrSerialNumberValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.ModuleSerialNumber), devicesConfiguration);
                SetDeviceConfigurationText(_lblBasePnrFinishedGoodPnrValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.BaseFinishedGoodPnr), devicesConfiguration);
                SetDeviceConfigurationText(_lblBasePnrHardwarePnrValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.BaseHardwarePnr), devicesConfiguration);
                SetDeviceConfigurationText(_lblBasePnrSerialNumberValue, FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.BaseSerialNumber), devicesConfiguration);
            }
        }

        /// <summary>
        /// Writes the version for componentId, or NotAvailable when the report lacks that
        /// component.
        /// </summary>
        private static void SetDeviceConfigurationText(LabelControl label, string componentId, XnpDeviceVersions devicesConfiguration)
        {            
            // Contains is checked before the indexer, so a component missing from the report shows
            // NotAvailable instead of failing the lookup.
            label.Text = devicesConfiguration.Components.Contains(componentId) 
                    ? devicesConfiguration.Components[componentId].Version 
                    : Properties.Resources.NotAvailable;
        }

        /// <summary>
        /// Thread-marshalling setter for any control's Text; on a worker thread it re-invokes
        /// itself on the UI thread and waits.
        /// </summary>
        private void SetText(Control label, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Control, string>(SetText), label, text);
            }
            else
            {
                label.Text = text;
            }
        }

        /// <summary>
        /// Maps one status report onto the mode, lock, time-sync, network and diagnostic labels,
        /// after marshalling to the UI thread when needed.
        /// </summary>
        private void SetStatus(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus status)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus>(SetStatus), status);
            }
            else
            {
                // The incompatibility message is appended only when the mode is Incompatibility
                // and a detail object exists, e.g. "<mode> : <message>"; every other case shows
                // the localized mode alone.
                _lblOperatingModeValue.Text = status.OperatingMode != OperatingMode.Incompatibility 
                                                    || status.Incompatibility == null 
                                    ? status.OperatingMode.ToLocalizedString() 
                                    : $"{status.OperatingMode.ToLocalizedString()} : {status.Incompatibility.GetMessage()}";
                _lblLockStatusValue.Text = status.LockedStatus ? Properties.Resources.Locked : Properties.Resources.Unlocked;
                // The external result depends on the address label's current text. While it still
                // reads NotAvailable, the test passes and Synchronized or NotSynchronized is
                // shown; it is blank only when that text is Disabled or empty.
                _lblExternalTimeSynchronizationValue.Text = _lblExternalTimeSynchronizationAddressValue.Text != Properties.Resources.Disabled &&
                                                                   _lblExternalTimeSynchronizationAddressValue.Text != string.Empty
                                                                        ? status.GlobalTimeSynchronized
                                                                            ? Properties.Resources.Synchronized
                                                                            : Properties.Resources.NotSynchronized
                                                                        : string.Empty;
                _lblInternalTimeSynchronizationValue.Text = status.InternalTimeSynchronized ? Properties.Resources.Synchronized : Properties.Resources.NotSynchronized;
                // A true InternalTimeMaster shows the PTP master text; false shows the PTP slave
                // text.
                _lblInternalTimeSynchronizationMaster.Text = status.InternalTimeMaster ? Properties.Resources.PtpMaster : Properties.Resources.PtpSlave;
                _lblMaximumConnectionsReachedValue.Text = status.MaxNumberOfConnectionsReached ? Properties.Resources.Yes : Properties.Resources.No;
                // Formatted with LantariaCultureInfo.CurrentCulture rather than the thread
                // culture.
                _lblNumberOfConnectionsValue.Text = status.NumberOfConnections.ToString(LantariaCultureInfo.CurrentCulture);
                _lblEthernetLeftPortValue.Text = status.EthernetLeftPortLinked ? Properties.Resources.Linked : Properties.Resources.NotLinked;
                _lblEthernetRightPortValue.Text = status.EthernetRightPortLinked ? Properties.Resources.Linked : Properties.Resources.NotLinked;
                // Null or empty pairing data shows NotPaired. The layout item for this label is in
                // HiddenItems, so the text is kept up to date but not displayed.
                _lblPairedDeviceValue.Text = string.IsNullOrEmpty(status.PairedDevice) ? Properties.Resources.NotPaired :  status.PairedDevice; 
                // Each diagnostic flag maps to Ok when true and NotOk when false.
                _lblMemoryValue.Text = status.MemoryDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblAnalogChainValue.Text = status.AnalogChainDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblPowerSupplyValue.Text = status.PowerSupplyDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblTemperatureValue.Text = status.TemperatureDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblDspCpuLoadValue.Text = status.DspCpuLoadDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblRealTimeNetworkValue.Text = status.RealTimeNetworkDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblEthernetLeftPortRxQualityValue.Text = status.EthernetLeftPortRxQualityDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
                _lblEthernetRightPortRxQualityValue.Text = status.EthernetRightPortRxQualityDiagnosticOk ? Properties.Resources.Ok : Properties.Resources.NotOk;
            }
        }
        /// <summary>
        /// Forwards a version report to SetDevicesConfiguration, which handles thread marshalling.
        /// </summary>
        private void OnDeviceVersionsReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<XnpDeviceVersions> args)
        {
            SetDevicesConfiguration(args.Data);
        }

        /// <summary>
        /// Shows the localized compatibility result; SetText moves the write to the UI thread.
        /// </summary>
        private void OnCompatibilityResultReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<CompatibilityResult> args)
        {
            SetText(_lblFirmwareCompatiblityValue, args.Data.ToLocalizedString());
        }

        /// <summary>
        /// Shows the time of the last update in local time, re-invoking itself on the UI thread
        /// first when needed.
        /// </summary>
        private void OnUpdateTimeChanged(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<DateTime> args)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase, EventArgs<DateTime>>(OnUpdateTimeChanged), sender, args);
            }
            else
            {
                // ToLocalTime converts UTC and Unspecified values to local time and leaves Local
                // values unchanged before formatting into the UpdateTime resource.
                _lblUpdateTime.Text = string.Format(Properties.Resources.UpdateTime, args.Data.ToLocalTime());
            }
        }

        /// <summary>
        /// Forwards a status report to SetStatus, which handles thread marshalling.
        /// </summary>
        private void OnStatusReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus> args)
        {
            SetStatus(args.Data);
        }

        /// <summary>
        /// Starts acquisition when the current node's main service gains endpoints, and stops it
        /// and resets the labels when the service loses them all.
        /// </summary>
        private void OnDeviceMainServiceEndPointsChanged(INetworkNodeService sender, EventArgs args)
        {
            // Marshals first so that the lock below and all label writes happen on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action<INetworkNodeService, EventArgs>(OnDeviceMainServiceEndPointsChanged), sender, args);
            }
            else
            {
                lock (_lock)
                {
                    // Ignores events after the pane is cleared, and events from another node's
                    // main service, such as a late notification from a node that was deselected.
                    if (_deviceNode == null || !ReferenceEquals(_deviceNode.NetworkNode.MainService, sender))
                    {
                        return;
                    }
                    var endPoints = _deviceNode.NetworkNode.MainService.EndPoints;
                    // Reads EndPoints again, not anything carried by the event, so the decision
                    // reflects the service's state once the lock is held.
                    if (endPoints.Any())
                    {
                        // StatusAcquisitionStarted decides whether handlers are already attached,
                        // whether by SetDevice or by an earlier endpoint event. This keeps them
                        // from being added twice while it stays true after
                        // StartGettingInformation.
                        if (!_deviceInfoGetter.StatusAcquisitionStarted)
                        {
                            _deviceInfoGetter.StatusReceived += OnStatusReceived;
                            _deviceInfoGetter.TimeSynchronizationConfigurationReceived += OnTimeSynchronizationConfigurationReceived;
                            _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                            _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
                            _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                            _deviceInfoGetter.StartGettingInformation();
                        }
                        // The IP label follows the first endpoint each time the set changes, even
                        // when acquisition was already running.
                        _lblIpAddressValue.Text = endPoints.First().Address.ToString();
                    }
                    else
                    {
                        // Handlers are removed before StopGettingInformation, so no late result
                        // can overwrite the NotAvailable values written below.
                        if (_deviceInfoGetter.StatusAcquisitionStarted)
                        {
                            _deviceInfoGetter.StatusReceived -= OnStatusReceived;
                            _deviceInfoGetter.TimeSynchronizationConfigurationReceived -= OnTimeSynchronizationConfigurationReceived;
                            _deviceInfoGetter.DeviceVersionsReceived -= OnDeviceVersionsReceived;
                            _deviceInfoGetter.CompatibilityResultReceived -= OnCompatibilityResultReceived;
                            _deviceInfoGetter.UpdateTimeChanged -= OnUpdateTimeChanged;
                            _deviceInfoGetter.StopGettingInformation();
                        }
                        // The serial number label is left as is because it comes from the network
                        // node, not from acquisition.
                        _lblIpAddressValue.Text = Properties.Resources.NotAvailable;
                        SetStatusNotAvailable();
                        SetPnrsNotAvailable();
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the time-synchronization configuration to SetTimeSynchronizationConfiguration.
        /// </summary>
        private void OnTimeSynchronizationConfigurationReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<TimeSynchronizationConfiguration> args)
        {
            SetTimeSynchronizationConfiguration(args.Data);
        }

        /// <summary>
        /// Sets the external time mode text and shows or hides the address and synchronization rows
        /// by server type; each write is marshalled separately by the helpers it calls.
        /// </summary>
        private void SetTimeSynchronizationConfiguration(TimeSynchronizationConfiguration timeSynchronizationConfiguration)
        {
            switch (timeSynchronizationConfiguration.ServerType)
            {
                // Disabled: mode reads Disabled and both detail rows are hidden.
                case TimeSynchronizationMode.Disabled:
                    SetText(_lblExternalTimeStatusValue, Properties.Resources.Disabled);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronizationAddress, DevExpress.XtraLayout.Utils.LayoutVisibility.Never);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronization, DevExpress.XtraLayout.Utils.LayoutVisibility.Never);
                    break;
                // Redbox: mode reads Enabled and only the synchronization row is shown, captioned
                // as Redbox synchronization.
                case TimeSynchronizationMode.Redbox:
                    SetText(_lblExternalTimeStatusValue, Properties.Resources.Enabled);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronizationAddress, DevExpress.XtraLayout.Utils.LayoutVisibility.Never);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronization, DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
                    SetLayoutText(_layoutControlItemExternalTimeSynchronization, Properties.Resources.RedboxSynchronization);
                    break;
                // NTP: both rows are shown, the address row lists the configured NTP server
                // addresses, and the synchronization row gets the NTP caption.
                case TimeSynchronizationMode.Ntp:
                    SetText(_lblExternalTimeStatusValue, Properties.Resources.Enabled);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronizationAddress, DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronization, DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
                    SetText(_lblExternalTimeSynchronizationAddressValue, timeSynchronizationConfiguration.NtpConfiguration.NtpIpAddressesString(true));
                    SetLayoutText(_layoutControlItemExternalTimeSynchronization, Properties.Resources.NTPSynchronization);
                    break;
                // Any other server type throws here, on the thread that raised
                // TimeSynchronizationConfigurationReceived, before any row is changed.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Thread-marshalling setter for a layout item's caption.
        /// </summary>
        private void SetLayoutText(DevExpress.XtraLayout.LayoutControlItem layout, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DevExpress.XtraLayout.LayoutControlItem, string>(SetLayoutText), layout, text);
            }
            else
            {
                layout.Text = text;
            }
        }

        /// <summary>
        /// Thread-marshalling setter for a layout item's visibility; Never removes the row from the
        /// layout and Always shows it.
        /// </summary>
        private void SetLayoutVisibility(DevExpress.XtraLayout.LayoutControlItem layout, DevExpress.XtraLayout.Utils.LayoutVisibility visibility)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DevExpress.XtraLayout.LayoutControlItem, DevExpress.XtraLayout.Utils.LayoutVisibility>(SetLayoutVisibility), layout, visibility);
            }
            else
            {
                layout.Visibility = visibility;
            }
        }

        #region InitializeComponent

        /// <summary>
        /// Builds the layout as one borderless root group stacking Global Information, external and
        /// internal time, Network, Diagnostic, Controller PNR and Base PNR groups, separated by
        /// fixed spacers, with the update-time caption near the bottom. Every value label starts as
        /// "Result" and every component is created between BeginInit and EndInit calls. The
        /// external address and synchronization rows start hidden, and the paired-device item is
        /// placed in HiddenItems.
        /// </summary>
        private void InitializeComponent()
        {
            _lctrlMainLayout = new DevExpress.XtraLayout.LayoutControl();            
            _lblEthernetRightPortRxQualityValue = new DevExpress.XtraEditors.LabelControl();
            _lblEthernetLeftPortRxQualityValue = new DevExpress.XtraEditors.LabelControl();
            _lblBasePnrFinishedGoodPnrValue = new DevExpress.XtraEditors.LabelControl();
            _lblBasePnrHardwarePnrValue = new DevExpress.XtraEditors.LabelControl();
            _lblBasePnrSerialNumberValue = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrFinishedGoodPnrValue = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrHardwarePnrValue = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrSerialNumberValue = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrMacAddressValue = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrMacAddressFieldbusValue = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrMacAddressFieldbusPort1Value = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrMacAddressFieldbusPort2Value = new DevExpress.XtraEditors.LabelControl();
            _lblModulePnrApplicationsValue = new DevExpress.XtraEditors.LabelControl();
            _lblRealTimeNetworkValue = new DevExpress.XtraEditors.LabelControl();
            _lblDspCpuLoadValue = new DevExpress.XtraEditors.LabelControl();
            _lblTemperatureValue = new DevExpress.XtraEditors.LabelControl();
            _lblPowerSupplyValue = new DevExpress.XtraEditors.LabelControl();
            _lblAnalogChainValue = new DevExpress.XtraEditors.LabelControl();
            _lblMemoryValue = new DevExpress.XtraEditors.LabelControl();
            _lblPairedDeviceValue = new DevExpress.XtraEditors.LabelControl();
            _lblEthernetRightPortValue = new DevExpress.XtraEditors.LabelControl();
            _lblEthernetLeftPortValue = new DevExpress.XtraEditors.LabelControl();
            _lblNumberOfConnectionsValue = new DevExpress.XtraEditors.LabelControl();
            _lblMaximumConnectionsReachedValue = new DevExpress.XtraEditors.LabelControl();
            _lblIpAddressValue = new DevExpress.XtraEditors.LabelControl();
            _lblFirmwareCompatiblityValue = new DevExpress.XtraEditors.LabelControl();
            _lblLockStatusValue = new DevExpress.XtraEditors.LabelControl();
            _lblOperatingModeValue = new DevExpress.XtraEditors.LabelControl();
            _lblSerialNumberValue = new DevExpress.XtraEditors.LabelControl();
            _lblExternalTimeSynchronizationAddressValue = new DevExpress.XtraEditors.LabelControl();
            _lblExternalTimeSynchronizationValue = new DevExpress.XtraEditors.LabelControl();
            _lblExternalTimeStatusValue = new DevExpress.XtraEditors.LabelControl();
            _lblInternalTimeSynchronizationValue = new DevExpress.XtraEditors.LabelControl();
            _lblInternalTimeSynchronizationMaster = new DevExpress.XtraEditors.LabelControl();
            _layoutControlItemPairedDevice = new DevExpress.XtraLayout.LayoutControlItem();
            _lctrlgrpMainLayoutController = new DevExpress.XtraLayout.LayoutControlGroup();
            _lctrolgrpGlobalInformation = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemSerialNumber = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemOperatingMode = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemFirmwareCompatiblity = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemLockStatus = new DevExpress.XtraLayout.LayoutControlItem();
            _emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            _emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            _emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            _emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            _lblUpdateTime = new DevExpress.XtraLayout.SimpleLabelItem();
            _lctrolgrpBasePnr = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemBasePnrSerialNumber = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemBasePnrHardwarePnr = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemBasePnrFinishedGoodPnr = new DevExpress.XtraLayout.LayoutControlItem();
            _emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            _emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            _lctrolgrpTimeSynchronization1 = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemExternalTimeSynchronizationAddress = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemExternalTimeSynchronization = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemExternalTimeStatus = new DevExpress.XtraLayout.LayoutControlItem();
            _lctrolgrpInternalTimeSynchronization = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemInternalTimeSynchronization = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemInternalTimeSynchronizationMaster = new DevExpress.XtraLayout.LayoutControlItem();
            _lctrolgrpModulePnr = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemModulePnrApplications = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrMacAddress = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrMacAddressFieldbus = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrMacAddressFieldbusPort1 = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrMacAddressFieldbusPort2 = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrSerialNumber = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrHardwarePnr = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemModulePnrFinishedGoodPnr = new DevExpress.XtraLayout.LayoutControlItem();
            _lctrolgrpDiagnostic = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemMemory = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemAnalogChain = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemPowerSupply = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemTemperature = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemDspCpuLoad = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemRealTimeNetwork = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemEthernetLeftPortRxQuality = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemEthernetRightPortRxQuality = new DevExpress.XtraLayout.LayoutControlItem();
            _lctrolgrpNetwork = new DevExpress.XtraLayout.LayoutControlGroup();
            _layoutControlItemIpAddress = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemConnectionsReached = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemNumberOfConnections = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemEthernetLeftPort = new DevExpress.XtraLayout.LayoutControlItem();
            _layoutControlItemEthernetRightPort = new DevExpress.XtraLayout.LayoutControlItem();
            _emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();

            ((System.ComponentModel.ISupportInitialize)(_lctrlMainLayout)).BeginInit();
            _lctrlMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemPairedDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrlgrpMainLayoutController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpGlobalInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemOperatingMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemFirmwareCompatiblity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemLockStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lblUpdateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpBasePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemBasePnrSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemBasePnrHardwarePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemBasePnrFinishedGoodPnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpTimeSynchronization1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemExternalTimeSynchronizationAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemExternalTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemExternalTimeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpInternalTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemInternalTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemInternalTimeSynchronizationMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpModulePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrApplications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddressFieldbus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddressFieldbusPort1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddressFieldbusPort2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrHardwarePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrFinishedGoodPnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpDiagnostic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemAnalogChain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemPowerSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemDspCpuLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemRealTimeNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetLeftPortRxQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetRightPortRxQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemIpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemConnectionsReached)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemNumberOfConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetLeftPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetRightPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            SuspendLayout();
            // 
            // _lctrlMainLayout
            // 
            _lctrlMainLayout.AllowCustomization = false;
            _lctrlMainLayout.Controls.Add(_lblEthernetRightPortRxQualityValue);
            _lctrlMainLayout.Controls.Add(_lblEthernetLeftPortRxQualityValue);
            _lctrlMainLayout.Controls.Add(_lblBasePnrFinishedGoodPnrValue);
            _lctrlMainLayout.Controls.Add(_lblBasePnrHardwarePnrValue);
            _lctrlMainLayout.Controls.Add(_lblBasePnrSerialNumberValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrFinishedGoodPnrValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrHardwarePnrValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrSerialNumberValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrMacAddressValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrMacAddressFieldbusValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrMacAddressFieldbusPort1Value);
            _lctrlMainLayout.Controls.Add(_lblModulePnrMacAddressFieldbusPort2Value);
            _lctrlMainLayout.Controls.Add(_lblModulePnrApplicationsValue);
            _lctrlMainLayout.Controls.Add(_lblRealTimeNetworkValue);
            _lctrlMainLayout.Controls.Add(_lblDspCpuLoadValue);
            _lctrlMainLayout.Controls.Add(_lblTemperatureValue);
            _lctrlMainLayout.Controls.Add(_lblPowerSupplyValue);
            _lctrlMainLayout.Controls.Add(_lblAnalogChainValue);
            _lctrlMainLayout.Controls.Add(_lblMemoryValue);
            _lctrlMainLayout.Controls.Add(_lblPairedDeviceValue);
            _lctrlMainLayout.Controls.Add(_lblEthernetRightPortValue);
            _lctrlMainLayout.Controls.Add(_lblEthernetLeftPortValue);
            _lctrlMainLayout.Controls.Add(_lblNumberOfConnectionsValue);
            _lctrlMainLayout.Controls.Add(_lblMaximumConnectionsReachedValue);
            _lctrlMainLayout.Controls.Add(_lblIpAddressValue);
            _lctrlMainLayout.Controls.Add(_lblFirmwareCompatiblityValue);
            _lctrlMainLayout.Controls.Add(_lblLockStatusValue);
            _lctrlMainLayout.Controls.Add(_lblOperatingModeValue);
            _lctrlMainLayout.Controls.Add(_lblSerialNumberValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimeSynchronizationAddressValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimeSynchronizationValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimeStatusValue);
            _lctrlMainLayout.Controls.Add(_lblInternalTimeSynchronizationValue);
            _lctrlMainLayout.Controls.Add(_lblInternalTimeSynchronizationMaster);
            _lctrlMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _lctrlMainLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemPairedDevice });
            _lctrlMainLayout.Location = new Point(0, 0);
            _lctrlMainLayout.Margin = new Padding(3, 4, 3, 4);
            _lctrlMainLayout.Name = "_lctrlMainLayout";
            _lctrlMainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(822, 187, 250, 342);
            _lctrlMainLayout.OptionsView.AlwaysScrollActiveControlIntoView = false;
            _lctrlMainLayout.Root = _lctrlgrpMainLayoutController;
            _lctrlMainLayout.Size = new Size(619, 964);
            _lctrlMainLayout.TabIndex = 1;
            _lctrlMainLayout.Text = "layoutControl1";
            // 
            // _lblEthernetRightPortRxQualityValue
            // 
            _lblEthernetRightPortRxQualityValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblEthernetRightPortRxQualityValue.Location = new Point(231, 553);
            _lblEthernetRightPortRxQualityValue.Margin = new Padding(3, 4, 3, 4);
            _lblEthernetRightPortRxQualityValue.Name = "_lblEthernetRightPortRxQualityValue";
            _lblEthernetRightPortRxQualityValue.Size = new Size(368, 13);
            _lblEthernetRightPortRxQualityValue.StyleController = _lctrlMainLayout;
            _lblEthernetRightPortRxQualityValue.TabIndex = 33;
            _lblEthernetRightPortRxQualityValue.Text = "Result";
            // 
            // _lblEthernetLeftPortRxQualityValue
            // 
            _lblEthernetLeftPortRxQualityValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblEthernetLeftPortRxQualityValue.Location = new Point(231, 538);
            _lblEthernetLeftPortRxQualityValue.Margin = new Padding(3, 4, 3, 4);
            _lblEthernetLeftPortRxQualityValue.Name = "_lblEthernetLeftPortRxQualityValue";
            _lblEthernetLeftPortRxQualityValue.Size = new Size(368, 13);
            _lblEthernetLeftPortRxQualityValue.StyleController = _lctrlMainLayout;
            _lblEthernetLeftPortRxQualityValue.TabIndex = 32;
            _lblEthernetLeftPortRxQualityValue.Text = "Result";
            // 
            // _lblBasePnrFinishedGoodPnrValue
            // 
            _lblBasePnrFinishedGoodPnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblBasePnrFinishedGoodPnrValue.Location = new Point(231, 788);
            _lblBasePnrFinishedGoodPnrValue.Margin = new Padding(3, 4, 3, 4);
            _lblBasePnrFinishedGoodPnrValue.Name = "_lblBasePnrFinishedGoodPnrValue";
            _lblBasePnrFinishedGoodPnrValue.Size = new Size(368, 13);
            _lblBasePnrFinishedGoodPnrValue.StyleController = _lctrlMainLayout;
            _lblBasePnrFinishedGoodPnrValue.TabIndex = 31;
            _lblBasePnrFinishedGoodPnrValue.Text = "Result";
            // 
            // _lblBasePnrHardwarePnrValue
            // 
            _lblBasePnrHardwarePnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblBasePnrHardwarePnrValue.Location = new Point(231, 818);
            _lblBasePnrHardwarePnrValue.Margin = new Padding(3, 4, 3, 4);
            _lblBasePnrHardwarePnrValue.Name = "_lblBasePnrHardwarePnrValue";
            _lblBasePnrHardwarePnrValue.Size = new Size(368, 13);
            _lblBasePnrHardwarePnrValue.StyleController = _lctrlMainLayout;
            _lblBasePnrHardwarePnrValue.TabIndex = 30;
            _lblBasePnrHardwarePnrValue.Text = "Result";
            // 
            // _lblBasePnrSerialNumberValue
            // 
            _lblBasePnrSerialNumberValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblBasePnrSerialNumberValue.Location = new Point(231, 803);
            _lblBasePnrSerialNumberValue.Margin = new Padding(3, 4, 3, 4);
            _lblBasePnrSerialNumberValue.Name = "_lblBasePnrSerialNumberValue";
            _lblBasePnrSerialNumberValue.Size = new Size(368, 13);
            _lblBasePnrSerialNumberValue.StyleController = _lctrlMainLayout;
            _lblBasePnrSerialNumberValue.TabIndex = 29;
            _lblBasePnrSerialNumberValue.Text = "Result";
            // 
            // _lblModulePnrFinishedGoodPnrValue
            // 
            _lblModulePnrFinishedGoodPnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrFinishedGoodPnrValue.Location = new Point(231, 618);
            _lblModulePnrFinishedGoodPnrValue.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrFinishedGoodPnrValue.Name = "_lblModulePnrFinishedGoodPnrValue";
            _lblModulePnrFinishedGoodPnrValue.Size = new Size(368, 13);
            _lblModulePnrFinishedGoodPnrValue.StyleController = _lctrlMainLayout;
            _lblModulePnrFinishedGoodPnrValue.TabIndex = 28;
            _lblModulePnrFinishedGoodPnrValue.Text = "Result";
            // 
            // _lblModulePnrHardwarePnrValue
            // 
            _lblModulePnrHardwarePnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrHardwarePnrValue.Location = new Point(231, 723);
            _lblModulePnrHardwarePnrValue.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrHardwarePnrValue.Name = "_lblModulePnrHardwarePnrValue";
            _lblModulePnrHardwarePnrValue.Size = new Size(368, 13);
            _lblModulePnrHardwarePnrValue.StyleController = _lctrlMainLayout;
            _lblModulePnrHardwarePnrValue.TabIndex = 27;
            _lblModulePnrHardwarePnrValue.Text = "Result";
            // 
            // _lblModulePnrSerialNumberValue
            // 
            _lblModulePnrSerialNumberValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrSerialNumberValue.Location = new Point(231, 708);
            _lblModulePnrSerialNumberValue.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrSerialNumberValue.Name = "_lblModulePnrSerialNumberValue";
            _lblModulePnrSerialNumberValue.Size = new Size(368, 13);
            _lblModulePnrSerialNumberValue.StyleController = _lctrlMainLayout;
            _lblModulePnrSerialNumberValue.TabIndex = 26;
            _lblModulePnrSerialNumberValue.Text = "Result";
            // 
            // _lblModulePnrMacAddressValue
            // 
            _lblModulePnrMacAddressValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrMacAddressValue.Location = new Point(231, 648);
            _lblModulePnrMacAddressValue.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrMacAddressValue.Name = "_lblModulePnrMacAddressValue";
            _lblModulePnrMacAddressValue.Size = new Size(368, 13);
            _lblModulePnrMacAddressValue.StyleController = _lctrlMainLayout;
            _lblModulePnrMacAddressValue.TabIndex = 25;
            _lblModulePnrMacAddressValue.Text = "Result";
            // 
            // _lblModulePnrMacAddressFieldbusValue
            // 
            _lblModulePnrMacAddressFieldbusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrMacAddressFieldbusValue.Location = new Point(231, 663);
            _lblModulePnrMacAddressFieldbusValue.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrMacAddressFieldbusValue.Name = "_lblModulePnrMacAddressFieldbusValue";
            _lblModulePnrMacAddressFieldbusValue.Size = new Size(368, 13);
            _lblModulePnrMacAddressFieldbusValue.StyleController = _lctrlMainLayout;
            _lblModulePnrMacAddressFieldbusValue.TabIndex = 25;
            _lblModulePnrMacAddressFieldbusValue.Text = "Result";
            // 
            // _lblModulePnrMacAddressFieldbusPort1Value
            // 
            _lblModulePnrMacAddressFieldbusPort1Value.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrMacAddressFieldbusPort1Value.Location = new Point(231, 678);
            _lblModulePnrMacAddressFieldbusPort1Value.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrMacAddressFieldbusPort1Value.Name = "_lblModulePnrMacAddressFieldbusPort1Value";
            _lblModulePnrMacAddressFieldbusPort1Value.Size = new Size(368, 13);
            _lblModulePnrMacAddressFieldbusPort1Value.StyleController = _lctrlMainLayout;
            _lblModulePnrMacAddressFieldbusPort1Value.TabIndex = 25;
            _lblModulePnrMacAddressFieldbusPort1Value.Text = "Result";
            // 
            // _lblModulePnrMacAddressFieldbusPort2Value
            // 
            _lblModulePnrMacAddressFieldbusPort2Value.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrMacAddressFieldbusPort2Value.Location = new Point(231, 693);
            _lblModulePnrMacAddressFieldbusPort2Value.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrMacAddressFieldbusPort2Value.Name = "_lblModulePnrMacAddressFieldbusPort2Value";
            _lblModulePnrMacAddressFieldbusPort2Value.Size = new Size(368, 13);
            _lblModulePnrMacAddressFieldbusPort2Value.StyleController = _lctrlMainLayout;
            _lblModulePnrMacAddressFieldbusPort2Value.TabIndex = 25;
            _lblModulePnrMacAddressFieldbusPort2Value.Text = "Result";
            // 
            // _lblModulePnrApplicationsValue
            // 
            _lblModulePnrApplicationsValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblModulePnrApplicationsValue.Location = new Point(231, 633);
            _lblModulePnrApplicationsValue.Margin = new Padding(3, 4, 3, 4);
            _lblModulePnrApplicationsValue.Name = "_lblModulePnrApplicationsValue";
            _lblModulePnrApplicationsValue.Size = new Size(368, 13);
            _lblModulePnrApplicationsValue.StyleController = _lctrlMainLayout;
            _lblModulePnrApplicationsValue.TabIndex = 24;
            _lblModulePnrApplicationsValue.Text = "Result";
            // 
            // _lblRealTimeNetworkValue
            // 
            _lblRealTimeNetworkValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblRealTimeNetworkValue.Location = new Point(231, 523);
            _lblRealTimeNetworkValue.Margin = new Padding(3, 4, 3, 4);
            _lblRealTimeNetworkValue.Name = "_lblRealTimeNetworkValue";
            _lblRealTimeNetworkValue.Size = new Size(368, 13);
            _lblRealTimeNetworkValue.StyleController = _lctrlMainLayout;
            _lblRealTimeNetworkValue.TabIndex = 23;
            _lblRealTimeNetworkValue.Text = "Result";
            // 
            // _lblDspCpuLoadValue
            // 
            _lblDspCpuLoadValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblDspCpuLoadValue.Location = new Point(231, 508);
            _lblDspCpuLoadValue.Margin = new Padding(3, 4, 3, 4);
            _lblDspCpuLoadValue.Name = "_lblDspCpuLoadValue";
            _lblDspCpuLoadValue.Size = new Size(368, 13);
            _lblDspCpuLoadValue.StyleController = _lctrlMainLayout;
            _lblDspCpuLoadValue.TabIndex = 22;
            _lblDspCpuLoadValue.Text = "Result";
            // 
            // _lblTemperatureValue
            // 
            _lblTemperatureValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblTemperatureValue.Location = new Point(231, 493);
            _lblTemperatureValue.Margin = new Padding(3, 4, 3, 4);
            _lblTemperatureValue.Name = "_lblTemperatureValue";
            _lblTemperatureValue.Size = new Size(368, 13);
            _lblTemperatureValue.StyleController = _lctrlMainLayout;
            _lblTemperatureValue.TabIndex = 21;
            _lblTemperatureValue.Text = "Result";
            // 
            // _lblPowerSupplyValue
            // 
            _lblPowerSupplyValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblPowerSupplyValue.Location = new Point(231, 478);
            _lblPowerSupplyValue.Margin = new Padding(3, 4, 3, 4);
            _lblPowerSupplyValue.Name = "_lblPowerSupplyValue";
            _lblPowerSupplyValue.Size = new Size(368, 13);
            _lblPowerSupplyValue.StyleController = _lctrlMainLayout;
            _lblPowerSupplyValue.TabIndex = 20;
            _lblPowerSupplyValue.Text = "Result";
            // 
            // _lblAnalogChainValue
            // 
            _lblAnalogChainValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblAnalogChainValue.Location = new Point(231, 463);
            _lblAnalogChainValue.Margin = new Padding(3, 4, 3, 4);
            _lblAnalogChainValue.Name = "_lblAnalogChainValue";
            _lblAnalogChainValue.Size = new Size(368, 13);
            _lblAnalogChainValue.StyleController = _lctrlMainLayout;
            _lblAnalogChainValue.TabIndex = 19;
            _lblAnalogChainValue.Text = "Result";
            // 
            // _lblMemoryValue
            // 
            _lblMemoryValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblMemoryValue.Location = new Point(231, 448);
            _lblMemoryValue.Margin = new Padding(3, 4, 3, 4);
            _lblMemoryValue.Name = "_lblMemoryValue";
            _lblMemoryValue.Size = new Size(368, 13);
            _lblMemoryValue.StyleController = _lctrlMainLayout;
            _lblMemoryValue.TabIndex = 18;
            _lblMemoryValue.Text = "Result";
            // 
            // _lblPairedDeviceValue
            // 
            _lblPairedDeviceValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblPairedDeviceValue.Location = new Point(268, 407);
            _lblPairedDeviceValue.Margin = new Padding(3, 4, 3, 4);
            _lblPairedDeviceValue.Name = "_lblPairedDeviceValue";
            _lblPairedDeviceValue.Size = new Size(324, 15);
            _lblPairedDeviceValue.StyleController = _lctrlMainLayout;
            _lblPairedDeviceValue.TabIndex = 17;
            _lblPairedDeviceValue.Text = "Result";
            // 
            // _lblEthernetRightPortValue
            // 
            _lblEthernetRightPortValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblEthernetRightPortValue.Location = new Point(231, 383);
            _lblEthernetRightPortValue.Margin = new Padding(3, 4, 3, 4);
            _lblEthernetRightPortValue.Name = "_lblEthernetRightPortValue";
            _lblEthernetRightPortValue.Size = new Size(368, 13);
            _lblEthernetRightPortValue.StyleController = _lctrlMainLayout;
            _lblEthernetRightPortValue.TabIndex = 16;
            _lblEthernetRightPortValue.Text = "Result";
            // 
            // _lblEthernetLeftPortValue
            // 
            _lblEthernetLeftPortValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblEthernetLeftPortValue.Location = new Point(231, 368);
            _lblEthernetLeftPortValue.Margin = new Padding(3, 4, 3, 4);
            _lblEthernetLeftPortValue.Name = "_lblEthernetLeftPortValue";
            _lblEthernetLeftPortValue.Size = new Size(368, 13);
            _lblEthernetLeftPortValue.StyleController = _lctrlMainLayout;
            _lblEthernetLeftPortValue.TabIndex = 15;
            _lblEthernetLeftPortValue.Text = "Result";
            // 
            // _lblNumberOfConnectionsValue
            // 
            _lblNumberOfConnectionsValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblNumberOfConnectionsValue.Location = new Point(231, 353);
            _lblNumberOfConnectionsValue.Margin = new Padding(3, 4, 3, 4);
            _lblNumberOfConnectionsValue.Name = "_lblNumberOfConnectionsValue";
            _lblNumberOfConnectionsValue.Size = new Size(368, 13);
            _lblNumberOfConnectionsValue.StyleController = _lctrlMainLayout;
            _lblNumberOfConnectionsValue.TabIndex = 14;
            _lblNumberOfConnectionsValue.Text = "Result";
            // 
            // _lblMaximumConnectionsReachedValue
            // 
            _lblMaximumConnectionsReachedValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblMaximumConnectionsReachedValue.Location = new Point(231, 338);
            _lblMaximumConnectionsReachedValue.Margin = new Padding(3, 4, 3, 4);
            _lblMaximumConnectionsReachedValue.Name = "_lblMaximumConnectionsReachedValue";
            _lblMaximumConnectionsReachedValue.Size = new Size(368, 13);
            _lblMaximumConnectionsReachedValue.StyleController = _lctrlMainLayout;
            _lblMaximumConnectionsReachedValue.TabIndex = 13;
            _lblMaximumConnectionsReachedValue.Text = "Result";
            // 
            // _lblIpAddressValue
            // 
            _lblIpAddressValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblIpAddressValue.Location = new Point(231, 323);
            _lblIpAddressValue.Margin = new Padding(3, 4, 3, 4);
            _lblIpAddressValue.Name = "_lblIpAddressValue";
            _lblIpAddressValue.Size = new Size(368, 13);
            _lblIpAddressValue.StyleController = _lctrlMainLayout;
            _lblIpAddressValue.TabIndex = 12;
            _lblIpAddressValue.Text = "Result";
            // 
            // _lblFirmwareCompatiblityValue
            // 
            _lblFirmwareCompatiblityValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblFirmwareCompatiblityValue.Location = new Point(231, 68);
            _lblFirmwareCompatiblityValue.Margin = new Padding(3, 4, 3, 4);
            _lblFirmwareCompatiblityValue.Name = "_lblFirmwareCompatiblityValue";
            _lblFirmwareCompatiblityValue.Size = new Size(368, 13);
            _lblFirmwareCompatiblityValue.StyleController = _lctrlMainLayout;
            _lblFirmwareCompatiblityValue.TabIndex = 6;
            _lblFirmwareCompatiblityValue.Text = "Result";
            // 
            // _lblLockStatusValue
            // 
            _lblLockStatusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblLockStatusValue.Location = new Point(231, 83);
            _lblLockStatusValue.Margin = new Padding(3, 4, 3, 4);
            _lblLockStatusValue.Name = "_lblLockStatusValue";
            _lblLockStatusValue.Size = new Size(368, 13);
            _lblLockStatusValue.StyleController = _lctrlMainLayout;
            _lblLockStatusValue.TabIndex = 7;
            _lblLockStatusValue.Text = "Result";
            // 
            // _lblOperatingModeValue
            // 
            _lblOperatingModeValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblOperatingModeValue.Location = new Point(231, 53);
            _lblOperatingModeValue.Margin = new Padding(3, 4, 3, 4);
            _lblOperatingModeValue.Name = "_lblOperatingModeValue";
            _lblOperatingModeValue.Size = new Size(368, 13);
            _lblOperatingModeValue.StyleController = _lctrlMainLayout;
            _lblOperatingModeValue.TabIndex = 5;
            _lblOperatingModeValue.Text = "Result";
            // 
            // _lblSerialNumberValue
            // 
            _lblSerialNumberValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblSerialNumberValue.Location = new Point(231, 38);
            _lblSerialNumberValue.Margin = new Padding(3, 4, 3, 4);
            _lblSerialNumberValue.Name = "_lblSerialNumberValue";
            _lblSerialNumberValue.Size = new Size(368, 13);
            _lblSerialNumberValue.StyleController = _lctrlMainLayout;
            _lblSerialNumberValue.TabIndex = 4;
            _lblSerialNumberValue.Text = "Result";
            // 
            // _lblExternalTimeSynchronizationAddressValue
            // 
            _lblExternalTimeSynchronizationAddressValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblExternalTimeSynchronizationAddressValue.Location = new Point(231, 163);
            _lblExternalTimeSynchronizationAddressValue.Margin = new Padding(2);
            _lblExternalTimeSynchronizationAddressValue.Name = "_lblExternalTimeSynchronizationAddressValue";
            _lblExternalTimeSynchronizationAddressValue.Size = new Size(368, 13);
            _lblExternalTimeSynchronizationAddressValue.StyleController = _lctrlMainLayout;
            _lblExternalTimeSynchronizationAddressValue.TabIndex = 8;
            _lblExternalTimeSynchronizationAddressValue.Text = "Result";
            // 
            // _lblExternalTimeSynchronizationValue
            // 
            _lblExternalTimeSynchronizationValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblExternalTimeSynchronizationValue.Location = new Point(231, 178);
            _lblExternalTimeSynchronizationValue.Margin = new Padding(2);
            _lblExternalTimeSynchronizationValue.Name = "_lblExternalTimeSynchronizationValue";
            _lblExternalTimeSynchronizationValue.Size = new Size(368, 13);
            _lblExternalTimeSynchronizationValue.StyleController = _lctrlMainLayout;
            _lblExternalTimeSynchronizationValue.TabIndex = 9;
            _lblExternalTimeSynchronizationValue.Text = "Result";
            // 
            // _lblExternalTimeStatusValue
            // 
            _lblExternalTimeStatusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblExternalTimeStatusValue.Location = new Point(231, 148);
            _lblExternalTimeStatusValue.Margin = new Padding(2);
            _lblExternalTimeStatusValue.Name = "_lblExternalTimeStatusValue";
            _lblExternalTimeStatusValue.Size = new Size(368, 13);
            _lblExternalTimeStatusValue.StyleController = _lctrlMainLayout;
            _lblExternalTimeStatusValue.TabIndex = 11;
            _lblExternalTimeStatusValue.Text = "Result";
            // 
            // _lblInternalTimeSynchronizationValue
            // 
            _lblInternalTimeSynchronizationValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblInternalTimeSynchronizationValue.Location = new Point(231, 243);
            _lblInternalTimeSynchronizationValue.Margin = new Padding(2);
            _lblInternalTimeSynchronizationValue.Name = "_lblInternalTimeSynchronizationValue";
            _lblInternalTimeSynchronizationValue.Size = new Size(368, 13);
            _lblInternalTimeSynchronizationValue.StyleController = _lctrlMainLayout;
            _lblInternalTimeSynchronizationValue.TabIndex = 10;
            _lblInternalTimeSynchronizationValue.Text = "Result";
            // 
            // _lblInternalTimeSynchronizationMaster
            // 
            _lblInternalTimeSynchronizationMaster.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            _lblInternalTimeSynchronizationMaster.Location = new Point(231, 258);
            _lblInternalTimeSynchronizationMaster.Margin = new Padding(2);
            _lblInternalTimeSynchronizationMaster.Name = "_lblInternalTimeSynchronizationMaster";
            _lblInternalTimeSynchronizationMaster.Size = new Size(368, 13);
            _lblInternalTimeSynchronizationMaster.StyleController = _lctrlMainLayout;
            _lblInternalTimeSynchronizationMaster.TabIndex = 11;
            _lblInternalTimeSynchronizationMaster.Text = "Result";
            // 
            // _layoutControlItemPairedDevice
            // 
            _layoutControlItemPairedDevice.Control = _lblPairedDeviceValue;
            _layoutControlItemPairedDevice.CustomizationFormText = "layoutControlItem8";
            _layoutControlItemPairedDevice.Location = new Point(0, 85);
            _layoutControlItemPairedDevice.Name = "_layoutControlItemPairedDevice";
            _layoutControlItemPairedDevice.Size = new Size(487, 17);
            _layoutControlItemPairedDevice.Text = "Paired device";
            _layoutControlItemPairedDevice.TextSize = new Size(236, 15);
            // 
            // _lctrlgrpMainLayoutController
            // 
            _lctrlgrpMainLayoutController.CustomizationFormText = "Root";
            _lctrlgrpMainLayoutController.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            _lctrlgrpMainLayoutController.GroupBordersVisible = false;
            _lctrlgrpMainLayoutController.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _lctrolgrpGlobalInformation, _emptySpaceItem1, _emptySpaceItem2, _emptySpaceItem3,
            _emptySpaceItem6, _lblUpdateTime, _lctrolgrpBasePnr, _emptySpaceItem4, _emptySpaceItem5, _lctrolgrpTimeSynchronization1, _lctrolgrpInternalTimeSynchronization, _lctrolgrpModulePnr, _lctrolgrpDiagnostic, _lctrolgrpNetwork, _emptySpaceItem7 });
            _lctrlgrpMainLayoutController.Name = "Root";
            _lctrlgrpMainLayoutController.Size = new Size(619, 964);
            _lctrlgrpMainLayoutController.TextVisible = false;
            // 
            // _lctrolgrpGlobalInformation
            // 
            _lctrolgrpGlobalInformation.CustomizationFormText = "Global Information";
            _lctrolgrpGlobalInformation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemSerialNumber, _layoutControlItemOperatingMode, _layoutControlItemFirmwareCompatiblity, _layoutControlItemLockStatus });
            _lctrolgrpGlobalInformation.Location = new Point(0, 0);
            _lctrolgrpGlobalInformation.Name = "Global Information";
            _lctrolgrpGlobalInformation.Size = new Size(603, 99);
            _lctrolgrpGlobalInformation.Text = "Global Information";
            // 
            // _layoutControlItemSerialNumber
            // 
            _layoutControlItemSerialNumber.Control = _lblSerialNumberValue;
            _layoutControlItemSerialNumber.CustomizationFormText = "Serial Number:";
            _layoutControlItemSerialNumber.Location = new Point(0, 0);
            _layoutControlItemSerialNumber.Name = "_layoutControlItemSerialNumber";
            _layoutControlItemSerialNumber.Size = new Size(583, 15);
            _layoutControlItemSerialNumber.Text = "Serial  Number:";
            _layoutControlItemSerialNumber.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemOperatingMode
            // 
            _layoutControlItemOperatingMode.Control = _lblOperatingModeValue;
            _layoutControlItemOperatingMode.CustomizationFormText = "Operating Mode:";
            _layoutControlItemOperatingMode.Location = new Point(0, 15);
            _layoutControlItemOperatingMode.Name = "_layoutControlItemOperatingMode";
            _layoutControlItemOperatingMode.Size = new Size(583, 15);
            _layoutControlItemOperatingMode.Text = "Operating Mode:";
            _layoutControlItemOperatingMode.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemFirmwareCompatiblity
            // 
            _layoutControlItemFirmwareCompatiblity.Control = _lblFirmwareCompatiblityValue;
            _layoutControlItemFirmwareCompatiblity.CustomizationFormText = "Firmware Compatibility:";
            _layoutControlItemFirmwareCompatiblity.Location = new Point(0, 30);
            _layoutControlItemFirmwareCompatiblity.Name = "_layoutControlItemFirmwareCompatiblity";
            _layoutControlItemFirmwareCompatiblity.Size = new Size(583, 15);
            _layoutControlItemFirmwareCompatiblity.Text = "Firmware Compatibility:";
            _layoutControlItemFirmwareCompatiblity.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemLockStatus
            // 
            _layoutControlItemLockStatus.Control = _lblLockStatusValue;
            _layoutControlItemLockStatus.CustomizationFormText = "Lock Status:";
            _layoutControlItemLockStatus.Location = new Point(0, 45);
            _layoutControlItemLockStatus.Name = "_layoutControlItemLockStatus";
            _layoutControlItemLockStatus.Size = new Size(583, 15);
            _layoutControlItemLockStatus.Text = "Lock Status:";
            _layoutControlItemLockStatus.TextSize = new Size(202, 13);
            // 
            // _emptySpaceItem1
            // 
            _emptySpaceItem1.AllowHotTrack = false;
            _emptySpaceItem1.CustomizationFormText = "emptySpaceItem6";
            _emptySpaceItem1.Location = new Point(0, 99);
            _emptySpaceItem1.MaxSize = new Size(0, 11);
            _emptySpaceItem1.MinSize = new Size(121, 11);
            _emptySpaceItem1.Name = "_emptySpaceItem1";
            _emptySpaceItem1.Size = new Size(603, 11);
            _emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // _emptySpaceItem2
            // 
            _emptySpaceItem2.AllowHotTrack = false;
            _emptySpaceItem2.CustomizationFormText = "emptySpaceItem5";
            _emptySpaceItem2.Location = new Point(0, 194);
            _emptySpaceItem2.MaxSize = new Size(0, 11);
            _emptySpaceItem2.MinSize = new Size(121, 11);
            _emptySpaceItem2.Name = "_emptySpaceItem2";
            _emptySpaceItem2.Size = new Size(603, 11);
            _emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // _emptySpaceItem3
            // 
            _emptySpaceItem3.AllowHotTrack = false;
            _emptySpaceItem3.CustomizationFormText = "emptySpaceItem2";
            _emptySpaceItem3.Location = new Point(0, 274);
            _emptySpaceItem3.MaxSize = new Size(0, 11);
            _emptySpaceItem3.MinSize = new Size(1, 11);
            _emptySpaceItem3.Name = "_emptySpaceItem3";
            _emptySpaceItem3.Size = new Size(603, 11);
            _emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // _emptySpaceItem6
            // 
            _emptySpaceItem6.AllowHotTrack = false;
            _emptySpaceItem6.CustomizationFormText = "emptySpaceItem8";
            _emptySpaceItem6.Location = new Point(0, 859);
            _emptySpaceItem6.Name = "_emptySpaceItem6";
            _emptySpaceItem6.Size = new Size(603, 91);
            _emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // _lblUpdateTime
            // 
            _lblUpdateTime.AllowHotTrack = false;
            _lblUpdateTime.AppearanceItemCaption.Options.UseTextOptions = true;
            _lblUpdateTime.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _lblUpdateTime.CustomizationFormText = "Last Update";
            _lblUpdateTime.Location = new Point(0, 834);
            _lblUpdateTime.Name = "_lblUpdateTime";
            _lblUpdateTime.Size = new Size(603, 25);
            _lblUpdateTime.Text = "Last Update";
            _lblUpdateTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            _lblUpdateTime.TextSize = new Size(58, 23);
            // 
            // _lctrolgrpBasePnr
            // 
            _lctrolgrpBasePnr.CustomizationFormText = "Base PNR";
            _lctrolgrpBasePnr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemBasePnrSerialNumber, _layoutControlItemBasePnrHardwarePnr, _layoutControlItemBasePnrFinishedGoodPnr });
            _lctrolgrpBasePnr.Location = new Point(0, 750);
            _lctrolgrpBasePnr.Name = "Right column";
            _lctrolgrpBasePnr.Size = new Size(603, 84);
            _lctrolgrpBasePnr.Text = "Base PNR";
            // 
            // _layoutControlItemBasePnrSerialNumber
            // 
            _layoutControlItemBasePnrSerialNumber.Control = _lblBasePnrSerialNumberValue;
            _layoutControlItemBasePnrSerialNumber.CustomizationFormText = "Serial Number for Base :";
            _layoutControlItemBasePnrSerialNumber.Location = new Point(0, 15);
            _layoutControlItemBasePnrSerialNumber.Name = "_layoutControlItemBasePnrSerialNumber";
            _layoutControlItemBasePnrSerialNumber.Size = new Size(583, 15);
            _layoutControlItemBasePnrSerialNumber.Text = "Serial  Number :";
            _layoutControlItemBasePnrSerialNumber.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemBasePnrHardwarePnr
            // 
            _layoutControlItemBasePnrHardwarePnr.Control = _lblBasePnrHardwarePnrValue;
            _layoutControlItemBasePnrHardwarePnr.CustomizationFormText = "Hardware PNR for Base :";
            _layoutControlItemBasePnrHardwarePnr.Location = new Point(0, 30);
            _layoutControlItemBasePnrHardwarePnr.Name = "_layoutControlItemBasePnrHardwarePnr";
            _layoutControlItemBasePnrHardwarePnr.Size = new Size(583, 15);
            _layoutControlItemBasePnrHardwarePnr.Text = "Hardware PNR :";
            _layoutControlItemBasePnrHardwarePnr.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemBasePnrFinishedGoodPnr
            // 
            _layoutControlItemBasePnrFinishedGoodPnr.Control = _lblBasePnrFinishedGoodPnrValue;
            _layoutControlItemBasePnrFinishedGoodPnr.CustomizationFormText = "Finished Goog PNR for Base :";
            _layoutControlItemBasePnrFinishedGoodPnr.Location = new Point(0, 0);
            _layoutControlItemBasePnrFinishedGoodPnr.Name = "_layoutControlItemBasePnrFinishedGoodPnr";
            _layoutControlItemBasePnrFinishedGoodPnr.Size = new Size(583, 15);
            _layoutControlItemBasePnrFinishedGoodPnr.Text = "Finished Good PNR :";
            _layoutControlItemBasePnrFinishedGoodPnr.TextSize = new Size(202, 13);
            // 
            // _emptySpaceItem4
            // 
            _emptySpaceItem4.AllowHotTrack = false;
            _emptySpaceItem4.CustomizationFormText = "emptySpaceItem6";
            _emptySpaceItem4.Location = new Point(0, 399);
            _emptySpaceItem4.MaxSize = new Size(0, 11);
            _emptySpaceItem4.MinSize = new Size(121, 11);
            _emptySpaceItem4.Name = "_emptySpaceItem4";
            _emptySpaceItem4.Size = new Size(603, 11);
            _emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // _emptySpaceItem5
            // 
            _emptySpaceItem5.AllowHotTrack = false;
            _emptySpaceItem5.CustomizationFormText = "emptySpaceItem6";
            _emptySpaceItem5.Location = new Point(0, 569);
            _emptySpaceItem5.MaxSize = new Size(0, 11);
            _emptySpaceItem5.MinSize = new Size(121, 11);
            _emptySpaceItem5.Name = "_emptySpaceItem5";
            _emptySpaceItem5.Size = new Size(603, 11);
            _emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _emptySpaceItem5.TextSize = new Size(0, 0);
            // 
            // _lctrolgrpTimeSynchronization1
            // 
            _lctrolgrpTimeSynchronization1.CustomizationFormText = "Time Synchronization";
            _lctrolgrpTimeSynchronization1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemExternalTimeSynchronizationAddress, _layoutControlItemExternalTimeSynchronization, _layoutControlItemExternalTimeStatus });
            _lctrolgrpTimeSynchronization1.Location = new Point(0, 110);
            _lctrolgrpTimeSynchronization1.Name = "External Synchronization";
            _lctrolgrpTimeSynchronization1.OptionsItemText.TextToControlDistance = 3;
            _lctrolgrpTimeSynchronization1.Size = new Size(603, 84);
            _lctrolgrpTimeSynchronization1.Text = "External Global Time Source";
            // 
            // _layoutControlItemExternalTimeSynchronizationAddress
            // 
            _layoutControlItemExternalTimeSynchronizationAddress.Control = _lblExternalTimeSynchronizationAddressValue;
            _layoutControlItemExternalTimeSynchronizationAddress.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            _layoutControlItemExternalTimeSynchronizationAddress.CustomizationFormText = "Server IP address :";
            _layoutControlItemExternalTimeSynchronizationAddress.Location = new Point(0, 15);
            _layoutControlItemExternalTimeSynchronizationAddress.Name = "_layoutControlItemExternalTimeSynchronizationAddress";
            _layoutControlItemExternalTimeSynchronizationAddress.Size = new Size(583, 15);
            _layoutControlItemExternalTimeSynchronizationAddress.Text = "Server IP address :";
            _layoutControlItemExternalTimeSynchronizationAddress.TextSize = new Size(202, 13);
            _layoutControlItemExternalTimeSynchronizationAddress.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // _layoutControlItemExternalTimeSynchronization
            // 
            _layoutControlItemExternalTimeSynchronization.Control = _lblExternalTimeSynchronizationValue;
            _layoutControlItemExternalTimeSynchronization.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            _layoutControlItemExternalTimeSynchronization.CustomizationFormText = "Synchronization :";
            _layoutControlItemExternalTimeSynchronization.Location = new Point(0, 30);
            _layoutControlItemExternalTimeSynchronization.Name = "_layoutControlItemExternalTimeSynchronization";
            _layoutControlItemExternalTimeSynchronization.Size = new Size(583, 15);
            _layoutControlItemExternalTimeSynchronization.Text = "Synchronization :";
            _layoutControlItemExternalTimeSynchronization.TextSize = new Size(202, 13);
            _layoutControlItemExternalTimeSynchronization.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // _layoutControlItemExternalTimeStatus
            // 
            _layoutControlItemExternalTimeStatus.Control = _lblExternalTimeStatusValue;
            _layoutControlItemExternalTimeStatus.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            _layoutControlItemExternalTimeStatus.CustomizationFormText = "External Time Synchronization :";
            _layoutControlItemExternalTimeStatus.Location = new Point(0, 0);
            _layoutControlItemExternalTimeStatus.Name = "_layoutControlItemExternalTimeStatus";
            _layoutControlItemExternalTimeStatus.Size = new Size(583, 15);
            _layoutControlItemExternalTimeStatus.Text = "Mode :";
            _layoutControlItemExternalTimeStatus.TextSize = new Size(202, 13);
            // 
            // _lctrolgrpInternalTimeSynchronization
            // 
            _lctrolgrpInternalTimeSynchronization.CustomizationFormText = "Internal Time Synchronization";
            _lctrolgrpInternalTimeSynchronization.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemInternalTimeSynchronization, _layoutControlItemInternalTimeSynchronizationMaster });
            _lctrolgrpInternalTimeSynchronization.Location = new Point(0, 205);
            _lctrolgrpInternalTimeSynchronization.Name = "Internal Synchronization";
            _lctrolgrpInternalTimeSynchronization.OptionsItemText.TextToControlDistance = 3;
            _lctrolgrpInternalTimeSynchronization.Size = new Size(603, 69);
            _lctrolgrpInternalTimeSynchronization.Text = "Internal Time Synchronization";
            // 
            // _layoutControlItemInternalTimeSynchronization
            // 
            _layoutControlItemInternalTimeSynchronization.Control = _lblInternalTimeSynchronizationValue;
            _layoutControlItemInternalTimeSynchronization.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            _layoutControlItemInternalTimeSynchronization.CustomizationFormText = "Synchronization :";
            _layoutControlItemInternalTimeSynchronization.Location = new Point(0, 0);
            _layoutControlItemInternalTimeSynchronization.Name = "_layoutControlItemInternalTimeSynchronization";
            _layoutControlItemInternalTimeSynchronization.Size = new Size(583, 15);
            _layoutControlItemInternalTimeSynchronization.Text = "Synchronization :";
            _layoutControlItemInternalTimeSynchronization.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemInternalTimeSynchronizationMaster
            // 
            _layoutControlItemInternalTimeSynchronizationMaster.Control = _lblInternalTimeSynchronizationMaster;
            _layoutControlItemInternalTimeSynchronizationMaster.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            _layoutControlItemInternalTimeSynchronizationMaster.CustomizationFormText = "Time master :";
            _layoutControlItemInternalTimeSynchronizationMaster.Location = new Point(0, 15);
            _layoutControlItemInternalTimeSynchronizationMaster.Name = "_layoutControlItemInternalTimeSynchronizationMaster";
            _layoutControlItemInternalTimeSynchronizationMaster.Size = new Size(583, 15);
            _layoutControlItemInternalTimeSynchronizationMaster.Text = "Time master :";
            _layoutControlItemInternalTimeSynchronizationMaster.TextSize = new Size(202, 13);
            // 
            // _lctrolgrpModulePnr
            // 
            _lctrolgrpModulePnr.CustomizationFormText = "Controller PNR";
            _lctrolgrpModulePnr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemModulePnrApplications, _layoutControlItemModulePnrMacAddress, _layoutControlItemModulePnrMacAddressFieldbusPort2, _layoutControlItemModulePnrSerialNumber, _layoutControlItemModulePnrHardwarePnr, _layoutControlItemModulePnrFinishedGoodPnr, _layoutControlItemModulePnrMacAddressFieldbus, _layoutControlItemModulePnrMacAddressFieldbusPort1 });
            _lctrolgrpModulePnr.Location = new Point(0, 580);
            _lctrolgrpModulePnr.Name = "1st column";
            _lctrolgrpModulePnr.Size = new Size(603, 159);
            _lctrolgrpModulePnr.Text = "Controller PNR";
            // 
            // _layoutControlItemModulePnrApplications
            // 
            _layoutControlItemModulePnrApplications.Control = _lblModulePnrApplicationsValue;
            _layoutControlItemModulePnrApplications.CustomizationFormText = "Applications :";
            _layoutControlItemModulePnrApplications.Location = new Point(0, 15);
            _layoutControlItemModulePnrApplications.Name = "_layoutControlItemModulePnrApplications";
            _layoutControlItemModulePnrApplications.Size = new Size(583, 15);
            _layoutControlItemModulePnrApplications.Text = "Applications :";
            _layoutControlItemModulePnrApplications.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrMacAddress
            // 
            _layoutControlItemModulePnrMacAddress.Control = _lblModulePnrMacAddressValue;
            _layoutControlItemModulePnrMacAddress.CustomizationFormText = "MAC Address :";
            _layoutControlItemModulePnrMacAddress.Location = new Point(0, 30);
            _layoutControlItemModulePnrMacAddress.Name = "_layoutControlItemModulePnrMacAddress";
            _layoutControlItemModulePnrMacAddress.Size = new Size(583, 15);
            _layoutControlItemModulePnrMacAddress.Text = "MAC  Address :";
            _layoutControlItemModulePnrMacAddress.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrMacAddressFieldbus
            // 
            _layoutControlItemModulePnrMacAddressFieldbus.Control = _lblModulePnrMacAddressFieldbusValue;
            _layoutControlItemModulePnrMacAddressFieldbus.CustomizationFormText = "MAC Address Fieldbus :";
            _layoutControlItemModulePnrMacAddressFieldbus.Location = new Point(0, 45);
            _layoutControlItemModulePnrMacAddressFieldbus.Name = "_layoutControlItemModulePnrMacAddressFieldbus";
            _layoutControlItemModulePnrMacAddressFieldbus.Size = new Size(583, 15);
            _layoutControlItemModulePnrMacAddressFieldbus.Text = "MAC Address Fieldbus :";
            _layoutControlItemModulePnrMacAddressFieldbus.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrMacAddressFieldbusPort1
            // 
            _layoutControlItemModulePnrMacAddressFieldbusPort1.Control = _lblModulePnrMacAddressFieldbusPort1Value;
            _layoutControlItemModulePnrMacAddressFieldbusPort1.CustomizationFormText = "MAC Address Fieldbus Port 1 :";
            _layoutControlItemModulePnrMacAddressFieldbusPort1.Location = new Point(0, 60);
            _layoutControlItemModulePnrMacAddressFieldbusPort1.Name = "_layoutControlItemModulePnrMacAddressFieldbusPort1";
            _layoutControlItemModulePnrMacAddressFieldbusPort1.Size = new Size(583, 15);
            _layoutControlItemModulePnrMacAddressFieldbusPort1.Text = "MAC Address Fieldbus Port 1 :";
            _layoutControlItemModulePnrMacAddressFieldbusPort1.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrMacAddressFieldbusPort2
            // 
            _layoutControlItemModulePnrMacAddressFieldbusPort2.Control = _lblModulePnrMacAddressFieldbusPort2Value;
            _layoutControlItemModulePnrMacAddressFieldbusPort2.CustomizationFormText = "MAC Address Fieldbus Port 2 :";
            _layoutControlItemModulePnrMacAddressFieldbusPort2.Location = new Point(0, 75);
            _layoutControlItemModulePnrMacAddressFieldbusPort2.Name = "_layoutControlItemModulePnrMacAddressFieldbusPort2";
            _layoutControlItemModulePnrMacAddressFieldbusPort2.Size = new Size(583, 15);
            _layoutControlItemModulePnrMacAddressFieldbusPort2.Text = "MAC Address Fieldbus Port 2 :";
            _layoutControlItemModulePnrMacAddressFieldbusPort2.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrSerialNumber
            // 
            _layoutControlItemModulePnrSerialNumber.Control = _lblModulePnrSerialNumberValue;
            _layoutControlItemModulePnrSerialNumber.CustomizationFormText = "Serial Number for Module :";
            _layoutControlItemModulePnrSerialNumber.Location = new Point(0, 90);
            _layoutControlItemModulePnrSerialNumber.Name = "_layoutControlItemModulePnrSerialNumber";
            _layoutControlItemModulePnrSerialNumber.Size = new Size(583, 15);
            _layoutControlItemModulePnrSerialNumber.Text = "Serial  Number :";
            _layoutControlItemModulePnrSerialNumber.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrHardwarePnr
            // 
            _layoutControlItemModulePnrHardwarePnr.Control = _lblModulePnrHardwarePnrValue;
            _layoutControlItemModulePnrHardwarePnr.CustomizationFormText = "Hardware PNR :";
            _layoutControlItemModulePnrHardwarePnr.Location = new Point(0, 105);
            _layoutControlItemModulePnrHardwarePnr.Name = "_layoutControlItemModulePnrHardwarePnr";
            _layoutControlItemModulePnrHardwarePnr.Size = new Size(583, 15);
            _layoutControlItemModulePnrHardwarePnr.Text = "Hardware PNR :";
            _layoutControlItemModulePnrHardwarePnr.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemModulePnrFinishedGoodPnr
            // 
            _layoutControlItemModulePnrFinishedGoodPnr.Control = _lblModulePnrFinishedGoodPnrValue;
            _layoutControlItemModulePnrFinishedGoodPnr.CustomizationFormText = "Finished Good PNR :";
            _layoutControlItemModulePnrFinishedGoodPnr.Location = new Point(0, 0);
            _layoutControlItemModulePnrFinishedGoodPnr.Name = "_layoutControlItemModulePnrFinishedGoodPnr";
            _layoutControlItemModulePnrFinishedGoodPnr.Size = new Size(583, 15);
            _layoutControlItemModulePnrFinishedGoodPnr.Text = "Finished Good PNR :";
            _layoutControlItemModulePnrFinishedGoodPnr.TextSize = new Size(202, 13);
            // 
            // _lctrolgrpDiagnostic
            // 
            _lctrolgrpDiagnostic.CustomizationFormText = "Diagnostic";
            _lctrolgrpDiagnostic.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemMemory, _layoutControlItemAnalogChain, _layoutControlItemPowerSupply, _layoutControlItemTemperature, _layoutControlItemDspCpuLoad, _layoutControlItemRealTimeNetwork, _layoutControlItemEthernetLeftPortRxQuality, _layoutControlItemEthernetRightPortRxQuality });
            _lctrolgrpDiagnostic.Location = new Point(0, 410);
            _lctrolgrpDiagnostic.Name = "2nd column";
            _lctrolgrpDiagnostic.Size = new Size(603, 159);
            _lctrolgrpDiagnostic.Text = "Diagnostic";
            // 
            // _layoutControlItemMemory
            // 
            _layoutControlItemMemory.Control = _lblMemoryValue;
            _layoutControlItemMemory.CustomizationFormText = "Memory :";
            _layoutControlItemMemory.Location = new Point(0, 0);
            _layoutControlItemMemory.Name = "_layoutControlItemMemory";
            _layoutControlItemMemory.Size = new Size(583, 15);
            _layoutControlItemMemory.Text = "Memory :";
            _layoutControlItemMemory.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemAnalogChain
            // 
            _layoutControlItemAnalogChain.Control = _lblAnalogChainValue;
            _layoutControlItemAnalogChain.CustomizationFormText = "Analog Chain :";
            _layoutControlItemAnalogChain.Location = new Point(0, 15);
            _layoutControlItemAnalogChain.Name = "_layoutControlItemAnalogChain";
            _layoutControlItemAnalogChain.Size = new Size(583, 15);
            _layoutControlItemAnalogChain.Text = "Analog Chain :";
            _layoutControlItemAnalogChain.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemPowerSupply
            // 
            _layoutControlItemPowerSupply.Control = _lblPowerSupplyValue;
            _layoutControlItemPowerSupply.CustomizationFormText = "Power Supply:";
            _layoutControlItemPowerSupply.Location = new Point(0, 30);
            _layoutControlItemPowerSupply.Name = "_layoutControlItemPowerSupply";
            _layoutControlItemPowerSupply.Size = new Size(583, 15);
            _layoutControlItemPowerSupply.Text = "Power Supply:";
            _layoutControlItemPowerSupply.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemTemperature
            // 
            _layoutControlItemTemperature.Control = _lblTemperatureValue;
            _layoutControlItemTemperature.CustomizationFormText = "Temperature:";
            _layoutControlItemTemperature.Location = new Point(0, 45);
            _layoutControlItemTemperature.Name = "_layoutControlItemTemperature";
            _layoutControlItemTemperature.Size = new Size(583, 15);
            _layoutControlItemTemperature.Text = "Temperature:";
            _layoutControlItemTemperature.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemDspCpuLoad
            // 
            _layoutControlItemDspCpuLoad.Control = _lblDspCpuLoadValue;
            _layoutControlItemDspCpuLoad.CustomizationFormText = "DSP Cpu Load :";
            _layoutControlItemDspCpuLoad.Location = new Point(0, 60);
            _layoutControlItemDspCpuLoad.Name = "_layoutControlItemDspCpuLoad";
            _layoutControlItemDspCpuLoad.Size = new Size(583, 15);
            _layoutControlItemDspCpuLoad.Text = "DSP Cpu Load :";
            _layoutControlItemDspCpuLoad.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemRealTimeNetwork
            // 
            _layoutControlItemRealTimeNetwork.Control = _lblRealTimeNetworkValue;
            _layoutControlItemRealTimeNetwork.CustomizationFormText = "Real Time Network :";
            _layoutControlItemRealTimeNetwork.Location = new Point(0, 75);
            _layoutControlItemRealTimeNetwork.Name = "_layoutControlItemRealTimeNetwork";
            _layoutControlItemRealTimeNetwork.Size = new Size(583, 15);
            _layoutControlItemRealTimeNetwork.Text = "Real Time Network :";
            _layoutControlItemRealTimeNetwork.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemEthernetLeftPortRxQuality
            // 
            _layoutControlItemEthernetLeftPortRxQuality.Control = _lblEthernetLeftPortRxQualityValue;
            _layoutControlItemEthernetLeftPortRxQuality.CustomizationFormText = "Ethernet X1 Port Rx Quality Diagnostic :";
            _layoutControlItemEthernetLeftPortRxQuality.Location = new Point(0, 90);
            _layoutControlItemEthernetLeftPortRxQuality.Name = "_layoutControlItemEthernetLeftPortRxQuality";
            _layoutControlItemEthernetLeftPortRxQuality.Size = new Size(583, 15);
            _layoutControlItemEthernetLeftPortRxQuality.Text = "Ethernet X1 Port Rx Quality :";
            _layoutControlItemEthernetLeftPortRxQuality.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemEthernetRightPortRxQuality
            // 
            _layoutControlItemEthernetRightPortRxQuality.Control = _lblEthernetRightPortRxQualityValue;
            _layoutControlItemEthernetRightPortRxQuality.CustomizationFormText = "Ethernet X2 Port Rx Quality Diagnostic :";
            _layoutControlItemEthernetRightPortRxQuality.Location = new Point(0, 105);
            _layoutControlItemEthernetRightPortRxQuality.Name = "_layoutControlItemEthernetRightPortRxQuality";
            _layoutControlItemEthernetRightPortRxQuality.Size = new Size(583, 15);
            _layoutControlItemEthernetRightPortRxQuality.Text = "Ethernet X2 Port Rx Quality :";
            _layoutControlItemEthernetRightPortRxQuality.TextSize = new Size(202, 13);
            // 
            // _lctrolgrpNetwork
            // 
            _lctrolgrpNetwork.CustomizationFormText = "Network";
            _lctrolgrpNetwork.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { _layoutControlItemIpAddress, _layoutControlItemConnectionsReached, _layoutControlItemNumberOfConnections, _layoutControlItemEthernetLeftPort, _layoutControlItemEthernetRightPort });
            _lctrolgrpNetwork.Location = new Point(0, 285);
            _lctrolgrpNetwork.Name = "2nd column";
            _lctrolgrpNetwork.Size = new Size(603, 114);
            _lctrolgrpNetwork.Text = "Network";
            // 
            // _layoutControlItemIpAddress
            // 
            _layoutControlItemIpAddress.Control = _lblIpAddressValue;
            _layoutControlItemIpAddress.CustomizationFormText = "Ip Address :";
            _layoutControlItemIpAddress.Location = new Point(0, 0);
            _layoutControlItemIpAddress.Name = "_layoutControlItemIpAddress";
            _layoutControlItemIpAddress.Size = new Size(583, 15);
            _layoutControlItemIpAddress.Text = "Ip Address :";
            _layoutControlItemIpAddress.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemConnectionsReached
            // 
            _layoutControlItemConnectionsReached.Control = _lblMaximumConnectionsReachedValue;
            _layoutControlItemConnectionsReached.CustomizationFormText = "Maximum Connections Reached :";
            _layoutControlItemConnectionsReached.Location = new Point(0, 15);
            _layoutControlItemConnectionsReached.Name = "_layoutControlItemConnectionsReached";
            _layoutControlItemConnectionsReached.Size = new Size(583, 15);
            _layoutControlItemConnectionsReached.Text = "Maximum Connections Reached :";
            _layoutControlItemConnectionsReached.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemNumberOfConnections
            // 
            _layoutControlItemNumberOfConnections.Control = _lblNumberOfConnectionsValue;
            _layoutControlItemNumberOfConnections.CustomizationFormText = "Number of connections :";
            _layoutControlItemNumberOfConnections.Location = new Point(0, 30);
            _layoutControlItemNumberOfConnections.Name = "_layoutControlItemNumberOfConnections";
            _layoutControlItemNumberOfConnections.Size = new Size(583, 15);
            _layoutControlItemNumberOfConnections.Text = "Number of connections :";
            _layoutControlItemNumberOfConnections.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemEthernetLeftPort
            // 
            _layoutControlItemEthernetLeftPort.Control = _lblEthernetLeftPortValue;
            _layoutControlItemEthernetLeftPort.CustomizationFormText = "Ethernet X1 Status : ";
            _layoutControlItemEthernetLeftPort.Location = new Point(0, 45);
            _layoutControlItemEthernetLeftPort.Name = "_layoutControlItemEthernetLeftPort";
            _layoutControlItemEthernetLeftPort.Size = new Size(583, 15);
            _layoutControlItemEthernetLeftPort.Text = "Ethernet X1 Status :";
            _layoutControlItemEthernetLeftPort.TextSize = new Size(202, 13);
            // 
            // _layoutControlItemEthernetRightPort
            // 
            _layoutControlItemEthernetRightPort.Control = _lblEthernetRightPortValue;
            _layoutControlItemEthernetRightPort.CustomizationFormText = "Ethernet X2 Status :";
            _layoutControlItemEthernetRightPort.Location = new Point(0, 60);
            _layoutControlItemEthernetRightPort.Name = "_layoutControlItemEthernetRightPort";
            _layoutControlItemEthernetRightPort.Size = new Size(583, 15);
            _layoutControlItemEthernetRightPort.Text = "Ethernet X2 Status :";
            _layoutControlItemEthernetRightPort.TextSize = new Size(202, 13);
            // 
            // _emptySpaceItem7
            // 
            _emptySpaceItem7.AllowHotTrack = false;
            _emptySpaceItem7.CustomizationFormText = "emptySpaceItem3";
            _emptySpaceItem7.Location = new Point(0, 739);
            _emptySpaceItem7.MaxSize = new Size(0, 11);
            _emptySpaceItem7.MinSize = new Size(1, 11);
            _emptySpaceItem7.Name = "emptySpaceItem3";
            _emptySpaceItem7.Size = new Size(603, 11);
            _emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            _emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = _lblModulePnrHardwarePnrValue;
            layoutControlItem1.CustomizationFormText = "Hardware PNR :";
            layoutControlItem1.Location = new Point(0, 68);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(487, 17);
            layoutControlItem1.Text = "Hardware PNR :";
            layoutControlItem1.TextSize = new Size(202, 13);
            // 
            // DeviceOverviewPane
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_lctrlMainLayout);
            Margin = new Padding(3, 4, 3, 4);
            Name = "DeviceOverviewPane";
            Size = new Size(619, 964);
            ((System.ComponentModel.ISupportInitialize)(_lctrlMainLayout)).EndInit();
            _lctrlMainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemPairedDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrlgrpMainLayoutController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpGlobalInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemOperatingMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemFirmwareCompatiblity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemLockStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lblUpdateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpBasePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemBasePnrSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemBasePnrHardwarePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemBasePnrFinishedGoodPnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpTimeSynchronization1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemExternalTimeSynchronizationAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemExternalTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemExternalTimeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpInternalTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemInternalTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemInternalTimeSynchronizationMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpModulePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrApplications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddressFieldbus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddressFieldbusPort1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrMacAddressFieldbusPort2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrHardwarePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemModulePnrFinishedGoodPnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpDiagnostic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemAnalogChain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemPowerSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemDspCpuLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemRealTimeNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetLeftPortRxQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetRightPortRxQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_lctrolgrpNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemIpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemConnectionsReached)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemNumberOfConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetLeftPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_layoutControlItemEthernetRightPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
