/*
 * Reads principal-mode waveform data from a device over an XNP socket and keeps recent waveforms
 * per data entity in memory for later lookup. The constructor resolves each parser entity
 * reference to a controller, maps its channel id to that controller and gives the entity its own
 * ring buffer; references without a controller get neither. The protected overrides answer the
 * base reader by calling MainService with the waveform data class and the device name, and
 * HandleItemCreated pushes each created item into its entity's buffer. TryGetDataItem and
 * GetDataItems then read those buffers by exact timestamp or by newer-than timestamp.
 */
namespace ch.AlraBex.Lantaria.Dms.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lantaria.Common.Configuration.DataEntities;
    using Lantaria.Common.Configuration.Hardware;
    using Lantaria.Common.Configuration.Items;
    using Lantaria.Common.Configuration.Items.Data;
    using Lantaria.Configuration.Dms;
    using Lantaria.Configuration.Utils.DataHandling;
    using Lantaria.Configuration.Utils.DataHandling.Data;
    using Lantaria.Xnp;
    using Lantaria.Xnp.DeviceDriver;
    using Lantaria.Xnp.V2;

    using MainService = Lantaria.Dms.Xnp.MainService;

    internal class WaveformDataReader : XnpDynamicDataReader, IXnpBufferedDataReader<ILantariaWaveformDataItem>
    {
        #region Fields

        /// <summary>
        /// Capacity of each entity's ring buffer, so lookups can only reach waveforms the buffer
        /// still holds.
        /// </summary>
        private const int NUMBER_OF_WAVEFORMS_BUFFERED = 60;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformDataReader));

        /// <summary>
        /// Keyed by entity identifier rather than channel id; only entities whose controller was
        /// resolved get an entry, and HandleItemCreated indexes it directly.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>>> _waveformsBuffers;

        #endregion

        #region Constructors and Destructors

        public WaveformDataReader(
            IDevice                              device,
            TimeSpan                             dataRate,
            IXnpDynamicDataParser                dataParser,
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate, dataParser)
        {
            this._waveformsBuffers = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>>>();

            foreach (
                var entityReference in
                    dataParser.EntityReferences)
            {
                IDataProviderDataEntityController entityController;

                // An unresolved reference is only logged and skipped, so later lookups for that
                // entity return false or an empty sequence.
                if (dataProviderEntityControllersProvider.TryGetEntityController(
                    entityReference.Value.Item1.Identifier,
                    out entityController))
                {
                    var channelId = DeviceReference.ExtractChannelId(entityReference.Key);

                    // Dictionary.Add throws ArgumentException if two references yield the same
                    // channel id or the same entity identifier.
                    this.EntityControllersByChannelId.Add(channelId, entityController);
                    this._waveformsBuffers.Add(
                        entityReference.Value.Item1.Identifier,
                        new RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>>(NUMBER_OF_WAVEFORMS_BUFFERED));
                }
                else
                {
                    _logger.Error(
                        $"Unable to get DataEntityController for {entityReference.Value.Item1.Name}");
                }
            }

            // Called after the loop, once EntityControllersByChannelId holds every resolved
            // controller.
            this.InitializeEntityControllerEvents();

            // The instance name is built from the device name through the shared pattern, giving
            // one counter instance per device.
            this.DataItemsWrittenPerSecondPerformanceCounter =
                PerformanceCounters.CounterCreator.CreateCounterInstance(
                    Resources.DataItemsWrittenPerSecondPerfCounterName,
                    string.Format(
                        PerformanceCounters.CounterInstanceNamePattern,
                        device.Name));
        }

        /// <summary>
        /// Gets the device driver name.
        /// </summary>
        public override string Name => Resources.WaveformDataReaderName;

        protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

        public override DataClassId DataClassId => DataClassId.PrincipalModeWaveform;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Looks up a single buffered waveform whose timestamp equals the requested one exactly.
        /// </summary>
        public bool TryGetDataItem(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime timestamp, out Tuple<XnpDateTime, ILantariaWaveformDataItem> dataItem)
        {
            RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>> waveformRingBuffer;

            if (!this._waveformsBuffers.TryGetValue(dataEntityIdentifier, out waveformRingBuffer))
            {
                dataItem = null;
                return false;
            }

            // Linear scan over at most the buffer capacity; with duplicate timestamps the first
            // match wins, and no match leaves the default null, making the method return false.
            dataItem = waveformRingBuffer.FirstOrDefault(
                i => i.Item1.Equals(timestamp));

            return dataItem != null;
        }

        /// <summary>
        /// Gets the data for the given channel that are newer than the parameter "from"
        /// </summary>
        /// <param name="dataEntityIdentifier">The data entity identifier</param>
        /// <param name="from">Requesting newer data than this timestamp</param>
        /// <returns>List of Waveform TupleS</returns>
        public IEnumerable<Tuple<XnpDateTime, ILantariaWaveformDataItem>> GetDataItems(
            ILantariaDataEntityIdentifier dataEntityIdentifier,
            XnpDateTime              from)
        {
            RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>> waveformRingBuffer;
            if (!this._waveformsBuffers.TryGetValue(dataEntityIdentifier, out waveformRingBuffer))
            {
                return Enumerable.Empty<Tuple<XnpDateTime, ILantariaWaveformDataItem>>();
            }

            // Where is deferred, so the buffer is read when the caller enumerates, not here. The
            // comparison is strict: with buffered timestamps 10, 20 and 30 and from = 20, only the
            // item at 30 is returned.
            return waveformRingBuffer.Where(
                i => i.Item1 > from);
        }

        public override void Dispose()
        {
            base.Dispose();
            // The null-conditional call skips disposal if no counter was created.
            this.DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
        }
        #endregion

        #region Methods

        protected override TimeSpan GetCurrentDataRate(byte channelId)
        {
            // The indexer throws KeyNotFoundException for a channel that had no resolved
            // controller in the constructor.
            var dataEntityController = this.EntityControllersByChannelId[channelId];

            return XnpDeviceDriver.GetDriverSupportedUpdateRate(dataEntityController);
        }

        protected override string GetDataPacketDescription(IXnpSocket socket)
        {
            return MainService.GetPacketDescription.GetPacketDescription.Execute(
                socket,
                DataClassId.PrincipalModeWaveform,
                this.Device.Name);
        }

        /// <summary>
        /// Gets the data availability.
        /// </summary>
        /// <param name="socket">The socket.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="channels">The channel flags.</param>
        /// <returns>The enumeration of data availabilities.</returns>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(
            IXnpSocket      socket,
            XnpDateTime     from,
            XnpDateTime     to,
            IEnumerable<byte> channels)
        {
            var results = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            // With no channels the socket is not queried and an empty list is returned.
            if (channels.Any())
            {
                // Responses with no availability entries are dropped before any result is built.
                foreach (var response in MainService.GetDataAvailability.GetDataAvailability.Execute(
                    socket,
                    DataClassId.PrincipalModeWaveform,
                    channels,
                    from,
                    to,
                    this.Device.Name).Where(
                    e => e.DataAvailability.Any()))
                {
                    // Each kept response becomes one availability paired with the single entity of
                    // that channel's controller; a channel id missing from the map throws
                    // KeyNotFoundException here.
                    results.Add(
                        new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                            new DataAvailability(
                                response.DataAvailability,
                                response.ChannelId),
                            new List<IDataEntity> { this.EntityControllersByChannelId[response.ChannelId].Entity }));
                }
            }

            return results;
        }

        /// <summary>
        /// Gets the waveform data.
        /// </summary>
        /// <param name="socket">The socket.</param>
        /// <param name="channelId">The channel id.</param>
        /// <param name="timestamps">The time stamps.</param>
        /// <returns>The enumeration of the descriptions of the available data packets.</returns>
        protected override IEnumerable<Lantaria.Xnp.V2.XnpMessage> GetData(
            IXnpSocket                socket,
            byte                     channelId,
            IEnumerable<XnpDateTime> timestamps)
        {
            return MainService.GetData.GetData.Execute(
                socket,
                DataClassId.PrincipalModeWaveform,
                channelId,
                timestamps,
                this.Device.Name);
        }

        protected override void HandleItemCreated(XnpDateTime timestamp, ILantariaDynamicDataItem dataItem)
        {
            // The indexer throws KeyNotFoundException for an entity without a buffer, and the cast
            // throws InvalidCastException if the item is not a waveform item.
            this._waveformsBuffers[dataItem.EntityIdentifier]
                .Add(new Tuple<XnpDateTime, ILantariaWaveformDataItem>(timestamp, (ILantariaWaveformDataItem)dataItem));
        }

        #endregion
    }
}
