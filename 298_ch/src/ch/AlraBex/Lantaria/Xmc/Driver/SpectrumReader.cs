/*
 * Fetches spectrum data from one XMC device, channel by channel, and turns device responses into
 * timestamped items. The constructor maps each channel id from the parser's entity references to a
 * data entity controller. TryInitialize must run before any query, since it stores the socket and
 * hands the device's packet description to the parser. Availability queries return, per channel,
 * the timestamps the device holds. GetUsedData then requests those timestamps for one channel and
 * keeps only parsed items that were requested and not already seen. The socket, the channel map
 * and the parser are shared by all these steps.
 */
namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Lantaria;
    using Common.Configuration;
    using Common.Configuration.DataEntities;
    using Xmc.Xnp.V2;
    using Configuration.Utils.DataHandling.Data;
    using Configuration.Xmc.V2;
    using Common.Configuration.Hardware;
    using Data.Xmc;
    using Lantaria.Xnp.DeviceDriver;
    using Lantaria.Xnp;
    using Xnp;
    using Configuration.Utils.DataHandling;

    class SpectrumReader : DataReader
    {
        #region fields
        private static readonly Logger _logger = LoggerProvider.GetLogger("Spectrum_Reader.cs");

        /// <summary>
        /// Null until TryInitialize assigns it; both availability and data requests go through it.
        /// </summary>
        private IXnpSocket _socket;

        private readonly IDevice _device;
        /// <summary>
        /// Keyed by channel id. Only channels whose controller was found are present, and the
        /// indexer lookups below require every channel id the device reports to be a key.
        /// </summary>
        private readonly Dictionary<byte, IDataProviderDataEntityController> _channelsEntities = new Dictionary<byte, IDataProviderDataEntityController>();

        private readonly MultiChannelSpectrumDataParser _dataParser;

        /// <summary>
        /// Passed to the logger with a five-minute span each time the missing-data warning is
        /// written in GetUsedData.
        /// </summary>
        private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();
        #endregion

        #region properties
        public override string Name => "Spectrum Reader";

        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _channelsEntities.Values;

        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Spectrum;
        #endregion

        /// <summary>
        /// Builds the channel map from the parser's entity references, which the parser derives
        /// from the device.
        /// </summary>
        public SpectrumReader(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            _device = device;
            _dataParser = new MultiChannelSpectrumDataParser(device);

            foreach (var channelEntity in _dataParser.EntityReferences)
            {
                IDataProviderDataEntityController entityController;
                // An entity without a controller is logged and left out, so its channel is never
                // requested.
                if (dataProviderEntityControllersProvider.TryGetEntityController(channelEntity.Value.Identifier, out entityController))
                {
                    // Add throws ArgumentException if two entity keys yield the same channel id.
                    var channelId = DeviceReference.ExtractChannelId(channelEntity.Key);
                    _channelsEntities.Add(channelId, entityController);
                }
                else _logger.Error("Cannot find entity controller for entity " + channelEntity.Value.Name);
            }
            // Runs only after the channel map is filled.
            InitializeEntityControllerEvents();
            }


        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // Rejects a null socket before any base or device call is made.
            this._socket = socket ?? throw new ArgumentNullException("socket");

            // The base result is not checked; this method returns true unless one of its calls
            // throws.
            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // The device reports how its spectrum packets are laid out, and the parser needs that
            // layout to decode response sections.
            var dataDescriptions = GetPacketDescription.Execute(socket, Xmc16DataClassId.Spectrum, _device.Name);

            _dataParser.Initialize(dataDescriptions, dataTimestampSetter);

            _logger.Trace("Driver for XMC Spectrum reader created: " + dataDescriptions);

            return true;
        }

        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            // Unless allData is set, only channels whose controller is marked as used take part.
            if (!allData) return _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();

            return _channelsEntities.Keys;
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime @from, DateTime to)
        {
            // Picks channels by the same rule as GetUsedChannels.
            return GetDataAvailability(from, to,
                       allData
                           ? _channelsEntities.Keys.Distinct()
                           : _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct());
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime @from, DateTime to, IEnumerable<byte> channels)
        {
            var channelsWithDataAvailability = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            // An empty channel set sends nothing to the device and yields an empty list.
            if (channels.Any())
            {
                var dataAvailabilityResponseMessages = GetDataAvailability(this._socket, Xmc16DataClassId.Spectrum, channels, from, to, _device.Name);

                // Last() is evaluated only when debug logging is on, because the && check stops
                // first otherwise.
                if (_logger.DebugEnabled && dataAvailabilityResponseMessages.Last().StatusId == 1)  // log data availability only if request was accepted from device
                {
                    var availableData = dataAvailabilityResponseMessages.SelectMany(r => r.DataAvailability).ToArray();
                    if (availableData.Any())
                    {
                        _logger.Trace("Device {0} reported data availability for: {1}", _device.Name, String.Join(", ", availableData.Select(da => da.ToString("d.M HH:mm:ss.fff"))));
                    }
                    else
                        _logger.Debug("Device {0} reported no data availability", _device.Name);
                }

                // Each message with at least one timestamp becomes one tuple, pairing its
                // channel's availability with that channel's single entity.
                foreach (var driverMessage in dataAvailabilityResponseMessages.Where(e => e.DataAvailability.Any()))
                {
                    var entityController = _channelsEntities[driverMessage.ChannelId];
                    channelsWithDataAvailability.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(driverMessage.DataAvailability, driverMessage.ChannelId), new List<IDataEntity>() { entityController.Entity }));
                }
            }

            return channelsWithDataAvailability;
        }

        protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Callers must pass exactly one availability. Any other count throws before the device
            // is contacted.
            if (dataAvailability.Length != 1)
                throw new ArgumentException("Spectrum reader always accepts data of single channel only", nameof(dataAvailability));

            var da = dataAvailability[0];

            var items = new List<Tuple<DateTime, XmcDataItem>>();

            var timestampsOfCreatedItems = new List<DateTime>();

            // With allData false, an unused channel is skipped and the method returns an empty
            // list.
            var dataTimestampsAreUsed = allData || _channelsEntities[da.ChannelId].IsUsed;
            if (dataTimestampsAreUsed)
            {
                if (da.Timestamps.Any())
                {
                    if (_logger.DebugEnabled)
                    {
                        _logger.Trace("Driver requests device {0}, channelId {1} for data with timestamps: ({2})", _device.Name, da.ChannelId,
                                string.Join(", ", da.Timestamps.Select(t => t.ToString("d.M HH:mm:ss"))));
                    }

                    var dataResponseMessages = GetData(_socket, Xmc16DataClassId.Spectrum, da.ChannelId, dataAvailability[0].Timestamps, _device.Name);

                    // If the last response does not have status 1, nothing is parsed and an empty
                    // list is returned.
                    if (dataResponseMessages.Last().StatusId == 1)
                    {
                        foreach (var response in dataResponseMessages)
                        {
                            try
                            {
                                // Each response is checked by its parsed timestamp. A timestamp
                                // already created is logged as a duplicate, and one not requested
                                // is logged as unexpected. Both are dropped. For a request of t1
                                // and t2 with responses t1, t1, t3, only the first t1 becomes an
                                // item.
                                var timestamp = this._dataParser.GetItemTimestamp(response.Sections);
                                if (timestampsOfCreatedItems.Contains(timestamp))
                                {
                                    _logger.Warning("Driver for device {0}, channelId {1}, timestamp {2} received duplicate data", _device.Name, da.ChannelId, timestamp.ToString("d.M HH:mm:ss.fff"));
                                }
                                else if (!da.Timestamps.Contains(timestamp))
                                {
                                    _logger.Warning("Driver for device {0}, channelId {1}, timestamp {2} received unexpected data", _device.Name, da.ChannelId, timestamp.ToString("d.M HH:mm:ss.fff"));
                                }
                                else
                                {
                                    timestampsOfCreatedItems.Add(timestamp);
                                    var item = this._dataParser.CreateItem(response.Sections, deviceToServerConversionOffset);
                                    items.Add(new Tuple<DateTime, XmcDataItem>(timestamp, item));
                                }
                            }
                            catch (Exception ex)
                            {
                                // A version mismatch aborts the whole read. Any other error only
                                // skips this one response.
                                if (ex is InvalidVersionException)
                                    throw;

                                _logger.Error(ex, "Driver for device {0} had to skip received data", _device.Name);
                            }
                        }

                        // The non-short-circuit & evaluates both operands. SequenceEqual also
                        // compares order. For a request of t1, t2, t3 where only t1 and t3 arrive,
                        // the created list is t1, t3, and t2 is reported as missing.
                        if (!da.Timestamps.SequenceEqual(timestampsOfCreatedItems) & logDriverMissedDataInWarning)
                        {
                            // The current time is converted to the device clock so that it can be
                            // subtracted from device timestamps.
                            var nowCardTime = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);

                            // Each missing entry shows the device timestamp, the same moment in
                            // local server time, and the milliseconds from that timestamp to now
                            // on the device clock.
                            var didnotReceiveRequesData = dataAvailability[0].Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t))
                                            .Select(t => string.Format("[{0} @ {1:d.M HH:mm:ss.fff}, delta={2:0.0}ms]", t.ToString("d.M HH:mm:ss.fff"), DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime(), (nowCardTime - t).TotalMilliseconds)).ToArray();

                            _logger.Warning(this._didNotReceiveRequestedDataLogMessageIdentifier, TimeSpan.FromMinutes(5), "Driver for device {0}, channelId {1} does not received all data requested. Missing data for: {2}", _device.Name, dataAvailability[0].ChannelId, string.Join(", ", didnotReceiveRequesData));
                        }

                    }
                }
                else
                {
                    _logger.Trace("Driver does not request device {0}, channelId {1} for data, because no data is available", _device.Name, da.ChannelId);
                }

            }
            else
            {
                _logger.Trace("Driver does not request device {0}, channelId {1} for data, because channel is not used", _device.Name, da.ChannelId);
            }

            return items;
        }

        protected override TimeSpan GetCurrentDataRate(byte channelId)
        {
            // The rate comes from the helper and depends on this channel's controller. An unknown
            // channel id throws KeyNotFoundException.
            return XmcDeviceDriverHelper.GetDriverSupportedUpdateRate(_channelsEntities[channelId]);
        }

    }
}
