/*
 * Reads spectrum data per channel from a device over an XNP socket. The constructor maps each
 * channel to an entity controller found in the provider and gives each mapped entity a ring buffer
 * of 60 spectra. TryInitialize must run before any query: it stores the socket and passes the
 * device's spectrum packet description to the parser. Availability queries ask the device which
 * timestamps each selected channel holds. GetUsedData then fetches one channel's packets, drops
 * duplicate or unrequested timestamps, and parses the rest into items. It stores them in the
 * entity's buffer, returns them and adds their count to a performance counter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using System.Linq;

using DeviceReference = ch.AlraBex.Lantaria.Configuration.Xmc.V2.DeviceReference;
using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;
using ch.AlraBex.Lantaria.Configuration.Xmc.Driver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// Supplies the spectrum-specific channel selection, availability and data fetching that the
    /// DataReader base class calls.
    /// </summary>
    class SpectrumDataReader : DataReader
    {
        /// <summary>
        /// Hard-coded number of spectra buffered by each controller for each channel
        /// </summary>
        private const int NUMBER_OF_SPECTRA_BUFFERED = 60;


        /// <summary>
        /// A storage object for usefull XNP methods
        /// </summary>
        private IXnpSocket _socket;

        private readonly IDevice _device;
        /// <summary>
        /// Incremented once per GetUsedData call by the number of items it returns, including zero.
        /// </summary>
        private readonly IPerformanceCounter _spectrumDataItemWrittenPerSecond;

        /// <summary>
        /// Built from the device so that it can list entity references at construction; parsing
        /// timestamps and items works only after Initialize has received the packet description.
        /// </summary>
        private readonly SpectrumDataParser _dataParser;

        public override string Name => "SpectrumDataDriverV2";

        /// <summary>
        /// Holds only the controllers found in the constructor, one per channel.
        /// </summary>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _channelsEntities.Values;

        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Spectrum;

        /// <summary>
        /// Channel id to controller; Dictionary.Add throws if two entity references yield the same
        /// channel id, so the constructor fails on such a configuration.
        /// </summary>
        private readonly Dictionary<Byte, IDataProviderDataEntityController> _channelsEntities = new Dictionary<byte, IDataProviderDataEntityController>();

        /// <summary>
        /// Generated per instance and reused for every missed-data warning, so that the five-minute
        /// throttle applies to this reader's repeated warnings.
        /// </summary>
        private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();

        /// <summary>
        /// Keyed by entity identifier, each holding up to NUMBER_OF_SPECTRA_BUFFERED (timestamp,
        /// item) pairs filled by GetUsedData.
        /// </summary>
        internal Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmcSpectrumDataItem>>> SpectraBuffers { get; } = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<DateTime, XmcSpectrumDataItem>>>();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataParser));

        public SpectrumDataReader(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataRate)
        {
            _device = device;

            _dataParser = new SpectrumDataParser(_device);

            // Each entry's key is a device reference from which the channel id is taken; Item1 of
            // the value supplies the entity identifier and name.
            foreach (var entityReference in _dataParser.EntityReferences)
            {
                // An entity without a controller gets neither a channel entry nor a buffer, so its
                // channel is never queried.
                if (dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Item1.Identifier, out IDataProviderDataEntityController entityController))
                {
                    Byte channelId = DeviceReference.ExtractChannelId(entityReference.Key);
                    _channelsEntities.Add(channelId, entityController);
                    // GetUsedData finds this buffer through the parsed item's EntityIdentifier, so
                    // the key must be the same identifier the parser puts on items.
                    this.SpectraBuffers.Add(entityReference.Value.Item1.Identifier, new RingBuffer<Tuple<DateTime, XmcSpectrumDataItem>>(SpectrumDataReader.NUMBER_OF_SPECTRA_BUFFERED));
                }
                else
                {
                    _logger.Error("The entity controller has not been set in the data provider -> entity is ignored: " + entityReference.Value.Item1.Name);
                }
            }

            // One counter instance per device, named from the device name through the shared
            // pattern.
            _spectrumDataItemWrittenPerSecond = PerformanceCountersHelper.CounterCreator.CreateCounterInstance("XmcSpectrumDataItemWrittenPerSecond", string.Format(PerformanceCountersHelper.CounterInstanceNamePattern, device.Name));

            // Runs after the loop, once AvailableEntityControllers already lists every mapped
            // controller.
            this.InitializeEntityControllerEvents();
        }

        public override Boolean TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The socket is stored first because every later query uses _socket; a null socket
            // throws before anything else runs.
            _socket = socket ?? throw new ArgumentNullException("socket");

            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // The device describes its own spectrum packet layout; the parser needs it before
            // GetItemTimestamp or CreateItem can read sections.
            String dataClassDefinition = GetPacketDescription.Execute(socket, Xmc16DataClassId.Spectrum, _device.Name);

            _dataParser.Initialize(dataClassDefinition, dataTimestampSetter);

            _logger.Trace("Setup for reading the following classification: " + dataClassDefinition);

            // Returns true whatever the base call returned; failures surface only as exceptions.
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();
            _spectrumDataItemWrittenPerSecond?.Dispose();
        }

        /// <summary>
        /// Resolves the entity's device reference and extracts the channel from it, as the
        /// constructor does for entity references.
        /// </summary>
        public Byte GetChannelId(XmcSpectrumDataEntity entity)
        {
            return DeviceReference.ExtractChannelId(DeviceReference.GetReferenceOnDevice(entity));
        }


        /// <summary>
        /// With allData every mapped channel is returned; otherwise only channels whose controller
        /// reports IsUsed.
        /// </summary>
        protected override IEnumerable<Byte> GetUsedChannels(Boolean allData)
        {
            if (!allData)
            {
                return _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();
            }
            else
            {
                return _channelsEntities.Keys;
            }
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(Boolean allData, DateTime from, DateTime to)
        {
            // Chooses channels by the same rule as GetUsedChannels and passes them on with the
            // time window.
            return GetDataAvailability(from, to, allData ? _channelsEntities.Keys.Distinct() : _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct());
        }
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<Byte> channels)
        {
            // An empty channel list yields an empty result without querying the device.
            List<Tuple<DataAvailability, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>>> result = [];

            if (channels.Any())
            {
                // The device may answer with several messages, each carrying its own ChannelId and
                // timestamps.
                IEnumerable<GetDataAvailabilityResponseXmc16Message> responses = GetDataAvailability(_socket, Xmc16DataClassId.Spectrum, channels, from, to, _device.Name);

                // Timestamps are logged only when debug logging is on and the last response
                // reports status 1.
                if (_logger.DebugEnabled && responses.Last().StatusId == 1)
                {
                    IEnumerable<DateTime> availableData = responses.SelectMany(r => r.DataAvailability).ToArray();

                    if (availableData.Any()) _logger.Trace($"{_device.Name} - Spectrum data is available the following timestamps: {string.Join(", ", availableData.Select(da => da.ToString("HH:mm:ss:FF")))}");
                    else _logger.Debug($"{_device.Name} - controllers queried data availability but none has availability");
                }

                // Channels with no timestamps are skipped; each other response becomes one
                // DataAvailability paired with its channel's entity, and the indexer throws for a
                // channel id not in _channelsEntities.
                foreach (GetDataAvailabilityResponseXmc16Message availability in responses.Where(e => e.DataAvailability.Any()))
                {
                    result.Add(new Tuple<DataAvailability, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>>(new DataAvailability(availability.DataAvailability, availability.ChannelId), new List<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity> { _channelsEntities[availability.ChannelId].Entity }));
                }
            }

            return result;
        }

        /// <summary>
        /// Handles exactly one channel per call; an array of zero or two availabilities throws
        /// ArgumentException.
        /// </summary>
        protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(Boolean allData, TimeSpan deviceToServerConversionOffset, Boolean logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("Only one availability is expected", nameof(dataAvailability));
            }

            DataAvailability channelDataAvailability = dataAvailability[0];

            List<Tuple<DateTime, XmcDataItem>> items = [];

            // Records every timestamp already turned into an item, for both the duplicate check
            // and the missed-data comparison.
            List<DateTime> timestampsOfCreatedItems = new List<DateTime>(); //keep track for which timestamps items have been created
            // The channel is read when all data is requested or when its controller is in use;
            // otherwise nothing is fetched.
            if (allData || _channelsEntities[channelDataAvailability.ChannelId].IsUsed)
            {
                if (channelDataAvailability.Timestamps.Any())
                {
                    if (_logger.DebugEnabled)
                    {
                        _logger.Trace($"{_device.Name} - Channel {channelDataAvailability.ChannelId} - request data for timestamps: [{string.Join("|", channelDataAvailability.Timestamps.Select(t => t.ToString("HH:mm:ss.FFF")))}]");
                    }

                    // All advertised timestamps of the channel are requested in one call.
                    IEnumerable<GetDataResponseXmc16Message> responses = GetData(_socket, Xmc16DataClassId.Spectrum, channelDataAvailability.ChannelId, channelDataAvailability.Timestamps, _device.Name);
                    // Packets are processed only when the last response reports status 1;
                    // otherwise the list stays empty.
                    if (responses.Last().StatusId == 1)
                    {

                        /*
                         * Loop over the responses of the query "GetData" that
                         * can yield several "GetDataResponse"
                         */
                        foreach (GetDataResponseXmc16Message r in responses)
                        {
                            try
                            {
                                // The timestamp is read from the sections before the item is
                                // built, so unwanted packets are dropped without full parsing.
                                DateTime timestamp = _dataParser.GetItemTimestamp(r.Sections);
                                // If the device returns two packets stamped 10:00:00.100, the
                                // first becomes an item and the second is logged and skipped.
                                if (timestampsOfCreatedItems.Contains(timestamp))
                                {
                                    _logger.Warning($"{_device.Name} - Channel {channelDataAvailability.ChannelId} - encountered spectrum packet with twice the same timestamp: {timestamp.ToString("HH:mm:ss.FFF")} -> timestamps should be unique. Duplicate has been dropped.");
                                    continue;
                                }
                                // A packet whose timestamp was not among those requested is
                                // discarded.
                                if (!channelDataAvailability.Timestamps.Contains(timestamp))
                                {
                                    _logger.Warning($"{_device.Name} - Channel {channelDataAvailability.ChannelId} - requested spectrum data with timestamp {timestamp.ToString("HH:mm:ss.FFF")}, but received response for timestamp .{timestamp.ToString("HH:mm:ss.FFF")} -> packet dropped");
                                    continue;
                                }
                                // Recorded before CreateItem, so a timestamp whose item then fails
                                // to parse still counts as received for both checks.
                                timestampsOfCreatedItems.Add(timestamp);
                                /*
                                 * Let's create a list with all XmcDataItem
                                 */
                                XmcSpectrumDataItem spectrum = _dataParser.CreateItem(r.Sections, deviceToServerConversionOffset);
                                // The same item goes into the entity's history buffer and into the
                                // returned list.
                                SpectraBuffers[spectrum.EntityIdentifier].Add(new Tuple<DateTime, XmcSpectrumDataItem>(timestamp, spectrum));
                                items.Add(new Tuple<DateTime, XmcDataItem>(timestamp, spectrum));
                            }
                            catch (Exception ex)
                            {
                                // InvalidVersionException ends the whole call; any other error
                                // only drops that packet and the loop continues.
                                if (ex is InvalidVersionException)
                                {
                                    throw;
                                }
                                _logger.Error(ex, "{0} - Failed to parse XMC packet", _device.Name);
                            }
                        }

                        // Compares in order: requesting [t1, t2, t3] and creating [t1, t3]
                        // differs, and only t2 is then listed as missing.
                        if (!channelDataAvailability.Timestamps.SequenceEqual(timestampsOfCreatedItems) & logDriverMissedDataInWarning)
                        {
                            // The current time converted to the device clock, used to show how
                            // long ago each missing timestamp was.
                            var nowCardTime = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);
                            // Each missing timestamp is shown as device time, its converted local
                            // time and its age in milliseconds.
                            String[] notFoundTimestamps = channelDataAvailability.Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t)).Select(t => $"{t.ToString("HH:mm:ss.FFF")} (card {DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime().ToString("HH:mm:ss.FFF")}, {(nowCardTime - t).TotalMilliseconds}ms ago)").ToArray();

                            // Logged through the fixed identifier with a five-minute window, so a
                            // recurring gap does not flood the log.
                            _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier, TimeSpan.FromMinutes(5), "{0} - Driver thinks data available for channel {1} for timestamps but did not receive data for at least the following timestamps. Timestamps (Card time)[time since reported availability]: {2}", _device.Name, dataAvailability[0].ChannelId, String.Join(", ", notFoundTimestamps));
                        }
                    }
                }
                else
                {
                    _logger.Trace($"{_device.Name} - Channel {channelDataAvailability.ChannelId} - check for port availability - available timestamps[third run]");
                }
            }
            else
            {
                _logger.Trace($"{_device.Name} - Channel {channelDataAvailability.ChannelId} - data available but this driver doesn't read this channel");
            }
            // Counts only items actually returned, so skipped channels and dropped packets add
            // nothing.
            _spectrumDataItemWrittenPerSecond.IncrementBy(items.Count);

            return items;
        }

        /// <summary>
        /// Returns the configured rate from the channel specified.
        /// </summary>
        /// <param name="channelId">Specified channel</param>
        protected override TimeSpan GetCurrentDataRate(Byte channelId)
        {
            // Asks the channel's controller for its rate; the indexer throws for an unmapped
            // channel.
            return _channelsEntities[channelId].GetDriverSupportedUpdateRate();
        }
    }
}
