/*
 * Reads the values of the Extract data class from a device, keeps the latest ones per entity in
 * ring buffers, and returns them as timestamped data items. The constructor picks the active
 * principal-mode static, SMax and VMax entities and gives each one a buffer. TryInitialize must
 * then store the socket and hand the packet description to the parser. The availability methods
 * report, on channel 0 only, which device timestamps hold data, and GetUsedData fetches those
 * timestamps, parses them and fills the buffers under a write lock. Readers of
 * ExtractedDataBuffers can hold the same lock through GetDataAcquisitionReadLock.
 */
using static ch.AlraBex.Lantaria.Vm600.Driver.Acquisition.PerformanceCounter.PerformanceCounter;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp;
using ch.AlraBex.Lantaria.Xmc.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
    internal class ExtractedDataReader : DataReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Capacity given to each entity's ring buffer when it is created.
        /// </summary>
        private const int NUMBER_OF_EXTRACTED_DATA_BUFFERED = 60;
        private readonly XmxExtractedDataParser _dataParser;
        /// <summary>
        /// Holds one key for each entity picked in the constructor; in GetUsedData, an item whose
        /// entity has no key makes the indexer throw, and the per-response catch logs that.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<DateTime, XmxStaticDataItem>>> _extractedDataBuffers = new();
        /// <summary>
        /// Guards the buffers: GetUsedData writes under it and GetDataAcquisitionReadLock hands out
        /// read access to it; the same thread may enter it again.
        /// </summary>
        private readonly ReaderWriterLockSlim _getDataLock = new(LockRecursionPolicy.SupportsRecursion);
        private IXnpSocket _socket;
        private readonly IDevice _device;
        /// <summary>
        /// Fixed key for this instance, passed with a five-minute interval to the missed-data
        /// warning in GetUsedData.
        /// </summary>
        private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();

        private readonly IEnumerable<XmxDataEntity> _entities;
        private readonly IPerformanceCounter _extractedDataItemWrittenPerSecond;

        ///<inheritdoc/>
        public Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<DateTime, XmxStaticDataItem>>> ExtractedDataBuffers => _extractedDataBuffers;

        ///<inheritdoc/>
        public override string Name => $"Extract datas";

        ///<inheritdoc/>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataParser.DataEntityControllers;

        ///<inheritdoc/>
        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Extract;

        public ExtractedDataReader(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            _dataParser = new XmxExtractedDataParser(device, dataProviderEntityControllersProvider);
            // Union drops duplicates, and only active entities in Principal mode are kept; ToArray
            // fixes the set, so later changes to the device's entities do not change the buffers
            // or the entities returned with availabilities.
            _entities = device.GetEntities<XmxStaticDomainDataEntity>().Values.Union(device.GetEntities<XmxSMaxStaticDataEntity>().Values.OfType<XmxDataEntity>()).
                Union(device.GetEntities<XmxVMaxStaticDataEntity>().Values).
                Where(e => e.IsActive && e.MeasurementMode == XmxMeasurementMode.Principal).ToArray();
            // Gives each entity one buffer; a repeated identifier would make Add throw.
            _entities.ForEach(e => _extractedDataBuffers.Add(e.Identifier, new RingBuffer<Tuple<DateTime, XmxStaticDataItem>>(NUMBER_OF_EXTRACTED_DATA_BUFFERED)));
            InitializeEntityControllerEvents();

            // Counts the items that GetUsedData returns.
            _extractedDataItemWrittenPerSecond = CounterCreator.CreateCounterInstance("LANTARIADriverVm600XmxExtractedDataItemWrittenPerSecond",
                string.Format(CounterInstanceNamePattern, device.Name));

            _device = device;
        }

        ///<inheritdoc/>
        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            _socket = socket ?? throw new ArgumentNullException($"{nameof(socket)} must not be null.");

            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // Same sequence as the events reader, but for the Extract class; the parser must have
            // this description before GetItemTimestamp or CreateItems can work.
            string description = GetPacketDescription.Execute(socket, Xmc16DataClassId.Extract, _device.Name);
            _dataParser.Initialize(description, dataTimestampSetter);
            _logger.Trace($"XMC 16 packet description of system extracted data:{Environment.NewLine}{description}");

            return true;
        }

        ///<inheritdoc/>
        public override void Dispose()
        {
            base.Dispose();
            _extractedDataItemWrittenPerSecond?.Dispose();
            _getDataLock.Dispose();
        }

        ///<inheritdoc/>
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            return Xmc16ChannelIdFactory.NoChannel;
        }

        ///<inheritdoc/>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            // Only a single channel 0 is accepted, and availability is then requested with allData
            // set, so it does not depend on which controllers are in use.
            if (channels.Count() == 1 && channels.First() == 0)
            {
                return GetDataAvailability(true, from, to);
            }
            else
            {
                throw new ArgumentException($"Given channel argument must contain a single value, meaning no channel.", nameof(channels));
            }
        }

        ///<inheritdoc/>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> result = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            // When no controller is used and not all data is wanted, the device is not asked and
            // an empty list is returned.
            if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
            {
                IEnumerable<GetDataAvailabilityResponseXmc16Message> packetAvailabilities = DataReader.GetDataAvailability(
                    _socket, Xmc16DataClassId.Extract, Xmc16ChannelIdFactory.NoChannel, from, to, Device.Name);
                // One packet is requested, so any count other than one throws.
                if (packetAvailabilities.Count() != 1)
                {
                    throw new InvalidOperationException($"{nameof(DataReader.GetDataAvailability)} returned more than one result while only one packet is requested");
                }
                GetDataAvailabilityResponseXmc16Message availablePackets = packetAvailabilities.First();
                // This block only logs: the available timestamps at trace level, or a debug note
                // when there are none.
                if (_logger.DebugEnabled && availablePackets.StatusId == (ushort)XnpStatusId.Ok)
                {
                    if (availablePackets.DataAvailability.Any())
                    {
                        if (_logger.DebugEnabled)
                        {
                            _logger.Trace($"{Device.Name}: Data availabilities of {DataClassId}: {string.Join(", ", availablePackets.DataAvailability.Select(da => da.ToString("HH:mm:ss.fffffff")))}");
                        }
                    }
                    else
                    {
                        _logger.Debug($"{Device.Name}: No {DataClassId} data available for some reason.");
                    }
                }
                // A non-empty reply becomes a single DataAvailability on channel 0, paired with
                // every selected entity, which matches what GetUsedData requires.
                if (availablePackets.DataAvailability.Any())
                {
                    result.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(availablePackets.DataAvailability, 0), _entities));
                }
            }
            return result;
        }

        ///<inheritdoc/>
        protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // The input must be the single channel-0 availability built by
            // GetDataAvailabilityAccordingToUsedControllers; anything else throws.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("There should be only one data availability.", nameof(dataAvailability));
            }
            if (dataAvailability[0].ChannelId != 0)
            {
                throw new ArgumentException("Data availability given device channel index must be 0.", nameof(dataAvailability));
            }
            // Records the timestamps already turned into items, so duplicate responses can be
            // dropped and the total can be compared with what was requested.
            List<DateTime> timestampsOfCreatedItems = new List<DateTime>();
            List<Tuple<DateTime, XmxDataItem>> result = new List<Tuple<DateTime, XmxDataItem>>();
            if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
            {
                if (dataAvailability[0].Timestamps.Any())
                {
                    if (_logger.DebugEnabled)
                    {
                        _logger.Trace($"{Device.Name}: Requesting data from timestamps {string.Join(", ", dataAvailability[0].Timestamps.Select(t => t.ToString("HH:mm:ss.fffffff")))}");
                    }

                    IEnumerable<GetDataResponseXmc16Message> responses = DataReader.GetData(_socket, Xmc16DataClassId.Extract, 0, dataAvailability[0].Timestamps, Device.Name);
                    // Only the status of the last response decides whether any response in the
                    // batch is parsed.
                    if (responses.Last().StatusId == (ushort)XnpStatusId.Ok)
                    {
                        foreach (GetDataResponseXmc16Message response in responses)
                        {
                            try
                            {
                                DateTime timestamp = _dataParser.GetItemTimestamp(response.Sections);
                                // A timestamp that was already handled, or one that was never
                                // requested, is skipped with a warning and adds no items.
                                if (timestampsOfCreatedItems.Contains(timestamp))
                                {
                                    _logger.Warning($"{Device.Name}: Multiple response of same time, data will be filtered ({timestamp:HH:mm:ss.fffffff})");
                                    continue;
                                }
                                else if (!dataAvailability[0].Timestamps.Contains(timestamp))
                                {
                                    _logger.Warning($"{Device.Name}: A response from a timestamp that was not requested was sent by {Device.Name} ({timestamp:HH:mm:ss.fffffff}).");
                                    continue;
                                }
                                else
                                {
                                    timestampsOfCreatedItems.Add(timestamp);
                                    // Parsing happens outside the lock; only the buffer writes are
                                    // done under the write lock, so readers holding the read lock
                                    // never see a response half added.
                                    IEnumerable<XmxStaticDataItem> items = _dataParser.CreateItems(response.Sections, deviceToServerConversionOffset, allData);
                                    // Each item goes into its entity's buffer and into the result
                                    // with the same device timestamp.
                                    _getDataLock.EnterWriteLock();
                                    try
                                    {
                                        foreach (XmxStaticDataItem dataItem in items)
                                        {
                                            _extractedDataBuffers[dataItem.EntityIdentifier].Add(new Tuple<DateTime, XmxStaticDataItem>(timestamp, dataItem));
                                            result.Add(new Tuple<DateTime, XmxDataItem>(timestamp, dataItem));
                                        }
                                    }
                                    finally
                                    {
                                        _getDataLock.ExitWriteLock();
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // A version mismatch is rethrown and ends the whole read; any
                                // other parse error is logged, and the loop moves on to the next
                                // response.
                                if (e is InvalidVersionException)
                                {
                                    throw;
                                }
                                else
                                {
                                    _logger.Error(e, $"{Device.Name}: {nameof(DataReader)} was unable to parse a {nameof(GetDataResponseXmc16Message)}.");
                                }
                            }
                        }

                        // The check is order-sensitive and uses a non-short-circuit &. For
                        // example, if t1, t2 and t3 are requested but only t1 and t3 give items,
                        // t2 is logged with its driver delay, which is now in device time minus
                        // t2.
                        if (!dataAvailability[0].Timestamps.SequenceEqual(timestampsOfCreatedItems) & logDriverMissedDataInWarning)
                        {
                            DateTime nowCardTime = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);
                            var timestampsToLog = dataAvailability[0].Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t)).
                                Select(t => $"{t.ToString("HH:mm:ss.fffffff")} (LocalCardTime: {DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime().ToString("HH:mm:ss.fffffff")}, Driver Delay: {(nowCardTime - t).TotalMilliseconds} ms)").ToArray();
                            _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier, TimeSpan.FromMinutes(5), "{deviceName}: The driver asked for data but did not receive it for the following timestamps: {missingData}", _device.Name, string.Join(", ", timestampsToLog));
                        }
                    }
                }
                else
                {
                    _logger.Trace($"{Device.Name}: No {DataClassId} data available at this time.");
                }
            }
            else
            {
                _logger.Trace($"{Device.Name}: All parameters for {DataClassId} are disabled so no data will be read.");
            }
            // Runs on every path, so an empty read adds zero.
            _extractedDataItemWrittenPerSecond.IncrementBy(result.Count);
            return result;
        }

        /// <summary>
        /// Wraps the same lock that guards buffer writes, so callers can read ExtractedDataBuffers
        /// without racing GetUsedData.
        /// </summary>
        internal EnterReadLockSlimSafe GetDataAcquisitionReadLock()
        {
            return new EnterReadLockSlimSafe(_getDataLock);
        }
    }
}
