/*
 * Reads spectrum data from an Mpc4g2 device over an XNP socket and keeps recent spectra per entity
 * so they can be looked up by timestamp. The constructor maps each parsed entity reference to a
 * channel and a controller and creates a spectrum buffer for it. The protected overrides answer
 * XnpDynamicDataReader for data rate, availability, packet description and data. HandleItemCreated
 * stores each created spectrum in its entity's buffer. TryGetDataItem and GetDataItems read those
 * buffers, and Dispose releases the performance counter after the base.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp.V2;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
#endregion Using Directives

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Implements IXnpBufferedDataReader for spectrum items, so callers can fetch spectra this
    /// reader has already received.
    /// </summary>
    internal abstract class XnpFrequencyDomainDataReader : XnpDynamicDataReader, IXnpBufferedDataReader<ILantariaSpectrumDataItem>
    {
        #region Private Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.alrabex.lantaria.xnp.devicedriver.XnpFrequencyDomainDataReader");
        /// <summary>
        /// Holds one buffer per entity identifier, each storing (timestamp, spectrum) pairs; only
        /// entities that had a controller at construction get one.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>> _spectraBuffers = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>>();

        /// <summary>
        /// Capacity given to each per-entity spectrum buffer.
        /// </summary>
        private const int SPECTRA_BUFFER_SIZE = 10;

        #endregion Private Fields

        #region Protected Properties

        protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

        #endregion Protected Properties

        #region Public Properties

        public override string Name => "ch.alrabex.lantaria.xnp.devicedriver.XnpFrequencyDomainDataReader:XnpFrequencyDomainDataReader";

        #endregion Public Properties

        #region Protected Constructors

        protected XnpFrequencyDomainDataReader(IDevice device,
            TimeSpan dataRate,
            IXnpDynamicDataParser dataParser,
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate, dataParser)
        {
            // Each reference's key is the device reference the channel is derived from, and Item1
            // of its value is the entity.
            foreach (var entityReference in dataParser.EntityReferences)
            {
                // Entities lacking a controller are logged and skipped, so they get neither a
                // channel mapping nor a buffer.
                if (!dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Item1.Identifier, out IDataProviderDataEntityController ctl))
                {
                    _logger.Error("Unable to find data provider data entity controller for entity '" + entityReference.Value.Item1.Name);
                    continue;
                }

                byte channelId = Mpc4g2DeviceReference.ExtractDynamicChannelId(entityReference.Key);
                EntityControllersByChannelId.Add(channelId, ctl);

                _spectraBuffers.Add(entityReference.Value.Item1.Identifier, new RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>(SPECTRA_BUFFER_SIZE));
            }

            InitializeEntityControllerEvents();

            // The instance name is built from the device name through the shared pattern, giving
            // each device its own counter instance.
            DataItemsWrittenPerSecondPerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterCreator.CreateCounterInstance(
                "XnpDynamicDataWrittenPerSecond",
                string.Format(ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterInstanceNamePattern, device.Name),
                null,
                null,
                null,
                null,
                null);
        }

        #endregion Protected Constructors

        #region Public Methods

        /// <summary>
        /// Returns false with a null item when the entity has no buffer or no buffered spectrum has
        /// exactly that timestamp. Otherwise it returns the first matching pair.
        /// </summary>
        public bool TryGetDataItem(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime timestamp, out Tuple<XnpDateTime, ILantariaSpectrumDataItem> dataItem)
        {
            if (!_spectraBuffers.TryGetValue(dataEntityIdentifier, out RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>> buffer))
            {
                dataItem = null;
                return false;
            }

            dataItem = buffer.FirstOrDefault(i => i.Item1.Equals(timestamp));
            return dataItem != null;
        }

        /// <summary>
        /// An unknown entity yields an empty sequence rather than an error.
        /// </summary>
        public IEnumerable<Tuple<XnpDateTime, ILantariaSpectrumDataItem>> GetDataItems(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime from)
        {
            if (!_spectraBuffers.TryGetValue(dataEntityIdentifier, out RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>> buffer))
            {
                return Enumerable.Empty<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>();
            }

            // Keeps entries strictly later than from. The filter is lazy, so it sees the buffer's
            // contents when the caller enumerates it, not when this method returns.
            return buffer.Where(i => i.Item1 > from);
        }

        /// <summary>
        /// The base is disposed first, then the counter, which is skipped if null.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
        }

        #endregion Public Methods

        #region Protected Methods/Functions

        /// <summary>
        /// Asks the driver for the update rate supported by the controller registered for this
        /// channel in the constructor.
        /// </summary>
        protected override TimeSpan GetCurrentDataRate(byte channelId)
        {
            return XnpDeviceDriver.GetDriverSupportedUpdateRate(EntityControllersByChannelId[channelId]);
        }

        protected override string GetDataPacketDescription(IXnpSocket socket) => MainService.GetPacketDescription.Execute(socket, DataClassId, Device.Name);

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
            GetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
        {
            var dataAvailabilityByChannel = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            // With no channels the device is not queried and an empty list is returned.
            if (channels.Any())
            {
                // Responses without availability entries are dropped. Each one kept is paired with
                // the single entity of the controller registered for its channel.
                foreach (var response in MainService.GetDataAvailability.Execute(socket, DataClassId, channels, from, to, Device.Name)
                    .Where(e => e.DataAvailability.Any()))
                {
                    dataAvailabilityByChannel.Add(
                        new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                            new DataAvailability(response.DataAvailability, response.ChannelId),
                            new List<IDataEntity>
                            {
                                EntityControllersByChannelId[response.ChannelId].Entity
                            }));
                }
            }
            return dataAvailabilityByChannel;
        }

        /// <summary>
        /// Fetches the messages for one channel at the given timestamps, using this reader's data
        /// class and device name.
        /// </summary>
        protected override IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket, byte channelId, IEnumerable<XnpDateTime> timestamps)
            => MainService.GetData.Execute(socket, DataClassId, channelId, timestamps, Device.Name);

        /// <summary>
        /// Casts the item to a spectrum and stores it with its timestamp in the buffer created in
        /// the constructor for the item's entity.
        /// </summary>
        protected override void HandleItemCreated(XnpDateTime timestamp, ILantariaDynamicDataItem dataItem)
        {
            _spectraBuffers[dataItem.EntityIdentifier].Add(new Tuple<XnpDateTime, ILantariaSpectrumDataItem>(timestamp, (ILantariaSpectrumDataItem)dataItem));
        }

        #endregion Protected Methods/Functions
    }
}
