/*
 * Reads historical events from a device over a dedicated socket for the time range taken from an
 * event filter. Each call opens the socket and starts a clock converter bound to the peer's IP
 * address. It then builds and initializes an events reader whose timestamp setter uses that
 * converter, registers consumer controllers for the filter, and returns the reader's result. The
 * finally block disposes those controllers, stops the converter and closes the socket whether the
 * call returned or threw.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
    public class XmxHistoricalEventsDriver : HistoricalEventsDriver
    {
        private readonly XmxDeviceDriver _xmxDeviceDriver;
        private readonly IDevice _xmxDevice;
        /// <summary>
        /// Buffer length given to every timestamp setter this driver creates.
        /// </summary>
        private readonly TimeSpan _dataTimestampSetterBufferLength;

        /// <summary>
        /// The same name is passed to socket generation and to socket closing.
        /// </summary>
        private const string HISTORICAL_EVENTS_SOCKET_NAME = "historical events TCP";

        public XmxHistoricalEventsDriver(XmxDeviceDriver xmxDeviceDriver, IDevice xmxDevice, TimeSpan dataTimestampSetterBufferLength) : base(xmxDeviceDriver)
        {
            _xmxDeviceDriver = xmxDeviceDriver;
            _xmxDevice = xmxDevice;
            _dataTimestampSetterBufferLength = dataTimestampSetterBufferLength;
        }

        public IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter)
        {
            TimeRange timeRange = GetTimeRange(filter);
#pragma warning disable CS8600 // Converting null literal or possible null value to non-nullable type.
            // Starts as null and is filled through the ref argument; if generation fails the
            // method throws before the try, so no close is attempted.
            IXnpSocket socket = null;
#pragma warning restore CS8600 // Converting null literal or possible null value to non-nullable type.
            if (!_xmxDeviceDriver.TryGenerateSocket(ref socket, HISTORICAL_EVENTS_SOCKET_NAME))
            {
                throw new InvalidOperationException("Cannot get historical events because socket could not be generated");
            }
#pragma warning disable CS8600 // Converting null literal or possible null value to non-nullable type.
            // Declared outside the try so the finally can stop it; it stays null if construction
            // throws, hence the null-conditional stop.
            XmxClockConverter? clockConverter = null;
#pragma warning restore CS8600 // Converting null literal or possible null value to non-nullable type.
            // Created before the try so the finally loop sees an empty list if setup fails before
            // any controllers are added.
            List<IDataConsumerEventEntityController> dataConsumerChannelEntityControllers = new();
            try
            {
                DateTime startTime = LantariaEnvironment.Instance.Now;
                // The converter is tied to the remote peer's address; the cast throws if the
                // endpoint is not an IP endpoint, and the finally still closes the socket.
                clockConverter = new XmxClockConverter(((IPEndPoint)socket.RemoteEndPoint).Address.ToString());
                XnpDataTimestampSetter dataTimestampSetter = new XnpDataTimestampSetter(clockConverter, _dataTimestampSetterBufferLength);
                clockConverter.Start();
                IEventsReader? eventsReader = _xmxDeviceDriver.GetEventsReader(_xmxDevice, DataProviderEntityControllers);
                if (eventsReader == null)
                {
                    throw new InvalidOperationException("Cannot get historical events... No event reader generated");
                }
                // The reader gets the socket, the start time captured before any setup, and the
                // timestamp setter.
                if (!eventsReader.TryInitialize(socket, startTime, dataTimestampSetter))
                {
                    throw new InvalidOperationException("Cannot get historical events because reader could not be initialized");
                }
                dataConsumerChannelEntityControllers.AddRange(AddDataConsumerEventEntityControllers(filter));
                return eventsReader.GetHistoricalEvents(timeRange);
            }
            finally
            {
                foreach (IDataConsumerEventEntityController dataConsumerChannelEntityController in dataConsumerChannelEntityControllers)
                {
                    dataConsumerChannelEntityController.Dispose();
                }
                clockConverter?.Stop();
                // Closed last, after the converter created from its endpoint has been stopped.
                _xmxDeviceDriver.CloseSocket(ref socket, HISTORICAL_EVENTS_SOCKET_NAME);
            }
        }
    }
}
