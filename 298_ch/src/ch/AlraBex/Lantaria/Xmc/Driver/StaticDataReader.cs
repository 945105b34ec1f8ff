using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// Reads periodic measurement packets for all active entities in Normal mode, keeps the recent
    /// values per entity in ring buffers and returns the items from each read.
    /// </summary>
    internal class StaticDataReader : DataReader
    {
        /// <summary>
        /// Number of extracted data items buffered per entity.  
        /// </summary>
        private const int NUMBER_OF_EXTRACTED_DATA_BUFFERED = 60;

        private static readonly Logger _logger = LoggerProvider.GetLogger("DataReader");
        private readonly ExtractedDataParserV2 _dataParser;
        private IXnpSocket _socket;
        private readonly IDevice _device;
        private readonly IEnumerable<XmcDataEntity> _entities;
        private readonly IPerformanceCounter? _extractedDataItemWrittenPerSecond;

        public Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<DateTime, XmcStaticDataItem>>> ExtractedDataBuffers => _extractedDataBuffers;

        public override string Name => "Data";

        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataParser.DataEntityControllers;

        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Data;

        /// <summary>
        /// This lock is taken by <see cref="GetUsedData" /> when update GetData <see cref="Dictionary{TKey, TValue}"/> 
        /// inside <see cref="ExtractedDataBuffers" /> with the read data.
        /// It is up to the client (LANTARIA server) to take this lock when it enumerates though the buffers, otherwise,
        /// GetData can change values while enumeration is in progress.   
        /// </summary>
        private readonly ReaderWriterLockSlim _getDataLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        private readonly Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<DateTime, XmcStaticDataItem>>> _extractedDataBuffers = new Dictionary<ILantariaEntityIdentifier, RingBuffer<Tuple<DateTime, XmcStaticDataItem>>>();

        private readonly Guid _didNotReceiveRequestedDataLogMessageIdentifier = Guid.NewGuid();

        public StaticDataReader(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataRate)
        {
            _dataParser = new ExtractedDataParserV2(device, dataProviderEntityControllersProvider);

            // We always extract all data points available in a packet. This way we can:
            // - Provide all data points for download that user was ever interested in without sending another command to the driver. 
            //   Decimation and storage ahead of it depends on the settings of the very last interest in period the user indicated and the 
            //   settings of the initial download preferences entity
            // - When parsing values /calibrating RawValueCalculatedByDriver, we need these extra values (see 21097035 - Current Velocity not calibrated)
            _entities = device.GetEntities<XmcMachineStaticDataEntity>().Values
                .Union(device.GetEntities<XmcSElteToEntity>().Values.OfType<XmcDataEntity>())
                .Where(e => e.IsActive && e.MeasurementMode == XmcMeasurementMode.Principal)
                .ToArray();

            //For each entity (sensor), create a ring buffer  
            _entities.ForEach(e => _extractedDataBuffers.Add(e.Identifier, new RingBuffer<Tuple<DateTime, XmcStaticDataItem>>(NUMBER_OF_EXTRACTED_DATA_BUFFERED)));

            InitializeEntityControllerEvents();

            _extractedDataItemWrittenPerSecond = PerformanceCountersHelper.CounterCreator.CreateCounterInstance("ExtractedDataItemWrittenPerSecond", string.Format(PerformanceCountersHelper.CounterInstanceNamePattern, device.Name), null, null, null, null, null);
            _device = device;
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The socket has to be set before the base initialization and packet description
            // request below, which talk to the device through it.
            _socket = socket ?? throw new ArgumentNullException(nameof(socket));

            base.TryInitialize(socket, startTime, dataTimestampSetter);

            //Get CNF and create DataSet and clock conversion
            string dataPacketDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.Data, _device.Name);
            _dataParser.Initialize(dataPacketDescription, dataTimestampSetter);

            _logger.Trace("Configured packet for data is: " + dataPacketDescription);

            return true;
        }

        public override void Dispose()
        {
            base.Dispose();

            this._extractedDataItemWrittenPerSecond?.Dispose();

            // The lock is disposed last, after the base reader and the counter have been disposed.
            _getDataLock.Dispose();
        }

        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            return Xmc16ChannelIdFactory.NoChannel;
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            //XMC-21 does not analyse channel ids in the GetDataAvailability command and always returns data for all channel ids.
            //The default implementation of this method retrieves each time the specific data item for which data are requested.
            //In that specific situation, data for all channel ids is retrieved through the standard method.  

            if (channels.Count() == 1 && channels.First() == 0)
            {
                return GetDataAvailability(true, from, to);
            }
            else
            { 
                throw new ArgumentException("Repeated GetDataAvailability for XmcData data class with XMC-21 is not supported (see lantaria issue 29531).", "channels");
            }
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            // The device is asked for data only when all data is wanted or at least one controller
            // is in use; otherwise the list comes back empty.
            if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
            {
                //As this reader does not support distincting the data to retrieve, get channels available for all mode.   
                IEnumerable<GetDataAvailabilityResponseXmc16Message> responses = DataReader.GetDataAvailability(_socket, Xmc16DataClassId.Data, Xmc16ChannelIdFactory.NoChannel, from, to, Device.Name);

                if (responses.Count() != 1)
                {
                    throw new InvalidOperationException("Unexpected number of availability response message");
                }

                GetDataAvailabilityResponseXmc16Message availabilityResponseMessage = responses.First();

                if (_logger.DebugEnabled && availabilityResponseMessage.StatusId == 1)
                {
                    if (availabilityResponseMessage.DataAvailability.Any())
                    {
                        if (_logger.DebugEnabled)
                        {
                            _logger.Trace("GetDataAvailability says that the device {0} has data with these times [{1}]", Device.Name, string.Join("; ", availabilityResponseMessage.DataAvailability.Select(da => da.ToString("HH:mm:ss.fff"))));
                        }
                    }
                    else
                    {
                        _logger.Debug("GetDataAvailability says that the device {0} has no data.", Device.Name);
                    }
                }

                if (availabilityResponseMessage.DataAvailability.Any())
                {
                    // A single availability covers every buffered entity, since the data cannot be
                    // narrowed down per entity.
                    availabilities.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(availabilityResponseMessage.DataAvailability, 0), _entities));
                }
            }

            return availabilities;
        }

        protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            //Sanity checks  
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("GetData for Xmc16DataClassIds must be done on one channel at a time.", "dataAvailability");
            }
            if (dataAvailability[0].ChannelId != 0)
            {
                throw new ArgumentException("GetData requires one data availability element without channel id.", "dataAvailability");
            }

            List<DateTime> timestampsOfCreatedItems = new List <DateTime>();
            List<Tuple<DateTime, XmcDataItem>> result = new List<Tuple<DateTime, XmcDataItem>>();
            // When nothing is requested, result stays empty and the counter is incremented by
            // zero.
            if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
            {
                if (dataAvailability[0].Timestamps.Any())
                {
                    if (_logger.DebugEnabled)
                    {
                        _logger.Trace("Device {0} requests timestamps [{1}]", Device.Name, string.Join("; ", dataAvailability[0].Timestamps.Select(t => t.ToString("HH:mm:ss.fff"))));
                    }

                    IEnumerable<GetDataResponseXmc16Message> getDataMessages = DataReader.GetData(_socket, Xmc16DataClassId.Data, 0, dataAvailability[0].Timestamps, Device.Name);

                    //Check end of response status
                    if (getDataMessages.Last().StatusId == 1)
                    {
                        foreach (GetDataResponseXmc16Message getDataMessage in getDataMessages)
                        {
                            try
                            {
                                DateTime timestamp = _dataParser.GetItemTimestamp(getDataMessage.Sections);

                                // Duplicate or unrequested timestamps are skipped, so each
                                // requested timestamp adds at most one set of items to the buffers
                                // and the result.
                                if (timestampsOfCreatedItems.Contains(timestamp))
                                {
                                    _logger.Warning("Received duplicate data timestamp {1} from device {0}.", Device.Name, timestamp.ToString("HH:mm:ss.fff"));
                                    continue;
                                }
                                else if (!dataAvailability[0].Timestamps.Contains(timestamp))
                                {
                                    _logger.Warning("Received data timestamp {1} from device {0} that was not requested.", Device.Name, timestamp.ToString("HH:mm:ss.fff"));
                                    continue;
                                }
                                else
                                {
                                    timestampsOfCreatedItems.Add(timestamp);
                                }

                                IEnumerable<XmcStaticDataItem> newItems = _dataParser.CreateItems(getDataMessage.Sections, deviceToServerConversionOffset, allData);

                                //Lock data extraction while updating the loader data buffer
                                _getDataLock.EnterWriteLock();
                                try
                                {
                                    foreach (XmcStaticDataItem item in newItems)
                                    {
                                        // Each ring buffer keeps only the latest 60 items per
                                        // entity; older entries are overwritten. Each item's
                                        // entity is expected to have a buffer created in the
                                        // constructor.
                                        _extractedDataBuffers[item.EntityIdentifier].Add(new Tuple<DateTime, XmcStaticDataItem>(timestamp, item));
                                        result.Add(new Tuple<DateTime, XmcDataItem>(timestamp, item));
                                    }
                                }
                                finally
                                {
                                    _getDataLock.ExitWriteLock();
                                }
                            }
                            catch (Exception exception)
                            {
                                // InvalidVersionException is rethrown instead of being logged, so
                                // it is reported elsewhere and does not trigger repeated
                                // reconnection attempts.
                                if (exception is InvalidVersionException) { throw; }//If the exception is caused by an invalid version, we do not want to log it here as it is logged in the XmcInstrumentCommunicator. Logging it here would endlessly retry the driver connection even though it is not working

                                _logger.Error(exception, "ExtractedDataParserV2 on device {0} cannot read data.", Device.Name);
                            }
                        }

                        // Logs requested timestamps that never produced items, throttled by the
                        // fixed message id to one warning every five minutes.
                        if (!dataAvailability[0].Timestamps.SequenceEqual(timestampsOfCreatedItems) & logDriverMissedDataInWarning)
                        {
                            DateTime nowCardTime = DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now);

                            string[] missedTimestamps = dataAvailability[0].Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t)).Select(t => $"{t.ToString("HH:mm:ss.fffffff")} ({DataTimestampSetter.ClockConverter.ConvertFromDevice(t).ToLocalTime().ToString("HH:mm:ss.fffffff")}; -{(nowCardTime - t).TotalMilliseconds}ms)").ToArray();

                            _logger.Warning(_didNotReceiveRequestedDataLogMessageIdentifier,TimeSpan.FromMinutes(5),"Driver {0} did not receive all data reported by GetDataAvailability command. Missing timestamps (based on device time) related to this GetData are [{1}]", _device.Name, string.Join(", ", missedTimestamps));
                        }
                    }
                }
                else
                {
                    _logger.Trace("Device {0} requests no data.", Device.Name);
                }
            }
            else
            {
                _logger.Trace("There are no entities used for Device {0} with this driver.", Device.Name);
            }

            _extractedDataItemWrittenPerSecond.IncrementBy(result.Count);

            return result;
        }
        /// <summary>
        /// Lets callers hold the read lock while they enumerate ExtractedDataBuffers, so
        /// GetUsedData cannot change the buffers mid-enumeration.
        /// </summary>
        internal EnterReadLockSlimSafe GetDataAcquisitionReadLock()
        {
            return new EnterReadLockSlimSafe(_getDataLock);
        }
    }
}
