/*
 * Device driver for the MPC4G2 Standard device type. It binds the Standard main-service type,
 * device-info getter and Standard protection and monitoring configuration singletons into the
 * generic Mpc4g2DeviceDriver. Static helpers expose compatibility checks, status reads and socket
 * execution without a driver instance. Status is returned as the Standard-specific
 * Mpc4g2StandardDeviceStatus, and the license check reads it live over the socket on every call.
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
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Standard;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using System.Threading;

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2Standard
{
    /// <summary>
    /// Closes the generic driver over Mpc4g2StandardDevice, so its statics and per-device behaviour
    /// are separate from those of the SIL driver.
    /// </summary>
    public sealed class Mpc4g2StandardDeviceDriver : Mpc4g2DeviceDriver<Mpc4g2StandardDevice>
  {
    private const string NAME = "MPC4G2 Standard Device Driver";

    /// <summary>
    /// Runs once per process, before the first access to this type, and registers the Standard
    /// main-service type and NAME.
    /// </summary>
    static Mpc4g2StandardDeviceDriver()
    {
      ConstructMpc4g2DeviceDriver(Mpc4g2StandardNetworkNode.MainServiceType, NAME);
    }

    public static CompatibilityResult GetCompatibilityResult(IXnpSocket socket)
    {
      return MainService.GetDeviceInfo.Mpc4g2StandardGetDeviceInfo.Execute(socket);
    }

    /// <summary>
    /// Unlike the SIL driver, this returns the Standard-specific status type, which the Standard
    /// info getter produces.
    /// </summary>
    public static Mpc4g2StandardDeviceStatus GetDeviceStatus(IXnpSocket socket)
    {
      // No driver instance is available in this static method, so a fixed literal is passed
      // instead of Device.SerialNumber.
      var statusGetter = new Mpc4g2StandardDeviceInfoGetter(socket, "<serial number>");
      return statusGetter.ReadStatus();
    }

    /// <summary>
    /// These three Execute overloads forward to the base closed over Mpc4g2StandardDevice and
    /// differ only in how the node is identified.
    /// </summary>
    public static T Execute<T>(
      Func<XnpTcpSocket, T> function, INetworkNode networkNode, CancellationToken cancellationToken)
    {
      return Mpc4g2DeviceDriver<Mpc4g2StandardDevice>.Execute(function, networkNode, cancellationToken);
    }

    public static T Execute<T>(
      Func<XnpTcpSocket, T> function, string hostNameOrIpAddress, CancellationToken cancellationToken)
    {
      return Mpc4g2DeviceDriver<Mpc4g2StandardDevice>.Execute(function, hostNameOrIpAddress, cancellationToken);
    }

    public static T Execute<T>(
      Func<XnpTcpSocket, T> function, INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
    {
      return Mpc4g2DeviceDriver<Mpc4g2StandardDevice>.Execute(function, networkNodeIdentifier, cancellationToken);
    }

    public Mpc4g2StandardDeviceDriver(
      Mpc4g2StandardDevice module, 
      IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
      bool useMinimumUpdateRate,
      int? protectionConfigurationIdentifier,
      int? monitoringConfigurationIdentifier,
      IDriverConnectionConfiguration driverConnectionConfiguration,
      bool useDeviceConfiguration)
      : base(
          module, NAME, alarmEvaluatorFactoryService, useMinimumUpdateRate,
          protectionConfigurationIdentifier, monitoringConfigurationIdentifier,
          driverConnectionConfiguration, useDeviceConfiguration, Mpc4g2StandardDeviceProtectionConfiguration.Instance,
          Mpc4g2StandardDeviceMonitoringConfiguration.Instance, Mpc4g2StandardNetworkNode.MainServiceType)
    {
    }

    /// <summary>
    /// Provides the Standard device-info getter singleton to the base, the same source that
    /// GetCompatibilityResult queries.
    /// </summary>
    protected override IGetDeviceInfo DeviceInfoGetter => MainService.GetDeviceInfo.Mpc4g2StandardGetDeviceInfo.Instance;

    protected override bool IsConditionMonitoringLicensed(IXnpSocket socket)
    {
      var statusGetter = new Mpc4g2StandardDeviceInfoGetter(socket, Device.SerialNumber);
      // The status is read from the device for each check, so the result follows the device's
      // current monitoring mode.
      Mpc4g2StandardDeviceStatus deviceStatus = statusGetter.ReadStatus();
      // Licensed unless the monitoring operating mode is Off.
      return (deviceStatus.MonitoringOperatingMode != Mpc4g2MonitoringOperatingMode.Off);
    }
  }
}
