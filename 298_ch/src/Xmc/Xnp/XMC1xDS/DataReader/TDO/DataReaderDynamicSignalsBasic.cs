/*
 * Reads the "Dynamic signals (basic)" data class from one device over an XNP socket and turns the
 * response messages into timestamped data items. The constructor builds a VoltageDataParser and
 * then hooks up the entity controller events. TryInitialize stores the socket and passes the
 * device's packet description to the parser. GetUsedData then asks the device for data, lets the
 * parser decode each message, and pairs each item with that message's device timestamp.
 * Availability queries by channel or by controller are not supported, and the reader reports no
 * channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Xmc.Driver.DataEntityControllers;
using DataAvailability = ch.AlraBex.Lantaria.Xmc.Driver.DataAvailability;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace Xmc.Xnp.XMC1xDS.DataReader.TDO
{
	internal class DataReaderDynamicSignalsBasic : ch.AlraBex.Lantaria.Xmc.Driver.DataReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataReaderDynamicSignalsBasic));

		/// <summary>
		/// Stays null until TryInitialize runs; GetUsedData reads from this socket.
		/// </summary>
		private IXnpSocket _socket;
		private readonly IDevice _device;
		/// <summary>
		/// Supplies the controllers this reader exposes and decodes message sections. It receives
		/// the packet description in TryInitialize before GetUsedData creates items.
		/// </summary>
		private readonly VoltageDataParser _dataParser;

		public override string Name
		{
			get
			{
				return "Dynamic signals (basic)";
			}
		}

		public override IEnumerable<IDataEntityController> AvailableEntityControllers
		{
			get
			{
				// Because these are the parser's controllers, the IsUsed check in GetUsedData
				// looks at the same set that callers see.
				return _dataParser.DataEntityControllers;
			}
		}

		public override Xmc16DataClassId DataClassId
		{
			get
			{
				return Xmc16DataClassId.DynamicSignalsBasic;
			}
		}

		public DataReaderDynamicSignalsBasic(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate)
		{
			_device = device;
			try
			{
				_dataParser = new VoltageDataParser(device, dataProviderEntityControllersProvider);
			}
			catch (ArgumentNullException ex)
			{
				// A null argument rejected by the parser is rethrown as InvalidOperationException,
				// with the original as the inner exception. Other exceptions pass through
				// unchanged.
				throw new InvalidOperationException("The dynamic signals data parser could not be created.", ex);
			}
			// Runs after the parser exists, because AvailableEntityControllers dereferences
			// _dataParser.
			InitializeEntityControllerEvents();
		}

		public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
		{
			// A null socket throws ArgumentNullException directly here; unlike the standard
			// reader, it is not wrapped.
			_socket = socket ?? throw new ArgumentNullException(nameof(socket));
			base.TryInitialize(socket, startTime, dataTimestampSetter);
			// Fetches the packet layout for this data class from the device. The parser needs it
			// to decode sections later.
			string packetDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.DynamicSignalsBasic, _device.Name);
			_dataParser.Initialize(packetDescription, dataTimestampSetter);
			_logger.Trace("Packet description: " + packetDescription);
			// Returns true whenever no exception was thrown.
			return true;
		}

		protected override IEnumerable<byte> GetUsedChannels(bool allData)
		{
			// No channel selection: data is requested for the whole class.
			return Xmc16ChannelIdFactory.NoChannel;
		}

		protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
		{
			throw new NotSupportedException();
		}

		protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
		{
			throw new NotSupportedException();
		}

		protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
		{
			// Only the parameterless form is accepted. For example, passing a single
			// DataAvailability value throws ArgumentException.
			if (dataAvailability.Length != 0)
			{
				throw new ArgumentException("Data availability is not supported by this reader.", nameof(dataAvailability));
			}
			List<Tuple<DateTime, XmcDataItem>> result = new List<Tuple<DateTime, XmcDataItem>>();
			// When allData is false and no controller is used, the device is not queried and an
			// empty list is returned.
			if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
			{
				IEnumerable<GetDataResponseXmc16Message> messages = GetData(_socket, Xmc16DataClassId.DynamicSignalsBasic, 0, new List<DateTime>(), _device.Name);
				// Messages are parsed only if the last response has StatusId 1; otherwise the
				// empty list is returned.
				if (messages.Last().StatusId == 1)
				{
					foreach (GetDataResponseXmc16Message message in messages)
					{
						try
						{
							DateTime deviceTimestamp;
							// The parser reports the message's device timestamp through the out
							// parameter, and every item from that message gets the same timestamp.
							IEnumerable<XmcDataItem> items = _dataParser.CreateItems(allData, message.Sections, deviceToServerConversionOffset, out deviceTimestamp);
							result.AddRange(items.Select(item => new Tuple<DateTime, XmcDataItem>(deviceTimestamp, item)));
						}
						catch (Exception ex)
						{
							// InvalidVersionException reaches the caller. Any other failure is
							// logged and only that message is skipped, so later messages still add
							// their items.
							if (ex is InvalidVersionException)
							{
								throw;
							}
							_logger.Error(ex, "Could not parse the dynamic signals data of device {0}.", _device.Name);
						}
					}
				}
			}
			return result;
		}

		protected override IEnumerable<XmcDataItem> GetUsedDataAccordingToItsAvailability()
		{
			// Calls the base GetData with allData false and the current clock conversion offset,
			// then drops the timestamps and yields only the items.
			return GetData(false, DataTimestampSetter.ClockConverter.GetConversionOffset(), true).Select(i => i.Item2);
		}
	}
}
