/*
 * Turns the hardware configuration into one device driver per Xmc card. GetManagedDevices selects
 * the Xmc cards held in Vm600 racks, and CreateDeviceDrivers wraps each card in an
 * XmcDeviceDriver. Every device driver built by one instance shares the injected alarm evaluator
 * factory and the _pairingIdentifier from the other partial file.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Xmc.Properties;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Driver.Xmc
{
    /// <summary>
    /// Represents a server driver for the Xmc server.
    /// </summary>
    public partial class XmcServerDriver : ServerDriver<XmcDeviceDriver> 
    {
        #region IDriver

        private readonly IServerConfigurationManager _serverConfigurationManager;
        private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;
        /// <param name="configurationManager"></param>
        /// <param name="serverConfigurationManager"></param>
        /// <param name="alarmEvaluatorFactoryService"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public XmcServerDriver(IConfigurationManager configurationManager, IServerConfigurationManager serverConfigurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(configurationManager)
        {
            // Null arguments fail here, at construction, instead of later when the first device
            // driver is built.
            _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
            _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
        }
        #endregion

        protected override IEnumerable<XmcDeviceDriver> CreateDeviceDrivers(IEnumerable<IDevice> devices)
        {
            // Yields null when the server configuration or its global part is missing; it is read
            // once and handed to every device driver.
            string instName = _serverConfigurationManager.ServerConfiguration?.GlobalConfiguration?.InstanceName;
            var deviceDrivers = new List<XmcDeviceDriver>();
            // OfType skips null entries and devices that are not Xmc cards, so mixed device lists
            // are accepted.
            foreach (var device in devices.OfType<IXmcCard>())
            {
                // All drivers get the same pairing identifier, fixed once per server driver
                // instance; each card supplies its own connection settings through the helper.
                deviceDrivers.Add(new XmcDeviceDriver(device, _alarmEvaluatorFactoryService, updateConfiguration: true, lantariaInstanceName: instName,
                    connectionConfig: XmcDeviceDriverHelper.GetDriverConnectionConfiguration(device), pairingEnabled: true, pairingIdentifier: _pairingIdentifier));
            }
            // No matching cards gives an empty list, never null.
            return deviceDrivers;
        }

        /// <param name="configuration"></param>
        /// <returns></returns>
        protected override IEnumerable<IDevice> GetManagedDevices(LantariaConfiguration configuration)
            => configuration.HardwareDevices.OfType<Vm600Rack>().SelectMany(rack => rack.Cards.OfType<IXmcCard>());
    }

}
