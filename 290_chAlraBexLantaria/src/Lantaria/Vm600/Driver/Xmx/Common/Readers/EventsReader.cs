/*
 * Reads system events from a device over an XNP socket and turns them into event items. The
 * constructor builds the parser and a performance counter. TryInitialize must run before any read,
 * because it stores the socket and gives the parser the packet description of the System data
 * class. Both public read methods go through GetEvents, which asks the device which data is
 * available in a device-clock window, fetches it and parses the last response. GetLastEvents keeps
 * its lower bound in _from, so each call continues just after the newest event already returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static ch.AlraBex.Lantaria.Vm600.Driver.Acquisition.PerformanceCounter.PerformanceCounter;
using ch.AlraBex.Lantaria.Vm600.Xnp;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
    internal class EventsReader : Reader<IEventEntityController>, IEventsReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private IXnpSocket _socket;
        private readonly EventHandler _eventsParser;
        private readonly IDevice _device;
        private readonly IPerformanceCounter _eventsDataItemWrittenPerSecond;
        /// <summary>
        /// Lower bound, in device time, used by GetLastEvents; it starts at MinValue so the first
        /// call covers the whole history, and GetEvents moves it forward after each successful
        /// parse.
        /// </summary>
        private DateTime _from = DateTime.MinValue;

        public override IEnumerable<IEventEntityController> AvailableEntityControllers => _eventsParser.EventEntityControllers;

        public override string Name => $"Events";

        public override XnpReaderType ReaderType => XnpReaderType.EventsReader;

        public EventsReader(IDevice device, TimeSpan eventPollingRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(eventPollingRate)
        {
            _device = device;
            _eventsParser = new EventHandler(device, dataProviderEntityControllersProvider);

            InitializeEntityControllerEvents();

            _eventsDataItemWrittenPerSecond = CounterCreator.CreateCounterInstance("LANTARIADriverVm600XmxEventsDataItemWrittenPerSecond",
                string.Format(CounterInstanceNamePattern, device.Name));
        }

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The socket is stored before anything else, so GetEvents can use it; a null socket
            // throws.
            _socket = socket ?? throw new ArgumentNullException($"{nameof(socket)} must not be null.");

            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // The parser needs this description before TryRead in GetEvents can decode any
            // response sections.
            string description = GetPacketDescription.Execute(socket, Xmc16DataClassId.System, _device.Name);
            _eventsParser.Initialize(description, dataTimestampSetter);
            _logger.Trace($"XMC 16 packet description of system events:{Environment.NewLine}{description}");

            return true;
        }

        public IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(TimeRange timeRange)
        {
            DateTime deviceFrom;
            DateTime deviceTo;
            // A null range means no bounds at all; otherwise the server-side bounds are converted
            // to the device clock, because the device is queried with its own timestamps.
            if (timeRange == null)
            {
                deviceFrom = DateTime.MinValue;
                deviceTo = DateTime.MaxValue;
            }
            else
            {
                deviceFrom = DataTimestampSetter.ClockConverter.ConvertToDevice(timeRange.Min);
                deviceTo = DataTimestampSetter.ClockConverter.ConvertToDevice(timeRange.Max);
            }
            // The updated lower bound is thrown away here, so historical queries never move the
            // position that GetLastEvents continues from.
            return GetEvents(deviceFrom, deviceTo, out _);
        }

        public IEnumerable<ILantariaSystemGeneratedEventItem> GetLastEvents()
        {
            // _from is passed both in and out; if nothing is parsed, GetEvents hands back the same
            // value and _from stays put.
            return GetEvents(_from, DateTime.MaxValue, out _from);
        }

        ///<inheritdoc/>
        public override void Dispose()
        {
            base.Dispose();
            _eventsDataItemWrittenPerSecond?.Dispose();
        }

        /// <summary>The event reader do not need to apply some logic to improve its performance, 
        /// or everything is already implemented. (The equipment is able to handle 
        /// transfers very fast).</summary>
        protected override void ComputeNewDataRate()
        {
        }

        private IEnumerable<ILantariaSystemGeneratedEventItem> GetEvents(DateTime deviceFrom, DateTime deviceTo, out DateTime newFrom)
        {
            // Defaults to the given start, so the caller's bound only changes when parsing
            // succeeds.
            newFrom = deviceFrom;
            IEnumerable<GetDataAvailabilityResponseXmc16Message> availabilities = DataReader.GetDataAvailability(
                _socket, Xmc16DataClassId.System, Xmc16ChannelIdFactory.NoChannel, deviceFrom, deviceTo, _device.Name);
            // Only one System packet is requested, so any count other than one, zero included,
            // throws.
            if (availabilities.Count() != 1)
            {
                throw new InvalidOperationException($"{nameof(DataReader.GetDataAvailability)} returned more than one result while only one packet is requested");
            }
            IEnumerable<GetDataResponseXmc16Message> responses = DataReader.GetData(
                _socket, Xmc16DataClassId.System, 0, availabilities.First().DataAvailability, _device.Name);
            // Only the last response is checked and parsed; an empty or failed reply yields no
            // events.
            if( responses.Any() && responses.Last().StatusId == (ushort)XnpStatusId.Ok )
            {
                try
                {
                    if (_eventsParser.TryRead(responses.Last().Sections, out IEnumerable<ILantariaSystemGeneratedEventItem> eventItems, out DateTime maxTimetamp))
                    {
                        // 1000 ticks are 100 µs, so a newest event at 12:00:00.0000000 makes the
                        // next query start at 12:00:00.0001000 and that event is not returned
                        // again; the bound moves even when no items were produced.
                        newFrom = maxTimetamp.AddTicks(1000);
                        if( eventItems.Any() )
                        {
                            _eventsDataItemWrittenPerSecond.IncrementBy(eventItems.Count());
                            return eventItems;
                        }
                    }
                }
                catch(Exception e)
                {
                    // Parse errors are logged and not thrown, so the caller gets an empty list.
                    _logger.Error(e, "{name}: Exception when parsing the events.", _device.Name);
                }
            }
            return Array.Empty<ILantariaSystemGeneratedEventItem>();
        }
    }
}
