/*
 * Base class for reading system-generated events from a device over XNP. TryInitialize keeps the
 * socket, prepares the events parser with a subclass-supplied packet description and sets a
 * starting point at the current time on the device clock. It returns false when the description is
 * not supported. GetLastEvents polls forward from that point and advances it past the newest event
 * read, while GetHistoricalEvents queries any range without moving it. Both go through GetEvents,
 * which asks the subclass for availability, then fetches and parses the matching messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Driver;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Provides access to the XNP events of a device.
    /// </summary>
    public abstract class XnpEventsReader : XnpReader<IEventEntityController>, IXnpEventsReader
    {
        private IXnpSocket _xnpSocket;
        /// <summary>
        /// Device-clock start of the next incremental poll; set in TryInitialize and moved forward
        /// only by GetLastEvents.
        /// </summary>
        private XnpDateTime _from;
        private static readonly Logger _logger = LoggerProvider.GetLogger(Logger.ReaderChainCategory);
        private readonly IXnpEventsDataParser _eventsDataParser;

        protected abstract IPerformanceCounter EventItemsWrittenPerSecondPerformanceCounter { get; }

        public override IEnumerable<IEventEntityController> AvailableEntityControllers
        {
            get { return _eventsDataParser.EventEntityControllers; }
        }

        public override XnpReaderType ReaderType
        {
            get { return XnpReaderType.EventsReader; }
        }

        protected XnpEventsReader(IDevice device, TimeSpan dataRate, IXnpEventsDataParser eventsDataParser)
            : base(device, dataRate)
        {
            _eventsDataParser = eventsDataParser;
            this.InitializeEntityControllerEvents();
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The null check runs before the base initialization, so a null socket changes no
            // state.
            _xnpSocket = socket ?? throw new ArgumentNullException("socket");
            base.TryInitialize(socket, startTime, dataTimestampSetter);

            string description;
            // When the description is not supported, the parser stays uninitialized and _from is
            // not set, and false tells the caller not to read events from this device.
            try
            {
                description = GetDataPacketDescription(_xnpSocket);
            }
            catch (NotSupportedException)
            {
                _logger.Warning("PD: Not supported for " + Device.Name + ", won't read event data", Array.Empty<object>());
                return false;
            }
            _eventsDataParser.Initialize(description, dataTimestampSetter);
            _logger.Trace("PD: " + description, Array.Empty<object>());
            // Starting at the current time means GetLastEvents never returns events older than
            // initialization; only GetHistoricalEvents reaches those.
            _from = new XnpDateTime(DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now));
            return true;
        }

        public IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(TimeRange timeRange)
        {
            XnpDateTime from, to;
            // A null range queries everything from MinValue to MaxValue; otherwise both bounds are
            // converted from server time to the device clock.
            if (timeRange == null)
            {
                from = XnpDateTime.MinValue;
                to = XnpDateTime.MaxValue;
            }
            else
            {
                from = new XnpDateTime(DataTimestampSetter.ClockConverter.ConvertToDevice(timeRange.Min));
                to = new XnpDateTime(DataTimestampSetter.ClockConverter.ConvertToDevice(timeRange.Max));
            }

            XnpDateTime unused;
            // The advanced start point is discarded, so historical queries never disturb the
            // incremental position in _from.
            return GetEvents(from, to, out unused);
        }

        public IEnumerable<ILantariaSystemGeneratedEventItem> GetLastEvents()
        {
            // _from is both input and output; GetEvents first copies the input into newFrom, so
            // _from stays unchanged when nothing is read or a request fails. The next poll is then
            // scheduled DataRate after now.
            var result = GetEvents(_from, XnpDateTime.MaxValue, out _from);
            UpdateTime = LantariaEnvironment.Instance.Now.Add(DataRate);
            return result;
        }

        private IEnumerable<ILantariaSystemGeneratedEventItem> GetEvents(XnpDateTime deviceFrom, XnpDateTime deviceTo, out XnpDateTime newFrom)
        {
            newFrom = deviceFrom;
            // When no event controller is used, an empty array is returned without any socket
            // traffic.
            if (_eventsDataParser.EventEntityControllers.Any(c => c.IsUsed))
            {
                if (_logger.DebugEnabled)
                {
                    _logger.Debug(
                        "From:{0} ({1}), To:{3} ({2}) Device:{4}",
                        deviceFrom.Time.ToString("Id"),
                        deviceFrom.Time.ToString("Id"),
                        deviceTo.Time.ToString("Id"),
                        deviceTo.Time.ToString("Id"),
                        Device.Name);
                }

                DataAvailability dataAvailability;
                if (TryGetDataAvailability(_xnpSocket, deviceFrom, deviceTo, out dataAvailability))
                {
                    try
                    {
                        // Non-Ok messages are dropped, and each remaining message is parsed into
                        // pairs of device timestamp and event item. ToArray forces parsing inside
                        // the try block.
                        var events = GetData(_xnpSocket, dataAvailability.Timestamps).Where(m => m.StatusId == (int)XnpStatusCode.Ok).SelectMany(m => _eventsDataParser.Read(m.Sections)).ToArray();

                        if (events.Any())
                        {
                            EventItemsWrittenPerSecondPerformanceCounter.IncrementBy(events.Count());
                            // For example, if the newest event is at 12:00:00.500, the next poll
                            // starts at 12:00:00.501.
                            newFrom = events.Max(p => p.Item1).AddMilliseconds(1); //Increase the "from" by 1ms, otherwise the last handled event would be returned again by the next query
                        }
                        return events.Select(p => p.Item2).ToList();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions for which IsUnwrappable is true propagate. Others are logged
                        // and yield an empty result with newFrom unchanged, so the next poll asks
                        // for the same range again.
                        if (ex.IsUnwrappable())
                        {
                            throw;
                        }
                        _logger.Error(ex, "GetEvents failed while communicating with " + Device.Name + ", timestamps not updated", Array.Empty<object>());
                    }
                }
            }

            return new ILantariaSystemGeneratedEventItem[0];
        }

        protected abstract string GetDataPacketDescription(IXnpSocket socket);
        protected abstract bool TryGetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, out DataAvailability dataAvailability);
        protected abstract IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket, IEnumerable<XnpDateTime> timestamps);
    }
}
