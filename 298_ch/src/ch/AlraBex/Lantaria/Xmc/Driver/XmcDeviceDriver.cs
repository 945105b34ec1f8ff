using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xmc.Xnp.Common;
using ch.AlraBex.Lantaria.Xmc.Xmc16.XmcMachine;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using CymeDor.LANRIRIX._2.Drivers.Vm600;
using Xmc.Xnp.XMC1xDS.DataReader.TDO;
using DeviceReference = ch.AlraBex.Lantaria.Configuration.Xmc.V2.DeviceReference;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public sealed class XmcDeviceDriver
        : XnpDeviceDriver, IGetDeviceInfo
    {
        #region Fields

        private static readonly TimeSpan _eventMinimumPollingRate = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan _statusMinimumPollingRate = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan _inactiveItemsDataRate = TimeSpan.FromSeconds(-1);
        private static readonly TimeSpan _dataTimestampSetterBufferLength = TimeSpan.FromMinutes(5);

        private const string NAME = "XMC Device Driver";

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(XmcDeviceDriver).FullName);

        private readonly XmcCard _xmcCard;
        private readonly bool _updateConfiguration;
        private readonly string _lantariaInstanceName;
        private readonly bool _pairingEnabled;
        private readonly Guid? _pairingIdentifier;

        private IEventsReader _eventsReader;
        private IStatusReader _statusReader;

        #endregion

        #region Properties

        protected override int MainServicePortNumber => XmcPortNumber.MAIN_SERVICE;
        protected override IXnpMessageFactory MessageFactory => Xmc16MessageFactory.Xmc16ResponseFactory;
        protected override IGetDeviceInfo DeviceInfoGetter => this;
        protected override IXnpDeviceConfiguration DeviceConfiguration => null;
        protected override XnpHistoricalEventsDriver XnpHistoricalEventsDriver { get; }
        protected override bool HasMonitoringConfiguration => false;

        #endregion

        #region Constructors and destructor

        public XmcDeviceDriver(
            IDevice device,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
            bool updateConfiguration,
            string lantariaInstanceName,
            bool pairingEnabled,
            Guid? pairingIdentifier)
            : this(device, alarmEvaluatorFactoryService, updateConfiguration, lantariaInstanceName, null, pairingEnabled, pairingIdentifier)
        {
        }

        public XmcDeviceDriver(
            IDevice device,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService,
            bool updateConfiguration,
            string lantariaInstanceName,
            IDriverConnectionConfiguration connectionConfig,
            bool pairingEnabled = false,
            Guid? pairingIdentifier = null)
            : base(
                device,
                NAME,
                alarmEvaluatorFactoryService,
                false,
                _dataTimestampSetterBufferLength,
                XmcDeviceNetworkNode.MainServiceType,
                null,
                null,
                connectionConfig ?? XmcDeviceDriverHelper.GetDriverConnectionConfiguration((IXmcCard)device),
                false)
        {
            _xmcCard = device as XmcCard ?? throw new NotSupportedException(
                $"Device \"{device?.Name}\" is not supported by the \"{NAME}\".");
            _updateConfiguration = updateConfiguration;
            _lantariaInstanceName = lantariaInstanceName;
            _pairingEnabled = pairingEnabled;
            _pairingIdentifier = pairingIdentifier;

            XnpHistoricalEventsDriver = new XnpHistoricalEventsDriver(
                this,
                MainServicePortNumber,
                MessageFactory,
                device,
                connectionConfig ?? XmcDeviceDriverHelper.GetDriverConnectionConfiguration(_xmcCard),
                XmcDeviceNetworkNode.MainServiceType,
                _dataTimestampSetterBufferLength);

            _logger.Information(Name + " instantiated for the device " + _xmcCard.Name + " with serial number " + _xmcCard.SerialNumber);
        }

        #endregion

        #region Methods

        public static T Execute<T>(
            Func<IXnpSocket, T> function,
            string hostNameOrIpAddress,
            CancellationToken cancellationToken = default)
        {
            using var xnpTcpSocket = DeviceConnector.Connect(
                hostNameOrIpAddress,
                XmcPortNumber.MAIN_SERVICE,
                Xmc16MessageFactory.Xmc16ResponseFactory,
                nameof(XmcDeviceDriver),
                cancellationToken);

            return function(xnpTcpSocket);
        }

        public static T Execute<T>(
            Func<IXnpSocket, T> function,
            INetworkNode networkNode,
            CancellationToken cancellationToken = default)
        {
            return Execute(function, networkNode.Identifier, cancellationToken);
        }

        public static T Execute<T>(
            Func<IXnpSocket, T> function,
            INetworkNodeIdentifier networkNodeIdentifier,
            CancellationToken cancellationToken = default)
        {
            using var xnpTcpSocket = DeviceConnector.Connect(
                networkNodeIdentifier,
                XmcDeviceNetworkNode.MainServiceType,
                Xmc16MessageFactory.Xmc16ResponseFactory,
                nameof(XmcDeviceDriver),
                cancellationToken);

            return function(xnpTcpSocket);
        }

        public static CompatibilityResult GetCompatibilityResult(IXnpSocket socket)
        {
            return XmcGetDeviceInfo.Execute(socket);
        }

        public static string GetStringConfiguration(IXnpSocket socket)
        {
            return GetConfiguration.Execute(socket);
        }

        /// <summary>
        /// Runs on every new connection before the readers are built: the compatibility check, then
        /// the pairing and the configuration update when this driver was asked to do them.
        /// </summary>
        void IGetDeviceInfo.GetDeviceInformation(IXnpSocket socket, out CompatibilityResult compatibilityResult)
        {
            compatibilityResult = GetCompatibilityResult(socket);
            if (compatibilityResult != CompatibilityResult.Compatible)
            {
                return;
            }

            if (_pairingEnabled)
            {
                ExecuteRequestPairingCommand(socket);
            }

            if (_updateConfiguration)
            {
                UpdateDeviceConfiguration(socket);
            }
        }

        private void UpdateDeviceConfiguration(IXnpSocket socket)
        {
            string configuration;
            using (var stream = new MemoryStream())
            {
                XmcV2DeviceConfiguration.WriteForDevice(_xmcCard, stream, true);
                using var reader = new StreamReader(new MemoryStream(stream.ToArray()), Encoding.UTF8, true);
                configuration = reader.ReadToEnd();
            }

            var deviceConfiguration = GetConfiguration.Execute(socket);
            if (deviceConfiguration != null && Helper.AreConfigurationEquals(configuration, deviceConfiguration))
            {
                _logger.Debug(Name + ": the device " + _xmcCard.Name + " already runs the current configuration.");
                return;
            }

            _logger.Information(Name + " sends the configuration to the device " + _xmcCard.Name + " with serial number " + _xmcCard.SerialNumber);
            SetConfiguration.Execute(socket, configuration);
        }

        public override IXnpEventsReader GetEventsReader(
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            var minimumUpdateRate = TimeSpan.FromTicks(
                Math.Min(_xmcCard.StandardUpdateRate.Ticks, _eventMinimumPollingRate.Ticks));

            return new EventsReader(_xmcCard, minimumUpdateRate, dataProviderEntityControllersProvider);
        }

        protected override IEnumerable<IXnpReader<IEntityController>>
            GetReaders(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            var readers = new List<IXnpReader<IEntityController>>();

            var shaftCenterlineActive = IsAnyActive<XmcShaftCenterlineDataEntity>();
            var filteredOrbitActive = IsAnyActive<XmcFilteredOrbitDataEntity>();
            StaticDataReader staticDataReader = null;
            if (IsAnyActive<XmcMachineStaticDataEntity>() || IsAnyActive<XmcSElteToEntity>() || shaftCenterlineActive || filteredOrbitActive)
            {
                staticDataReader = new StaticDataReader(_xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider);
                readers.Add(staticDataReader);
            }

            var orbitActive = IsAnyActive<XmcOrbitDataEntity>();
            WaveformDataReader waveformDataReader = null;
            if (IsAnyActive<XmcWaveformDataEntity>() || orbitActive)
            {
                waveformDataReader = new WaveformDataReader(_xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider);
                readers.Add(waveformDataReader);
            }

            var reflectedFullSpectrumActive = IsAnyActive<XmcFullSpectrumDataEntity>(e => !e.IsDataProducedByCard);
            SpectrumDataReader spectrumDataReader = null;
            if (IsAnyActive<XmcSpectrumDataEntity>() || reflectedFullSpectrumActive)
            {
                spectrumDataReader = new SpectrumDataReader(_xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider);
                readers.Add(spectrumDataReader);
            }

            if (IsAnyActive<IXmcMultiChannelSpectrumDataEntity>(e => e.IsDataProducedByCard))
            {
                readers.Add(new SpectrumReader(_xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            if (reflectedFullSpectrumActive)
            {
                readers.Add(new ReflectedFullSpectrumDataReader(spectrumDataReader, _xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            if (orbitActive)
            {
                readers.Add(new OrbitDataReader(waveformDataReader, _xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            if (filteredOrbitActive)
            {
                readers.Add(new LanririxOrbitDataReader(staticDataReader, _xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            if (shaftCenterlineActive)
            {
                readers.Add(new ShaftCenterLineExtractionDataReader(staticDataReader, _xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            if (_xmcCard.VoltageProcessingBlock != null)
            {
                readers.Add(new DataReaderDynamicSignalsBasic(_xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            if (_xmcCard.TemperatureProcessingBlock != null)
            {
                readers.Add(new DataReaderDynamicSignalsStandard(_xmcCard, _inactiveItemsDataRate, dataProviderEntityControllersProvider));
            }

            _eventsReader = (IEventsReader)GetEventsReader(dataProviderEntityControllersProvider);
            readers.Add(_eventsReader);

            var minimumUpdateRate = TimeSpan.FromTicks(
                Math.Min(_xmcCard.StandardUpdateRate.Ticks, _statusMinimumPollingRate.Ticks));
            _statusReader = new StatusReader(_xmcCard, minimumUpdateRate, dataProviderEntityControllersProvider);
            readers.Add(_statusReader);

            return readers;
        }

        private bool IsAnyActive<TEntity>(Func<TEntity, bool> predicate = null)
            where TEntity : class, IDataEntity
        {
            return _xmcCard.GetEntities<TEntity>().Values.Any(e =>
                e.IsActive
                && (!(e is XmcDataEntity xmcDataEntity) || xmcDataEntity.MeasurementMode == XmcMeasurementMode.Principal)
                && (predicate == null || predicate(e)));
        }

        protected override DeviceSplitConfigurationInfo GetDeviceConfiguration(IXnpSocket socket)
        {
            return new DeviceSplitConfigurationInfo(GetConfiguration.Execute(socket), string.Empty, null);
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

        protected override bool IsConditionMonitoringLicensed(IXnpSocket socket)
        {
            return false;
        }

        protected override void ExecuteRequestPairingCommand(IXnpSocket socket)
        {
            var serverInfo = $"{_lantariaInstanceName} {Environment.MachineName} {_pairingIdentifier}";
            if (!RequestPairing.Execute(socket, serverInfo, out var alreadyPairedWith))
            {
                _logger.Warning(Name + ": the device " + _xmcCard.Name + " with serial number " + _xmcCard.SerialNumber + " is paired with " + alreadyPairedWith + ".");
            }
        }

        protected override byte GetChannelIdReferencingDataEntity(IDataEntity dataEntity)
        {
            return dataEntity switch
            {
                XmcWaveformDataEntity waveform => DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(waveform)),
                XmcFullSpectrumDataEntity { IsDataProducedByCard: false } fullSpectrum => DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(fullSpectrum.XSpectrum)),
                IXmcSpectrumDataEntity spectrum => DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(spectrum)),
                XmcOrbitDataEntity orbit => DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(orbit.XWaveform)),
                XmcStaticDataEntity staticData => DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(staticData)[0]),
                _ => Xmc16ChannelIdFactory.NoChannel.First()
            };
        }

        protected override IEnumerable<byte> GetNoChannelList()
        {
            return Xmc16ChannelIdFactory.NoChannel;
        }

        protected override DataClassId GetPrincipalModeDataClassId(IDataEntity dataEntity)
        {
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
