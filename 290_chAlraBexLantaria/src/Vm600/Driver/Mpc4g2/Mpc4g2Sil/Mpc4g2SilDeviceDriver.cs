/*
 * Device driver for the MPC4G2 SIL device type. It plugs the SIL main-service type, device-info
 * getter and SIL protection and monitoring configuration singletons into the generic
 * Mpc4g2DeviceDriver. Static helpers let callers check compatibility, read status or run a socket
 * function without creating a driver instance. The condition-monitoring license check reads the
 * device status over the socket on every call.
 */
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using System;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using System.Threading;

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2Sil
{
    /// <summary>
    /// Closes the generic driver over Mpc4g2SilDevice, so the base statics and instance members
    /// work on the SIL device type.
    /// </summary>
    public sealed class Mpc4g2SilDeviceDriver : Mpc4g2DeviceDriver<Mpc4g2SilDevice>
  {
    private const string NAME = "MPC4G2 SIL Device Driver";

    /// <summary>
    /// Runs once, before first use of this type, and registers the SIL main-service type and NAME
    /// with the generic base.
    /// </summary>
    static Mpc4g2SilDeviceDriver()
    {
      ConstructMpc4g2DeviceDriver(Mpc4g2SilNetworkNode.MainServiceType, NAME);
    }

    public static CompatibilityResult GetCompatibilityResult(IXnpSocket socket)
    {
      return MainService.GetDeviceInfo.Mpc4g2SilGetDeviceInfo.Execute(socket);
    }

    public static DeviceStatus GetDeviceStatus(IXnpSocket socket)
    {
      // No driver instance exists here, so a fixed literal is passed where the instance path uses
      // Device.SerialNumber.
      var statusGetter = new Mpc4g2SilDeviceInfoGetter(socket, "<serial number>");
      return statusGetter.ReadStatus();
    }

    /// <summary>
    /// These three overloads forward to the closed generic Execute and differ only in how the
    /// target node is given: node, host name or IP string, or identifier.
    /// </summary>
    public static T Execute<T>(
      Func<XnpTcpSocket, T> function, INetworkNode networkNode, CancellationToken cancellationToken)
    {
      return Mpc4g2DeviceDriver<Mpc4g2SilDevice>.Execute(function, networkNode, cancellationToken);
    }

    public static T Execute<T>(
      Func<XnpTcpSocket, T> function, string hostNameOrIpAddress, CancellationToken cancellationToken)
    {
      return Mpc4g2DeviceDriver<Mpc4g2SilDevice>.Execute(function, hostNameOrIpAddress, cancellationToken);
    }

    public static T Execute<T>(
      Func<XnpTcpSocket, T> function, INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
    {
      return Mpc4g2DeviceDriver<Mpc4g2SilDevice>.Execute(function, networkNodeIdentifier, cancellationToken);
    }

    public Mpc4g2SilDeviceDriver(
      Mpc4g2SilDevice module, 
      IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
      bool useMinimumUpdateRate,
      int? protectionConfigurationIdentifier,
      int? monitoringConfigurationIdentifier,
      IDriverConnectionConfiguration driverConnectionConfiguration,
      bool useDeviceConfiguration)
      : base(
          module, NAME, alarmEvaluatorFactoryService, useMinimumUpdateRate,
          protectionConfigurationIdentifier, monitoringConfigurationIdentifier,
          driverConnectionConfiguration, useDeviceConfiguration, Mpc4g2SilDeviceProtectionConfiguration.Instance,
          Mpc4g2SilDeviceMonitoringConfiguration.Instance, Mpc4g2SilNetworkNode.MainServiceType)
    {
    }

    /// <summary>
    /// Supplies the SIL-specific device-info getter singleton to the base, matching the static
    /// GetCompatibilityResult.
    /// </summary>
    protected override IGetDeviceInfo DeviceInfoGetter => MainService.GetDeviceInfo.Mpc4g2SilGetDeviceInfo.Instance;

    protected override bool IsConditionMonitoringLicensed(IXnpSocket socket)
    {
      var statusGetter = new Mpc4g2SilDeviceInfoGetter(socket, Device.SerialNumber);
              
      DeviceStatus deviceStatus = statusGetter.ReadStatus();
      // Any operating mode other than Off counts as licensed.
      return (deviceStatus.MonitoringOperatingMode != Mpc4g2MonitoringOperatingMode.Off);
    }
  }
}
