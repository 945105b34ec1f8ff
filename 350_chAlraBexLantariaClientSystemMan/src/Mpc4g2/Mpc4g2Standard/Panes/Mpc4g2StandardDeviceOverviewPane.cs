/*
 * Shows a live overview of one device node in a WinForms pane: identity and firmware data,
 * operating and lock state, network, diagnostics, time synchronisation and module part numbers.
 * Assigning a node through SystemManagerNodes clears every label, then hands work to
 * MonitoredTask.ExecuteTask. That work drops the previous info getter and endpoint subscription,
 * builds a new getter from the node's main-service endpoints, and starts acquisition only when an
 * endpoint exists. The getter's status, compatibility, NTP, version and update-time events feed
 * setters that marshal onto the UI thread and format values into labels. Endpoint changes later
 * start or stop acquisition. A static lock guards the node and getter across these paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Standard;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Winform;
using ch.AlraBex.Lantaria.Xnp;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Threading;
using TimeSpan = System.TimeSpan;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.Panes
{
  /// <summary>
  /// Pane bound to at most one IMpc4g2DeviceNode; Descriptor at the end of the class registers it
  /// and creates instances.
  /// </summary>
  public class Mpc4g2StandardDeviceOverviewPane : SystemManagerNodePane
  {
    #region Constructors

    /// <summary>
    /// InitializeComponent must run first because it creates every label that ResetAllInfo writes
    /// to.
    /// </summary>
    public Mpc4g2StandardDeviceOverviewPane()
    {
      InitializeComponent();
      ResetAllInfo();
      // The question icon stays for the pane's lifetime, because no other method in this class
      // sets the operating-mode label's image.
      _labelControlOperatingModeValue.ImageOptions.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// The info getter is disposed whether or not disposing is true. Any exception from it is
    /// logged at debug level and swallowed, so the endpoint unsubscription and base disposal still
    /// run.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      if (_deviceInfoGetter != null)
      {
        try
        {
          _deviceInfoGetter.Dispose();
        }
        catch (Exception ex)
        {
          _logger.Debug(ex,
                        "Device info getter: Exception occurred while disposing the device. Probably because already disposing.");
        }
      }


      if (disposing)
      {
        if (_deviceNode != null)
        {
          // Detaches from the main service so later endpoint changes no longer call into this
          // pane's controls.
          _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
        }

        components?.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Attributes

    /// <summary>
    /// Static, so it is shared by every instance of this pane and node swaps in different panes
    /// serialise against each other.
    /// </summary>
    private static readonly Object _lock = new Object();
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(Mpc4g2StandardDeviceOverviewPane).FullName);
    /// <summary>
    /// Node currently shown, or null. It is replaced only inside SetDeviceInformation while holding
    /// _lock.
    /// </summary>
    private IMpc4g2DeviceNode _deviceNode;
    /// <summary>
    /// Created anew for each non-null node assigned. It is disposed when the node is replaced or
    /// the pane is disposed.
    /// </summary>
    private Mpc4g2StandardDeviceInfoGetter _deviceInfoGetter;
    private System.ComponentModel.IContainer components;

    #endregion

    #region Properties

    /// <summary>
    /// Every instance reports the same lazily created Descriptor singleton.
    /// </summary>
    public override IPaneDescriptor PaneType
    {
      get
      {
        return Descriptor.Instance;
      }
    }

    public override ISystemManagerNode[] SystemManagerNodes
    {
      get
      {
        // Read under the same lock as the swap in SetDeviceInformation. Callers therefore see
        // either the old node or the new one, as a fresh array of zero or one element.
        lock (_lock)
        {
          return _deviceNode == null ? new ISystemManagerNode[0] : new ISystemManagerNode[] { _deviceNode };
        }
      }
      set
      {
        // Only zero or one node is accepted; two or more throw. A null array fails earlier, at
        // value.Length.
        if (value.Length > 1)
        {
          throw new ArgumentException();
        }

        // An element that is not an IMpc4g2DeviceNode is treated like an empty array, so the pane
        // is cleared and left unbound.
        var deviceNode = value.Any() ? value[0] as IMpc4g2DeviceNode : null;
        SetDeviceInformation(deviceNode);
      }
    }

    #endregion

    #region Events handlers

    #region Methods

    /// <summary>
    /// Rebinds the pane to deviceNode, or unbinds it when deviceNode is null. Calling it again with
    /// the same node rebuilds the getter from scratch.
    /// </summary>
    private void SetDeviceInformation(IMpc4g2DeviceNode deviceNode)
    {
      // Runs before the task so stale values from the previous node disappear at once, even though
      // the rebinding completes later.
      ResetAllInfo();
      MonitoredTask.ExecuteTask(() =>
      {
        lock (_lock)
        {
          if (_deviceNode != null)
          {
            try
            {
              // Unsubscribes before disposing so the endpoint handler is not called for a node
              // that is being replaced.
              _deviceNode.NetworkNode.MainService.EndPointsChanged -= OnDeviceMainServiceEndPointsChanged;
              _deviceInfoGetter?.Dispose();
            }
            catch (Exception e)
            {
              _logger.Error(e, "Device info getter: Exception occurred while disposing the device.");
            }
          }

          _deviceNode = deviceNode;

          if (_deviceNode != null)
          {
            // The getter is built from the endpoint list as it stands now, plus the response
            // factory and the node's serial number. Nothing is sent until StartGettingInformation
            // is called.
            _deviceInfoGetter = new Mpc4g2StandardDeviceInfoGetter(_deviceNode.NetworkNode.MainService.EndPoints, Mpc4g2MessageFactory.ResponseFactory, _deviceNode.NetworkNode.SerialNumber);

            // Subscribing and starting run on the UI thread, because the event handlers write to
            // controls.
            this.InvokeIfRequired(() =>
            {
              var endPoints = deviceNode.NetworkNode.MainService.EndPoints;
              // With no endpoints the getter stays idle and unsubscribed.
              // OnDeviceMainServiceEndPointsChanged starts it once an endpoint appears. The IP
              // label shows only the first endpoint's address.
              if (endPoints.Any())
              {
                _deviceInfoGetter.StatusReceived += OnStatusReceived;
                _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
                _deviceInfoGetter.NtpConfigurationReceived += OnNtpConfigurationReceived;
                _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
                _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
                _deviceInfoGetter.StartGettingInformation();
                _labelControlIpAddressValue.Text = endPoints.First().Address.ToString();
              }
            });

            // Hooked up only after _deviceInfoGetter exists, so the endpoint handler always finds
            // a getter for the current node.
            _deviceNode.NetworkNode.MainService.EndPointsChanged += OnDeviceMainServiceEndPointsChanged;
          }
        }
      }, "MPC-4 standard device node information.");
    }

    /// <summary>
    /// Marshals a single text assignment onto the UI thread. It is used for the NTP server label.
    /// </summary>
    private void SetText(Control label, String text)
    {
      this.InvokeIfRequired(() => label.Text = text);
    }

    /// <summary>
    /// The text goes to the label passed in, but the icon always goes to the firmware compatibility
    /// label. The only caller passes that same label.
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
    /// Looks the component up by its XML identifier and shows its Version, or NotAvailable when the
    /// device did not report it. It does not marshal, so it must be called on the UI thread.
    /// </summary>
    private static void SetDeviceVersionText(DevExpress.XtraEditors.LabelControl label, String componentId, XnpDeviceVersions devicesConfiguration)
    {
      label.Text =
        devicesConfiguration.Components.Contains(componentId)
          ? devicesConfiguration.Components[componentId].Version
          : Properties.Resources.NotAvailable;
    }

    /// <summary>
    /// Fills nine labels from one versions message. Part numbers, the MAC address and both serial
    /// numbers all come from the component list. Any component missing from a message reverts its
    /// label to NotAvailable.
    /// </summary>
    private void SetDeviceVersions(XnpDeviceVersions deviceVersions)
    {
      this.InvokeIfRequired(() =>
      {
        SetDeviceVersionText(_labelControlMpc4CardPnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2Pnr), deviceVersions);
        SetDeviceVersionText(_labelControlIocCardPnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.IocPnr), deviceVersions);
        SetDeviceVersionText(_labelControlFirmwarePnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2OperationalFwPnr), deviceVersions);
        SetDeviceVersionText(_labelControlRecoveryFirmwarePnr, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2RecoveryFwPnr), deviceVersions);
        SetDeviceVersionText(_labelControlMonitoringFirmwarePnrValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2CondMonitoringFwPnr), deviceVersions);
        SetDeviceVersionText(_labelControlFirmwareProtectionTest, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2ProtectionTestFwPnr), deviceVersions);
        SetDeviceVersionText(_labelControlMacAddressValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2MacAddr), deviceVersions);
        SetDeviceVersionText(_labelControlMpc4CardSerialNumberValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.Mpc4g2Snr), deviceVersions);
        SetDeviceVersionText(_labelControlIocCardSerialNumberValue, ModuleVersions.GetXmlComponentIdentifier(ComponentId.IocSnr), deviceVersions);
      });
    }

    /// <summary>
    /// Writes every status-derived label in one UI-thread pass. Firmware compatibility is also set
    /// by SetFirmwareCompatibility, so whichever event arrives last decides that label.
    /// </summary>
    private void SetStatus(Mpc4g2StandardDeviceStatus status)
    {
      this.InvokeIfRequired(() =>
      {
        _labelControlFirmwareCompatiblityValue.Text = status.IsFirmwareCompatible.ToLocalizedString();
        _labelControlFirmwareCompatiblityValue.ImageOptions.Image = CompatibilityResultHelper.GetFirmwareCompatibilityIcon(status.IsFirmwareCompatible);
        // Joins the mode text and the lock state with " | ", for example "<mode> | Locked" when
        // UnlockButtonStatus is false.
        _labelControlOperatingModeValue.Text = Mpc4g2StandardDeviceStatusHelper.GetOperatingModeText(status.OperatingMode) + " | " + (status.UnlockButtonStatus ? Properties.Resources.Unlocked : Properties.Resources.Locked);
        // The tooltip stacks three lines: the mode help text for this status, the lock procedure
        // and the unlock procedure.
        _labelControlOperatingModeValue.ToolTip = DeviceStatusHelper.GetOperatingModeHelpText(status) + Environment.NewLine + Packages.Vm600.LockStatus.LockProcedureText + Environment.NewLine + Packages.Vm600.LockStatus.UnlockProcedureText;
        _labelControlMonitoringStatusValue.Text = status.MonitoringOperatingMode.GetLocalizedString();
        _labelControlSlotIdValue.Text = status.SlotId.ToString("0X");
        _labelControlLicensingStatusValue.Text = status.LicensingStatus.GetLocalizedString();
        _labelControlMachineryProtectionConfigurationValue.Text = GetMachineryProtectionConfigurationText(status);
        // Connection count and CPU load use LantariaCultureInfo.CurrentCulture, so separators
        // follow the application's culture.
        _labelControlNumberOfConnectionsValue.Text = status.NumberOfConnections.ToString(LantariaCultureInfo.CurrentCulture);
        _labelControlMaximumConnectionsReachedValue.Text = status.MaxNumberOfConnectionsReached ? Properties.Resources.Yes : Properties.Resources.No;
        _labelControlNtpSyncStatusValue.Text = status.NtpSynchronized ? Properties.Resources.Yes : Properties.Resources.No;
        _labelControlDiagnosticBitValue.Text = DeviceStatusHelper.GetMachineryProtectionDiagnosticsText(status);
        _labelControlMonitoringDiagnosticBitValue.Text = GetMonitoringDiagnosticMessage(status.MonitoringDiagnosticBit);
        // Shows one decimal and a percent sign. A load of 12.34 becomes "12.3 %" where the culture
        // uses a dot separator.
        _labelControlSivpCpuLoadValue.Text = status.SivpCpuLoad.ToString(@"0.0", LantariaCultureInfo.CurrentCulture) + @" %";
        _labelControlProtectionTestButtonStatusValue.Text = status.ProtectionTestButtonStatus ? Properties.Resources.Active : Properties.Resources.Inactive;
        _labelProtectionTestResults.Text = GetProtectionTestMessage(status.ProtectionTestTimeLastResult);
        // UInt32.MaxValue means the test has never run. Any other value is seconds since the last
        // run, so 3725 displays as "01:02:05".
        _labelControlProtectionTestResultTime.Text = Equals(status.ProtectionTestTimeSinceLastRun, UInt32.MaxValue) ? Properties.Resources.ProtectionTest_NeverExecuted : TimeSpan.FromSeconds(status.ProtectionTestTimeSinceLastRun).ToString();
      });
    }

    /// <summary>
    /// Passes both the raw code and its text to DeviceStatusHelper.GetDiagnosticMessage.
    /// GetMonitoringDiagnosticMessage below works the same way with the monitoring status text.
    /// </summary>
    private static String GetProtectionTestMessage(UInt32 protectionTestCode)
    {
      return DeviceStatusHelper.GetDiagnosticMessage(protectionTestCode, DeviceStatusHelper.GetProtectionTestText(protectionTestCode));
    }

    private static String GetMonitoringDiagnosticMessage(UInt32 statusCode)
    {
      return DeviceStatusHelper.GetDiagnosticMessage(statusCode, DeviceStatusHelper.GetMonitoringDiagnosticStatus(statusCode));
    }

    /// <summary>
    /// Lists the NTP addresses when IsNtpEnabled reports true on the address set, otherwise shows
    /// Disabled.
    /// </summary>
    private void SetNtpConfiguration(NtpConfiguration ntpConfiguration)
    {
      SetText(m_lblNtpServerValue, ntpConfiguration.NtpIpAddresses.IsNtpEnabled() ? ntpConfiguration.NtpIpAddressesString(true) : Properties.Resources.Disabled);
    }

    /// <summary>
    /// Only the Configured state includes the signature time, converted to local time, and the CRC.
    /// The CRC is formatted as eight uppercase hex digits, so 0x1A2B becomes "00001A2B". Every
    /// other state shows its localized name.
    /// </summary>
    private static string GetMachineryProtectionConfigurationText(Mpc4g2StandardDeviceStatus deviceStatus)
    {
      if (deviceStatus.ProtectionConfigurationStatus == Mpc4g2ConfigurationStatus.Configured)
      {
        return String.Format(Packages.Vm600.Mpc4g2.ConfiguredWithTimeAndCRC,
          deviceStatus.ConfigurationSignatureTime.ToLocalTime(),
          $@"{deviceStatus.ConfigurationSignatureCrc:X8}");
      }

      return deviceStatus.ProtectionConfigurationStatus.GetLocalizedString();
    }


    /// <summary>
    /// Returns the pane to its unbound look. Every value label shows NotAvailable, the
    /// compatibility icon is removed and the update caption says not updated. A label added to the
    /// layout needs a line here too, or it keeps stale data across node changes.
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
        _labelControlSivpCpuLoadValue.Text = Properties.Resources.NotAvailable;
        _labelControlProtectionTestButtonStatusValue.Text = Properties.Resources.NotAvailable;
        _labelProtectionTestResults.Text = Properties.Resources.NotAvailable;
        _labelControlProtectionTestResultTime.Text = Properties.Resources.NotAvailable;
        _labelControlMonitoringDiagnosticBitValue.Text = Properties.Resources.NotAvailable;
        _labelControlFirmwarePnrValue.Text = Properties.Resources.NotAvailable;
        _labelControlRecoveryFirmwarePnr.Text = Properties.Resources.NotAvailable;
        _labelControlFirmwareProtectionTest.Text = Properties.Resources.NotAvailable;
        _labelControlMonitoringFirmwarePnrValue.Text = Properties.Resources.NotAvailable;
        _simpleLabelItemUpdateTime.Text = Properties.Resources.UpdateTimeNotUpdatedYet;
      });
    }
    #endregion

    #region Events

    /// <summary>
    /// Runs on the UI thread and under _lock, so it cannot interleave with a node swap in
    /// SetDeviceInformation.
    /// </summary>
    private void OnDeviceMainServiceEndPointsChanged(INetworkNodeService sender, EventArgs args)
    {
      this.InvokeIfRequired(() =>
      {
        lock (_lock)
        {
          // Events from a main service that no longer belongs to the bound node are ignored, as
          // are events arriving while no node is bound.
          if (_deviceNode == null || !ReferenceEquals(_deviceNode.NetworkNode.MainService, sender))
          {
            return;
          }

          var endPoints = _deviceNode.NetworkNode.MainService.EndPoints;
          if (endPoints.Any())
          {
            // AcquisitionRunning guards against subscribing the handlers twice when endpoints
            // change while acquisition is already running.
            if (!_deviceInfoGetter.AcquisitionRunning)
            {
              _deviceInfoGetter.StatusReceived += OnStatusReceived;
              _deviceInfoGetter.CompatibilityResultReceived += OnCompatibilityResultReceived;
              _deviceInfoGetter.NtpConfigurationReceived += OnNtpConfigurationReceived;
              _deviceInfoGetter.DeviceVersionsReceived += OnDeviceVersionsReceived;
              _deviceInfoGetter.UpdateTimeChanged += OnUpdateTimeChanged;
              _deviceInfoGetter.StartGettingInformation();
            }

            // The IP label is refreshed on every change with endpoints, even when acquisition was
            // already running.
            _labelControlIpAddressValue.Text = endPoints.First().Address.ToString();
          }
          else
          {
            // Losing every endpoint stops acquisition and detaches the handlers. The getter is
            // kept, so a later endpoint can restart it.
            if (_deviceInfoGetter.AcquisitionRunning)
            {
              _deviceInfoGetter.StatusReceived -= OnStatusReceived;
              _deviceInfoGetter.CompatibilityResultReceived -= OnCompatibilityResultReceived;
              _deviceInfoGetter.NtpConfigurationReceived -= OnNtpConfigurationReceived;
              _deviceInfoGetter.DeviceVersionsReceived -= OnDeviceVersionsReceived;
              _deviceInfoGetter.UpdateTimeChanged -= OnUpdateTimeChanged;
              _deviceInfoGetter.StopGettingInformation();
            }

            ResetAllInfo();
          }
        }
      });
    }

    /// <summary>
    /// The getter event handlers below only unwrap args.Data and pass it to a setter. Each setter
    /// does its own UI-thread marshalling.
    /// </summary>
    private void OnDeviceVersionsReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<XnpDeviceVersions> args)
    {
      SetDeviceVersions(args.Data);
    }

    private void OnStatusReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<Mpc4g2StandardDeviceStatus> args)
    {
      SetStatus(args.Data);
    }

    private void OnNtpConfigurationReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<NtpConfiguration> args)
    {
      SetNtpConfiguration(args.Data);
    }

    private void OnCompatibilityResultReceived(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<CompatibilityResult> args)
    {
      SetFirmwareCompatibility(_labelControlFirmwareCompatiblityValue, args.Data);
    }

    /// <summary>
    /// The reported time is converted to local time and inserted into the UpdateTime resource
    /// format.
    /// </summary>
    private void OnUpdateTimeChanged(DeviceInfoGetter sender, ch.AlraBex.Lantaria.EventArgs<DateTime> args)
    {
      this.InvokeIfRequired(() => _simpleLabelItemUpdateTime.Text = String.Format(Properties.Resources.UpdateTime, args.Data.ToLocalTime()));
    }

    #endregion

    #endregion

    #region Generated code

    /// <summary>
    /// Designer-built layout. It creates the value labels and places their layout items into the
    /// Global information, Time Synchronization, Network, Diagnostic and Device Module PNR groups.
    /// Spacers sit between the groups and the update-time caption sits above the last spacer. The
    /// placeholder texts "labelControl1" never show, because the constructor calls ResetAllInfo
    /// right after this.
    /// </summary>
    private void InitializeComponent()
    {
      this._layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
      this._labelControlOperatingModeValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlFirmwareCompatiblityValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlIpAddressValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMaximumConnectionsReachedValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlNumberOfConnectionsValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlDiagnosticBitValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlSivpCpuLoadValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlNtpSyncStatusValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMonitoringStatusValue = new DevExpress.XtraEditors.LabelControl();
      this.m_lblNtpServerValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlIocCardPnrValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMacAddressValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlFirmwarePnrValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMpc4CardSerialNumberValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMpc4CardPnrValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlIocCardSerialNumberValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlProtectionTestButtonStatusValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlFirmwareProtectionTest = new DevExpress.XtraEditors.LabelControl();
      this._labelProtectionTestResults = new DevExpress.XtraEditors.LabelControl();
      this._labelControlProtectionTestResultTime = new DevExpress.XtraEditors.LabelControl();
      this._labelControlRecoveryFirmwarePnr = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMonitoringFirmwarePnrValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlMonitoringDiagnosticBitValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlSlotIdValue = new DevExpress.XtraEditors.LabelControl();
      this._labelControlLicensingStatusValue = new DevExpress.XtraEditors.LabelControl();
      this._layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
      this._layoutControlGroupGlobalInformation = new DevExpress.XtraLayout.LayoutControlGroup();
      this._layoutControlItemOperatingMode = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemFirmwareCompatiblity = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemMpc4Pnr = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemIocCardPnr = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemMpc4CardSerialNumber = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemIocCardSerialNumber = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemMonitoringStatus = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemSlotId = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemLicensingStatus = new DevExpress.XtraLayout.LayoutControlItem();
      this._emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this._layoutControlGroupNetwork = new DevExpress.XtraLayout.LayoutControlGroup();
      this._layoutControlItemIpAddress = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemConnectionsReached = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemNumberOfConnections = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemMacAddress = new DevExpress.XtraLayout.LayoutControlItem();
      this._emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this._layoutControlGroupDiagnostic = new DevExpress.XtraLayout.LayoutControlGroup();
      this.m_layoutControlItemDiagnosticBit = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemSivpCpuLoad = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemProtectionTestButtonStatus = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemProtectionTestResults = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemProtectionTestResultsTime = new DevExpress.XtraLayout.LayoutControlItem();
      this._labelControlMonitoringDiagnosticBit = new DevExpress.XtraLayout.LayoutControlItem();
      this._emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.m_lctrolgrpTimeSynchronization = new DevExpress.XtraLayout.LayoutControlGroup();
      this.m_layoutControlItemNtpServer = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemNtpSyncStatus = new DevExpress.XtraLayout.LayoutControlItem();
      this._emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
      this._layoutControlGroupModulePnr = new DevExpress.XtraLayout.LayoutControlGroup();
      this._layoutControlItemFirmwarePnr = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemProtectionTestFirmwarePnr = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemRecoveryPnr = new DevExpress.XtraLayout.LayoutControlItem();
      this._layoutControlItemMonitoringFirmwarePnr = new DevExpress.XtraLayout.LayoutControlItem();
      this._emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
      this._simpleLabelItemUpdateTime = new DevExpress.XtraLayout.SimpleLabelItem();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this._labelControlMachineryProtectionConfigurationValue = new DevExpress.XtraEditors.LabelControl();
      this._layoutControlItemMachineryProtectionConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlMain)).BeginInit();
      this._layoutControlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupGlobalInformation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemOperatingMode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemFirmwareCompatiblity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMpc4Pnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIocCardPnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMpc4CardSerialNumber)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIocCardSerialNumber)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMonitoringStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemSlotId)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemLicensingStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupNetwork)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIpAddress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemConnectionsReached)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemNumberOfConnections)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMacAddress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupDiagnostic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_layoutControlItemDiagnosticBit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemSivpCpuLoad)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestButtonStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestResults)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestResultsTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._labelControlMonitoringDiagnosticBit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_lctrolgrpTimeSynchronization)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_layoutControlItemNtpServer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemNtpSyncStatus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupModulePnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemFirmwarePnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestFirmwarePnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemRecoveryPnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMonitoringFirmwarePnr)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._simpleLabelItemUpdateTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMachineryProtectionConfiguration)).BeginInit();
      this.SuspendLayout();
      // 
      // _layoutControlMain
      // 
      this._layoutControlMain.AllowCustomization = false;
      this._layoutControlMain.Controls.Add(this._labelControlOperatingModeValue);
      this._layoutControlMain.Controls.Add(this._labelControlFirmwareCompatiblityValue);
      this._layoutControlMain.Controls.Add(this._labelControlIpAddressValue);
      this._layoutControlMain.Controls.Add(this._labelControlMaximumConnectionsReachedValue);
      this._layoutControlMain.Controls.Add(this._labelControlNumberOfConnectionsValue);
      this._layoutControlMain.Controls.Add(this._labelControlDiagnosticBitValue);
      this._layoutControlMain.Controls.Add(this._labelControlSivpCpuLoadValue);
      this._layoutControlMain.Controls.Add(this._labelControlNtpSyncStatusValue);
      this._layoutControlMain.Controls.Add(this._labelControlMonitoringStatusValue);
      this._layoutControlMain.Controls.Add(this.m_lblNtpServerValue);
      this._layoutControlMain.Controls.Add(this._labelControlIocCardPnrValue);
      this._layoutControlMain.Controls.Add(this._labelControlMacAddressValue);
      this._layoutControlMain.Controls.Add(this._labelControlFirmwarePnrValue);
      this._layoutControlMain.Controls.Add(this._labelControlMpc4CardSerialNumberValue);
      this._layoutControlMain.Controls.Add(this._labelControlMpc4CardPnrValue);
      this._layoutControlMain.Controls.Add(this._labelControlIocCardSerialNumberValue);
      this._layoutControlMain.Controls.Add(this._labelControlProtectionTestButtonStatusValue);
      this._layoutControlMain.Controls.Add(this._labelControlFirmwareProtectionTest);
      this._layoutControlMain.Controls.Add(this._labelProtectionTestResults);
      this._layoutControlMain.Controls.Add(this._labelControlProtectionTestResultTime);
      this._layoutControlMain.Controls.Add(this._labelControlRecoveryFirmwarePnr);
      this._layoutControlMain.Controls.Add(this._labelControlMonitoringFirmwarePnrValue);
      this._layoutControlMain.Controls.Add(this._labelControlMonitoringDiagnosticBitValue);
      this._layoutControlMain.Controls.Add(this._labelControlSlotIdValue);
      this._layoutControlMain.Controls.Add(this._labelControlLicensingStatusValue);
      this._layoutControlMain.Controls.Add(this._labelControlMachineryProtectionConfigurationValue);
      this._layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this._layoutControlMain.Location = new System.Drawing.Point(0, 0);
      this._layoutControlMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._layoutControlMain.Name = "_layoutControlMain";
      this._layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(983, 285, 2334, 1561);
      this._layoutControlMain.OptionsView.AlwaysScrollActiveControlIntoView = false;
      this._layoutControlMain.Root = this._layoutControlGroupMain;
      this._layoutControlMain.Size = new System.Drawing.Size(944, 1182);
      this._layoutControlMain.TabIndex = 1;
      this._layoutControlMain.Text = "_layoutControlMain";
      // 
      // _labelControlOperatingModeValue
      // 
      this._labelControlOperatingModeValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlOperatingModeValue.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this._labelControlOperatingModeValue.Location = new System.Drawing.Point(338, 171);
      this._labelControlOperatingModeValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlOperatingModeValue.Name = "_labelControlOperatingModeValue";
      this._labelControlOperatingModeValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlOperatingModeValue.StyleController = this._layoutControlMain;
      this._labelControlOperatingModeValue.TabIndex = 5;
      this._labelControlOperatingModeValue.Text = "labelControl1";
      // 
      // _labelControlFirmwareCompatiblityValue
      // 
      this._labelControlFirmwareCompatiblityValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlFirmwareCompatiblityValue.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this._labelControlFirmwareCompatiblityValue.Location = new System.Drawing.Point(338, 240);
      this._labelControlFirmwareCompatiblityValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlFirmwareCompatiblityValue.Name = "_labelControlFirmwareCompatiblityValue";
      this._labelControlFirmwareCompatiblityValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlFirmwareCompatiblityValue.StyleController = this._layoutControlMain;
      this._labelControlFirmwareCompatiblityValue.TabIndex = 6;
      this._labelControlFirmwareCompatiblityValue.Text = "labelControl1";
      // 
      // _labelControlIpAddressValue
      // 
      this._labelControlIpAddressValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlIpAddressValue.Location = new System.Drawing.Point(338, 474);
      this._labelControlIpAddressValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlIpAddressValue.Name = "_labelControlIpAddressValue";
      this._labelControlIpAddressValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlIpAddressValue.StyleController = this._layoutControlMain;
      this._labelControlIpAddressValue.TabIndex = 11;
      this._labelControlIpAddressValue.Text = "labelControl1";
      // 
      // _labelControlMaximumConnectionsReachedValue
      // 
      this._labelControlMaximumConnectionsReachedValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlMaximumConnectionsReachedValue.Location = new System.Drawing.Point(338, 520);
      this._labelControlMaximumConnectionsReachedValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlMaximumConnectionsReachedValue.Name = "_labelControlMaximumConnectionsReachedValue";
      this._labelControlMaximumConnectionsReachedValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlMaximumConnectionsReachedValue.StyleController = this._layoutControlMain;
      this._labelControlMaximumConnectionsReachedValue.TabIndex = 12;
      this._labelControlMaximumConnectionsReachedValue.Text = "labelControl1";
      // 
      // _labelControlNumberOfConnectionsValue
      // 
      this._labelControlNumberOfConnectionsValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlNumberOfConnectionsValue.Location = new System.Drawing.Point(338, 543);
      this._labelControlNumberOfConnectionsValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlNumberOfConnectionsValue.Name = "_labelControlNumberOfConnectionsValue";
      this._labelControlNumberOfConnectionsValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlNumberOfConnectionsValue.StyleController = this._layoutControlMain;
      this._labelControlNumberOfConnectionsValue.TabIndex = 13;
      this._labelControlNumberOfConnectionsValue.Text = "labelControl1";
      // 
      // _labelControlDiagnosticBitValue
      // 
      this._labelControlDiagnosticBitValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlDiagnosticBitValue.Location = new System.Drawing.Point(338, 637);
      this._labelControlDiagnosticBitValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlDiagnosticBitValue.Name = "_labelControlDiagnosticBitValue";
      this._labelControlDiagnosticBitValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlDiagnosticBitValue.StyleController = this._layoutControlMain;
      this._labelControlDiagnosticBitValue.TabIndex = 17;
      this._labelControlDiagnosticBitValue.Text = "labelControl1";
      // 
      // _labelControlSivpCpuLoadValue
      // 
      this._labelControlSivpCpuLoadValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlSivpCpuLoadValue.Location = new System.Drawing.Point(338, 683);
      this._labelControlSivpCpuLoadValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlSivpCpuLoadValue.Name = "_labelControlSivpCpuLoadValue";
      this._labelControlSivpCpuLoadValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlSivpCpuLoadValue.StyleController = this._layoutControlMain;
      this._labelControlSivpCpuLoadValue.TabIndex = 19;
      this._labelControlSivpCpuLoadValue.Text = "labelControl1";
      // 
      // _labelControlNtpSyncStatusValue
      // 
      this._labelControlNtpSyncStatusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlNtpSyncStatusValue.Location = new System.Drawing.Point(338, 380);
      this._labelControlNtpSyncStatusValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlNtpSyncStatusValue.Name = "_labelControlNtpSyncStatusValue";
      this._labelControlNtpSyncStatusValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlNtpSyncStatusValue.StyleController = this._layoutControlMain;
      this._labelControlNtpSyncStatusValue.TabIndex = 31;
      this._labelControlNtpSyncStatusValue.Text = "labelControl1";
      // 
      // _labelControlMonitoringStatusValue
      // 
      this._labelControlMonitoringStatusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlMonitoringStatusValue.Location = new System.Drawing.Point(338, 217);
      this._labelControlMonitoringStatusValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlMonitoringStatusValue.Name = "_labelControlMonitoringStatusValue";
      this._labelControlMonitoringStatusValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlMonitoringStatusValue.StyleController = this._layoutControlMain;
      this._labelControlMonitoringStatusValue.TabIndex = 31;
      this._labelControlMonitoringStatusValue.Text = "labelControl1";
      // 
      // m_lblNtpServerValue
      // 
      this.m_lblNtpServerValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.m_lblNtpServerValue.Location = new System.Drawing.Point(338, 357);
      this.m_lblNtpServerValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.m_lblNtpServerValue.Name = "m_lblNtpServerValue";
      this.m_lblNtpServerValue.Size = new System.Drawing.Size(582, 19);
      this.m_lblNtpServerValue.StyleController = this._layoutControlMain;
      this.m_lblNtpServerValue.TabIndex = 7;
      this.m_lblNtpServerValue.Text = "labelControl1";
      // 
      // _labelControlIocCardPnrValue
      // 
      this._labelControlIocCardPnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlIocCardPnrValue.Location = new System.Drawing.Point(338, 79);
      this._labelControlIocCardPnrValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlIocCardPnrValue.Name = "_labelControlIocCardPnrValue";
      this._labelControlIocCardPnrValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlIocCardPnrValue.StyleController = this._layoutControlMain;
      this._labelControlIocCardPnrValue.TabIndex = 23;
      this._labelControlIocCardPnrValue.Text = "labelControl1";
      // 
      // _labelControlMacAddressValue
      // 
      this._labelControlMacAddressValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlMacAddressValue.Location = new System.Drawing.Point(338, 497);
      this._labelControlMacAddressValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlMacAddressValue.Name = "_labelControlMacAddressValue";
      this._labelControlMacAddressValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlMacAddressValue.StyleController = this._layoutControlMain;
      this._labelControlMacAddressValue.TabIndex = 24;
      this._labelControlMacAddressValue.Text = "labelControl1";
      // 
      // _labelControlFirmwarePnrValue
      // 
      this._labelControlFirmwarePnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlFirmwarePnrValue.Location = new System.Drawing.Point(338, 846);
      this._labelControlFirmwarePnrValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlFirmwarePnrValue.Name = "_labelControlFirmwarePnrValue";
      this._labelControlFirmwarePnrValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlFirmwarePnrValue.StyleController = this._layoutControlMain;
      this._labelControlFirmwarePnrValue.TabIndex = 25;
      this._labelControlFirmwarePnrValue.Text = "labelControl1";
      // 
      // _labelControlMpc4CardSerialNumberValue
      // 
      this._labelControlMpc4CardSerialNumberValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlMpc4CardSerialNumberValue.Location = new System.Drawing.Point(338, 102);
      this._labelControlMpc4CardSerialNumberValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlMpc4CardSerialNumberValue.Name = "_labelControlMpc4CardSerialNumberValue";
      this._labelControlMpc4CardSerialNumberValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlMpc4CardSerialNumberValue.StyleController = this._layoutControlMain;
      this._labelControlMpc4CardSerialNumberValue.TabIndex = 26;
      this._labelControlMpc4CardSerialNumberValue.Text = "labelControl1";
      // 
      // _labelControlMpc4CardPnrValue
      // 
      this._labelControlMpc4CardPnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlMpc4CardPnrValue.Location = new System.Drawing.Point(338, 56);
      this._labelControlMpc4CardPnrValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlMpc4CardPnrValue.Name = "_labelControlMpc4CardPnrValue";
      this._labelControlMpc4CardPnrValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlMpc4CardPnrValue.StyleController = this._layoutControlMain;
      this._labelControlMpc4CardPnrValue.TabIndex = 27;
      this._labelControlMpc4CardPnrValue.Text = "labelControl1";
      // 
      // _labelControlIocCardSerialNumberValue
      // 
      this._labelControlIocCardSerialNumberValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlIocCardSerialNumberValue.Location = new System.Drawing.Point(338, 125);
      this._labelControlIocCardSerialNumberValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlIocCardSerialNumberValue.Name = "_labelControlIocCardSerialNumberValue";
      this._labelControlIocCardSerialNumberValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlIocCardSerialNumberValue.StyleController = this._layoutControlMain;
      this._labelControlIocCardSerialNumberValue.TabIndex = 26;
      this._labelControlIocCardSerialNumberValue.Text = "labelControl1";
      // 
      // _labelControlProtectionTestButtonStatusValue
      // 
      this._labelControlProtectionTestButtonStatusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlProtectionTestButtonStatusValue.Location = new System.Drawing.Point(338, 706);
      this._labelControlProtectionTestButtonStatusValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlProtectionTestButtonStatusValue.Name = "_labelControlProtectionTestButtonStatusValue";
      this._labelControlProtectionTestButtonStatusValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlProtectionTestButtonStatusValue.StyleController = this._layoutControlMain;
      this._labelControlProtectionTestButtonStatusValue.TabIndex = 31;
      this._labelControlProtectionTestButtonStatusValue.Text = "labelControl1";
      // 
      // _labelControlFirmwareProtectionTest
      // 
      this._labelControlFirmwareProtectionTest.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlFirmwareProtectionTest.Location = new System.Drawing.Point(338, 915);
      this._labelControlFirmwareProtectionTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlFirmwareProtectionTest.Name = "_labelControlFirmwareProtectionTest";
      this._labelControlFirmwareProtectionTest.Size = new System.Drawing.Size(582, 19);
      this._labelControlFirmwareProtectionTest.StyleController = this._layoutControlMain;
      this._labelControlFirmwareProtectionTest.TabIndex = 25;
      this._labelControlFirmwareProtectionTest.Text = "labelControl1";
      // 
      // _labelProtectionTestResults
      // 
      this._labelProtectionTestResults.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelProtectionTestResults.Location = new System.Drawing.Point(338, 729);
      this._labelProtectionTestResults.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelProtectionTestResults.Name = "_labelProtectionTestResults";
      this._labelProtectionTestResults.Size = new System.Drawing.Size(582, 19);
      this._labelProtectionTestResults.StyleController = this._layoutControlMain;
      this._labelProtectionTestResults.TabIndex = 17;
      this._labelProtectionTestResults.Text = "labelControl1";
      // 
      // _labelControlProtectionTestResultTime
      // 
      this._labelControlProtectionTestResultTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlProtectionTestResultTime.Location = new System.Drawing.Point(338, 752);
      this._labelControlProtectionTestResultTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlProtectionTestResultTime.Name = "_labelControlProtectionTestResultTime";
      this._labelControlProtectionTestResultTime.Size = new System.Drawing.Size(582, 19);
      this._labelControlProtectionTestResultTime.StyleController = this._layoutControlMain;
      this._labelControlProtectionTestResultTime.TabIndex = 17;
      this._labelControlProtectionTestResultTime.Text = "labelControl1";
      // 
      // _labelControlRecoveryFirmwarePnr
      // 
      this._labelControlRecoveryFirmwarePnr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlRecoveryFirmwarePnr.Location = new System.Drawing.Point(338, 892);
      this._labelControlRecoveryFirmwarePnr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlRecoveryFirmwarePnr.Name = "_labelControlRecoveryFirmwarePnr";
      this._labelControlRecoveryFirmwarePnr.Size = new System.Drawing.Size(582, 19);
      this._labelControlRecoveryFirmwarePnr.StyleController = this._layoutControlMain;
      this._labelControlRecoveryFirmwarePnr.TabIndex = 25;
      this._labelControlRecoveryFirmwarePnr.Text = "labelControl1";
      // 
      // _labelControlMonitoringFirmwarePnrValue
      // 
      this._labelControlMonitoringFirmwarePnrValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this._labelControlMonitoringFirmwarePnrValue.Location = new System.Drawing.Point(338, 869);
      this._labelControlMonitoringFirmwarePnrValue.Name = "_labelControlMonitoringFirmwarePnrValue";
      this._labelControlMonitoringFirmwarePnrValue.Size = new System.Drawing.Size(67, 19);
      this._labelControlMonitoringFirmwarePnrValue.StyleController = this._layoutControlMain;
      this._labelControlMonitoringFirmwarePnrValue.TabIndex = 32;
      this._labelControlMonitoringFirmwarePnrValue.Text = "labelControl1";
      // 
      // _labelControlMonitoringDiagnosticBitValue
      // 
      this._labelControlMonitoringDiagnosticBitValue.Location = new System.Drawing.Point(338, 660);
      this._labelControlMonitoringDiagnosticBitValue.Name = "_labelControlMonitoringDiagnosticBitValue";
      this._labelControlMonitoringDiagnosticBitValue.Size = new System.Drawing.Size(67, 19);
      this._labelControlMonitoringDiagnosticBitValue.StyleController = this._layoutControlMain;
      this._labelControlMonitoringDiagnosticBitValue.TabIndex = 33;
      this._labelControlMonitoringDiagnosticBitValue.Text = "labelControl1";
      // 
      // _labelControlSlotIdValue
      // 
      this._labelControlSlotIdValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlSlotIdValue.Location = new System.Drawing.Point(338, 148);
      this._labelControlSlotIdValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlSlotIdValue.Name = "_labelControlSlotIdValue";
      this._labelControlSlotIdValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlSlotIdValue.StyleController = this._layoutControlMain;
      this._labelControlSlotIdValue.TabIndex = 6;
      this._labelControlSlotIdValue.Text = "labelControl1";
      // 
      // _labelControlLicensingStatusValue
      // 
      this._labelControlLicensingStatusValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlLicensingStatusValue.Location = new System.Drawing.Point(338, 263);
      this._labelControlLicensingStatusValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlLicensingStatusValue.Name = "_labelControlLicensingStatusValue";
      this._labelControlLicensingStatusValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlLicensingStatusValue.StyleController = this._layoutControlMain;
      this._labelControlLicensingStatusValue.TabIndex = 6;
      this._labelControlLicensingStatusValue.Text = "labelControl1";
      // 
      // _layoutControlGroupMain
      // 
      this._layoutControlGroupMain.CustomizationFormText = "_layoutControlGroupMain";
      this._layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this._layoutControlGroupMain.GroupBordersVisible = false;
      this._layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layoutControlGroupGlobalInformation,
            this._emptySpaceItem1,
            this._layoutControlGroupNetwork,
            this._emptySpaceItem2,
            this._layoutControlGroupDiagnostic,
            this._emptySpaceItem3,
            this.m_lctrolgrpTimeSynchronization,
            this._emptySpaceItem4,
            this._layoutControlGroupModulePnr,
            this._emptySpaceItem5,
            this._simpleLabelItemUpdateTime});
      this._layoutControlGroupMain.Name = "_layoutControlGroupMain";
      this._layoutControlGroupMain.Size = new System.Drawing.Size(944, 1182);
      this._layoutControlGroupMain.TextVisible = false;
      // 
      // _layoutControlGroupGlobalInformation
      // 
      this._layoutControlGroupGlobalInformation.CustomizationFormText = "_layoutControlGroupGlobalInformation";
      this._layoutControlGroupGlobalInformation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layoutControlItemOperatingMode,
            this._layoutControlItemFirmwareCompatiblity,
            this._layoutControlItemMpc4Pnr,
            this._layoutControlItemIocCardPnr,
            this._layoutControlItemMpc4CardSerialNumber,
            this._layoutControlItemIocCardSerialNumber,
            this._layoutControlItemMonitoringStatus,
            this._layoutControlItemSlotId,
            this._layoutControlItemLicensingStatus,
            this._layoutControlItemMachineryProtectionConfiguration});
      this._layoutControlGroupGlobalInformation.Location = new System.Drawing.Point(0, 0);
      this._layoutControlGroupGlobalInformation.Name = "_layoutControlGroupGlobalInformation";
      this._layoutControlGroupGlobalInformation.Size = new System.Drawing.Size(924, 286);
      this._layoutControlGroupGlobalInformation.Text = "Global information";
      // 
      // _layoutControlItemOperatingMode
      // 
      this._layoutControlItemOperatingMode.Control = this._labelControlOperatingModeValue;
      this._layoutControlItemOperatingMode.CustomizationFormText = "Operating mode";
      this._layoutControlItemOperatingMode.Location = new System.Drawing.Point(0, 115);
      this._layoutControlItemOperatingMode.Name = "_layoutControlItemOperatingMode";
      this._layoutControlItemOperatingMode.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemOperatingMode.Text = "Operating mode";
      this._layoutControlItemOperatingMode.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemFirmwareCompatiblity
      // 
      this._layoutControlItemFirmwareCompatiblity.Control = this._labelControlFirmwareCompatiblityValue;
      this._layoutControlItemFirmwareCompatiblity.CustomizationFormText = "Firmware compatibility";
      this._layoutControlItemFirmwareCompatiblity.Location = new System.Drawing.Point(0, 184);
      this._layoutControlItemFirmwareCompatiblity.Name = "_layoutControlItemFirmwareCompatiblity";
      this._layoutControlItemFirmwareCompatiblity.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemFirmwareCompatiblity.Text = "Firmwares compatibility";
      this._layoutControlItemFirmwareCompatiblity.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemMpc4Pnr
      // 
      this._layoutControlItemMpc4Pnr.Control = this._labelControlMpc4CardPnrValue;
      this._layoutControlItemMpc4Pnr.CustomizationFormText = "MPC4 PNR";
      this._layoutControlItemMpc4Pnr.Location = new System.Drawing.Point(0, 0);
      this._layoutControlItemMpc4Pnr.Name = "_layoutControlItemMpc4Pnr";
      this._layoutControlItemMpc4Pnr.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemMpc4Pnr.Text = "MPC4 PNR";
      this._layoutControlItemMpc4Pnr.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemIocCardPnr
      // 
      this._layoutControlItemIocCardPnr.Control = this._labelControlIocCardPnrValue;
      this._layoutControlItemIocCardPnr.CustomizationFormText = "IOC card PNR";
      this._layoutControlItemIocCardPnr.Location = new System.Drawing.Point(0, 23);
      this._layoutControlItemIocCardPnr.Name = "_layoutControlItemIocCardPnr";
      this._layoutControlItemIocCardPnr.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemIocCardPnr.Text = "IOC card PNR";
      this._layoutControlItemIocCardPnr.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemMpc4CardSerialNumber
      // 
      this._layoutControlItemMpc4CardSerialNumber.Control = this._labelControlMpc4CardSerialNumberValue;
      this._layoutControlItemMpc4CardSerialNumber.CustomizationFormText = "MPC4 serienummer";
      this._layoutControlItemMpc4CardSerialNumber.Location = new System.Drawing.Point(0, 46);
      this._layoutControlItemMpc4CardSerialNumber.Name = "_layoutControlItemMpc4CardSerialNumber";
      this._layoutControlItemMpc4CardSerialNumber.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemMpc4CardSerialNumber.Text = "MPC4 serienummer";
      this._layoutControlItemMpc4CardSerialNumber.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemIocCardSerialNumber
      // 
      this._layoutControlItemIocCardSerialNumber.Control = this._labelControlIocCardSerialNumberValue;
      this._layoutControlItemIocCardSerialNumber.CustomizationFormText = "IOC-Card serial number";
      this._layoutControlItemIocCardSerialNumber.Location = new System.Drawing.Point(0, 69);
      this._layoutControlItemIocCardSerialNumber.Name = "_layoutControlItemIocCardSerialNumber";
      this._layoutControlItemIocCardSerialNumber.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemIocCardSerialNumber.Text = "IOC-Card serial number";
      this._layoutControlItemIocCardSerialNumber.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemMonitoringStatus
      // 
      this._layoutControlItemMonitoringStatus.Control = this._labelControlMonitoringStatusValue;
      this._layoutControlItemMonitoringStatus.CustomizationFormText = "Monitoring status";
      this._layoutControlItemMonitoringStatus.Location = new System.Drawing.Point(0, 161);
      this._layoutControlItemMonitoringStatus.Name = "_layoutControlItemMonitoringStatus";
      this._layoutControlItemMonitoringStatus.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemMonitoringStatus.Text = "Monitoring status";
      this._layoutControlItemMonitoringStatus.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemSlotId
      // 
      this._layoutControlItemSlotId.Control = this._labelControlSlotIdValue;
      this._layoutControlItemSlotId.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
      this._layoutControlItemSlotId.CustomizationFormText = "Firmware compatibility";
      this._layoutControlItemSlotId.Location = new System.Drawing.Point(0, 92);
      this._layoutControlItemSlotId.Name = "_layoutControlItemSlotId";
      this._layoutControlItemSlotId.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemSlotId.Text = "Slot Id";
      this._layoutControlItemSlotId.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemLicensingStatus
      // 
      this._layoutControlItemLicensingStatus.Control = this._labelControlLicensingStatusValue;
      this._layoutControlItemLicensingStatus.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
      this._layoutControlItemLicensingStatus.CustomizationFormText = "Licensing status";
      this._layoutControlItemLicensingStatus.Location = new System.Drawing.Point(0, 207);
      this._layoutControlItemLicensingStatus.Name = "_layoutControlItemLicensingStatus";
      this._layoutControlItemLicensingStatus.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemLicensingStatus.Text = "Licensing status";
      this._layoutControlItemLicensingStatus.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _emptySpaceItem1
      // 
      this._emptySpaceItem1.AllowHotTrack = false;
      this._emptySpaceItem1.CustomizationFormText = "EmptySpaceItem1";
      this._emptySpaceItem1.Location = new System.Drawing.Point(0, 286);
      this._emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 15);
      this._emptySpaceItem1.MinSize = new System.Drawing.Size(156, 15);
      this._emptySpaceItem1.Name = "_emptySpaceItem1";
      this._emptySpaceItem1.Size = new System.Drawing.Size(924, 15);
      this._emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._emptySpaceItem1.Text = "_emptySpaceItem4";
      this._emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // _layoutControlGroupNetwork
      // 
      this._layoutControlGroupNetwork.CustomizationFormText = "Network";
      this._layoutControlGroupNetwork.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layoutControlItemIpAddress,
            this._layoutControlItemConnectionsReached,
            this._layoutControlItemNumberOfConnections,
            this._layoutControlItemMacAddress});
      this._layoutControlGroupNetwork.Location = new System.Drawing.Point(0, 418);
      this._layoutControlGroupNetwork.Name = "_layoutControlGroupNetwork";
      this._layoutControlGroupNetwork.Size = new System.Drawing.Size(924, 148);
      this._layoutControlGroupNetwork.Text = "Network";
      // 
      // _layoutControlItemIpAddress
      // 
      this._layoutControlItemIpAddress.Control = this._labelControlIpAddressValue;
      this._layoutControlItemIpAddress.CustomizationFormText = "IP address";
      this._layoutControlItemIpAddress.Location = new System.Drawing.Point(0, 0);
      this._layoutControlItemIpAddress.Name = "_layoutControlItemIpAddress";
      this._layoutControlItemIpAddress.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemIpAddress.Text = "IP address";
      this._layoutControlItemIpAddress.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemConnectionsReached
      // 
      this._layoutControlItemConnectionsReached.Control = this._labelControlMaximumConnectionsReachedValue;
      this._layoutControlItemConnectionsReached.CustomizationFormText = "Max. connections reached";
      this._layoutControlItemConnectionsReached.Location = new System.Drawing.Point(0, 46);
      this._layoutControlItemConnectionsReached.Name = "_layoutControlItemConnectionsReached";
      this._layoutControlItemConnectionsReached.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemConnectionsReached.Text = "Max. connections reached";
      this._layoutControlItemConnectionsReached.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemNumberOfConnections
      // 
      this._layoutControlItemNumberOfConnections.Control = this._labelControlNumberOfConnectionsValue;
      this._layoutControlItemNumberOfConnections.CustomizationFormText = "Number of connections";
      this._layoutControlItemNumberOfConnections.Location = new System.Drawing.Point(0, 69);
      this._layoutControlItemNumberOfConnections.Name = "_layoutControlItemNumberOfConnections";
      this._layoutControlItemNumberOfConnections.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemNumberOfConnections.Text = "Number of connections";
      this._layoutControlItemNumberOfConnections.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemMacAddress
      // 
      this._layoutControlItemMacAddress.Control = this._labelControlMacAddressValue;
      this._layoutControlItemMacAddress.CustomizationFormText = "MAC address";
      this._layoutControlItemMacAddress.Location = new System.Drawing.Point(0, 23);
      this._layoutControlItemMacAddress.Name = "_layoutControlItemMacAddress";
      this._layoutControlItemMacAddress.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemMacAddress.Text = "MAC address";
      this._layoutControlItemMacAddress.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _emptySpaceItem2
      // 
      this._emptySpaceItem2.AllowHotTrack = false;
      this._emptySpaceItem2.CustomizationFormText = "EmptySpaceItem1";
      this._emptySpaceItem2.Location = new System.Drawing.Point(0, 566);
      this._emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 15);
      this._emptySpaceItem2.MinSize = new System.Drawing.Size(156, 15);
      this._emptySpaceItem2.Name = "_emptySpaceItem2";
      this._emptySpaceItem2.Size = new System.Drawing.Size(924, 15);
      this._emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._emptySpaceItem2.Text = "_emptySpaceItem4";
      this._emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // _layoutControlGroupDiagnostic
      // 
      this._layoutControlGroupDiagnostic.CustomizationFormText = "Diagnostic";
      this._layoutControlGroupDiagnostic.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.m_layoutControlItemDiagnosticBit,
            this._layoutControlItemSivpCpuLoad,
            this._layoutControlItemProtectionTestButtonStatus,
            this._layoutControlItemProtectionTestResults,
            this._layoutControlItemProtectionTestResultsTime,
            this._labelControlMonitoringDiagnosticBit});
      this._layoutControlGroupDiagnostic.Location = new System.Drawing.Point(0, 581);
      this._layoutControlGroupDiagnostic.Name = "_layoutControlGroupDiagnostic";
      this._layoutControlGroupDiagnostic.Size = new System.Drawing.Size(924, 194);
      this._layoutControlGroupDiagnostic.Text = "Diagnostic";
      // 
      // m_layoutControlItemDiagnosticBit
      // 
      this.m_layoutControlItemDiagnosticBit.Control = this._labelControlDiagnosticBitValue;
      this.m_layoutControlItemDiagnosticBit.CustomizationFormText = "Diagnostic";
      this.m_layoutControlItemDiagnosticBit.Location = new System.Drawing.Point(0, 0);
      this.m_layoutControlItemDiagnosticBit.Name = "_layoutControlItemDiagnosticBit";
      this.m_layoutControlItemDiagnosticBit.Size = new System.Drawing.Size(900, 23);
      this.m_layoutControlItemDiagnosticBit.Text = "Diagnostic";
      this.m_layoutControlItemDiagnosticBit.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemSivpCpuLoad
      // 
      this._layoutControlItemSivpCpuLoad.Control = this._labelControlSivpCpuLoadValue;
      this._layoutControlItemSivpCpuLoad.CustomizationFormText = "SIVP CPU load";
      this._layoutControlItemSivpCpuLoad.Location = new System.Drawing.Point(0, 46);
      this._layoutControlItemSivpCpuLoad.Name = "_layoutControlItemSivpCpuLoad";
      this._layoutControlItemSivpCpuLoad.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemSivpCpuLoad.Text = "SIVP CPU load";
      this._layoutControlItemSivpCpuLoad.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemProtectionTestButtonStatus
      // 
      this._layoutControlItemProtectionTestButtonStatus.Control = this._labelControlProtectionTestButtonStatusValue;
      this._layoutControlItemProtectionTestButtonStatus.CustomizationFormText = "Protection test button status";
      this._layoutControlItemProtectionTestButtonStatus.Location = new System.Drawing.Point(0, 69);
      this._layoutControlItemProtectionTestButtonStatus.Name = "_layoutControlItemProtectionTestButtonStatus";
      this._layoutControlItemProtectionTestButtonStatus.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemProtectionTestButtonStatus.Text = "Protection test button status";
      this._layoutControlItemProtectionTestButtonStatus.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemProtectionTestResults
      // 
      this._layoutControlItemProtectionTestResults.Control = this._labelProtectionTestResults;
      this._layoutControlItemProtectionTestResults.CustomizationFormText = "Protection test result";
      this._layoutControlItemProtectionTestResults.Location = new System.Drawing.Point(0, 92);
      this._layoutControlItemProtectionTestResults.Name = "_layoutControlItemProtectionTestResults";
      this._layoutControlItemProtectionTestResults.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemProtectionTestResults.Text = "Protection test result";
      this._layoutControlItemProtectionTestResults.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemProtectionTestResultsTime
      // 
      this._layoutControlItemProtectionTestResultsTime.Control = this._labelControlProtectionTestResultTime;
      this._layoutControlItemProtectionTestResultsTime.CustomizationFormText = "Protection test result time";
      this._layoutControlItemProtectionTestResultsTime.Location = new System.Drawing.Point(0, 115);
      this._layoutControlItemProtectionTestResultsTime.Name = "_layoutControlItemProtectionTestResultsTime";
      this._layoutControlItemProtectionTestResultsTime.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemProtectionTestResultsTime.Text = "Protection test result time";
      this._layoutControlItemProtectionTestResultsTime.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _labelControlMonitoringDiagnosticBit
      // 
      this._labelControlMonitoringDiagnosticBit.Control = this._labelControlMonitoringDiagnosticBitValue;
      this._labelControlMonitoringDiagnosticBit.Location = new System.Drawing.Point(0, 23);
      this._labelControlMonitoringDiagnosticBit.Name = "_labelControlMonitoringDiagnosticBit";
      this._labelControlMonitoringDiagnosticBit.Size = new System.Drawing.Size(900, 23);
      this._labelControlMonitoringDiagnosticBit.Text = "layoutControlItem1";
      this._labelControlMonitoringDiagnosticBit.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _emptySpaceItem3
      // 
      this._emptySpaceItem3.AllowHotTrack = false;
      this._emptySpaceItem3.CustomizationFormText = "EmptySpaceItem1";
      this._emptySpaceItem3.Location = new System.Drawing.Point(0, 775);
      this._emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 15);
      this._emptySpaceItem3.MinSize = new System.Drawing.Size(156, 15);
      this._emptySpaceItem3.Name = "_emptySpaceItem3";
      this._emptySpaceItem3.Size = new System.Drawing.Size(924, 15);
      this._emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._emptySpaceItem3.Text = "_emptySpaceItem4";
      this._emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
      // 
      // m_lctrolgrpTimeSynchronization
      // 
      this.m_lctrolgrpTimeSynchronization.CustomizationFormText = "Time Synchronization";
      this.m_lctrolgrpTimeSynchronization.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.m_layoutControlItemNtpServer,
            this._layoutControlItemNtpSyncStatus});
      this.m_lctrolgrpTimeSynchronization.Location = new System.Drawing.Point(0, 301);
      this.m_lctrolgrpTimeSynchronization.Name = "m_lctrolgrpTimeSynchronization";
      this.m_lctrolgrpTimeSynchronization.Size = new System.Drawing.Size(924, 102);
      this.m_lctrolgrpTimeSynchronization.Text = "Time Synchronization";
      // 
      // m_layoutControlItemNtpServer
      // 
      this.m_layoutControlItemNtpServer.Control = this.m_lblNtpServerValue;
      this.m_layoutControlItemNtpServer.CustomizationFormText = "NTP server(s)";
      this.m_layoutControlItemNtpServer.Location = new System.Drawing.Point(0, 0);
      this.m_layoutControlItemNtpServer.Name = "m_lctrolitmNtpServer";
      this.m_layoutControlItemNtpServer.Size = new System.Drawing.Size(900, 23);
      this.m_layoutControlItemNtpServer.Text = "NTP server(s)";
      this.m_layoutControlItemNtpServer.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemNtpSyncStatus
      // 
      this._layoutControlItemNtpSyncStatus.Control = this._labelControlNtpSyncStatusValue;
      this._layoutControlItemNtpSyncStatus.CustomizationFormText = "NTP synchronization";
      this._layoutControlItemNtpSyncStatus.Location = new System.Drawing.Point(0, 23);
      this._layoutControlItemNtpSyncStatus.Name = "_layoutControlItemNtpSyncStatus";
      this._layoutControlItemNtpSyncStatus.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemNtpSyncStatus.Text = "NTP synchronization";
      this._layoutControlItemNtpSyncStatus.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _emptySpaceItem4
      // 
      this._emptySpaceItem4.AllowHotTrack = false;
      this._emptySpaceItem4.CustomizationFormText = "EmptySpaceItem1";
      this._emptySpaceItem4.Location = new System.Drawing.Point(0, 403);
      this._emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 15);
      this._emptySpaceItem4.MinSize = new System.Drawing.Size(156, 15);
      this._emptySpaceItem4.Name = "_emptySpaceItem4";
      this._emptySpaceItem4.Size = new System.Drawing.Size(924, 15);
      this._emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._emptySpaceItem4.Text = "_emptySpaceItem4";
      this._emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
      // 
      // _layoutControlGroupModulePnr
      // 
      this._layoutControlGroupModulePnr.CustomizationFormText = "Device Module PNR";
      this._layoutControlGroupModulePnr.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._layoutControlItemFirmwarePnr,
            this._layoutControlItemProtectionTestFirmwarePnr,
            this._layoutControlItemRecoveryPnr,
            this._layoutControlItemMonitoringFirmwarePnr});
      this._layoutControlGroupModulePnr.Location = new System.Drawing.Point(0, 790);
      this._layoutControlGroupModulePnr.Name = "_layoutControlGroupModulePnr";
      this._layoutControlGroupModulePnr.Size = new System.Drawing.Size(924, 148);
      this._layoutControlGroupModulePnr.Text = "Device Module PNR";
      // 
      // _layoutControlItemFirmwarePnr
      // 
      this._layoutControlItemFirmwarePnr.Control = this._labelControlFirmwarePnrValue;
      this._layoutControlItemFirmwarePnr.CustomizationFormText = "Firmware";
      this._layoutControlItemFirmwarePnr.Location = new System.Drawing.Point(0, 0);
      this._layoutControlItemFirmwarePnr.Name = "_layoutControlItemFirmwarePnr";
      this._layoutControlItemFirmwarePnr.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemFirmwarePnr.Text = "Firmware";
      this._layoutControlItemFirmwarePnr.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemProtectionTestFirmwarePnr
      // 
      this._layoutControlItemProtectionTestFirmwarePnr.Control = this._labelControlFirmwareProtectionTest;
      this._layoutControlItemProtectionTestFirmwarePnr.CustomizationFormText = "Protection test firmware";
      this._layoutControlItemProtectionTestFirmwarePnr.Location = new System.Drawing.Point(0, 69);
      this._layoutControlItemProtectionTestFirmwarePnr.Name = "_layoutControlItemProtectionTestFirmwarePnr";
      this._layoutControlItemProtectionTestFirmwarePnr.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemProtectionTestFirmwarePnr.Text = "Protection test firmware";
      this._layoutControlItemProtectionTestFirmwarePnr.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemRecoveryPnr
      // 
      this._layoutControlItemRecoveryPnr.Control = this._labelControlRecoveryFirmwarePnr;
      this._layoutControlItemRecoveryPnr.CustomizationFormText = "Recovery firmware";
      this._layoutControlItemRecoveryPnr.Location = new System.Drawing.Point(0, 46);
      this._layoutControlItemRecoveryPnr.Name = "_layoutControlItemRecoveryPnr";
      this._layoutControlItemRecoveryPnr.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemRecoveryPnr.Text = "Recovery firmware";
      this._layoutControlItemRecoveryPnr.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _layoutControlItemMonitoringFirmwarePnr
      // 
      this._layoutControlItemMonitoringFirmwarePnr.Control = this._labelControlMonitoringFirmwarePnrValue;
      this._layoutControlItemMonitoringFirmwarePnr.Location = new System.Drawing.Point(0, 23);
      this._layoutControlItemMonitoringFirmwarePnr.Name = "_layoutControlItemMonitoringFirmwarePnr";
      this._layoutControlItemMonitoringFirmwarePnr.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemMonitoringFirmwarePnr.Text = "Monitoring firmware";
      this._layoutControlItemMonitoringFirmwarePnr.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _emptySpaceItem5
      // 
      this._emptySpaceItem5.AllowHotTrack = false;
      this._emptySpaceItem5.CustomizationFormText = "EmptySpaceItem1";
      this._emptySpaceItem5.Location = new System.Drawing.Point(0, 973);
      this._emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 15);
      this._emptySpaceItem5.MinSize = new System.Drawing.Size(156, 15);
      this._emptySpaceItem5.Name = "_emptySpaceItem5";
      this._emptySpaceItem5.Size = new System.Drawing.Size(924, 189);
      this._emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this._emptySpaceItem5.Text = "_emptySpaceItem4";
      this._emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
      // 
      // _simpleLabelItemUpdateTime
      // 
      this._simpleLabelItemUpdateTime.AllowHotTrack = false;
      this._simpleLabelItemUpdateTime.AppearanceItemCaption.Options.UseTextOptions = true;
      this._simpleLabelItemUpdateTime.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this._simpleLabelItemUpdateTime.CustomizationFormText = "Update Time";
      this._simpleLabelItemUpdateTime.Location = new System.Drawing.Point(0, 938);
      this._simpleLabelItemUpdateTime.Name = "_simpleLabelItemUpdateTime";
      this._simpleLabelItemUpdateTime.Size = new System.Drawing.Size(924, 35);
      this._simpleLabelItemUpdateTime.Text = "Update Time";
      this._simpleLabelItemUpdateTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this._simpleLabelItemUpdateTime.TextSize = new System.Drawing.Size(75, 31);
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this._labelControlMonitoringFirmwarePnrValue;
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 23);
      this.layoutControlItem1.Name = "_layoutControlItemMonitoringFirmwarePnr";
      this.layoutControlItem1.Size = new System.Drawing.Size(900, 23);
      this.layoutControlItem1.TextSize = new System.Drawing.Size(302, 19);
      // 
      // _labelControlMachineryProtectionConfigurationValue
      // 
      this._labelControlMachineryProtectionConfigurationValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._labelControlMachineryProtectionConfigurationValue.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this._labelControlMachineryProtectionConfigurationValue.Location = new System.Drawing.Point(338, 194);
      this._labelControlMachineryProtectionConfigurationValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this._labelControlMachineryProtectionConfigurationValue.Name = "_labelControlMachineryProtectionConfigurationValue";
      this._labelControlMachineryProtectionConfigurationValue.Size = new System.Drawing.Size(582, 19);
      this._labelControlMachineryProtectionConfigurationValue.StyleController = this._layoutControlMain;
      this._labelControlMachineryProtectionConfigurationValue.TabIndex = 5;
      this._labelControlMachineryProtectionConfigurationValue.Text = "labelControl1";
      // 
      // _layoutControlItemMachineryProtectionConfiguration
      // 
      this._layoutControlItemMachineryProtectionConfiguration.Control = this._labelControlMachineryProtectionConfigurationValue;
      this._layoutControlItemMachineryProtectionConfiguration.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
      this._layoutControlItemMachineryProtectionConfiguration.CustomizationFormText = "Machinery protection configuration";
      this._layoutControlItemMachineryProtectionConfiguration.Location = new System.Drawing.Point(0, 138);
      this._layoutControlItemMachineryProtectionConfiguration.Name = "_layoutControlItemMachineryProtectionConfiguration";
      this._layoutControlItemMachineryProtectionConfiguration.Size = new System.Drawing.Size(900, 23);
      this._layoutControlItemMachineryProtectionConfiguration.Text = "Machinery protection configuration";
      this._layoutControlItemMachineryProtectionConfiguration.TextSize = new System.Drawing.Size(302, 19);
      // 
      // Mpc4g2StandardDeviceOverviewPane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._layoutControlMain);
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.Name = "Mpc4g2StandardDeviceOverviewPane";
      this.Size = new System.Drawing.Size(944, 1182);
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlMain)).EndInit();
      this._layoutControlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupGlobalInformation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemOperatingMode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemFirmwareCompatiblity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMpc4Pnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIocCardPnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMpc4CardSerialNumber)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIocCardSerialNumber)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMonitoringStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemSlotId)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemLicensingStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupNetwork)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemIpAddress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemConnectionsReached)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemNumberOfConnections)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMacAddress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupDiagnostic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_layoutControlItemDiagnosticBit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemSivpCpuLoad)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestButtonStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestResults)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestResultsTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._labelControlMonitoringDiagnosticBit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_lctrolgrpTimeSynchronization)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_layoutControlItemNtpServer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemNtpSyncStatus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupModulePnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemFirmwarePnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemProtectionTestFirmwarePnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemRecoveryPnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMonitoringFirmwarePnr)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._simpleLabelItemUpdateTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._layoutControlItemMachineryProtectionConfiguration)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Designer fields. The LabelControl fields hold the values that the code writes. The layout
    /// items supply the captions beside them and their positions.
    /// </summary>
    private DevExpress.XtraLayout.LayoutControl _layoutControlMain;
    private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupMain;
    private DevExpress.XtraEditors.LabelControl _labelControlOperatingModeValue;
    private DevExpress.XtraEditors.LabelControl _labelControlFirmwareCompatiblityValue;
    private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupGlobalInformation;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemOperatingMode;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemFirmwareCompatiblity;
    private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem1;
    private DevExpress.XtraEditors.LabelControl _labelControlIpAddressValue;
    private DevExpress.XtraEditors.LabelControl _labelControlMaximumConnectionsReachedValue;
    private DevExpress.XtraEditors.LabelControl _labelControlNumberOfConnectionsValue;
    private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupNetwork;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemIpAddress;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemConnectionsReached;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemNumberOfConnections;
    private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem2;
    private DevExpress.XtraEditors.LabelControl _labelControlDiagnosticBitValue;
    private DevExpress.XtraEditors.LabelControl _labelControlSivpCpuLoadValue;
    private DevExpress.XtraEditors.LabelControl _labelControlNtpSyncStatusValue;
    private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupDiagnostic;
    private DevExpress.XtraLayout.LayoutControlItem m_layoutControlItemDiagnosticBit;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemSivpCpuLoad;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemNtpSyncStatus;
    private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem3;
    private DevExpress.XtraEditors.LabelControl _labelControlMonitoringStatusValue;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMonitoringStatus;
    private DevExpress.XtraEditors.LabelControl m_lblNtpServerValue;
    private DevExpress.XtraLayout.LayoutControlGroup m_lctrolgrpTimeSynchronization;
    private DevExpress.XtraLayout.LayoutControlItem m_layoutControlItemNtpServer;
    private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem4;
    private DevExpress.XtraEditors.LabelControl _labelControlIocCardPnrValue;
    private DevExpress.XtraEditors.LabelControl _labelControlMacAddressValue;
    private DevExpress.XtraEditors.LabelControl _labelControlFirmwarePnrValue;
    private DevExpress.XtraEditors.LabelControl _labelControlMpc4CardSerialNumberValue;
    private DevExpress.XtraEditors.LabelControl _labelControlMpc4CardPnrValue;
    private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupModulePnr;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemIocCardPnr;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMacAddress;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemFirmwarePnr;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMpc4CardSerialNumber;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMpc4Pnr;
    private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem5;
    private DevExpress.XtraLayout.SimpleLabelItem _simpleLabelItemUpdateTime;
    private DevExpress.XtraEditors.LabelControl _labelControlIocCardSerialNumberValue;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemIocCardSerialNumber;
    private DevExpress.XtraEditors.LabelControl _labelControlProtectionTestButtonStatusValue;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemProtectionTestButtonStatus;
    private DevExpress.XtraEditors.LabelControl _labelControlFirmwareProtectionTest;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemProtectionTestFirmwarePnr;
    private DevExpress.XtraEditors.LabelControl _labelProtectionTestResults;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemProtectionTestResults;
    private DevExpress.XtraEditors.LabelControl _labelControlProtectionTestResultTime;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemProtectionTestResultsTime;
    private DevExpress.XtraEditors.LabelControl _labelControlRecoveryFirmwarePnr;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemRecoveryPnr;
    private DevExpress.XtraEditors.LabelControl _labelControlMonitoringFirmwarePnrValue;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMonitoringFirmwarePnr;
    private DevExpress.XtraEditors.LabelControl _labelControlMonitoringDiagnosticBitValue;
    private DevExpress.XtraLayout.LayoutControlItem _labelControlMonitoringDiagnosticBit;
    private DevExpress.XtraEditors.LabelControl _labelControlSlotIdValue;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemSlotId;
    private DevExpress.XtraEditors.LabelControl _labelControlLicensingStatusValue;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemLicensingStatus;
    private DevExpress.XtraEditors.LabelControl _labelControlMachineryProtectionConfigurationValue;
    private DevExpress.XtraLayout.LayoutControlItem _layoutControlItemMachineryProtectionConfiguration;

    #endregion

    /// <summary>
    /// Registers the pane type with a localized title key. It creates panes on request.
    /// </summary>
    internal class Descriptor : BasePaneDescriptor
    {
      #region Constructors

      private Descriptor()
        : base("MpcSystemViewPane_Mpc4DeviceOverview_Title")
      {
      }

      #endregion

      #region Properties

      private static Descriptor _instance;

      /// <summary>
      /// Created lazily on first access; the private constructor leaves this property as the only
      /// way to obtain a Descriptor.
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
      /// Returns 0 as this pane's sort position.
      /// </summary>
      public override Int32 SortIndex
      {
        get
        {
          return 0;
        }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Each call returns a new, unbound pane. Each pane builds its own info getter only once a
      /// node is assigned.
      /// </summary>
      public override SystemManagerNodePane CreateInstance()
      {
        return new Mpc4g2StandardDeviceOverviewPane();
      }

      #endregion
    }
  }
}
