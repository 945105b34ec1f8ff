/*
 * Polls the device's state data class and turns it into pairs of state identifier and state value.
 * The constructor builds a validator from the device and the controller provider; it supplies the
 * entity controllers and, once it has read data, the device time and host offset exposed here.
 * TryInitialize must run before GetCurrentStatus: it stores the socket, fetches the state packet
 * description and passes it to the validator. GetCurrentStatus requests state data on channel 0,
 * parses only the last response when its status is 1, and counts the values it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using DeviceReference = ch.AlraBex.Lantaria.Configuration.Xmc.V2.DeviceReference;
using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc.Driver;
using System.Collections.Concurrent;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// This class is dedicated to monitor the states data
    /// </summary>
    public partial class StatusReader : Reader<IEntityController>, IStatusReader
    {
        #region attributes

        /// <summary>
        /// A storage object for usefull XNP methods
        /// </summary>
        private IXnpSocket _socket;

        private readonly IDevice _device;

        /// <summary>
        /// Incremented by the number of state values each successful GetCurrentStatus returns.
        /// </summary>
        private readonly IPerformanceCounter _statusDataItemWrittenPerSecond;

        /// <summary>
        /// Both checks the packet description and reads state sections into values; it is also the
        /// source of the time properties below.
        /// </summary>
        private readonly XmcStatusInfoPacketDescriptionValidator _statusParser; //driver

        public override IEnumerable<IEntityController> AvailableEntityControllers => _statusParser.StateEntityControllers;

        public override String Name => "StatusDataDriverV2";

        /// <summary>
        /// Static, so every StatusReader instance passes this same list as the requested
        /// timestamps.
        /// </summary>
        private static readonly List<DateTime> _dateTime = new List<DateTime>();

        public override XnpReaderType ReaderType => XnpReaderType.StatusReader;

        /// <summary>
        /// Device time taken from the validator's latest read.
        /// </summary>
        public DateTime StatusTime => _statusParser.FpgaTime;

        public TimeSpan DifferenceBetweenDeviceAndHost => _statusParser.DifferenceBetweenDeviceAndHost;

        public Boolean HasTimeInformation => _statusParser.HasTimeInformation;
        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        /// <param name="statusPollingRate"></param>
        /// <param name="dataProviderEntityControllersProvider"></param>
        public StatusReader(IDevice device, TimeSpan statusPollingRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(statusPollingRate)
        {
            _device = device;
            // The validator resolves the state controllers through the provider, and
            // AvailableEntityControllers reads them from it.
            _statusParser = new XmcStatusInfoPacketDescriptionValidator(device, dataProviderEntityControllersProvider);

            // Placed after the validator is built, since AvailableEntityControllers reads from it.
            this.InitializeEntityControllerEvents();

            _statusDataItemWrittenPerSecond = PerformanceCountersHelper.CounterCreator.CreateCounterInstance("XmcStatusDataItemWrittenPerSecond", String.Format(PerformanceCountersHelper.CounterInstanceNamePattern, device.Name));
        }

        #endregion
        #region public methods
        /// <summary>
        /// Initialize the driver Status, this will initialize its parser
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="startTime"></param>
        /// <param name="dataTimestampSetter"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public override Boolean TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // A null socket throws before the base class or the validator is touched.
            _socket = socket ?? throw new ArgumentNullException("socket");

            base.TryInitialize(socket, startTime, dataTimestampSetter);

            // Fetches the state class layout from the device; the validator needs it before Read
            // can parse sections.
            String description = GetPacketDescription.Execute(socket, Xmc16DataClassId.State, _device.Name);

            _statusParser.Initialize(description);

            // Returns true whatever the base call returned; failures appear only as exceptions.
            return true;
        }




        /// <summary>
        /// Return the packets of Status
        /// </summary>
        public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GetCurrentStatus()
        {
            // Uses the same static request helper as the data readers, with the state class and a
            // fixed channel 0.
            IEnumerable<GetDataResponseXmc16Message> responses = DataReader.GetData(_socket, Xmc16DataClassId.State, 0 /*because the channel Id isn't up to the user for a status class */,
                _dateTime, _device.Name);

            // No response or a last status other than 1 gives an empty result; only the last
            // response's sections are parsed.
            if (responses.Any() && responses.Last().StatusId == 1)
            {
                IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> result = this._statusParser.Read(responses.Last().Sections);
                _statusDataItemWrittenPerSecond.IncrementBy(result.Count());

                return result;
            }

            // An empty array rather than null, so callers can enumerate the result directly.
            return new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>[0];
        }


        #endregion

        #region overriden methods

        public override void Dispose()
        {
            base.Dispose();
            _statusDataItemWrittenPerSecond?.Dispose();
        }

        /// <summary>
        /// Not used
        /// </summary>
        protected override void ComputeNewDataRate()
        {
        }


        #endregion

    }
}
