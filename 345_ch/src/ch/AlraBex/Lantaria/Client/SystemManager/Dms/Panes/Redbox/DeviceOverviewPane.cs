/*
 * Shows live information for one selected device in a DevExpress layout: serial number, operating
 * mode, time synchronization, network links, diagnostics, part numbers and the last update time.
 * The SystemManagerNodes setter hands a node to SetDevice. SetDevice creates a
 * RedboxDeviceInfoReader, attaches its result events and starts it once the device's main service
 * has endpoints. Each result event writes labels on the UI thread, marshalled through Invoke or
 * InvokeIfRequired. Endpoint changes start or stop acquisition. The current node and reader are
 * shared state, read and replaced under the static _lock. InitializeComponent must run before any
 * label is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion;
using ch.AlraBex.Lantaria.Xnp;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Panes.Redbox
{
    /// <summary>
    /// A pane that holds at most one device node at a time and rebuilds its reader whenever a
    /// different node is assigned.
    /// </summary>
    public class DeviceOverviewPane : SystemManagerNodePane
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("LANTARIA.Client.SystemManager.DMS.PANE");
        /// <summary>
        /// Static, so a single lock is shared by every pane instance; it serializes the node setter
        /// and the endpoint-change handler.
        /// </summary>
        private static readonly object _lock = new();

        /// <summary>
        /// Registers the pane kind: a singleton descriptor whose factory builds a new pane for each
        /// request.
        /// </summary>
        internal class Descriptor : BasePaneDescriptor
        {
            private static Descriptor? _instance;

            /// <summary>
            /// Created lazily on first access and reused afterwards, so PaneType always returns the
            /// same object.
            /// </summary>
            public static Descriptor Instance => _instance ??= new Descriptor();

            public override int SortIndex => 0;

            private Descriptor() : base("Dms_DeviceOverview")
            {
            }

            /// <summary>
            /// Returns a fresh, empty pane; the caller assigns its node later through
            /// SystemManagerNodes.
            /// </summary>
            public override SystemManagerNodePane CreateInstance()
            {
                return new DeviceOverviewPane();
            }
        }

        public override IPaneDescriptor PaneType => DeviceOverviewPane.Descriptor.Instance;
        /// <summary>
        /// The device being shown, or null when none is selected; replaced only inside SetDevice.
        /// </summary>
        private DmsModuleNode? _deviceNode;
        /// <summary>
        /// The reader for _deviceNode, created in SetDevice and disposed when the device is
        /// replaced or the pane is disposed; code below assumes it is non-null whenever _deviceNode
        /// is.
        /// </summary>
        private ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase? _deviceInfoGetter;

        private IContainer? components;
        private LayoutControl _lctrlMainLayout;
        private LayoutControlGroup _lctrlgrpMainLayoutController;
        private EmptySpaceItem _emptySpaceItem6;
        private LayoutControlGroup _lctrolgrpGlobalInformation;
        private LayoutControlGroup _lctrolgrpNetwork;
        private EmptySpaceItem _emptySpaceItem1;
        private EmptySpaceItem _emptySpaceItem2;
        private EmptySpaceItem _emptySpaceItem3;
        private SimpleLabelItem _lblUpdateTime;
        private LayoutControlGroup _lctrolgrpModulePnr;
        private LabelControl _lblFirmwareCompatiblityValue;
        private LabelControl _lblSerialNumberValue;
        private LayoutControlItem _layoutControlItemSerialNumber;
        private LayoutControlItem _layoutControlItemFirmwareCompatiblity;
        private LabelControl _lblIpAddressValue;
        private LayoutControlItem _layoutControlItemIpAddress;
        private LabelControl _lblModulePnrFinishedGoodPnrValue;
        private LabelControl _lblModulePnrHardwarePnrValue;
        private LabelControl _lblModulePnrSerialNumberValue;
        private LabelControl _lblModulePnrMacAddressValue;
        private LabelControl _lblModulePnrApplicationsValue;
        private LayoutControlItem _layoutControlItemModulePnrApplications;
        private LayoutControlItem _layoutControlItemModulePnrMacAddress;
        private LayoutControlItem _layoutControlItemModulePnrSerialNumber;
        private LayoutControlItem _layoutControlItemModulePnrHardwarePnr;
        private LayoutControlItem _layoutControlItemModulePnrFinishedGoodPnr;
        private LabelControl _lblOperatingModeValue;
        private LayoutControlItem _operatingMode;
        private LabelControl _lblEthernetRightPortValue;
        private LabelControl _lblEthernetLeftPortValue;
        private LabelControl _lblNumberOfConnectionsValue;
        private LabelControl _lblMaximumConnectionsReachedValue;
        private LayoutControlItem _layoutControlMax;
        private LayoutControlItem _layoutControlNumberOfConnection;
        private LayoutControlItem _layoutControlEthernetLeft;
        private LayoutControlItem _layoutControlEthernetRight;
        private LabelControl _lblPairedDeviceValue;
        private LayoutControlItem _layoutControlPaired;
        private LabelControl _lblDiagGatewayQuality;
        private LayoutControlItem _layoutControlGatewayQuality;
        private LayoutControlGroup _layoutControlGroupDiagnostic;
        private LabelControl _lblEthernetRightPortRxQualityValue;
        private LabelControl _lblEthernetLeftPortRxQualityValue;
        private LayoutControlItem _layoutControlLeftQuality;
        private LayoutControlItem _layoutControlRightQuality;
        private LabelControl _lblEthernetGatewayPort;
        private LayoutControlItem _layoutControlItemGatewayPort;
        private LabelControl _lblExternalTimeSynchronizationAddressValue;
        private LabelControl _lblExternalTimeSynchronizationValue;
        private LabelControl _lblExternalTimeStatusValue;
        private LabelControl _lblExternalTimePTPOffset;
        private LayoutControlGroup _lctrolgrpTimeSynchronization1;
        private LayoutControlItem _layoutControlItemExternalTimeSynchronizationAddress;
        private LayoutControlItem _layoutControlItemExternalTimeSynchronization;
        private LayoutControlItem _layoutControlItemExternalTimeStatus;
        private LayoutControlItem _layoutControlItemExternalTimePTPOffset;
        private LabelControl _lblInternalTimeSynchronizationValue;
        private LabelControl _lblInternalTimeSynchronizationMaster;
        private LayoutControlGroup _lctrolgrpInternalTimeSynchronization;
        private LayoutControlItem _layoutControlItemInternalTimeSynchronization;
        private LayoutControlItem _layoutControlItemInternalTimeSynchronizationMaster;
        private EmptySpaceItem _emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Exposes the selection as an array of zero or one node.
        /// </summary>
        public override ISystemManagerNode[] SystemManagerNodes
        {
            get
            {
                lock (_lock)
                {
                    // Builds a new array on each read, so callers cannot alter the pane's state
                    // through it.
                    return _deviceNode is not null
                        ? new ISystemManagerNode[] {_deviceNode}
                        : Array.Empty<ISystemManagerNode>();
                }
            }
            set
            {
                // More than one node is rejected before the lock is taken; an empty array clears
                // the device and a single node selects it.
                if (value.Length > 1)
                {
                    throw new ArgumentException();
                }

                lock (_lock)
                {
                    // An empty array with no device selected changes nothing.
                    if (value.Length == 0)
                    {
                        //Stop monitoring
                        if (_deviceNode is not null)
                        {
                            SetDevice(null);
                        }
                    }
                    else if (value[0] is DmsModuleNode node && !node.Equals(_deviceNode))
                    {
                        SetDevice(node);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the controls first, then fills every status and part-number label with the
        /// not-available text until data arrives.
        /// </summary>
        public DeviceOverviewPane()
        {
            InitializeComponent();
            SetStatusNotAvailable();
            SetPnrsNotAvailable();
        }

        /// <summary>
        /// The reader is disposed whether or not disposing is true; a failure is logged at debug
        /// level and swallowed so base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_deviceInfoGetter is not null)
            {
                try
                {
                    _deviceInfoGetter.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Debug(e, "Failed while disposing device info getter");
                }
            }

            if (disposing)
            {
                if (_deviceNode is not null)
                {
                    // Detaching matters because the service's event would otherwise keep a
                    // reference to this pane and call into it after disposal.
                    _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
                }

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Switches the pane to a new device, or to none when passed null; it runs under _lock from
        /// the setter. Labels are reset first, then the old reader and subscription are released,
        /// and only then is the new node stored and wired.
        /// </summary>
        private void SetDevice(DmsModuleNode? deviceNode)
        {
            SetPnrsNotAvailable();
            SetStatusNotAvailable();
            _lblSerialNumberValue.Text = Properties.Resources.NotAvailable;
            _lblOperatingModeValue.Text = Properties.Resources.NotAvailable;
            _lblIpAddressValue.Text = Properties.Resources.NotAvailable;
            _lblExternalTimeSynchronizationAddressValue.Text = Properties.Resources.NotAvailable;
            _lblFirmwareCompatiblityValue.Text = Properties.Resources.NotAvailable;
            // The update-time label returns to its not-yet-updated text until the new reader
            // reports a time.
            _lblUpdateTime.Text = Properties.Resources.UpdateTimeNotUpdatedYet;

            if (_deviceNode is not null)
            {
                // Disposing the old reader before the field is overwritten is needed because
                // nothing else keeps a reference to it.
                _deviceInfoGetter!.Dispose();
                _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
            }

            _deviceNode = deviceNode;

            if (_deviceNode is not null)
            {
                // Only RedboxModuleNode nodes are supported; any other DmsModuleNode throws after the old
                // device has been released, leaving the pane with _deviceNode set but without a
                // getter.
                if (deviceNode is RedboxModuleNode) _deviceInfoGetter = new RedboxDeviceInfoReader(deviceNode!.NetworkNode);
                else
                {
                    throw new NotSupportedException();
                }

                // The serial number comes from the node itself, so it is shown even when the
                // device has no endpoints yet.
                _lblSerialNumberValue.Text = deviceNode.NetworkNode.SerialNumber;
                var endpoints = deviceNode.NetworkNode.MainService.EndPoints;
                // Acquisition starts only when the main service already has endpoints; otherwise
                // OnDeviceMainServiceEndPointsChanged starts it once endpoints appear.
                if (endpoints.Any())
                {
                    // Handlers are attached before StartGettingInformation so that results raised
                    // from the start onward reach the pane.
                    _deviceInfoGetter.TimeSynchronizationConfigurationReceived +=
                        OnTimeSynchronizationConfigurationReceived;
                    _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                    _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
                    _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                    _deviceInfoGetter.StatusReceived += OnStatusReceived;

                    _deviceInfoGetter.StartGettingInformation();
                    // Only the first endpoint's address is displayed; any further endpoints are
                    // not shown.
                    _lblIpAddressValue.Text = endpoints.First().Address.ToString();
                }

                // The endpoint subscription is made for every new device, with or without
                // endpoints, and removed again in SetDevice or Dispose.
                deviceNode.NetworkNode.MainService.EndPointsChanged += OnDeviceMainServiceEndPointsChanged;
            }
        }

        private void OnTimeSynchronizationConfigurationReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender,
            EventArgs<TimeSynchronizationConfiguration> args)
        {
            SetTimeSynchronizationConfiguration(args.Data);
        }

        /// <summary>
        /// Resets the status, time and network labels on the UI thread; the serial number, IP
        /// address, firmware compatibility and part-number labels are left as they are.
        /// </summary>
        private void SetStatusNotAvailable()
        {
            this.InvokeIfRequired(() =>
            {
                _lblOperatingModeValue.Text = Properties.Resources.NotAvailable;
                _lblExternalTimeStatusValue.Text = Properties.Resources.NotAvailable;
                _lblExternalTimeSynchronizationAddressValue.Text = Properties.Resources.NotAvailable;
                _lblExternalTimeSynchronizationValue.Text = Properties.Resources.NotAvailable;
                _lblExternalTimePTPOffset.Text = Properties.Resources.NotAvailable;
                _lblInternalTimeSynchronizationValue.Text = Properties.Resources.NotAvailable;
                _lblInternalTimeSynchronizationMaster.Text = Properties.Resources.NotAvailable;
                _lblMaximumConnectionsReachedValue.Text = Properties.Resources.NotAvailable;
                _lblNumberOfConnectionsValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetGatewayPort.Text = Properties.Resources.NotAvailable;
                _lblEthernetLeftPortValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetRightPortValue.Text = Properties.Resources.NotAvailable;
                _lblPairedDeviceValue.Text = Properties.Resources.NotAvailable;
                _lblDiagGatewayQuality.Text = Properties.Resources.NotAvailable;
                _lblEthernetLeftPortRxQualityValue.Text = Properties.Resources.NotAvailable;
                _lblEthernetRightPortRxQualityValue.Text = Properties.Resources.NotAvailable;
            });
        }

        private void OnStatusReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus> args)
        {
            SetStatus(args.Data);
        }

        /// <summary>
        /// When called off the UI thread it re-invokes itself through Invoke, which blocks the
        /// caller until the labels are written.
        /// </summary>
        private void SetStatus(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus status)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus>(SetStatus), status);
                return;
            }

            // The incompatibility message is appended only when the mode is Incompatibility and
            // details are present, giving "<mode text> <message>"; any other mode shows its
            // localized text alone.
            _lblOperatingModeValue.Text = status.OperatingMode != OperatingMode.Incompatibility ||
                                          status.Incompatibility == null
                ? status.OperatingMode.ToLocalizedString()
                : status.OperatingMode.ToLocalizedString() + " " + status.Incompatibility.GetMessage();

            // Depends on the address label written by SetTimeSynchronizationConfiguration, so the
            // result depends on which event came first. If status arrives first, the label still
            // holds the not-available text, which is neither Disabled nor empty, and a
            // Synchronized or NotSynchronized text is shown.
            _lblExternalTimeSynchronizationValue.Text =
                _lblExternalTimeSynchronizationAddressValue.Text != Properties.Resources.Disabled &&
                _lblExternalTimeSynchronizationAddressValue.Text != string.Empty
                    ? status.GlobalTimeSynchronized
                        ? Properties.Resources.Synchronized
                        : Properties.Resources.NotSynchronized
                    : string.Empty;
            // The offset is scaled by 1,000,000 before formatting, so 0.0000025 becomes 2.5. The
            // format uses the current culture because no provider is passed.
            _lblExternalTimePTPOffset.Text =
                string.Format(Properties.Resources.PtpOffsetFormat, status.PtpOffset * 1000000); //Conversion seconds to µs
            _lblInternalTimeSynchronizationValue.Text = status.InternalTimeSynchronized
                ? Properties.Resources.Synchronized
                : Properties.Resources.NotSynchronized;
            _lblInternalTimeSynchronizationMaster.Text =
                status.InternalTimeMaster ? Properties.Resources.PtpMaster : Properties.Resources.PtpSlave;
            _lblMaximumConnectionsReachedValue.Text = status.MaxNumberOfConnectionsReached
                ? Properties.Resources.Yes
                : Properties.Resources.No;
            // Formatted with the application's culture object rather than the thread culture.
            _lblNumberOfConnectionsValue.Text =
                status.NumberOfConnections.ToString(LantariaCultureInfo.CurrentCulture);
            _lblEthernetLeftPortValue.Text =
                status.EthernetLeftPortLinked ? Properties.Resources.Linked : Properties.Resources.NotLinked;
            _lblEthernetRightPortValue.Text = status.EthernetRightPortLinked
                ? Properties.Resources.Linked
                : Properties.Resources.NotLinked;
            _lblEthernetGatewayPort.Text = status.EthernetGatewayPortLinked
                ? Properties.Resources.Linked
                : Properties.Resources.NotLinked;
            // A null or empty peer name shows the not-paired text. The label is written even
            // though its layout item starts hidden.
            _lblPairedDeviceValue.Text = string.IsNullOrEmpty(status.PairedDevice)
                ? Properties.Resources.NotPaired
                : status.PairedDevice;
            // Each of the three receive-quality flags maps directly to the Ok or NotOk text.
            _lblDiagGatewayQuality.Text = status.EthernetGatewayPortRxQualityDiagnosticOk
                ? Properties.Resources.Ok
                : Properties.Resources.NotOk;
            _lblEthernetLeftPortRxQualityValue.Text = status.EthernetLeftPortRxQualityDiagnosticOk
                ? Properties.Resources.Ok
                : Properties.Resources.NotOk;
            _lblEthernetRightPortRxQualityValue.Text = status.EthernetRightPortRxQualityDiagnosticOk
                ? Properties.Resources.Ok
                : Properties.Resources.NotOk;
        }

        /// <summary>
        /// Not marshalled as a whole; each label and layout change marshals itself through its
        /// helper. Disabled hides the address, synchronization and offset rows; NTP shows address
        /// and synchronization; PTP also shows the offset. An unknown mode throws on the thread
        /// that raised the event.
        /// </summary>
        private void SetTimeSynchronizationConfiguration(TimeSynchronizationConfiguration
            timeSynchronizationConfiguration)
        {
            switch (timeSynchronizationConfiguration.ServerType)
            {
                case TimeSynchronizationMode.Disabled:
                    SetText(_lblExternalTimeStatusValue, Properties.Resources.Disabled);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronizationAddress,
                        LayoutVisibility.Never);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronization,
                        LayoutVisibility.Never);
                    SetLayoutVisibility(_layoutControlItemExternalTimePTPOffset,
                        LayoutVisibility.Never);
                    break;
                case TimeSynchronizationMode.Ntp:
                    SetText(_lblExternalTimeStatusValue, Properties.Resources.Enabled);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronizationAddress,
                        LayoutVisibility.Always);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronization,
                        LayoutVisibility.Always);
                    SetLayoutVisibility(_layoutControlItemExternalTimePTPOffset,
                        LayoutVisibility.Never);
                    SetLayoutText(_layoutControlItemExternalTimeSynchronizationAddress,
                        Properties.Resources.NTPServer);
                    SetText(_lblExternalTimeSynchronizationAddressValue,
                        timeSynchronizationConfiguration.NtpConfiguration.NtpIpAddressesString(true));
                    SetLayoutText(_layoutControlItemExternalTimeSynchronization,
                        Properties.Resources.NTPSynchronization);
                    break;
                case TimeSynchronizationMode.Ptp:
                    SetText(_lblExternalTimeStatusValue, Properties.Resources.Enabled);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronizationAddress,
                        LayoutVisibility.Always);
                    SetLayoutVisibility(_layoutControlItemExternalTimeSynchronization,
                        LayoutVisibility.Always);
                    SetLayoutVisibility(_layoutControlItemExternalTimePTPOffset,
                        LayoutVisibility.Always);
                    SetLayoutText(_layoutControlItemExternalTimeSynchronizationAddress,
                        Properties.Resources.PTPDomain);
                    // The PTP domain number is formatted with the invariant culture, so it reads
                    // the same in every locale.
                    SetText(_lblExternalTimeSynchronizationAddressValue,
                        timeSynchronizationConfiguration.PtpConfiguration.Domain.ToString(CultureInfo
                            .InvariantCulture));
                    SetLayoutText(_layoutControlItemExternalTimeSynchronization,
                        Properties.Resources.PTPSynchronization);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// One of the marshalling helpers: Invoke is synchronous and the re-entered call finds
        /// InvokeRequired false, so the assignment always happens on the UI thread.
        /// </summary>
        private void SetLayoutText(LayoutControlItem layout, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<LayoutControlItem, string>(SetLayoutText), layout, text);
                return;
            }

            layout.Text = text;
        }

        /// <summary>
        /// Same marshalling pattern as SetLayoutText, for layout item visibility.
        /// </summary>
        private void SetLayoutVisibility(LayoutControlItem layout,
            LayoutVisibility visibility)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<LayoutControlItem, LayoutVisibility>(SetLayoutVisibility), layout,
                    visibility);
                return;
            }

            layout.Visibility = visibility;
        }

        /// <summary>
        /// Resets the five part-number labels filled by SetDevicesConfiguration, on the UI thread.
        /// </summary>
        private void SetPnrsNotAvailable()
        {
            this.InvokeIfRequired(() =>
            {
                _lblModulePnrApplicationsValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrFinishedGoodPnrValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrHardwarePnrValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrMacAddressValue.Text = Properties.Resources.NotAvailable;
                _lblModulePnrSerialNumberValue.Text = Properties.Resources.NotAvailable;
            });
        }

        /// <summary>
        /// Fills each part-number label from the component with the matching XML identifier; it
        /// marshals once here so the static helper below can write labels directly.
        /// </summary>
        private void SetDevicesConfiguration(XnpDeviceVersions devicesConfiguration)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<XnpDeviceVersions>(SetDevicesConfiguration),
                    devicesConfiguration);
                return;
            }

            SetDeviceConfigurationText(this._lblModulePnrApplicationsValue,
                FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.Applications),
                devicesConfiguration);
            SetDeviceConfigurationText(this._lblModulePnrFinishedGoodPnrValue,
                FirmwareComponentIdUtils.GetXmlComponentIdentifier(
                    FirmwareComponentId.ModuleFinishedGoodPnr), devicesConfiguration);
            SetDeviceConfigurationText(this._lblModulePnrHardwarePnrValue,
                FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.ModuleHardwarePnr),
                devicesConfiguration);
            SetDeviceConfigurationText(this._lblModulePnrMacAddressValue,
                FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.MacAddress),
                devicesConfiguration);
            SetDeviceConfigurationText(this._lblModulePnrSerialNumberValue,
                FirmwareComponentIdUtils.GetXmlComponentIdentifier(FirmwareComponentId.ModuleSerialNumber),
                devicesConfiguration);
        }

        /// <summary>
        /// Reads the version only when the component collection contains the identifier; a missing
        /// component shows the not-available text instead of failing the lookup. It does not
        /// marshal, so it must be called on the UI thread.
        /// </summary>
        private static void SetDeviceConfigurationText(LabelControl label, string componentId,
            XnpDeviceVersions devicesConfiguration)
        {
            label.Text = devicesConfiguration.Components.Contains(componentId)
                ? devicesConfiguration.Components[componentId].Version
                : Properties.Resources.NotAvailable;
        }

        /// <summary>
        /// Sets any control's text on the UI thread; used for labels written from event handlers
        /// that do not marshal themselves.
        /// </summary>
        private void SetText(System.Windows.Forms.Control label, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<System.Windows.Forms.Control, string>(SetText), label, text);
                return;
            }

            label.Text = text;
        }

        private void OnDeviceVersionsReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender,
            EventArgs<XnpDeviceVersions> args)
        {
            SetDevicesConfiguration(args.Data);
        }

        /// <summary>
        /// The compatibility result is shown as its localized string and only replaced by the next
        /// result or a device change.
        /// </summary>
        private void OnCompatibilityResultReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender,
            EventArgs<CompatibilityResult> args)
        {
            SetText(_lblFirmwareCompatiblityValue, args.Data.ToLocalizedString());
        }

        /// <summary>
        /// The reported time is passed through ToLocalTime before formatting, so a UTC or
        /// unspecified value is shown in the machine's local zone and a local value is left
        /// unchanged.
        /// </summary>
        private void OnUpdateTimeChanged(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, EventArgs<DateTime> args)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase, EventArgs<DateTime>>(OnUpdateTimeChanged),
                    sender, args);
                return;
            }

            _lblUpdateTime.Text = string.Format(Properties.Resources.UpdateTime, args.Data.ToLocalTime());
        }

        /// <summary>
        /// Marshals to the UI thread first and only then takes _lock. Events from a service other
        /// than the current device's main service are ignored, for example one left over from a
        /// device already replaced.
        /// </summary>
        private void OnDeviceMainServiceEndPointsChanged(INetworkNodeService sender,
            EventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(
                    new Action<INetworkNodeService, EventArgs>(
                        OnDeviceMainServiceEndPointsChanged), sender, args);
                return;
            }

            lock (_lock)
            {
                // Comparing by reference rather than equality ties the event to the exact service
                // instance that SetDevice subscribed to.
                if (_deviceNode is null || !ReferenceEquals(_deviceNode.NetworkNode.MainService, sender))
                {
                    return;
                }

                var endpoints = _deviceNode.NetworkNode.MainService.EndPoints;
                if (endpoints.Any())
                {
                    // The StatusAcquisitionStarted check keeps handlers from being attached twice
                    // when SetDevice already started the reader, which would otherwise deliver
                    // every result twice.
                    if (!_deviceInfoGetter!.StatusAcquisitionStarted)
                    {
                        _deviceInfoGetter.StatusReceived += OnStatusReceived;
                        _deviceInfoGetter.TimeSynchronizationConfigurationReceived +=
                            OnTimeSynchronizationConfigurationReceived;
                        _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                        _deviceInfoGetter.CompatibilityResultReceived +=
                            OnCompatibilityResultReceived;
                        _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                        _deviceInfoGetter.StartGettingInformation();
                    }

                    // The address is refreshed on every change, even when acquisition was already
                    // running, so a new first endpoint is shown.
                    _lblIpAddressValue.Text = endpoints.First().Address.ToString();
                }
                else
                {
                    // Handlers are detached only if acquisition had been started, keeping attaches
                    // and detaches balanced so a later restart attaches each handler exactly once.
                    if (_deviceInfoGetter!.StatusAcquisitionStarted)
                    {
                        _deviceInfoGetter.StatusReceived -= OnStatusReceived;
                        _deviceInfoGetter.TimeSynchronizationConfigurationReceived -=
                            OnTimeSynchronizationConfigurationReceived;
                        _deviceInfoGetter.DeviceVersionsReceived -= OnDeviceVersionsReceived;
                        _deviceInfoGetter.CompatibilityResultReceived -=
                            OnCompatibilityResultReceived;
                        _deviceInfoGetter.UpdateTimeChanged -= OnUpdateTimeChanged;
                        _deviceInfoGetter.StopGettingInformation();
                    }

                    // When endpoints vanish, the IP, part-number and status labels revert to not
                    // available, while the serial number and firmware compatibility keep their
                    // last values.
                    _lblIpAddressValue.Text = Properties.Resources.NotAvailable;
                    SetPnrsNotAvailable();
                    SetStatusNotAvailable();
                }
            }
        }

        /// <summary>
        /// Builds the layout. From top to bottom the groups are: global information, external time
        /// synchronization, internal time synchronization, network, diagnostics, module part
        /// numbers, then the update-time caption. The paired-device row and three external-time
        /// rows start hidden; the external-time rows are shown later by
        /// SetTimeSynchronizationConfiguration.
        /// </summary>
        private void InitializeComponent()
        {
            _lctrlMainLayout = new LayoutControl();
            _lblEthernetGatewayPort = new LabelControl();
            _lblEthernetRightPortRxQualityValue = new LabelControl();
            _lblEthernetLeftPortRxQualityValue = new LabelControl();
            _lblDiagGatewayQuality = new LabelControl();
            _lblPairedDeviceValue = new LabelControl();
            _lblEthernetRightPortValue = new LabelControl();
            _lblEthernetLeftPortValue = new LabelControl();
            _lblNumberOfConnectionsValue = new LabelControl();
            _lblMaximumConnectionsReachedValue = new LabelControl();
            _lblOperatingModeValue = new LabelControl();
            _lblModulePnrFinishedGoodPnrValue = new LabelControl();
            _lblModulePnrHardwarePnrValue = new LabelControl();
            _lblModulePnrSerialNumberValue = new LabelControl();
            _lblModulePnrMacAddressValue = new LabelControl();
            _lblModulePnrApplicationsValue = new LabelControl();
            _lblIpAddressValue = new LabelControl();
            _lblFirmwareCompatiblityValue = new LabelControl();
            _lblSerialNumberValue = new LabelControl();
            _lblExternalTimeSynchronizationAddressValue = new LabelControl();
            _lblExternalTimeSynchronizationValue = new LabelControl();
            _lblExternalTimeStatusValue = new LabelControl();
            _lblExternalTimePTPOffset = new LabelControl();
            _lblInternalTimeSynchronizationValue = new LabelControl();
            _lblInternalTimeSynchronizationMaster = new LabelControl();
            _layoutControlPaired = new LayoutControlItem();
            _lctrlgrpMainLayoutController = new LayoutControlGroup();
            _lctrolgrpGlobalInformation = new LayoutControlGroup();
            _layoutControlItemSerialNumber = new LayoutControlItem();
            _layoutControlItemFirmwareCompatiblity = new LayoutControlItem();
            _operatingMode = new LayoutControlItem();
            _lctrolgrpNetwork = new LayoutControlGroup();
            _layoutControlItemIpAddress = new LayoutControlItem();
            _layoutControlMax = new LayoutControlItem();
            _layoutControlNumberOfConnection = new LayoutControlItem();
            _layoutControlEthernetLeft = new LayoutControlItem();
            _layoutControlEthernetRight = new LayoutControlItem();
            _layoutControlItemGatewayPort = new LayoutControlItem();
            _emptySpaceItem1 = new EmptySpaceItem();
            _emptySpaceItem2 = new EmptySpaceItem();
            _emptySpaceItem3 = new EmptySpaceItem();
            _lblUpdateTime = new SimpleLabelItem();
            _lctrolgrpModulePnr = new LayoutControlGroup();
            _layoutControlItemModulePnrApplications = new LayoutControlItem();
            _layoutControlItemModulePnrMacAddress = new LayoutControlItem();
            _layoutControlItemModulePnrSerialNumber = new LayoutControlItem();
            _layoutControlItemModulePnrHardwarePnr = new LayoutControlItem();
            _layoutControlItemModulePnrFinishedGoodPnr = new LayoutControlItem();
            _layoutControlGroupDiagnostic = new LayoutControlGroup();
            _layoutControlGatewayQuality = new LayoutControlItem();
            _layoutControlLeftQuality = new LayoutControlItem();
            _layoutControlRightQuality = new LayoutControlItem();
            _emptySpaceItem6 = new EmptySpaceItem();
            _lctrolgrpTimeSynchronization1 = new LayoutControlGroup();
            _layoutControlItemExternalTimeSynchronizationAddress = new LayoutControlItem();
            _layoutControlItemExternalTimeSynchronization = new LayoutControlItem();
            _layoutControlItemExternalTimeStatus = new LayoutControlItem();
            _layoutControlItemExternalTimePTPOffset = new LayoutControlItem();
            _lctrolgrpInternalTimeSynchronization = new LayoutControlGroup();
            _layoutControlItemInternalTimeSynchronization = new LayoutControlItem();
            _layoutControlItemInternalTimeSynchronizationMaster = new LayoutControlItem();
            _emptySpaceItem7 = new EmptySpaceItem();
            emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)_lctrlMainLayout).BeginInit();
            _lctrlMainLayout.SuspendLayout();
            ((ISupportInitialize)_layoutControlPaired).BeginInit();
            ((ISupportInitialize)_lctrlgrpMainLayoutController).BeginInit();
            ((ISupportInitialize)_lctrolgrpGlobalInformation).BeginInit();
            ((ISupportInitialize)_layoutControlItemSerialNumber).BeginInit();
            ((ISupportInitialize)_layoutControlItemFirmwareCompatiblity).BeginInit();
            ((ISupportInitialize)_operatingMode).BeginInit();
            ((ISupportInitialize)_lctrolgrpNetwork).BeginInit();
            ((ISupportInitialize)_layoutControlItemIpAddress).BeginInit();
            ((ISupportInitialize)_layoutControlMax).BeginInit();
            ((ISupportInitialize)_layoutControlNumberOfConnection).BeginInit();
            ((ISupportInitialize)_layoutControlEthernetLeft).BeginInit();
            ((ISupportInitialize)_layoutControlEthernetRight).BeginInit();
            ((ISupportInitialize)_layoutControlItemGatewayPort).BeginInit();
            ((ISupportInitialize)_emptySpaceItem1).BeginInit();
            ((ISupportInitialize)_emptySpaceItem2).BeginInit();
            ((ISupportInitialize)_emptySpaceItem3).BeginInit();
            ((ISupportInitialize)_lblUpdateTime).BeginInit();
            ((ISupportInitialize)_lctrolgrpModulePnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemModulePnrApplications).BeginInit();
            ((ISupportInitialize)_layoutControlItemModulePnrMacAddress).BeginInit();
            ((ISupportInitialize)_layoutControlItemModulePnrSerialNumber).BeginInit();
            ((ISupportInitialize)_layoutControlItemModulePnrHardwarePnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemModulePnrFinishedGoodPnr).BeginInit();
            ((ISupportInitialize)_layoutControlGroupDiagnostic).BeginInit();
            ((ISupportInitialize)_layoutControlGatewayQuality).BeginInit();
            ((ISupportInitialize)_layoutControlLeftQuality).BeginInit();
            ((ISupportInitialize)_layoutControlRightQuality).BeginInit();
            ((ISupportInitialize)_emptySpaceItem6).BeginInit();
            ((ISupportInitialize)_lctrolgrpTimeSynchronization1).BeginInit();
            ((ISupportInitialize)_layoutControlItemExternalTimeSynchronizationAddress).BeginInit();
            ((ISupportInitialize)_layoutControlItemExternalTimeSynchronization).BeginInit();
            ((ISupportInitialize)_layoutControlItemExternalTimeStatus).BeginInit();
            ((ISupportInitialize)_layoutControlItemExternalTimePTPOffset).BeginInit();
            ((ISupportInitialize)_lctrolgrpInternalTimeSynchronization).BeginInit();
            ((ISupportInitialize)_layoutControlItemInternalTimeSynchronization).BeginInit();
            ((ISupportInitialize)_layoutControlItemInternalTimeSynchronizationMaster).BeginInit();
            ((ISupportInitialize)_emptySpaceItem7).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // _lctrlMainLayout
            // 
            _lctrlMainLayout.Controls.Add(_lblEthernetGatewayPort);
            _lctrlMainLayout.Controls.Add(_lblEthernetRightPortRxQualityValue);
            _lctrlMainLayout.Controls.Add(_lblEthernetLeftPortRxQualityValue);
            _lctrlMainLayout.Controls.Add(_lblDiagGatewayQuality);
            _lctrlMainLayout.Controls.Add(_lblPairedDeviceValue);
            _lctrlMainLayout.Controls.Add(_lblEthernetRightPortValue);
            _lctrlMainLayout.Controls.Add(_lblEthernetLeftPortValue);
            _lctrlMainLayout.Controls.Add(_lblNumberOfConnectionsValue);
            _lctrlMainLayout.Controls.Add(_lblMaximumConnectionsReachedValue);
            _lctrlMainLayout.Controls.Add(_lblOperatingModeValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrFinishedGoodPnrValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrHardwarePnrValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrSerialNumberValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrMacAddressValue);
            _lctrlMainLayout.Controls.Add(_lblModulePnrApplicationsValue);
            _lctrlMainLayout.Controls.Add(_lblIpAddressValue);
            _lctrlMainLayout.Controls.Add(_lblFirmwareCompatiblityValue);
            _lctrlMainLayout.Controls.Add(_lblSerialNumberValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimeSynchronizationAddressValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimeSynchronizationValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimeStatusValue);
            _lctrlMainLayout.Controls.Add(_lblExternalTimePTPOffset);
            _lctrlMainLayout.Controls.Add(_lblInternalTimeSynchronizationValue);
            _lctrlMainLayout.Controls.Add(_lblInternalTimeSynchronizationMaster);
            _lctrlMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _lctrlMainLayout.HiddenItems.AddRange(new BaseLayoutItem[] {_layoutControlPaired});
            _lctrlMainLayout.Location = new Point(0, 0);
            _lctrlMainLayout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lctrlMainLayout.Name = nameof(_lctrlMainLayout);
            _lctrlMainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new Rectangle(380, 102, 954, 788);
            _lctrlMainLayout.OptionsView.AlwaysScrollActiveControlIntoView = false;
            _lctrlMainLayout.Root = _lctrlgrpMainLayoutController;
            _lctrlMainLayout.Size = new Size(796, 1032);
            _lctrlMainLayout.TabIndex = 1;
            _lctrlMainLayout.AllowCustomization = false;
            // 
            // _lblEthernetGatewayPort
            // 
            _lblEthernetGatewayPort.Location = new Point(331, 545);
            _lblEthernetGatewayPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblEthernetGatewayPort.Name = nameof(_lblEthernetGatewayPort);
            _lblEthernetGatewayPort.Size = new Size(67, 19);
            _lblEthernetGatewayPort.StyleController = _lctrlMainLayout;
            _lblEthernetGatewayPort.TabIndex = 35;
            // 
            // _lblEthernetRightPortRxQualityValue
            // 
            _lblEthernetRightPortRxQualityValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblEthernetRightPortRxQualityValue.Location = new Point(331, 731);
            _lblEthernetRightPortRxQualityValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblEthernetRightPortRxQualityValue.Name = nameof(_lblEthernetRightPortRxQualityValue);
            _lblEthernetRightPortRxQualityValue.Size = new Size(441, 19);
            _lblEthernetRightPortRxQualityValue.StyleController = _lctrlMainLayout;
            _lblEthernetRightPortRxQualityValue.TabIndex = 34;
            // 
            // _lblEthernetLeftPortRxQualityValue
            // 
            _lblEthernetLeftPortRxQualityValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblEthernetLeftPortRxQualityValue.Location = new Point(331, 708);
            _lblEthernetLeftPortRxQualityValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblEthernetLeftPortRxQualityValue.Name = nameof(_lblEthernetLeftPortRxQualityValue);
            _lblEthernetLeftPortRxQualityValue.Size = new Size(441, 19);
            _lblEthernetLeftPortRxQualityValue.StyleController = _lctrlMainLayout;
            _lblEthernetLeftPortRxQualityValue.TabIndex = 33;
            // 
            // _lblDiagGatewayQuality
            // 
            _lblDiagGatewayQuality.Location = new Point(331, 685);
            _lblDiagGatewayQuality.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblDiagGatewayQuality.Name = nameof(_lblDiagGatewayQuality);
            _lblDiagGatewayQuality.Size = new Size(67, 19);
            _lblDiagGatewayQuality.StyleController = _lctrlMainLayout;
            _lblDiagGatewayQuality.TabIndex = 30;
            // 
            // _lblPairedDeviceValue
            // 
            _lblPairedDeviceValue.Location = new Point(336, 569);
            _lblPairedDeviceValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblPairedDeviceValue.Name = nameof(_lblPairedDeviceValue);
            _lblPairedDeviceValue.Size = new Size(66, 20);
            _lblPairedDeviceValue.StyleController = _lctrlMainLayout;
            _lblPairedDeviceValue.TabIndex = 29;
            // 
            // _lblEthernetRightPortValue
            // 
            _lblEthernetRightPortValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblEthernetRightPortValue.Location = new Point(331, 591);
            _lblEthernetRightPortValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblEthernetRightPortValue.Name = nameof(_lblEthernetRightPortValue);
            _lblEthernetRightPortValue.Size = new Size(441, 19);
            _lblEthernetRightPortValue.StyleController = _lctrlMainLayout;
            _lblEthernetRightPortValue.TabIndex = 19;
            // 
            // _lblEthernetLeftPortValue
            // 
            _lblEthernetLeftPortValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblEthernetLeftPortValue.Location = new Point(331, 568);
            _lblEthernetLeftPortValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblEthernetLeftPortValue.Name = nameof(_lblEthernetLeftPortValue);
            _lblEthernetLeftPortValue.Size = new Size(441, 19);
            _lblEthernetLeftPortValue.StyleController = _lctrlMainLayout;
            _lblEthernetLeftPortValue.TabIndex = 18;
            // 
            // _lblNumberOfConnectionsValue
            // 
            _lblNumberOfConnectionsValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblNumberOfConnectionsValue.Location = new Point(331, 522);
            _lblNumberOfConnectionsValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblNumberOfConnectionsValue.Name = nameof(_lblNumberOfConnectionsValue);
            _lblNumberOfConnectionsValue.Size = new Size(441, 19);
            _lblNumberOfConnectionsValue.StyleController = _lctrlMainLayout;
            _lblNumberOfConnectionsValue.TabIndex = 17;
            // 
            // _lblMaximumConnectionsReachedValue
            // 
            _lblMaximumConnectionsReachedValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblMaximumConnectionsReachedValue.Location = new Point(331, 499);
            _lblMaximumConnectionsReachedValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblMaximumConnectionsReachedValue.Name = nameof(_lblMaximumConnectionsReachedValue);
            _lblMaximumConnectionsReachedValue.Size = new Size(441, 19);
            _lblMaximumConnectionsReachedValue.StyleController = _lctrlMainLayout;
            _lblMaximumConnectionsReachedValue.TabIndex = 16;
            // 
            // _lblOperatingModeValue
            // 
            _lblOperatingModeValue.Location = new Point(331, 79);
            _lblOperatingModeValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblOperatingModeValue.Name = nameof(_lblOperatingModeValue);
            _lblOperatingModeValue.Size = new Size(67, 19);
            _lblOperatingModeValue.StyleController = _lctrlMainLayout;
            _lblOperatingModeValue.TabIndex = 28;
            // 
            // _lblModulePnrFinishedGoodPnrValue
            // 
            _lblModulePnrFinishedGoodPnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblModulePnrFinishedGoodPnrValue.Location = new Point(331, 825);
            _lblModulePnrFinishedGoodPnrValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblModulePnrFinishedGoodPnrValue.Name = nameof(_lblModulePnrFinishedGoodPnrValue);
            _lblModulePnrFinishedGoodPnrValue.Size = new Size(441, 19);
            _lblModulePnrFinishedGoodPnrValue.StyleController = _lctrlMainLayout;
            _lblModulePnrFinishedGoodPnrValue.TabIndex = 27;
            // 
            // _lblModulePnrHardwarePnrValue
            // 
            _lblModulePnrHardwarePnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblModulePnrHardwarePnrValue.Location = new Point(331, 917);
            _lblModulePnrHardwarePnrValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblModulePnrHardwarePnrValue.Name = nameof(_lblModulePnrHardwarePnrValue);
            _lblModulePnrHardwarePnrValue.Size = new Size(441, 19);
            _lblModulePnrHardwarePnrValue.StyleController = _lctrlMainLayout;
            _lblModulePnrHardwarePnrValue.TabIndex = 26;
            // 
            // _lblModulePnrSerialNumberValue
            // 
            _lblModulePnrSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblModulePnrSerialNumberValue.Location = new Point(331, 894);
            _lblModulePnrSerialNumberValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblModulePnrSerialNumberValue.Name = nameof(_lblModulePnrSerialNumberValue);
            _lblModulePnrSerialNumberValue.Size = new Size(441, 19);
            _lblModulePnrSerialNumberValue.StyleController = _lctrlMainLayout;
            _lblModulePnrSerialNumberValue.TabIndex = 25;
            // 
            // _lblModulePnrMacAddressValue
            // 
            _lblModulePnrMacAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblModulePnrMacAddressValue.Location = new Point(331, 871);
            _lblModulePnrMacAddressValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblModulePnrMacAddressValue.Name = nameof(_lblModulePnrMacAddressValue);
            _lblModulePnrMacAddressValue.Size = new Size(441, 19);
            _lblModulePnrMacAddressValue.StyleController = _lctrlMainLayout;
            _lblModulePnrMacAddressValue.TabIndex = 24;
            // 
            // _lblModulePnrApplicationsValue
            // 
            _lblModulePnrApplicationsValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblModulePnrApplicationsValue.Location = new Point(331, 848);
            _lblModulePnrApplicationsValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblModulePnrApplicationsValue.Name = nameof(_lblModulePnrApplicationsValue);
            _lblModulePnrApplicationsValue.Size = new Size(441, 19);
            _lblModulePnrApplicationsValue.StyleController = _lctrlMainLayout;
            _lblModulePnrApplicationsValue.TabIndex = 23;
            // 
            // _lblIpAddressValue
            // 
            _lblIpAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblIpAddressValue.Location = new Point(331, 476);
            _lblIpAddressValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblIpAddressValue.Name = nameof(_lblIpAddressValue);
            _lblIpAddressValue.Size = new Size(441, 19);
            _lblIpAddressValue.StyleController = _lctrlMainLayout;
            _lblIpAddressValue.TabIndex = 11;
            // 
            // _lblFirmwareCompatiblityValue
            // 
            _lblFirmwareCompatiblityValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblFirmwareCompatiblityValue.Location = new Point(331, 102);
            _lblFirmwareCompatiblityValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblFirmwareCompatiblityValue.Name = nameof(_lblFirmwareCompatiblityValue);
            _lblFirmwareCompatiblityValue.Size = new Size(441, 19);
            _lblFirmwareCompatiblityValue.StyleController = _lctrlMainLayout;
            _lblFirmwareCompatiblityValue.TabIndex = 6;
            // 
            // _lblSerialNumberValue
            // 
            _lblSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblSerialNumberValue.Location = new Point(331, 56);
            _lblSerialNumberValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            _lblSerialNumberValue.Name = nameof(_lblSerialNumberValue);
            _lblSerialNumberValue.Size = new Size(441, 19);
            _lblSerialNumberValue.StyleController = _lctrlMainLayout;
            _lblSerialNumberValue.TabIndex = 4;
            // 
            // _lblExternalTimeSynchronizationAddressValue
            // 
            _lblExternalTimeSynchronizationAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblExternalTimeSynchronizationAddressValue.Location = new Point(331, 219);
            _lblExternalTimeSynchronizationAddressValue.Name = nameof(_lblExternalTimeSynchronizationAddressValue);
            _lblExternalTimeSynchronizationAddressValue.Size = new Size(441, 19);
            _lblExternalTimeSynchronizationAddressValue.StyleController = _lctrlMainLayout;
            _lblExternalTimeSynchronizationAddressValue.TabIndex = 8;
            // 
            // _lblExternalTimeSynchronizationValue
            // 
            _lblExternalTimeSynchronizationValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblExternalTimeSynchronizationValue.Location = new Point(331, 242);
            _lblExternalTimeSynchronizationValue.Name = nameof(_lblExternalTimeSynchronizationValue);
            _lblExternalTimeSynchronizationValue.Size = new Size(441, 19);
            _lblExternalTimeSynchronizationValue.StyleController = _lctrlMainLayout;
            _lblExternalTimeSynchronizationValue.TabIndex = 9;
            // 
            // _lblExternalTimeStatusValue
            // 
            _lblExternalTimeStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblExternalTimeStatusValue.Location = new Point(331, 196);
            _lblExternalTimeStatusValue.Name = nameof(_lblExternalTimeStatusValue);
            _lblExternalTimeStatusValue.Size = new Size(441, 19);
            _lblExternalTimeStatusValue.StyleController = _lctrlMainLayout;
            _lblExternalTimeStatusValue.TabIndex = 11;
            // 
            // _lblExternalTimePTPOffset
            // 
            _lblExternalTimePTPOffset.AutoSizeMode = LabelAutoSizeMode.None;
            _lblExternalTimePTPOffset.Location = new Point(331, 265);
            _lblExternalTimePTPOffset.Name = nameof(_lblExternalTimePTPOffset);
            _lblExternalTimePTPOffset.Size = new Size(441, 19);
            _lblExternalTimePTPOffset.StyleController = _lctrlMainLayout;
            _lblExternalTimePTPOffset.TabIndex = 9;
            // 
            // _lblInternalTimeSynchronizationValue
            // 
            _lblInternalTimeSynchronizationValue.AutoSizeMode = LabelAutoSizeMode.None;
            _lblInternalTimeSynchronizationValue.Location = new Point(331, 359);
            _lblInternalTimeSynchronizationValue.Name = nameof(_lblInternalTimeSynchronizationValue);
            _lblInternalTimeSynchronizationValue.Size = new Size(441, 19);
            _lblInternalTimeSynchronizationValue.StyleController = _lctrlMainLayout;
            _lblInternalTimeSynchronizationValue.TabIndex = 10;
            // 
            // _lblInternalTimeSynchronizationMaster
            // 
            _lblInternalTimeSynchronizationMaster.AutoSizeMode = LabelAutoSizeMode.None;
            _lblInternalTimeSynchronizationMaster.Location = new Point(331, 382);
            _lblInternalTimeSynchronizationMaster.Name = nameof(_lblInternalTimeSynchronizationMaster);
            _lblInternalTimeSynchronizationMaster.Size = new Size(441, 19);
            _lblInternalTimeSynchronizationMaster.StyleController = _lctrlMainLayout;
            _lblInternalTimeSynchronizationMaster.TabIndex = 11;
            // 
            // _layoutControlPaired
            // 
            _layoutControlPaired.Control = _lblPairedDeviceValue;
            _layoutControlPaired.Location = new Point(0, 102);
            _layoutControlPaired.Name = nameof(_layoutControlPaired);
            _layoutControlPaired.Size = new Size(470, 17);
            _layoutControlPaired.TextSize = new Size(295, 20);
            _layoutControlPaired.Visibility = LayoutVisibility.Never;
            // 
            // _lctrlgrpMainLayoutController
            // 
            _lctrlgrpMainLayoutController.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            _lctrlgrpMainLayoutController.GroupBordersVisible = false;
            _lctrlgrpMainLayoutController.Items.AddRange(new BaseLayoutItem[]
            {
                _lctrolgrpGlobalInformation, _lctrolgrpNetwork, _emptySpaceItem1, _emptySpaceItem2,
                _emptySpaceItem3, _lctrolgrpModulePnr, _layoutControlGroupDiagnostic, _emptySpaceItem6,
                _lctrolgrpTimeSynchronization1, _lctrolgrpInternalTimeSynchronization, _emptySpaceItem7,
                emptySpaceItem1, _lblUpdateTime
            });
            _lctrlgrpMainLayoutController.Name = nameof(_lctrlgrpMainLayoutController);
            _lctrlgrpMainLayoutController.Size = new Size(796, 1032);
            _lctrlgrpMainLayoutController.TextVisible = false;
            // 
            // _lctrolgrpGlobalInformation
            // 
            _lctrolgrpGlobalInformation.Items.AddRange(new BaseLayoutItem[]
            {
                _layoutControlItemSerialNumber, _layoutControlItemFirmwareCompatiblity, _operatingMode
            });
            _lctrolgrpGlobalInformation.Location = new Point(0, 0);
            _lctrolgrpGlobalInformation.Name = nameof(_lctrolgrpGlobalInformation);
            _lctrolgrpGlobalInformation.Size = new Size(776, 125);
            // 
            // _layoutControlItemSerialNumber
            // 
            _layoutControlItemSerialNumber.Control = _lblSerialNumberValue;
            _layoutControlItemSerialNumber.Location = new Point(0, 0);
            _layoutControlItemSerialNumber.Name = nameof(_layoutControlItemSerialNumber);
            _layoutControlItemSerialNumber.Size = new Size(752, 23);
            _layoutControlItemSerialNumber.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemFirmwareCompatiblity
            // 
            _layoutControlItemFirmwareCompatiblity.Control = _lblFirmwareCompatiblityValue;
            _layoutControlItemFirmwareCompatiblity.Location = new Point(0, 46);
            _layoutControlItemFirmwareCompatiblity.Name = nameof(_layoutControlItemFirmwareCompatiblity);
            _layoutControlItemFirmwareCompatiblity.Size = new Size(752, 23);
            _layoutControlItemFirmwareCompatiblity.TextSize = new Size(295, 19);
            // 
            // _operatingMode
            // 
            _operatingMode.Control = _lblOperatingModeValue;
            _operatingMode.Location = new Point(0, 23);
            _operatingMode.Name = nameof(_operatingMode);
            _operatingMode.Size = new Size(752, 23);
            _operatingMode.TextSize = new Size(295, 19);
            // 
            // _lctrolgrpNetwork
            // 
            _lctrolgrpNetwork.Items.AddRange(new BaseLayoutItem[]
            {
                _layoutControlItemIpAddress, _layoutControlMax, _layoutControlNumberOfConnection,
                _layoutControlEthernetLeft, _layoutControlEthernetRight, _layoutControlItemGatewayPort
            });
            _lctrolgrpNetwork.Location = new Point(0, 420);
            _lctrolgrpNetwork.Name = nameof(_lctrolgrpNetwork);
            _lctrolgrpNetwork.Size = new Size(776, 194);
            // 
            // _layoutControlItemIpAddress
            // 
            _layoutControlItemIpAddress.Control = _lblIpAddressValue;
            _layoutControlItemIpAddress.Location = new Point(0, 0);
            _layoutControlItemIpAddress.Name = nameof(_layoutControlItemIpAddress);
            _layoutControlItemIpAddress.Size = new Size(752, 23);
            _layoutControlItemIpAddress.TextSize = new Size(295, 19);
            // 
            // _layoutControlMax
            // 
            _layoutControlMax.Control = _lblMaximumConnectionsReachedValue;
            _layoutControlMax.Location = new Point(0, 23);
            _layoutControlMax.Name = nameof(_layoutControlMax);
            _layoutControlMax.Size = new Size(752, 23);
            _layoutControlMax.TextSize = new Size(295, 19);
            // 
            // _layoutControlNumberOfConnection
            // 
            _layoutControlNumberOfConnection.Control = _lblNumberOfConnectionsValue;
            _layoutControlNumberOfConnection.Location = new Point(0, 46);
            _layoutControlNumberOfConnection.Name = nameof(_layoutControlNumberOfConnection);
            _layoutControlNumberOfConnection.Size = new Size(752, 23);
            _layoutControlNumberOfConnection.TextSize = new Size(295, 19);
            // 
            // _layoutControlEthernetLeft
            // 
            _layoutControlEthernetLeft.Control = _lblEthernetLeftPortValue;
            _layoutControlEthernetLeft.Location = new Point(0, 92);
            _layoutControlEthernetLeft.Name = nameof(_layoutControlEthernetLeft);
            _layoutControlEthernetLeft.Size = new Size(752, 23);
            _layoutControlEthernetLeft.TextSize = new Size(295, 19);
            // 
            // _layoutControlEthernetRight
            // 
            _layoutControlEthernetRight.Control = _lblEthernetRightPortValue;
            _layoutControlEthernetRight.Location = new Point(0, 115);
            _layoutControlEthernetRight.Name = nameof(_layoutControlEthernetRight);
            _layoutControlEthernetRight.Size = new Size(752, 23);
            _layoutControlEthernetRight.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemGatewayPort
            // 
            _layoutControlItemGatewayPort.Control = _lblEthernetGatewayPort;
            _layoutControlItemGatewayPort.Location = new Point(0, 69);
            _layoutControlItemGatewayPort.Name = nameof(_layoutControlItemGatewayPort);
            _layoutControlItemGatewayPort.Size = new Size(752, 23);
            _layoutControlItemGatewayPort.TextSize = new Size(295, 19);
            // 
            // _emptySpaceItem1
            // 
            _emptySpaceItem1.AllowHotTrack = false;
            _emptySpaceItem1.Location = new Point(0, 125);
            _emptySpaceItem1.MaxSize = new Size(0, 15);
            _emptySpaceItem1.MinSize = new Size(156, 15);
            _emptySpaceItem1.Name = nameof(_emptySpaceItem1);
            _emptySpaceItem1.Size = new Size(776, 15);
            _emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // _emptySpaceItem2
            // 
            _emptySpaceItem2.AllowHotTrack = false;
            _emptySpaceItem2.Location = new Point(0, 288);
            _emptySpaceItem2.MaxSize = new Size(0, 15);
            _emptySpaceItem2.MinSize = new Size(156, 15);
            _emptySpaceItem2.Name = nameof(_emptySpaceItem2);
            _emptySpaceItem2.Size = new Size(776, 15);
            _emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // _emptySpaceItem3
            // 
            _emptySpaceItem3.AllowHotTrack = false;
            _emptySpaceItem3.Location = new Point(0, 614);
            _emptySpaceItem3.MaxSize = new Size(0, 15);
            _emptySpaceItem3.MinSize = new Size(1, 15);
            _emptySpaceItem3.Name = nameof(_emptySpaceItem3);
            _emptySpaceItem3.Size = new Size(776, 15);
            _emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // _lblUpdateTime
            // 
            _lblUpdateTime.AllowHotTrack = false;
            _lblUpdateTime.AppearanceItemCaption.Options.UseTextOptions = true;
            _lblUpdateTime.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _lblUpdateTime.Location = new Point(0, 940);
            _lblUpdateTime.Name = nameof(_lblUpdateTime);
            _lblUpdateTime.Size = new Size(776, 35);
            _lblUpdateTime.TextAlignMode = TextAlignModeItem.AutoSize;
            _lblUpdateTime.TextSize = new Size(75, 31);
            // 
            // _lctrolgrpModulePnr
            // 
            _lctrolgrpModulePnr.Items.AddRange(new BaseLayoutItem[]
            {
                _layoutControlItemModulePnrApplications, _layoutControlItemModulePnrMacAddress,
                _layoutControlItemModulePnrSerialNumber, _layoutControlItemModulePnrHardwarePnr,
                _layoutControlItemModulePnrFinishedGoodPnr
            });
            _lctrolgrpModulePnr.Location = new Point(0, 769);
            _lctrolgrpModulePnr.Name = nameof(_lctrolgrpModulePnr);
            _lctrolgrpModulePnr.Size = new Size(776, 171);
            // 
            // _layoutControlItemModulePnrApplications
            // 
            _layoutControlItemModulePnrApplications.Control = _lblModulePnrApplicationsValue;
            _layoutControlItemModulePnrApplications.Location = new Point(0, 23);
            _layoutControlItemModulePnrApplications.Name = nameof(_layoutControlItemModulePnrApplications);
            _layoutControlItemModulePnrApplications.Size = new Size(752, 23);
            _layoutControlItemModulePnrApplications.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemModulePnrMacAddress
            // 
            _layoutControlItemModulePnrMacAddress.Control = _lblModulePnrMacAddressValue;
            _layoutControlItemModulePnrMacAddress.Location = new Point(0, 46);
            _layoutControlItemModulePnrMacAddress.Name = nameof(_layoutControlItemModulePnrMacAddress);
            _layoutControlItemModulePnrMacAddress.Size = new Size(752, 23);
            _layoutControlItemModulePnrMacAddress.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemModulePnrSerialNumber
            // 
            _layoutControlItemModulePnrSerialNumber.Control = _lblModulePnrSerialNumberValue;
            _layoutControlItemModulePnrSerialNumber.Location = new Point(0, 69);
            _layoutControlItemModulePnrSerialNumber.Name = nameof(_layoutControlItemModulePnrSerialNumber);
            _layoutControlItemModulePnrSerialNumber.Size = new Size(752, 23);
            _layoutControlItemModulePnrSerialNumber.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemModulePnrHardwarePnr
            // 
            _layoutControlItemModulePnrHardwarePnr.Control = _lblModulePnrHardwarePnrValue;
            _layoutControlItemModulePnrHardwarePnr.Location = new Point(0, 92);
            _layoutControlItemModulePnrHardwarePnr.Name = nameof(_layoutControlItemModulePnrHardwarePnr);
            _layoutControlItemModulePnrHardwarePnr.Size = new Size(752, 23);
            _layoutControlItemModulePnrHardwarePnr.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemModulePnrFinishedGoodPnr
            // 
            _layoutControlItemModulePnrFinishedGoodPnr.Control = _lblModulePnrFinishedGoodPnrValue;
            _layoutControlItemModulePnrFinishedGoodPnr.Location = new Point(0, 0);
            _layoutControlItemModulePnrFinishedGoodPnr.Name = nameof(_layoutControlItemModulePnrFinishedGoodPnr);
            _layoutControlItemModulePnrFinishedGoodPnr.Size = new Size(752, 23);
            _layoutControlItemModulePnrFinishedGoodPnr.TextSize = new Size(295, 19);
            // 
            // _layoutControlGroupDiagnostic
            // 
            _layoutControlGroupDiagnostic.Items.AddRange(new BaseLayoutItem[]
            {
                _layoutControlGatewayQuality, _layoutControlLeftQuality, _layoutControlRightQuality
            });
            _layoutControlGroupDiagnostic.Location = new Point(0, 629);
            _layoutControlGroupDiagnostic.Name = nameof(_layoutControlGroupDiagnostic);
            _layoutControlGroupDiagnostic.Size = new Size(776, 125);
            // 
            // _layoutControlGatewayQuality
            // 
            _layoutControlGatewayQuality.Control = _lblDiagGatewayQuality;
            _layoutControlGatewayQuality.Location = new Point(0, 0);
            _layoutControlGatewayQuality.Name = nameof(_layoutControlGatewayQuality);
            _layoutControlGatewayQuality.Size = new Size(752, 23);
            _layoutControlGatewayQuality.TextSize = new Size(295, 19);
            // 
            // _layoutControlLeftQuality
            // 
            _layoutControlLeftQuality.Control = _lblEthernetLeftPortRxQualityValue;
            _layoutControlLeftQuality.Location = new Point(0, 23);
            _layoutControlLeftQuality.Name = nameof(_layoutControlLeftQuality);
            _layoutControlLeftQuality.Size = new Size(752, 23);
            _layoutControlLeftQuality.TextSize = new Size(295, 19);
            // 
            // _layoutControlRightQuality
            // 
            _layoutControlRightQuality.Control = _lblEthernetRightPortRxQualityValue;
            _layoutControlRightQuality.Location = new Point(0, 46);
            _layoutControlRightQuality.Name = nameof(_layoutControlRightQuality);
            _layoutControlRightQuality.Size = new Size(752, 23);
            _layoutControlRightQuality.TextSize = new Size(295, 19);
            // 
            // _emptySpaceItem6
            // 
            _emptySpaceItem6.AllowHotTrack = false;
            _emptySpaceItem6.Location = new Point(0, 754);
            _emptySpaceItem6.MaxSize = new Size(0, 15);
            _emptySpaceItem6.MinSize = new Size(1, 15);
            _emptySpaceItem6.Name = nameof(_emptySpaceItem6);
            _emptySpaceItem6.Size = new Size(776, 15);
            _emptySpaceItem6.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // _lctrolgrpTimeSynchronization1
            // 
            _lctrolgrpTimeSynchronization1.Items.AddRange(new BaseLayoutItem[]
            {
                _layoutControlItemExternalTimeSynchronizationAddress, _layoutControlItemExternalTimeSynchronization,
                _layoutControlItemExternalTimeStatus, _layoutControlItemExternalTimePTPOffset
            });
            _lctrolgrpTimeSynchronization1.Location = new Point(0, 140);
            _lctrolgrpTimeSynchronization1.Name = nameof(_lctrolgrpTimeSynchronization1);
            _lctrolgrpTimeSynchronization1.OptionsItemText.TextToControlDistance = 3;
            _lctrolgrpTimeSynchronization1.Size = new Size(776, 148);
            // 
            // _layoutControlItemExternalTimeSynchronizationAddress
            // 
            _layoutControlItemExternalTimeSynchronizationAddress.Control = _lblExternalTimeSynchronizationAddressValue;
            _layoutControlItemExternalTimeSynchronizationAddress.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemExternalTimeSynchronizationAddress.Location = new Point(0, 23);
            _layoutControlItemExternalTimeSynchronizationAddress.Name = nameof(_layoutControlItemExternalTimeSynchronizationAddress);
            _layoutControlItemExternalTimeSynchronizationAddress.Size = new Size(752, 23);
            _layoutControlItemExternalTimeSynchronizationAddress.TextSize = new Size(295, 19);
            _layoutControlItemExternalTimeSynchronizationAddress.Visibility = LayoutVisibility.Never;
            // 
            // _layoutControlItemExternalTimeSynchronization
            // 
            _layoutControlItemExternalTimeSynchronization.Control = _lblExternalTimeSynchronizationValue;
            _layoutControlItemExternalTimeSynchronization.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemExternalTimeSynchronization.Location = new Point(0, 46);
            _layoutControlItemExternalTimeSynchronization.Name = nameof(_layoutControlItemExternalTimeSynchronization);
            _layoutControlItemExternalTimeSynchronization.Size = new Size(752, 23);
            _layoutControlItemExternalTimeSynchronization.TextSize = new Size(295, 19);
            _layoutControlItemExternalTimeSynchronization.Visibility = LayoutVisibility.Never;
            // 
            // _layoutControlItemExternalTimeStatus
            // 
            _layoutControlItemExternalTimeStatus.Control = _lblExternalTimeStatusValue;
            _layoutControlItemExternalTimeStatus.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemExternalTimeStatus.Location = new Point(0, 0);
            _layoutControlItemExternalTimeStatus.Name = nameof(_layoutControlItemExternalTimeStatus);
            _layoutControlItemExternalTimeStatus.Size = new Size(752, 23);
            _layoutControlItemExternalTimeStatus.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemExternalTimePTPOffset
            // 
            _layoutControlItemExternalTimePTPOffset.Control = _lblExternalTimePTPOffset;
            _layoutControlItemExternalTimePTPOffset.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemExternalTimePTPOffset.Location = new Point(0, 69);
            _layoutControlItemExternalTimePTPOffset.Name = nameof(_layoutControlItemExternalTimePTPOffset);
            _layoutControlItemExternalTimePTPOffset.Size = new Size(752, 23);
            _layoutControlItemExternalTimePTPOffset.TextSize = new Size(295, 19);
            _layoutControlItemExternalTimePTPOffset.Visibility = LayoutVisibility.Never;
            // 
            // _lctrolgrpInternalTimeSynchronization
            // 
            _lctrolgrpInternalTimeSynchronization.Items.AddRange(new BaseLayoutItem[]
            {
                _layoutControlItemInternalTimeSynchronization, _layoutControlItemInternalTimeSynchronizationMaster
            });
            _lctrolgrpInternalTimeSynchronization.Location = new Point(0, 303);
            _lctrolgrpInternalTimeSynchronization.Name = nameof(_lctrolgrpInternalTimeSynchronization);
            _lctrolgrpInternalTimeSynchronization.OptionsItemText.TextToControlDistance = 3;
            _lctrolgrpInternalTimeSynchronization.Size = new Size(776, 102);
            // 
            // _layoutControlItemInternalTimeSynchronization
            // 
            _layoutControlItemInternalTimeSynchronization.Control = _lblInternalTimeSynchronizationValue;
            _layoutControlItemInternalTimeSynchronization.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemInternalTimeSynchronization.Location = new Point(0, 0);
            _layoutControlItemInternalTimeSynchronization.Name = nameof(_layoutControlItemInternalTimeSynchronization);
            _layoutControlItemInternalTimeSynchronization.Size = new Size(752, 23);
            _layoutControlItemInternalTimeSynchronization.TextSize = new Size(295, 19);
            // 
            // _layoutControlItemInternalTimeSynchronizationMaster
            // 
            _layoutControlItemInternalTimeSynchronizationMaster.Control = _lblInternalTimeSynchronizationMaster;
            _layoutControlItemInternalTimeSynchronizationMaster.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemInternalTimeSynchronizationMaster.Location = new Point(0, 23);
            _layoutControlItemInternalTimeSynchronizationMaster.Name = nameof(_layoutControlItemInternalTimeSynchronizationMaster);
            _layoutControlItemInternalTimeSynchronizationMaster.Size = new Size(752, 23);
            _layoutControlItemInternalTimeSynchronizationMaster.TextSize = new Size(295, 19);
            // 
            // _emptySpaceItem7
            // 
            _emptySpaceItem7.AllowHotTrack = false;
            _emptySpaceItem7.Location = new Point(0, 405);
            _emptySpaceItem7.MaxSize = new Size(0, 15);
            _emptySpaceItem7.MinSize = new Size(1, 15);
            _emptySpaceItem7.Name = nameof(_emptySpaceItem7);
            _emptySpaceItem7.Size = new Size(776, 15);
            _emptySpaceItem7.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 975);
            emptySpaceItem1.Name = nameof(emptySpaceItem1);
            emptySpaceItem1.Size = new Size(776, 37);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // DeviceOverviewPane
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_lctrlMainLayout);
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = nameof(DeviceOverviewPane);
            Size = new Size(796, 1032);
            ((ISupportInitialize)_lctrlMainLayout).EndInit();
            _lctrlMainLayout.ResumeLayout(false);
            ((ISupportInitialize)_layoutControlPaired).EndInit();
            ((ISupportInitialize)_lctrlgrpMainLayoutController).EndInit();
            ((ISupportInitialize)_lctrolgrpGlobalInformation).EndInit();
            ((ISupportInitialize)_layoutControlItemSerialNumber).EndInit();
            ((ISupportInitialize)_layoutControlItemFirmwareCompatiblity).EndInit();
            ((ISupportInitialize)_operatingMode).EndInit();
            ((ISupportInitialize)_lctrolgrpNetwork).EndInit();
            ((ISupportInitialize)_layoutControlItemIpAddress).EndInit();
            ((ISupportInitialize)_layoutControlMax).EndInit();
            ((ISupportInitialize)_layoutControlNumberOfConnection).EndInit();
            ((ISupportInitialize)_layoutControlEthernetLeft).EndInit();
            ((ISupportInitialize)_layoutControlEthernetRight).EndInit();
            ((ISupportInitialize)_layoutControlItemGatewayPort).EndInit();
            ((ISupportInitialize)_emptySpaceItem1).EndInit();
            ((ISupportInitialize)_emptySpaceItem2).EndInit();
            ((ISupportInitialize)_emptySpaceItem3).EndInit();
            ((ISupportInitialize)_lblUpdateTime).EndInit();
            ((ISupportInitialize)_lctrolgrpModulePnr).EndInit();
            ((ISupportInitialize)_layoutControlItemModulePnrApplications).EndInit();
            ((ISupportInitialize)_layoutControlItemModulePnrMacAddress).EndInit();
            ((ISupportInitialize)_layoutControlItemModulePnrSerialNumber).EndInit();
            ((ISupportInitialize)_layoutControlItemModulePnrHardwarePnr).EndInit();
            ((ISupportInitialize)_layoutControlItemModulePnrFinishedGoodPnr).EndInit();
            ((ISupportInitialize)_layoutControlGroupDiagnostic).EndInit();
            ((ISupportInitialize)_layoutControlGatewayQuality).EndInit();
            ((ISupportInitialize)_layoutControlLeftQuality).EndInit();
            ((ISupportInitialize)_layoutControlRightQuality).EndInit();
            ((ISupportInitialize)_emptySpaceItem6).EndInit();
            ((ISupportInitialize)_lctrolgrpTimeSynchronization1).EndInit();
            ((ISupportInitialize)_layoutControlItemExternalTimeSynchronizationAddress).EndInit();
            ((ISupportInitialize)_layoutControlItemExternalTimeSynchronization).EndInit();
            ((ISupportInitialize)_layoutControlItemExternalTimeStatus).EndInit();
            ((ISupportInitialize)_layoutControlItemExternalTimePTPOffset).EndInit();
            ((ISupportInitialize)_lctrolgrpInternalTimeSynchronization).EndInit();
            ((ISupportInitialize)_layoutControlItemInternalTimeSynchronization).EndInit();
            ((ISupportInitialize)_layoutControlItemInternalTimeSynchronizationMaster).EndInit();
            ((ISupportInitialize)_emptySpaceItem7).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
