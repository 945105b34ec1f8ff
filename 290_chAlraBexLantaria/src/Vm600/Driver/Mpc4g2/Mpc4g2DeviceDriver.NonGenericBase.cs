/*
 * Drives an MPC4G2 device over its XNP main service on port 30740, as an abstract base for
 * concrete drivers. The constructor stores the device model and the split protection and
 * monitoring configurations, and builds a historical events driver that shares this driver's
 * message factory and 5-minute timestamp buffer. Operator commands each open a socket, take
 * protection pairing on it and only then send the command request. GetReaders turns the active
 * entities of the protection and monitoring configurations into a list of polling readers. The
 * configuration overrides and GetPrincipalModeDataClassId hand device reads, writes and entity
 * classification to the MPC4G2 main-service request types.
 */
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.XnpParsers;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
    using ch.AlraBex.Lantaria.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.Configuration.Utils;
    using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
    using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
    using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
    using ch.AlraBex.Lantaria.Driver;
    using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
    using ch.AlraBex.Lantaria.Vm600.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Readers;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global;
    using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xnp.V2;

    /******************************************************************************
     * @remarks Devices driver for the MPC4G2 device
     *****************************************************************************/
    public abstract class Mpc4g2DeviceDriver : XnpDeviceDriver
    {
        // ReSharper disable once InconsistentNaming
        private static readonly TimeSpan _inactiveItemsDataRate = TimeSpan.FromSeconds(-1);

        // ReSharper disable once InconsistentNaming
        private static readonly TimeSpan _eventPollingRate = TimeSpan.FromSeconds(1);

        // ReSharper disable once InconsistentNaming
        private static readonly TimeSpan _statusPollingRate = TimeSpan.FromSeconds(1);

        // ReSharper disable once InconsistentNaming
        private static readonly TimeSpan _dataTimestampSetterBufferLength = TimeSpan.FromMinutes(5);

        /// <summary>
        /// The configuration of the device
        /// </summary>
        protected readonly Mpc4g2Device Device;

        /// <summary>
        /// Logger
        /// </summary>
        protected static readonly Logger Logger = LoggerProvider.GetLogger(nameof(Mpc4g2DeviceDriver));

        /// <summary>
        /// The time to live of a socket
        /// </summary>
        protected static readonly TimeSpan SocketTimeToLive = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Gets the main service port number.
        /// </summary>
        protected override int MainServicePortNumber => 30740;

        /// <summary>
        /// Set once in the constructor from the split protection configuration and never
        /// reassigned, so it stays fixed for the life of the driver.
        /// </summary>
        protected override IXnpDeviceConfiguration DeviceConfiguration { get; }

        /// <summary>
        /// Set once in the constructor from the split monitoring configuration; like
        /// DeviceConfiguration, no null check is made on it.
        /// </summary>
        protected override IXnpDeviceConfiguration DeviceMonitoringConfiguration { get; }

        /// <summary>
        /// Gets XNP historical events driver.
        /// </summary>
        protected override XnpHistoricalEventsDriver XnpHistoricalEventsDriver { get; }

        /// <summary>
        /// The monitoring configuration is always supported for this driver
        /// </summary>
        protected override bool HasMonitoringConfiguration => true;
        
        /// <summary>
        /// The initializer runs before any constructor body, so MessageFactory already holds the
        /// response factory when it is passed to the historical events driver.
        /// </summary>
        protected override IXnpMessageFactory MessageFactory { get; } = Mpc4g2MessageFactory.ResponseFactory;

        /// <summary>
        /// Creates a device driver
        /// </summary>
        /// <param name="module">The configuration</param>
        protected Mpc4g2DeviceDriver(Mpc4g2Device module, string driverName,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, bool useMinimumUpdateRate,
            int? protectionConfigurationIdentifier, int? monitoringConfigurationIdentifier,
            IDriverConnectionConfiguration driverConnectionConfiguration, bool useDeviceConfiguration,
            ISplitXnpDeviceConfiguration deviceConfiguration, ISplitXnpDeviceConfiguration deviceMonitoringConfiguration, 
            NetworkNodeServiceType mainServiceType)
            : base(module, driverName, alarmEvaluatorFactoryService, useMinimumUpdateRate,
                _dataTimestampSetterBufferLength, mainServiceType, protectionConfigurationIdentifier,
                monitoringConfigurationIdentifier, driverConnectionConfiguration, useDeviceConfiguration)
        {
            // The base constructor has already received the same module; Device keeps that
            // reference for the commands, readers and log messages below, and a null module throws
            // here.
            this.Device = module ?? throw new ArgumentNullException(nameof(module));

            // The split configurations are exposed through the base class's
            // IXnpDeviceConfiguration properties without being copied or validated.
            this.DeviceConfiguration = deviceConfiguration;
            this.DeviceMonitoringConfiguration = deviceMonitoringConfiguration;

            // The events driver gets this driver, the main service port, the response factory and
            // the same 5-minute timestamp buffer length that the base constructor received, so
            // both work with one buffer window.
            this.XnpHistoricalEventsDriver = new(this, this.MainServicePortNumber, this.MessageFactory, module, driverConnectionConfiguration, mainServiceType, _dataTimestampSetterBufferLength);
        }

        /// <summary>
        /// Prefers the monitoring configuration and falls back to the protection configuration when
        /// monitoring returns null, reports success-not-running, or has an activation pending; for
        /// example, a monitoring configuration awaiting activation yields the protection
        /// configuration instead.
        /// </summary>
        public static DeviceSplitConfigurationInfo GetRunningConfiguration(IXnpSocket socket)
        {
            var info = GetMonitoringConfiguration.Execute(socket, out var successNotRunning, out var hasPendingActivation);
            if (info == null || successNotRunning || hasPendingActivation)
            {
                // The fully qualified name is required because inside this class the simple name
                // GetProtectionConfiguration binds to the static method below, not to the
                // main-service request type.
                return global::ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetProtectionConfiguration.Execute(socket);
            }

            //-------------------------------------------------------------
            // Return the configuration built from the remote objects
            //-------------------------------------------------------------
            return info;
        }

        /// <summary>
        /// Public wrapper around the main-service request; GetDeviceConfiguration also uses it, so
        /// the driver's device configuration is the protection configuration.
        /// </summary>
        public static DeviceSplitConfigurationInfo GetProtectionConfiguration(IXnpSocket socket)
        {
            return global::ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetProtectionConfiguration.Execute(socket);
        }

        /************************ COMMANDS ***********************************/

        /// <summary>
        /// Executes a request for execution of the alarm bypass command.
        /// </summary>
        /// <param name="channelIdMask">the channel to bypass</param>
        public void ExecuteAlarmBypassCommand(Mpc4g2AlarmBypassChannelIdMask channelIdMask)
        {
            // The using declaration disposes the socket when the method exits, including when
            // pairing fails and the exception below is thrown.
            using var socket = this.Connect();
            // Protection pairing must succeed on this same socket before the command is sent; on
            // failure the out value, documented as the paired machine name, becomes the exception
            // message.
            if (!this.DoProtectionPairing(socket, out var pairedMachine))
            {
                Logger.Debug($"{this.Name} could not request command execution 'AlarmBypassCommand' on device {this.Device.SerialNumber} on driver for {pairedMachine}");
                throw new InvalidOperationException(pairedMachine);
            }

            Logger.Information(this.Name + " has paired with machine " + this.Device.SerialNumber + " (AlarmBypassCommand)");

            // Runs only after successful pairing; the channel mask picks which channels are
            // bypassed.
            AlarmBypass.Execute(socket, channelIdMask);
        }
        
        /// <summary>
        /// Executes a request for execution of the alarm reset command.
        /// </summary>
        public void ExecuteAlarmResetCommand()
        {
            // Same connect, pair and execute sequence as the alarm bypass command, with no
            // arguments to send.
            using var socket = this.Connect();
            if (!this.DoProtectionPairing(socket, out var pairedMachine))
            {
                Logger.Debug($"{this.Name} could not request command execution 'AlarmResetCommand' on device {this.Device.SerialNumber} on driver for {pairedMachine}");
                throw new InvalidOperationException(pairedMachine);
            }

            Logger.Information(this.Name + " has paired with machine " + this.Device.SerialNumber + " (AlarmResetCommand)");

            // Sent only on the socket that has just been paired.
            AlarmReset.Execute(socket);
        }
        
        /// <summary>
        /// Executes a request for the execution of the Trip Multiply Enable/Disable command
        /// </summary>
        /// <param name="enable">Enable or disable the trip multiply function</param>
        public void ExecuteTripMultiplyCommand(bool enable)
        {
            // Same connect, pair and execute sequence; the flag is passed through unchanged to
            // choose enable or disable.
            using var socket = this.Connect();
            if (!this.DoProtectionPairing(socket, out var pairedMachine))
            {
                Logger.Debug($"{this.Name} could not request command execution 'TripMultiply' on device {this.Device.SerialNumber} on driver for {pairedMachine}");
                throw new InvalidOperationException(pairedMachine);
            }

            Logger.Information(this.Name + " has paired with machine " + this.Device.SerialNumber + " (TripMultiply)");

            TripMultiply.Execute(socket, enable);
        }
        
        /// <summary>
        /// Executes a request for the execution of the CardLockCommand
        /// </summary>
        public void ExecuteCardLockCommand()
        {
            // Same connect, pair and execute sequence as the other commands, with its own log
            // label.
            using var socket = this.Connect();
            if (!this.DoProtectionPairing(socket, out var pairedMachine))
            {
                Logger.Debug($"{this.Name} could not request command execution 'CardLock' on device {this.Device.SerialNumber} on driver for {pairedMachine}");
                throw new InvalidOperationException(pairedMachine);
            }

            Logger.Information(this.Name + " has paired with machine " + this.Device.SerialNumber + " (CardLock)");

            CardLock.Execute(socket);
        }

        /// <inheritdoc />
        public override IXnpEventsReader GetEventsReader(
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // The event parser comes from the Xnp.Mpc4g2.MainService namespace and is given the
            // controllers provider, so parsed events can reach the matching entity controllers.
            var eventsDataParser =
                new ch.AlraBex.Lantaria.Xnp.Mpc4g2.MainService.EventDataParser(this.Device, dataProviderEntityControllersProvider);
            // Events are polled at the fixed 1-second event rate, independent of any configuration
            // identifier.
            return new Mpc4g2EventsReader(this.Device, _eventPollingRate, eventsDataParser);
        }

        /// <summary>
        /// Builds the readers in a fixed order: the status reader first, then protection readers
        /// when a protection identifier exists, then monitoring readers when the monitoring
        /// identifier is nonzero, then the device scalar reader, and the events reader last; each
        /// data reader is added only when at least one active entity of its kind exists.
        /// </summary>
        protected override IEnumerable<IXnpReader<IEntityController>> GetReaders(
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            var readers = new List<IXnpReader<IEntityController>>();

            //-------------------------------------------------------------
            // Configurations
            //-------------------------------------------------------------
            var monitoringConfigurationIdentifier = this.MonitoringConfigurationIdentifier ?? 0;

            // A null monitoring identifier was turned into 0 just above, and 0 later means no
            // monitoring readers; the status parser gets the protection identifier, possibly null,
            // together with that monitoring value.
            var statusDataParser = new ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.Mpc4g2DeviceStatusDataParser(this.Device, dataProviderEntityControllersProvider,
                this.ConfigurationIdentifier, monitoringConfigurationIdentifier);
            // The status reader is always added and polled at the 1-second status rate, even when
            // neither configuration identifier is set.
            readers.Add(new Mpc4G2StatusReader(this.Device, _statusPollingRate, statusDataParser));

            if (this.ConfigurationIdentifier.HasValue)
            {
                // Every protection parser below gets this identifier, while monitoring parsers get
                // the monitoring one.
                var protectionConfigurationIdentifier = this.ConfigurationIdentifier.Value;

                //-------------------------------------------------------------
                // Static data readers (direct low and high rate (no buffering), spectrum and orbit high)
                //-------------------------------------------------------------
                var protectionStaticEntities =
                    this.Device.GetProtectionEntities<IMpc4g2StaticDataEntity>().Values.Where(de => de.IsActive)
                        .ToList();
                // Inactive entities were filtered out above, so a configuration with no active
                // static entities yields no static reader.
                if (protectionStaticEntities.Any())
                {
                    var dataParser = new Mpc4g2StaticDataParser(this.Device, protectionStaticEntities,
                        protectionConfigurationIdentifier, dataProviderEntityControllersProvider);
                    // All data readers here receive the negative one-second rate; only the status
                    // and events readers get a positive 1-second rate.
                    var reader = new Mpc4g2DirectHighDataReader(this.Device, _inactiveItemsDataRate, dataParser);
                    readers.Add(reader);
                }

                //-------------------------------------------------------------
                // Waveform direct reader
                //-------------------------------------------------------------
                var protectionWaveformEntities = this.Device.GetProtectionEntities<IMpc4g2WaveformDataEntity>().Values
                    .Where(de => de.IsActive && de is IStandardWaveformDataEntity).ToList();
                // Only active waveform entities that also implement IStandardWaveformDataEntity
                // are read; other waveform kinds are skipped by this reader.
                if (protectionWaveformEntities.Any())
                {
                    var dataParser = new Mpc4g2WaveformDataParser(this.Device, protectionWaveformEntities,
                        protectionConfigurationIdentifier);
                    var reader = new Mpc4g2WaveformDataReader(this.Device, _inactiveItemsDataRate, dataParser,
                        dataProviderEntityControllersProvider);
                    readers.Add(reader);
                }

                //-------------------------------------------------------------
                // Spectrum config
                //-------------------------------------------------------------
                var protectionSpectrumDataEntities =
                    this.Device.GetProtectionEntities<IMpc4g2SpectrumDataEntity>().Values.Where(de => de.IsActive)
                        .ToList();
                // Protection spectra use Mpc4g2SpectrumDataParser, while monitoring spectra below
                // use Mpc4g2SpectrumDataDriver with a different reader type.
                if (protectionSpectrumDataEntities.Any())
                {
                    var dataParser = new Mpc4g2SpectrumDataParser(this.Device, protectionSpectrumDataEntities,
                        protectionConfigurationIdentifier);
                    var reader = new Mpc4g2SpectrumDataReader(this.Device, _inactiveItemsDataRate, dataParser,
                        dataProviderEntityControllersProvider);
                    readers.Add(reader);
                }
            }

            //-------------------------------------------------------------
            // Monitoring configuration
            //-------------------------------------------------------------
            Mpc4g2UnfilteredOrbitDataReader? orbitDataReader = null;
            // Both readers are kept in variables because the orbit and shaft centerline readers
            // below take them as their sources; as named, filteredOrbitDataReader holds the
            // monitoring static data reader and orbitDataReader holds the unfiltered orbit reader
            // built from waveform entities.
            Mpc4g2MonitoringStaticDataReader? filteredOrbitDataReader = null;
            // Zero covers both a null monitoring identifier and an explicit 0, and in either case
            // no monitoring readers are built.
            if (monitoringConfigurationIdentifier != 0)
            {
                //-------------------------------------------------------------
                // Static data readers (direct low and high rate (no buffering), spectrum and orbit high)
                //-------------------------------------------------------------
                var monitoringStaticEntities =
                    this.Device.GetMonitoringEntities<IMpc4g2StaticDataEntity>().Values.Where(de => de.IsActive)
                        .ToList();
                // When no monitoring static entities are active, filteredOrbitDataReader stays
                // null, and the filtered orbit and shaft centerline readers are then skipped.
                if (monitoringStaticEntities.Any())
                {
                    var dataParser = new Mpc4g2StaticDataParser(this.Device, monitoringStaticEntities,
                        monitoringConfigurationIdentifier, dataProviderEntityControllersProvider);
                    filteredOrbitDataReader = new Mpc4g2MonitoringStaticDataReader(this.Device, _inactiveItemsDataRate,
                        dataParser);
                    readers.Add(filteredOrbitDataReader);
                }

                //-------------------------------------------------------------
                // Waveform direct reader
                //-------------------------------------------------------------
                var monitoringWaveformEntities = this.Device.GetMonitoringEntities<IMpc4g2WaveformDataEntity>().Values
                    .Where(de => de.IsActive && de is IStandardWaveformDataEntity).ToList();
                // When no standard waveform entities are active, orbitDataReader stays null and
                // the orbit reader below is skipped.
                if (monitoringWaveformEntities.Any())
                {
                    var dataParser = new Mpc4g2WaveformDataParser(this.Device, monitoringWaveformEntities,
                        monitoringConfigurationIdentifier);
                    orbitDataReader = new Mpc4g2UnfilteredOrbitDataReader(this.Device, _inactiveItemsDataRate, dataParser,
                        dataProviderEntityControllersProvider);
                    readers.Add(orbitDataReader);
                }

                // Direct waveform entities come from GetEntities rather than
                // GetMonitoringEntities, and only the active ones with the Duration query mode are
                // read; other query modes get no reader here.
                var monitoringDirectWaveformEntities = this.Device.GetEntities<IMpc4g2DirectWaveformDataEntity>()
                    .Select(e => e.Value).Where(e => e.IsActive)
                    .Where(e => e.QueryMode == DirectDataQueryMode.Duration).ToList();
                if (monitoringDirectWaveformEntities.Any())
                {
                    var dataParser =
                        new ch.AlraBex.Lantaria.Driver.Vm600.Xnp.Mpc4g2DirectWaveformParser(this.Device, monitoringDirectWaveformEntities,
                            monitoringConfigurationIdentifier);
                    // The seamless reader gets both the waveform parser and this tacho parser,
                    // which is built only from the device and the monitoring identifier, not from
                    // an entity list.
                    var idleDataParser = new Mpc4g2DirectTachoDataParser(this.Device, monitoringConfigurationIdentifier);
                    var reader = new Mpc4g2SeamlessDirectDataReader(this.Device, _inactiveItemsDataRate, dataParser, idleDataParser, dataProviderEntityControllersProvider);
                    readers.Add(reader);
                }

                //-------------------------------------------------------------
                // Spectrum config
                //-------------------------------------------------------------
                var monitoringSpectrumDataEntities = this.Device.GetMonitoringEntities<IMpc4g2SpectrumDataEntity>()
                    .Values.Where(de => de.IsActive).ToList();
                if (monitoringSpectrumDataEntities.Any())
                {
                    // Despite its name, this object is passed as the data parser of the envelope
                    // spectrum reader.
                    var dataParser = new Mpc4g2SpectrumDataDriver(this.Device, monitoringSpectrumDataEntities,
                        monitoringConfigurationIdentifier);
                    var reader = new Mpc4g2EnveloppeSpectrumDataReader(this.Device, _inactiveItemsDataRate, dataParser,
                        dataProviderEntityControllersProvider);
                    readers.Add(reader);
                }

                // Needs both the unfiltered orbit reader as its source and at least one active
                // unfiltered orbit entity; an active orbit entity alone adds nothing.
                if (orbitDataReader != null && this.Device.GetMonitoringEntities<IMpc4g2UnfilteredOrbitDataEntity>().Values
                        .Any(de => de.IsActive))
                {
                    //-------------------------------------------------------------
                    // Orbit data readers
                    //-------------------------------------------------------------
                    readers.Add(new ch.AlraBex.Lantaria.Xnp.DeviceDriver.OrbitDataReader(this.Device, orbitDataReader, _inactiveItemsDataRate,
                        dataProviderEntityControllersProvider));
                }

                // The filtered orbit and shaft centerline readers both read from the monitoring
                // static reader, so without active monitoring static entities neither is added,
                // even when their own entities are active.
                if (filteredOrbitDataReader != null)
                {
                    if (this.Device.GetMonitoringEntities<IMpc4g2FilteredOrbitDataEntity>().Values
                        .Any(de => de.IsActive))
                    {
                        readers.Add(new ch.AlraBex.Lantaria.Xnp.DeviceDriver.FilteredOrbitDataReader(this.Device, filteredOrbitDataReader,
                            _inactiveItemsDataRate, dataProviderEntityControllersProvider));
                    }

                    // This test uses the concrete Mpc4g2ShaftCenterlineDataEntity type rather than
                    // an interface.
                    if (this.Device.GetMonitoringEntities<Mpc4g2ShaftCenterlineDataEntity>().Values
                        .Any(de => de.IsActive))
                    {
                        readers.Add(new Mpc4g2MonitoringShaftCenterlineDataReader(this.Device, filteredOrbitDataReader,
                            _inactiveItemsDataRate, dataProviderEntityControllersProvider));
                    }
                }
            }

            //-------------------------------------------------------------
            // Device data
            //-------------------------------------------------------------
            if (this.Device.GetEntities<Mpc4g2DeviceScalarDataEntity>().Any(p => p.Value.IsActive))
            {
                // Device scalar data is read whatever the configuration identifiers are, but only
                // when at least one device scalar entity is active.
                var dataParser = new Mpc4g2VoltagesTemperaturesDataParser(this.Device, dataProviderEntityControllersProvider);
                var reader = new Mpc4g2VoltagesTemperaturesDataReader(this.Device, _inactiveItemsDataRate, dataParser);
                readers.Add(reader);
            }

            //-------------------------------------------------------------
            // Event manager always needed
            //-------------------------------------------------------------
            readers.Add(this.GetEventsReader(dataProviderEntityControllersProvider));

            // The events reader is always the last item, after every data reader.
            return readers;
        }

        /// <summary>
        /// For this driver the device configuration is the protection configuration.
        /// </summary>
        protected override DeviceSplitConfigurationInfo GetDeviceConfiguration(IXnpSocket socket)
        {
            return GetProtectionConfiguration(socket);
        }

        /// <summary>
        /// Both out flags come straight from the main-service request, and GetRunningConfiguration
        /// uses the same flags to decide when to fall back to protection.
        /// </summary>
        protected override DeviceSplitConfigurationInfo GetDeviceMonitoringConfiguration(IXnpSocket socket, out bool successNotRunning, out bool activationPending)
        {
            return GetMonitoringConfiguration.Execute(socket, out successNotRunning, out activationPending);
        }

        /// <summary>
        /// Only writes the monitoring configuration; activation is a separate request in
        /// ActivateDeviceMonitoringConfiguration.
        /// </summary>
        protected override void SetDeviceMonitoringConfiguration(IXnpSocket socket, DeviceSplitConfigurationInfo deviceConfigurationInfo)
        {
            SetMonitoringConfiguration.Execute(socket, deviceConfigurationInfo);
        }

        protected override void ActivateDeviceMonitoringConfiguration(IXnpSocket socket)
        {
            ActivateMonitoringConfiguration.Execute(socket);
        }

        /// <summary>
        /// Uses monitoring pairing, unlike the operator commands, which use protection pairing; on
        /// failure a warning is logged and the paired machine value becomes the exception message.
        /// </summary>
        protected override void ExecuteRequestPairingCommand(IXnpSocket socket)
        {
            if (!this.DoMonitoringPairing(socket, out var pairedMachine))
            {
                Logger.Warning($"{this.Name} could not request command 'RequestPairing' on device {this.Device.SerialNumber} on driver for {pairedMachine}");
                throw new InvalidOperationException(pairedMachine);
            }
        }

        /// <summary>
        /// Casts to IMpc4g2DataEntity, which throws for other entity types, and extracts the
        /// dynamic channel id from the first reference on the device only.
        /// </summary>
        protected override byte GetChannelIdReferencingDataEntity(IDataEntity dataEntity)
        {
            return Mpc4g2DeviceReference.ExtractDynamicChannelId(Mpc4g2DeviceReference.GetReferenceOnDevice((IMpc4g2DataEntity)dataEntity)[0]);
        }

        protected override IEnumerable<byte> GetNoChannelList()
        {
            // The empty-channel list comes from the MPC4G2 channel id factory.
            return Mpc4g2ChannelIdFactory.NoChannelList;
        }

        protected override DataClassId GetPrincipalModeDataClassId(IDataEntity dataEntity)
        {
            // Static, waveform and spectrum entities are classed as principal mode when a
            // protection configuration section is among their parents and as condition monitoring
            // otherwise, so a spectrum entity under a monitoring section gives
            // ConditionMonitoringSpectrum. Orbit entities always map to principal mode, and every
            // other type maps to NotApplicable; the arms are tried in order, so the first matching
            // interface wins.
            return dataEntity switch
            {
                IMpc4g2StaticDataEntity _ => dataEntity!.FindClosestParentOwnerOfType<IMpc4g2ProtectionConfigurationSection>() != default
                    ? DataClassId.PrincipalModeExtractedData
                    : DataClassId.ConditionMonitoringExtractedData,
                IMpc4g2WaveformDataEntity _ => dataEntity!.FindClosestParentOwnerOfType<IMpc4g2ProtectionConfigurationSection>() != default
                    ? DataClassId.PrincipalModeWaveform
                    : DataClassId.ConditionMonitoringWaveform,
                IMpc4g2SpectrumDataEntity _ => dataEntity!.FindClosestParentOwnerOfType<IMpc4g2ProtectionConfigurationSection>() != default
                    ? DataClassId.PrincipalModeSpectrum
                    : DataClassId.ConditionMonitoringSpectrum,
                IUnfilteredOrbitDataEntity _ => DataClassId.PrincipalModeOrbit,
                IFilteredOrbitDataEntity _ => DataClassId.PrincipalModeFilteredOrbit,
                _ => DataClassId.NotApplicable
            };
        }
        
        /// <summary>
        /// Sends the commands to the device to perform the monitoring pairing
        /// </summary>
        /// <param name="socket">connection</param>
        /// <param name="pairedMachine">out the name of machine paired</param>
        protected bool DoMonitoringPairing(IXnpSocket socket, out string pairedMachine)
        {
            // The log entry is written before the request, so it appears even when pairing is then
            // refused.
            Logger.Information(this.Name + " has take monitoring pairing on device " + this.Device.SerialNumber);
            return RequestMonitoringPairing.Execute(socket, Environment.MachineName + @"\\" + Environment.UserDomainName + @"\\" + Environment.UserName, out pairedMachine);
        }

        /// <summary>
        /// Sends the commands to the device to perform the protection pairing
        /// </summary>
        /// <param name="socket">connection</param>
        /// <param name="pairedMachine">out the name of machine paired</param>
        protected bool DoProtectionPairing(IXnpSocket socket, out string pairedMachine)
        {
            Logger.Information(this.Name + " has take protection pairing on device " + this.Device.SerialNumber);
            // Same identity string as monitoring pairing, but sent with the protection pairing
            // request; the returned flag and paired machine value come from the device's reply.
            return RequestPairing.Execute(socket, Environment.MachineName + @"\\" + Environment.UserDomainName + @"\\" + Environment.UserName, out pairedMachine);
        }
    }
}
