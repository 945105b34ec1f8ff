/*
 * Reads direct-mode waveform data with tacho synchronisation from an XNP device, one data item per
 * used channel and cycle. TryInitialize stores the socket and prepares the waveform and tacho
 * parsers with packet descriptions queried from the device. Each GetNextDirectData call maps used
 * channels to their tacho channels, asks the device what data is available, and fetches the
 * overlap of waveform and tacho availability. That window starts no earlier than where the
 * previous cycle for that channel ended. Tacho timestamps are parsed and combined with the
 * waveform messages into an item. All of this runs under _lock, which also protects the
 * per-channel progress and the set of tacho channels already reported missing.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public abstract class XnpSeamlessDirectDataReader : XnpReader<IDataEntityController>, IXnpDirectDataReader
    {
        /// <summary>
        /// Turns waveform message sections into data items, using the tacho timestamps collected in
        /// the same cycle.
        /// </summary>
        private readonly IXnpDirectDataParser _dataParser;

        private readonly IXnpDirectTachoDataParser _tachoDataParser;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpSeamlessDirectDataReader));

        private readonly object _lock = new object();

        /// <summary>
        /// Per channel, the end of the available data last requested; the next request starts no earlier,
        /// so data is not fetched twice.
        /// </summary>
        private readonly Dictionary<byte, System.DateTime> _lastReceivedData = new Dictionary<byte, System.DateTime>();

        /// <summary>
        /// Tacho channels already reported as unavailable, so the warning and the recovery message
        /// are each logged once per outage. Cleared on every TryInitialize.
        /// </summary>
        private readonly List<int> _tachoChannelIdsWhereDataNotAvailable = new List<int>();

        /// <summary>
        /// Set only in TryInitialize; GetNextDirectData relies on it, so initialization must come
        /// first.
        /// </summary>
        private IXnpSocket _socket = null!;

        /// <summary>
        /// Separate from the base class field; holds a snapshot of DataRate taken at the start of
        /// each read cycle.
        /// </summary>
        private System.TimeSpan _currentDataRate;

        protected XnpSeamlessDirectDataReader(IDevice device, System.TimeSpan dataRate,
            IXnpDirectDataParser dataParser, IXnpDirectTachoDataParser tachoDataParser)
            : base(device, dataRate)
        {
            this._dataParser = dataParser;
            this._tachoDataParser = tachoDataParser;
        }

        /// <summary>
        /// Keyed by channel id; its values are exactly the AvailableEntityControllers that the base
        /// class subscribes to.
        /// </summary>
        protected Dictionary<byte, IDataProviderDataEntityController> EntitiesByChannel { get; } =
            new Dictionary<byte, IDataProviderDataEntityController>();

        /// <summary>
        /// Incremented by the number of items a read cycle returns.
        /// </summary>
        protected abstract IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

        public override XnpReaderType ReaderType => XnpReaderType.DirectDataReader;

        public override IEnumerable<IDataEntityController> AvailableEntityControllers => EntitiesByChannel.Values;

        public abstract DataClassId DirectModeWaveformDataClassId { get; }

        public override bool TryInitialize(IXnpSocket socket, System.DateTime startTime,
            XnpDataTimestampSetter dataTimestampSetter)
        {
            if (socket == null) throw new System.ArgumentNullException(nameof(socket));

            lock (_lock)
            {
                // Clearing this set makes warnings about missing tacho channels appear again after
                // a re-initialization.
                _tachoChannelIdsWhereDataNotAvailable.Clear();

                base.TryInitialize(socket, startTime, dataTimestampSetter);

                _socket = socket;

                // The waveform and tacho parsers each receive the packet layout the device reports
                // for their data class and share the same timestamp setter.
                var description = GetDataPacketDescription(_socket, DirectModeWaveformDataClassId);
                _dataParser.Initialize(description, dataTimestampSetter);
                _logger.Trace("Data packet description for [WaveformDataClass]: " + description);

                var tachoPacketDescription = GetDataPacketDescription(_socket, DataClassId.DirectModeTacho);
                _tachoDataParser.Initialize(tachoPacketDescription, dataTimestampSetter);
                _logger.Trace("Data packet description for [TachoDataClass]: " + tachoPacketDescription);
            }

            return true;
        }

        protected abstract string GetDataPacketDescription(IXnpSocket socket, DataClassId dataClassId);

        public IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            // The returned query is lazy, so each enumeration reads IsUsed again. Passing true
            // returns every configured channel whether used or not.
            if (!allData) return EntitiesByChannel.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();

            var result = EntitiesByChannel.Keys;

            return result;
        }

        protected abstract IEnumerable<DirectDataAvailability> GetDirectDataAvailability(IXnpSocket socket,
            IEnumerable<byte> channels, IEnumerable<byte> tachoChannels);

        protected abstract IEnumerable<V2.XnpMessage> GetDirectData(IXnpSocket socket, XnpDateTime timestamp,
            System.TimeSpan duration, byte channelId);

        protected abstract IEnumerable<V2.XnpMessage> GetTachoDirectData(IXnpSocket socket, XnpDateTime timestamp,
            System.TimeSpan duration, byte channelId);

        /// <summary>
        /// Returns the items of one cycle. If any tacho response reports a failure, the call
        /// returns the items gathered so far and skips the remaining channels, the per-item log and
        /// the performance counter update.
        /// </summary>
        public IEnumerable<ILantariaWaveformDataItem> GetNextDirectData()
        {
            lock (_lock)
            {
                var items = new List<ILantariaWaveformDataItem>();

                _currentDataRate = DataRate;
                // A non-positive rate skips all device requests and yields an empty list.
                if (_currentDataRate > System.TimeSpan.Zero)
                {
                    var channelsToUse = GetChannelsAccordingToConfiguration(false);

                    // Taken once per cycle, so the waveform and tacho parsing of all channels use
                    // the same clock offset.
                    var offset = DataTimestampSetter.ClockConverter.GetConversionOffset();

                    var channelIds = new List<byte>();
                    channelIds.AddRange(channelsToUse);

                    // Channels sharing a tacho channel request it once. Example: channels 1 and 2
                    // both map to tacho 5, giving tacho list [5].
                    var tachoChannelIds = new List<byte>();
                    foreach (var channelId in channelsToUse)
                    {
                        if (_tachoDataParser.TryGetTachoChannelId(channelId, out var tachoChannelId) &&
                            !tachoChannelIds.Contains(tachoChannelId))
                        {
                            tachoChannelIds.Add(tachoChannelId);
                        }
                    }

                    // The query is lazy and re-enumerated by the SingleOrDefault lookup below, so
                    // the device may be queried more than once per cycle. The filter keeps used
                    // channels and their tacho channels; only used channels are iterated.
                    var availableItems =
                        GetDirectDataAvailability(_socket, channelIds, tachoChannelIds)
                            .Where(a => channelsToUse.Contains(a.ChannelId) || tachoChannelIds.Contains(a.ChannelId));

                    // Only waveform channels drive the loop; tacho entries are reached through the
                    // lookup below.
                    foreach (var directDataAvailabilityItem in availableItems.Where(a => channelsToUse.Contains(a.ChannelId)))
                    {
                        if (_tachoDataParser.TryGetTachoChannelId(directDataAvailabilityItem.ChannelId,
                                out var tachoChannelId))
                        {
                            // SingleOrDefault throws if the device lists the same tacho channel
                            // twice, and yields null if it is absent.
                            var tachoDataAvailabilityItem =
                                availableItems.SingleOrDefault(a => a.ChannelId == tachoChannelId);

                            // Without tacho availability the channel is skipped for this cycle.
                            // Its progress entry is left as it is, so the same window is tried
                            // again next time.
                            if (tachoDataAvailabilityItem == null)
                            {
                                if (!_tachoChannelIdsWhereDataNotAvailable.Contains(tachoChannelId))
                                {
                                    _logger.Warning(
                                        $"[{Device.Name}]No tacho data may be generated because tacho channel {tachoChannelId} is not available.");
                                    _tachoChannelIdsWhereDataNotAvailable.Add(tachoChannelId);
                                }

                                continue;
                            }

                            if (_tachoChannelIdsWhereDataNotAvailable.Contains(tachoChannelId))
                            {
                                _logger.Information(
                                    $"[{Device.Name}]Tacho data available again for tacho channel {tachoChannelId}.");
                                _tachoChannelIdsWhereDataNotAvailable.Remove(tachoChannelId);
                            }

                            // The window is the intersection of both availabilities: the later
                            // From here and the earlier To below. Example: waveform 10:00:00 to
                            // 10:00:06 and tacho 10:00:01 to 10:00:05 give 10:00:01 to 10:00:05.
                            var fromTime = tachoDataAvailabilityItem.From.Time;
                            if (directDataAvailabilityItem.From.Time > fromTime)
                            {
                                fromTime = directDataAvailabilityItem.From.Time;
                            }

                            // Raises the start to the end stored for this channel in the last
                            // cycle. Example: an intersection starting at 10:00:01 with a stored
                            // 10:00:03.2 starts at 10:00:03.2.
                            if (_lastReceivedData.TryGetValue(directDataAvailabilityItem.ChannelId,
                                    out var lastDataTime))
                            {
                                if (lastDataTime.Ticks > fromTime.Ticks)
                                {
                                    fromTime = lastDataTime;
                                }
                            }

                            var toTime = tachoDataAvailabilityItem.To.Time;
                            if (directDataAvailabilityItem.To.Time < toTime)
                            {
                                toTime = directDataAvailabilityItem.To.Time;
                            }

                            // The unrounded end is kept for storing progress, while the request
                            // uses the CeilDateTimeTo1S value.
                            var availableToTime = toTime;
                            toTime = toTime.CeilDateTimeTo1S(); //schafft künstliche Überschneidungen mit nächstem Batch

                            var ts = new XnpDateTime(toTime);

                            // Measured from the start to the rounded end; a zero or negative span
                            // sends no request and stores no progress.
                            var duration = ts.Time - fromTime;

                            if (duration.Ticks > 0)
                            {
                                _logger.Debug(
                                    $"[{Device.Name}]data requested, channel {directDataAvailabilityItem.ChannelId}, start time: {ts.Time:yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff}, duration: {duration}");

                                // Waveform and tacho requests receive the same rounded end time
                                // and duration, so both cover one window.
                                var messages =
                                    GetDirectData(_socket, ts, duration, directDataAvailabilityItem.ChannelId);
                                var messagesTacho = GetTachoDirectData(_socket, ts, duration, tachoChannelId);

                                var tStamps = new List<System.DateTime>();
                                foreach (var response in messagesTacho)
                                {
                                    try
                                    {
                                        // Status 0x0001 yields timestamps; status 0x2001 throws
                                        // and is handled by the catch below; any other status ends
                                        // the cycle with the items gathered so far.
                                        if (response.StatusId == 0x0001)
                                            tStamps.AddRange(_tachoDataParser.GetTachoTimestamps(response.Sections,
                                                offset));
                                        else if (response.StatusId == 0x2001)
                                            throw new System.InvalidOperationException(
                                                "Parsing of too much tacho data: ch 9");
                                        else
                                        {
                                            if (_logger.DebugEnabled)
                                                _logger.Debug(
                                                    "[{0}]Channel not available, last status code {1}. Try next time.",
                                                    Device.Name, messages.Last().StatusId);

                                            return items;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // Version mismatches propagate to the caller; every other
                                        // error is logged and ends the cycle with the items
                                        // gathered so far.
                                        if (ex is InvalidVersionException) throw;
                                        _logger.Error(ex, "[{0}]Error occurred while requesting tacho data",
                                            Device.Name);
                                        return items;
                                    }
                                }

                                // The timestamp list is joined into a string only when debug
                                // logging is enabled.
                                if (_logger.DebugEnabled)
                                {
                                    _logger.Trace("[{0}]Tacho timestamps for current data request: \n\t\t {1})",
                                        Device.Name,
                                        string.Join("\n\t\t",
                                            tStamps.Select(t => t.ToString(DATE_TIME_FORMAT))));
                                }

                                // Sections of all waveform messages go into one item, together
                                // with the clock offset and this window's tacho timestamps.
                                var item = _dataParser.CreateItem(messages.Select(r => r.Sections), offset, tStamps);

                                items.Add(item);

                                // Stores the end of the available data, so the next window starts
                                // where that data ended.
                                _lastReceivedData[directDataAvailabilityItem.ChannelId] = availableToTime;
                            }
                        }
                        else
                            throw new System.NotSupportedException(
                                "Direct Mode without tachosync not yet implemented");
                    }
                }

                // The logged duration is the span between the first and last elapsed-time values
                // of each item.
                items.ForEach(i =>
                {
                    _logger.Debug(
                        $"[{Device.Name}]Generating [9] data, timestamp {i.TimeStamp:yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff}, Duration {i.ElapsedTimeValues.Last() - i.ElapsedTimeValues.First()}");
                });

                DataItemsWrittenPerSecondPerformanceCounter.IncrementBy(items.Count);

                return items;
            }
        }

        /// <summary>
        /// Looks up the rate supported by the driver for this channel's controller; an unknown
        /// channel throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        protected override System.TimeSpan GetCurrentDataRate(byte channelId)
        {
            return XnpDeviceDriver.GetDriverSupportedUpdateRate(EntitiesByChannel[channelId]);
        }

        /// <summary>
        /// The collected rates decide only whether any controller is used; their values do not
        /// change the outcome.
        /// </summary>
        protected override void ComputeNewDataRate()
        {
            System.TimeSpan[] dataRates;
            lock (AvailableEntityControllersLock)
            {
                dataRates = AvailableEntityControllers.Where(e => e.IsUsed)
                    .Select(XnpDeviceDriver.GetDriverSupportedUpdateRate).ToArray();
            }

            // with direct mode we keep a fix interval of 1 second
            if (dataRates.Any())
            {
                // The base setter may pull UpdateTime earlier when the rate drops to 1 s; the next
                // line then realigns it to the 1 s grid with no delay.
                DataRate = new System.TimeSpan(0, 0, 1);
                SetNextUpdateTimeAccordingToDataRate(System.TimeSpan.Zero);
                IsUsed = true;
            }
            else
            {
                // Zero still passes the base setter, which raises values below
                // XnpDeviceDriver.MinimalUpdateRate to that minimum.
                DataRate = System.TimeSpan.Zero;
                IsUsed = false;
            }

            _logger.Debug("[{0}]New data rate: {1}",
                Device.Name, DataRate);
        }
    }
}
