/*
 * Reads a device's event list over an Xnp socket and returns the parsed events. TryInitialize
 * stores the socket, fetches the event packet description and initializes the validator with it,
 * so it must run before either public read method. Both read methods go through GetEvents, which
 * first asks for data availability, then fetches the data and parses only the last response.
 * GetLastEvents keeps a device-time cursor in _from, so each call starts where the previous
 * successful read ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
	internal class EventsReader : Reader<IEventEntityController>, IEventsReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("EventsReader");
		private IXnpSocket _socket;
		private readonly XmcInternalEventsValidator _eventsParser;
		private readonly IDevice _device;
		private readonly IPerformanceCounter? _eventsDataItemWrittenPerSecond;

		public override IEnumerable<IEventEntityController> AvailableEntityControllers => _eventsParser.EventEntityControllers;

		public override string Name => "Events";

		public override XnpReaderType ReaderType => XnpReaderType.EventsReader;

		/// <summary>
		/// Device-time start of the next GetLastEvents query; MinValue makes the first call read
		/// from the earliest available event.
		/// </summary>
		private DateTime _from = DateTime.MinValue;

		public EventsReader(IDevice device, TimeSpan eventPollingRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(eventPollingRate)
		{
			_device = device;
			_eventsParser = new XmcInternalEventsValidator(device, dataProviderEntityControllersProvider);
			InitializeEntityControllerEvents();
			_eventsDataItemWrittenPerSecond = PerformanceCountersHelper.CounterCreator.CreateCounterInstance("EventsDataItemWrittenPerSecond", string.Format(PerformanceCountersHelper.CounterInstanceNamePattern, device.Name), null, null, null, null, null);
		}

		public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
		{
			_socket = socket ?? throw new ArgumentNullException("socket");

			base.TryInitialize(socket, startTime, dataTimestampSetter);

			// Get CNF and create DataSet and clock conversion
			string dataPacketDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.EventList, _device.Name);
			_eventsParser.Initialize(dataPacketDescription, dataTimestampSetter);

			_logger.Trace("Configured packet for events is: " + dataPacketDescription);

			return true;
		}

		public IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(TimeRange? timeRange)
		{
			DateTime from, to;
			if (timeRange is null)
			{
				from = DateTime.MinValue;
				to = DateTime.MaxValue;
			}
			else
			{
				// Bounds are converted to the device clock because the availability query uses
				// device time.
				from = DataTimestampSetter.ClockConverter.ConvertToDevice(timeRange.Min);
				to = DataTimestampSetter.ClockConverter.ConvertToDevice(timeRange.Max);
			}

			// Historical reads discard the new cursor, so they never move the GetLastEvents
			// position.
			return GetEvents(from, to, out _);
		}

		public IEnumerable<ILantariaSystemGeneratedEventItem> GetLastEvents()
		{
			// _from is both input and output; GetEvents copies the input into newFrom first, so a
			// failed or empty read leaves the cursor where it was.
			return GetEvents(_from, DateTime.MaxValue, out _from);
		}

		public override void Dispose()
		{
			base.Dispose();

			this._eventsDataItemWrittenPerSecond?.Dispose();
		}

		protected override void ComputeNewDataRate()
		{
			//no logic to check how the data rate could be monitored
			return;
		}

		private IEnumerable<ILantariaSystemGeneratedEventItem> GetEvents(DateTime deviceFrom, DateTime deviceTo, out DateTime newFrom)
		{
			newFrom = deviceFrom;
			IEnumerable<GetDataAvailabilityResponseXmc16Message> availagilities = DataReader.GetDataAvailability(_socket, Xmc16DataClassId.EventList, Xmc16ChannelIdFactory.NoChannel, deviceFrom, deviceTo, _device.Name);

			// Exactly one availability message is expected for the event class; anything else
			// throws out of GetEvents, since it is outside the try block.
			if (availagilities.Count() != 1) { throw new InvalidOperationException($"Unexpected number of availability response message"); }

			IEnumerable<GetDataResponseXmc16Message> data = DataReader.GetData(_socket, Xmc16DataClassId.EventList, 0, availagilities.First().DataAvailability, _device.Name);

			// A StatusId of 1 on the last message is treated as success, and only that message's
			// sections are parsed.
			if (data.Any() && data.Last().StatusId == 1)
			{
				try
				{
					if (_eventsParser.TryRead(data.Last().Sections, out IEnumerable<ILantariaSystemGeneratedEventItem> events, out DateTime lastEventRead))
					{
						// Advancing by 1000 ticks (100 microseconds) puts the next start just
						// after the last event, e.g. 12:00:00.0000000 becomes 12:00:00.0001000.
						newFrom = lastEventRead.AddTicks(1000);

						// If parsing succeeds with no events, the cursor still advances but an
						// empty array is returned.
						if (events.Any())
						{
							_eventsDataItemWrittenPerSecond.IncrementBy(events.Count());

							return events;
						}
					}
				}
				catch (Exception exception)
				{
					// Parse errors are logged and swallowed, so the caller receives an empty
					// result rather than an exception.
					_logger.Error(exception, "XmcInternalEventsValidator on device {0} cannot read data.", _device.Name);
				}
			}

			return new ILantariaSystemGeneratedEventItem[0];
		}
	}
}
