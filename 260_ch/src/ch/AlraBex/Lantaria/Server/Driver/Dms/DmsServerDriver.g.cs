using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Dms.Driver;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Driver.Dms.Properties;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Server.Driver.Dms
{
    /// <summary>
    /// Represents the server side driver of the DMS server component
    /// </summary>
    public class DmsServerDriver : ServerDriver<DmsDeviceDriver>
    {
        private readonly IAlarmEvaluatorFactoryService _alarmEvaluatorFactoryService;

        public override ComponentIdentifier ComponentId => DmsServerDriverHelper.ComponentId;

        #region ctors

        /// <summary>
        /// Initializes a new instance of <see cref="DmsServerDriver"/>.
        /// </summary>
        public DmsServerDriver(IConfigurationManager configurationManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(configurationManager)
        {
            _alarmEvaluatorFactoryService = alarmEvaluatorFactoryService ?? throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
        }

        #endregion ctors

        public override PackageIdentifier Package { get; } = DmsGlobalProvider.PackageId;

        protected override bool SupportPreLoggingRequest => true;

        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("00000000-0000-0000-0000-000000000000"));

        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
        [
            ComponentIdentifierProvider.ConfigurationManager
        ];

        public override string Name { get; } = Properties.Resources.Component_Name;

        #region overridden members

        /// <summary>
        /// Gets a list of DMS specific device drivers
        /// </summary>
        /// <param name="devices">A list with modules for which device drivers shall be created.</param>
        /// <returns>A list with DMS specific device drivers</returns>
        protected override IEnumerable<DmsDeviceDriver> CreateDeviceDrivers(IEnumerable<IDevice> devices)
        {
            var list = new List<DmsDeviceDriver>();

            foreach (var module in devices.OfType<IDmsModule>())
            {
                list.Add(new DmsDeviceDriver(
                    module,
                    _alarmEvaluatorFactoryService,
                    true,
                    XnpDeviceDriverHelper.GetDriverConnectionConfiguration((IConnectableDevice)module),
                    null,
                    false));
            }
            return list;
        }

        protected override IEnumerable<IDevice> GetManagedDevices(LantariaConfiguration configuration)
        {
            return configuration.HardwareDevices.OfType<DmsMeasurementBlock>().SelectMany(block => block.Modules);
        }

        #endregion overridden members
    }
}
