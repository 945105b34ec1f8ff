/*
 * Shows live status, time-synchronization settings and component versions for at most one device
 * node in a DevExpress layout of read-only labels. Assigning SystemManagerNodes calls SetDevice,
 * which resets every label, creates a device-info reader for the node and starts it once the
 * node's main service has an endpoint. The reader's events (status, time-sync configuration,
 * versions, compatibility, update time) may arrive off the UI thread, so each handler marshals
 * through Invoke before writing labels. An endpoint-change handler starts or stops the reader and
 * blanks the labels as the service gains or loses endpoints. _deviceNode and _deviceInfoGetter are
 * the shared state, and a static lock guards the node setter and the endpoint handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Panes.Xtran
{
    /// <summary>   A device overview pane. </summary>
	public class DeviceOverviewPane : SystemManagerNodePane
	{
        /// <summary>   A descriptor. </summary>
        internal class Descriptor : BasePaneDescriptor
		{
            /// <summary>   The instance. </summary>
            private static Descriptor _instance;

            /// <summary>   Private constructor. </summary>
            /// <remarks>
            /// 17.09.2018
            /// </remarks>
            private Descriptor() : base("DeviceOverview") { }

            /// <summary>   Gets the instance. </summary>
            /// <value> The instance. </value>
            /// <remarks>
            /// 17.09.2018
            /// </remarks>
            public static Descriptor Instance
			{
				// Lazily creates the single descriptor on first access; every later call returns
				// that same instance, so all panes of this type report one PaneType object.
				get
				{
					// The null check is the only thing that creates the instance; the private
					// constructor keeps other code from making a second one.
					if (_instance == null)
                    {
                        _instance = new Descriptor();
                    }

                    return _instance;
				}
			}

			/// <summary>   Gets the zero-based index of the sort. </summary>
            /// <value> The sort index. </value>
            /// <remarks>
            /// 17.09.2018
            /// </remarks>
            public override int SortIndex => 0;

            /// <summary>   Creates an instance. </summary>
            /// <returns>   The new instance. </returns>
            /// <remarks>
            /// 19.09.2018
            /// </remarks>
            public override SystemManagerNodePane CreateInstance() => new DeviceOverviewPane();
		}

        /// <summary>   Gets the type of the pane. </summary>
        /// <value> The type of the pane. </value>
        /// <remarks>
        /// 17.09.2018
        /// </remarks>
        public override IPaneDescriptor PaneType => DeviceOverviewPane.Descriptor.Instance;

        /// <summary>
        /// Static, so every DeviceOverviewPane instance shares this one lock. It serializes the
        /// SystemManagerNodes getter and setter and the endpoint-change handler, which all read or
        /// replace _deviceNode and _deviceInfoGetter.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Used only in Dispose, to record an exception thrown while disposing the reader without
        /// letting it stop the rest of the disposal.
        /// </summary>
        private static readonly ch.AlraBex.Lantaria.Logger _logger = LoggerProvider.GetLogger(nameof(DeviceOverviewPane));

		/// <summary>
		/// The node currently shown, or null when none is. Only SetDevice replaces it; Dispose and
		/// the endpoint handler read it to find the main service they are subscribed to.
		/// </summary>
		private XtranModuleNode _deviceNode;
        /// <summary>
        /// Reader created by SetDevice for the current node. Its events feed all the status,
        /// time-sync and version labels. The code expects it to be non-null whenever _deviceNode is
        /// non-null, because SetDevice and the endpoint handler use it without a check.
        /// </summary>
        private ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase _deviceInfoGetter;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root layout control that hosts every value label; the InitializeComponent setup places
        /// it filling the pane and disables runtime customization.
        /// </summary>
        private LayoutControl _lctrlMainLayout;
        private LayoutControlGroup _lctrlgrpMainLayoutController;
        private EmptySpaceItem _emptySpaceItem6;
        private LayoutControlGroup _lctrolgrpGlobalInformation;
        private LayoutControlGroup _lctrolgrpTimeSynchronization;
        private LayoutControlGroup _lctrolgrpNetwork;
        private LayoutControlGroup _lctrolgrpDiagnostic;
        private EmptySpaceItem _emptySpaceItem1;
        private EmptySpaceItem _emptySpaceItem2;
        private EmptySpaceItem _emptySpaceItem3;
        /// <summary>
        /// Layout label item whose caption, not a separate control, shows the last update time.
        /// SetDevice resets it to the not-updated-yet text and OnUpdateTimeChanged rewrites it.
        /// </summary>
        private SimpleLabelItem _lblUpdateTime;
        private LayoutControlGroup _lctrolgrpModulePnr;
        private LayoutControlGroup _lctrolgrpBasePnr;
        private EmptySpaceItem _emptySpaceItem4;
        private EmptySpaceItem _emptySpaceItem5;
        private LabelControl _lblFirmwareCompatiblityValue;
        private LabelControl _lblLockStatusValue;
        private LabelControl _lblOperatingModeValue;
        private LabelControl _lblSerialNumberValue;
        private LayoutControlItem _layoutControlItemSerialNumber;
        private LayoutControlItem _layoutControlItemOperatingMode;
        private LayoutControlItem _layoutControlItemFirmwareCompatiblity;
        private LayoutControlItem _layoutControlItemLockStatus;
        /// <summary>
        /// Besides showing NTP addresses, its current text is read by SetStatus to decide whether
        /// the external synchronization state should be shown at all.
        /// </summary>
        private LabelControl _lblExternalTimeSynchronizationAddressValue;
        /// <summary>
        /// Made visible only in NTP mode by SetTimeSynchronizationConfiguration; the designer
        /// starts it hidden.
        /// </summary>
        private LayoutControlItem _layoutControlItemExternalTimeSynchronizationAddress;
        private LabelControl _lblExternalTimeSynchronizationValue;
        /// <summary>
        /// Starts hidden; shown for Redbox and NTP modes, and its caption switches between the
        /// Redbox and NTP synchronization texts.
        /// </summary>
        private LayoutControlItem _layoutControlItemExternalTimeSynchronization;
        private LabelControl _lblExternalTimeStatusValue;
        private LayoutControlItem _layoutControlItemExternalTimeStatus;
        /// <summary>
        /// SetStatus keeps this label current, but its layout item is placed in the layout
        /// control's hidden items, so it is not shown by default.
        /// </summary>
        private LabelControl _lblPairedDeviceValue;
        private LabelControl _lblEthernetRightPortValue;
        private LabelControl _lblEthernetLeftPortValue;
        private LabelControl _lblNumberOfConnectionsValue;
        private LabelControl _lblMaximumConnectionsReachedValue;
        private LabelControl _lblIpAddressValue;
        private LayoutControlItem _layoutControlItemIpAddress;
        private LayoutControlItem _layoutControlItemConnectionsReached;
        private LayoutControlItem _layoutControlItemNumberOfConnections;
        private LayoutControlItem _layoutControlItemEthernetLeftPort;
        private LayoutControlItem _layoutControlItemEthernetRightPort;
        private LayoutControlItem _layoutControlItemPairedDevice;
        private LabelControl _lblRealTimeNetworkValue;
        private LabelControl _lblDspCpuLoadValue;
        private LabelControl _lblTemperatureValue;
        private LabelControl _lblPowerSupplyValue;
        private LabelControl _lblAnalogChainValue;
        private LabelControl _lblMemoryValue;
        private LayoutControlItem _layoutControlItemMemory;
        private LayoutControlItem _layoutControlItemAnalogChain;
        private LayoutControlItem _layoutControlItemPowerSupply;
        private LayoutControlItem _layoutControlItemTemperature;
        private LayoutControlItem _layoutControlItemDspCpuLoad;
        private LayoutControlItem _layoutControlItemRealTimeNetwork;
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
        private LabelControl _lblBasePnrFinishedGoodPnrValue;
        private LabelControl _lblBasePnrHardwarePnrValue;
        private LabelControl _lblBasePnrSerialNumberValue;
        private LayoutControlItem _layoutControlItemBasePnrSerialNumber;
        private LayoutControlItem _layoutControlItemBasePnrHardwarePnr;
        private LayoutControlItem _layoutControlItemBasePnrFinishedGoodPnr;
        private LabelControl _lblEthernetLeftPortRxQualityValue;
        private LayoutControlItem _layoutControlItemEthernetLeftPortRxQuality;
        private LabelControl _lblEthernetRightPortRxQualityValue;
        private LayoutControlItem _layoutControlItemEthernetRightPortRxQuality;
        private LabelControl _lblInternalTimeSynchronizationValue;
        /// <summary>
        /// Shows the PTP role text, master or slave, taken from the status flag InternalTimeMaster.
        /// </summary>
        private LabelControl _lblInternalTimeSynchronizationMaster;
        private LayoutControlGroup _lctrolgrpInternalTimeSynchronization;
        private LayoutControlItem _layoutControlItemInternalTimeSynchronization;
        private LayoutControlItem _layoutControlItemInternalTimeSynchronizationMaster;
        private EmptySpaceItem _emptySpaceItem7;

		/// <summary> Container of system nodes handled by the SystemManager. </summary>
		public override ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode[] SystemManagerNodes
		{
			// Returns a new array on each call: empty when no device is set, otherwise one element
			// holding the current node.
			get
			{
				lock (_lock)
				{
					// Read under the shared lock so a concurrent setter cannot be halfway through
					// replacing the node.
					return (_deviceNode == null) ? new ISystemManagerNode[] { } : new ISystemManagerNode[] { _deviceNode };
				}
			}

			set
			{
				// The pane shows at most one device; two or more nodes are rejected before the
				// lock is taken.
				if (value.Length > 1)
				{
					throw new System.ArgumentException();
				}

				// Holding the lock across SetDevice keeps the endpoint-change handler from running
				// against a half-switched node and reader.
				lock (_lock)
				{
					// An empty array clears the pane, but only if a device is actually shown;
					// clearing an already empty pane does nothing.
					if (value.Length == 0)
					{
						if (_deviceNode != null)
						{
							SetDevice(null);
						}
					}
					else
					{
						// The as-cast turns any node that is not an XtranModuleNode into null, so
						// such a node is ignored and the current device stays shown.
						var newNode = value[0] as XtranModuleNode;
						// Skipping an equal node avoids disposing and recreating the reader, which
						// would blank every label and restart acquisition for the same device.
						if (newNode != null && !newNode.Equals(_deviceNode))
						{
							SetDevice(newNode);
						}	
					}
				}
			}
        }

		/// <summary> Constructor. </summary>
		public DeviceOverviewPane()
		{
			// Designer setup first, so that the label fields exist before the next two calls write
			// the not-available text into them.
			this.InitializeComponent();
            // Before any device is assigned, the status and version labels show the not-available
            // text instead of the designer's dash.
            this.SetStatusNotAvailable();
            this.SetPnrsNotAvailable();
		}

		/// <summary> Releases the resources used by this pane. </summary>
		/// <param name="disposing"> true is invoked within <see cref="Component.Dispose()"/>. </param>
		protected override void Dispose(bool disposing)
		{
			// The reader is disposed whether or not disposing is true; a failure is only logged at
			// debug level so the event unhook and base disposal still run.
			if (_deviceInfoGetter != null)
			{
				try
				{
					_deviceInfoGetter.Dispose();
				}
				catch (Exception ex)
				{
					_logger.Debug(ex, "Error while disposing device info getter");
				}
			}

			if (_deviceNode != null)
			{
				// Unhooks from the main service so that endpoint changes no longer call into this
				// disposed pane.
				_deviceNode.NetworkNode.MainService.EndPointsChanged -= this.OnDeviceMainServiceEndPointsChanged;
			}

			// The designer components container is disposed only on an explicit Dispose, not from
			// a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Base disposal runs last, after the reader and event subscription have been released.
			base.Dispose(disposing);
		}

        /// <summary> Sets a device. </summary>
        /// <param name="deviceNode"> The device node. </param>
        /// <remarks>
        /// 24.09.2018
        /// </remarks>
        private void SetDevice(XtranModuleNode deviceNode)
		{
            // All labels are blanked before switching so that no value from the previous device
            // stays visible while the new one is loading, or after the pane is cleared with null.
            this.SetStatusNotAvailable();
            this.SetPnrsNotAvailable();
            this._lblSerialNumberValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
            this._lblIpAddressValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
            this._lblExternalTimeSynchronizationAddressValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
            this._lblFirmwareCompatiblityValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
            // The update time returns to its initial text until the new reader raises
            // UpdateTimeChanged.
            this._lblUpdateTime.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.UpdateTimeNotUpdatedYet;

            // Tears down the previous device first: its reader is disposed and the endpoint
            // handler removed, so late events from the old device stop reaching this pane.
            if (_deviceNode != null)
            {
                this._deviceInfoGetter.Dispose();
                this._deviceNode.NetworkNode.MainService.EndPointsChanged -= this.OnDeviceMainServiceEndPointsChanged;
            }
            // Null is accepted here and leaves the pane empty with every label at its reset text.
            this._deviceNode = deviceNode;
            if (this._deviceNode != null)
            {
                // Only VmDeviceNode nodes get a reader; any other XtranModuleNode makes SetDevice
                // throw NotSupportedException.
                if (deviceNode is Vm.Nodes.VmDeviceNode)
                {
                    _deviceInfoGetter = new RalvaNex.Dms.XtranModuleDeviceInfoReader(deviceNode.NetworkNode);
                }
                else
                {
                    throw new NotSupportedException(Properties.Resources.TypeNotSupported);
                }
                // The serial number comes straight from the network node, so it appears even when
                // the main service has no endpoint yet.
                this._lblSerialNumberValue.Text = deviceNode.NetworkNode.SerialNumber;
                var endPoints = this._deviceNode.NetworkNode.MainService.EndPoints;
                // Acquisition starts only when the main service already has an endpoint. Otherwise
                // OnDeviceMainServiceEndPointsChanged starts it later, when one appears.
                if (endPoints.Any())
                {
                    // All five handlers are attached before StartGettingInformation so that the
                    // reader's first results are not raised with no listener.
                    _deviceInfoGetter.StatusReceived += this.OnStatusReceived;
                    _deviceInfoGetter.TimeSynchronizationConfigurationReceived += this.OnTimeSynchronizationConfigurationReceived;
                    _deviceInfoGetter.DeviceVersionsReceived += this.OnDeviceVersionsReceived;
                    _deviceInfoGetter.CompatibilityResultReceived += this.OnCompatibilityResultReceived;
                    _deviceInfoGetter.UpdateTimeChanged += this.OnUpdateTimeChanged;
                    _deviceInfoGetter.StartGettingInformation();

                    // Of possibly several endpoints, only the first one's address is shown as the
                    // IP address.
                    this._lblIpAddressValue.Text = endPoints.First().Address.ToString();
                }

                // Subscribed in both branches, so the pane reacts when endpoints later appear or
                // disappear, whatever their state at selection time.
                this._deviceNode.NetworkNode.MainService.EndPointsChanged += this.OnDeviceMainServiceEndPointsChanged;
            }
        }

        /// <summary>   Sets the status not available. </summary>
        /// <remarks>
        /// 24.09.2018
        /// </remarks>
        private void SetStatusNotAvailable()
        {
            // Resets every label filled by the reader's status and time-synchronization events;
            // the serial number, IP address, compatibility and version labels are reset elsewhere.
            this.InvokeIfRequired(() =>
            {
                this._lblOperatingModeValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblLockStatusValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblExternalTimeStatusValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                // The address label is reset here as well, which also matters to SetStatus because
                // it reads this label's text.
                this._lblExternalTimeSynchronizationAddressValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblExternalTimeSynchronizationValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblInternalTimeSynchronizationValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblInternalTimeSynchronizationMaster.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblMaximumConnectionsReachedValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblNumberOfConnectionsValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblEthernetLeftPortValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblEthernetRightPortValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblPairedDeviceValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblMemoryValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblAnalogChainValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblPowerSupplyValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblTemperatureValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblDspCpuLoadValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblRealTimeNetworkValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblEthernetLeftPortRxQualityValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblEthernetRightPortRxQualityValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
            });
        }

        /// <summary>   Sets the pnrs not available. </summary>
        /// <remarks>
        /// 25.09.2018
        /// </remarks>
        private void SetPnrsNotAvailable()
        {
            // Resets the eight module and base version labels that SetDevicesConfiguration fills,
            // so stale part numbers vanish on device change or endpoint loss.
            this.InvokeIfRequired(() =>
            {
                this._lblModulePnrApplicationsValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblModulePnrFinishedGoodPnrValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblModulePnrHardwarePnrValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblModulePnrMacAddressValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblModulePnrSerialNumberValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblBasePnrFinishedGoodPnrValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblBasePnrHardwarePnrValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                this._lblBasePnrSerialNumberValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
            });
        }

        /// <summary> Sets the time synchronization configuration. </summary>
        /// <param name="timeSynchronizationConfiguration">     Information describing the time synchronization
        ///                                                     configuration. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void SetTimeSynchronizationConfiguration(global::ch.AlraBex.Lantaria.Xnp.TimeSynchronizationConfiguration timeSynchronizationConfiguration)
        {
            // Chooses which external-time rows are visible from the server type. Disabled hides
            // both the address and synchronization rows; Redbox shows only the synchronization
            // row; NTP shows both and fills the address.
            switch (timeSynchronizationConfiguration.ServerType)
            {
                case global::ch.AlraBex.Lantaria.Xnp.TimeSynchronizationMode.Disabled:
                    this.SetText(this._lblExternalTimeStatusValue, Lantaria.Client.SystemManager.Dms.Properties.Resources.Disabled);
                    // Hiding the address row does not clear its label text, so SetStatus still
                    // sees whatever text that label last held.
                    this.SetLayoutVisibility(this._layoutControlItemExternalTimeSynchronizationAddress, LayoutVisibility.Never);
                    this.SetLayoutVisibility(this._layoutControlItemExternalTimeSynchronization, LayoutVisibility.Never);
                    break;
                case global::ch.AlraBex.Lantaria.Xnp.TimeSynchronizationMode.Redbox:
                    this.SetText(this._lblExternalTimeStatusValue, Lantaria.Client.SystemManager.Dms.Properties.Resources.Enabled);
                    this.SetLayoutVisibility(this._layoutControlItemExternalTimeSynchronizationAddress, LayoutVisibility.Never);
                    this.SetLayoutVisibility(this._layoutControlItemExternalTimeSynchronization, LayoutVisibility.Always);
                    // Only the row caption changes between modes; the value label stays the one
                    // SetStatus fills.
                    this.SetLayoutText(this._layoutControlItemExternalTimeSynchronization, Lantaria.Client.SystemManager.Dms.Properties.Resources.RedboxSynchronization);
                    break;
                case global::ch.AlraBex.Lantaria.Xnp.TimeSynchronizationMode.Ntp:
                    this.SetText(this._lblExternalTimeStatusValue, Lantaria.Client.SystemManager.Dms.Properties.Resources.Enabled);
                    this.SetLayoutVisibility(this._layoutControlItemExternalTimeSynchronizationAddress, LayoutVisibility.Always);
                    this.SetLayoutVisibility(this._layoutControlItemExternalTimeSynchronization, LayoutVisibility.Always);
                    // The address label receives the NTP server list as one string, and SetStatus
                    // later reads this text to decide whether to show the synchronization state.
                    this.SetText(this._lblExternalTimeSynchronizationAddressValue, timeSynchronizationConfiguration.NtpConfiguration.NtpIpAddressesString(true));
                    this.SetLayoutText(this._layoutControlItemExternalTimeSynchronization, Lantaria.Client.SystemManager.Dms.Properties.Resources.NTPSynchronization);
                    break;
                default:
                    // A server type outside the three handled modes throws; the exception is
                    // raised on the thread that raised the reader's event.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary> Sets the devices configuration. </summary>
        /// <param name="devicesConfiguration"> Information describing the devices configuration. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void SetDevicesConfiguration(global::ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions devicesConfiguration)
        {
            // Re-invokes itself through the control's synchronous Invoke when called off the UI
            // thread; on the UI thread InvokeRequired is false and the labels are written
            // directly.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<global::ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions>(this.SetDevicesConfiguration), devicesConfiguration);
            }
            else
            {
                // Each label is paired with one firmware component id, converted to the string key
                // used in the version collection.
                SetDeviceConfigurationText(this._lblModulePnrApplicationsValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.Applications), devicesConfiguration);
                SetDeviceConfigurationText(this._lblModulePnrFinishedGoodPnrValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.ModuleFinishedGoodPnr), devicesConfiguration);
                SetDeviceConfigurationText(this._lblModulePnrHardwarePnrValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.ModuleHardwarePnr), devicesConfiguration);
                SetDeviceConfigurationText(this._lblModulePnrMacAddressValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.MacAddress), devicesConfiguration);
                SetDeviceConfigurationText(this._lblModulePnrSerialNumberValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.ModuleSerialNumber), devicesConfiguration);
                SetDeviceConfigurationText(this._lblBasePnrFinishedGoodPnrValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.BaseFinishedGoodPnr), devicesConfiguration);
                SetDeviceConfigurationText(this._lblBasePnrHardwarePnrValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.BaseHardwarePnr), devicesConfiguration);
                SetDeviceConfigurationText(this._lblBasePnrSerialNumberValue, global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentIdUtils.GetXmlComponentIdentifier(global::ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion.FirmwareComponentId.BaseSerialNumber), devicesConfiguration);
            }
        }

        /// <summary> Sets the device configuration text. </summary>
        /// <param name="label">                     The label. </param>
        /// <param name="componentId">               Identifier for the component. </param>
        /// <param name="devicesConfiguration">      Information describing the devices configuration. </param>
        /// <remarks> 24.09.2018. </remarks>
        private static void SetDeviceConfigurationText(LabelControl label, string componentId, global::ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions devicesConfiguration)
        {
            // Looks the component up by its string key and shows its Version. If the reply lacks
            // the key, for example no entry for the MAC address id, that label shows the
            // not-available text instead of throwing.
            label.Text = devicesConfiguration.Components.Contains(componentId) ? devicesConfiguration.Components[componentId].Version : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
        }

        /// <summary> Sets a text. </summary>
        /// <param name="label"> The label. </param>
        /// <param name="text">  The text. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void SetText(System.Windows.Forms.Control label, string text)
        {
            // Same marshalling pattern as the other setters: the recursive call arrives on the UI
            // thread, where the branch below performs the assignment.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<System.Windows.Forms.Control, string>(this.SetText), label, text);
            }
            else
            {
                label.Text = text;
            }
        }

        /// <summary> Sets the layout text. </summary>
        /// <param name="layout"> The layout. </param>
        /// <param name="text">   The text. </param>
        /// <remarks> 25.09.2018. </remarks>
        private void SetLayoutText(LayoutControlItem layout, string text)
        {
            // Marshals the caption change of a layout item to the UI thread before applying it.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LayoutControlItem, string>(this.SetLayoutText), layout, text);
            }
            else
            {
                layout.Text = text;
            }
        }

        /// <summary> Sets the layout visibility. </summary>
        /// <param name="layout">     The layout. </param>
        /// <param name="visibility"> The visibility. </param>
        /// <remarks> 25.09.2018. </remarks>
        private void SetLayoutVisibility(LayoutControlItem layout, LayoutVisibility visibility)
        {
            // Visibility changes are also marshalled, because SetTimeSynchronizationConfiguration
            // runs on the thread that raised the reader's event.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LayoutControlItem, LayoutVisibility>(this.SetLayoutVisibility), layout, visibility);
            }
            else
            {
                layout.Visibility = visibility;
            }
        }

        /// <summary> Sets a status. </summary>
        /// <param name="status"> The status. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void SetStatus(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus status)
        {
            // Marshals the whole status update to the UI thread so that all labels in one status
            // are written together.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus>(this.SetStatus), status);
            }
            else
            {
                // Shows the localized mode alone unless the mode is Incompatibility with a
                // non-null Incompatibility object. Then the OperatingModeIncompatible format
                // combines the mode text with the incompatibility message.
                this._lblOperatingModeValue.Text = status.OperatingMode != Lantaria.Configuration.Dms.OperatingMode.Incompatibility || status.Incompatibility == null ? status.OperatingMode.ToLocalizedString() : string.Format(Lantaria.Client.SystemManager.Dms.Properties.Resources.OperatingModeIncompatible, status.OperatingMode.ToLocalizedString(), status.Incompatibility.GetMessage());
                this._lblLockStatusValue.Text = status.LockedStatus ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Locked : Lantaria.Client.SystemManager.Dms.Properties.Resources.Unlocked;
                // Shows the global synchronization state only while the address label text is
                // neither the Disabled resource nor empty; otherwise the label is cleared. After
                // SetDevice the address reads not-available, so a status with
                // GlobalTimeSynchronized true shows Synchronized.
                this._lblExternalTimeSynchronizationValue.Text = this._lblExternalTimeSynchronizationAddressValue.Text != Lantaria.Client.SystemManager.Dms.Properties.Resources.Disabled && this._lblExternalTimeSynchronizationAddressValue.Text != string.Empty ? (status.GlobalTimeSynchronized ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Synchronized : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotSynchronized) : string.Empty;
                this._lblInternalTimeSynchronizationValue.Text = status.InternalTimeSynchronized ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Synchronized : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotSynchronized;
                this._lblInternalTimeSynchronizationMaster.Text = status.InternalTimeMaster ? Lantaria.Client.SystemManager.Dms.Properties.Resources.PtpMaster : Lantaria.Client.SystemManager.Dms.Properties.Resources.PtpSlave;
                this._lblMaximumConnectionsReachedValue.Text = status.MaxNumberOfConnectionsReached ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Yes : Lantaria.Client.SystemManager.Dms.Properties.Resources.No;
                // The connection count is formatted with the application's own current culture
                // rather than the thread culture.
                this._lblNumberOfConnectionsValue.Text = status.NumberOfConnections.ToString(Lantaria.LantariaCultureInfo.CurrentCulture);
                this._lblEthernetLeftPortValue.Text = status.EthernetLeftPortLinked ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Linked : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotLinked;
                this._lblEthernetRightPortValue.Text = status.EthernetRightPortLinked ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Linked : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotLinked;
                // A null or empty paired-device string shows the not-paired text; any other value
                // is shown as received.
                this._lblPairedDeviceValue.Text = string.IsNullOrEmpty(status.PairedDevice) ? Lantaria.Client.SystemManager.Dms.Properties.Resources.NotPaired : status.PairedDevice;
                // Each diagnostic flag maps to the Ok or NotOk text; the same true-or-false
                // mapping repeats for the next seven diagnostics.
                this._lblMemoryValue.Text = status.MemoryDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblAnalogChainValue.Text = status.AnalogChainDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblPowerSupplyValue.Text = status.PowerSupplyDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblTemperatureValue.Text = status.TemperatureDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblDspCpuLoadValue.Text = status.DspCpuLoadDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblRealTimeNetworkValue.Text = status.RealTimeNetworkDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblEthernetLeftPortRxQualityValue.Text = status.EthernetLeftPortRxQualityDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
                this._lblEthernetRightPortRxQualityValue.Text = status.EthernetRightPortRxQualityDiagnosticOk ? Lantaria.Client.SystemManager.Dms.Properties.Resources.Ok : Lantaria.Client.SystemManager.Dms.Properties.Resources.NotOk;
            }
        }

        /// <summary> Called when the device versions are received. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="args">   Event information to send to registered event handlers. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void OnDeviceVersionsReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, global::ch.AlraBex.Lantaria.EventArgs<global::ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions> args)
        {
            // Forwards the version payload; marshalling to the UI thread happens inside
            // SetDevicesConfiguration.
            this.SetDevicesConfiguration(args.Data);
        }

        /// <summary> Called when the compatibility received. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="args">   Event information to send to registered event handlers. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void OnCompatibilityResultReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, global::ch.AlraBex.Lantaria.EventArgs<global::ch.AlraBex.Lantaria.CompatibilityResult> args)
        {
            // The compatibility result is localized here and written through SetText, which
            // marshals to the UI thread.
            this.SetText(this._lblFirmwareCompatiblityValue, args.Data.ToLocalizedString());
        }

        /// <summary> Called when the update time changed. </summary>
        /// <param name="sender"> Source of the event. </param>
        /// <param name="args">   Event information to send to registered event handlers. </param>
        /// <remarks> 24.09.2018. </remarks>
        private void OnUpdateTimeChanged(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, global::ch.AlraBex.Lantaria.EventArgs<System.DateTime> args)
        {
            // The handler re-invokes itself with the same sender and arguments on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase, global::ch.AlraBex.Lantaria.EventArgs<System.DateTime>>(this.OnUpdateTimeChanged), sender, args);
            }
            else
            {
                // The timestamp is converted to local time before it is formatted into the
                // UpdateTime resource; ToLocalTime treats a value of unspecified kind as UTC.
                this._lblUpdateTime.Text = string.Format(Lantaria.Client.SystemManager.Dms.Properties.Resources.UpdateTime, args.Data.ToLocalTime());
            }
        }

        /// <summary>   Executes the status received action. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="args">     Event information. </param>
        /// <remarks>
        /// 17.09.2018
        /// </remarks>
        private void OnStatusReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, global::ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerStatus> args)
        {
            // Forwards the status payload; SetStatus does the UI-thread marshalling.
            this.SetStatus(args.Data);
        }

        /// <summary>   Executes the global time synchronization configuration received action. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="args">     Event information. </param>
        /// <remarks>
        /// 24.09.2018
        /// </remarks>
        private void OnTimeSynchronizationConfigurationReceived(ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase sender, global::ch.AlraBex.Lantaria.EventArgs<global::ch.AlraBex.Lantaria.Xnp.TimeSynchronizationConfiguration> args)
        {
            // Forwards the configuration; each label and layout write inside it is marshalled on
            // its own.
            this.SetTimeSynchronizationConfiguration(args.Data);
        }

        /// <summary>   Executes the device main service end points changed action. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="args">     Event information. </param>
        /// <remarks>
        /// 24.09.2018
        /// </remarks>
        private void OnDeviceMainServiceEndPointsChanged(INetworkNodeService sender, EventArgs args)
        {
            // Switches to the UI thread first and takes the lock only there, so the label writes
            // below are already on the correct thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<INetworkNodeService, EventArgs>(this.OnDeviceMainServiceEndPointsChanged), sender, args);
            }
            else
            {
                lock (_lock)
                {
                    // Ignores the event when no device is set, or when the sender is not the
                    // current node's main service, such as a late event from a device that was
                    // just replaced.
                    if (this._deviceNode == null || !ReferenceEquals(this._deviceNode.NetworkNode.MainService, sender))
                    {
                        return;
                    }
                    // Re-reads the endpoints under the lock instead of trusting the event, so the
                    // current state decides whether to start or stop.
                    var endPoints = this._deviceNode.NetworkNode.MainService.EndPoints;
                    if (endPoints.Any())
                    {
                        // StatusAcquisitionStarted prevents attaching the handlers twice when
                        // endpoints change while acquisition is already running, which would
                        // double every update.
                        if (!_deviceInfoGetter.StatusAcquisitionStarted)
                        {
                            // Handlers are attached before StartGettingInformation, in the same
                            // order SetDevice uses.
                            _deviceInfoGetter.StatusReceived += this.OnStatusReceived;
                            _deviceInfoGetter.TimeSynchronizationConfigurationReceived += this.OnTimeSynchronizationConfigurationReceived;
                            _deviceInfoGetter.DeviceVersionsReceived += this.OnDeviceVersionsReceived;
                            _deviceInfoGetter.CompatibilityResultReceived += this.OnCompatibilityResultReceived;
                            _deviceInfoGetter.UpdateTimeChanged += this.OnUpdateTimeChanged;
                            _deviceInfoGetter.StartGettingInformation();
                        }
                        // The IP label follows the first endpoint on every change, even when
                        // acquisition was already running.
                        this._lblIpAddressValue.Text = endPoints.First().Address.ToString();
                    }
                    else
                    {
                        // When the last endpoint disappears, a running reader is detached and
                        // stopped before the labels are blanked, so no late result can overwrite
                        // the reset.
                        if (_deviceInfoGetter.StatusAcquisitionStarted)
                        {
                            _deviceInfoGetter.StatusReceived -= this.OnStatusReceived;
                            _deviceInfoGetter.TimeSynchronizationConfigurationReceived -= this.OnTimeSynchronizationConfigurationReceived;
                            _deviceInfoGetter.DeviceVersionsReceived -= this.OnDeviceVersionsReceived;
                            _deviceInfoGetter.CompatibilityResultReceived -= this.OnCompatibilityResultReceived;
                            _deviceInfoGetter.UpdateTimeChanged -= this.OnUpdateTimeChanged;
                            _deviceInfoGetter.StopGettingInformation();
                        }
                        // The IP, status and version labels return to not-available; the serial
                        // number and update time keep their last values.
                        this._lblIpAddressValue.Text = Lantaria.Client.SystemManager.Dms.Properties.Resources.NotAvailable;
                        this.SetStatusNotAvailable();
                        this.SetPnrsNotAvailable();
                    }
                }
            }
        }

        /// <summary> Required method for designer support. </summary>
        private void InitializeComponent()
        {
            this._lctrlMainLayout = new LayoutControl();
            this._lblEthernetRightPortRxQualityValue = new LabelControl();
            this._lblEthernetLeftPortRxQualityValue = new LabelControl();
            this._lblBasePnrFinishedGoodPnrValue = new LabelControl();
            this._lblBasePnrHardwarePnrValue = new LabelControl();
            this._lblBasePnrSerialNumberValue = new LabelControl();
            this._lblModulePnrFinishedGoodPnrValue = new LabelControl();
            this._lblModulePnrHardwarePnrValue = new LabelControl();
            this._lblModulePnrSerialNumberValue = new LabelControl();
            this._lblModulePnrMacAddressValue = new LabelControl();
            this._lblModulePnrApplicationsValue = new LabelControl();
            this._lblRealTimeNetworkValue = new LabelControl();
            this._lblDspCpuLoadValue = new LabelControl();
            this._lblTemperatureValue = new LabelControl();
            this._lblPowerSupplyValue = new LabelControl();
            this._lblAnalogChainValue = new LabelControl();
            this._lblMemoryValue = new LabelControl();
            this._lblPairedDeviceValue = new LabelControl();
            this._lblEthernetRightPortValue = new LabelControl();
            this._lblEthernetLeftPortValue = new LabelControl();
            this._lblNumberOfConnectionsValue = new LabelControl();
            this._lblMaximumConnectionsReachedValue = new LabelControl();
            this._lblIpAddressValue = new LabelControl();
            this._lblExternalTimeStatusValue = new LabelControl();
            this._lblExternalTimeSynchronizationValue = new LabelControl();
            this._lblExternalTimeSynchronizationAddressValue = new LabelControl();
            this._lblFirmwareCompatiblityValue = new LabelControl();
            this._lblLockStatusValue = new LabelControl();
            this._lblOperatingModeValue = new LabelControl();
            this._lblSerialNumberValue = new LabelControl();
            this._lblInternalTimeSynchronizationValue = new LabelControl();
            this._lblInternalTimeSynchronizationMaster = new LabelControl();
            this._layoutControlItemPairedDevice = new LayoutControlItem();
            this._lctrlgrpMainLayoutController = new LayoutControlGroup();
            this._lctrolgrpGlobalInformation = new LayoutControlGroup();
            this._layoutControlItemSerialNumber = new LayoutControlItem();
            this._layoutControlItemOperatingMode = new LayoutControlItem();
            this._layoutControlItemFirmwareCompatiblity = new LayoutControlItem();
            this._layoutControlItemLockStatus = new LayoutControlItem();
            this._lctrolgrpNetwork = new LayoutControlGroup();
            this._layoutControlItemIpAddress = new LayoutControlItem();
            this._layoutControlItemConnectionsReached = new LayoutControlItem();
            this._layoutControlItemNumberOfConnections = new LayoutControlItem();
            this._layoutControlItemEthernetLeftPort = new LayoutControlItem();
            this._layoutControlItemEthernetRightPort = new LayoutControlItem();
            this._lctrolgrpDiagnostic = new LayoutControlGroup();
            this._layoutControlItemMemory = new LayoutControlItem();
            this._layoutControlItemAnalogChain = new LayoutControlItem();
            this._layoutControlItemPowerSupply = new LayoutControlItem();
            this._layoutControlItemTemperature = new LayoutControlItem();
            this._layoutControlItemDspCpuLoad = new LayoutControlItem();
            this._layoutControlItemRealTimeNetwork = new LayoutControlItem();
            this._layoutControlItemEthernetLeftPortRxQuality = new LayoutControlItem();
            this._layoutControlItemEthernetRightPortRxQuality = new LayoutControlItem();
            this._emptySpaceItem1 = new EmptySpaceItem();
            this._emptySpaceItem2 = new EmptySpaceItem();
            this._emptySpaceItem3 = new EmptySpaceItem();
            this._lblUpdateTime = new SimpleLabelItem();
            this._lctrolgrpModulePnr = new LayoutControlGroup();
            this._layoutControlItemModulePnrApplications = new LayoutControlItem();
            this._layoutControlItemModulePnrMacAddress = new LayoutControlItem();
            this._layoutControlItemModulePnrSerialNumber = new LayoutControlItem();
            this._layoutControlItemModulePnrHardwarePnr = new LayoutControlItem();
            this._layoutControlItemModulePnrFinishedGoodPnr = new LayoutControlItem();
            this._lctrolgrpBasePnr = new LayoutControlGroup();
            this._layoutControlItemBasePnrSerialNumber = new LayoutControlItem();
            this._layoutControlItemBasePnrHardwarePnr = new LayoutControlItem();
            this._layoutControlItemBasePnrFinishedGoodPnr = new LayoutControlItem();
            this._emptySpaceItem4 = new EmptySpaceItem();
            this._emptySpaceItem5 = new EmptySpaceItem();
            this._lctrolgrpTimeSynchronization = new LayoutControlGroup();
            this._layoutControlItemExternalTimeSynchronizationAddress = new LayoutControlItem();
            this._layoutControlItemExternalTimeSynchronization = new LayoutControlItem();
            this._layoutControlItemExternalTimeStatus = new LayoutControlItem();
            this._lctrolgrpInternalTimeSynchronization = new LayoutControlGroup();
            this._layoutControlItemInternalTimeSynchronization = new LayoutControlItem();
            this._layoutControlItemInternalTimeSynchronizationMaster = new LayoutControlItem();
            this._emptySpaceItem6 = new EmptySpaceItem();
            this._emptySpaceItem7 = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this._lctrlMainLayout)).BeginInit();
            this._lctrlMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemPairedDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrlgrpMainLayoutController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpGlobalInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemOperatingMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemFirmwareCompatiblity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemLockStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemConnectionsReached)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemNumberOfConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetLeftPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetRightPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpDiagnostic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemAnalogChain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemPowerSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemDspCpuLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemRealTimeNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetLeftPortRxQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetRightPortRxQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblUpdateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpModulePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrApplications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrMacAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrHardwarePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrFinishedGoodPnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpBasePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemBasePnrSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemBasePnrHardwarePnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemBasePnrFinishedGoodPnr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemExternalTimeSynchronizationAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemExternalTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemExternalTimeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpInternalTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemInternalTimeSynchronization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemInternalTimeSynchronizationMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // _lctrlMainLayout
            // 
            this._lctrlMainLayout.Controls.Add(this._lblEthernetRightPortRxQualityValue);
            this._lctrlMainLayout.Controls.Add(this._lblEthernetLeftPortRxQualityValue);
            this._lctrlMainLayout.Controls.Add(this._lblBasePnrFinishedGoodPnrValue);
            this._lctrlMainLayout.Controls.Add(this._lblBasePnrHardwarePnrValue);
            this._lctrlMainLayout.Controls.Add(this._lblBasePnrSerialNumberValue);
            this._lctrlMainLayout.Controls.Add(this._lblModulePnrFinishedGoodPnrValue);
            this._lctrlMainLayout.Controls.Add(this._lblModulePnrHardwarePnrValue);
            this._lctrlMainLayout.Controls.Add(this._lblModulePnrSerialNumberValue);
            this._lctrlMainLayout.Controls.Add(this._lblModulePnrMacAddressValue);
            this._lctrlMainLayout.Controls.Add(this._lblModulePnrApplicationsValue);
            this._lctrlMainLayout.Controls.Add(this._lblRealTimeNetworkValue);
            this._lctrlMainLayout.Controls.Add(this._lblDspCpuLoadValue);
            this._lctrlMainLayout.Controls.Add(this._lblTemperatureValue);
            this._lctrlMainLayout.Controls.Add(this._lblPowerSupplyValue);
            this._lctrlMainLayout.Controls.Add(this._lblAnalogChainValue);
            this._lctrlMainLayout.Controls.Add(this._lblMemoryValue);
            this._lctrlMainLayout.Controls.Add(this._lblPairedDeviceValue);
            this._lctrlMainLayout.Controls.Add(this._lblEthernetRightPortValue);
            this._lctrlMainLayout.Controls.Add(this._lblEthernetLeftPortValue);
            this._lctrlMainLayout.Controls.Add(this._lblNumberOfConnectionsValue);
            this._lctrlMainLayout.Controls.Add(this._lblMaximumConnectionsReachedValue);
            this._lctrlMainLayout.Controls.Add(this._lblIpAddressValue);
            this._lctrlMainLayout.Controls.Add(this._lblExternalTimeStatusValue);
            this._lctrlMainLayout.Controls.Add(this._lblExternalTimeSynchronizationValue);
            this._lctrlMainLayout.Controls.Add(this._lblExternalTimeSynchronizationAddressValue);
            this._lctrlMainLayout.Controls.Add(this._lblFirmwareCompatiblityValue);
            this._lctrlMainLayout.Controls.Add(this._lblLockStatusValue);
            this._lctrlMainLayout.Controls.Add(this._lblOperatingModeValue);
            this._lctrlMainLayout.Controls.Add(this._lblSerialNumberValue);
            this._lctrlMainLayout.Controls.Add(this._lblInternalTimeSynchronizationValue);
            this._lctrlMainLayout.Controls.Add(this._lblInternalTimeSynchronizationMaster);
            this._lctrlMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lctrlMainLayout.HiddenItems.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemPairedDevice});
            this._lctrlMainLayout.Location = new System.Drawing.Point(0, 0);
            this._lctrlMainLayout.Name = "_lctrlMainLayout";
            this._lctrlMainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(544, 187, 964, 514);
            this._lctrlMainLayout.OptionsView.AlwaysScrollActiveControlIntoView = false;
            this._lctrlMainLayout.Root = this._lctrlgrpMainLayoutController;
            this._lctrlMainLayout.Size = new System.Drawing.Size(796, 1285);
            this._lctrlMainLayout.TabIndex = 1;
            this._lctrlMainLayout.Text = "layoutControl1";
            this._lctrlMainLayout.AllowCustomization = false;
            // 
            // _lblEthernetRightPortRxQualityValue
            // 
            this._lblEthernetRightPortRxQualityValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblEthernetRightPortRxQualityValue.Location = new System.Drawing.Point(338, 841);
            this._lblEthernetRightPortRxQualityValue.Name = "_lblEthernetRightPortRxQualityValue";
            this._lblEthernetRightPortRxQualityValue.Size = new System.Drawing.Size(434, 19);
            this._lblEthernetRightPortRxQualityValue.StyleController = this._lctrlMainLayout;
            this._lblEthernetRightPortRxQualityValue.TabIndex = 33;
            this._lblEthernetRightPortRxQualityValue.Text = "-";
            // 
            // _lblEthernetLeftPortRxQualityValue
            // 
            this._lblEthernetLeftPortRxQualityValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblEthernetLeftPortRxQualityValue.Location = new System.Drawing.Point(338, 818);
            this._lblEthernetLeftPortRxQualityValue.Name = "_lblEthernetLeftPortRxQualityValue";
            this._lblEthernetLeftPortRxQualityValue.Size = new System.Drawing.Size(434, 19);
            this._lblEthernetLeftPortRxQualityValue.StyleController = this._lctrlMainLayout;
            this._lblEthernetLeftPortRxQualityValue.TabIndex = 32;
            this._lblEthernetLeftPortRxQualityValue.Text = "-";
            // 
            // _lblBasePnrFinishedGoodPnrValue
            // 
            this._lblBasePnrFinishedGoodPnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblBasePnrFinishedGoodPnrValue.Location = new System.Drawing.Point(338, 1121);
            this._lblBasePnrFinishedGoodPnrValue.Name = "_lblBasePnrFinishedGoodPnrValue";
            this._lblBasePnrFinishedGoodPnrValue.Size = new System.Drawing.Size(434, 19);
            this._lblBasePnrFinishedGoodPnrValue.StyleController = this._lctrlMainLayout;
            this._lblBasePnrFinishedGoodPnrValue.TabIndex = 31;
            this._lblBasePnrFinishedGoodPnrValue.Text = "-";
            // 
            // _lblBasePnrHardwarePnrValue
            // 
            this._lblBasePnrHardwarePnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblBasePnrHardwarePnrValue.Location = new System.Drawing.Point(338, 1167);
            this._lblBasePnrHardwarePnrValue.Name = "_lblBasePnrHardwarePnrValue";
            this._lblBasePnrHardwarePnrValue.Size = new System.Drawing.Size(434, 19);
            this._lblBasePnrHardwarePnrValue.StyleController = this._lctrlMainLayout;
            this._lblBasePnrHardwarePnrValue.TabIndex = 30;
            this._lblBasePnrHardwarePnrValue.Text = "-";
            // 
            // _lblBasePnrSerialNumberValue
            // 
            this._lblBasePnrSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblBasePnrSerialNumberValue.Location = new System.Drawing.Point(338, 1144);
            this._lblBasePnrSerialNumberValue.Name = "_lblBasePnrSerialNumberValue";
            this._lblBasePnrSerialNumberValue.Size = new System.Drawing.Size(434, 19);
            this._lblBasePnrSerialNumberValue.StyleController = this._lctrlMainLayout;
            this._lblBasePnrSerialNumberValue.TabIndex = 29;
            this._lblBasePnrSerialNumberValue.Text = "-";
            // 
            // _lblModulePnrFinishedGoodPnrValue
            // 
            this._lblModulePnrFinishedGoodPnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblModulePnrFinishedGoodPnrValue.Location = new System.Drawing.Point(338, 935);
            this._lblModulePnrFinishedGoodPnrValue.Name = "_lblModulePnrFinishedGoodPnrValue";
            this._lblModulePnrFinishedGoodPnrValue.Size = new System.Drawing.Size(434, 19);
            this._lblModulePnrFinishedGoodPnrValue.StyleController = this._lctrlMainLayout;
            this._lblModulePnrFinishedGoodPnrValue.TabIndex = 28;
            this._lblModulePnrFinishedGoodPnrValue.Text = "-";
            // 
            // _lblModulePnrHardwarePnrValue
            // 
            this._lblModulePnrHardwarePnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblModulePnrHardwarePnrValue.Location = new System.Drawing.Point(338, 1027);
            this._lblModulePnrHardwarePnrValue.Name = "_lblModulePnrHardwarePnrValue";
            this._lblModulePnrHardwarePnrValue.Size = new System.Drawing.Size(434, 19);
            this._lblModulePnrHardwarePnrValue.StyleController = this._lctrlMainLayout;
            this._lblModulePnrHardwarePnrValue.TabIndex = 27;
            this._lblModulePnrHardwarePnrValue.Text = "-";
            // 
            // _lblModulePnrSerialNumberValue
            // 
            this._lblModulePnrSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblModulePnrSerialNumberValue.Location = new System.Drawing.Point(338, 1004);
            this._lblModulePnrSerialNumberValue.Name = "_lblModulePnrSerialNumberValue";
            this._lblModulePnrSerialNumberValue.Size = new System.Drawing.Size(434, 19);
            this._lblModulePnrSerialNumberValue.StyleController = this._lctrlMainLayout;
            this._lblModulePnrSerialNumberValue.TabIndex = 26;
            this._lblModulePnrSerialNumberValue.Text = "-";
            // 
            // _lblModulePnrMacAddressValue
            // 
            this._lblModulePnrMacAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblModulePnrMacAddressValue.Location = new System.Drawing.Point(338, 981);
            this._lblModulePnrMacAddressValue.Name = "_lblModulePnrMacAddressValue";
            this._lblModulePnrMacAddressValue.Size = new System.Drawing.Size(434, 19);
            this._lblModulePnrMacAddressValue.StyleController = this._lctrlMainLayout;
            this._lblModulePnrMacAddressValue.TabIndex = 25;
            this._lblModulePnrMacAddressValue.Text = "-";
            // 
            // _lblModulePnrApplicationsValue
            // 
            this._lblModulePnrApplicationsValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblModulePnrApplicationsValue.Location = new System.Drawing.Point(338, 958);
            this._lblModulePnrApplicationsValue.Name = "_lblModulePnrApplicationsValue";
            this._lblModulePnrApplicationsValue.Size = new System.Drawing.Size(434, 19);
            this._lblModulePnrApplicationsValue.StyleController = this._lctrlMainLayout;
            this._lblModulePnrApplicationsValue.TabIndex = 24;
            this._lblModulePnrApplicationsValue.Text = "-";
            // 
            // _lblRealTimeNetworkValue
            // 
            this._lblRealTimeNetworkValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblRealTimeNetworkValue.Location = new System.Drawing.Point(338, 795);
            this._lblRealTimeNetworkValue.Name = "_lblRealTimeNetworkValue";
            this._lblRealTimeNetworkValue.Size = new System.Drawing.Size(434, 19);
            this._lblRealTimeNetworkValue.StyleController = this._lctrlMainLayout;
            this._lblRealTimeNetworkValue.TabIndex = 23;
            this._lblRealTimeNetworkValue.Text = "-";
            // 
            // _lblDspCpuLoadValue
            // 
            this._lblDspCpuLoadValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblDspCpuLoadValue.Location = new System.Drawing.Point(338, 772);
            this._lblDspCpuLoadValue.Name = "_lblDspCpuLoadValue";
            this._lblDspCpuLoadValue.Size = new System.Drawing.Size(434, 19);
            this._lblDspCpuLoadValue.StyleController = this._lctrlMainLayout;
            this._lblDspCpuLoadValue.TabIndex = 22;
            this._lblDspCpuLoadValue.Text = "-";
            // 
            // _lblTemperatureValue
            // 
            this._lblTemperatureValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblTemperatureValue.Location = new System.Drawing.Point(338, 749);
            this._lblTemperatureValue.Name = "_lblTemperatureValue";
            this._lblTemperatureValue.Size = new System.Drawing.Size(434, 19);
            this._lblTemperatureValue.StyleController = this._lctrlMainLayout;
            this._lblTemperatureValue.TabIndex = 21;
            this._lblTemperatureValue.Text = "-";
            // 
            // _lblPowerSupplyValue
            // 
            this._lblPowerSupplyValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblPowerSupplyValue.Location = new System.Drawing.Point(338, 726);
            this._lblPowerSupplyValue.Name = "_lblPowerSupplyValue";
            this._lblPowerSupplyValue.Size = new System.Drawing.Size(434, 19);
            this._lblPowerSupplyValue.StyleController = this._lctrlMainLayout;
            this._lblPowerSupplyValue.TabIndex = 20;
            this._lblPowerSupplyValue.Text = "-";
            // 
            // _lblAnalogChainValue
            // 
            this._lblAnalogChainValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblAnalogChainValue.Location = new System.Drawing.Point(338, 703);
            this._lblAnalogChainValue.Name = "_lblAnalogChainValue";
            this._lblAnalogChainValue.Size = new System.Drawing.Size(434, 19);
            this._lblAnalogChainValue.StyleController = this._lctrlMainLayout;
            this._lblAnalogChainValue.TabIndex = 19;
            this._lblAnalogChainValue.Text = "-";
            // 
            // _lblMemoryValue
            // 
            this._lblMemoryValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblMemoryValue.Location = new System.Drawing.Point(338, 680);
            this._lblMemoryValue.Name = "_lblMemoryValue";
            this._lblMemoryValue.Size = new System.Drawing.Size(434, 19);
            this._lblMemoryValue.StyleController = this._lctrlMainLayout;
            this._lblMemoryValue.TabIndex = 18;
            this._lblMemoryValue.Text = "-";
            // 
            // _lblPairedDeviceValue
            // 
            this._lblPairedDeviceValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblPairedDeviceValue.Location = new System.Drawing.Point(344, 543);
            this._lblPairedDeviceValue.Name = "_lblPairedDeviceValue";
            this._lblPairedDeviceValue.Size = new System.Drawing.Size(417, 20);
            this._lblPairedDeviceValue.StyleController = this._lctrlMainLayout;
            this._lblPairedDeviceValue.TabIndex = 17;
            this._lblPairedDeviceValue.Text = "-";
            // 
            // _lblEthernetRightPortValue
            // 
            this._lblEthernetRightPortValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblEthernetRightPortValue.Location = new System.Drawing.Point(338, 586);
            this._lblEthernetRightPortValue.Name = "_lblEthernetRightPortValue";
            this._lblEthernetRightPortValue.Size = new System.Drawing.Size(434, 19);
            this._lblEthernetRightPortValue.StyleController = this._lctrlMainLayout;
            this._lblEthernetRightPortValue.TabIndex = 16;
            this._lblEthernetRightPortValue.Text = "-";
            // 
            // _lblEthernetLeftPortValue
            // 
            this._lblEthernetLeftPortValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblEthernetLeftPortValue.Location = new System.Drawing.Point(338, 563);
            this._lblEthernetLeftPortValue.Name = "_lblEthernetLeftPortValue";
            this._lblEthernetLeftPortValue.Size = new System.Drawing.Size(434, 19);
            this._lblEthernetLeftPortValue.StyleController = this._lctrlMainLayout;
            this._lblEthernetLeftPortValue.TabIndex = 15;
            this._lblEthernetLeftPortValue.Text = "-";
            // 
            // _lblNumberOfConnectionsValue
            // 
            this._lblNumberOfConnectionsValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblNumberOfConnectionsValue.Location = new System.Drawing.Point(338, 540);
            this._lblNumberOfConnectionsValue.Name = "_lblNumberOfConnectionsValue";
            this._lblNumberOfConnectionsValue.Size = new System.Drawing.Size(434, 19);
            this._lblNumberOfConnectionsValue.StyleController = this._lctrlMainLayout;
            this._lblNumberOfConnectionsValue.TabIndex = 14;
            this._lblNumberOfConnectionsValue.Text = "-";
            // 
            // _lblMaximumConnectionsReachedValue
            // 
            this._lblMaximumConnectionsReachedValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblMaximumConnectionsReachedValue.Location = new System.Drawing.Point(338, 517);
            this._lblMaximumConnectionsReachedValue.Name = "_lblMaximumConnectionsReachedValue";
            this._lblMaximumConnectionsReachedValue.Size = new System.Drawing.Size(434, 19);
            this._lblMaximumConnectionsReachedValue.StyleController = this._lctrlMainLayout;
            this._lblMaximumConnectionsReachedValue.TabIndex = 13;
            this._lblMaximumConnectionsReachedValue.Text = "-";
            // 
            // _lblIpAddressValue
            // 
            this._lblIpAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblIpAddressValue.Location = new System.Drawing.Point(338, 494);
            this._lblIpAddressValue.Name = "_lblIpAddressValue";
            this._lblIpAddressValue.Size = new System.Drawing.Size(434, 19);
            this._lblIpAddressValue.StyleController = this._lctrlMainLayout;
            this._lblIpAddressValue.TabIndex = 12;
            this._lblIpAddressValue.Text = "-";
            // 
            // _lblExternalTimeStatusValue
            // 
            this._lblExternalTimeStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblExternalTimeStatusValue.Location = new System.Drawing.Point(338, 219);
            this._lblExternalTimeStatusValue.Name = "_lblExternalTimeStatusValue";
            this._lblExternalTimeStatusValue.Size = new System.Drawing.Size(434, 19);
            this._lblExternalTimeStatusValue.StyleController = this._lctrlMainLayout;
            this._lblExternalTimeStatusValue.TabIndex = 11;
            this._lblExternalTimeStatusValue.Text = "-";
            // 
            // _lblExternalTimeSynchronizationValue
            // 
            this._lblExternalTimeSynchronizationValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblExternalTimeSynchronizationValue.Location = new System.Drawing.Point(338, 265);
            this._lblExternalTimeSynchronizationValue.Name = "_lblExternalTimeSynchronizationValue";
            this._lblExternalTimeSynchronizationValue.Size = new System.Drawing.Size(434, 19);
            this._lblExternalTimeSynchronizationValue.StyleController = this._lctrlMainLayout;
            this._lblExternalTimeSynchronizationValue.TabIndex = 9;
            this._lblExternalTimeSynchronizationValue.Text = "-";
            // 
            // _lblExternalTimeSynchronizationAddressValue
            // 
            this._lblExternalTimeSynchronizationAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblExternalTimeSynchronizationAddressValue.Location = new System.Drawing.Point(338, 242);
            this._lblExternalTimeSynchronizationAddressValue.Name = "_lblExternalTimeSynchronizationAddressValue";
            this._lblExternalTimeSynchronizationAddressValue.Size = new System.Drawing.Size(434, 19);
            this._lblExternalTimeSynchronizationAddressValue.StyleController = this._lctrlMainLayout;
            this._lblExternalTimeSynchronizationAddressValue.TabIndex = 8;
            this._lblExternalTimeSynchronizationAddressValue.Text = "-";
            // 
            // _lblFirmwareCompatiblityValue
            // 
            this._lblFirmwareCompatiblityValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblFirmwareCompatiblityValue.Location = new System.Drawing.Point(338, 102);
            this._lblFirmwareCompatiblityValue.Name = "_lblFirmwareCompatiblityValue";
            this._lblFirmwareCompatiblityValue.Size = new System.Drawing.Size(434, 19);
            this._lblFirmwareCompatiblityValue.StyleController = this._lctrlMainLayout;
            this._lblFirmwareCompatiblityValue.TabIndex = 6;
            this._lblFirmwareCompatiblityValue.Text = "-";
            // 
            // _lblLockStatusValue
            // 
            this._lblLockStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblLockStatusValue.Location = new System.Drawing.Point(338, 125);
            this._lblLockStatusValue.Name = "_lblLockStatusValue";
            this._lblLockStatusValue.Size = new System.Drawing.Size(434, 19);
            this._lblLockStatusValue.StyleController = this._lctrlMainLayout;
            this._lblLockStatusValue.TabIndex = 7;
            this._lblLockStatusValue.Text = "-";
            // 
            // _lblOperatingModeValue
            // 
            this._lblOperatingModeValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblOperatingModeValue.Location = new System.Drawing.Point(338, 79);
            this._lblOperatingModeValue.Name = "_lblOperatingModeValue";
            this._lblOperatingModeValue.Size = new System.Drawing.Size(434, 19);
            this._lblOperatingModeValue.StyleController = this._lctrlMainLayout;
            this._lblOperatingModeValue.TabIndex = 5;
            this._lblOperatingModeValue.Text = "-";
            // 
            // _lblSerialNumberValue
            // 
            this._lblSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblSerialNumberValue.Location = new System.Drawing.Point(338, 56);
            this._lblSerialNumberValue.Name = "_lblSerialNumberValue";
            this._lblSerialNumberValue.Size = new System.Drawing.Size(434, 19);
            this._lblSerialNumberValue.StyleController = this._lctrlMainLayout;
            this._lblSerialNumberValue.TabIndex = 4;
            this._lblSerialNumberValue.Text = "-";
            // 
            // _lblInternalTimeSynchronizationValue
            // 
            this._lblInternalTimeSynchronizationValue.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblInternalTimeSynchronizationValue.Location = new System.Drawing.Point(338, 382);
            this._lblInternalTimeSynchronizationValue.Name = "_lblInternalTimeSynchronizationValue";
            this._lblInternalTimeSynchronizationValue.Size = new System.Drawing.Size(434, 19);
            this._lblInternalTimeSynchronizationValue.StyleController = this._lctrlMainLayout;
            this._lblInternalTimeSynchronizationValue.TabIndex = 10;
            this._lblInternalTimeSynchronizationValue.Text = "-";
            // 
            // _lblInternalTimeSynchronizationMaster
            // 
            this._lblInternalTimeSynchronizationMaster.AutoSizeMode = LabelAutoSizeMode.None;
            this._lblInternalTimeSynchronizationMaster.Location = new System.Drawing.Point(338, 405);
            this._lblInternalTimeSynchronizationMaster.Name = "_lblInternalTimeSynchronizationMaster";
            this._lblInternalTimeSynchronizationMaster.Size = new System.Drawing.Size(434, 19);
            this._lblInternalTimeSynchronizationMaster.StyleController = this._lctrlMainLayout;
            this._lblInternalTimeSynchronizationMaster.TabIndex = 11;
            this._lblInternalTimeSynchronizationMaster.Text = "-";
            // 
            // _layoutControlItemPairedDevice
            // 
            this._layoutControlItemPairedDevice.Control = this._lblPairedDeviceValue;
            this._layoutControlItemPairedDevice.CustomizationFormText = "Paired device";
            this._layoutControlItemPairedDevice.Location = new System.Drawing.Point(0, 85);
            this._layoutControlItemPairedDevice.Name = "_layoutControlItemPairedDevice";
            this._layoutControlItemPairedDevice.Size = new System.Drawing.Size(487, 17);
            this._layoutControlItemPairedDevice.Text = "Paired device";
            this._layoutControlItemPairedDevice.TextSize = new System.Drawing.Size(303, 20);
            // 
            // _lctrlgrpMainLayoutController
            // 
            this._lctrlgrpMainLayoutController.CustomizationFormText = "Root";
            this._lctrlgrpMainLayoutController.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this._lctrlgrpMainLayoutController.GroupBordersVisible = false;
            this._lctrlgrpMainLayoutController.Items.AddRange(new BaseLayoutItem[] {
            this._lctrolgrpGlobalInformation,
            this._lctrolgrpNetwork,
            this._lctrolgrpDiagnostic,
            this._emptySpaceItem1,
            this._emptySpaceItem2,
            this._emptySpaceItem3,
            this._lblUpdateTime,
            this._lctrolgrpModulePnr,
            this._lctrolgrpBasePnr,
            this._emptySpaceItem4,
            this._emptySpaceItem5,
            this._lctrolgrpTimeSynchronization,
            this._lctrolgrpInternalTimeSynchronization,
            this._emptySpaceItem6,
            this._emptySpaceItem7});
            this._lctrlgrpMainLayoutController.Name = "Root";
            this._lctrlgrpMainLayoutController.Size = new System.Drawing.Size(796, 1285);
            this._lctrlgrpMainLayoutController.TextVisible = false;
            // 
            // _lctrolgrpGlobalInformation
            // 
            this._lctrolgrpGlobalInformation.CustomizationFormText = "Global information";
            this._lctrolgrpGlobalInformation.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemSerialNumber,
            this._layoutControlItemOperatingMode,
            this._layoutControlItemFirmwareCompatiblity,
            this._layoutControlItemLockStatus});
            this._lctrolgrpGlobalInformation.Location = new System.Drawing.Point(0, 0);
            this._lctrolgrpGlobalInformation.Name = "_lctrolgrpGlobalInformation";
            this._lctrolgrpGlobalInformation.Size = new System.Drawing.Size(776, 148);
            this._lctrolgrpGlobalInformation.Text = "General information";
            // 
            // _layoutControlItemSerialNumber
            // 
            this._layoutControlItemSerialNumber.Control = this._lblSerialNumberValue;
            this._layoutControlItemSerialNumber.CustomizationFormText = "Device serial number";
            this._layoutControlItemSerialNumber.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemSerialNumber.Name = "_layoutControlItemSerialNumber";
            this._layoutControlItemSerialNumber.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemSerialNumber.Text = "Serial number";
            this._layoutControlItemSerialNumber.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemOperatingMode
            // 
            this._layoutControlItemOperatingMode.Control = this._lblOperatingModeValue;
            this._layoutControlItemOperatingMode.CustomizationFormText = "Operating mode";
            this._layoutControlItemOperatingMode.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemOperatingMode.Name = "_layoutControlItemOperatingMode";
            this._layoutControlItemOperatingMode.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemOperatingMode.Text = "Operating mode";
            this._layoutControlItemOperatingMode.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemFirmwareCompatiblity
            // 
            this._layoutControlItemFirmwareCompatiblity.Control = this._lblFirmwareCompatiblityValue;
            this._layoutControlItemFirmwareCompatiblity.CustomizationFormText = "Firmware compatibility";
            this._layoutControlItemFirmwareCompatiblity.Location = new System.Drawing.Point(0, 46);
            this._layoutControlItemFirmwareCompatiblity.Name = "_layoutControlItemFirmwareCompatiblity";
            this._layoutControlItemFirmwareCompatiblity.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemFirmwareCompatiblity.Text = "Compatibility";
            this._layoutControlItemFirmwareCompatiblity.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemLockStatus
            // 
            this._layoutControlItemLockStatus.Control = this._lblLockStatusValue;
            this._layoutControlItemLockStatus.CustomizationFormText = "Lock status";
            this._layoutControlItemLockStatus.Location = new System.Drawing.Point(0, 69);
            this._layoutControlItemLockStatus.Name = "_layoutControlItemLockStatus";
            this._layoutControlItemLockStatus.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemLockStatus.Text = "Lock status";
            this._layoutControlItemLockStatus.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _lctrolgrpNetwork
            // 
            this._lctrolgrpNetwork.CustomizationFormText = "Network";
            this._lctrolgrpNetwork.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemIpAddress,
            this._layoutControlItemConnectionsReached,
            this._layoutControlItemNumberOfConnections,
            this._layoutControlItemEthernetLeftPort,
            this._layoutControlItemEthernetRightPort});
            this._lctrolgrpNetwork.Location = new System.Drawing.Point(0, 438);
            this._lctrolgrpNetwork.Name = "_lctrolgrpNetwork";
            this._lctrolgrpNetwork.Size = new System.Drawing.Size(776, 171);
            this._lctrolgrpNetwork.Text = "Network";
            // 
            // _layoutControlItemIpAddress
            // 
            this._layoutControlItemIpAddress.Control = this._lblIpAddressValue;
            this._layoutControlItemIpAddress.CustomizationFormText = "IP address";
            this._layoutControlItemIpAddress.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemIpAddress.Name = "_layoutControlItemIpAddress";
            this._layoutControlItemIpAddress.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemIpAddress.Text = "IP address";
            this._layoutControlItemIpAddress.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemConnectionsReached
            // 
            this._layoutControlItemConnectionsReached.Control = this._lblMaximumConnectionsReachedValue;
            this._layoutControlItemConnectionsReached.CustomizationFormText = "Maximum connections reached";
            this._layoutControlItemConnectionsReached.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemConnectionsReached.Name = "_layoutControlItemConnectionsReached";
            this._layoutControlItemConnectionsReached.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemConnectionsReached.Text = "Maximum connections reached";
            this._layoutControlItemConnectionsReached.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemNumberOfConnections
            // 
            this._layoutControlItemNumberOfConnections.Control = this._lblNumberOfConnectionsValue;
            this._layoutControlItemNumberOfConnections.CustomizationFormText = "Number of connections";
            this._layoutControlItemNumberOfConnections.Location = new System.Drawing.Point(0, 46);
            this._layoutControlItemNumberOfConnections.Name = "_layoutControlItemNumberOfConnections";
            this._layoutControlItemNumberOfConnections.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemNumberOfConnections.Text = "Number of connections";
            this._layoutControlItemNumberOfConnections.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemEthernetLeftPort
            // 
            this._layoutControlItemEthernetLeftPort.Control = this._lblEthernetLeftPortValue;
            this._layoutControlItemEthernetLeftPort.CustomizationFormText = "Ethernet left port";
            this._layoutControlItemEthernetLeftPort.Location = new System.Drawing.Point(0, 69);
            this._layoutControlItemEthernetLeftPort.Name = "_layoutControlItemEthernetLeftPort";
            this._layoutControlItemEthernetLeftPort.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemEthernetLeftPort.Text = "Ethernet left port";
            this._layoutControlItemEthernetLeftPort.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemEthernetRightPort
            // 
            this._layoutControlItemEthernetRightPort.Control = this._lblEthernetRightPortValue;
            this._layoutControlItemEthernetRightPort.CustomizationFormText = "Ethernet right port";
            this._layoutControlItemEthernetRightPort.Location = new System.Drawing.Point(0, 92);
            this._layoutControlItemEthernetRightPort.Name = "_layoutControlItemEthernetRightPort";
            this._layoutControlItemEthernetRightPort.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemEthernetRightPort.Text = "Ethernet right port";
            this._layoutControlItemEthernetRightPort.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _lctrolgrpDiagnostic
            // 
            this._lctrolgrpDiagnostic.CustomizationFormText = "Diagnostic";
            this._lctrolgrpDiagnostic.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemMemory,
            this._layoutControlItemAnalogChain,
            this._layoutControlItemPowerSupply,
            this._layoutControlItemTemperature,
            this._layoutControlItemDspCpuLoad,
            this._layoutControlItemRealTimeNetwork,
            this._layoutControlItemEthernetLeftPortRxQuality,
            this._layoutControlItemEthernetRightPortRxQuality});
            this._lctrolgrpDiagnostic.Location = new System.Drawing.Point(0, 624);
            this._lctrolgrpDiagnostic.Name = "_lctrolgrpDiagnostic";
            this._lctrolgrpDiagnostic.Size = new System.Drawing.Size(776, 240);
            this._lctrolgrpDiagnostic.Text = "Diagnostic";
            // 
            // _layoutControlItemMemory
            // 
            this._layoutControlItemMemory.Control = this._lblMemoryValue;
            this._layoutControlItemMemory.CustomizationFormText = "Memory";
            this._layoutControlItemMemory.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemMemory.Name = "_layoutControlItemMemory";
            this._layoutControlItemMemory.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemMemory.Text = "Memory";
            this._layoutControlItemMemory.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemAnalogChain
            // 
            this._layoutControlItemAnalogChain.Control = this._lblAnalogChainValue;
            this._layoutControlItemAnalogChain.CustomizationFormText = "Analog chain";
            this._layoutControlItemAnalogChain.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemAnalogChain.Name = "_layoutControlItemAnalogChain";
            this._layoutControlItemAnalogChain.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemAnalogChain.Text = "Analog chain";
            this._layoutControlItemAnalogChain.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemPowerSupply
            // 
            this._layoutControlItemPowerSupply.Control = this._lblPowerSupplyValue;
            this._layoutControlItemPowerSupply.CustomizationFormText = "Power supply";
            this._layoutControlItemPowerSupply.Location = new System.Drawing.Point(0, 46);
            this._layoutControlItemPowerSupply.Name = "_layoutControlItemPowerSupply";
            this._layoutControlItemPowerSupply.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemPowerSupply.Text = "Power supply";
            this._layoutControlItemPowerSupply.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemTemperature
            // 
            this._layoutControlItemTemperature.Control = this._lblTemperatureValue;
            this._layoutControlItemTemperature.CustomizationFormText = "Temperature";
            this._layoutControlItemTemperature.Location = new System.Drawing.Point(0, 69);
            this._layoutControlItemTemperature.Name = "_layoutControlItemTemperature";
            this._layoutControlItemTemperature.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemTemperature.Text = "Temperature";
            this._layoutControlItemTemperature.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemDspCpuLoad
            // 
            this._layoutControlItemDspCpuLoad.Control = this._lblDspCpuLoadValue;
            this._layoutControlItemDspCpuLoad.CustomizationFormText = "DSP CPU load";
            this._layoutControlItemDspCpuLoad.Location = new System.Drawing.Point(0, 92);
            this._layoutControlItemDspCpuLoad.Name = "_layoutControlItemDspCpuLoad";
            this._layoutControlItemDspCpuLoad.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemDspCpuLoad.Text = "DSP CPU load";
            this._layoutControlItemDspCpuLoad.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemRealTimeNetwork
            // 
            this._layoutControlItemRealTimeNetwork.Control = this._lblRealTimeNetworkValue;
            this._layoutControlItemRealTimeNetwork.CustomizationFormText = "Real-time network";
            this._layoutControlItemRealTimeNetwork.Location = new System.Drawing.Point(0, 115);
            this._layoutControlItemRealTimeNetwork.Name = "_layoutControlItemRealTimeNetwork";
            this._layoutControlItemRealTimeNetwork.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemRealTimeNetwork.Text = "Real-time network";
            this._layoutControlItemRealTimeNetwork.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemEthernetLeftPortRxQuality
            // 
            this._layoutControlItemEthernetLeftPortRxQuality.Control = this._lblEthernetLeftPortRxQualityValue;
            this._layoutControlItemEthernetLeftPortRxQuality.CustomizationFormText = "Ethernet left port RX quality";
            this._layoutControlItemEthernetLeftPortRxQuality.Location = new System.Drawing.Point(0, 138);
            this._layoutControlItemEthernetLeftPortRxQuality.Name = "_layoutControlItemEthernetLeftPortRxQuality";
            this._layoutControlItemEthernetLeftPortRxQuality.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemEthernetLeftPortRxQuality.Text = "Ethernet left port RX quality";
            this._layoutControlItemEthernetLeftPortRxQuality.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemEthernetRightPortRxQuality
            // 
            this._layoutControlItemEthernetRightPortRxQuality.Control = this._lblEthernetRightPortRxQualityValue;
            this._layoutControlItemEthernetRightPortRxQuality.CustomizationFormText = "Ethernet right port RX quality";
            this._layoutControlItemEthernetRightPortRxQuality.Location = new System.Drawing.Point(0, 161);
            this._layoutControlItemEthernetRightPortRxQuality.Name = "_layoutControlItemEthernetRightPortRxQuality";
            this._layoutControlItemEthernetRightPortRxQuality.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemEthernetRightPortRxQuality.Text = "Ethernet right port RX quality";
            this._layoutControlItemEthernetRightPortRxQuality.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _emptySpaceItem1
            // 
            this._emptySpaceItem1.AllowHotTrack = false;
            this._emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this._emptySpaceItem1.Location = new System.Drawing.Point(0, 148);
            this._emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 15);
            this._emptySpaceItem1.MinSize = new System.Drawing.Size(156, 15);
            this._emptySpaceItem1.Name = "_emptySpaceItem1";
            this._emptySpaceItem1.Size = new System.Drawing.Size(776, 15);
            this._emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            this._emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _emptySpaceItem2
            // 
            this._emptySpaceItem2.AllowHotTrack = false;
            this._emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this._emptySpaceItem2.Location = new System.Drawing.Point(0, 311);
            this._emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 15);
            this._emptySpaceItem2.MinSize = new System.Drawing.Size(156, 15);
            this._emptySpaceItem2.Name = "_emptySpaceItem2";
            this._emptySpaceItem2.Size = new System.Drawing.Size(776, 15);
            this._emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            this._emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _emptySpaceItem3
            // 
            this._emptySpaceItem3.AllowHotTrack = false;
            this._emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this._emptySpaceItem3.Location = new System.Drawing.Point(0, 609);
            this._emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 15);
            this._emptySpaceItem3.MinSize = new System.Drawing.Size(1, 15);
            this._emptySpaceItem3.Name = "_emptySpaceItem3";
            this._emptySpaceItem3.Size = new System.Drawing.Size(776, 15);
            this._emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            this._emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _lblUpdateTime
            // 
            this._lblUpdateTime.AllowHotTrack = false;
            this._lblUpdateTime.AppearanceItemCaption.Options.UseTextOptions = true;
            this._lblUpdateTime.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this._lblUpdateTime.CustomizationFormText = "Update time";
            this._lblUpdateTime.Location = new System.Drawing.Point(0, 1190);
            this._lblUpdateTime.Name = "_lblUpdateTime";
            this._lblUpdateTime.Size = new System.Drawing.Size(776, 35);
            this._lblUpdateTime.Text = "Update time";
            this._lblUpdateTime.TextAlignMode = TextAlignModeItem.CustomSize;
            this._lblUpdateTime.TextSize = new System.Drawing.Size(75, 31);
            // 
            // _lctrolgrpModulePnr
            // 
            this._lctrolgrpModulePnr.CustomizationFormText = "Module PNR";
            this._lctrolgrpModulePnr.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemModulePnrApplications,
            this._layoutControlItemModulePnrMacAddress,
            this._layoutControlItemModulePnrSerialNumber,
            this._layoutControlItemModulePnrHardwarePnr,
            this._layoutControlItemModulePnrFinishedGoodPnr});
            this._lctrolgrpModulePnr.Location = new System.Drawing.Point(0, 879);
            this._lctrolgrpModulePnr.Name = "_lctrolgrpModulePnr";
            this._lctrolgrpModulePnr.Size = new System.Drawing.Size(776, 171);
            this._lctrolgrpModulePnr.Text = "Module PNR";
            // 
            // _layoutControlItemModulePnrApplications
            // 
            this._layoutControlItemModulePnrApplications.Control = this._lblModulePnrApplicationsValue;
            this._layoutControlItemModulePnrApplications.CustomizationFormText = "Applications";
            this._layoutControlItemModulePnrApplications.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemModulePnrApplications.Name = "_layoutControlItemModulePnrApplications";
            this._layoutControlItemModulePnrApplications.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemModulePnrApplications.Text = "Applications";
            this._layoutControlItemModulePnrApplications.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemModulePnrMacAddress
            // 
            this._layoutControlItemModulePnrMacAddress.Control = this._lblModulePnrMacAddressValue;
            this._layoutControlItemModulePnrMacAddress.CustomizationFormText = "MAC address";
            this._layoutControlItemModulePnrMacAddress.Location = new System.Drawing.Point(0, 46);
            this._layoutControlItemModulePnrMacAddress.Name = "_layoutControlItemModulePnrMacAddress";
            this._layoutControlItemModulePnrMacAddress.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemModulePnrMacAddress.Text = "MAC address";
            this._layoutControlItemModulePnrMacAddress.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemModulePnrSerialNumber
            // 
            this._layoutControlItemModulePnrSerialNumber.Control = this._lblModulePnrSerialNumberValue;
            this._layoutControlItemModulePnrSerialNumber.CustomizationFormText = "Serial number";
            this._layoutControlItemModulePnrSerialNumber.Location = new System.Drawing.Point(0, 69);
            this._layoutControlItemModulePnrSerialNumber.Name = "_layoutControlItemModulePnrSerialNumber";
            this._layoutControlItemModulePnrSerialNumber.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemModulePnrSerialNumber.Text = "Serial No.";
            this._layoutControlItemModulePnrSerialNumber.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemModulePnrHardwarePnr
            // 
            this._layoutControlItemModulePnrHardwarePnr.Control = this._lblModulePnrHardwarePnrValue;
            this._layoutControlItemModulePnrHardwarePnr.CustomizationFormText = "Hardware PNR";
            this._layoutControlItemModulePnrHardwarePnr.Location = new System.Drawing.Point(0, 92);
            this._layoutControlItemModulePnrHardwarePnr.Name = "_layoutControlItemModulePnrHardwarePnr";
            this._layoutControlItemModulePnrHardwarePnr.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemModulePnrHardwarePnr.Text = "HW PNR";
            this._layoutControlItemModulePnrHardwarePnr.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemModulePnrFinishedGoodPnr
            // 
            this._layoutControlItemModulePnrFinishedGoodPnr.Control = this._lblModulePnrFinishedGoodPnrValue;
            this._layoutControlItemModulePnrFinishedGoodPnr.CustomizationFormText = "Finished good PNR";
            this._layoutControlItemModulePnrFinishedGoodPnr.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemModulePnrFinishedGoodPnr.Name = "_layoutControlItemModulePnrFinishedGoodPnr";
            this._layoutControlItemModulePnrFinishedGoodPnr.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemModulePnrFinishedGoodPnr.Text = "FG PNR";
            this._layoutControlItemModulePnrFinishedGoodPnr.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _lctrolgrpBasePnr
            // 
            this._lctrolgrpBasePnr.CustomizationFormText = "Base PNR";
            this._lctrolgrpBasePnr.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemBasePnrSerialNumber,
            this._layoutControlItemBasePnrHardwarePnr,
            this._layoutControlItemBasePnrFinishedGoodPnr});
            this._lctrolgrpBasePnr.Location = new System.Drawing.Point(0, 1065);
            this._lctrolgrpBasePnr.Name = "_lctrolgrpBasePnr";
            this._lctrolgrpBasePnr.Size = new System.Drawing.Size(776, 125);
            this._lctrolgrpBasePnr.Text = "Base PNR";
            // 
            // _layoutControlItemBasePnrSerialNumber
            // 
            this._layoutControlItemBasePnrSerialNumber.Control = this._lblBasePnrSerialNumberValue;
            this._layoutControlItemBasePnrSerialNumber.CustomizationFormText = "Serial number";
            this._layoutControlItemBasePnrSerialNumber.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemBasePnrSerialNumber.Name = "_layoutControlItemBasePnrSerialNumber";
            this._layoutControlItemBasePnrSerialNumber.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemBasePnrSerialNumber.Text = "Serial No.";
            this._layoutControlItemBasePnrSerialNumber.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemBasePnrHardwarePnr
            // 
            this._layoutControlItemBasePnrHardwarePnr.Control = this._lblBasePnrHardwarePnrValue;
            this._layoutControlItemBasePnrHardwarePnr.CustomizationFormText = "Hardware PNR";
            this._layoutControlItemBasePnrHardwarePnr.Location = new System.Drawing.Point(0, 46);
            this._layoutControlItemBasePnrHardwarePnr.Name = "_layoutControlItemBasePnrHardwarePnr";
            this._layoutControlItemBasePnrHardwarePnr.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemBasePnrHardwarePnr.Text = "HW PNR";
            this._layoutControlItemBasePnrHardwarePnr.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemBasePnrFinishedGoodPnr
            // 
            this._layoutControlItemBasePnrFinishedGoodPnr.Control = this._lblBasePnrFinishedGoodPnrValue;
            this._layoutControlItemBasePnrFinishedGoodPnr.CustomizationFormText = "Finished good PNR";
            this._layoutControlItemBasePnrFinishedGoodPnr.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemBasePnrFinishedGoodPnr.Name = "_layoutControlItemBasePnrFinishedGoodPnr";
            this._layoutControlItemBasePnrFinishedGoodPnr.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemBasePnrFinishedGoodPnr.Text = "FG PNR";
            this._layoutControlItemBasePnrFinishedGoodPnr.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _emptySpaceItem4
            // 
            this._emptySpaceItem4.AllowHotTrack = false;
            this._emptySpaceItem4.CustomizationFormText = "emptySpaceItem1";
            this._emptySpaceItem4.Location = new System.Drawing.Point(0, 864);
            this._emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 15);
            this._emptySpaceItem4.MinSize = new System.Drawing.Size(156, 15);
            this._emptySpaceItem4.Name = "_emptySpaceItem4";
            this._emptySpaceItem4.Size = new System.Drawing.Size(776, 15);
            this._emptySpaceItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            this._emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _emptySpaceItem5
            // 
            this._emptySpaceItem5.AllowHotTrack = false;
            this._emptySpaceItem5.CustomizationFormText = "_emptySpaceItem5";
            this._emptySpaceItem5.Location = new System.Drawing.Point(0, 1050);
            this._emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 15);
            this._emptySpaceItem5.MinSize = new System.Drawing.Size(156, 15);
            this._emptySpaceItem5.Name = "_emptySpaceItem5";
            this._emptySpaceItem5.Size = new System.Drawing.Size(776, 15);
            this._emptySpaceItem5.SizeConstraintsType = SizeConstraintsType.Custom;
            this._emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _lctrolgrpTimeSynchronization
            // 
            this._lctrolgrpTimeSynchronization.CustomizationFormText = "Time synchronization";
            this._lctrolgrpTimeSynchronization.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemExternalTimeSynchronizationAddress,
            this._layoutControlItemExternalTimeSynchronization,
            this._layoutControlItemExternalTimeStatus});
            this._lctrolgrpTimeSynchronization.Location = new System.Drawing.Point(0, 163);
            this._lctrolgrpTimeSynchronization.Name = "_lctrolgrpTimeSynchronization";
            this._lctrolgrpTimeSynchronization.Size = new System.Drawing.Size(776, 148);
            this._lctrolgrpTimeSynchronization.Text = "External time synchronization";
            // 
            // _layoutControlItemExternalTimeSynchronizationAddress
            // 
            this._layoutControlItemExternalTimeSynchronizationAddress.Control = this._lblExternalTimeSynchronizationAddressValue;
            this._layoutControlItemExternalTimeSynchronizationAddress.CustomizationFormText = "Address";
            this._layoutControlItemExternalTimeSynchronizationAddress.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemExternalTimeSynchronizationAddress.Name = "_layoutControlItemExternalTimeSynchronizationAddress";
            this._layoutControlItemExternalTimeSynchronizationAddress.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemExternalTimeSynchronizationAddress.Text = "Address";
            this._layoutControlItemExternalTimeSynchronizationAddress.TextSize = new System.Drawing.Size(302, 19);
            this._layoutControlItemExternalTimeSynchronizationAddress.Visibility = LayoutVisibility.Never;
            // 
            // _layoutControlItemExternalTimeSynchronization
            // 
            this._layoutControlItemExternalTimeSynchronization.Control = this._lblExternalTimeSynchronizationValue;
            this._layoutControlItemExternalTimeSynchronization.CustomizationFormText = "Synchronization";
            this._layoutControlItemExternalTimeSynchronization.Location = new System.Drawing.Point(0, 46);
            this._layoutControlItemExternalTimeSynchronization.Name = "_layoutControlItemExternalTimeSynchronization";
            this._layoutControlItemExternalTimeSynchronization.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemExternalTimeSynchronization.Text = "NTP synchronization";
            this._layoutControlItemExternalTimeSynchronization.TextSize = new System.Drawing.Size(302, 19);
            this._layoutControlItemExternalTimeSynchronization.Visibility = LayoutVisibility.Never;
            // 
            // _layoutControlItemExternalTimeStatus
            // 
            this._layoutControlItemExternalTimeStatus.Control = this._lblExternalTimeStatusValue;
            this._layoutControlItemExternalTimeStatus.CustomizationFormText = "Status";
            this._layoutControlItemExternalTimeStatus.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemExternalTimeStatus.Name = "_layoutControlItemExternalTimeStatus";
            this._layoutControlItemExternalTimeStatus.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemExternalTimeStatus.Text = "Status";
            this._layoutControlItemExternalTimeStatus.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _lctrolgrpInternalTimeSynchronization
            // 
            this._lctrolgrpInternalTimeSynchronization.CustomizationFormText = "Internal time synchronization";
            this._lctrolgrpInternalTimeSynchronization.Items.AddRange(new BaseLayoutItem[] {
            this._layoutControlItemInternalTimeSynchronization,
            this._layoutControlItemInternalTimeSynchronizationMaster});
            this._lctrolgrpInternalTimeSynchronization.Location = new System.Drawing.Point(0, 326);
            this._lctrolgrpInternalTimeSynchronization.Name = "_lctrolgrpInternalTimeSynchronization";
            this._lctrolgrpInternalTimeSynchronization.Size = new System.Drawing.Size(776, 102);
            this._lctrolgrpInternalTimeSynchronization.Text = "Internal Time Synchronization";
            // 
            // _layoutControlItemInternalTimeSynchronization
            // 
            this._layoutControlItemInternalTimeSynchronization.Control = this._lblInternalTimeSynchronizationValue;
            this._layoutControlItemInternalTimeSynchronization.CustomizationFormText = "Synchronization";
            this._layoutControlItemInternalTimeSynchronization.Location = new System.Drawing.Point(0, 0);
            this._layoutControlItemInternalTimeSynchronization.Name = "_layoutControlItemInternalTimeSynchronization";
            this._layoutControlItemInternalTimeSynchronization.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemInternalTimeSynchronization.Text = "Synchronization";
            this._layoutControlItemInternalTimeSynchronization.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _layoutControlItemInternalTimeSynchronizationMaster
            // 
            this._layoutControlItemInternalTimeSynchronizationMaster.Control = this._lblInternalTimeSynchronizationMaster;
            this._layoutControlItemInternalTimeSynchronizationMaster.CustomizationFormText = "Role";
            this._layoutControlItemInternalTimeSynchronizationMaster.Location = new System.Drawing.Point(0, 23);
            this._layoutControlItemInternalTimeSynchronizationMaster.Name = "_layoutControlItemInternalTimeSynchronizationMaster";
            this._layoutControlItemInternalTimeSynchronizationMaster.Size = new System.Drawing.Size(752, 23);
            this._layoutControlItemInternalTimeSynchronizationMaster.Text = "Role";
            this._layoutControlItemInternalTimeSynchronizationMaster.TextSize = new System.Drawing.Size(302, 19);
            // 
            // _emptySpaceItem6
            // 
            this._emptySpaceItem6.AllowHotTrack = false;
            this._emptySpaceItem6.CustomizationFormText = "emptySpaceItem1";
            this._emptySpaceItem6.Location = new System.Drawing.Point(0, 1225);
            this._emptySpaceItem6.Name = "_emptySpaceItem6";
            this._emptySpaceItem6.Size = new System.Drawing.Size(776, 40);
            this._emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _emptySpaceItem7
            // 
            this._emptySpaceItem7.AllowHotTrack = false;
            this._emptySpaceItem7.Location = new System.Drawing.Point(0, 428);
            this._emptySpaceItem7.Name = "_emptySpaceItem7";
            this._emptySpaceItem7.Size = new System.Drawing.Size(776, 10);
            this._emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DeviceOverviewPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lctrlMainLayout);
            this.Name = "DeviceOverviewPane";
            this.Size = new System.Drawing.Size(796, 1285);
            ((System.ComponentModel.ISupportInitialize)(this._lctrlMainLayout)).EndInit();
            this._lctrlMainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemPairedDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrlgrpMainLayoutController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpGlobalInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemOperatingMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemFirmwareCompatiblity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemLockStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemConnectionsReached)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemNumberOfConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetLeftPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetRightPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpDiagnostic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemAnalogChain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemPowerSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemDspCpuLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemRealTimeNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetLeftPortRxQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemEthernetRightPortRxQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblUpdateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpModulePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrApplications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrMacAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrHardwarePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemModulePnrFinishedGoodPnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpBasePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemBasePnrSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemBasePnrHardwarePnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemBasePnrFinishedGoodPnr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemExternalTimeSynchronizationAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemExternalTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemExternalTimeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lctrolgrpInternalTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemInternalTimeSynchronization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemInternalTimeSynchronizationMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem7)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
