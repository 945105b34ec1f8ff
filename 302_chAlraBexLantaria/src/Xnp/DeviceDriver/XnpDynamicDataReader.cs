/*
 * Base class for readers that fetch time-stamped dynamic data from a device over an XNP socket and
 * turn the replies into data items. TryInitialize stores the socket and prepares the parser with a
 * packet description supplied by the subclass. GetDataAvailability and GetData then use that
 * stored socket, so initialization has to come first. Subclasses supply the socket-level queries,
 * the description and the performance counter, while the entity controllers keyed by channel id
 * decide which channels count as used. All socket work runs under one lock, so availability and
 * data requests never interleave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Reads dynamic data from a device via the XNP (LANTARIANetwork Protocol).
    /// </summary>
    public abstract class XnpDynamicDataReader : XnpDataReader
    {
        private IXnpSocket _socket;
        /// <summary>
        /// Guards _socket, parser initialization and every request sent over the socket.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by channel id; nothing in this class adds entries, and GetData indexes it
        /// directly, so an unknown channel id throws KeyNotFoundException there.
        /// </summary>
        protected readonly Dictionary<Byte, IDataProviderDataEntityController> EntityControllersByChannelId = new Dictionary<Byte, IDataProviderDataEntityController>();
        private readonly IXnpDynamicDataParser _dataParser;
        private static readonly Logger _logger = LoggerProvider.GetLogger(Logger.ReaderChainCategory);

        protected XnpDynamicDataReader(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser)
            : base(device, dataRate)
        {
            _dataParser = dataParser;
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            if (socket == null)
                throw new ArgumentNullException("socket");

            // Base initialization, socket assignment and parser setup happen under the lock, so a
            // concurrent GetData cannot use the new socket with a parser that is not yet
            // initialized.
            lock (_lock)
            {
                base.TryInitialize(socket, startTime, dataTimestampSetter);
                _socket = socket;
                var description = this.GetDataPacketDescription(_socket);
                _dataParser.Initialize(description, dataTimestampSetter);
                _logger.Trace("PD: " + description, Array.Empty<object>());
            }

            // Returns true whenever no exception escapes; a failure surfaces as an exception
            // rather than false.
            return true;
        }

        public override IEnumerable<IDataEntityController> AvailableEntityControllers
        {
            get { return this.EntityControllersByChannelId.Values; }
        }

        public override IEnumerable<Byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            // With allData false only channels whose controller has IsUsed set are returned; for
            // example, with channels 1 and 2 where only 2 is used, the result is just 2.
            var channels = !allData
                               ? (from e in this.EntityControllersByChannelId where e.Value.IsUsed select e.Key).
                                     Distinct()
                               : this.EntityControllersByChannelId.Keys;
            return channels;
        }

        public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to)
        {
            // Uses the same channel selection as GetChannelsAccordingToConfiguration, then goes
            // through the public overload so the query runs under the lock.
            var channels = allData ? this.EntityControllersByChannelId.Keys.Distinct() : (from e in this.EntityControllersByChannelId where e.Value.IsUsed select e.Key).Distinct();
            return this.GetDataAvailability(from, to, channels);
        }

        public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<Byte> channels)
        {
            lock (_lock)
            {
                return GetDataAvailability(_socket, from, to, channels);
            }
        }

        protected abstract IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, IEnumerable<Byte> channels);

        public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability)
        {
            // Each call handles one channel's availability; a params array with zero or several
            // entries is rejected.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("The dataAvailability parameter does not contain one item", "dataAvailability");
            }

            var result = new List<Tuple<XnpDateTime, ILantariaDataItem>>();

            // A controller with a zero or negative required update rate yields an empty result
            // without touching the socket or the performance counter.
            if (this.EntityControllersByChannelId[dataAvailability[0].ChannelId].RequiredUpdateRate <= TimeSpan.Zero)
            {
                return result;
            }

            // Records which timestamps already produced an item, so a second message with the same
            // timestamp is skipped.
            var timestampsOfCreatedItems = new List<XnpDateTime>();
            // The device is queried only when there are timestamps to read and the channel is
            // either used or all data was requested.
            if (dataAvailability[0].Timestamps.Any() && (allData || this.EntityControllersByChannelId[dataAvailability[0].ChannelId].IsUsed))
            {
                lock (_lock)
                {
                    _logger.Debug("{0} channel {1} read timestamps: {2}", this.Device.Name, dataAvailability[0].ChannelId, string.Join(", ", dataAvailability[0].Timestamps.Select(d => d.Time.ToString("HH:mm:ss.ffffff")).ToArray()));

                    var messages = this.GetData(_socket, dataAvailability[0].ChannelId, dataAvailability[0].Timestamps);

                    foreach (var message in messages)
                    {
                        try
                        {
                            if (message.StatusId == (int)XnpStatusCode.Ok)
                            {
                                // The timestamp is parsed before the item is built, so duplicate
                                // or unrequested timestamps are rejected without creating an item.
                                var timestamp = _dataParser.GetItemTimestamp(message.Sections);
                                if (timestampsOfCreatedItems.Contains(timestamp))
                                {
                                    _logger.Warning("{0} channel {1} double timestamp, currently ignored: {2}", this.Device.Name, dataAvailability[0].ChannelId, timestamp.Time.ToString("HH:mm:ss.fffff"));
                                    continue;
                                }

                                if (!dataAvailability[0].Timestamps.Contains(timestamp))
                                {
                                    _logger.Warning("{0} channel {1} unexpected timestamp: {2}", this.Device.Name, dataAvailability[0].ChannelId, timestamp.Time.ToString("HH:mm:ss.fffff"));
                                    continue;
                                }

                                // The timestamp is recorded before CreateItem runs, so if
                                // CreateItem throws, the timestamp still counts as created for the
                                // duplicate check and the final comparison.
                                timestampsOfCreatedItems.Add(timestamp);
                                var item = _dataParser.CreateItem(message.Sections, deviceToServerConversionOffset);
                                result.Add(new Tuple<XnpDateTime, ILantariaDataItem>(timestamp, item));
                                // Subclass hook, called after the item is already in the result
                                // list.
                                this.HandleItemCreated(timestamp, item);
                            }
                            else
                            {
                                _logger.Debug("{0} data retrieval datafailed, status:{1}", this.Device.Name, message.StatusId);
                            }
                        }
                        catch (Exception ex)
                        {
                            // InvalidVersionException aborts the whole read; any other exception
                            // is logged for that message and the loop continues with the next one.
                            if (ex is InvalidVersionException)
                            {
                                throw;
                            }
                            _logger.Error(ex, "{0} GetData failed", this.Device.Name);
                        }
                    }

                    // Compares requested and created timestamps in order; the warning lists only
                    // the requested timestamps that never produced an item.
                    if (!dataAvailability[0].Timestamps.SequenceEqual(timestampsOfCreatedItems))
                    {
                        _logger.Warning("{0} channel {1} at least one data item could not be read, tried timestamps not retrieved: {2}", Device.Name, dataAvailability[0].ChannelId,
                                     string.Join(", ", dataAvailability[0].Timestamps.Where(t => !timestampsOfCreatedItems.Contains(t)).Select(t => t.Time.ToString("HH:mm:ss.ffff")).ToArray()));
                    }
                }
            }
            // Counts the items actually returned, which is zero when nothing was queried.
            DataItemsWrittenPerSecondPerformanceCounter.IncrementBy(result.Count);
            return result;
        }

        /// <summary>
        /// Returned messages are checked for Ok status and their timestamps validated by the public
        /// GetData above.
        /// </summary>
        protected abstract IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket, Byte channelId, IEnumerable<XnpDateTime> timestamps);
        protected virtual void HandleItemCreated(XnpDateTime timestamp, ILantariaDynamicDataItem dataItem)
        {
        }

        protected abstract IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

        /// <summary>
        /// Gets some verbose description of the parsing process for the DynamicData packet.
        /// </summary>
        /// <param name="socket">Socket to use to retrieve a format specification, if available.</param>
        protected abstract string GetDataPacketDescription(IXnpSocket socket);
    }
}
