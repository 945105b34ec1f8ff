/*
 * Reads dynamic data packets for a device's active static-data entities over one channel, parses
 * them into timestamped data items and keeps the most recent items per entity. TryInitialize must
 * run first: it stores the socket and initializes the parser with the packet description that a
 * subclass reads from the device. Availability queries and GetData run under the same lock as
 * initialization, and they skip the device when no parser controller is used unless allData is
 * set. Items accepted by GetData are returned and also pushed into per-entity ring buffers, which
 * are guarded by a separate reader-writer lock that outside code can hold through
 * GetDataAcquisitionReadLock.
 */
using System.Collections.Concurrent;
using System.Reflection;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Generic extracted data reader base class.
    /// Allows the code extracting device dynamic data packets from binary buffers to be reused.
    /// </summary>
    public abstract class XnpExtractedDataReader : XnpDataReader
    {
        /// <summary>
        /// Controllers come from the parser, the same collection whose IsUsed flags decide whether
        /// the availability and data methods contact the device.
        /// </summary>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataParser.DataEntityControllers;
        /// <summary>
        /// Serializes initialization, availability queries and data retrieval, so the socket and
        /// parser are not used while TryInitialize replaces or re-initializes them.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Gets the buffers of the latest extracted data, by entity identifier.
        /// </summary>
        /// <value>The extracted data buffers.</value>
        public Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaDataItem>>> ExtractedDataBuffers { get; } = new Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaDataItem>>>();

        protected abstract IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }
        /// <summary>
        /// Guards ExtractedDataBuffers separately from _lock. Recursion is allowed, so the same
        /// thread may enter it more than once.
        /// </summary>
        private readonly ReaderWriterLockSlim _bufferLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Capacity given to every entity's ring buffer in the constructor.
        /// </summary>
        private const int NUMBER_OF_EXTRACTED_DATA_BUFFERED = 20;

        /// <summary>
        /// The single channel this reader reports, channel 0. GetData rejects any availability
        /// whose channel id is not 0.
        /// </summary>
        private static readonly byte[] _channelId =
        {
             0x00
        };

        private static readonly Logger _logger =
            LoggerProvider.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        private readonly IXnpExtractedDataParser _dataParser;
        /// <summary>
        /// Null until TryInitialize stores it. The availability and data calls pass it to the
        /// subclass unchanged.
        /// </summary>
        private IXnpSocket? _socket;
        private readonly IDevice _device;
        private readonly IEnumerable<IStaticDataEntity> _entities;

        protected XnpExtractedDataReader(IDevice device, TimeSpan dataRate,
            IXnpExtractedDataParser dataParser)
            : base(device, dataRate)
        {
            _device = device;
            _dataParser = dataParser;
            // Only entities whose activation state includes the Active flag are kept. The LINQ
            // query is deferred, so it is evaluated again each time _entities is enumerated, for
            // example each time it is attached to an availability result.
            _entities = device.GetEntities<IStaticDataEntity>().Where(p => p.Value.ActivationState.HasFlag(ActivationState.Active))
                .Select(p => p.Value);
            // Creates one buffer per active entity, keyed by identifier. AddDataToBuffer indexes
            // this dictionary by each item's entity identifier, so an item whose entity was not
            // added here throws.
            _entities.ForEach(e => ExtractedDataBuffers.Add(e.Identifier, new RingBuffer<Tuple<XnpDateTime, ILantariaDataItem>>(NUMBER_OF_EXTRACTED_DATA_BUFFERED)));

            InitializeEntityControllerEvents();
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            if (socket == null) throw new ArgumentNullException(nameof(socket));

            lock (_lock)
            {
                // The base result is ignored. This override returns true unless reading the packet
                // description or initializing the parser throws.
                base.TryInitialize(socket, startTime, dataTimestampSetter);

                _socket = socket;
                // The description must be read from the device before the parser is initialized,
                // because the parser is initialized with it.
                var parserDescription = GetDataPacketDescription(_socket);
                _dataParser.Initialize(parserDescription, dataTimestampSetter);

                _logger.Trace("Data packet format description is '" + parserDescription + "'");
            }
            return true;
        }

        protected abstract string GetDataPacketDescription(IXnpSocket socket);

        public override IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            return _channelId;
        }

        public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from,
            XnpDateTime to)
        {
            // Ends up holding either zero tuples or one tuple, which pairs the single availability
            // with all active entities.
            var availableTimestamps = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            //if none of the entities (of the sensor) are updated, no need to look for anything
            if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
            {
                lock (_lock)
                {
                    // _socket is still null here if TryInitialize has not run. The subclass
                    // receives it as is.
                    if (TryGetDataAvailability(_socket, from, to, out var availability))
                    {
                        availableTimestamps.Add(new Tuple<DataAvailability,
                            IEnumerable<IDataEntity>>(availability, _entities));
                    }
                }
            }

            return availableTimestamps;
        }

        public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to,
            IEnumerable<byte> channels)
        {
            // The channel list is ignored and allData is forced to true, so configuration never
            // prevents the device from being queried.
            return GetDataAvailabilityAccordingToConfiguration(true, from, to);
        }

        protected abstract bool TryGetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, out DataAvailability dataAvailability);

        /// <summary>
        /// Get the data of the requested timestamps by assuming that all the requested data for available timestamps exist.
        /// </summary>
        /// <returns>
        /// The extracted data items with their timestamps.
        /// </returns>
        /// <param name="dataAvailability">
        /// The single availability whose timestamps are requested.
        /// </param>
        /// <param name="deviceToServerConversionOffset">
        /// Value of the time to add to convert data timestamps to acquisition server time frame.
        /// </param>
        /// <param name="allData">
        /// If true, no configuration will be taken into account to decide what to retrieve.
        /// </param>
        public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset,
            params DataAvailability[] dataAvailability)
        {
            // Exactly one availability is accepted. For example, an array of two throws before the
            // device is accessed.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException(@"Dynamic data cannot get data for multi-channel availabilities", nameof(dataAvailability));
            }

            if (dataAvailability[0].ChannelId != 0)
            {
                throw new ArgumentException(@"Dynamic data cannot get data for non-invalid channel IDs", nameof(dataAvailability));
            }

            var timestampsOfCreatedItems = new List<XnpDateTime>();
            var extractedDataCollection = new List<Tuple<XnpDateTime, ILantariaDataItem>>();

            // An empty timestamp list skips the device and returns an empty collection, and the
            // counter is still incremented, by zero.
            if (dataAvailability[0].Timestamps.Any())
            {
                //if none of the entities (of the sensor) are updated, no need to call the device to get data
                if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
                {
                    lock (_lock)
                    {
                        _logger.Debug("Getting data in device {device} for timestamps: {timestamps}...", _device.Name,
                            string.Join(",",
                                dataAvailability[0].Timestamps.Select(d => d.Time.ToString(Constants.DateTimeFormatString)).ToArray()));

                        // The subclass fetches the packets for all requested timestamps in one
                        // call. Each returned message is then checked on its own.
                        var data = GetData(_socket, dataAvailability[0].Timestamps);

                        foreach (var r in data)
                        {
                            try
                            {
                                if (r.StatusId == DataStatusId.OK)
                                {
                                    // The timestamp is parsed from the packet sections rather than
                                    // taken from the request, so it is checked both against items
                                    // already created and against the request.
                                    var timestamp = _dataParser.GetItemTimestamp(r.Sections);
                                    // Only the first packet for a given parsed timestamp is used.
                                    // For example, if two packets both parse to T, items are
                                    // created once and the second packet is logged and skipped.
                                    if (timestampsOfCreatedItems.Contains(timestamp))
                                    {
                                        _logger.Warning(
                                            "Multiple dynamic data packets matching timestamp in device {device} for request {timestamp}",
                                            _device.Name, timestamp.Time.ToString(XnpConstants.FILTER_TIME_PRECISION_FORMAT));
                                        continue;
                                    }

                                    // Uses XnpDateTime equality. A packet whose parsed timestamp
                                    // is not one of the requested ones produces no items.
                                    if (!dataAvailability[0].Timestamps.Contains(timestamp))
                                    {
                                        _logger.Warning(
                                            "Found dynamic data priorly known within device {device} but not matching the request timestamp {timestamp} tolerance",
                                            _device.Name, timestamp.Time.ToString(XnpConstants.FILTER_TIME_PRECISION_FORMAT));
                                        continue;
                                    }

                                    // The timestamp is recorded before CreateItems runs. If item
                                    // creation then throws, the timestamp still counts as created,
                                    // and a later packet with the same timestamp is discarded as a
                                    // duplicate.
                                    timestampsOfCreatedItems.Add(timestamp);
                                    var extractedDataForTimestamp = _dataParser.CreateItems(allData, r.Sections, deviceToServerConversionOffset);
                                    extractedDataCollection.AddRange(extractedDataForTimestamp);
                                    // Items are added to the returned list before buffering. If
                                    // buffering throws, they stay in the result and the catch logs
                                    // the error.
                                    AddDataToBuffer(extractedDataForTimestamp);
                                }
                                else
                                {
                                    _logger.Debug("Extracted data failed due to bad data status in device {device}: {status}",
                                        _device.Name, r.StatusId);
                                }
                            }
                            catch (Exception exception)
                            {
                                // When IsUnwrappable is true, and also for
                                // InvalidVersionException, the exception leaves the loop and
                                // aborts the whole call. Any other failure is logged, and only the
                                // current packet is dropped.
                                if (exception.IsUnwrappable())
                                {
                                    throw;
                                }
                                if (exception is InvalidVersionException)
                                {
                                    throw;
                                }
                                _logger.Error(exception, "Could not get extracted data in device {device}", _device.Name);
                            }
                        }
                        // SequenceEqual compares order as well as content. If packets come back in
                        // a different order than requested, this warning is logged even though
                        // nothing is missing, and the list of missing timestamps is then empty.
                        if (!dataAvailability[0].Timestamps.SequenceEqual(timestampsOfCreatedItems))
                        {
                            _logger.Warning(
                                "Some extracted data has not been found in device {device}: {timestamp}",
                                _device.Name,
                                string.Join(", ",
                                    dataAvailability[0].Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t))
                                        .Select(t => t.Time.ToString(Common.Drivers.DataProviders.DataProviderFactory.TimeFormatWithoutMs))
                                    .ToArray()));
                        }
                    }
                }
                else if (_dataParser.DataEntityControllers.Count(e => e.IsUsed) == 0)
                {
                    // Reached only when allData is false and no parser controller is used.
                    _logger.Debug(
                        "No sensors using dynamic data currently configured in device {device}",
                        _device.Name);
                }
            }
            else
            {
                _logger.Debug(
                    "No data data available (empty timestamp list) in device {device} for DataRate {dataRate}",
                    _device.Name, DataRate);
            }

            // Counts every item returned by this call.
            DataItemsWrittenPerSecondPerformanceCounter.IncrementBy(extractedDataCollection.Count);
            return extractedDataCollection;
        }

        /// <summary>
        /// Wraps _bufferLock, the lock that AddDataToBuffer takes for writing, so code reading
        /// ExtractedDataBuffers can hold it for as long as it reads.
        /// </summary>
        public EnterReadLockSlimSafe GetDataAcquisitionReadLock()
        {
            return new EnterReadLockSlimSafe(_bufferLock);
        }

        /// <summary>
        /// Called from GetData while _lock is held, so buffer writes nest inside _lock. The write
        /// lock waits until every holder of the read lock has released it.
        /// </summary>
        private void AddDataToBuffer(IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> extractedDataCollection)
        {
            _bufferLock.EnterWriteLock();
            try
            {
                foreach (var d in extractedDataCollection)
                {
                    // Each item goes to the buffer of its own entity. An identifier missing from
                    // the dictionary throws, and the catch in GetData logs it.
                    ExtractedDataBuffers[d.Item2.EntityIdentifier].Add(d);
                }
            }
            finally
            {
                _bufferLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Implemented by subclasses to request the packets for the given timestamps over the
        /// socket.
        /// </summary>
        protected abstract IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket, IEnumerable<XnpDateTime> timestamps);
    }
}
