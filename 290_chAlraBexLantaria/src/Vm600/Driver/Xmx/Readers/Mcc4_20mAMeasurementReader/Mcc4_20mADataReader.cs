namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers.Mcc4_20mAMeasurementReader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Driver;
    using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
    using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
    using ch.AlraBex.Lantaria.Xnp.V2;
    using DataAvailability = ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataAvailability;

    /// <summary>
    /// Reads measurement data from a Vm600 Mcc 4-20 mA hardware resource.
    /// </summary>
    /// <remarks> On read, data are copied to ensure reader use can be concurrent. </remarks>
    internal class Mcc4_20mADataReader : Common.Readers.DataReader
    {
        #region Static members
        
        // Tracer - for logging
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mcc4_20mADataReader));

        #endregion

        #region Instance fields

        /// <summary>
        /// Null until TryInitialize succeeds; GetUsedData passes it to GetData as it stands, so
        /// reading before initialization hands on a null socket.
        /// </summary>
        private IXnpSocket? _xnpSocket;
        private readonly Mcc4_20mADataParser _dataParser;
        private readonly ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice _device;

        #endregion

        #region Properties

        /// <summary>
        /// The Name property returns the kind of device/measured entity served by this driver
        /// </summary>
        public override string Name => Constants.Reader.Names.MeasurementMcc4_20mAData;

        /// <inheritdoc />
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataParser.DataEntityControllers;

        /// <inheritdoc />
        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Mcc4_20mAData;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mcc4_20mADataReader"/> class.
        /// </summary>
        /// <param name="device">
        /// The device.
        /// </param>
        /// <param name="dataRate">
        /// The data refresh rate, i.e. the rate at which the driver should invoke the device to update its data.
        /// </param>
        /// <param name="dataProviderEntityControllersProvider">
        /// The entity controllers.
        /// </param>
        public Mcc4_20mADataReader(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        : base(device, dataRate)
        {
            // Stored first so the device name is available to later calls whether or not the
            // parser is built.
            _device = device;
            try
            {
                // The parser owns the entity controllers exposed by AvailableEntityControllers, so
                // it must exist before InitializeEntityControllerEvents runs.
                _dataParser = new Mcc4_20mADataParser(device, dataProviderEntityControllersProvider);
            }
            catch (ArgumentNullException e)
            {
                // A null argument rejected by the parser surfaces as InvalidOperationException,
                // keeping the original as inner exception.
                throw new InvalidOperationException("Constructor should never be given a null data provider.", e);
            }

            // Must follow creation of _dataParser, because the controllers it hooks come from the
            // parser.
            InitializeEntityControllerEvents();
        }

        #endregion

        #region Instance methods

        /// <inheritdoc />
        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // A null socket throws ArgumentNullException straight to the caller, before the base
            // is touched.
            _xnpSocket = socket ?? throw new ArgumentNullException(nameof(socket));

            // Base initialization precedes the description request, which uses the same socket.
            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // Get all measured quantities from hardware
            var dataDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.Mcc4_20mAData, _device.Name);
            // The parser needs the description from the card before CreateItems can turn response
            // sections into items.
            _dataParser.Initialize(dataDescription, dataTimestampSetter);

            _logger.Trace($"Sent/Received Gdi ReadDataDescription on the network {dataDescription}");

            // Always true when reached; failures surface as exceptions, never as a false result.
            return true;
        }

        /// <inheritdoc />
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            // This reader selects data by data class, not by channel, so it reports no channel.
            return Xmc16ChannelIdFactory.NoChannel;
        }

        /// <inheritdoc />
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            // Availability queries by channel are not offered by this reader.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            // Availability queries by controller are not offered either; GetUsedData rejects
            // availability arguments for the same reason.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the specified data for a device.
        /// </summary>
        /// <param name="allData">
        /// Indicates whether all Data should be read
        /// </param>
        /// <param name="deviceToServerConversionOffset">
        /// The clockConverter used to convert the obtained device time into the server time (Time device time minus server time)
        /// </param>
        /// <param name="logDriverMissedDataInWarning">
        /// Indicates whether the transfer of software unavailable data in the driver should be logged in a warning or an info.
        /// </param>
        /// <param name="dataAvailability">
        /// Not supported for Mcc 4-20mA Reader; must be empty.
        /// </param>
        /// <returns>
        /// A collection of tuples combining a device timestamp to a measurement data item
        /// </returns>

        protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Callers must pass no DataAvailability; any value is refused rather than ignored.
            if (dataAvailability.Length > 0)
            {
                throw new ArgumentException("Reader measurement data cannot be retrieved using a DataAvailability parameter", nameof(dataAvailability));
            }

            //Read all the data if the flag was asked or if someone is using at least one channel from this sensor on this module
            var items = new List<Tuple<DateTime, XmxDataItem>>();

            // Skips the network round trip when nothing is requested and no controller is in use;
            // the result is then an empty list.
            if (allData || AvailableEntityControllers.Any(e => e.IsUsed))
            {
                // Index 0 and an empty time list ask for the current samples of the whole data
                // class.
                var responses = GetData(_xnpSocket, Xmc16DataClassId.Mcc4_20mAData, 0, new List<DateTime>(), _device.Name);

                // Only the status of the last response decides whether any response is parsed;
                // when it is not 1, all responses are dropped and an empty list is returned.
                if (responses.Last().StatusId == 1)
                {
                    foreach (var response in responses)
                    {
                        try
                        {
                            // The device timestamp comes out per response, so items from different
                            // responses may carry different times.
                            var dataItems = _dataParser.CreateItems(allData, response.Sections, deviceToServerConversionOffset, out var deviceTimestamp);
                            items.AddRange(dataItems.Select(i => new Tuple<DateTime, XmxDataItem>(deviceTimestamp, i)));
                        }
                        catch (Exception e)
                        {
                            if (e is InvalidVersionException)
                            {
                                // A version mismatch aborts the whole read, since the description
                                // no longer matches the data.
                                throw;
                            }

                            // Any other parse failure loses only this response; the remaining
                            // responses are still read.
                            _logger.Error(e, "Failed to read data for module '{0}'", _device.Name);
                        }
                    }
                }
            }

            return items;
        }

        /// <inheritdoc />
        protected override IEnumerable<XmxDataItem> GetUsedDataAccordingToItsAvailability()
        {
            // Reads only used data, converted with the offset current at call time, and drops the
            // timestamps.
            return GetData(false, DataTimestampSetter.ClockConverter.GetConversionOffset(), true).Select(i => i.Item2);
        }

        #endregion
    }
}
