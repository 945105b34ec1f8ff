/*
 * Polls a device for direct-mode waveform data, one fixed-size batch per used channel, under a
 * lock shared with initialization. TryInitialize must run first: it stores the socket and
 * initializes the parser with the direct-mode waveform packet description. Each GetNextDirectData
 * call asks the subclass which channels have data, keeps only used channels, and requests the
 * parser's point count for each one at that channel's latest available time rounded by
 * CeilDateTimeTo1S. Each channel yields one waveform item. ComputeNewDataRate fixes the overall
 * rate at one second while any controller is used and at zero otherwise, and a zero rate makes a
 * poll return nothing.
 */
using System.Reflection;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Reads the data of direct mode waveform by obtaining batch of fixed size.
    /// Ideal implementation to provide any frames entities that shows information as requested
    /// anytime (variable refresh rate).
    /// XnpDataReader.DataRate is the global max available data rate for all sensors in any channel.
    /// XnpDataReader.SetNextUpdateTimeAccordingToDataRate() is called to refresh
    /// the data of the different achievable data rate.
    /// </summary>
    public abstract class XnpFixedSamplesDirectDataReader : XnpReader<IDataEntityController>, IXnpDirectDataReader
    {
        private static readonly Logger _logger =
            LoggerProvider.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        public override XnpReaderType ReaderType => XnpReaderType.DirectDataReader;
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => EntitiesByChannel.Values;

        /// <summary>
        /// Maps channel id to controller. Its values are the reader's AvailableEntityControllers,
        /// and its keys are the channels offered for reading.
        /// </summary>
        protected Dictionary<byte, IDataProviderDataEntityController> EntitiesByChannel { get; } = [];
        private readonly object _lock = new object();
        protected abstract IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }
        /// <summary>
        /// Copy of DataRate taken under _lock at the start of each poll and checked once.
        /// </summary>
        private TimeSpan _currentDataRate;
        private readonly IXnpDirectDataParser _dataParser;
        private IXnpSocket? _socket;

        protected XnpFixedSamplesDirectDataReader(IDevice device, TimeSpan dataRate,
            IXnpDirectDataParser dataParser)
            : base(device, dataRate)
        {
            _dataParser = dataParser;
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            if (socket == null) throw new ArgumentNullException(nameof(socket));

            lock (_lock)
            {
                base.TryInitialize(socket, startTime, dataTimestampSetter);

                _socket = socket;
                var parserDescription = GetDataPacketDescription(_socket, DataClassId.DirectModeWaveform);
                _dataParser.Initialize(parserDescription, dataTimestampSetter);

                _logger.Trace("Data packet format description is '" + parserDescription + "'");
            }
            return true;
        }

        protected abstract string GetDataPacketDescription(IXnpSocket socket, DataClassId dataClassId);

        /// <summary>
        /// With allData, every mapped channel is returned. Otherwise only channels whose controller
        /// is used are returned: for example, {1: used, 2: unused} gives [1].
        /// </summary>
        public IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            if (allData)
            {
                //all channels
                return EntitiesByChannel.Keys;
            }
            //used channels only
            return EntitiesByChannel.Where(e => e.Value.IsUsed).Select(e => e.Key).Distinct();
        }

        public IEnumerable<ILantariaWaveformDataItem> GetNextDirectData()
        {
            lock (_lock)
            {
                var extractedDataCollection = new List<ILantariaWaveformDataItem>();

                _currentDataRate = DataRate;

                // A zero rate, which ComputeNewDataRate sets when no controller is used, skips the
                // device and returns an empty list.
                if (_currentDataRate > TimeSpan.Zero)
                {
                    var channelsToUse = GetChannelsAccordingToConfiguration(false);
                    // One conversion offset is read per poll and applied to the item of every
                    // channel.
                    var conversionOffset = DataTimestampSetter.ClockConverter.GetConversionOffset();

                    //hold on data that needs to be refreshed
                    var availableChannelIds = new List<byte>();
                    availableChannelIds.AddRange(channelsToUse);

                    // Results are filtered against the used channels again, so any other channel
                    // the subclass reports is ignored.
                    foreach (var a in GetDirectDataAvailability(_socket, availableChannelIds).Where(a => channelsToUse.Contains(a.ChannelId)))
                    {
                        var lastTimestamp = a.To;
                        var limitedTimestamp = lastTimestamp.Time.CeilDateTimeTo1S();
                        var queryTimestamp = new XnpDateTime(limitedTimestamp);
                        // Indexing by channel throws if the parser has no reference for an
                        // available channel. Nothing here catches that, so the whole poll fails.
                        var entityReference = _dataParser.EntityReferences[a.ChannelId];
                        _logger.Debug(
                            "{device} - Data availability for channel {channelId} available at server ({startTime}). Getting {numberOfSamples} points",
                            Device.Name, a.ChannelId, queryTimestamp.Time.ToString(Common.Drivers.DataProviders.DataProviderFactory.TimeFormatWithoutMs), entityReference.PointCount);
                        // The sample count is the parser's point count for the channel, cast to
                        // uint.
                        var data = GetDirectData(_socket, queryTimestamp, (uint)entityReference.PointCount, a.ChannelId);

                        // All messages returned for one channel are combined into a single
                        // waveform item.
                        var extractedData =
                            _dataParser.CreateItem(data.Select(r => r.Sections), conversionOffset);
                        extractedDataCollection.Add(extractedData);
                    }
                }

                _logger.Debug("{device} - Received {numberOfItems} dynamic data items",
                    Device.Name, extractedDataCollection.Count);

                // Counts one item per channel that was read.
                DataItemsWrittenPerSecondPerformanceCounter.IncrementBy(extractedDataCollection.Count);
                return extractedDataCollection;
            }
        }

        protected abstract IEnumerable<DirectDataAvailability> GetDirectDataAvailability(IXnpSocket socket, IEnumerable<byte> channels);
        protected abstract IEnumerable<V2.XnpMessage> GetDirectData(IXnpSocket socket, XnpDateTime timestamp, uint numberOfSamples, byte channelId);

        protected override TimeSpan GetCurrentDataRate(byte channelId)
        {
            // The rate of a channel is the driver-supported update rate of that channel's
            // controller. A channel that is not in EntitiesByChannel throws KeyNotFoundException.
            return XnpDeviceDriver.GetDriverSupportedUpdateRate(EntitiesByChannel[channelId]);
        }

        protected override void ComputeNewDataRate()
        {
            TimeSpan[] allUpdateRates;

            lock (AvailableEntityControllersLock)
            {
                allUpdateRates = AvailableEntityControllers.Where(e => e.IsUsed)
                    .Select(XnpDeviceDriver.GetDriverSupportedUpdateRate).ToArray();
            }

            // When any controller is used, the rate is one second whatever the individual
            // supported rates are, and the next update is scheduled with a zero offset.
            if (allUpdateRates.Any())
            {
                DataRate = new TimeSpan(0, 0, 1);
                SetNextUpdateTimeAccordingToDataRate(TimeSpan.Zero);
                IsUsed = true;
            }
            else
            {
                //no sensor connected, set the channel to off
                DataRate = TimeSpan.Zero;
                IsUsed = false;
            }

            _logger.Debug("Refreshing data rate in device {device} to {data rate}", Device.Name, DataRate);
        }
    }
}
