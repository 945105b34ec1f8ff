using System;
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
	public class XnpHistoricalEventsDriver : HistoricalEventsDriver
	{
		private readonly XnpDeviceDriver _xnpDeviceDriver;

		private readonly int _mainServicePortNumber;

		private readonly IXnpMessageFactory _messageFactory;

		private readonly IXnpDevice _device;

		private readonly IDriverConnectionConfiguration _driverConnectionConfiguration;

		private readonly NetworkNodeServiceType _mainServiceType;

		private readonly TimeSpan _dataTimestampSetterBufferLength;

		public XnpHistoricalEventsDriver(XnpDeviceDriver xnpDeviceDriver, int mainServicePortNumber, IXnpMessageFactory messageFactory, IDevice device, IDriverConnectionConfiguration driverConnectionConfiguration, NetworkNodeServiceType mainServiceType, TimeSpan dataTimestampSetterBufferLength)
			: base(xnpDeviceDriver)
		{
			_xnpDeviceDriver = xnpDeviceDriver;
			_mainServicePortNumber = mainServicePortNumber;
			_messageFactory = messageFactory;
			_device = device as IXnpDevice ?? throw new ArgumentException("The device is not an XNP device.", nameof(device));
			_driverConnectionConfiguration = driverConnectionConfiguration;
			_mainServiceType = mainServiceType;
			_dataTimestampSetterBufferLength = dataTimestampSetterBufferLength;
		}

		public IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter)
		{
			var timeRange = GetTimeRange(filter);
			var dataConsumerEventEntityControllers = new List<IDataConsumerEventEntityController>();
			XnpDeviceClockConverter clockConverter = null;
			using var connection = new XnpSocketConnection(_mainServicePortNumber, _messageFactory, _device, _driverConnectionConfiguration, _dataTimestampSetterBufferLength, _mainServiceType, _xnpDeviceDriver.Name + " historical events");
			try
			{
				var startTime = LantariaEnvironment.Instance.Now;
				connection.DiscoverAndConnect(CancellationToken.None);
				clockConverter = new XnpDeviceClockConverter(((IPEndPoint)connection.Socket.RemoteEndPoint).Address.ToString());
				var dataTimestampSetter = new XnpDataTimestampSetter(clockConverter, _dataTimestampSetterBufferLength);
				clockConverter.Start();
				var eventsReader = _xnpDeviceDriver.GetEventsReader(DataProviderEntityControllers);
				if (eventsReader == null)
				{
					throw new InvalidOperationException("Cannot get historical events: the driver has no events reader.");
				}

				if (!eventsReader.TryInitialize(connection.Socket, startTime, dataTimestampSetter))
				{
					throw new InvalidOperationException("Cannot get historical events because the events reader could not be initialized.");
				}

				dataConsumerEventEntityControllers.AddRange(AddDataConsumerEventEntityControllers(filter));
				return eventsReader.GetHistoricalEvents(timeRange).ToList();
			}
			finally
			{
				foreach (var dataConsumerEventEntityController in dataConsumerEventEntityControllers)
				{
					dataConsumerEventEntityController.Dispose();
				}

				clockConverter?.Stop();
			}
		}
	}
}
