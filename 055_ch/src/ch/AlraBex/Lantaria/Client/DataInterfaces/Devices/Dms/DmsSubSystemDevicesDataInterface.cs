/*
 * Groups the DMS device connections of a subsystem under one data interface, creating a
 * DmsDataInterface driver per connector configuration. It runs readback and command dispatch
 * across these drivers. A readback runs under an instance lock: it checks firmware compatibility,
 * fetches the configuration text of each compatible device in parallel and hands the texts to a
 * DmsReadbackReader. It then copies the read measurement blocks into the target configuration and
 * the read devices back into their drivers. Commands are routed to the driver whose device matches
 * the command's configuration node.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal class DmsSubSystemDevicesDataInterface : SubSystemDevicesDataInterface
    {
        public override string Name
        {
            get { return "Dms Devices Sub Data Interfaces (Dms devices)"; }
        }

        public override PackageIdentifier PackageIdentifier
        {
            get { return DmsGlobalProvider.PackageId; }
        }

        /// <summary>
        /// Makes calls of ReadConfigurationAndUpdateSubDataInterfaces on the same instance run one
        /// after the other.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Built anew on each access; these are the three definitions the DMS sub data interfaces
        /// turn into DSI commands.
        /// </summary>
        public override IEnumerable<ICommandDefinition> ManagedCommands
        {
            get
            {
                return new ICommandDefinition[]
                {
                    DmsCommandDefinitionsProvider.TripMultiplyStatus,
                    DmsCommandDefinitionsProvider.AlarmBypassStatus,
                    DmsCommandDefinitionsProvider.AlarmResetStatus,
                };
            }
        }

        /// <summary>
        /// A fresh random GUID per instance, so the identifier differs between instances and runs.
        /// </summary>
        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());
        
        /// <summary>
        /// Recomputed on each access from the connector configurations of the drivers managed at
        /// that moment.
        /// </summary>
        public override IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier
        {
            get
            {
                return new DeviceSubDataInterfaceIdentifier("network-deviceconnections",ManagedDataInterfaceDrivers.Select(c => c.ConnectorConfiguration));
            }
        }

        internal DmsSubSystemDevicesDataInterface(IEnumerable<DmsDataInterfaceConnectorConfiguration> connectorConfigurations)
            : base("VM-DMS",
                "network-deviceconnections",
                connectorConfigurations)
        {
        }

        /// <summary>
        /// Restores the interface from persisted XML with the same name and tag as the
        /// configuration-based constructor.
        /// </summary>
        internal DmsSubSystemDevicesDataInterface(XmlReader reader)
            : base("VM-DMS", "network-deviceconnections", reader)
        {
        }

        public override event EventHandler<ISubSystemDevicesDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;

        public override void ReadConfigurationAndUpdateSubDataInterfaces(LantariaConfiguration configuration,
            ConcurrentBag<ch.AlraBex.Lantaria.ResultInfo> results, ConcurrentBag<DeviceMetadata> metadata,
            bool handlesDevicesConfigurationConflicts, bool getProtectionConfigurationOnly, CancellationToken cancellationToken)
        {
            CheckInitialization();

            lock (_lock)
            {
                var deviceReader = new DmsReadbackReader();
                // Forwards each module status change from the reader into the caller's shared
                // results bag. It is kept in a variable so that the same delegate can be
                // unsubscribed after reading.
                Action<object, ResultInfo> readChangeHandler =
                    (source, result) => OnReadBackReaderModuleStatusChange(source, result, results);
                deviceReader.DeviceReadChangeEvent += readChangeHandler;

                // The Where predicate updates the firmware compatibility of every DmsDataInterface
                // as a side effect and keeps only those reported Compatible. ToList runs it once,
                // so the later steps see a fixed list.
                var dmsDrivers =
                    ManagedDataInterfaceDrivers.OfType<DmsDataInterface>().Where(d => { d.UpdateIsFirmwareDeviceCompatible(results, cancellationToken); return d.FirmwareCompatibilityStatus == CompatibilityResult.Compatible; }).ToList();
                dmsDrivers.ForEach(d =>
                    SetReadingOperationStatusByDataInterfaceDriver(d, ch.AlraBex.Lantaria.OperationStatus.InProgress));

                // Each entry carries the driver as source, the device name, the configuration text
                // and the minimum schema version for readback. A concurrent bag is needed because
                // the parallel loop adds entries from several threads.
                var devicesConfigurations = new ConcurrentBag<Tuple<object, string, string, int>>();

                Parallel.ForEach(dmsDrivers, d =>
                {
                    try
                    {
                        devicesConfigurations.Add(
                            new Tuple<object, string, string, int>(d, d.DeviceName, d.GetDeviceConfiguration(cancellationToken),
                                d.GetMinimumSchemaVersionForReadback()));
                    }
                    catch (Exception)
                    {
                        // A device that cannot be reached adds an error result and a warning and
                        // gets no entry, so the reader does not see it.
                        results.Add(new ResultInfo(
                            String.Format(
                                ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Properties.Resources.ReaderResult_CommunicationError,
                                d.DeviceName), Result.Error));
                        _logger.Warning("Not able to communicate with device {0} - dismissing in readback",
                            new[] {d.DeviceName});
                    }
                });

                deviceReader.ReadConfigurations(devicesConfigurations);

                deviceReader.DeviceReadChangeEvent -= readChangeHandler;

                foreach (var measurementBlock in deviceReader.ReadMeasurementBlocks)
                    configuration.HardwareDevices.Add(measurementBlock);
                
                foreach (var success in deviceReader.SuccessfullyReadDevices)
                {
                    // The schema version recorded is the Xmsi one for a DmsXmsiModule and the
                    // Xtran one for any other read device. The source is the driver placed in the
                    // tuple above; when it is an IDeviceSubDataInterface, it stores the read
                    // device together with its configuration id.
                    metadata.Add(new DeviceMetadata(success.ReadDevice, success.FormatVersion, success.ReadDevice is ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.DmsXmsiModule ? ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.XmsiDeviceConfiguration.SCHEMA_VERSION : ch.AlraBex.Lantaria.Configuration.Dms.Xtran.XtranDeviceConfiguration.SCHEMA_VERSION));
                    (success.Source as IDeviceSubDataInterface)?.SetReadConfiguration(success.ReadDevice, success.ConfigId);
                }      
            }
        }
        public override void SendCommand(ICommandItem commandItem)
        {
            CheckInitialization();
            // Picks the first managed driver whose device equals the command's configuration node.
            // No match, or a match that is not a DmsDataInterface, throws NotSupportedException.
            var dmsDataInterfaceDriver = ManagedDataInterfaceDrivers
                .FirstOrDefault(c => Equals(c.Device, commandItem.Entity.ConfigurationNode)) as DmsDataInterface;
            if (dmsDataInterfaceDriver == null)
            {
                throw new NotSupportedException();
            }
            dmsDataInterfaceDriver.SendCommand(commandItem);
        }

        /// <summary>
        /// Every connector configuration gets a DmsDataInterface, the type that the readback filter
        /// and the SendCommand cast expect.
        /// </summary>
        protected override IDeviceSubDataInterface CreateDriver(IConnectorConfiguration connectorConfiguration)
        {
            return new DmsDataInterface(connectorConfiguration);
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsSubSystemDevicesDataInterface));
    }
}
