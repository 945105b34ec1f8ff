/*
 * Serial-line variant of the ModbusServer base class. It accepts only devices configured as
 * ISerialModbusDevice and builds a Modbus master over a SerialPort opened with that
 * configuration's port settings. TryCreateServerAndInitializeCommunication signals failure by
 * returning false with a null master rather than throwing. HandleDeviceDisconnection adds a log
 * line after the base handling. The remaining overrides declare that requests are not run in
 * parallel and that the minimum update interval is zero.
 */
using System;
using System.IO.Ports;

using Modbus.Device;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal sealed class ModbusSerialSlaveAccess : ch.AlraBex.Lantaria.Driver.Modbus.ModbusServer
    {
        private static readonly Logger _logger
            = LoggerProvider.GetLogger(typeof(ModbusSerialSlaveAccess));

        /// <summary>
        /// Replaced on each call to TryCreateServerAndInitializeCommunication; the master created
        /// there reads and writes through this port.
        /// </summary>
        private SerialPort _port;
        private readonly ISerialModbusDevice _configuration;


        public ModbusSerialSlaveAccess(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(configuration, serverInstanceName, alarmEvaluatorFactoryService)
        {
            // The as cast yields null for any other device type, so the check below rejects such
            // devices with NotSupportedException.
            _configuration = configuration as ISerialModbusDevice;

            if (_configuration == null)
            {
                throw new NotSupportedException(Name +
                                                " works with Modbus hardware devices of type " + nameof(ISerialModbusDevice) + ". Current device type: " + configuration.DeviceType.Name + ". About the hardware which should be configured as Modbus device, please check: ISerialModbusDevice");
            }
        }


        /// <summary>
        /// Reported as false to the base class, so requests to this device are not issued in
        /// parallel over the one serial port.
        /// </summary>
        public override bool SupportsParallelsRequests
        {
            get
            {
                return false;
            }
        }


        public override TimeSpan DefaultMinimumUpdateRate
        {
            get
            {
                return TimeSpan.Zero;
            }
        }


        public override string Name
        {
            get
            {
                return "Modbus Serial Driver";
            }
        }


        /// <summary>
        /// Starts at zero and may be changed only by this class or its base.
        /// </summary>
        public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;


        protected override bool TryCreateServerAndInitializeCommunication(out IModbusMaster server)
        {
            try
            {
                // Port settings are copied from the device configuration. The read and write
                // timeouts are 2500 ms, so an unanswered request fails after that time instead of
                // blocking.
                _port = new SerialPort(_configuration.MasterSerialConnection.PortName)
                {
                    BaudRate = _configuration.MasterSerialConnection.BaudRate,
                    DataBits = _configuration.MasterSerialConnection.DataBits,
                    Parity = _configuration.MasterSerialConnection.Parity,
                    StopBits = _configuration.MasterSerialConnection.StopBits,
                    Handshake = _configuration.MasterSerialConnection.HandShake,
                    ReadTimeout = 2500,
                    WriteTimeout = 2500
                };

                // Open throws if the port is missing or already in use; the catch below turns that
                // into a false return.
                _port.Open();


                // RTU and ASCII are the two serial framings handled; each has its own master
                // factory working over the same open port.
                switch (_configuration.MasterSerialConnection.SerialTransmissionMode)
                {
                    case SerialTransmissionMode.Rtu:
                        server = ModbusSerialMaster.CreateRtu(_port);
                        _logger.Debug("The communication of driver {0} with device {1} on port {2} has been established.", Name, Device.Name, _configuration.MasterSerialConnection.PortName);
                        return true;

                    case SerialTransmissionMode.Ascii:
                        server = ModbusSerialMaster.CreateAscii(_port);
                        _logger.Debug("The communication of driver {0} with device {1} on port {2} has been established.", Name, Device.Name, _configuration.MasterSerialConnection.PortName);
                        return true;

                    default:
                        // Any other transmission mode is logged as an error and reported as
                        // failure with no master.
                        _logger.Error("The configuration of driver {0} contains the unsupported serial transmission mode {1}.", Name, _configuration.MasterSerialConnection.SerialTransmissionMode);
                        server = null;
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup, including those from the master factories, is logged
                // and reported as failure instead of propagating.
                _logger.Error(ex);
                server = null;
                return false;
            }
        }


        protected override void HandleDeviceDisconnection()
        {
            // The base handling runs first, and only then is the reconnection message logged.
            base.HandleDeviceDisconnection();

            _logger.Information(Name + ": after communication error with device " + Device.Name + ". The communication to the device will be reestablished.");
        }
    }
}
