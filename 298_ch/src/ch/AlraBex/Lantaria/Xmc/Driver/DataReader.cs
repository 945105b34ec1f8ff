using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// Data reader abstract basis implementation
    /// </summary>
    public abstract partial class DataReader : Reader<Configuration.Utils.DataHandling.IDataEntityController>, IDataReader
    {
        /// <summary>
        /// delay added when data is read for performance optimization of skip
        /// </summary>
        private static readonly TimeSpan _updateTimeDelay = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataReader));

        /// <summary>
        /// Indicates whether reader has been initialized
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Last data timestamps by data per channel
        /// </summary>
        private readonly Dictionary<byte, DateTime> _lastDataDeviceTimestampByChannel = [];

        /// <summary>
        /// Last data server timestamps by data per channel
        /// </summary>
        private readonly Dictionary<byte, DateTime> _lastDataServerTimestampByChannel = [];

        /// <summary>
        /// Synchronization lock for data read
        /// </summary>
        private readonly object _dataSyncLock = new();

        /// <summary>
        /// Identifier for unexpected data gap log message
        /// </summary>
        private readonly Guid _unexpectedGapLogMessageIdentifier = Guid.NewGuid();

        /// <summary>
        /// Current data rate
        /// </summary>
        private TimeSpan _currentDataRate;

        /// <summary>
        /// Data class identifier
        /// </summary>
        public abstract Xmc16DataClassId DataClassId { get; }

        /// <summary>
        /// Gets the used data for the given availability
        /// </summary>
        /// <param name="allData">if all data is true, data gets read even if the reader is unused
        /// if false: only used data are read</param>
        /// <param name="deviceToServerConversionOffset">Offset to correct the timestamp of the device to server timestamp</param>
        /// <param name="logDriverMissedDataInWarning">Whether to log to warning (true) or debug (false) when driver missed data</param>
        /// <param name="dataAvailability">Data availability to read</param>
        /// <returns>The data as a sequence of a tuple taking a DateTime timestamp and a data item</returns>
        protected abstract IEnumerable<Tuple<DateTime, Data.Xmc.XmcDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability);

        /// <summary>
        /// Gets the used channels of the reader
        /// </summary>
        /// <param name="allData">If false: only used data. If true: all available data</param>
        /// <returns>the requested channels</returns>
        protected abstract IEnumerable<byte> GetUsedChannels(bool allData);

        /// <summary>
        /// Gets the data availability on the given channels
        /// </summary>
        /// <param name="from">start date</param>
        /// <param name="to">end date</param>
        /// <param name="channels">channels for which data should be computed</param>
        /// <returns>available data for specified range</returns>
        protected abstract IEnumerable<Tuple<DataAvailability, IEnumerable<Common.Configuration.DataEntities.IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels);

        /// <summary>
        /// Gets the data availability according to the used controllers
        /// </summary>
        /// <param name="allData">if all data is true, data gets read even if the reader is unused
        /// if false: only used data are read</param>
        /// <param name="from">start date</param>
        /// <param name="to">end date</param>
        /// <returns>available data for specified range</returns>
        protected abstract IEnumerable<Tuple<DataAvailability, IEnumerable<Common.Configuration.DataEntities.IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to);

        /// <summary>
        /// Current device
        /// </summary>
        protected Common.Configuration.Hardware.IDevice Device { get; }

        /// <summary>
        /// Type of reader (L, P, D or W)
        /// </summary>
        public override Lantaria.Xnp.DeviceDriver.XnpReaderType ReaderType
        {
            get { return Lantaria.Xnp.DeviceDriver.XnpReaderType.DataReader; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">Current device</param>
        /// <param name="dataRate">data rate expected</param>
        /// <exception cref="ArgumentNullException">thrown if argument is null</exception>
        protected DataReader(Common.Configuration.Hardware.IDevice device, TimeSpan dataRate)
            : base(dataRate)
        {
            Device = device ?? throw new ArgumentNullException( "device" );
        }

        /// <summary>
        /// Returns the available and used channels of the reader.
        /// </summary>
        /// <param name="allData">Indicates whether allow to get data from the reader even if the reader is not used.If false: only used data
        /// If true: all available data</param>
        /// <returns>the requested channels</returns>
        public IEnumerable<byte> GetChannels(bool allData)
        {
            // All public entry points take the same lock. This serializes access to the socket and
            // to the per-channel timestamp dictionaries. Lazily built sequences returned from here
            // run outside the lock.
            lock (_dataSyncLock)
            {
                return GetUsedChannels(allData);
            }
        }

        /// <summary>
        /// Gets all the data initially requested.
        /// </summary>
        /// <param name="allData">if all data is true, data gets read even if the reader is unused
        /// if false: only used data are read</param>
        /// <param name="deviceToServerConversionOffset">Offset to correct the timestamp of the device to server timestamp.
        /// Only the first data is corrected. Others are assumed to be at regular time distance between each other's</param>
        /// <param name="dataAvailability">If data availability is empty, it will be set according to the current reader configuration.
        /// (e.g. max period = current time - current update rate. Timestamps to channels of the device driver controllers)
        /// If data availability is given, there is no time computation nor any check about which controller is used or not.
        /// The reader will take data according to this availability</param>
        /// <param name="logDriverMissedDataInWarning">Whether to log to warning (true) or debug (false) when driver missed data</param>
        /// <returns>The data as a sequence of a tuple taking a DateTime timestamp and a data item (that can be computed)</returns>
        public IEnumerable<Tuple<DateTime, Data.Xmc.XmcDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            lock (_dataSyncLock)
            {
                return GetUsedData(allData, deviceToServerConversionOffset, logDriverMissedDataInWarning, dataAvailability);
            }
        }

        /// <summary>
        /// Retrieves data available on the card within the given time range for specified channel ids
        /// </summary>
        /// <param name="from">start date</param>
        /// <param name="to">end date</param>
        /// <param name="channels">channels for which data should be computed</param>
        /// <returns>available data for specified range</returns>
        public IEnumerable<Tuple<DataAvailability, IEnumerable<Common.Configuration.DataEntities.IDataEntity>>> GetDataAvailability(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            lock (_dataSyncLock)
            {
                return GetDataAvailabilityOnGivenChannels(from, to, channels);
            }
        }

        /// <summary>
        /// Retrieves data availability of the reader
        /// </summary>
        /// <param name="from">start date</param>
        /// <param name="to">end date</param>
        /// <param name="allData">if all data is true, data gets read even if the reader is unused
        /// if false: only used data are read</param>
        /// <returns>available data for specified range</returns>
        public IEnumerable<Tuple<DataAvailability, IEnumerable<Common.Configuration.DataEntities.IDataEntity>>> GetDataAvailability(bool allData, DateTime from, DateTime to)
        {
            lock (_dataSyncLock)
            {
                return GetDataAvailabilityAccordingToUsedControllers(allData, from, to);
            }
        }

        /// <summary>
        /// Gets the data used according to its availability
        /// </summary>
        /// <returns>the data created during the iteration</returns>
        public IEnumerable<Data.Xmc.XmcDataItem> GetUsedData()
        {
            lock (_dataSyncLock)
            {
                return GetUsedDataAccordingToItsAvailability();
            }
        }

        /// <summary>
        /// Initializes the reader for internal configuration purpose
        /// </summary>
        /// <param name="socket">current socket</param>
        /// <param name="startTime">start time of data delivery</param>
        /// <param name="dataTimestampSetter">Data timestamp setter from the device driver</param>
        /// <returns>True if the initialization has been successfully made</returns>
        public override bool TryInitialize( Lantaria.Xnp.IXnpSocket socket, DateTime startTime, Lantaria.Xnp.DeviceDriver.XnpDataTimestampSetter dataTimestampSetter )
        {
            // Clearing the flag makes the next GetUsedData rebuild the per-channel timestamps from
            // the current time. Initialization itself always reports success.
            _initialized = false;

            base.TryInitialize( socket, startTime, dataTimestampSetter );

            return true;
        }

        /// <summary>
        /// Gets the data availability
        /// </summary>
        /// <param name="socket">XnpSocket</param>
        /// <param name="classId">DataClassId</param>
        /// <param name="channelIds">Channel id</param>
        /// <param name="from">from</param>
        /// <param name="to">to</param>
        /// <param name="cardName">Card name</param>
        /// <returns>XnpResponseMessage</returns>
        internal static IEnumerable<Xmc.Xnp.V2.GetDataAvailabilityResponseXmc16Message> GetDataAvailability(Lantaria.Xnp.IXnpSocket socket, Xmc16DataClassId classId, IEnumerable<byte> channelIds, DateTime from, DateTime to, string cardName)
        {
            if (socket == null)
            {
                throw new ArgumentNullException("socket");
            }

            if (!socket.Connected)
            {
                throw new InvalidOperationException("Socket is closed.");
            }

            _logger.Trace("Sending '{0}' data availability request for card '{1}'", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);
            IEnumerable<Xmc.Xnp.V2.GetDataAvailabilityResponseXmc16Message> messages = socket.ExecuteRequestWithMultipleResponses<Xmc.Xnp.V2.GetDataAvailabilityResponseXmc16Message>(new Xmc.Xnp.V2.GetDataAvailabilityRequestXmc16Message(classId, channelIds, from, to));

            // Only the status of the last response decides the outcome. Earlier responses in the
            // sequence are returned without being checked.
            switch (messages.Last().StatusId)
            {
                case 0x0001: // 1: OK
                    if (_logger.DebugEnabled)
                    {
                        _logger.Trace("Requested '{0}" + " data is available from " + "{1:G}" + " to " + "{2:G}" + ". Card '{3}'.", Enum.GetName(typeof(Xmc16DataClassId), classId), from.ToString("G"), to.ToString("G"), cardName);
                    }
                    break;
                // A busy card is not treated as an error. The responses received so far are still
                // returned to the caller.
                case 0x2001: // 8193: Card busy
                    _logger.Trace("Trace message from card. During data availability request '{0}' with time range from {1} to {2} on card '{3}'", Enum.GetName(typeof(Xmc16DataClassId), classId), from, to, cardName);
                    break;
                // A request that is not supported is reported as an exception with a hint about
                // the controller being in several slots.
                case 0x1004: // 4100: driver does not support the sent message
                    throw new InvalidOperationException("Got response error 'Request message not supported' while performing 'GetDataAvailability' request for '" + Enum.GetName(typeof(Xmc16DataClassId), classId) + "' controller. This likely occurred because the controller is installed on multiple slots in the chassis while the device driver only supports having it on a single slot.");
                default:
                    throw new NotSupportedException("Got unknown response message '" + Enum.GetName(typeof(Xmc16DataClassId), classId) + "' with status '" + messages.Last().StatusId + "'.");
            }

            return messages;
        }

        /// <summary>
        /// Gets the data for the specified data class id and the given timestamps of one given channel
        /// </summary>
        /// <param name="socket">XnpSocket</param>
        /// <param name="classId">DataClassId</param>
        /// <param name="channelId">Channel id</param>
        /// <param name="timestamps">Timestamps</param>
        /// <param name="cardName">Card name</param>
        /// <returns>GetDataResponseXmc16 message list</returns>
        internal static IEnumerable<Xmc.Xnp.V2.GetDataResponseXmc16Message> GetData(Lantaria.Xnp.IXnpSocket socket, Xmc16DataClassId classId, byte channelId, IEnumerable<DateTime> timestamps, string cardName)
        {
            if (socket == null)
            {
                throw new ArgumentNullException("socket");
            }

            if (!socket.Connected)
            {
                throw new InvalidOperationException("Socket is closed.");
            }

            _logger.Trace("Sending '{0}' data request for card '{1}'", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);
            List<Xmc.Xnp.V2.GetDataResponseXmc16Message> responseMessage = socket.ExecuteRequestWithMultipleResponses<Xmc.Xnp.V2.GetDataResponseXmc16Message>(new Xmc.Xnp.V2.GetDataRequestXmc16Message(timestamps, classId, channelId));

            // Only the last response's status decides the outcome. On a busy status, the responses
            // are still returned, and they may hold no fresh data.
            switch (responseMessage.Last().StatusId)
            {
                case 0x0001: // 1: OK
                    _logger.Trace("Requested '{0}' data received. Card '{1}'.", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);
                    break;
                case 0x1004: // 4100: driver does not support the sent message
                    _logger.Trace("Got response error 'Request message not supported' while performing 'GetData' request for {0} on card '{1}'", Enum.GetName(typeof(Xmc16DataClassId), classId), cardName);
                    throw new InvalidOperationException("Got response error 'Request message not supported' while performing 'GetData' request for '" + Enum.GetName(typeof(Xmc16DataClassId), classId) + "' controller. This likely occurred because the controller is installed on multiple slots in the chassis while the device driver only supports having it on a single slot.");
                case 0x2001: // 8193: Card busy
                    _logger.Trace("No fresh {0} data on channel {1}. Card '{2}'", Enum.GetName(typeof(Xmc16DataClassId), classId), channelId, cardName);
                    break;
                default:
                    throw new NotSupportedException("Got unknown response message '" + Enum.GetName(typeof(Xmc16DataClassId), classId) + "' controller. This likely occurred because the controller is installed on multiple slots in the chassis while the device driver only supports having it on a single slot.");
            }

            return responseMessage;
        }

        /// <summary>
        /// Returns the used data according to its availability
        /// </summary>
        /// <returns>the data created during the iteration</returns>
        protected virtual IEnumerable<Data.Xmc.XmcDataItem> GetUsedDataAccordingToItsAvailability()
        {
            List<Data.Xmc.XmcDataItem> updates;

            // On the first call after TryInitialize, every channel, used or not, starts at the
            // current device time. This way only data produced from now on is fetched, not the
            // card's whole history. The server timestamps start at MinValue so that the first
            // filter does not reject on server time.
            if (!_initialized)
            {
                _lastDataDeviceTimestampByChannel.Clear();
                _lastDataServerTimestampByChannel.Clear();
                DateTime startTimeForData = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);
                // GetChannels takes the same lock again from the same thread, which the Monitor
                // lock allows.
                foreach (byte channel in this.GetChannels(true))
                {
                    _lastDataDeviceTimestampByChannel.Add(channel, startTimeForData);
                    _lastDataServerTimestampByChannel.Add(channel, DateTime.MinValue);
                }
                _initialized = true;
            }

            updates = [];
            // The rate is captured once per call, so the whole pass uses one value even if
            // ComputeNewDataRate changes DataRate. A zero rate means the reader is unused and the
            // method returns an empty list.
            _currentDataRate = DataRate;
            if (_currentDataRate > TimeSpan.Zero)
            {
                // Compute minimal date of all unprocessed data
                DateTime from = DateTime.MaxValue;
                // Only used channels set the lower bound of the request. If none are used, from
                // stays at MaxValue and nothing is read.
                foreach (byte channel in this.GetChannels(false))
                {
                    if (_lastDataDeviceTimestampByChannel[channel] < from)
                    {
                        from = _lastDataDeviceTimestampByChannel[channel];
                    }
                }

                if (from != DateTime.MaxValue)
                {
                    _logger.Debug("Update {0} from {1}", Device.Name, Name);
                    TimeSpan deviceToServerConversionOffset = DataTimestampSetter.ClockConverter.GetConversionOffset();

                    // The range starts one millisecond after the oldest last timestamp, so the
                    // sample already read at that exact time is not requested again.
                    IEnumerable<Tuple<DataAvailability, IEnumerable<Common.Configuration.DataEntities.IDataEntity>>> dataAvailability = this.GetDataAvailability(false, from.AddMilliseconds(1), DateTime.MaxValue);

                    if (dataAvailability.Any())
                    {
                        // Smallest most recent timestamps of buffers.
                        DateTime mostRecentTimestamp = dataAvailability.Min(channelData => channelData.Item1.Timestamps.Last());
                        DateTime serverMostRecentTimestamp = Common.Driver.DeviceClockConverter.ConvertFromDevice(mostRecentTimestamp, deviceToServerConversionOffset);

                        // The next update is set to the next server time aligned on the data rate
                        // after the cutoff. The fixed delay after it gives the card time to store
                        // that sample before it is requested.
                        DateTime nextUpdateTime = serverMostRecentTimestamp.GetNextAlignedOn(_currentDataRate);
                        _logger.Debug("Within {0} data for {1}, the smallest most recent server data timestamp = {2}", Device.Name, Name, serverMostRecentTimestamp.ToString("ddMMMyyyyHHmmssfff"));
                        // UpdateTime is the aligned next time plus the fixed delay.
                        UpdateTime = nextUpdateTime + _updateTimeDelay;

                        foreach (Tuple<DataAvailability, IEnumerable<Common.Configuration.DataEntities.IDataEntity>> availability in dataAvailability)
                        {
                            byte channel = availability.Item1.ChannelId;
                            // A channel whose current rate is zero or negative is skipped. The
                            // modulo filter below needs a positive divisor.
                            long updateRateInTicks = GetCurrentDataRate(channel).Ticks;

                            if (updateRateInTicks > 0)
                            {
                                IEnumerable<(DateTime deviceTimestamp, DateTime serverTimestamp)> timestamps =
                                        availability.Item1.Timestamps.Select(e => (e, Common.Driver.DeviceClockConverter.ConvertFromDevice(e, deviceToServerConversionOffset)));
                                // Determine timestamps not already downloaded.
                                DateTime deviceTimestamp = _lastDataDeviceTimestampByChannel[channel];
                                DateTime serverTimestamp = _lastDataServerTimestampByChannel[channel];
                                // Keeps only timestamps newer than the channel's last device and
                                // last server timestamps, no later than the common cutoff, and
                                // whose server time falls exactly on a multiple of the channel's
                                // rate. With a 1 s rate, a sample at server time 12:00:03.000
                                // passes and one at 12:00:03.250 is dropped.
                                DataAvailability individualDataAvailability =
                                    new([.. timestamps
                                        .Where(
                                        timestamp =>
                                            timestamp.deviceTimestamp > deviceTimestamp &&
                                            timestamp.deviceTimestamp <= mostRecentTimestamp &&
                                            timestamp.serverTimestamp > serverTimestamp &&
                                            ((timestamp.serverTimestamp.Ticks % updateRateInTicks) == 0))
                                        .Select(
                                        timestamp =>
                                            timestamp.deviceTimestamp)], channel);

                                // The timestamps in dataList are device timestamps, and each item
                                // carries its own server timestamp.
                                IEnumerable<Tuple<DateTime, Data.Xmc.XmcDataItem>> dataList = this.GetData(false, deviceToServerConversionOffset, true, individualDataAvailability);

                                if (dataList.Any())
                                {
                                    updates.AddRange(dataList.Select(i => i.Item2));

                                    DateTime localFrom; // to log gap in warning
                                    // Checks for a gap: the previous last timestamp plus one rate
                                    // period should not be earlier than the first newly received
                                    // timestamp. With a 1 s rate, a last timestamp of 10:00:00 and
                                    // a new first one of 10:00:03, a warning is logged. The
                                    // identifier and the five-minute span are passed with the
                                    // message so repeats can be limited.
                                    if (_lastDataDeviceTimestampByChannel.TryGetValue(channel, out localFrom) && (localFrom.Ticks + updateRateInTicks) < dataList.Min(t => t.Item1).Ticks)
                                    {
                                        _logger.Warning(_unexpectedGapLogMessageIdentifier, TimeSpan.FromMinutes(5), "Unexpected gap within {0} data for channel {1} from {2:ddMMMyyyyHHmmssfff} to {3:ddMMMyyyyHHmmssfff} exceeding {4} (the driver data rate)", DataClassId, channel, localFrom, dataList.Min(t => t.Item1), DataRate);
                                    }

                                    // The device timestamp and the server timestamp are advanced
                                    // separately. The filter above needs both, so a later offset
                                    // change cannot re-fetch or skip samples.
                                    _lastDataDeviceTimestampByChannel[channel] = dataList.Max(t => t.Item1);
                                    _lastDataServerTimestampByChannel[channel] = dataList.Max(i => i.Item2.TimeStamp);
                                }
                                else
                                {
                                    _logger.Debug("Got null data for {0} from {1}", Device.Name, Name);
                                }
                            }
                        }
                    }
                    else
                    {
                        _logger.Debug("No data availability for {0} from {1}", Device.Name, Name);
                        // With nothing available, the next attempt is scheduled one rate period
                        // later plus the delay, instead of being derived from data.
                        SetNextUpdateTimeAccordingToDataRate(_updateTimeDelay);
                    }
                }
            }

            return updates;
        }

        /// <summary>
        /// Computes new data rate of reader.
        /// </summary>
        protected override void ComputeNewDataRate()
        {
            TimeSpan[] updateRates;
            lock (AvailableEntityControllersLock)
            {
                // The list is copied to an array under the controllers lock, so the GCD is
                // computed without holding it.
                updateRates = [.. AvailableEntityControllers.Where(e => e.IsUsed).Select(XmcDeviceDriverHelper.GetDriverSupportedUpdateRate)];
            }

            if (updateRates.Any())
            {
                // The reader rate is the greatest common divisor of the used controllers' rates,
                // so every controller's rate is a whole multiple of it. For example, rates of 2 s
                // and 3 s give 1 s, and rates of 500 ms and 2 s give 500 ms.
                DataRate = ComputeGreatestCommonDataRate(updateRates);
                SetNextUpdateTimeAccordingToDataRate(_updateTimeDelay);
                // The reader is used as soon as one controller is used
                IsUsed = true;
            }
            else
            {
                DataRate = TimeSpan.Zero;
                IsUsed = false;
            }

            _logger.Debug("The {0} is selected and will run with a computed data rate of '{1}' for '{2}'", Device.Name, DataRate, Name);
        }

        /// <summary>
        /// Returns the greatest common data rate of the provided data rate timestamps
        /// </summary>
        /// <param name="inputTimestamps">input timespan</param>
        /// <returns>Greatest common data rate</returns>
        private static TimeSpan ComputeGreatestCommonDataRate(IEnumerable<TimeSpan> inputTimestamps)
        {
            // The caller only passes a non-empty sequence. First would throw on an empty one.
            TimeSpan[] timestamps = inputTimestamps.ToArray();
            long resultInTicks = timestamps.First().Ticks;
            // Computes the GCD for every timestamp
            for (int i = 0; i < timestamps.Length - 1; i++)
            {
                resultInTicks = ComputeGreatestCommonDivider(resultInTicks, timestamps.ElementAt(i + 1).Ticks);
            }

            return TimeSpan.FromTicks(resultInTicks);
        }

        /// <summary>
        /// Computes the greatest common divider of `a` and `b`
        /// </summary>
        /// <param name="a">First value to compute</param>
        /// <param name="b">Second value to compute</param>
        /// <returns>Greatest common divider of `a` and `b`</returns>
        private static long ComputeGreatestCommonDivider(long a, long b)
        {
            // Euclid's algorithm on ticks. For example, 20000000 and 30000000 give 10000000, which
            // is 1 s. If b starts at zero, a is returned as is.
            while (b != 0)
            {
                long t = a % b;
                a = b;
                b = t;
            }

            return a;
        }
    }
}
