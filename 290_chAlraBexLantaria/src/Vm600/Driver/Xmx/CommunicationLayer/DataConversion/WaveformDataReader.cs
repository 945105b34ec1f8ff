/*
 * Reads waveform data from one device over an XNP socket and turns it into timestamped
 * XmxWaveformDataItem objects. The constructor maps each device channel id to its entity
 * controller and gives each entity its own ring buffer. TryInitialize must run before any data
 * query: it stores the socket and loads the device's packet description into the parser. After
 * that, the base DataReader asks which timestamps are available on the channels in use. It then
 * calls GetUsedData once per channel availability. That method fetches, checks, parses and buffers
 * the waveforms, and updates the throughput and acquisition-delay counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static ch.AlraBex.Lantaria.Vm600.Driver.Acquisition.PerformanceCounter.PerformanceCounter;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

using DataAvailability = ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataAvailability;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.DevicePackets;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.CommunicationLayer.DataConversion
{
    internal class WaveformDataReader : DataReader
    {
        /// <summary>
        /// Capacity of each per-entity ring buffer in _waveformsBuffers.
        /// </summary>
        private const int NUMBER_OF_WAVEFORMS_BUFFERED = 60;
        /// <summary>
        /// Keyed by channel id taken from the device reference. Holds only entities that had a
        /// controller when the reader was constructed.
        /// </summary>
        private readonly IDictionary<byte, IDataProviderDataEntityController> _channelsEntities = new Dictionary<byte, IDataProviderDataEntityController>();


        /// <summary>
        /// One buffer per entity identifier, holding (timestamp, item) pairs added by GetUsedData.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmxWaveformDataItem>>>
            _waveformsBuffers = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmxWaveformDataItem>>>();


        /// <summary>
        /// Fixed for this instance and passed with a five-minute span to the logger for the
        /// missed-data warning.
        /// </summary>
        private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();
        private IXnpSocket _socket;
        private readonly IDevice _device;
        private readonly IPerformanceCounter _waveformDataItemWrittenPerSecond;
        private readonly IPerformanceCounter _acquisitionDelay;
        private readonly XmxWaveformDataPacket _dataParser;
        /// <summary>
        /// Channel whose fetches update the acquisition-delay counter. It stays null until
        /// TryInitialize runs with at least one channel.
        /// </summary>
        private byte? _channelToUseForPerformanceCounter;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformDataReader));


        /// <summary>
        /// Returns the live dictionary itself, so callers see buffers as GetUsedData fills them.
        /// </summary>
        internal Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmxWaveformDataItem>>> WaveformsBuffers => _waveformsBuffers;

       
        public override string Name => "Waveform Data Reader";

        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _channelsEntities.Values;

        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Waveform;

        public WaveformDataReader(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataRate)
        {
            _device = device;
            _dataParser = new XmxWaveformDataPacket(_device);
            // Dictionary.Add throws on a duplicate key, so each channel id and each entity
            // identifier may appear only once across the parser's references.
            foreach (var entityReference in _dataParser.EntityReferences)
            {
                IDataProviderDataEntityController controller;
                if (dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Item1.Identifier, out controller))
                {
                    var channelId = XmxDeviceReference.ExtractChannelId(entityReference.Key);
                    _channelsEntities.Add(channelId, controller);
                    _waveformsBuffers.Add(entityReference.Value.Item1.Identifier, new RingBuffer<Tuple<DateTime, XmxWaveformDataItem>>(NUMBER_OF_WAVEFORMS_BUFFERED));
                }
                else
                {
                    // A reference without a controller is logged and skipped, so its channel is
                    // never queried or buffered.
                    _logger.Error("There is no entity controller for '" + entityReference.Value.Item1.Name);
                }
            }

            InitializeEntityControllerEvents();

            _waveformDataItemWrittenPerSecond = CounterCreator.CreateCounterInstance(
                "Data Items Written (/s)",
                string.Format(CounterInstanceNamePattern, device.Name));

            _acquisitionDelay = CounterCreator.CreateCounterInstance(
                "Acquisition Delay (ms)",
                string.Format(CounterInstanceNamePattern, device.Name),
                0,
                20000,
                "SenlabT / SenlabM",
                "MPC-4",
                null);
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            if (socket == null)
            {
                throw new ArgumentNullException(nameof(socket));
            }

            // Picks the key that enumerates last, so only one channel drives the acquisition-delay
            // counter.
            if (_channelsEntities.Any())
            {
                _channelToUseForPerformanceCounter = _channelsEntities.Last().Key;
            }

            // The socket is stored before the base call and the packet-description request,
            // because every later query reads _socket.
            _socket = socket;
            base.TryInitialize(socket, startTime, dataTimestampSetter);
            var packetDescriptionContent = ch.AlraBex.Lantaria.Xmc.Xnp.V2.GetPacketDescription.Execute(socket, Xmc16DataClassId.Waveform, _device.Name);

            // The parser must hold the description before GetUsedData calls GetItemTimestamp or
            // CreateItem.
            _dataParser.Initialize(packetDescriptionContent, dataTimestampSetter);
            _logger.Trace(
                "Waveform packet description:\n" +
                packetDescriptionContent);

            return true;
        }

        public byte GetChannelId(IXmxWaveformDataEntity entity)
        {
            return XmxDeviceReference.ExtractChannelId(XmxDeviceReference.GetReferenceOnDevice(entity));
        }

        public override void Dispose()
        {
            base.Dispose();
            
            _waveformDataItemWrittenPerSecond?.Dispose();
        }

        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            // With allData every registered channel is returned; otherwise only channels whose
            // controller reports IsUsed.
            return allData ? _channelsEntities.Keys : _channelsEntities.Where((e) => e.Value.IsUsed).Select((e) => e.Key).Distinct();
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            var result = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            // An empty channel set sends no request and returns an empty list.
            if (channels.Any())
            {
                var dataAvailabilityResults = GetDataAvailability(_socket, Xmc16DataClassId.Waveform, channels, from, to, _device.Name);

                // Tracing happens only when the last response reports Ok.
                if (_logger.DebugEnabled && dataAvailabilityResults.Last().StatusId == (ushort)XnpStatusId.Ok)
                {
                    var availableTimeStamps = dataAvailabilityResults.SelectMany(r => r.DataAvailability).ToArray();
                    if (availableTimeStamps.Any())
                    {
                        if (_logger.DebugEnabled)
                        {
                            _logger.Trace("Waveform data availability in device '{0}': {1}", _device.Name, string.Join(", ", availableTimeStamps.Select(da => da.ToString(DATE_TIME_FORMAT))));
                        }
                    }
                    else
                    {
                        _logger.Debug("No data available yet in device '{0}'.", _device.Name);
                    }
                }

                // Responses with no timestamps are dropped. Each remaining one becomes a
                // DataAvailability paired with a one-entity list.
                foreach (var dataAvailabilityResponse in dataAvailabilityResults.Where((e) => e.DataAvailability.Any()))
                {
                    // The channel id returned by the device must be a registered key, or the
                    // indexer throws KeyNotFoundException.
                    var dataEntity = _channelsEntities[dataAvailabilityResponse.ChannelId].Entity;

                    result.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                        new DataAvailability(dataAvailabilityResponse.DataAvailability, dataAvailabilityResponse.ChannelId),
                        new List<IDataEntity> { dataEntity }));
                }
            }
            return result;
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            return GetDataAvailability(
                    from,
                    to,
                    allData ?
                    _channelsEntities.Keys.Distinct() :
                    _channelsEntities.Where((e) => e.Value.IsUsed).Select((e) => e.Key).Distinct());
        }

        protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Each call handles exactly one channel's availability.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("Only one data availability item supported.", nameof(dataAvailability));
            }
            
            var availability = dataAvailability[0];

            var result = new List<Tuple<DateTime, XmxDataItem>>();
            var timestampsOfCreatedItems = new List<DateTime>();
            // Outside allData mode, a channel whose controller is unused is not fetched at all and
            // yields an empty result.
            if (allData || _channelsEntities[dataAvailability[0].ChannelId].IsUsed)
            {
                if (_logger.DebugEnabled)
                {
                    _logger.Trace("Getting waveform data in device '{0}' channel {1} for {2}", _device.Name, dataAvailability[0].ChannelId, string.Join(", ", availability.Timestamps.Select((t) => t.ToString(DATE_TIME_FORMAT))));
                }
                var dataResponses = GetData(_socket, Xmc16DataClassId.Waveform, dataAvailability[0].ChannelId, availability.Timestamps, _device.Name);
                // Only the last response's status is checked. If it is not Ok, nothing is parsed
                // and the counter is incremented by 0.
                if (dataResponses.Last().StatusId == (ushort)XnpStatusId.Ok)
                {
                    foreach (var waveformDataResponse in dataResponses)
                    {
                        try
                        {
                            var timestamp = _dataParser.GetItemTimestamp(waveformDataResponse.Sections);
                            // If the device returns the same timestamp twice, the first parsed
                            // waveform is kept and later ones are skipped.
                            if (timestampsOfCreatedItems.Contains(timestamp))
                            {
                                _logger.Warning("Received waveform with timestamp that already exists in card '{0}' channel '{1}' as: {2}, thus not added", _device.Name, dataAvailability[0].ChannelId, timestamp.ToString(DATE_TIME_FORMAT));
                                continue;
                            }

                            // Waveforms whose timestamp was not among the requested ones are
                            // dropped.
                            if (!availability.Timestamps.Contains(timestamp))
                            {
                                _logger.Warning("Unexpected timestamp for waveform with timestamp that does not exist in card '{0}' channel '{1}' as: {2}, thus not added", _device.Name, dataAvailability[0].ChannelId, timestamp.ToString(DATE_TIME_FORMAT));
                                continue;
                            }

                            timestampsOfCreatedItems.Add(timestamp);

                            var waveformDataItem = _dataParser.CreateItem(waveformDataResponse.Sections, deviceToServerConversionOffset);
                            // The buffer is chosen by the parsed item's entity identifier. An
                            // unknown identifier throws, and that exception is caught and logged
                            // below.
                            _waveformsBuffers[waveformDataItem.EntityIdentifier].Add(new Tuple<DateTime, XmxWaveformDataItem>(timestamp, waveformDataItem));
                            result.Add(new Tuple<DateTime, XmxDataItem>(timestamp, waveformDataItem));

                        }
                        catch (Exception e)
                        {
                            // A version mismatch aborts the whole call. Any other failure drops
                            // only the current response and the loop moves on.
                            if (e is InvalidVersionException)
                            {
                                throw;
                            }

                            _logger.Error(e, "Failed to parse waveform data from card '{0}'.", _device.Name);
                        }
                    }

                    // Server time is shifted into the device clock so it can be compared with
                    // device timestamps. For example, server 12:00:00.000 with an offset of
                    // +00:00:01.500 gives 12:00:01.500.
                    var nowCardTime = LantariaEnvironment.Instance.Now + deviceToServerConversionOffset;
                    if (_channelToUseForPerformanceCounter == dataAvailability[0].ChannelId)
                    {
                        // Delay is measured from the oldest requested timestamp. Continuing the
                        // example, an oldest timestamp of 12:00:00.000 gives 1500 ms. The int cast
                        // truncates fractions, and negative values are clamped to 0.
                        var oldestTimestampOnDataAvailability = availability.Timestamps.Min();
                        var latency = nowCardTime - oldestTimestampOnDataAvailability;
                        var latencyMilliseconds = (int) latency.TotalMilliseconds;
                        _acquisitionDelay.RawValue = latencyMilliseconds < 0 ? 0 : latencyMilliseconds;
                    }

                    // SequenceEqual compares item by item in order, so the warning fires whenever
                    // the kept timestamps differ from the requested list in content or order. It
                    // fires only if the caller asked for warnings.
                    if (!availability.Timestamps.SequenceEqual(timestampsOfCreatedItems) && logDriverMissedDataInWarning)
                    {
                        // Each entry reads as device timestamp, then its local time converted from
                        // the device clock, then its latency in ms.
                        var missedTimestamps = availability.Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t))
                            .Select(t => $"{t.ToString(DATE_TIME_FORMAT)}->{DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime().ToString(DATE_TIME_FORMAT)}->latency={(nowCardTime - t).TotalMilliseconds}").ToArray();
                        _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier, TimeSpan.FromMinutes(5), "Since startup has not received waveform with these timestamps in card '{0}'  channel {1}: {2}", _device.Name, dataAvailability[0].ChannelId, string.Join(" | ", missedTimestamps));
                    }
                }
            }
            else
            {
                _logger.Trace("Skipping waveform data in device '{0}' channel {1} as they will not be used", _device.Name, dataAvailability[0].ChannelId);
            }

            // Counts only the items actually returned in this call.
            _waveformDataItemWrittenPerSecond.IncrementBy(result.Count);
            return result;
        }

        protected override TimeSpan GetCurrentDataRate(byte channelId)
        {
            // The rate is derived from the channel's controller, and the channel id must be
            // registered.
            return XmxDeviceDriverHelper.GetDriverSupportedUpdateRate(_channelsEntities[channelId]);
        }
    }
}
