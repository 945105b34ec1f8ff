/*
 * Reads the "Dynamic signals (standard)" data class from one device over an XNP socket and turns
 * the response messages into timestamped data items. Decoding is done by a
 * TemperaturePacketDescriptionValidator, which also supplies the entity controllers. TryInitialize
 * stores the socket and hands the device's packet description to that object. GetUsedData then
 * fetches the messages, decodes each one, and pairs each item with that message's device
 * timestamp. Channel and controller availability queries are not supported.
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
using ch.AlraBex.Lantaria.Xmc.Xnp.V2.Extensions;
using DataAvailability = ch.AlraBex.Lantaria.Xmc.Driver.DataAvailability;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace Xmc.Xnp.XMC1xDS.DataReader.TDO
{
	internal class DataReaderDynamicSignalsStandard : ch.AlraBex.Lantaria.Xmc.Driver.DataReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataReaderDynamicSignalsStandard));

		/// <summary>
		/// Null until TryInitialize succeeds; GetUsedData reads from this socket.
		/// </summary>
		private IXnpSocket _socket;
		/// <summary>
		/// Exposes the controllers and creates items from message sections, once it has received
		/// the packet description in TryInitialize.
		/// </summary>
		private readonly TemperaturePacketDescriptionValidator _dataParser;
		private readonly IDevice _device;

		public override string Name
		{
			get
			{
				return "Dynamic signals (standard)";
			}
		}

		public override IEnumerable<IDataEntityController> AvailableEntityControllers
		{
			get
			{
				// The same controller set is checked with IsUsed in GetUsedData.
				return _dataParser.DataEntityControllers;
			}
		}

		public override Xmc16DataClassId DataClassId
		{
			get
			{
				return Xmc16DataClassId.DynamicSignalsStandard;
			}
		}

		public DataReaderDynamicSignalsStandard(IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate)
		{
			// Any exception from this constructor passes through unwrapped.
			_dataParser = new TemperaturePacketDescriptionValidator(device, dataProviderEntityControllersProvider);
			_device = device;
			// Runs after the parser is assigned, because AvailableEntityControllers dereferences
			// _dataParser.
			InitializeEntityControllerEvents();
		}

		public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
		{
			try
			{
				// A null socket throws here, before _socket or the base class is touched.
				_socket = socket ?? throw new ArgumentNullException(nameof(socket));
				base.TryInitialize(socket, startTime, dataTimestampSetter);
				// Fetches the packet layout for this data class. The parser needs it to decode
				// sections.
				string packetDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.DynamicSignalsStandard, _device.Name);
				_dataParser.Initialize(packetDescription, dataTimestampSetter);
				_logger.Trace("Packet description: " + packetDescription);
				// Returns true whenever no exception was thrown.
				return true;
			}
			catch (ArgumentNullException ex)
			{
				// Any ArgumentNullException in the block, whether from the null socket check, the
				// base call, the description fetch, or the parser, surfaces as
				// InvalidOperationException with the original as the inner exception.
				throw new InvalidOperationException("The dynamic signals data reader could not be initialized.", ex);
			}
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
			if (dataAvailability.Length != 0)
			{
				// Only the parameterless form is accepted. For example, passing one
				// DataAvailability value throws ArgumentException.
				throw new ArgumentException("Data availability is not supported by this reader.", nameof(dataAvailability));
			}
			List<Tuple<DateTime, XmcDataItem>> result = new List<Tuple<DateTime, XmcDataItem>>();
			// When allData is false and no controller is used, the device is not queried and an
			// empty list is returned.
			if (allData || _dataParser.DataEntityControllers.Any(e => e.IsUsed))
			{
				// Uses the base class's Device.Name, where the basic reader uses its own _device
				// field.
				IEnumerable<GetDataResponseXmc16Message> messages = GetData(_socket, Xmc16DataClassId.DynamicSignalsStandard, 0, new List<DateTime>(), Device.Name);
				// Messages are parsed only when the last response has StatusId 1; any other status
				// returns the empty list.
				if (messages.Last().StatusId == 1)
				{
					foreach (GetDataResponseXmc16Message message in messages)
					{
						try
						{
							DateTime deviceTimestamp;
							// The out timestamp belongs to this message, and all of its items
							// share it.
							IEnumerable<XmcDataItem> items = _dataParser.CreateItems(allData, message.Sections, deviceToServerConversionOffset, out deviceTimestamp);
							result.AddRange(items.Select(item => new Tuple<DateTime, XmcDataItem>(deviceTimestamp, item)));
						}
						catch (Exception ex)
						{
							// InvalidVersionException propagates. Any other error is logged and
							// that message is skipped, so the remaining messages are still
							// processed.
							if (ex is InvalidVersionException)
							{
								throw;
							}
							_logger.Error(ex, "Could not parse the dynamic signals data of device {0}.", Device.Name);
						}
					}
				}
			}
			return result;
		}

		protected override IEnumerable<XmcDataItem> GetUsedDataAccordingToItsAvailability()
		{
			// Calls the base GetData with allData false and the current clock conversion offset,
			// then returns only the items without their timestamps.
			return GetData(false, DataTimestampSetter.ClockConverter.GetConversionOffset(), true).Select(i => i.Item2);
		}
	}
}
