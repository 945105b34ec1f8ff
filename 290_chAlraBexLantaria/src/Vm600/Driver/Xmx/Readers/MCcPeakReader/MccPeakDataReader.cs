namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers.MCcPeakReader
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
    /// Reads measurement data from a Vm600 Mcc peak hardware resource.
    /// </summary>
    /// <remarks> On read, data are copied to ensure reader use can be concurrent. </remarks>
    internal class MccPeakDataReader : Common.Readers.DataReader
    {
        #region Static members

        /// <summary>
        /// One logger shared by every instance of this reader, named after the class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(MccPeakDataReader));

        #endregion

        #region Instance fields

        /// <summary>
        /// Null until TryInitialize succeeds; GetUsedData passes it to GetData as it stands, so
        /// reading before initialization hands on a null socket.
        /// </summary>
        private IXnpSocket? _xnpSocket;
        private readonly MccPeakDataParser _dataParser;
        private readonly ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice _device;

        #endregion

        #region Properties

        /// <summary>
        /// The Name property returns the kind of device/measured entity served by this driver
        /// </summary>
        public override string Name => Constants.Reader.Names.MeasurementMccPeakData;

        /// <inheritdoc />
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataParser.DataEntityControllers;

        /// <inheritdoc />
        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.MccPeakDataClassId;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MccPeakDataReader"/> class.
        /// </summary>
        /// <param name="device">
        /// The device/Module.
        /// </param>
        /// <param name="dataRate">
        /// The data refresh rate, i.e. the rate at which the driver should invoke the device to update its data.
        /// </param>
        /// <param name="dataProviderEntityControllersProvider">
        /// The entity controllers.
        /// </param>
        public MccPeakDataReader(ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        : base(device, dataRate)
        {
            // The parser owns the entity controllers exposed by AvailableEntityControllers, so it
            // must exist before InitializeEntityControllerEvents runs.
            _dataParser = new MccPeakDataParser(device, dataProviderEntityControllersProvider);
            _device = device;

            // Must follow creation of _dataParser, because the controllers it hooks come from the
            // parser.
            InitializeEntityControllerEvents();
        }

        #endregion

        #region Instance methods

        /// <inheritdoc />
        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // Only ArgumentNullException is caught; any other failure from the base call, the
            // description request or the parser leaves this method by exception rather than
            // returning false.
            try
            {
                // Rejecting a null socket before the base call keeps the base from being
                // initialized with nothing to talk to.
                _xnpSocket = socket ?? throw new ArgumentNullException(nameof(socket));

                base.TryInitialize(socket, startTime, dataTimestampSetter);

                // Get all measured quantities from hardware
                var dataDescription = GetPacketDescription.Execute(socket, Xmc16DataClassId.MccPeakDataClassId, _device.Name);

                // The parser needs the description from the card before CreateItems can turn
                // response sections into items.
                _dataParser.Initialize(dataDescription, dataTimestampSetter);

                _logger.Trace($"Sent/Received Gdi ReadDataDescription on the network {dataDescription}");

                // Always true when reached; failures surface as exceptions, never as a false
                // result.
                return true;
            }
            catch (ArgumentNullException exception)
            {
                // A null socket, or a null thrown from inside the base or parser, ends up rethrown
                // as InvalidOperationException with the original kept as inner exception.
                throw new InvalidOperationException("Constructor should never be given a null data provider.", exception);
            }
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
        /// Reads the specified data for a device
        /// </summary>
        /// <param name="allData">
        /// 'true' if all data should be read regardless whether they are used or not.
        /// </param>
        /// <param name="deviceToServerConversionOffset">
        /// The conversion used to convert the obtained device time into the server time (device time minus offset time). 
        /// </param>
        /// <param name="logDriverMissedDataInWarning">Indicates whether the transfer of software unavailable data in the driver should be logged in a warning or an info.</param>
        /// <param name="dataAvailability">Not supported for Mcc Peak Reader; must be empty.</param>
        /// <returns></returns>

        protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Callers must pass no DataAvailability; any value is refused rather than ignored.
            if (dataAvailability.Length>0)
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
                var responses = GetData(_xnpSocket, Xmc16DataClassId.MccPeakDataClassId, 0, new List<DateTime>(), Device.Name);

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
                            _logger.Error(e, "Failed to read data for module '{0}'", Device.Name);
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
