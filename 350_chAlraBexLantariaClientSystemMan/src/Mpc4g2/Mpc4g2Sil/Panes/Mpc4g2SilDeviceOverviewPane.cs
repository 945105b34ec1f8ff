/*
 * Shows a read-only overview of one device node's identity, firmware versions, network,
 * diagnostics and time synchronization, filled from a background info getter. Assigning
 * SystemManagerNodes calls SetDeviceInformation, which blanks every label, drops the previous
 * node's getter and builds a new Mpc4g2SilDeviceInfoGetter from the node's main-service endpoints.
 * That getter raises five events, and each one is routed through a Set* method that marshals onto
 * the UI thread before writing labels. An EndPointsChanged subscription on the node's main service
 * starts acquisition when endpoints appear and stops it when they vanish. The static _lock guards
 * _deviceNode and _deviceInfoGetter across the setter, the endpoint handler and the getter
 * property.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Winform;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Threading;
using LockStatus = ch.AlraBex.Lantaria.Localization.Packages.Vm600.LockStatus;
using Mpc4g2Texts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Sil.Panes
{
    /// <summary>
    /// Tells the analyzer not to ask for the many instance helpers here to be made static.
    /// </summary>
    [SuppressMessage("Style", "CC0091:Use static method", Justification = ".Net 5.0 WinForms")]
    public class Mpc4g2SilDeviceOverviewPane : SystemManagerNodePane
    {
        /// <summary>
        /// Static, so a single lock object is shared by every instance of this pane, not one per
        /// pane.
        /// </summary>
        private static readonly object _lock = new object();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2SilDeviceOverviewPane));

        /// <summary>
        /// The node currently shown, or null. It is read and replaced only under _lock, and its
        /// main service's EndPointsChanged event is hooked while it is set.
        /// </summary>
        IMpc4g2DeviceNode _deviceNode;
        /// <summary>
        /// Polls the current node and raises the events handled below. A new one is built for each
        /// node assignment, and the previous one is disposed first.
        /// </summary>
        Mpc4g2SilDeviceInfoGetter _deviceInfoGetter;

        private IContainer components = null;
        private LayoutControl _layoutControlMain;
        private LayoutControlGroup _layoutControlGroupMain;
        private LabelControl _labelControlOperatingModeValue;
        private LabelControl _labelControlMachineryProtectionConfigurationValue;
        private LabelControl _labelControlFirmwareCompatiblityValue;
        private LayoutControlGroup _layoutControlGroupGlobalInformation;
        private LayoutControlItem _layoutControlItemOperatingMode;
        private LayoutControlItem _layoutControlItemFirmwareCompatiblity;
        private LayoutControlItem _layoutControlItemMachineryProtectionConfiguration;
        private EmptySpaceItem _emptySpaceItem1;
        private LabelControl _labelControlIpAddressValue;
        private LabelControl _labelControlMaximumConnectionsReachedValue;
        private LabelControl _labelControlNumberOfConnectionsValue;
        private LayoutControlGroup _layoutControlGroupNetwork;
        private LayoutControlItem _layoutControlItemIpAddress;
        private LayoutControlItem _layoutControlItemConnectionsReached;
        private LayoutControlItem _layoutControlItemNumberOfConnections;
        private EmptySpaceItem _emptySpaceItem2;
        private LabelControl _labelControlDiagnosticBitValue;
        private LabelControl _labelControlIvpCpuLoadValue;
        private LabelControl _labelControlSvpCpuLoadValue;
        private LabelControl _labelControlNtpSyncStatusValue;
        private LayoutControlGroup _layoutControlGroupDiagnostic;
        private LayoutControlItem m_layoutControlItemDiagnosticBit;
        private LayoutControlItem _layoutControlItemIvpCpuLoad;
        private LayoutControlItem _layoutControlItemSvpCpuLoad;
        private LayoutControlItem _layoutControlItemNtpSyncStatus;
        private EmptySpaceItem _emptySpaceItem3;
        private LabelControl _labelControlMonitoringStatusValue;
        private LayoutControlItem _layoutControlItemMonitoringStatus;
        private LabelControl m_lblNtpServerValue;
        private LayoutControlGroup m_lctrolgrpTimeSynchronization;
        private LayoutControlItem m_layoutControlItemNtpServer;
        private EmptySpaceItem _emptySpaceItem4;
        private LabelControl _labelControlIocCardPnrValue;
        private LabelControl _labelControlMacAddressValue;
        private LabelControl _labelControlFirmwarePnrValue;
        private LabelControl _labelControlMpc4CardSerialNumberValue;
        private LabelControl _labelControlMpc4CardPnrValue;
        private LabelControl _labelControlSafetyProcessorFirmwareValue;
        private LabelControl _labelControlMpc4SILCardFPGAPnrCrcValue;
        private LayoutControlGroup _layoutControlGroupModulePnr;
        private LayoutControlItem _layoutControlItemIocCardPnr;
        private LayoutControlItem _layoutControlItemMpc4SILCardFWPnrCrc;
        private LayoutControlItem _layoutControlItemSafetyProcessorFirmware;
        private LayoutControlItem _layoutControlItemMacAddress;
        private LayoutControlItem _layoutControlItemFirmwarePnr;
        private LayoutControlItem _layoutControlItemMpc4CardSerialNumber;
        private LayoutControlItem _layoutControlItemMpc4Pnr;
        private EmptySpaceItem _emptySpaceItem5;
        private SimpleLabelItem _simpleLabelItemUpdateTime;
        private LabelControl _labelControlIocCardSerialNumberValue;
        private LayoutControlItem _layoutControlItemIocCardSerialNumber;
        private LabelControl _labelControlProtectionTestButtonStatusValue;
        private LayoutControlItem _layoutControlItemProtectionTestButtonStatus;
        private LabelControl _labelControlFirmwareProtectionTest;
        private LayoutControlItem _layoutControlItemProtectionTestFirmwarePnr;
        private LabelControl _labelProtectionTestResults;
        private LayoutControlItem _layoutControlItemProtectionTestResults;
        private LabelControl _labelControlProtectionTestResultTime;
        private LayoutControlItem _layoutControlItemProtectionTestResultsTime;
        private LabelControl _labelControlRecoveryFirmwarePnr;
        private LayoutControlItem _layoutControlItemRecoveryPnr;
        private LabelControl _labelControlMonitoringFirmwarePnrValue;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem _layoutControlItemMonitoringFirmwarePnr;
        private LabelControl _labelControlMonitoringDiagnosticBitValue;
        private LayoutControlItem _labelControlMonitoringDiagnosticBit;
        private LabelControl _labelControlSlotIdValue;
        private LayoutControlItem _layoutControlItemSlotId;
        private LabelControl _labelControlLicensingStatusValue;
        private LayoutControlItem _layoutControlItemLicensingStatus;

        /// <summary>
        /// Registers this pane type with the system manager: a description text, a sort position
        /// and a factory for new pane instances.
        /// </summary>
        internal class Descriptor : BasePaneDescriptor
        {
            private static Descriptor _instance;
            /// <summary>
            /// Created lazily on first access with no locking; the constructor is private, so this
            /// property is the only way to obtain a Descriptor.
            /// </summary>
            public static Descriptor Instance { get { return _instance ?? (_instance = new Descriptor()); } }
            /// <summary>
            /// Zero places this pane at the front when panes are ordered by SortIndex.
            /// </summary>
            public override int SortIndex => 0;
            private Descriptor() : base(Properties.Resources.Mpc4g2SilDevicePaneDescription) { }

            /// <summary>
            /// Returns a fresh pane on every call, so each caller owns and must dispose its own
            /// instance.
            /// </summary>
            public override SystemManagerNodePane CreateInstance()
            {
                return new Mpc4g2SilDeviceOverviewPane();
            }
        }

        public override IPaneDescriptor PaneType => Descriptor.Instance;
        /// <summary>
        /// The pane handles at most one node: the getter returns an empty array or a one-element
        /// array.
        /// </summary>
        public override ISystemManagerNode[] SystemManagerNodes
        {
            get
            {
                // Takes the lock so the read does not overlap a node swap in SetDeviceInformation.
                lock (_lock)
                {
                    return _deviceNode == null ? new ISystemManagerNode[] { } : new[] { _deviceNode };
                }
            }
            set
            {
                // Two or more nodes are rejected outright instead of picking one.
                if (value.Length > 1)
                {
                    throw new ArgumentException();
                }

                // An empty array, or a node that is not an IMpc4g2DeviceNode, both become null,
                // which clears the pane.
                var deviceNode = value.Any() ? value[0] as IMpc4g2DeviceNode : null;
                SetDeviceInformation(deviceNode);
            }
        }

        /// <summary>
        /// InitializeComponent must run first because ResetAllInfo writes into the labels it
        /// creates.
        /// </summary>
        public Mpc4g2SilDeviceOverviewPane()
        {
            InitializeComponent();
            ResetAllInfo();
            // ResetAllInfo does not touch this image, so the question icon stays beside the
            // operating-mode text from here on. It is scaled to 16×16 to fit the 23-pixel label
            // row.
            _labelControlOperatingModeValue.ImageOptions.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
        }

        /// <summary>
        /// Stops the getter on both the disposing and the finalizer path. Managed event unhooking
        /// and component disposal happen only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_deviceInfoGetter != null)
            {
                try
                {
                    _deviceInfoGetter.Dispose();
                }
                catch (Exception threadingException)
                {
                    // A failure while stopping the getter's work is logged at debug level and
                    // swallowed, so disposal of the rest of the pane still runs.
                    _logger.Debug(threadingException, $"Unabled to stop threads before disposing {nameof(Mpc4g2SilDeviceOverviewPane)}, ignoring this error.");
                }
            }

            if (disposing)
            {
                if (_deviceNode != null)
                {
                    // Detaches from the node's main service so that service no longer holds a
                    // reference to this pane or calls into it after disposal.
                    _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
                }

                components?.Dispose();
            }

            // Base disposal comes last so the controls still exist while the cleanup above runs.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Swaps the displayed node. Labels are blanked first, then the rest runs through
        /// MonitoredTask.ExecuteTask under the method's name, holding _lock for the whole swap.
        /// </summary>
        private void SetDeviceInformation(IMpc4g2DeviceNode deviceNode)
        {
            // Clearing before the swap means old values never stay visible next to a new node,
            // even if the new node never reports.
            ResetAllInfo();
            MonitoredTask.ExecuteTask(() =>
            {
                lock (_lock)
                {
                    // Teardown of the previous node comes first so its getter can no longer raise
                    // events into this pane. Errors there are logged and the swap continues.
                    if (_deviceNode != null)
                    {
                        try
                        {
                            _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
                            _deviceInfoGetter?.Dispose();
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e, "Error with device server update function");
                        }
                    }

                    // Assigned even when null, so passing no node leaves the pane blank and
                    // detached.
                    _deviceNode = deviceNode;

                    if (_deviceNode != null)
                    {
                        // The getter is built from the endpoint list, the response factory and the
                        // node's serial number as they are at this moment.
                        _deviceInfoGetter = new Mpc4g2SilDeviceInfoGetter(deviceNode.NetworkNode.MainService.EndPoints, Mpc4g2MessageFactory.ResponseFactory, deviceNode.NetworkNode.SerialNumber);

                        // Event wiring, starting the getter and setting the IP label all run on
                        // the UI thread, in the same place as the endpoint-change handler.
                        this.InvokeIfRequired(() =>
                        {
                            var endpoints = deviceNode.NetworkNode.MainService.EndPoints;
                            // With no endpoints yet, the getter is created but not started.
                            // OnDeviceMainServiceEndPointsChanged starts it once endpoints show
                            // up.
                            if (endpoints.Any())
                            {
                                _deviceInfoGetter.StatusReceived += OnStatusReceived;
                                _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
                                _deviceInfoGetter.NtpConfigurationReceived += OnNtpConfigurationReceived;
                                _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                                _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                                // Handlers are attached before starting, so the first results are
                                // not raised before anything is listening.
                                _deviceInfoGetter.StartGettingInformation();
                                // Only the first endpoint's address is shown, even when the
                                // service lists several.
                                _labelControlIpAddressValue.Text = endpoints.First().Address.ToString();
                            }
                        });
                        // Subscribed after the initial setup, so later endpoint changes can start
                        // or stop acquisition on the getter created above.
                        deviceNode.NetworkNode.MainService.EndPointsChanged += OnDeviceMainServiceEndPointsChanged;
                    }
                }
            }, nameof(SetDeviceInformation));
        }

        /// <summary>
        /// Writes text to any control, marshalling to the UI thread when called from another
        /// thread.
        /// </summary>
        private void SetText(Control label, string text)
        {
            this.InvokeIfRequired(() =>
            {
                return label.Text = text;
            });
        }

        /// <summary>
        /// The text goes to the label passed in, but the icon always goes to the firmware
        /// compatibility label. The one caller passes that same label.
        /// </summary>
        private void SetFirmwareCompatibility(Control label, CompatibilityResult compatibilityResult)
        {
            this.InvokeIfRequired(() =>
            {
                label.Text = compatibilityResult.ToLocalizedString();
                _labelControlFirmwareCompatiblityValue.ImageOptions.Image = CompatibilityResultHelper.GetFirmwareCompatibilityIcon(compatibilityResult);
            });
        }

        /// <summary>
        /// Shows the Version of the given component, or the localized not-available text when the
        /// device did not report that component.
        /// </summary>
        private static void SetDeviceVersionText(DevExpress.XtraEditors.LabelControl label, string componentId, XnpDeviceVersions devicesConfiguration)
        {
            label.Text = devicesConfiguration.Components.Contains(componentId) ? devicesConfiguration.Components[componentId].Version : Properties.Resources.NotAvailable;
        }

        /// <summary>
        /// Needs both components. For example, a PNR version "1.2" and a CRC version "3F" produce
        /// "1.2 (CRC:3F)". If either component is absent, the label shows the not-available text.
        /// </summary>
        private static void SetDeviceVersionCrcText(DevExpress.XtraEditors.LabelControl label,
            string pnrComponentId, string crcComponentId, XnpDeviceVersions devicesConfiguration)
        {
            label.Text = devicesConfiguration.Components.Contains(pnrComponentId) && devicesConfiguration.Components.Contains(crcComponentId) ?
                $"{devicesConfiguration.Components[pnrComponentId].Version} (CRC:{devicesConfiguration.Components[crcComponentId].Version})" : Properties.Resources.NotAvailable;
        }

        /// <summary>
        /// Fills every version and identity label from one XnpDeviceVersions reply. The MAC address
        /// and the serial numbers are read from the same component list as the firmware numbers.
        /// </summary>
        private void SetDeviceVersions(XnpDeviceVersions deviceVersions)
        {
            this.InvokeIfRequired(() =>
            {
                SetDeviceVersionText(_labelControlMpc4CardPnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2Pnr), deviceVersions);
                SetDeviceVersionText(_labelControlIocCardPnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.IocPnr), deviceVersions);
                // This label sits in the layout item captioned "Safety processor firmware:", which
                // is named _layoutControlItemMpc4SILCardFWPnrCrc.
                SetDeviceVersionCrcText(_labelControlSafetyProcessorFirmwareValue,
                    ModuleVersions.GetXmlComponentIdentifier(ComponentId.SvpPsPnr),
                    ModuleVersions.GetXmlComponentIdentifier(ComponentId.SvpPsCrc), deviceVersions);
                // This label sits in the layout item whose caption comes from
                // Mpc4g2Texts.SilProgrammableLogic, which is named
                // _layoutControlItemSafetyProcessorFirmware.
                SetDeviceVersionCrcText(_labelControlMpc4SILCardFPGAPnrCrcValue,
                    ModuleVersions.GetXmlComponentIdentifier(ComponentId.SivpBootPnr),
                    ModuleVersions.GetXmlComponentIdentifier(ComponentId.SivpBootCrc), deviceVersions);
                // The label receiving the operational firmware PNR carries the caption "Monitoring
                // firmware PNR:".
                SetDeviceVersionText(_labelControlFirmwarePnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2OperationalFwPnr), deviceVersions);
                SetDeviceVersionText(_labelControlRecoveryFirmwarePnr, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2RecoveryFwPnr), deviceVersions);
                // The label receiving the SivpPsPnr component carries the caption "Protection
                // firmware PNR:".
                SetDeviceVersionText(_labelControlMonitoringFirmwarePnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.SivpPsPnr), deviceVersions);
                SetDeviceVersionText(_labelControlFirmwareProtectionTest, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2ProtectionTestFwPnr), deviceVersions);
                SetDeviceVersionText(_labelControlMacAddressValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2MacAddr), deviceVersions);
                SetDeviceVersionText(_labelControlMpc4CardSerialNumberValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2Snr), deviceVersions);
                SetDeviceVersionText(_labelControlIocCardSerialNumberValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.IocSnr), deviceVersions);
            });
        }

        /// <summary>
        /// Applies one status report to every status-driven label in a single UI-thread pass, so
        /// labels are not left half updated between reports.
        /// </summary>
        private void SetStatus(Mpc4g2SilDeviceStatus status)
        {
            this.InvokeIfRequired(() =>
            {
                _labelControlFirmwareCompatiblityValue.Text = status.IsFirmwareCompatible.ToLocalizedString();
                // Compatibility also arrives through OnCompatibilityResultReceived. Whichever of
                // the two runs last decides the text and icon shown.
                _labelControlFirmwareCompatiblityValue.ImageOptions.Image = CompatibilityResultHelper.GetFirmwareCompatibilityIcon(status.IsFirmwareCompatible);
                // Combines the mode with the lock state, for example "<mode> - Locked" when
                // UnlockButtonStatus is false.
                _labelControlOperatingModeValue.Text = $"{Mpc4g2SilDeviceStatusHelper.GetOperatingModeText(status.OperatingMode)} - {(status.UnlockButtonStatus ? Properties.Resources.Unlocked : Properties.Resources.Locked)}";
                // The tooltip has three lines: help for the current mode, the lock procedure and
                // the unlock procedure.
                _labelControlOperatingModeValue.ToolTip = $"{DeviceStatusHelper.GetOperatingModeHelpText(status)}{Environment.NewLine}{LockStatus.LockProcedureText}{Environment.NewLine}{LockStatus.UnlockProcedureText}";
                _labelControlMonitoringStatusValue.Text = status.MonitoringOperatingMode.GetLocalizedString();
                // The "0" format prints the slot as a plain whole number with no group separators.
                _labelControlSlotIdValue.Text = status.SlotId.ToString("0");
                _labelControlLicensingStatusValue.Text = status.LicensingStatus.GetLocalizedString();
                _labelControlMachineryProtectionConfigurationValue.Text = GetMachineryProtectionConfigurationText(status);

                // Formatted with the application culture instead of the thread culture, so all
                // numeric labels follow the same culture.
                _labelControlNumberOfConnectionsValue.Text = status.NumberOfConnections.ToString(LantariaCultureInfo.CurrentCulture);
                _labelControlMaximumConnectionsReachedValue.Text = status.MaxNumberOfConnectionsReached ? Properties.Resources.Yes : Properties.Resources.No;
                _labelControlNtpSyncStatusValue.Text = status.NtpSynchronized ? Properties.Resources.Yes : Properties.Resources.No;
                _labelControlDiagnosticBitValue.Text = DeviceStatusHelper.GetMachineryProtectionDiagnosticsText(status);
                _labelControlMonitoringDiagnosticBitValue.Text = GetMonitoringDiagnosticMessage(status.MonitoringDiagnosticBit);
                // "F" uses the culture's decimal-digit count. With two digits, a load of 7.5 shows
                // as "7.50%".
                _labelControlIvpCpuLoadValue.Text = $"{status.IvpCpuLoad.ToString("F", LantariaCultureInfo.CurrentCulture)}%";
                _labelControlSvpCpuLoadValue.Text = $"{status.SvpCpuLoad.ToString("F", LantariaCultureInfo.CurrentCulture)}%";
                _labelControlProtectionTestButtonStatusValue.Text = status.ProtectionTestButtonStatus ? Properties.Resources.Active : Properties.Resources.Inactive;
                _labelProtectionTestResults.Text = GetProtectionTestMessage(status.ProtectionTestTimeLastResult);
                // uint.MaxValue marks a test that has never run. Any other value is seconds: 3725
                // shows as "01:02:05", and 90000 shows as "1.01:00:00".
                _labelControlProtectionTestResultTime.Text = status.ProtectionTestTimeSinceLastRun == uint.MaxValue ?
                                                             Properties.Resources.ProtectionTest_NeverExecuted :
                                                             TimeSpan.FromSeconds(status.ProtectionTestTimeSinceLastRun).ToString();
            });
        }

        /// <summary>
        /// Hands both the raw code and its text to GetDiagnosticMessage, which builds the displayed
        /// message from the two.
        /// </summary>
        private static string GetProtectionTestMessage(uint protectionTestCode)
        {
            return DeviceStatusHelper.GetDiagnosticMessage(protectionTestCode, DeviceStatusHelper.GetProtectionTestText(protectionTestCode));
        }

        /// <summary>
        /// Same pattern as GetProtectionTestMessage, using the monitoring diagnostic status text
        /// for the code.
        /// </summary>
        private static string GetMonitoringDiagnosticMessage(uint statusCode)
        {
            return DeviceStatusHelper.GetDiagnosticMessage(statusCode, DeviceStatusHelper.GetMonitoringDiagnosticStatus(statusCode));
        }

        /// <summary>
        /// Picks one of three texts: a signed summary, a configured-but-unsigned notice, or the
        /// localized configuration status itself.
        /// </summary>
        private static string GetMachineryProtectionConfigurationText(Mpc4g2SilDeviceStatus deviceStatus)
        {
            if (deviceStatus.ProtectionConfigurationStatus == Mpc4g2ConfigurationStatus.Configured)
            {
                if (deviceStatus.ConfigurationSignatureValidity)
                {
                    // Fills the Signed format with the operator name, the signature time in local
                    // time, the operator PC id and the CRC as eight uppercase hex digits. For
                    // example, CRC 0x1A2B shows as "0x00001A2B".
                    return string.Format(Mpc4g2Texts.Signed,
                        deviceStatus.ConfigurationSignatureOperatorName,
                        deviceStatus.ConfigurationSignatureTime.ToLocalTime(),
                        deviceStatus.ConfigurationSignatureOperatorPcId,
                        $"0x{deviceStatus.ConfigurationSignatureCrc:X8}");
                }
                else
                {
                    // A configured device whose signature is not valid is reported as unsigned,
                    // and the signature fields are not shown.
                    return Mpc4g2Texts.ConfiguredButUnsigned;
                }
            }
            else
            {
                // Every status other than Configured is shown through its own localized text.
                return deviceStatus.ProtectionConfigurationStatus.GetLocalizedString();
            }
        }

        private void SetNtpConfiguration(NtpConfiguration ntpConfiguration)
        {
            // When XnpHelper reports NTP as not enabled for the address list, the label shows
            // "Disabled". Otherwise it lists the addresses, passing true to NtpIpAddressesString.
            SetText(m_lblNtpServerValue,
                                    !XnpHelper.IsNtpEnabled(ntpConfiguration.NtpIpAddresses) ?
                                     Properties.Resources.Disabled :
                                     ntpConfiguration.NtpIpAddressesString(true));
        }

        /// <summary>
        /// Returns the pane to its blank state: every value label shows the not-available text, the
        /// compatibility icon is removed and the update line shows "not updated yet". It is used at
        /// construction, on every node swap and when endpoints disappear.
        /// </summary>
        private void ResetAllInfo()
        {
            this.InvokeIfRequired(() =>
            {
                _labelControlMpc4CardPnrValue.Text = Properties.Resources.NotAvailable;
                _labelControlIocCardPnrValue.Text = Properties.Resources.NotAvailable;
                _labelControlMpc4CardSerialNumberValue.Text = Properties.Resources.NotAvailable;
                _labelControlIocCardSerialNumberValue.Text = Properties.Resources.NotAvailable;
                _labelControlOperatingModeValue.Text = Properties.Resources.NotAvailable;
                _labelControlOperatingModeValue.ToolTip = Properties.Resources.NotAvailable;
                _labelControlMonitoringStatusValue.Text = Properties.Resources.NotAvailable;
                _labelControlFirmwareCompatiblityValue.Text = Properties.Resources.NotAvailable;
                // Only the compatibility icon is cleared. The operating-mode icon set in the
                // constructor stays.
                _labelControlFirmwareCompatiblityValue.ImageOptions.Image = null;
                _labelControlSlotIdValue.Text = Properties.Resources.NotAvailable;
                _labelControlLicensingStatusValue.Text = Properties.Resources.NotAvailable;
                _labelControlMachineryProtectionConfigurationValue.Text = Properties.Resources.NotAvailable;
                _labelControlNtpSyncStatusValue.Text = Properties.Resources.NotAvailable;
                m_lblNtpServerValue.Text = Properties.Resources.NotAvailable;
                _labelControlIpAddressValue.Text = Properties.Resources.NotAvailable;
                _labelControlMacAddressValue.Text = Properties.Resources.NotAvailable;
                _labelControlMaximumConnectionsReachedValue.Text = Properties.Resources.NotAvailable;
                _labelControlNumberOfConnectionsValue.Text = Properties.Resources.NotAvailable;
                _labelControlDiagnosticBitValue.Text = Properties.Resources.NotAvailable;
                _labelControlIvpCpuLoadValue.Text = Properties.Resources.NotAvailable;
                _labelControlSvpCpuLoadValue.Text = Properties.Resources.NotAvailable;
                _labelControlProtectionTestButtonStatusValue.Text = Properties.Resources.NotAvailable;
                _labelProtectionTestResults.Text = Properties.Resources.NotAvailable;
                _labelControlProtectionTestResultTime.Text = Properties.Resources.NotAvailable;
                _labelControlMonitoringDiagnosticBitValue.Text = Properties.Resources.NotAvailable;
                _labelControlSafetyProcessorFirmwareValue.Text = Properties.Resources.NotAvailable;
                _labelControlMpc4SILCardFPGAPnrCrcValue.Text = Properties.Resources.NotAvailable;
                _labelControlFirmwarePnrValue.Text = Properties.Resources.NotAvailable;
                _labelControlRecoveryFirmwarePnr.Text = Properties.Resources.NotAvailable;
                _labelControlFirmwareProtectionTest.Text = Properties.Resources.NotAvailable;
                _labelControlMonitoringFirmwarePnrValue.Text = Properties.Resources.NotAvailable;
                _simpleLabelItemUpdateTime.Text = Properties.Resources.UpdateTimeNotUpdatedYet;
            });
        }

        /// <summary>
        /// Raised by the main service of a node. The handler runs on the UI thread under _lock, so
        /// it cannot overlap a node swap.
        /// </summary>
        private void OnDeviceMainServiceEndPointsChanged(INetworkNodeService sender, EventArgs args)
        {
            this.InvokeIfRequired(() =>
            {
                lock (_lock)
                {
                    // Ignores events from any service other than the current node's main service,
                    // such as a late event from a node that was just replaced.
                    if (_deviceNode == null || !ReferenceEquals(_deviceNode.NetworkNode.MainService, sender))
                    {
                        return;
                    }

                    var endpoints = _deviceNode.NetworkNode.MainService.EndPoints;

                    if (endpoints.Any())
                    {
                        // Checking AcquisitionRunning keeps the five handlers from being attached
                        // a second time when endpoints change while polling is already active.
                        if (!_deviceInfoGetter.AcquisitionRunning)
                        {
                            _deviceInfoGetter.StatusReceived += OnStatusReceived;
                            _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
                            _deviceInfoGetter.NtpConfigurationReceived += OnNtpConfigurationReceived;
                            _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                            _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                            _deviceInfoGetter.StartGettingInformation();
                        }
                        // Refreshed on every change with endpoints, so the IP label follows the
                        // current first endpoint even when polling was already running.
                        _labelControlIpAddressValue.Text = endpoints.First().Address.ToString();
                    }
                    else
                    {
                        // Handlers are detached before stopping, so no further results reach the
                        // labels once the device has no endpoints.
                        if (_deviceInfoGetter.AcquisitionRunning)
                        {
                            _deviceInfoGetter.StatusReceived -= OnStatusReceived;
                            _deviceInfoGetter.CompatibilityResultReceived -= OnCompatibilityResultReceived;
                            _deviceInfoGetter.NtpConfigurationReceived -= OnNtpConfigurationReceived;
                            _deviceInfoGetter.DeviceVersionsReceived -= OnDeviceVersionsReceived;
                            _deviceInfoGetter.UpdateTimeChanged -= OnUpdateTimeChanged;
                            _deviceInfoGetter.StopGettingInformation();
                        }

                        // Blanks the pane, including the IP address, because values from a device
                        // with no endpoint would be stale.
                        ResetAllInfo();
                    }
                }
            });
        }

        /// <summary>
        /// The DeviceVersionsReceived handler. It may run on the getter's thread, and
        /// SetDeviceVersions marshals to the UI thread.
        /// </summary>
        private void OnDeviceVersionsReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<XnpDeviceVersions> args)
        {
            SetDeviceVersions(args.Data);
        }

        /// <summary>
        /// The StatusReceived handler. It takes the concrete getter type as sender, unlike the
        /// other handlers, which take DeviceInfoGetter.
        /// </summary>
        private void OnStatusReceived(Mpc4g2SilDeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<Mpc4g2SilDeviceStatus> args)
        {
            SetStatus(args.Data);
        }

        /// <summary>
        /// The NtpConfigurationReceived handler. It forwards the configuration to
        /// SetNtpConfiguration, which writes through SetText.
        /// </summary>
        private void OnNtpConfigurationReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<NtpConfiguration> args)
        {
            SetNtpConfiguration(args.Data);
        }

        private void OnCompatibilityResultReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<CompatibilityResult> args)
        {
            // Always passes the firmware compatibility label, so text and icon end up on the same
            // control.
            SetFirmwareCompatibility(_labelControlFirmwareCompatiblityValue, args.Data);
        }

        private void OnUpdateTimeChanged(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<DateTime> args)
        {
            // Shows the getter's timestamp converted to local time inside the UpdateTime format.
            this.InvokeIfRequired(() => _simpleLabelItemUpdateTime.Text = string.Format(Properties.Resources.UpdateTime, args.Data.ToLocalTime()));
        }

        /// <summary>
        /// Designer-generated layout. Every label starts as "N/A" until the constructor's
        /// ResetAllInfo replaces it. Layout updates are suspended between BeginInit/SuspendLayout
        /// and EndInit/ResumeLayout so the positions are applied in one pass. The groups stack top
        /// to bottom: general information, time synchronization, network, diagnostics, firmware,
        /// then the right-aligned update-time line.
        /// </summary>
        private void InitializeComponent()
        {
            _layoutControlMain = new LayoutControl();
            _labelControlOperatingModeValue = new LabelControl();
            _labelControlFirmwareCompatiblityValue = new LabelControl();
            _labelControlIpAddressValue = new LabelControl();
            _labelControlMaximumConnectionsReachedValue = new LabelControl();
            _labelControlNumberOfConnectionsValue = new LabelControl();
            _labelControlDiagnosticBitValue = new LabelControl();
            _labelControlIvpCpuLoadValue = new LabelControl();
            _labelControlSvpCpuLoadValue = new LabelControl();
            _labelControlNtpSyncStatusValue = new LabelControl();
            _labelControlMonitoringStatusValue = new LabelControl();
            m_lblNtpServerValue = new LabelControl();
            _labelControlIocCardPnrValue = new LabelControl();
            _labelControlMacAddressValue = new LabelControl();
            _labelControlFirmwarePnrValue = new LabelControl();
            _labelControlMpc4CardSerialNumberValue = new LabelControl();
            _labelControlMpc4CardPnrValue = new LabelControl();
            _labelControlSafetyProcessorFirmwareValue = new LabelControl();
            _labelControlMpc4SILCardFPGAPnrCrcValue = new LabelControl();
            _labelControlIocCardSerialNumberValue = new LabelControl();
            _labelControlProtectionTestButtonStatusValue = new LabelControl();
            _labelControlFirmwareProtectionTest = new LabelControl();
            _labelProtectionTestResults = new LabelControl();
            _labelControlProtectionTestResultTime = new LabelControl();
            _labelControlRecoveryFirmwarePnr = new LabelControl();
            _labelControlMonitoringFirmwarePnrValue = new LabelControl();
            _labelControlMonitoringDiagnosticBitValue = new LabelControl();
            _labelControlSlotIdValue = new LabelControl();
            _labelControlLicensingStatusValue = new LabelControl();
            _labelControlMachineryProtectionConfigurationValue = new LabelControl();
            _layoutControlGroupMain = new LayoutControlGroup();
            _layoutControlGroupGlobalInformation = new LayoutControlGroup();
            _layoutControlItemOperatingMode = new LayoutControlItem();
            _layoutControlItemFirmwareCompatiblity = new LayoutControlItem();
            _layoutControlItemMpc4Pnr = new LayoutControlItem();
            _layoutControlItemIocCardPnr = new LayoutControlItem();
            _layoutControlItemMpc4CardSerialNumber = new LayoutControlItem();
            _layoutControlItemIocCardSerialNumber = new LayoutControlItem();
            _layoutControlItemMonitoringStatus = new LayoutControlItem();
            _layoutControlItemSlotId = new LayoutControlItem();
            _layoutControlItemLicensingStatus = new LayoutControlItem();
            _layoutControlItemMachineryProtectionConfiguration = new LayoutControlItem();
            _emptySpaceItem1 = new EmptySpaceItem();
            _layoutControlGroupNetwork = new LayoutControlGroup();
            _layoutControlItemIpAddress = new LayoutControlItem();
            _layoutControlItemConnectionsReached = new LayoutControlItem();
            _layoutControlItemNumberOfConnections = new LayoutControlItem();
            _layoutControlItemMacAddress = new LayoutControlItem();
            _emptySpaceItem2 = new EmptySpaceItem();
            _layoutControlGroupDiagnostic = new LayoutControlGroup();
            m_layoutControlItemDiagnosticBit = new LayoutControlItem();
            _layoutControlItemIvpCpuLoad = new LayoutControlItem();
            _layoutControlItemSvpCpuLoad = new LayoutControlItem();
            _layoutControlItemProtectionTestButtonStatus = new LayoutControlItem();
            _layoutControlItemProtectionTestResults = new LayoutControlItem();
            _layoutControlItemProtectionTestResultsTime = new LayoutControlItem();
            _labelControlMonitoringDiagnosticBit = new LayoutControlItem();
            _emptySpaceItem3 = new EmptySpaceItem();
            m_lctrolgrpTimeSynchronization = new LayoutControlGroup();
            m_layoutControlItemNtpServer = new LayoutControlItem();
            _layoutControlItemNtpSyncStatus = new LayoutControlItem();
            _emptySpaceItem4 = new EmptySpaceItem();
            _layoutControlGroupModulePnr = new LayoutControlGroup();
            _layoutControlItemFirmwarePnr = new LayoutControlItem();
            _layoutControlItemSafetyProcessorFirmware = new LayoutControlItem();
            _layoutControlItemMpc4SILCardFWPnrCrc = new LayoutControlItem();
            _layoutControlItemProtectionTestFirmwarePnr = new LayoutControlItem();
            _layoutControlItemRecoveryPnr = new LayoutControlItem();
            _layoutControlItemMonitoringFirmwarePnr = new LayoutControlItem();
            _emptySpaceItem5 = new EmptySpaceItem();
            _simpleLabelItemUpdateTime = new SimpleLabelItem();
            layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)_layoutControlMain).BeginInit();
            _layoutControlMain.SuspendLayout();
            ((ISupportInitialize)_layoutControlGroupMain).BeginInit();
            ((ISupportInitialize)_layoutControlGroupGlobalInformation).BeginInit();
            ((ISupportInitialize)_layoutControlItemOperatingMode).BeginInit();
            ((ISupportInitialize)_layoutControlItemFirmwareCompatiblity).BeginInit();
            ((ISupportInitialize)_layoutControlItemMpc4Pnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemIocCardPnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemMpc4CardSerialNumber).BeginInit();
            ((ISupportInitialize)_layoutControlItemIocCardSerialNumber).BeginInit();
            ((ISupportInitialize)_layoutControlItemMonitoringStatus).BeginInit();
            ((ISupportInitialize)_layoutControlItemSlotId).BeginInit();
            ((ISupportInitialize)_layoutControlItemLicensingStatus).BeginInit();
            ((ISupportInitialize)_layoutControlItemMachineryProtectionConfiguration).BeginInit();
            ((ISupportInitialize)_emptySpaceItem1).BeginInit();
            ((ISupportInitialize)_layoutControlGroupNetwork).BeginInit();
            ((ISupportInitialize)_layoutControlItemIpAddress).BeginInit();
            ((ISupportInitialize)_layoutControlItemConnectionsReached).BeginInit();
            ((ISupportInitialize)_layoutControlItemNumberOfConnections).BeginInit();
            ((ISupportInitialize)_layoutControlItemMacAddress).BeginInit();
            ((ISupportInitialize)_emptySpaceItem2).BeginInit();
            ((ISupportInitialize)_layoutControlGroupDiagnostic).BeginInit();
            ((ISupportInitialize)m_layoutControlItemDiagnosticBit).BeginInit();
            ((ISupportInitialize)_layoutControlItemIvpCpuLoad).BeginInit();
            ((ISupportInitialize)_layoutControlItemSvpCpuLoad).BeginInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestButtonStatus).BeginInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestResults).BeginInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestResultsTime).BeginInit();
            ((ISupportInitialize)_labelControlMonitoringDiagnosticBit).BeginInit();
            ((ISupportInitialize)_emptySpaceItem3).BeginInit();
            ((ISupportInitialize)m_lctrolgrpTimeSynchronization).BeginInit();
            ((ISupportInitialize)m_layoutControlItemNtpServer).BeginInit();
            ((ISupportInitialize)_layoutControlItemNtpSyncStatus).BeginInit();
            ((ISupportInitialize)_emptySpaceItem4).BeginInit();
            ((ISupportInitialize)_layoutControlGroupModulePnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemFirmwarePnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemSafetyProcessorFirmware).BeginInit();
            ((ISupportInitialize)_layoutControlItemMpc4SILCardFWPnrCrc).BeginInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestFirmwarePnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemRecoveryPnr).BeginInit();
            ((ISupportInitialize)_layoutControlItemMonitoringFirmwarePnr).BeginInit();
            ((ISupportInitialize)_emptySpaceItem5).BeginInit();
            ((ISupportInitialize)_simpleLabelItemUpdateTime).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            SuspendLayout();
            // 
            // _layoutControlMain
            // 
            _layoutControlMain.AllowCustomization = false;
            _layoutControlMain.Controls.Add(_labelControlOperatingModeValue);
            _layoutControlMain.Controls.Add(_labelControlFirmwareCompatiblityValue);
            _layoutControlMain.Controls.Add(_labelControlIpAddressValue);
            _layoutControlMain.Controls.Add(_labelControlMaximumConnectionsReachedValue);
            _layoutControlMain.Controls.Add(_labelControlNumberOfConnectionsValue);
            _layoutControlMain.Controls.Add(_labelControlDiagnosticBitValue);
            _layoutControlMain.Controls.Add(_labelControlIvpCpuLoadValue);
            _layoutControlMain.Controls.Add(_labelControlSvpCpuLoadValue);
            _layoutControlMain.Controls.Add(_labelControlNtpSyncStatusValue);
            _layoutControlMain.Controls.Add(_labelControlMonitoringStatusValue);
            _layoutControlMain.Controls.Add(m_lblNtpServerValue);
            _layoutControlMain.Controls.Add(_labelControlIocCardPnrValue);
            _layoutControlMain.Controls.Add(_labelControlMacAddressValue);
            _layoutControlMain.Controls.Add(_labelControlFirmwarePnrValue);
            _layoutControlMain.Controls.Add(_labelControlMpc4CardSerialNumberValue);
            _layoutControlMain.Controls.Add(_labelControlMpc4CardPnrValue);
            _layoutControlMain.Controls.Add(_labelControlSafetyProcessorFirmwareValue);
            _layoutControlMain.Controls.Add(_labelControlMpc4SILCardFPGAPnrCrcValue);
            _layoutControlMain.Controls.Add(_labelControlIocCardSerialNumberValue);
            _layoutControlMain.Controls.Add(_labelControlProtectionTestButtonStatusValue);
            _layoutControlMain.Controls.Add(_labelControlFirmwareProtectionTest);
            _layoutControlMain.Controls.Add(_labelProtectionTestResults);
            _layoutControlMain.Controls.Add(_labelControlProtectionTestResultTime);
            _layoutControlMain.Controls.Add(_labelControlRecoveryFirmwarePnr);
            _layoutControlMain.Controls.Add(_labelControlMonitoringFirmwarePnrValue);
            _layoutControlMain.Controls.Add(_labelControlMonitoringDiagnosticBitValue);
            _layoutControlMain.Controls.Add(_labelControlSlotIdValue);
            _layoutControlMain.Controls.Add(_labelControlLicensingStatusValue);
            _layoutControlMain.Controls.Add(_labelControlMachineryProtectionConfigurationValue);
            _layoutControlMain.Dock = DockStyle.Fill;
            _layoutControlMain.Location = new Point(0, 0);
            _layoutControlMain.Margin = new Padding(6, 6, 6, 6);
            _layoutControlMain.Name = "_layoutControlMain";
            _layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(983, 285, 2334, 1561);
            _layoutControlMain.OptionsView.AlwaysScrollActiveControlIntoView = false;
            _layoutControlMain.Root = _layoutControlGroupMain;
            _layoutControlMain.Size = new Size(1153, 1418);
            _layoutControlMain.TabIndex = 1;
            _layoutControlMain.Text = "layoutControl1";
            // 
            // _labelControlOperatingModeValue
            // 
            _labelControlOperatingModeValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlOperatingModeValue.ImageAlignToText = ImageAlignToText.RightCenter;
            _labelControlOperatingModeValue.Location = new Point(427, 236);
            _labelControlOperatingModeValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlOperatingModeValue.Name = "_labelControlOperatingModeValue";
            _labelControlOperatingModeValue.Size = new Size(652, 23);
            _labelControlOperatingModeValue.StyleController = _layoutControlMain;
            _labelControlOperatingModeValue.TabIndex = 5;
            _labelControlOperatingModeValue.Text = "N/A";
            // 
            // _labelControlFirmwareCompatiblityValue
            // 
            _labelControlFirmwareCompatiblityValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlFirmwareCompatiblityValue.ImageAlignToText = ImageAlignToText.RightCenter;
            _labelControlFirmwareCompatiblityValue.Location = new Point(427, 329);
            _labelControlFirmwareCompatiblityValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlFirmwareCompatiblityValue.Name = "_labelControlFirmwareCompatiblityValue";
            _labelControlFirmwareCompatiblityValue.Size = new Size(652, 23);
            _labelControlFirmwareCompatiblityValue.StyleController = _layoutControlMain;
            _labelControlFirmwareCompatiblityValue.TabIndex = 7;
            _labelControlFirmwareCompatiblityValue.Text = "N/A";
            // 
            // _labelControlIpAddressValue
            // 
            _labelControlIpAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlIpAddressValue.Location = new Point(427, 653);
            _labelControlIpAddressValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlIpAddressValue.Name = "_labelControlIpAddressValue";
            _labelControlIpAddressValue.Size = new Size(652, 23);
            _labelControlIpAddressValue.StyleController = _layoutControlMain;
            _labelControlIpAddressValue.TabIndex = 11;
            _labelControlIpAddressValue.Text = "N/A";
            // 
            // _labelControlMaximumConnectionsReachedValue
            // 
            _labelControlMaximumConnectionsReachedValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMaximumConnectionsReachedValue.Location = new Point(427, 715);
            _labelControlMaximumConnectionsReachedValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlMaximumConnectionsReachedValue.Name = "_labelControlMaximumConnectionsReachedValue";
            _labelControlMaximumConnectionsReachedValue.Size = new Size(652, 23);
            _labelControlMaximumConnectionsReachedValue.StyleController = _layoutControlMain;
            _labelControlMaximumConnectionsReachedValue.TabIndex = 12;
            _labelControlMaximumConnectionsReachedValue.Text = "N/A";
            // 
            // _labelControlNumberOfConnectionsValue
            // 
            _labelControlNumberOfConnectionsValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlNumberOfConnectionsValue.Location = new Point(427, 746);
            _labelControlNumberOfConnectionsValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlNumberOfConnectionsValue.Name = "_labelControlNumberOfConnectionsValue";
            _labelControlNumberOfConnectionsValue.Size = new Size(652, 23);
            _labelControlNumberOfConnectionsValue.StyleController = _layoutControlMain;
            _labelControlNumberOfConnectionsValue.TabIndex = 13;
            _labelControlNumberOfConnectionsValue.Text = "N/A";
            // 
            // _labelControlDiagnosticBitValue
            // 
            _labelControlDiagnosticBitValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlDiagnosticBitValue.Location = new Point(427, 877);
            _labelControlDiagnosticBitValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlDiagnosticBitValue.Name = "_labelControlDiagnosticBitValue";
            _labelControlDiagnosticBitValue.Size = new Size(652, 23);
            _labelControlDiagnosticBitValue.StyleController = _layoutControlMain;
            _labelControlDiagnosticBitValue.TabIndex = 17;
            _labelControlDiagnosticBitValue.Text = "N/A";
            // 
            // _labelControlIvpCpuLoadValue
            // 
            _labelControlIvpCpuLoadValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlIvpCpuLoadValue.Location = new Point(427, 939);
            _labelControlIvpCpuLoadValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlIvpCpuLoadValue.Name = "_labelControlIvpCpuLoadValue";
            _labelControlIvpCpuLoadValue.Size = new Size(652, 23);
            _labelControlIvpCpuLoadValue.StyleController = _layoutControlMain;
            _labelControlIvpCpuLoadValue.TabIndex = 19;
            _labelControlIvpCpuLoadValue.Text = "N/A";
            // 
            // _labelControlSvpCpuLoadValue
            // 
            _labelControlSvpCpuLoadValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlSvpCpuLoadValue.Location = new Point(427, 970);
            _labelControlSvpCpuLoadValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlSvpCpuLoadValue.Name = "_labelControlSvpCpuLoadValue";
            _labelControlSvpCpuLoadValue.Size = new Size(652, 23);
            _labelControlSvpCpuLoadValue.StyleController = _layoutControlMain;
            _labelControlSvpCpuLoadValue.TabIndex = 19;
            _labelControlSvpCpuLoadValue.Text = "N/A";
            // 
            // _labelControlNtpSyncStatusValue
            // 
            _labelControlNtpSyncStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlNtpSyncStatusValue.Location = new Point(427, 522);
            _labelControlNtpSyncStatusValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlNtpSyncStatusValue.Name = "_labelControlNtpSyncStatusValue";
            _labelControlNtpSyncStatusValue.Size = new Size(652, 23);
            _labelControlNtpSyncStatusValue.StyleController = _layoutControlMain;
            _labelControlNtpSyncStatusValue.TabIndex = 31;
            _labelControlNtpSyncStatusValue.Text = "N/A";
            // 
            // _labelControlMonitoringStatusValue
            // 
            _labelControlMonitoringStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMonitoringStatusValue.Location = new Point(427, 298);
            _labelControlMonitoringStatusValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlMonitoringStatusValue.Name = "_labelControlMonitoringStatusValue";
            _labelControlMonitoringStatusValue.Size = new Size(652, 23);
            _labelControlMonitoringStatusValue.StyleController = _layoutControlMain;
            _labelControlMonitoringStatusValue.TabIndex = 31;
            _labelControlMonitoringStatusValue.Text = "N/A";
            // 
            // m_lblNtpServerValue
            // 
            m_lblNtpServerValue.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblNtpServerValue.Location = new Point(427, 491);
            m_lblNtpServerValue.Margin = new Padding(6, 6, 6, 6);
            m_lblNtpServerValue.Name = "m_lblNtpServerValue";
            m_lblNtpServerValue.Size = new Size(652, 23);
            m_lblNtpServerValue.StyleController = _layoutControlMain;
            m_lblNtpServerValue.TabIndex = 7;
            m_lblNtpServerValue.Text = "N/A";
            // 
            // _labelControlIocCardPnrValue
            // 
            _labelControlIocCardPnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlIocCardPnrValue.Location = new Point(427, 112);
            _labelControlIocCardPnrValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlIocCardPnrValue.Name = "_labelControlIocCardPnrValue";
            _labelControlIocCardPnrValue.Size = new Size(652, 23);
            _labelControlIocCardPnrValue.StyleController = _layoutControlMain;
            _labelControlIocCardPnrValue.TabIndex = 23;
            _labelControlIocCardPnrValue.Text = "N/A";
            // 
            // _labelControlMacAddressValue
            // 
            _labelControlMacAddressValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMacAddressValue.Location = new Point(427, 684);
            _labelControlMacAddressValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlMacAddressValue.Name = "_labelControlMacAddressValue";
            _labelControlMacAddressValue.Size = new Size(652, 23);
            _labelControlMacAddressValue.StyleController = _layoutControlMain;
            _labelControlMacAddressValue.TabIndex = 24;
            _labelControlMacAddressValue.Text = "N/A";
            // 
            // _labelControlFirmwarePnrValue
            // 
            _labelControlFirmwarePnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlFirmwarePnrValue.Location = new Point(427, 1194);
            _labelControlFirmwarePnrValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlFirmwarePnrValue.Name = "_labelControlFirmwarePnrValue";
            _labelControlFirmwarePnrValue.Size = new Size(652, 23);
            _labelControlFirmwarePnrValue.StyleController = _layoutControlMain;
            _labelControlFirmwarePnrValue.TabIndex = 25;
            _labelControlFirmwarePnrValue.Text = "N/A";
            // 
            // _labelControlMpc4CardSerialNumberValue
            // 
            _labelControlMpc4CardSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMpc4CardSerialNumberValue.Location = new Point(427, 143);
            _labelControlMpc4CardSerialNumberValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlMpc4CardSerialNumberValue.Name = "_labelControlMpc4CardSerialNumberValue";
            _labelControlMpc4CardSerialNumberValue.Size = new Size(652, 23);
            _labelControlMpc4CardSerialNumberValue.StyleController = _layoutControlMain;
            _labelControlMpc4CardSerialNumberValue.TabIndex = 26;
            _labelControlMpc4CardSerialNumberValue.Text = "N/A";
            // 
            // _labelControlMpc4CardPnrValue
            // 
            _labelControlMpc4CardPnrValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMpc4CardPnrValue.Location = new Point(427, 81);
            _labelControlMpc4CardPnrValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlMpc4CardPnrValue.Name = "_labelControlMpc4CardPnrValue";
            _labelControlMpc4CardPnrValue.Size = new Size(652, 23);
            _labelControlMpc4CardPnrValue.StyleController = _layoutControlMain;
            _labelControlMpc4CardPnrValue.TabIndex = 27;
            _labelControlMpc4CardPnrValue.Text = "N/A";
            // 
            // _labelControlSafetyProcessorFirmwareValue
            // 
            _labelControlSafetyProcessorFirmwareValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlSafetyProcessorFirmwareValue.Location = new Point(447, 1223);
            _labelControlSafetyProcessorFirmwareValue.Margin = new Padding(29, 6, 6, 6);
            _labelControlSafetyProcessorFirmwareValue.Name = "_labelControlSafetyProcessorFirmwareValue";
            _labelControlSafetyProcessorFirmwareValue.Padding = new Padding(0, 2, 2, 2);
            _labelControlSafetyProcessorFirmwareValue.Size = new Size(634, 27);
            _labelControlSafetyProcessorFirmwareValue.StyleController = _layoutControlMain;
            _labelControlSafetyProcessorFirmwareValue.TabIndex = 27;
            _labelControlSafetyProcessorFirmwareValue.Text = "N/A";
            // 
            // _labelControlMpc4SILCardFPGAPnrCrcValue
            // 
            _labelControlMpc4SILCardFPGAPnrCrcValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMpc4SILCardFPGAPnrCrcValue.Location = new Point(447, 1254);
            _labelControlMpc4SILCardFPGAPnrCrcValue.Margin = new Padding(29, 6, 6, 6);
            _labelControlMpc4SILCardFPGAPnrCrcValue.Name = "_labelControlMpc4SILCardFPGAPnrCrcValue";
            _labelControlMpc4SILCardFPGAPnrCrcValue.Padding = new Padding(0, 2, 2, 2);
            _labelControlMpc4SILCardFPGAPnrCrcValue.Size = new Size(634, 27);
            _labelControlMpc4SILCardFPGAPnrCrcValue.StyleController = _layoutControlMain;
            _labelControlMpc4SILCardFPGAPnrCrcValue.TabIndex = 27;
            _labelControlMpc4SILCardFPGAPnrCrcValue.Text = "N/A";
            // 
            // _labelControlIocCardSerialNumberValue
            // 
            _labelControlIocCardSerialNumberValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlIocCardSerialNumberValue.Location = new Point(427, 174);
            _labelControlIocCardSerialNumberValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlIocCardSerialNumberValue.Name = "_labelControlIocCardSerialNumberValue";
            _labelControlIocCardSerialNumberValue.Size = new Size(652, 23);
            _labelControlIocCardSerialNumberValue.StyleController = _layoutControlMain;
            _labelControlIocCardSerialNumberValue.TabIndex = 26;
            _labelControlIocCardSerialNumberValue.Text = "N/A";
            // 
            // _labelControlProtectionTestButtonStatusValue
            // 
            _labelControlProtectionTestButtonStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlProtectionTestButtonStatusValue.Location = new Point(427, 1001);
            _labelControlProtectionTestButtonStatusValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlProtectionTestButtonStatusValue.Name = "_labelControlProtectionTestButtonStatusValue";
            _labelControlProtectionTestButtonStatusValue.Size = new Size(652, 23);
            _labelControlProtectionTestButtonStatusValue.StyleController = _layoutControlMain;
            _labelControlProtectionTestButtonStatusValue.TabIndex = 31;
            _labelControlProtectionTestButtonStatusValue.Text = "N/A";
            // 
            // _labelControlFirmwareProtectionTest
            // 
            _labelControlFirmwareProtectionTest.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlFirmwareProtectionTest.Location = new Point(427, 1353);
            _labelControlFirmwareProtectionTest.Margin = new Padding(6, 6, 6, 6);
            _labelControlFirmwareProtectionTest.Name = "_labelControlFirmwareProtectionTest";
            _labelControlFirmwareProtectionTest.Size = new Size(652, 23);
            _labelControlFirmwareProtectionTest.StyleController = _layoutControlMain;
            _labelControlFirmwareProtectionTest.TabIndex = 25;
            _labelControlFirmwareProtectionTest.Text = "N/A";
            // 
            // _labelProtectionTestResults
            // 
            _labelProtectionTestResults.AutoSizeMode = LabelAutoSizeMode.None;
            _labelProtectionTestResults.Location = new Point(427, 1032);
            _labelProtectionTestResults.Margin = new Padding(6, 6, 6, 6);
            _labelProtectionTestResults.Name = "_labelProtectionTestResults";
            _labelProtectionTestResults.Size = new Size(652, 23);
            _labelProtectionTestResults.StyleController = _layoutControlMain;
            _labelProtectionTestResults.TabIndex = 17;
            _labelProtectionTestResults.Text = "N/A";
            // 
            // _labelControlProtectionTestResultTime
            // 
            _labelControlProtectionTestResultTime.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlProtectionTestResultTime.Location = new Point(427, 1063);
            _labelControlProtectionTestResultTime.Margin = new Padding(6, 6, 6, 6);
            _labelControlProtectionTestResultTime.Name = "_labelControlProtectionTestResultTime";
            _labelControlProtectionTestResultTime.Size = new Size(652, 23);
            _labelControlProtectionTestResultTime.StyleController = _layoutControlMain;
            _labelControlProtectionTestResultTime.TabIndex = 17;
            _labelControlProtectionTestResultTime.Text = "N/A";
            // 
            // _labelControlRecoveryFirmwarePnr
            // 
            _labelControlRecoveryFirmwarePnr.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlRecoveryFirmwarePnr.Location = new Point(427, 1322);
            _labelControlRecoveryFirmwarePnr.Margin = new Padding(6, 6, 6, 6);
            _labelControlRecoveryFirmwarePnr.Name = "_labelControlRecoveryFirmwarePnr";
            _labelControlRecoveryFirmwarePnr.Size = new Size(652, 23);
            _labelControlRecoveryFirmwarePnr.StyleController = _layoutControlMain;
            _labelControlRecoveryFirmwarePnr.TabIndex = 25;
            _labelControlRecoveryFirmwarePnr.Text = "N/A";
            // 
            // _labelControlMonitoringFirmwarePnrValue
            // 
            _labelControlMonitoringFirmwarePnrValue.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _labelControlMonitoringFirmwarePnrValue.Location = new Point(427, 1291);
            _labelControlMonitoringFirmwarePnrValue.Margin = new Padding(4, 4, 4, 4);
            _labelControlMonitoringFirmwarePnrValue.Name = "_labelControlMonitoringFirmwarePnrValue";
            _labelControlMonitoringFirmwarePnrValue.Size = new Size(78, 23);
            _labelControlMonitoringFirmwarePnrValue.StyleController = _layoutControlMain;
            _labelControlMonitoringFirmwarePnrValue.TabIndex = 32;
            _labelControlMonitoringFirmwarePnrValue.Text = "N/A";
            // 
            // _labelControlMonitoringDiagnosticBitValue
            // 
            _labelControlMonitoringDiagnosticBitValue.Location = new Point(427, 908);
            _labelControlMonitoringDiagnosticBitValue.Margin = new Padding(4, 4, 4, 4);
            _labelControlMonitoringDiagnosticBitValue.Name = "_labelControlMonitoringDiagnosticBitValue";
            _labelControlMonitoringDiagnosticBitValue.Size = new Size(78, 23);
            _labelControlMonitoringDiagnosticBitValue.StyleController = _layoutControlMain;
            _labelControlMonitoringDiagnosticBitValue.TabIndex = 33;
            _labelControlMonitoringDiagnosticBitValue.Text = "N/A";
            // 
            // _labelControlSlotIdValue
            // 
            _labelControlSlotIdValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlSlotIdValue.Location = new Point(427, 205);
            _labelControlSlotIdValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlSlotIdValue.Name = "_labelControlSlotIdValue";
            _labelControlSlotIdValue.Size = new Size(652, 23);
            _labelControlSlotIdValue.StyleController = _layoutControlMain;
            _labelControlSlotIdValue.TabIndex = 6;
            _labelControlSlotIdValue.Text = "N/A";
            // 
            // _labelControlLicensingStatusValue
            // 
            _labelControlLicensingStatusValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlLicensingStatusValue.Location = new Point(427, 360);
            _labelControlLicensingStatusValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlLicensingStatusValue.Name = "_labelControlLicensingStatusValue";
            _labelControlLicensingStatusValue.Size = new Size(652, 23);
            _labelControlLicensingStatusValue.StyleController = _layoutControlMain;
            _labelControlLicensingStatusValue.TabIndex = 6;
            _labelControlLicensingStatusValue.Text = "N/A";
            // 
            // _labelControlMachineryProtectionConfigurationValue
            // 
            _labelControlMachineryProtectionConfigurationValue.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControlMachineryProtectionConfigurationValue.ImageAlignToText = ImageAlignToText.RightCenter;
            _labelControlMachineryProtectionConfigurationValue.Location = new Point(427, 267);
            _labelControlMachineryProtectionConfigurationValue.Margin = new Padding(6, 6, 6, 6);
            _labelControlMachineryProtectionConfigurationValue.Name = "_labelControlMachineryProtectionConfigurationValue";
            _labelControlMachineryProtectionConfigurationValue.Size = new Size(652, 23);
            _labelControlMachineryProtectionConfigurationValue.StyleController = _layoutControlMain;
            _labelControlMachineryProtectionConfigurationValue.TabIndex = 6;
            _labelControlMachineryProtectionConfigurationValue.Text = "N/A";
            // 
            // _layoutControlGroupMain
            // 
            _layoutControlGroupMain.CustomizationFormText = "_layoutControlGroupMain";
            _layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            _layoutControlGroupMain.GroupBordersVisible = false;
            _layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] {
                _layoutControlGroupGlobalInformation,
                _emptySpaceItem1,
                _layoutControlGroupNetwork,
                _emptySpaceItem2,
                _layoutControlGroupDiagnostic,
                _emptySpaceItem3,
                m_lctrolgrpTimeSynchronization,
                _emptySpaceItem4,
                _layoutControlGroupModulePnr,
                _emptySpaceItem5,
                _simpleLabelItemUpdateTime});
            _layoutControlGroupMain.Name = "_layoutControlGroupMain";
            _layoutControlGroupMain.Size = new Size(1123, 1484);
            _layoutControlGroupMain.TextVisible = false;
            // 
            // _layoutControlGroupGlobalInformation
            // 
            _layoutControlGroupGlobalInformation.CustomizationFormText = "Global information";
            _layoutControlGroupGlobalInformation.Items.AddRange(new BaseLayoutItem[] {
                _layoutControlItemOperatingMode,
                _layoutControlItemFirmwareCompatiblity,
                _layoutControlItemMpc4Pnr,
                _layoutControlItemIocCardPnr,
                _layoutControlItemMpc4CardSerialNumber,
                _layoutControlItemIocCardSerialNumber,
                _layoutControlItemMonitoringStatus,
                _layoutControlItemSlotId,
                _layoutControlItemLicensingStatus,
                _layoutControlItemMachineryProtectionConfiguration});
            _layoutControlGroupGlobalInformation.Location = new Point(0, 0);
            _layoutControlGroupGlobalInformation.Name = "_layoutControlGroupGlobalInformation";
            _layoutControlGroupGlobalInformation.Size = new Size(1087, 392);
            _layoutControlGroupGlobalInformation.Text = "General Information";
            // 
            // _layoutControlItemOperatingMode
            // 
            _layoutControlItemOperatingMode.Control = _labelControlOperatingModeValue;
            _layoutControlItemOperatingMode.CustomizationFormText = "Operating mode:";
            _layoutControlItemOperatingMode.Location = new Point(0, 155);
            _layoutControlItemOperatingMode.Name = "_layoutControlItemOperatingMode";
            _layoutControlItemOperatingMode.Size = new Size(1043, 31);
            _layoutControlItemOperatingMode.Text = "Operating mode:";
            _layoutControlItemOperatingMode.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemFirmwareCompatiblity
            // 
            _layoutControlItemFirmwareCompatiblity.Control = _labelControlFirmwareCompatiblityValue;
            _layoutControlItemFirmwareCompatiblity.CustomizationFormText = "Firmware compatibility";
            _layoutControlItemFirmwareCompatiblity.Location = new Point(0, 248);
            _layoutControlItemFirmwareCompatiblity.Name = "_layoutControlItemFirmwareCompatiblity";
            _layoutControlItemFirmwareCompatiblity.Size = new Size(1043, 31);
            _layoutControlItemFirmwareCompatiblity.Text = "Firmware compatibility:";
            _layoutControlItemFirmwareCompatiblity.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMpc4Pnr
            // 
            _layoutControlItemMpc4Pnr.Control = _labelControlMpc4CardPnrValue;
            _layoutControlItemMpc4Pnr.CustomizationFormText = "MPC4 card PNR";
            _layoutControlItemMpc4Pnr.Location = new Point(0, 0);
            _layoutControlItemMpc4Pnr.Name = "_layoutControlItemMpc4Pnr";
            _layoutControlItemMpc4Pnr.Size = new Size(1043, 31);
            _layoutControlItemMpc4Pnr.Text = "MPC4 card PNR:";
            _layoutControlItemMpc4Pnr.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemIocCardPnr
            // 
            _layoutControlItemIocCardPnr.Control = _labelControlIocCardPnrValue;
            _layoutControlItemIocCardPnr.CustomizationFormText = "IOC card PNR";
            _layoutControlItemIocCardPnr.Location = new Point(0, 31);
            _layoutControlItemIocCardPnr.Name = "_layoutControlItemIocCardPnr";
            _layoutControlItemIocCardPnr.Size = new Size(1043, 31);
            _layoutControlItemIocCardPnr.Text = "IOC card PNR:";
            _layoutControlItemIocCardPnr.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMpc4CardSerialNumber
            // 
            _layoutControlItemMpc4CardSerialNumber.Control = _labelControlMpc4CardSerialNumberValue;
            _layoutControlItemMpc4CardSerialNumber.CustomizationFormText = "MPC4 card serial number";
            _layoutControlItemMpc4CardSerialNumber.Location = new Point(0, 62);
            _layoutControlItemMpc4CardSerialNumber.Name = "_layoutControlItemMpc4CardSerialNumber";
            _layoutControlItemMpc4CardSerialNumber.Size = new Size(1043, 31);
            _layoutControlItemMpc4CardSerialNumber.Text = "MPC4 card serial number:";
            _layoutControlItemMpc4CardSerialNumber.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemIocCardSerialNumber
            // 
            _layoutControlItemIocCardSerialNumber.Control = _labelControlIocCardSerialNumberValue;
            _layoutControlItemIocCardSerialNumber.CustomizationFormText = "IOC card serial number";
            _layoutControlItemIocCardSerialNumber.Location = new Point(0, 93);
            _layoutControlItemIocCardSerialNumber.Name = "_layoutControlItemIocCardSerialNumber";
            _layoutControlItemIocCardSerialNumber.Size = new Size(1043, 31);
            _layoutControlItemIocCardSerialNumber.Text = "IOC card serial number:";
            _layoutControlItemIocCardSerialNumber.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMonitoringStatus
            // 
            _layoutControlItemMonitoringStatus.Control = _labelControlMonitoringStatusValue;
            _layoutControlItemMonitoringStatus.CustomizationFormText = "Monitoring status:";
            _layoutControlItemMonitoringStatus.Location = new Point(0, 217);
            _layoutControlItemMonitoringStatus.Name = "_layoutControlItemMonitoringStatus";
            _layoutControlItemMonitoringStatus.Size = new Size(1043, 31);
            _layoutControlItemMonitoringStatus.Text = "Monitoring status:";
            _layoutControlItemMonitoringStatus.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemSlotId
            // 
            _layoutControlItemSlotId.Control = _labelControlSlotIdValue;
            _layoutControlItemSlotId.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemSlotId.CustomizationFormText = "Firmware compatibility";
            _layoutControlItemSlotId.Location = new Point(0, 124);
            _layoutControlItemSlotId.Name = "_layoutControlItemSlotId";
            _layoutControlItemSlotId.Size = new Size(1043, 31);
            _layoutControlItemSlotId.Text = "Slot ID:";
            _layoutControlItemSlotId.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemLicensingStatus
            // 
            _layoutControlItemLicensingStatus.Control = _labelControlLicensingStatusValue;
            _layoutControlItemLicensingStatus.ControlAlignment = ContentAlignment.TopLeft;
            _layoutControlItemLicensingStatus.CustomizationFormText = "Licensing status:";
            _layoutControlItemLicensingStatus.Location = new Point(0, 279);
            _layoutControlItemLicensingStatus.Name = "_layoutControlItemLicensingStatus";
            _layoutControlItemLicensingStatus.Size = new Size(1043, 31);
            _layoutControlItemLicensingStatus.Text = "Licensing status:";
            _layoutControlItemLicensingStatus.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMachineryProtectionConfiguration
            // 
            _layoutControlItemMachineryProtectionConfiguration.Control = _labelControlMachineryProtectionConfigurationValue;
            _layoutControlItemMachineryProtectionConfiguration.CustomizationFormText = "Machinery protection configuration:";
            _layoutControlItemMachineryProtectionConfiguration.Location = new Point(0, 186);
            _layoutControlItemMachineryProtectionConfiguration.Name = "_layoutControlItemMachineryProtectionConfiguration";
            _layoutControlItemMachineryProtectionConfiguration.Size = new Size(1043, 31);
            _layoutControlItemMachineryProtectionConfiguration.Text = "Machinery protection configuration:";
            _layoutControlItemMachineryProtectionConfiguration.TextSize = new Size(361, 23);
            // 
            // _emptySpaceItem1
            // 
            _emptySpaceItem1.AllowHotTrack = false;
            _emptySpaceItem1.CustomizationFormText = "emptySpaceItem";
            _emptySpaceItem1.Location = new Point(0, 392);
            _emptySpaceItem1.MaxSize = new Size(0, 18);
            _emptySpaceItem1.MinSize = new Size(191, 18);
            _emptySpaceItem1.Name = "_emptySpaceItem1";
            _emptySpaceItem1.Size = new Size(1087, 18);
            _emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem1.Text = "emptySpaceItem1";
            _emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // _layoutControlGroupNetwork
            // 
            _layoutControlGroupNetwork.CustomizationFormText = "Network";
            _layoutControlGroupNetwork.Items.AddRange(new BaseLayoutItem[] {
                _layoutControlItemIpAddress,
                _layoutControlItemConnectionsReached,
                _layoutControlItemNumberOfConnections,
                _layoutControlItemMacAddress});
            _layoutControlGroupNetwork.Location = new Point(0, 572);
            _layoutControlGroupNetwork.Name = "_layoutControlGroupNetwork";
            _layoutControlGroupNetwork.Size = new Size(1087, 206);
            _layoutControlGroupNetwork.Text = "Network";
            // 
            // _layoutControlItemIpAddress
            // 
            _layoutControlItemIpAddress.Control = _labelControlIpAddressValue;
            _layoutControlItemIpAddress.CustomizationFormText = "IP address:";
            _layoutControlItemIpAddress.Location = new Point(0, 0);
            _layoutControlItemIpAddress.Name = "_layoutControlItemIpAddress";
            _layoutControlItemIpAddress.Size = new Size(1043, 31);
            _layoutControlItemIpAddress.Text = "IP address:";
            _layoutControlItemIpAddress.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemConnectionsReached
            // 
            _layoutControlItemConnectionsReached.Control = _labelControlMaximumConnectionsReachedValue;
            _layoutControlItemConnectionsReached.CustomizationFormText = "Maximum number of connections reached:";
            _layoutControlItemConnectionsReached.Location = new Point(0, 62);
            _layoutControlItemConnectionsReached.Name = "_layoutControlItemConnectionsReached";
            _layoutControlItemConnectionsReached.Size = new Size(1043, 31);
            _layoutControlItemConnectionsReached.Text = "Maximum number of connections reached:";
            _layoutControlItemConnectionsReached.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemNumberOfConnections
            // 
            _layoutControlItemNumberOfConnections.Control = _labelControlNumberOfConnectionsValue;
            _layoutControlItemNumberOfConnections.CustomizationFormText = "Number of connections:";
            _layoutControlItemNumberOfConnections.Location = new Point(0, 93);
            _layoutControlItemNumberOfConnections.Name = "_layoutControlItemNumberOfConnections";
            _layoutControlItemNumberOfConnections.Size = new Size(1043, 31);
            _layoutControlItemNumberOfConnections.Text = "Number of connections:";
            _layoutControlItemNumberOfConnections.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMacAddress
            // 
            _layoutControlItemMacAddress.Control = _labelControlMacAddressValue;
            _layoutControlItemMacAddress.CustomizationFormText = "MAC address:";
            _layoutControlItemMacAddress.Location = new Point(0, 31);
            _layoutControlItemMacAddress.Name = "_layoutControlItemMacAddress";
            _layoutControlItemMacAddress.Size = new Size(1043, 31);
            _layoutControlItemMacAddress.Text = "MAC address:";
            _layoutControlItemMacAddress.TextSize = new Size(361, 23);
            // 
            // _emptySpaceItem2
            // 
            _emptySpaceItem2.AllowHotTrack = false;
            _emptySpaceItem2.CustomizationFormText = "emptySpaceItem";
            _emptySpaceItem2.Location = new Point(0, 778);
            _emptySpaceItem2.MaxSize = new Size(0, 18);
            _emptySpaceItem2.MinSize = new Size(191, 18);
            _emptySpaceItem2.Name = "_emptySpaceItem2";
            _emptySpaceItem2.Size = new Size(1087, 18);
            _emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem2.Text = "emptySpaceItem1";
            _emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // _layoutControlGroupDiagnostic
            // 
            _layoutControlGroupDiagnostic.CustomizationFormText = "Diagnostics";
            _layoutControlGroupDiagnostic.Items.AddRange(new BaseLayoutItem[] {
                m_layoutControlItemDiagnosticBit,
                _layoutControlItemIvpCpuLoad,
                _layoutControlItemSvpCpuLoad,
                _layoutControlItemProtectionTestButtonStatus,
                _layoutControlItemProtectionTestResults,
                _layoutControlItemProtectionTestResultsTime,
                _labelControlMonitoringDiagnosticBit});
            _layoutControlGroupDiagnostic.Location = new Point(0, 796);
            _layoutControlGroupDiagnostic.Name = "_layoutControlGroupDiagnostic";
            _layoutControlGroupDiagnostic.Size = new Size(1087, 299);
            _layoutControlGroupDiagnostic.Text = "Diagnostics";
            // 
            // m_layoutControlItemDiagnosticBit
            // 
            m_layoutControlItemDiagnosticBit.Control = _labelControlDiagnosticBitValue;
            m_layoutControlItemDiagnosticBit.CustomizationFormText = "Diagnostic bit";
            m_layoutControlItemDiagnosticBit.Location = new Point(0, 0);
            m_layoutControlItemDiagnosticBit.Name = "m_layoutControlItemDiagnosticBit";
            m_layoutControlItemDiagnosticBit.Size = new Size(1043, 31);
            m_layoutControlItemDiagnosticBit.Text = "Machinery protection diagnostics:";
            m_layoutControlItemDiagnosticBit.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemIvpCpuLoad
            // 
            _layoutControlItemIvpCpuLoad.Control = _labelControlIvpCpuLoadValue;
            _layoutControlItemIvpCpuLoad.CustomizationFormText = "IVP CPU load:";
            _layoutControlItemIvpCpuLoad.Location = new Point(0, 62);
            _layoutControlItemIvpCpuLoad.Name = "_layoutControlItemIvpCpuLoad";
            _layoutControlItemIvpCpuLoad.Size = new Size(1043, 31);
            _layoutControlItemIvpCpuLoad.Text = "IVP CPU load:";
            _layoutControlItemIvpCpuLoad.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemSvpCpuLoad
            // 
            _layoutControlItemSvpCpuLoad.Control = _labelControlSvpCpuLoadValue;
            _layoutControlItemSvpCpuLoad.CustomizationFormText = "SVP CPU load:";
            _layoutControlItemSvpCpuLoad.Location = new Point(0, 93);
            _layoutControlItemSvpCpuLoad.Name = "_layoutControlItemSvpCpuLoad";
            _layoutControlItemSvpCpuLoad.Size = new Size(1043, 31);
            _layoutControlItemSvpCpuLoad.Text = "SVP CPU load:";
            _layoutControlItemSvpCpuLoad.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemProtectionTestButtonStatus
            // 
            _layoutControlItemProtectionTestButtonStatus.Control = _labelControlProtectionTestButtonStatusValue;
            _layoutControlItemProtectionTestButtonStatus.CustomizationFormText = "Protection test button status:";
            _layoutControlItemProtectionTestButtonStatus.Location = new Point(0, 124);
            _layoutControlItemProtectionTestButtonStatus.Name = "_layoutControlItemProtectionTestButtonStatus";
            _layoutControlItemProtectionTestButtonStatus.Size = new Size(1043, 31);
            _layoutControlItemProtectionTestButtonStatus.Text = "Protection test button status:";
            _layoutControlItemProtectionTestButtonStatus.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemProtectionTestResults
            // 
            _layoutControlItemProtectionTestResults.Control = _labelProtectionTestResults;
            _layoutControlItemProtectionTestResults.CustomizationFormText = "Last protection test result:";
            _layoutControlItemProtectionTestResults.Location = new Point(0, 155);
            _layoutControlItemProtectionTestResults.Name = "_layoutControlItemProtectionTestResults";
            _layoutControlItemProtectionTestResults.Size = new Size(1043, 31);
            _layoutControlItemProtectionTestResults.Text = "Last protection test result:";
            _layoutControlItemProtectionTestResults.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemProtectionTestResultsTime
            // 
            _layoutControlItemProtectionTestResultsTime.Control = _labelControlProtectionTestResultTime;
            _layoutControlItemProtectionTestResultsTime.CustomizationFormText = "Time since last protection test:";
            _layoutControlItemProtectionTestResultsTime.Location = new Point(0, 186);
            _layoutControlItemProtectionTestResultsTime.Name = "_layoutControlItemProtectionTestResultsTime";
            _layoutControlItemProtectionTestResultsTime.Size = new Size(1043, 31);
            _layoutControlItemProtectionTestResultsTime.Text = "Time since last protection test:";
            _layoutControlItemProtectionTestResultsTime.TextSize = new Size(361, 23);
            // 
            // _labelControlMonitoringDiagnosticBit
            // 
            _labelControlMonitoringDiagnosticBit.Control = _labelControlMonitoringDiagnosticBitValue;
            _labelControlMonitoringDiagnosticBit.Location = new Point(0, 31);
            _labelControlMonitoringDiagnosticBit.Name = "_labelControlMonitoringDiagnosticBit";
            _labelControlMonitoringDiagnosticBit.Size = new Size(1043, 31);
            _labelControlMonitoringDiagnosticBit.Text = "Monitoring diagnostics:";
            _labelControlMonitoringDiagnosticBit.TextSize = new Size(361, 23);
            // 
            // _emptySpaceItem3
            // 
            _emptySpaceItem3.AllowHotTrack = false;
            _emptySpaceItem3.CustomizationFormText = "emptySpaceItem";
            _emptySpaceItem3.Location = new Point(0, 1095);
            _emptySpaceItem3.MaxSize = new Size(0, 18);
            _emptySpaceItem3.MinSize = new Size(191, 18);
            _emptySpaceItem3.Name = "_emptySpaceItem3";
            _emptySpaceItem3.Size = new Size(1087, 18);
            _emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem3.Text = "emptySpaceItem1";
            _emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // m_lctrolgrpTimeSynchronization
            // 
            m_lctrolgrpTimeSynchronization.CustomizationFormText = "Time synchronization";
            m_lctrolgrpTimeSynchronization.Items.AddRange(new BaseLayoutItem[] {
                m_layoutControlItemNtpServer,
                _layoutControlItemNtpSyncStatus});
            m_lctrolgrpTimeSynchronization.Location = new Point(0, 410);
            m_lctrolgrpTimeSynchronization.Name = "m_lctrolgrpTimeSynchronization";
            m_lctrolgrpTimeSynchronization.Size = new Size(1087, 144);
            m_lctrolgrpTimeSynchronization.Text = "Time Synchronization";
            // 
            // m_layoutControlItemNtpServer
            // 
            m_layoutControlItemNtpServer.Control = m_lblNtpServerValue;
            m_layoutControlItemNtpServer.CustomizationFormText = "NTP server:";
            m_layoutControlItemNtpServer.Location = new Point(0, 0);
            m_layoutControlItemNtpServer.Name = "m_layoutControlItemNtpServer";
            m_layoutControlItemNtpServer.Size = new Size(1043, 31);
            m_layoutControlItemNtpServer.Text = "NTP server:";
            m_layoutControlItemNtpServer.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemNtpSyncStatus
            // 
            _layoutControlItemNtpSyncStatus.Control = _labelControlNtpSyncStatusValue;
            _layoutControlItemNtpSyncStatus.CustomizationFormText = "NTP synchronized:";
            _layoutControlItemNtpSyncStatus.Location = new Point(0, 31);
            _layoutControlItemNtpSyncStatus.Name = "_layoutControlItemNtpSyncStatus";
            _layoutControlItemNtpSyncStatus.Size = new Size(1043, 31);
            _layoutControlItemNtpSyncStatus.Text = "NTP synchronized:";
            _layoutControlItemNtpSyncStatus.TextSize = new Size(361, 23);
            // 
            // _emptySpaceItem4
            // 
            _emptySpaceItem4.AllowHotTrack = false;
            _emptySpaceItem4.CustomizationFormText = "emptySpaceItem";
            _emptySpaceItem4.Location = new Point(0, 554);
            _emptySpaceItem4.MaxSize = new Size(0, 18);
            _emptySpaceItem4.MinSize = new Size(191, 18);
            _emptySpaceItem4.Name = "_emptySpaceItem4";
            _emptySpaceItem4.Size = new Size(1087, 18);
            _emptySpaceItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem4.Text = "emptySpaceItem1";
            _emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // _layoutControlGroupModulePnr
            // 
            _layoutControlGroupModulePnr.CustomizationFormText = "Firmware";
            _layoutControlGroupModulePnr.Items.AddRange(new BaseLayoutItem[] {
                _layoutControlItemFirmwarePnr,
                _layoutControlItemSafetyProcessorFirmware,
                _layoutControlItemMpc4SILCardFWPnrCrc,
                _layoutControlItemProtectionTestFirmwarePnr,
                _layoutControlItemRecoveryPnr,
                _layoutControlItemMonitoringFirmwarePnr});
            _layoutControlGroupModulePnr.Location = new Point(0, 1113);
            _layoutControlGroupModulePnr.Name = "_layoutControlGroupModulePnr";
            _layoutControlGroupModulePnr.Size = new Size(1087, 272);
            _layoutControlGroupModulePnr.Text = "Firmware";
            // 
            // _layoutControlItemFirmwarePnr
            // 
            _layoutControlItemFirmwarePnr.Control = _labelControlFirmwarePnrValue;
            _layoutControlItemFirmwarePnr.CustomizationFormText = "Monitoring firmware PNR:";
            _layoutControlItemFirmwarePnr.Location = new Point(0, 0);
            _layoutControlItemFirmwarePnr.Name = "_layoutControlItemFirmwarePnr";
            _layoutControlItemFirmwarePnr.Size = new Size(1043, 31);
            _layoutControlItemFirmwarePnr.Text = "Monitoring firmware PNR:";
            _layoutControlItemFirmwarePnr.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemSafetyProcessorFirmware
            // 
            _layoutControlItemSafetyProcessorFirmware.Control = _labelControlMpc4SILCardFPGAPnrCrcValue;
            _layoutControlItemSafetyProcessorFirmware.CustomizationFormText = Mpc4g2Texts.SilProgrammableLogic;
            _layoutControlItemSafetyProcessorFirmware.Location = new Point(0, 62);
            _layoutControlItemSafetyProcessorFirmware.Name = "_layoutControlItemSafetyProcessorFirmware";
            _layoutControlItemSafetyProcessorFirmware.Padding = new DevExpress.XtraLayout.Utils.Padding(24, 2, 2, 6);
            _layoutControlItemSafetyProcessorFirmware.Size = new Size(1043, 35);
            _layoutControlItemSafetyProcessorFirmware.Text = Mpc4g2Texts.SilProgrammableLogic;
            _layoutControlItemSafetyProcessorFirmware.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMpc4SILCardFWPnrCrc
            // 
            _layoutControlItemMpc4SILCardFWPnrCrc.Control = _labelControlSafetyProcessorFirmwareValue;
            _layoutControlItemMpc4SILCardFWPnrCrc.CustomizationFormText = "Safety processor firmware:";
            _layoutControlItemMpc4SILCardFWPnrCrc.Location = new Point(0, 31);
            _layoutControlItemMpc4SILCardFWPnrCrc.Name = "_layoutControlItemMpc4SILCardFWPnrCrc";
            _layoutControlItemMpc4SILCardFWPnrCrc.Padding = new DevExpress.XtraLayout.Utils.Padding(24, 2, 2, 2);
            _layoutControlItemMpc4SILCardFWPnrCrc.Size = new Size(1043, 31);
            _layoutControlItemMpc4SILCardFWPnrCrc.Text = "Safety processor firmware:";
            _layoutControlItemMpc4SILCardFWPnrCrc.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemProtectionTestFirmwarePnr
            // 
            _layoutControlItemProtectionTestFirmwarePnr.Control = _labelControlFirmwareProtectionTest;
            _layoutControlItemProtectionTestFirmwarePnr.CustomizationFormText = "Protection test firmware PNR:";
            _layoutControlItemProtectionTestFirmwarePnr.Location = new Point(0, 159);
            _layoutControlItemProtectionTestFirmwarePnr.Name = "_layoutControlItemProtectionTestFirmwarePnr";
            _layoutControlItemProtectionTestFirmwarePnr.Size = new Size(1043, 31);
            _layoutControlItemProtectionTestFirmwarePnr.Text = "Protection test firmware PNR:";
            _layoutControlItemProtectionTestFirmwarePnr.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemRecoveryPnr
            // 
            _layoutControlItemRecoveryPnr.Control = _labelControlRecoveryFirmwarePnr;
            _layoutControlItemRecoveryPnr.CustomizationFormText = "Recovery firmware PNR";
            _layoutControlItemRecoveryPnr.Location = new Point(0, 128);
            _layoutControlItemRecoveryPnr.Name = "_layoutControlItemRecoveryPnr";
            _layoutControlItemRecoveryPnr.Size = new Size(1043, 31);
            _layoutControlItemRecoveryPnr.Text = "Recovery firmware PNR:";
            _layoutControlItemRecoveryPnr.TextSize = new Size(361, 23);
            // 
            // _layoutControlItemMonitoringFirmwarePnr
            // 
            _layoutControlItemMonitoringFirmwarePnr.Control = _labelControlMonitoringFirmwarePnrValue;
            _layoutControlItemMonitoringFirmwarePnr.Location = new Point(0, 97);
            _layoutControlItemMonitoringFirmwarePnr.Name = "_layoutControlItemMonitoringFirmwarePnr";
            _layoutControlItemMonitoringFirmwarePnr.Size = new Size(1043, 31);
            _layoutControlItemMonitoringFirmwarePnr.Text = "Protection firmware PNR:";
            _layoutControlItemMonitoringFirmwarePnr.TextSize = new Size(361, 23);
            // 
            // _emptySpaceItem5
            // 
            _emptySpaceItem5.AllowHotTrack = false;
            _emptySpaceItem5.CustomizationFormText = "emptySpaceItem";
            _emptySpaceItem5.Location = new Point(0, 1430);
            _emptySpaceItem5.MaxSize = new Size(0, 18);
            _emptySpaceItem5.MinSize = new Size(191, 18);
            _emptySpaceItem5.Name = "_emptySpaceItem5";
            _emptySpaceItem5.Size = new Size(1087, 18);
            _emptySpaceItem5.SizeConstraintsType = SizeConstraintsType.Custom;
            _emptySpaceItem5.Text = "emptySpaceItem1";
            _emptySpaceItem5.TextSize = new Size(0, 0);
            // 
            // _simpleLabelItemUpdateTime
            // 
            _simpleLabelItemUpdateTime.AllowHotTrack = false;
            _simpleLabelItemUpdateTime.AppearanceItemCaption.Options.UseTextOptions = true;
            _simpleLabelItemUpdateTime.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            _simpleLabelItemUpdateTime.CustomizationFormText = "Update time";
            _simpleLabelItemUpdateTime.Location = new Point(0, 1385);
            _simpleLabelItemUpdateTime.Name = "_simpleLabelItemUpdateTime";
            _simpleLabelItemUpdateTime.Size = new Size(1087, 45);
            _simpleLabelItemUpdateTime.Text = "Update time";
            _simpleLabelItemUpdateTime.TextAlignMode = TextAlignModeItem.CustomSize;
            _simpleLabelItemUpdateTime.TextSize = new Size(92, 37);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = _labelControlMonitoringFirmwarePnrValue;
            layoutControlItem1.Location = new Point(0, 23);
            layoutControlItem1.Name = "_layoutControlItemMonitoringFirmwarePnr";
            layoutControlItem1.Size = new Size(900, 23);
            layoutControlItem1.TextSize = new Size(302, 19);
            // 
            // Mpc4g2SilDeviceOverviewPane
            // 
            AutoScaleDimensions = new SizeF(11F, 24F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_layoutControlMain);
            Margin = new Padding(6, 6, 6, 6);
            Name = "Mpc4g2SilDeviceOverviewPane";
            Size = new Size(1153, 1418);
            ((ISupportInitialize)_layoutControlMain).EndInit();
            _layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)_layoutControlGroupMain).EndInit();
            ((ISupportInitialize)_layoutControlGroupGlobalInformation).EndInit();
            ((ISupportInitialize)_layoutControlItemOperatingMode).EndInit();
            ((ISupportInitialize)_layoutControlItemFirmwareCompatiblity).EndInit();
            ((ISupportInitialize)_layoutControlItemMpc4Pnr).EndInit();
            ((ISupportInitialize)_layoutControlItemIocCardPnr).EndInit();
            ((ISupportInitialize)_layoutControlItemMpc4CardSerialNumber).EndInit();
            ((ISupportInitialize)_layoutControlItemIocCardSerialNumber).EndInit();
            ((ISupportInitialize)_layoutControlItemMonitoringStatus).EndInit();
            ((ISupportInitialize)_layoutControlItemSlotId).EndInit();
            ((ISupportInitialize)_layoutControlItemLicensingStatus).EndInit();
            ((ISupportInitialize)_layoutControlItemMachineryProtectionConfiguration).EndInit();
            ((ISupportInitialize)_emptySpaceItem1).EndInit();
            ((ISupportInitialize)_layoutControlGroupNetwork).EndInit();
            ((ISupportInitialize)_layoutControlItemIpAddress).EndInit();
            ((ISupportInitialize)_layoutControlItemConnectionsReached).EndInit();
            ((ISupportInitialize)_layoutControlItemNumberOfConnections).EndInit();
            ((ISupportInitialize)_layoutControlItemMacAddress).EndInit();
            ((ISupportInitialize)_emptySpaceItem2).EndInit();
            ((ISupportInitialize)_layoutControlGroupDiagnostic).EndInit();
            ((ISupportInitialize)m_layoutControlItemDiagnosticBit).EndInit();
            ((ISupportInitialize)_layoutControlItemIvpCpuLoad).EndInit();
            ((ISupportInitialize)_layoutControlItemSvpCpuLoad).EndInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestButtonStatus).EndInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestResults).EndInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestResultsTime).EndInit();
            ((ISupportInitialize)_labelControlMonitoringDiagnosticBit).EndInit();
            ((ISupportInitialize)_emptySpaceItem3).EndInit();
            ((ISupportInitialize)m_lctrolgrpTimeSynchronization).EndInit();
            ((ISupportInitialize)m_layoutControlItemNtpServer).EndInit();
            ((ISupportInitialize)_layoutControlItemNtpSyncStatus).EndInit();
            ((ISupportInitialize)_emptySpaceItem4).EndInit();
            ((ISupportInitialize)_layoutControlGroupModulePnr).EndInit();
            ((ISupportInitialize)_layoutControlItemFirmwarePnr).EndInit();
            ((ISupportInitialize)_layoutControlItemSafetyProcessorFirmware).EndInit();
            ((ISupportInitialize)_layoutControlItemMpc4SILCardFWPnrCrc).EndInit();
            ((ISupportInitialize)_layoutControlItemProtectionTestFirmwarePnr).EndInit();
            ((ISupportInitialize)_layoutControlItemRecoveryPnr).EndInit();
            ((ISupportInitialize)_layoutControlItemMonitoringFirmwarePnr).EndInit();
            ((ISupportInitialize)_emptySpaceItem5).EndInit();
            ((ISupportInitialize)_simpleLabelItemUpdateTime).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
