/*
 * Drives a DMS module over the XNP protocol. The constructor asks DmsDeviceDriverHelper for the
 * device-info getter, device configuration, message factory and main-service port that fit the
 * module's device type, and builds a historical events driver from them. GetReaders turns the
 * module's active data entities into a list of XNP readers, then appends an events reader and,
 * when a parser factory exists, a status reader. Static Execute overloads open a short-lived
 * socket for a node type and run a caller's function on it. ActivateDsi and SensorBypass connect,
 * request pairing, then send one command. Every monitoring-configuration operation and the pairing
 * override throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.SensorBypass;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Driver;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    public sealed class DmsDeviceDriver
        : XnpDeviceDriver
    {
        #region Fields

        /// <summary>
        /// Upper bound on the events reader's polling period: GetEventsReader takes the smaller of
        /// this and the module's StandardUpdateRate, so the reader polls at least once per second.
        /// </summary>
        private static readonly TimeSpan _eventMinimumPollingRate = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Upper bound on the status reader's polling period, combined with StandardUpdateRate in
        /// GetReaders the same way as the events rate.
        /// </summary>
        private static readonly TimeSpan _statusMinimumPollingRate = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Negative one-second span passed as the inactive-items rate to every data reader built in
        /// GetReaders; the events and status readers get the computed minimum rates instead.
        /// </summary>
        private static readonly TimeSpan _inactiveItemsDataRate = TimeSpan.FromSeconds(-1);
        /// <summary>
        /// Five-minute buffer length given both to the base driver and to the historical events
        /// driver, so both use the same value.
        /// </summary>
        private static readonly TimeSpan _dataTimestampSetterBufferLength = TimeSpan.FromMinutes(5);

        private const string NAME = "BriletroSmart Module Driver";

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(DmsDeviceDriver).FullName);

        /// <summary>
        /// Set in GetReaders to the result of GetEventsReader, which may be null when no events
        /// parser factory matches the module.
        /// </summary>
        private IXnpEventsReader _eventsReader;
        /// <summary>
        /// Set in GetReaders only when DmsStatusParserFactoryManager finds a factory; otherwise it
        /// keeps its previous value.
        /// </summary>
        private IXnpStatusReader _statusReader;

        private readonly IDmsModule _dmsModule;
        /// <summary>
        /// Filled by the out argument of DmsDeviceDriverHelper.TryGetDefaultTypes in the
        /// constructor and exposed through DeviceInfoGetter.
        /// </summary>
        private readonly IGetDeviceInfo _getDeviceInfo;

        #endregion

        #region Properties

        /// <summary>
        /// Set once in the constructor from the helper's result and also handed to the historical
        /// events driver.
        /// </summary>
        protected override int MainServicePortNumber { get; }
        protected override IXnpMessageFactory MessageFactory { get; }
        protected override IGetDeviceInfo DeviceInfoGetter => _getDeviceInfo;
        protected override IXnpDeviceConfiguration DeviceConfiguration { get; }
        protected override XnpHistoricalEventsDriver XnpHistoricalEventsDriver { get; }
        /// <summary>
        /// Reports no monitoring configuration; the matching get, set and activate overrides below
        /// throw NotSupportedException.
        /// </summary>
        protected override bool HasMonitoringConfiguration => false;

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Validates the module, resolves its protocol defaults and builds the historical events
        /// driver; an unsupported device type ends construction with NotSupportedException whose
        /// message names the type and this driver.
        /// </summary>
        public DmsDeviceDriver(
            IDmsModule dmsModule,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
            bool useMinimumUpdateRate,
            IDriverConnectionConfiguration driverConnectionConfiguration,
            int? configurationIdentifier,
            bool useDeviceConfiguration)
            : base(
                dmsModule,
                NAME,
                alarmEvaluatorFactoryService,
                useMinimumUpdateRate,
                _dataTimestampSetterBufferLength,
                DmsModuleNetworkNode.MainServiceType,
                configurationIdentifier,
                null,
                driverConnectionConfiguration,
                useDeviceConfiguration)
        {
            // A null module throws here before the base-class state is used any further and before
            // the helper runs.
            _dmsModule = dmsModule ?? throw new ArgumentNullException(nameof(dmsModule));

            // The helper sets the device-info getter, configuration, factory and port together; a
            // false result means the device type has no default types, and the exception below
            // stops construction.
            if (_dmsModule == null
                || !DmsDeviceDriverHelper.TryGetDefaultTypes(
                    _dmsModule,
                    out _getDeviceInfo,
                    out var deviceConfiguration,
                    out var messageFactory,
                    out var mainServicePortNumber))
            {
                throw new NotSupportedException(
                    $"DMS module with device type \"{_dmsModule.DeviceType.Name}\" is not supported by the \"{Name}\" device driver.");
            }

            // These assignments must come before the historical events driver is created, because
            // its constructor reads MainServicePortNumber and MessageFactory.
            DeviceConfiguration = deviceConfiguration;
            MainServicePortNumber = mainServicePortNumber;
            MessageFactory = messageFactory;
            XnpHistoricalEventsDriver = new XnpHistoricalEventsDriver(
                this,
                MainServicePortNumber,
                MessageFactory,
                dmsModule,
                driverConnectionConfiguration,
                DmsModuleNetworkNode.MainServiceType,
                _dataTimestampSetterBufferLength);

            _logger.Information(
                Name + " instantiated for the device with serial number " + _dmsModule.SerialNumber);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resolves the connection info for the node type, connects to the host at the port the
        /// helper gives, runs the function with the socket and device-info getter, and returns its
        /// result. An unsupported node type is logged as an error and throws NotSupportedException
        /// without opening any connection.
        /// </summary>
        public static T Execute<T>(
            Func<XnpTcpSocket, IGetDeviceInfo, T> function,
            ConfigurationNodeType configurationNodeType,
            string hostNameOrIpAddress,
            CancellationToken cancellationToken)
        {
            T outcome;

            if (DmsDeviceDriverHelper.TryGetConnectionInfo(
                    configurationNodeType,
                    out var getDeviceInfo,
                    out var xnpMessageFactory,
                    out var mainServicePortNumber))
            {
                // The using declaration disposes the socket when the method exits, after the
                // function returns or throws, so the function must not keep the socket.
                using var xnpTcpSocket = DeviceConnector.Connect(
                    hostNameOrIpAddress,
                    mainServicePortNumber,
                    xnpMessageFactory,
                    nameof(DmsDeviceDriver),
                    cancellationToken);

                outcome = function(xnpTcpSocket, getDeviceInfo);
            }
            else
            {
                _logger.Error(
                    nameof(DmsDeviceDriver) + " does not support device node type " + configurationNodeType + ".");

                throw new NotSupportedException(
                    "Device node type " + configurationNodeType + " is not supported.");
            }

            return outcome;
        }

        /// <summary>
        /// Same flow as the host-name overload, but it connects by the network node's identifier
        /// and the DMS main service type rather than by a port number.
        /// </summary>
        public static T Execute<T>(
            Func<XnpTcpSocket, IGetDeviceInfo, T> function,
            ConfigurationNodeType configurationNodeType,
            INetworkNode networkNode,
            CancellationToken cancellationToken)
        {
            T outcome;

            if (DmsDeviceDriverHelper.TryGetConnectionInfo(
                    configurationNodeType,
                    out var getDeviceInfo,
                    out var xnpMessageFactory,
                    out var mainServicePortNumber))
            {
                using var xnpTcpSocket = DeviceConnector.Connect(
                    networkNode.Identifier,
                    DmsModuleNetworkNode.MainServiceType,
                    xnpMessageFactory,
                    nameof(DmsDeviceDriver),
                    cancellationToken);

                outcome = function(xnpTcpSocket, getDeviceInfo);
            }
            else
            {
                _logger.Error(
                    nameof(DmsDeviceDriver) + " does not support device node type " + configurationNodeType + ".");

                throw new NotSupportedException(
                    "Device node type " + configurationNodeType + " is not supported.");
            }

            return outcome;
        }

        /// <summary>
        /// Same flow again, connecting by a network node identifier and the DMS main service type.
        /// </summary>
        public static T Execute<T>(
            Func<XnpTcpSocket, IGetDeviceInfo, T> function,
            ConfigurationNodeType configurationNodeType,
            INetworkNodeIdentifier networkNodeIdentifier,
            CancellationToken cancellationToken)
        {
            T outcome;

            if (DmsDeviceDriverHelper.TryGetConnectionInfo(
                    configurationNodeType,
                    out var getDeviceInfo,
                    out var xnpMessageFactory,
                    out var mainServicePortNumber))
            {
                using var xnpTcpSocket = DeviceConnector.Connect(
                    networkNodeIdentifier,
                    DmsModuleNetworkNode.MainServiceType,
                    xnpMessageFactory,
                    nameof(DmsDeviceDriver),
                    cancellationToken);

                outcome = function(xnpTcpSocket, getDeviceInfo);
            }
            else
            {
                _logger.Error(
                    nameof(DmsDeviceDriver) + " does not support device node type " + configurationNodeType + ".");

                throw new NotSupportedException(
                    "Device node type " + configurationNodeType + " is not supported.");
            }

            return outcome;
        }

        /// <summary>
        /// Opens a base-class connection, requests pairing under a label built from machine, domain
        /// and user names separated by slashes, and only then sends the DSI activation command. A
        /// refused pairing is logged at debug level and rethrown as InvalidOperationException
        /// carrying the device's message. The socket is disposed when the method returns.
        /// </summary>
        public void ActivateDsi(DsiCommandIdentifier dsiCommandIdentifier, bool on)
        {
            using var socket = Connect();

            if (!RequestPairing.Execute(
                    socket,
                    $"User {Environment.MachineName}/{Environment.UserDomainName}/{Environment.UserName}",
                    out var errorMessage))
            {
                _logger.Debug(
                    Name + ": driver initialization for the device with serial number " + _dmsModule.SerialNumber +
                    " failed: " + errorMessage + ".");

                throw new InvalidOperationException(errorMessage);
            }

            _logger.Information(Name + ": DSI " + _dmsModule.SerialNumber + " re-connected.");

            // Fully qualified because the command class shares its name with this method.
            ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi.ActivateDsi.Execute(socket, dsiCommandIdentifier, on);
        }

        /// <summary>
        /// Same connect, pair, then command sequence as ActivateDsi, here toggling the bypass of
        /// one on-sensor channel; the pairing label uses backslash separators.
        /// </summary>
        public void SensorBypass(byte channelId, bool on)
        {
            using var socket = Connect();

            if (!RequestPairing.Execute(
                    socket,
                    $"User {Environment.MachineName}\\{Environment.UserDomainName}\\{Environment.UserName}",
                    out var errorMessage))
            {
                _logger.Debug(
                    Name + ": bypass of on-sensor channel " + channelId + " for DSI " + _dmsModule.SerialNumber +
                    " failed: " + errorMessage + ".");

                throw new InvalidOperationException(errorMessage);
            }

            _logger.Information(
                Name + ": on-sensor channel " + channelId + " bypass feature has been toggled for DSI " +
                _dmsModule.SerialNumber + ".");

            // Fully qualified because the command class shares its name with this method.
            ch.AlraBex.Lantaria.Dms.Xnp.MainService.SensorBypass.SensorBypass.Execute(socket, channelId, on);
        }

        /// <summary>
        /// Queries the device through the given getter and passes back only the compatibility
        /// result from its out parameter.
        /// </summary>
        public static CompatibilityResult GetCompatibilityResult(
            IXnpSocket socket, IGetDeviceInfo getDeviceInfo)
        {
            getDeviceInfo.GetDeviceInformation(socket, out var compatibilityResult);

            return compatibilityResult;
        }

        /// <summary>
        /// Reads the device's configuration as a string over an already open socket; Execute can
        /// supply that socket.
        /// </summary>
        public static string GetConfiguration(IXnpSocket socket)
        {
            return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration.GetConfiguration.Execute(socket);
        }

        /// <summary>
        /// Builds the events reader from the parser factory that matches the module, or returns
        /// null when none matches. GetReaders skips a null result. Example: with a 10 s standard
        /// update rate the reader polls every 1 s; with 500 ms it keeps 500 ms.
        /// </summary>
        public override IXnpEventsReader GetEventsReader(
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            if (!DmsEventsDataParserFactoryManager.TryGetFactory(_dmsModule, out var factory))
            {
                return null;
            }

            var parser = factory.GetParser(_dmsModule, dataProviderEntityControllersProvider);
            var minimumUpdateRate = TimeSpan.FromTicks(
                Math.Min(_dmsModule.StandardUpdateRate.Ticks, _eventMinimumPollingRate.Ticks));
            var eventReader = new EventsReader(_dmsModule, minimumUpdateRate, parser);

            return eventReader;
        }

        /// <summary>
        /// Builds one reader per kind of active data entity. The order matters: the shaft
        /// centerline and filtered orbit readers take the extracted data reader, the full spectrum
        /// reader takes the spectrum reader, and the orbit reader takes the waveform reader. Each
        /// of those dependencies stays null when its own entities are absent or inactive. The
        /// events and status readers are appended last.
        /// </summary>
        protected override IEnumerable<IXnpReader<IEntityController>>
            GetReaders(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // A missing configuration identifier throws here before any reader is built, since
            // every parser below needs it.
            if (!ConfigurationIdentifier.HasValue)
            {
                throw new InvalidOperationException("This should not happen: configuration identifier not set.");
            }

            var configurationIdentifier = ConfigurationIdentifier.Value;
            WaveformDataReader waveformDataReader = null;
            ExtractedDataReader extractedDataReader = null;

            var readers = new List<IXnpReader<IEntityController>>();
            // Extracted data is read only for active static entities that are neither Xtran device
            // scalars nor shaft centerline entities; those two kinds get their own readers below.
            if (_dmsModule.GetEntities<IDmsStaticDataEntity>()
                .Any(
                    p => !p.Value.Type.Equals(DmsConfigurationNodeTypeProvider.DmsXtranDeviceScalarDataEntity)
                         && p.Value.IsActive
                         && !(p.Value is IShaftCenterlineDataEntity)))
            {
                var extractedDataParser = new ExtractedDataParser(
                    _dmsModule,
                    configurationIdentifier,
                    dataProviderEntityControllersProvider);
                extractedDataReader = new ExtractedDataReader(
                    _dmsModule, _inactiveItemsDataRate, extractedDataParser);
                readers.Add(extractedDataReader);
            }

            // Only active standard waveform entities cause a waveform reader; other waveform
            // entity kinds do not.
            if (_dmsModule.GetEntities<IDmsWaveformDataEntity>()
                .Any(p => p.Value.IsActive && p.Value is IStandardWaveformDataEntity))
            {
                var waveformDataParser = new WaveformDataParser(_dmsModule, configurationIdentifier);
                waveformDataReader = new WaveformDataReader(
                    _dmsModule, _inactiveItemsDataRate, waveformDataParser, dataProviderEntityControllersProvider);
                readers.Add(waveformDataReader);
            }

            // Active direct waveform entities are split by query mode; an entity with any mode
            // other than the two handled below gets no reader.
            var directWaveformDataEntities = _dmsModule.GetEntities<IDirectWaveformDataEntity>()
                .Select(e => e.Value)
                .Where(e => e.IsActive)
                .ToList();

            var fixedSamplesDirectWaveformDataEntities = directWaveformDataEntities
                .Where(e => e.QueryMode == DirectDataQueryMode.NumberOfSamples)
                .ToList();

            // Entities queried by a number of samples share one parser and one fixed-samples
            // reader.
            if (fixedSamplesDirectWaveformDataEntities.Any())
            {
                var fixedSamplesDirectWaveformDataParser = new DirectDataParser(
                    _dmsModule, fixedSamplesDirectWaveformDataEntities, configurationIdentifier);
                var fixedSamplesDirectReader = new FixedSamplesDirectDataReader(
                    _dmsModule,
                    _inactiveItemsDataRate,
                    fixedSamplesDirectWaveformDataParser,
                    dataProviderEntityControllersProvider);
                readers.Add(fixedSamplesDirectReader);
            }

            var seamlessDirectWaveformDataEntities = directWaveformDataEntities
                .Where(e => e.QueryMode == DirectDataQueryMode.Duration)
                .ToList();

            // Entities queried by duration share a seamless reader, which also gets a tacho parser
            // for the same module.
            if (seamlessDirectWaveformDataEntities.Any())
            {
                var seamlessDirectDataParser = new DirectDataParser(
                    _dmsModule, seamlessDirectWaveformDataEntities, configurationIdentifier);
                var seamlessDirectTachoDataParser = new DirectTachoDataParser(_dmsModule, configurationIdentifier);
                var seamlessDirectDataReader = new SeamlessDirectDataReader(
                    _dmsModule,
                    _inactiveItemsDataRate,
                    seamlessDirectDataParser,
                    seamlessDirectTachoDataParser,
                    dataProviderEntityControllersProvider);
                readers.Add(seamlessDirectDataReader);
            }

            SpectrumDataReader spectrumDataReader = null;

            // Full spectrum entities are excluded here because the full spectrum reader below
            // handles them.
            if (_dmsModule.GetEntities<IDmsSpectrumDataEntity>()
                .Any(p => p.Value.IsActive && !(p.Value is IDmsFullSpectrumDataEntity)))
            {
                var spectrumDataParser = new SpectrumDataParser(_dmsModule, configurationIdentifier);
                spectrumDataReader = new SpectrumDataReader(
                    _dmsModule, _inactiveItemsDataRate, spectrumDataParser, dataProviderEntityControllersProvider);
                readers.Add(spectrumDataReader);
            }

            if (_dmsModule.GetEntities<IShaftCenterlineDataEntity>()
                .Any(p => p.Value.IsActive))
            {
                // Receives the extracted data reader, which is null when no extracted data reader
                // was created above.
                var shaftCenterlineDataReader = new ShaftCenterlineDataReader(
                    _dmsModule,
                    extractedDataReader,
                    _inactiveItemsDataRate,
                    dataProviderEntityControllersProvider);
                readers.Add(shaftCenterlineDataReader);
            }

            if (_dmsModule.GetEntities<IFullSpectrumDataEntity>()
                .Any(p => p.Value.IsActive))
            {
                // Receives the spectrum reader, which is null when no active spectrum entity
                // passed the earlier check.
                var fullSpectrumDataReader = new FullSpectrumDataReader(
                    _dmsModule,
                    spectrumDataReader,
                    _inactiveItemsDataRate,
                    dataProviderEntityControllersProvider);
                readers.Add(fullSpectrumDataReader);
            }

            if (_dmsModule.GetEntities<IDmsUnfilteredOrbitDataEntity>()
                .Any(p => p.Value.IsActive))
            {
                // Receives the waveform reader, which is null when no active standard waveform
                // entity exists.
                var unfilteredOrbitDataReader = new OrbitDataReader(
                    _dmsModule, waveformDataReader, _inactiveItemsDataRate, dataProviderEntityControllersProvider);
                readers.Add(unfilteredOrbitDataReader);
            }

            if (_dmsModule.GetEntities<IDmsFilteredOrbitDataEntity>()
                .Any(p => p.Value.IsActive))
            {
                var filteredOrbitDataReader = new FilteredOrbitDataReader(
                    _dmsModule,
                    extractedDataReader,
                    _inactiveItemsDataRate,
                    dataProviderEntityControllersProvider);
                readers.Add(filteredOrbitDataReader);
            }

            // Temperature and voltage readers exist only for Xtran modules, and both are added
            // together when any Xtran device scalar entity is active.
            if (_dmsModule is DmsXtranModule dmsXtranModule)
            {
                if (_dmsModule.GetEntities<DmsXtranDeviceScalarDataEntity>()
                    .Any(p => p.Value.IsActive))
                {
                    var temperaturesDataParser = new TemperaturesDataParser(
                        dmsXtranModule,
                        dataProviderEntityControllersProvider);
                    var temperaturesDataReader = new TemperaturesDataReader(
                        dmsXtranModule, _inactiveItemsDataRate, temperaturesDataParser);
                    readers.Add(temperaturesDataReader);

                    var voltagesDataParser = new VoltagesDataParser(
                        dmsXtranModule,
                        dataProviderEntityControllersProvider);
                    var voltagesDataReader = new VoltagesDataReader(
                        dmsXtranModule, _inactiveItemsDataRate, voltagesDataParser);
                    readers.Add(voltagesDataReader);
                }
            }

            // Kept in a field as well as added to the list, so the built events reader stays
            // reachable after this method returns.
            _eventsReader = GetEventsReader(dataProviderEntityControllersProvider);

            if (_eventsReader != null)
            {
                readers.Add(_eventsReader);
            }

            var searchResult = DmsStatusParserFactoryManager
                .TryGetFactory(_dmsModule, out var statusParserFactory);

            if (searchResult)
            {
                var statusParser = statusParserFactory.GetParser(
                    _dmsModule, configurationIdentifier, dataProviderEntityControllersProvider);

                // Example: a 3 s standard update rate gives a 1 s status polling period; a 200 ms
                // rate stays at 200 ms.
                var minimumUpdateRate = TimeSpan.FromTicks(
                    Math.Min(_dmsModule.StandardUpdateRate.Ticks, _statusMinimumPollingRate.Ticks));

                _statusReader = new StatusReader(
                    _dmsModule, minimumUpdateRate, statusParser);

                readers.Add(_statusReader);
            }

            return readers;
        }

        /// <summary>
        /// Wraps the device's configuration string as the first part; the second part is an empty
        /// string and the third is null.
        /// </summary>
        protected override DeviceSplitConfigurationInfo GetDeviceConfiguration(IXnpSocket socket)
        {
            return new DeviceSplitConfigurationInfo(
                ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration.GetConfiguration.Execute(socket),
                string.Empty,
                null);
        }

        protected override DeviceSplitConfigurationInfo GetDeviceMonitoringConfiguration(
            IXnpSocket socket,
            out bool successNotRunning,
            out bool activationPending)
        {
            throw new NotSupportedException();
        }

        protected override void SetDeviceMonitoringConfiguration(
            IXnpSocket socket,
            DeviceSplitConfigurationInfo deviceConfigurationInfo)
        {
            throw new NotSupportedException();
        }

        protected override void ActivateDeviceMonitoringConfiguration(IXnpSocket socket)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports the licence as present without querying the device.
        /// </summary>
        protected override bool IsConditionMonitoringLicensed(IXnpSocket socket)
        {
            return true;
        }

        /// <summary>
        /// Pairing is done inside ActivateDsi and SensorBypass through RequestPairing directly;
        /// this override always throws.
        /// </summary>
        protected override void ExecuteRequestPairingCommand(IXnpSocket socket)
        {
            throw new NotSupportedException();
        }

        protected override byte GetChannelIdReferencingDataEntity(IDataEntity dataEntity)
        {
            // Uses only the first reference on the device for the entity and extracts its channel
            // id.
            return DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(dataEntity)[0]);
        }

        protected override IEnumerable<byte> GetNoChannelList()
        {
            return ChannelIdFactory.NoChannelList;
        }

        protected override DataClassId GetPrincipalModeDataClassId(IDataEntity dataEntity)
        {
            // Arms are tried top to bottom, so an entity matching several interfaces gets the
            // first listed class; for example, one that is both IShaftCenterlineDataEntity and
            // IStaticDataEntity maps to ShaftCenterline. Anything unmatched maps to NotApplicable.
            return dataEntity switch
            {
                IFullSpectrumDataEntity => DataClassId.FullSpectrum,
                IShaftCenterlineDataEntity => DataClassId.ShaftCenterline,
                IWaveformDataEntity => DataClassId.PrincipalModeWaveform,
                IStaticDataEntity => DataClassId.PrincipalModeExtractedData,
                ISpectrumDataEntity => DataClassId.PrincipalModeSpectrum,
                IUnfilteredOrbitDataEntity => DataClassId.PrincipalModeOrbit,
                IFilteredOrbitDataEntity => DataClassId.PrincipalModeFilteredOrbit,
                _ => DataClassId.NotApplicable
            };
        }

        #endregion
    }
}
