using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
    /// <summary>
    /// Base class for data readers: it uses a list of <see cref="IEntityController"/> to fetch the data that are known by these controllers.
    /// </summary>
    public abstract class DataReader : Reader<IDataEntityController>, IDataReader, IXnpReader<IDataEntityController>, IDisposable
    {
        #region Readonly & Static Fields

        /// <summary>
        /// Extra wait added after an aligned update time, so the device has finished producing the
        /// sample before it is requested. The same delay is reused in ComputeNewDataRate and when
        /// no data is available.
        /// </summary>
        private static readonly TimeSpan _updateTimeDelay = TimeSpan.FromMilliseconds(200);
        private static readonly Logger _logger = LoggerProvider.GetLogger($"VM600.Driver.{nameof(DataReader)}");

        #endregion

        private bool _initialized; // data reader initialization
        private readonly Dictionary<byte, DateTime> _lastDataDeviceTimestampByChannel = new Dictionary<byte, DateTime>(); // last data timestamps got per channel from device
        private readonly Dictionary<byte, DateTime> _lastDataServerTimestampByChannel = new Dictionary<byte, DateTime>(); // last data timestamps got per channel in server time
        private TimeSpan _currentDataRate;
        private readonly object _dataSyncLock = new object();
        /// <summary>
        /// Fixed for the lifetime of this reader and passed to the throttled gap warning, so
        /// repeated gaps from this reader share one identity and are logged at most once per
        /// five-minute window.
        /// </summary>
        private readonly Guid _unexpectedGapLogMessageIdentifier = Guid.NewGuid();

        /// <summary>
        /// Unique id of the message transmitted by the device
        /// </summary>
        public abstract Xmc16DataClassId DataClassId { get; }

        #region Protected Properties

        protected IDevice Device { get; }

        #endregion

        #region Constructors

        protected DataReader(IDevice device, TimeSpan dataRate)
            : base(dataRate)
        {
            // Every logging path uses Device.Name, so a null device is rejected here rather than
            // later during a fetch.
            Device = device ?? throw new ArgumentNullException(nameof(device));
        }

        #endregion

        #region IDataReader

        /// <summary>
        /// Gets all availables data
        /// </summary>
        /// <returns>All data that are available directly: they do not need any changes (scale factors, ...)</returns>
        public IEnumerable<XmxDataItem> GetUsedData()
        {
            // All public entry points take the same lock because the server and driver threads
            // both call in. The protected methods reached from here call these public methods
            // again on the same thread, which works because Monitor locks are reentrant.
            lock (_dataSyncLock)
            {
                return GetUsedDataAccordingToItsAvailability();
            }
        }

        /// <summary>
        /// Gets the channel Ids recognized by this reader
        /// </summary>
        /// <param name="allData">Select all data, or only used data</param>
        /// <returns>Channel IDs</returns>
        public IEnumerable<byte> GetChannels(bool allData)
        {
            lock (_dataSyncLock)
            {
                return GetUsedChannels(allData);
            }
        }

        /// <summary>
        /// Gets the data for the given availabilities.
        /// </summary>
        /// <param name="allData">Select all data, or only used data</param>
        /// <param name="deviceToServerConversionOffset">Offset used to convert device timestamps into server timestamps</param>
        /// <param name="logDriverMissedDataInWarning">Log missed data as warnings</param>
        /// <param name="dataAvailability">The availabilities for which data are wanted</param>
        /// <returns>Device timestamps with their data items</returns>
        public IEnumerable<Tuple<DateTime, XmxDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            lock (_dataSyncLock)
            {
                return GetUsedData(allData, deviceToServerConversionOffset, logDriverMissedDataInWarning, dataAvailability);
            }
        }

        /// <summary>
        /// Gets the availability of properties and flags for a time range
        /// </summary>
        /// <param name="from">The start time from which data are wanted</param>
        /// <param name="to">The end time to which data are wanted</param>
        /// <param name="channels">List of channels ids</param>
        /// <returns>Availability for each requested channel</returns>
        public IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            lock (_dataSyncLock)
            {
                return GetDataAvailabilityOnGivenChannels(from, to, channels);
            }
        }

        /// <summary>
        /// Gets the availability of properties and flags of the usable channels for a time range
        /// </summary>
        /// <param name="allData">Select all data, or only used data</param>
        /// <param name="from">The start time from which data are wanted</param>
        /// <param name="to">The end time to which data are wanted</param>
        /// <returns>Availability for each usable channel</returns>
        public IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(bool allData, DateTime from, DateTime to)
        {
            lock (_dataSyncLock)
            {
                return GetDataAvailabilityAccordingToUsedControllers(allData, from, to);
            }
        }

        /// <summary>
        /// Gets the data for the given availabilities.
        /// </summary>
        /// <param name="allData">Select all data, or only used data</param>
        /// <param name="deviceToServerConversionOffset">Offset used to convert device timestamps into server timestamps</param>
        /// <param name="logDriverMissedDataInWarning">Log missed data as warnings</param>
        /// <param name="dataAvailability">The availabilities for which data are wanted</param>
        /// <returns>Device timestamps with their data items</returns>
        protected abstract IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability);

        /// <summary>
        /// Gets the channel Ids recognized by this reader
        /// </summary>
        /// <param name="allData">Select all data, or only used data</param>
        /// <returns>Channel IDs</returns>
        protected abstract IEnumerable<byte> GetUsedChannels(bool allData);

        /// <summary>
        /// Gets the channels and their tracked properties or flags.
        /// </summary>
        /// <param name="channels">The channels we want</param>
        /// <param name="from">The start time</param>
        /// <param name="to">The stop time</param>
        /// <returns>All availability information for the given channels</returns>
        protected abstract IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels);

        /// <summary>
        /// Gets the properties or flags per channel.
        /// </summary>
        /// <param name="allData">Select all data, or only used data</param>
        /// <param name="from">The start time</param>
        /// <param name="to">The stop time</param>
        /// <returns>All availability information for all usable channels</returns>
        protected abstract IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to);

        #endregion

        #region IXnpReader

        /// <summary>
        /// Represents how the reader gets its information: as part of a packet, or via an explicit request
        /// </summary>
        public override XnpReaderType ReaderType => XnpReaderType.DataReader;

        /// <summary>
        /// Always reports success. Clearing _initialized forces the next fetch to rebuild both
        /// per-channel timestamp maps from the current device time, so nothing recorded before a
        /// reconnect is reused.
        /// </summary>
        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // we suppose that the endpoint has not all the data we need
            _initialized = false;
            base.TryInitialize(socket, startTime, dataTimestampSetter);
            return true;
        }

        #endregion

        #region xmc11Socket protocol helpers

        /// <summary>
        /// Gets the availability of properties and flags for a given channel.
        /// </summary>
        /// <param name="socket">The <see cref="IXnpSocket"/> to use</param>
        /// <param name="classId">The <see cref="Xmc16DataClassId"/> to retrieve</param>
        /// <param name="channelIds">The channel ids to retrieve</param>
        /// <param name="from">The start time from which data are wanted</param>
        /// <param name="to">End time to which data are wanted</param>
        /// <param name="cardName">Name of card, only used for logging and error messages</param>
        /// <returns>List of <seealso cref="GetDataAvailabilityResponseXmc16Message"/> with the available data for the given channel and time interval</returns>
        internal static IEnumerable<GetDataAvailabilityResponseXmc16Message> GetDataAvailability(IXnpSocket socket, Xmc16DataClassId classId, IEnumerable<byte> channelIds, DateTime from, DateTime to, string cardName)
        {
            if (socket == null)
            {
                throw new ArgumentNullException(nameof(socket));
            }

            if (socket.Connected)
            {
                _logger.Trace("Try to get data {0} availability from {1}...", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);

                var availabilityDataFromDevice = socket.ExecuteRequestWithMultipleResponses<GetDataAvailabilityResponseXmc16Message>(new GetDataAvailabilityRequestXmc16Message(classId, channelIds, from, to));

                // Only the status of the final response decides the outcome, and the whole
                // sequence is returned. An empty response sequence makes Last() throw.
                switch (availabilityDataFromDevice.Last().StatusId)
                {
                    case ((ushort)XnpStatusId.Ok):
                        if (_logger.DebugEnabled)
                            _logger.Trace("Successfully got data {0} availability between {1} and {2} from {3}", Enum.GetName(typeof(Xmc16DataClassId), classId), from.ToString("o"), to.ToString("o"), cardName);
                        return availabilityDataFromDevice;

                    // An unsupported property is not treated as an error. The responses are still
                    // handed back to the caller.
                    case ((ushort)XnpStatusId.InvalidParameter):
                        _logger.Trace("Data {0} between {1} and {2} not supported by {3}", Enum.GetName(typeof(Xmc16DataClassId), classId), from, to, cardName);
                        return availabilityDataFromDevice;

                    case ((ushort)XnpStatusId.ClassIdNotEnabledOnChannel):
                        throw new InvalidOperationException($"Request for data entity class {Enum.GetName(typeof(Xmc16DataClassId), classId)} on a location in which it is not enabled. This is a bug, contact the software team!");

                    default:
                        throw new NotSupportedException($"GetDataAvailability({Enum.GetName(typeof(Xmc16DataClassId), classId)}) not supported with status code {availabilityDataFromDevice.Last().StatusId}");
                }
            }

            throw new InvalidOperationException("Socket not connected");
        }

        /// <summary>
        /// Same protocol pattern as GetDataAvailability: the status of the last response decides
        /// whether the messages are returned or an exception is thrown.
        /// </summary>
        internal static IEnumerable<GetDataResponseXmc16Message> GetData(IXnpSocket socket, Xmc16DataClassId classId, byte channelId, IEnumerable<DateTime> timestamps, string cardName)
        {
            if (socket == null)
            {
                throw new ArgumentNullException(nameof(socket));
            }

            if (socket.Connected)
            {
                _logger.Trace("Try to retrieve data {0} from {1}...", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);

                var messages = socket.ExecuteRequestWithMultipleResponses<GetDataResponseXmc16Message>(new GetDataRequestXmc16Message(timestamps, classId, channelId));

                switch (messages.Last().StatusId)
                {
                    case ((ushort)XnpStatusId.Ok):
                        _logger.Trace("Successfully retrieved data {0} from {1}...", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);
                        return messages;

                    case ((ushort)XnpStatusId.ClassIdNotEnabledOnChannel):
                        _logger.Trace("Requested channel has no information about {0} to retrieve from {1}...", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);
                        throw new InvalidOperationException("Request for data entity class " + Enum.GetName(typeof(Xmc16DataClassId), classId) + " on a location in which it is not enabled. This is a bug, contact the software team!");

                    // Missing timestamps are expected for control timestamps, so the partial
                    // result is returned instead of failing.
                    case ((ushort)XnpStatusId.NoPacketsRecordedError):
                        _logger.Trace("GetData({0}) did not return all the required values on channel {1} of {2}; this is normal for control timestamps.", Enum.GetName(typeof(Xmc16DataClassId), classId), channelId, cardName);
                        return messages;

                    default:
                        throw new NotSupportedException("GetData(" + Enum.GetName(typeof(Xmc16DataClassId), classId) +
                                                        ") not supported");
                }
            }

            throw new InvalidOperationException("Socket not connected");
        }
        #endregion

        #region Protected Methods/Properties

        /// <summary>
        /// Set the DataRate to the greatest common divider of all channel in use.
        /// If no channel in use, set DataRate to zero and NotUsed to True.
        /// </summary>
        protected override void ComputeNewDataRate()
        {
            TimeSpan[] dataRates;

            // retrieve all controllers which are used, and compute the greatest common data rate to read all devices
            lock (AvailableEntityControllersLock)
            {
                // The rates are copied into an array while holding the lock, so the GCD and
                // logging below run without holding it.
                dataRates = AvailableEntityControllers.Where(e => e.IsUsed).Select(XmxDeviceDriverHelper.GetDriverSupportedUpdateRate).ToArray();
            }

            // If there are no controllers used: set the data rate to zero
            if (dataRates.Any())
            {
                // Using the GCD makes every used channel's rate a whole multiple of DataRate. For
                // example, 2 s and 3 s give 1 s.
                DataRate = ComputeGreatestCommonDataRate(dataRates);
                // The next update time is only scheduled when there is something to read. With no
                // used channels, DataRate becomes zero and the fetch path returns early.
                SetNextUpdateTimeAccordingToDataRate(_updateTimeDelay);
                IsUsed = true;
            }
            else
            {
                DataRate = TimeSpan.Zero;
                IsUsed = false;
            }

            // log the new data rate
            _logger.Debug($"Data reader of device '{Device.Name}' sampling at '{DataRate}' got '{Name}' for sampling.");
        }

        /// <summary>
        /// Gets all new data of the used channels of a specific device.
        /// </summary>
        /// <remarks>
        /// This method is thread-safe because accessed from server and driver (two threads).
        /// </remarks>
        /// <returns>Data with timestamps and without any changes (scale factors, ...)</returns>
        protected virtual IEnumerable<XmxDataItem> GetUsedDataAccordingToItsAvailability()
        {
            var allData = new List<XmxDataItem>();

            // Each channel's device cursor starts at "now" in device time, so history older than
            // the first call is never fetched. The server cursor starts at DateTime.MinValue, so
            // the server-time filter rejects nothing on the first pass.
            if (!_initialized)
            {
                // on the very first call, every channel starts from the current device time
                _lastDataDeviceTimestampByChannel.Clear();
                _lastDataServerTimestampByChannel.Clear();
                var deviceStartTime = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);
                // Only channels returned by GetChannels(true) at this point get an entry. A used
                // channel that appears later has no key, and the indexer below throws for it.
                foreach (var channelId in GetChannels(true))
                {
                    _lastDataDeviceTimestampByChannel.Add(channelId, deviceStartTime);
                    _lastDataServerTimestampByChannel.Add(channelId, DateTime.MinValue);
                }

                _initialized = true;
            }

            // DataRate is copied once, so a concurrent ComputeNewDataRate cannot change the rate
            // in the middle of this pass.
            _currentDataRate = DataRate;
            if (_currentDataRate <= TimeSpan.Zero)
            {
                return allData; // no data rate, no data !
            }

            // we try to get data after the oldest last timestamp retrieved
            var oldestTimestamp = DateTime.MaxValue;

            // we use only timestamps of the used channels
            foreach (var channelId in GetChannels(false))
            {
                // The request starts from the slowest channel's cursor, so a single availability
                // query covers every used channel. Channels that are further ahead are trimmed per
                // channel by the filter below.
                if (_lastDataDeviceTimestampByChannel[channelId] < oldestTimestamp)
                {
                    oldestTimestamp = _lastDataDeviceTimestampByChannel[channelId];
                }
            }

            // The value is still MaxValue only when GetChannels(false) returned no channel at all.
            if (oldestTimestamp == DateTime.MaxValue)
            {
                // in this case, we do not have any channel in use, so we do not retrieve data
                return allData;
            }

            _logger.Debug("Try to get all data available for device '{0}' and reader '{1}':", Device.Name, Name);

            var deviceToServerConversionOffset = DataTimestampSetter.ClockConverter.GetConversionOffset();

            // The cursor holds the last timestamp already read. Adding 1 ms makes the lower bound
            // exclusive so that sample is not requested again.
            var from = oldestTimestamp.AddMilliseconds(1); // get all data possible after last retrieve value

            var dataAvailabilities = GetDataAvailability(false, from, DateTime.MaxValue);

            if (dataAvailabilities.Any())
            {
                // most recent timestamp that is available on every channel
                var mostRecentCommonTimestamp = dataAvailabilities.Min(a => a.Item1.Timestamps.Last());
                var mostRecentTimestampInServerTime = DeviceClockConverter.ConvertFromDevice(mostRecentCommonTimestamp, deviceToServerConversionOffset);

                // With a 1 s rate, a server time of 10:00:03.4 is expected to align to 10:00:04,
                // and the next update is then scheduled for 10:00:04.2.
                var mostRecentOnAlign = mostRecentTimestampInServerTime.GetNextAlignedOn(_currentDataRate);

                // timestamp can be different due to XMC time synchronization to device
                _logger.Debug("Device '{0}' and reader '{1}' has data and time different by '{2}'",
                    Device.Name, Name, mostRecentTimestampInServerTime.ToString("fffffff"));
                UpdateTime = mostRecentOnAlign + _updateTimeDelay;

                // For each channel availability we have to get data
                foreach (var dataAvailability in dataAvailabilities)
                {
                    var channelId = dataAvailability.Item1.ChannelId;

                    // This is the channel's own rate, not the shared GCD rate. Channels with a
                    // zero or negative rate are skipped, which also avoids the modulo by zero
                    // below.
                    var updateRateInTicks = GetCurrentDataRate(channelId).Ticks;
                    if (updateRateInTicks <= 0)
                    {
                        continue;
                    }

                    // pair every device timestamp with its server time
                    var timestampsAvailabilityFromDevice = dataAvailability.Item1.Timestamps
                        .Select(t => new
                        {
                            deviceTime = t,
                            serverTime = DeviceClockConverter.ConvertFromDevice(t, deviceToServerConversionOffset)
                        });

                    // These cursors are read before the request and updated only after data
                    // arrive, so a pass that returns nothing leaves them unchanged and the same
                    // range is asked for again next time.
                    var deviceTimestamp = _lastDataDeviceTimestampByChannel[channelId];
                    var serverTimestamp = _lastDataServerTimestampByChannel[channelId];

                    // remove all timestamps which have already been retrieved (device and server time),
                    // which are more recent than the most recent common timestamp,
                    // and which are not aligned on the update rate of the channel
                    // WARNING: we can receive timestamps that are not sequential, e.g. we can two receive 2 periods in one shot, then one, then again two, ...
                    var availableTimestamps = timestampsAvailabilityFromDevice.Where(timestamp =>
                        timestamp.deviceTime > deviceTimestamp
                        && timestamp.deviceTime <= mostRecentCommonTimestamp
                        && timestamp.serverTime > serverTimestamp
                        && timestamp.serverTime.Ticks % updateRateInTicks == 0)
                        .Select(timestamp => timestamp.deviceTime).ToArray();

                    var dataAvailabilityOnTimeFrame = new DataAvailability(availableTimestamps, channelId);

                    // Re-enters the public GetData and therefore the lock. Missed data are logged
                    // as warnings here.
                    var dataItems = GetData(false, deviceToServerConversionOffset, true, dataAvailabilityOnTimeFrame);

                    if (dataItems.Any())
                    {
                        allData.AddRange(dataItems.Select(i => i.Item2));
                        // The gap check compares against the earliest new sample. For example,
                        // with a last sample at 10:00:00, a 1 s rate and an earliest new sample at
                        // 10:00:03, 0 + 1 < 3, so a warning is logged. If the earliest new sample
                        // were 10:00:01, no warning would be logged.
                        var dataItemTimestamp = dataItems.Min(t => t.Item1);

                        DateTime lastDataDeviceTimestamp;
                        if (_lastDataDeviceTimestampByChannel.TryGetValue(channelId, out lastDataDeviceTimestamp) &&
                            lastDataDeviceTimestamp.Ticks + updateRateInTicks < dataItemTimestamp.Ticks)
                        {
                            _logger.Warning(_unexpectedGapLogMessageIdentifier, TimeSpan.FromMinutes(5),
                                $"Unexpected gap detected while retrieving data from Measurement device." +
                                $" dataClassId '{DataClassId}', channel Id '{channelId}', " +
                                $"last data device timestamp '{lastDataDeviceTimestamp.ToString("o")}', " +
                                $"current data timestamp '{dataItemTimestamp.ToString("o")}', " +
                                $"expected difference bewteen TimeStamps '{DataRate}'.");
                        }

                        // Each cursor moves to the newest returned sample: the device timestamp
                        // from Item1 and the server timestamp from the item itself. Because
                        // out-of-order batches can arrive, the maximum is used, not the last
                        // element.
                        _lastDataDeviceTimestampByChannel[channelId] = dataItems.Max(t => t.Item1);
                        _lastDataServerTimestampByChannel[channelId] = dataItems.Max(i => i.Item2.TimeStamp);
                    }
                    else
                    {
                        _logger.Debug("No data to retrieve for device '{0}' and reader '{1}'", Device.Name, Name);
                    }
                }
            }
            else
            {
                _logger.Debug("No data to retrieve for device '{0}' and reader '{1}'", Device.Name, Name);
                // Without availability, UpdateTime is not derived from device data. The update is
                // rescheduled from the data rate plus the delay instead.
                SetNextUpdateTimeAccordingToDataRate(_updateTimeDelay);
            }

            return allData;
        }

        #region Greatest Common Data Rate

        /// <summary>
        /// Compute the Greatest Common Data Rate
        /// </summary>
        /// <param name="inputTimestamps">List of timestamps</param>
        /// <returns>Greatest Common Data Rate</returns>
        private static TimeSpan ComputeGreatestCommonDataRate(IEnumerable<TimeSpan> inputTimestamps)
        {
            // Requires at least one rate, because First() throws on an empty sequence.
            // ComputeNewDataRate only calls this after checking Any().
            var timestamps = inputTimestamps.ToArray();

            // Greatest Common Divider
            var greatestCommonDivider = timestamps.First().Ticks;

            for (var i = 0; i < timestamps.Length - 1; i++)
            {
                // The divisor is folded pairwise over all rates. For example, with rates of 4 s, 6
                // s and 10 s, gcd(4, 6) = 2, then gcd(2, 10) = 2, giving 2 s.
                greatestCommonDivider = ComputeGreatestCommonDivider(greatestCommonDivider, timestamps.ElementAt(i+1).Ticks);
            }

            return TimeSpan.FromTicks(greatestCommonDivider);
        }

        /// <summary>
        /// Compute the Greatest Common Divider
        /// between 2 value
        /// </summary>
        /// <param name="a">First value</param>
        /// <param name="b">Second value</param>
        /// <returns>Greatest Common Divider</returns>
        private static long ComputeGreatestCommonDivider(long a, long b)
        {
            // Euclid's algorithm on ticks. gcd(a, 0) returns a, so a zero rate in the set does not
            // change the result.
            while (b != 0)
            {
                var temp = a % b;
                a = b;
                b = temp;
            }

            return a;
        }

        #endregion

        #endregion
    }
}
