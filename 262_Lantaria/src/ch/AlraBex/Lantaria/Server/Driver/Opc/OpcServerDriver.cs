/*
 * Connects OPC devices from the configuration to the server's driver framework. GetManagedDevices
 * picks the OpcDevice entries out of a configuration, and CreateDeviceDrivers wraps each OPC
 * device in a SynchronousOpcDeviceDriver. Every driver built by one instance shares its alarm
 * evaluator factory service and gets the server instance name as read at creation time.
 */
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Opc;
using ch.AlraBex.Lantaria.Opc.Driver;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Opc.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;

namespace ch.AlraBex.Lantaria.Server.Driver.Opc
{
    public class OpcServerDriver : ServerDriver<SynchronousOpcDeviceDriver>
    {
        /// <summary>
        /// Handed unchanged to every device driver this class creates; the constructor guarantees
        /// it is not null.
        /// </summary>
        private readonly IAlarmEvaluatorFactoryService m_alarmEvaluatorFactoryService;

        /// <summary>
        /// Read on each CreateDeviceDrivers call to get the current instance name.
        /// </summary>
        private readonly IServerConfigurationManager m_serverConfigurationManager;
        protected override bool SupportPreLoggingRequest { get; }
        public override ComponentIdentifier ComponentId => Component.ComponentId;

        public override PackageIdentifier Package => OpcGlobalProvider.PackageId;

        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("d978f4fa-ef51-40b7-87d2-5cc53b3bf40f"));

        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[] { ComponentIdentifierProvider.ConfigurationManager, ComponentIdentifierProvider.ServerConfigurationManager };

        public override string Name { get; } = Properties.Resources.ModuleName_OpcDataHandler;

        public OpcServerDriver(IConfigurationManager configurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
            IServerConfigurationManager serverConfigurationManager) : base(configurationManager)
        {
            // Both checks throw before the fields are set, so no instance exists without these
            // dependencies; configurationManager is passed to the base unchecked here.
            m_alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
            m_serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
        }

        protected override IEnumerable<SynchronousOpcDeviceDriver> CreateDeviceDrivers(IEnumerable<IDevice> devices)
        {
            List<SynchronousOpcDeviceDriver> drivers = new List<SynchronousOpcDeviceDriver>();
            
            // OfType drops devices of other types and null entries, so input with no OPC devices
            // yields an empty driver list.
            foreach (var opcDevice in devices.OfType<OpcDevice>())
            {
                // The null-conditional chain passes null as the instance name when the server
                // configuration, its global section or the name is missing, instead of throwing.
                drivers.Add(new SynchronousOpcDeviceDriver
                (
                    opcDevice,
                    m_serverConfigurationManager?.ServerConfiguration?.GlobalConfiguration?.InstanceName,
                    m_alarmEvaluatorFactoryService
                ));
            }
            return drivers;
        }

        protected override IEnumerable<IDevice> GetManagedDevices(ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration configuration)
        {
            // ToArray fixes the result at call time rather than re-filtering on each enumeration.
            return configuration.HardwareDevices.OfType<OpcDevice>().ToArray();
        }
    }
}
