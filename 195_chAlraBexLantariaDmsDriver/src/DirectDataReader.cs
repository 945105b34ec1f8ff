/*
 * Reads direct-mode waveform data from a DMS device over an XNP socket, building on the base
 * direct data reader. The constructor links each waveform entity that the parser references to its
 * entity controller, keyed by the channel id taken from the entity's reference key. It logs any
 * entity that has no controller, then wires controller events and creates a performance counter
 * named after the device. The overrides describe packets, list data availability and fetch data by
 * calling DMS service commands with the socket and the device name.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    /// <summary>
    /// Implementation of a direct data reader for DMS device
    /// </summary>
    internal class DirectDataReader : ch.AlraBex.Lantaria.Xnp.DeviceDriver.XnpDirectDataReader
    {
        /// <summary>
        /// An instance of a <c>PerformanceCounter</c> for the actual counter
        /// </summary>
        protected override ch.AlraBex.Lantaria.IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }


        /// <inheritdoc />
        public override string Name => global::StringTable.Get(18155);


        /// <summary>
        /// Initializes a new instance of a <see cref="DirectDataReader"/> class
        /// </summary>
        /// <param name="device">The parent device.</param>
        /// <param name="dataRate">The <see cref="DataRate"/> at which this Reader is reading data items.</param>
        /// <param name="dataParser">An instance of a parser to be used with this reader</param>
        /// <param name="dataProviderEntityControllersProvider">The provider instance that provides direct data controllers</param>
        public DirectDataReader
        (
            ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device,
            System.TimeSpan dataRate,
            ch.AlraBex.Lantaria.Xnp.DeviceDriver.IXnpDirectDataParser dataParser,
            ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProviderEntityControllersProvider dataProviderEntityControllersProvider
        )
            : base(device, dataRate, dataParser)
        {
            // Only entities implementing the direct waveform interface are mapped; other parser
            // references are ignored here.
            foreach (var dataItem in dataParser.EntityReferences.Where(e => e.Value is ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDirectWaveformDataEntity))
            {
                // Lookup is by the entity's identifier, while the map key below comes from the
                // reference key.
                if
                (
                    dataProviderEntityControllersProvider.TryGetEntityController
                    (
                        dataItem.Value.Identifier,
                        out ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataProviderDataEntityController foundEntityController
                    )
                )
                {
                    // The channel id is parsed from the entity reference key, not from the entity
                    // itself.
                    var channel = ch.AlraBex.Lantaria.Configuration.Dms.DeviceReference.ExtractChannelId(dataItem.Key);
                    this.EntitiesByChannel.Add(channel, foundEntityController);
                }
                else
                {
                    // An entity without a controller is logged by name and skipped, so its channel
                    // gets no entry and construction continues.
                    _logger.Error(global::StringTable.Get(18114) + dataItem.Value.Name);
                }
            }

            // Runs only after every found controller has been added by channel.
            this.InitializeEntityControllerEvents();

            // Each device gets its own counter instance, whose name is the device name formatted
            // into the shared pattern.
            this.DataItemsWrittenPerSecondPerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance
            (
                global::StringTable.Get(18212),
                string.Format
                (
                    PerformanceCounters.CounterInstanceNamePattern,
                    device.Name
                )
            );
        }


        /// <inheritdoc />
        public override void Dispose()
        {
            // The base reader is disposed before the counter.
            base.Dispose();
            // The null-conditional skips disposal if no counter instance was assigned.
            this.DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
        }


        /// <inheritdoc />
        protected override string GetDataPacketDescription(ch.AlraBex.Lantaria.Xnp.IXnpSocket socket)
        {
            // Requests the packet description for the direct-mode waveform data class.
            return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription.GetPacketDescription.Execute
            (
                socket,
                ch.AlraBex.Lantaria.Xnp.V2.DataClassId.DirectModeWaveform,
                this.Device.Name
            );
        }

        /// <inheritdoc />
        protected override System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Xnp.DeviceDriver.DirectDataAvailability> GetDirectDataAvailability(ch.AlraBex.Lantaria.Xnp.IXnpSocket socket, System.Collections.Generic.IEnumerable<byte> channels)
        {
            // An empty channel list returns an empty result without contacting the device.
            if (!channels.Any())
            {
                return Enumerable.Empty<ch.AlraBex.Lantaria.Xnp.DeviceDriver.DirectDataAvailability>();
            }

            // Only ranges whose end is strictly later than their start are kept: From 100 ticks
            // and To 100 ticks give 0 and are dropped. ToList runs the query now, so the device is
            // queried once, not again on each enumeration.
            return ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectDataAvailability.GetDirectDataAvailability
                .Execute(socket, channels, this.Device.Name)
                .Where(e => e.To.Time.Ticks - e.From.Time.Ticks > 0L)
                .Select(a => new ch.AlraBex.Lantaria.Xnp.DeviceDriver.DirectDataAvailability(a.From, a.To, a.ChannelId))
                .ToList();
        }


        /// <inheritdoc />
        protected override System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Xnp.V2.XnpMessage> GetDirectData(ch.AlraBex.Lantaria.Xnp.IXnpSocket socket, ch.AlraBex.Lantaria.Xnp.DeviceDriver.XnpDateTime timestamp, System.TimeSpan duration, byte channelId)
        {
            // Fetches the data messages for one channel over the span from the timestamp through
            // the duration.
            return ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectData.GetDirectData.Execute(socket, timestamp, duration, channelId, this.Device.Name);
        }


        /// <summary>
        /// One logger shared by all instances of this reader.
        /// </summary>
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::StringTable.Get(18181));
    }
}
