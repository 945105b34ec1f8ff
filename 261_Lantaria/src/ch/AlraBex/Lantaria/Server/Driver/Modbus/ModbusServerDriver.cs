/*
 * Implements the Modbus server driver on ServerDriver: it picks Modbus devices out of a
 * configuration's hardware devices and builds one device driver for each through
 * ModbusDeviceDriverFactory. Each device driver gets the server instance name and the alarm
 * evaluator factory kept since construction. Identity, package, name and dependency values come
 * from resources and shared providers.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Modbus.Driver;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Modbus.Properties;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Driver.Modbus;

/// <summary>
/// Class that implements the Modbus server driver
/// </summary>
public class ModbusServerDriver : ServerDriver<DeviceDriver>
{
    private readonly ch.AlraBex.Lantaria.Configuration.Utils.Alarms.IAlarmEvaluatorFactoryService m_alarmEvaluatorFactoryService;
    private readonly ch.AlraBex.Lantaria.Server.Common.IServerConfigurationManager m_serverConfigurationManager;
    protected override bool SupportPreLoggingRequest => false;

    /// <summary>
    /// Parsed once per driver instance during construction, so a resource value that is not a valid
    /// GUID makes construction fail with a FormatException.
    /// </summary>
    public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid(Properties.Resources.ModbusServerDriverId));

    /// <summary>
    /// Gets ComponentIdentifier of the server driver component.
    /// </summary>
    public override ComponentIdentifier ComponentId => ComponentInformation.ComponentId;

    /// <summary>
    /// Gets PackageIdentifier.
    /// </summary>
    public override PackageIdentifier Package => ModbusGlobalProvider.PackageId;

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[] { ComponentIdentifierProvider.ConfigurationManager };

    public override string Name { get; } = Properties.Resources.Product_Name;


    public ModbusServerDriver(ch.AlraBex.Lantaria.Server.Common.IConfigurationManager configurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, ch.AlraBex.Lantaria.Server.Common.IServerConfigurationManager serverConfigurationManager) : base(configurationManager)
    {
        // Both services are required, and a null for either one throws ArgumentNullException; the
        // configuration manager goes to the base constructor without a check here.
        if (alarmEvaluatorFactoryService == null)
        {
            throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
        }

        if (serverConfigurationManager == null)
        {
            throw new System.ArgumentNullException(nameof(serverConfigurationManager));
        }

        m_alarmEvaluatorFactoryService = alarmEvaluatorFactoryService;
        m_serverConfigurationManager = serverConfigurationManager;
    }

    /// <summary>
    /// Create DeviceDriver for managed devices of this driver.
    /// </summary>
    /// <param name="devices">devices</param>
    /// <returns>IEnumerable<DeviceDriver></returns>
    protected override IEnumerable<DeviceDriver> CreateDeviceDrivers(IEnumerable<IDevice> devices)
    {
        var deviceDrivers = new List<DeviceDriver>();

        // OfType drops devices of other types and null entries, so input with no Modbus devices
        // gives an empty list rather than null.
        foreach (var device in devices.OfType<ModbusDevice>())
        {
            // The instance name is read again on every call; if ServerConfiguration or
            // GlobalConfiguration is null, the factory receives null instead of an exception being
            // thrown.
            deviceDrivers.Add(ModbusDeviceDriverFactory.Create(device, m_serverConfigurationManager?.ServerConfiguration?.GlobalConfiguration?.InstanceName, m_alarmEvaluatorFactoryService));
        }

        // The list is fully built before it is returned, so enumerating the result twice does not
        // run the factory again.
        return deviceDrivers;
    }

    /// <summary>
    /// Return devices managed by this server driver.
    /// </summary>
    /// <param name="configuration">configuration</param>
    /// <returns>IEnumerable<IDevice></returns>
    protected override IEnumerable<IDevice> GetManagedDevices(ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration configuration) => configuration.HardwareDevices.OfType<ModbusDevice>();
}
