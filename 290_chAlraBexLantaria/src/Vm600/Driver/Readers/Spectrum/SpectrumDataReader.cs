/*
 * Reads spectrum measurements from a device over an XNP socket and delivers them to the data
 * entity controllers that subscribe to each channel. The constructor pairs each channel the parser
 * knows about with a controller. TryInitialize must run before any data request, because it stores
 * the socket and gives the parser the packet format reported by the device. Availability queries
 * ask the device which timestamps exist per channel. GetUsedData then fetches one channel's data
 * for those timestamps, drops duplicate or unrequested items and reports requested timestamps that
 * never arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using device = ch.AlraBex.Lantaria.Common.Configuration.Hardware;

using DataAvailability = ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataAvailability;
using ch.AlraBex.Lantaria.Vm600.Driver.CommandProcessing.GetSpectrumCommandProcessors;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Readers.Spectrum
{
    internal class SpectrumDataReader : DataReader
    {
        private IXnpSocket _socket;
        private readonly device::IDevice _device;
        private readonly SpectrumPacketParser _dataParser;
        /// <summary>
        /// Keyed by the channel id extracted from each entity reference. Entities without a
        /// controller are never added, so they take no part in channel lists, availability or data
        /// requests. Dictionary.Add throws if two references yield the same channel id.
        /// </summary>
        private readonly Dictionary<byte, IDataProviderDataEntityController> _channelsEntities = new Dictionary<byte, IDataProviderDataEntityController>();
        /// <summary>
        /// A single identifier per reader instance, passed along with a five-minute span to every
        /// missed-data warning this reader logs.
        /// </summary>
        private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();

        public override string Name => "Spectrum";

        public SpectrumDataReader(device::IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            _device = device;
            _dataParser = new SpectrumPacketParser(device);
            foreach (var spectrumEntity in _dataParser.EntityReferences)
            {
                if (dataProviderEntityControllersProvider.TryGetEntityController(spectrumEntity.Value.Entity.Identifier, out IDataProviderDataEntityController entityController))
                {
                    // The dictionary key comes from the reference key rather than from the entity,
                    // so the channel numbers used in device requests follow the parser's
                    // references.
                    var channelId = XmxDeviceReference.ExtractChannelId(spectrumEntity.Key);

                    _channelsEntities.Add(channelId, entityController);
                }
                else
                {
                    // A missing controller is only logged, so construction continues with the
                    // remaining channels.
                    _logger.Error("Device driver did not find the entity controller for data entity " + spectrumEntity.Value.Entity.Name);
                }
            }

            // Called after the loop, so the channel map is already filled when it runs.
            InitializeEntityControllerEvents();
        }

        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _channelsEntities.Values;

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // A null socket throws before any state is changed, including the base initialization.
            _socket = socket ?? throw new ArgumentNullException(nameof(socket));
            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // The packet format is read from the device at this point. The parser cannot build
            // timestamps or items from response sections until Initialize has received it. The
            // method returns true unless one of these calls throws.
            var format = GetPacketDescription.Execute(socket, DataClassId, _device.Name);
            _dataParser.Initialize(format, dataTimestampSetter);

            _logger.Trace("Spectrum packet format: " + format);
            return true;
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataReader));

        #region DataReader implementation

        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Spectrum;

        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            // With allData every mapped channel is returned. Otherwise only channels whose
            // controller reports IsUsed at the time of the call are returned.
            var channels = allData
                ? _channelsEntities.Keys
                : _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();
            return channels;
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            var channels = allData ? _channelsEntities.Keys.Distinct() : _channelsEntities.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();
            return GetDataAvailability(from, to, channels);
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            var availabilityForClients = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            // An empty channel set sends no request to the device and yields an empty list.
            if (channels.Any())
            {
                var dataAvailabilities = GetDataAvailability(_socket, Xmc16DataClassId.Spectrum, channels, from, to, _device.Name);

                // Diagnostics are written only when debug logging is on and the last response
                // carries status id 1.
                if (_logger.DebugEnabled && dataAvailabilities.Last().StatusId == 1)
                {
                    var timestamps = dataAvailabilities.SelectMany(r => r.DataAvailability).ToArray();
                    if (timestamps.Any())
                    {
                        _logger.Trace($"Data Availability in device '{_device.Name}':\n{string.Join("\n", timestamps.Select(da => da.ToString("d")))}");
                    }
                    else
                    {
                        _logger.Debug($"device '{_device.Name}' returned no data timestamps");
                    }
                }

                // Channels for which the device reports no timestamps are left out. Each remaining
                // channel becomes one availability paired with its single entity. A channel id
                // returned by the device that is not in the map makes the indexer throw.
                foreach (var channelAvailabilities in dataAvailabilities.Where(e => e.DataAvailability.Any()))
                {
                    availabilityForClients.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                        new DataAvailability(channelAvailabilities.DataAvailability, channelAvailabilities.ChannelId),
                        new List<IDataEntity> { _channelsEntities[channelAvailabilities.ChannelId].Entity }));
                }
            }


            return availabilityForClients;
        }

        protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Only one channel is handled per call. For example, two availabilities, or none,
            // raise an ArgumentException before the device is contacted.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException(nameof(dataAvailability), "Can handle only one channel at the time");
            }
            var data = dataAvailability[0];
            var dataItems = new List<Tuple<DateTime, XmxDataItem>>();
            var timestampsOfCreatedItems = new List<DateTime>();

            // allData skips the IsUsed check. A channel id missing from the map throws here.
            if (allData || _channelsEntities[data.ChannelId].IsUsed)
            {
                if (data.Timestamps.Any())
                {
                    if (_logger.DebugEnabled)
                    {
                        _logger.Trace($"Request Spectrum data from device '{_device.Name}' Channel {data.ChannelId}, timestamps:\n{string.Join("\n", data.Timestamps.Select(t => t.ToString("O")))}");
                    }

                    var dataResponses = GetData(_socket, Xmc16DataClassId.Spectrum, data.ChannelId, dataAvailability[0].Timestamps, _device.Name);
                    // Responses are used only when the last one has status id 1. Otherwise the
                    // method returns an empty list and logs no missed-data warning.
                    if (dataResponses.Last().StatusId == 1)
                    {
                        foreach (var dataResponse in dataResponses)
                        {
                            try
                            {
                                var itemTimestamp = _dataParser.GetItemTimestamp(dataResponse.Sections);
                                // The first item for a timestamp wins. If the responses carry T1,
                                // T1, T2, the second T1 is skipped with a warning.
                                if (timestampsOfCreatedItems.Contains(itemTimestamp))
                                {
                                    _logger.Warning($"Device driver {_device.Name}, channel {data.ChannelId}: Two data items with the same timestamp {itemTimestamp:O}, second had been completely skipped");
                                    continue;
                                }

                                // Items whose timestamp was not requested are discarded, so only
                                // requested timestamps can reach the result.
                                if (!data.Timestamps.Contains(itemTimestamp))
                                {
                                    _logger.Warning($"Device driver {_device.Name}, channel {data.ChannelId}: Data item timestamp {itemTimestamp:O} from device response doesn't correspond to any timestamp found in FetchData response.");
                                    continue;
                                }

                                // The timestamp is recorded before the item is created. If
                                // CreateItem then throws, that timestamp still blocks later
                                // duplicates and is not listed as missed.
                                timestampsOfCreatedItems.Add(itemTimestamp);
                                var dataItem = _dataParser.CreateItem(dataResponse.Sections, deviceToServerConversionOffset);
                                dataItems.Add(new Tuple<DateTime, XmxDataItem>(itemTimestamp, dataItem));
                            }
                            catch (Exception e)
                            {
                                // A version mismatch aborts the whole call. Any other parse error
                                // is logged, and the loop goes on with the next response.
                                if (e is InvalidVersionException)
                                {
                                    throw;
                                }

                                _logger.Error(e, "Could not correctly parse spectrum data from device '{0}'", _device.Name);
                            }
                        }

                        // SequenceEqual compares order as well as content. Requesting [T1, T2] and
                        // creating [T2, T1] passes this check even though no timestamp is actually
                        // missing. The non-short-circuit & evaluates both operands, but the
                        // warning is logged only when logDriverMissedDataInWarning is true.
                        if (!data.Timestamps.SequenceEqual(timestampsOfCreatedItems) & logDriverMissedDataInWarning)
                        {
                            // The current time is moved onto the device clock so that it can be
                            // subtracted from device timestamps. For example, a device-clock now
                            // of 12:00:01.500 and t of 12:00:00.000 give dt=1500ms.
                            var nowCardTime =
                                DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);

                            var missed = dataAvailability[0].Timestamps
                                .Where(t => !timestampsOfCreatedItems.Contains(t))
                                .Select(t =>
                                {
                                    // Each missed device timestamp is also shown converted back
                                    // from the device clock and then into local time, so it can be
                                    // compared with server-side logs.
                                    var convertedTimestamp = DataTimestampSetter.ClockConverter.ConvertFromDevice(t);
                                    convertedTimestamp = convertedTimestamp.ToLocalTime();
                                    return $"t={t.ToString(DATE_TIME_FORMAT)}, " +
                                           $"converted={convertedTimestamp.ToString(DATE_TIME_FORMAT)}," +
                                           $" dt={(nowCardTime - t).TotalMilliseconds}ms";
                                }).ToArray();

                            _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier, TimeSpan.FromMinutes(5),
                                "Device driver {0}, Channel {1}: Did request data, but did not receive, missed: {2}",
                                _device.Name,
                                dataAvailability[0].ChannelId,
                                string.Join(" , ", missed));
                        }
                    }
                }
                else
                {
                    _logger.Trace($"Device driver {_device.Name}, channel {data.ChannelId} has not specified any data timestamps to request");
                }
            }
            else
            {
                _logger.Trace($"Device driver {_device.Name}, channel {data.ChannelId} has no users");
            }

            return dataItems;
        }

        /// <summary>
        /// The rate comes from the helper applied to the channel's controller. An unmapped channel
        /// id throws a KeyNotFoundException.
        /// </summary>
        protected override TimeSpan GetCurrentDataRate(byte channelId)
        {
            return XmxDeviceDriverHelper.GetDriverSupportedUpdateRate(_channelsEntities[channelId]);
        }

        #endregion
    }
}
