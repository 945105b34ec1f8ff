/*
 * Opens a serial port with the configured line settings and wraps it in a Modbus master that uses
 * RTU or ASCII framing. The constructor accepts only a serial Modbus server configuration and
 * throws NotSupportedException for any other device type, so the stored configuration is non-null
 * from then on. TryCreateServerAndInitializeCommunication reports failure by returning false with
 * a null master instead of throwing. The driver declares that it does not support parallel
 * requests.
 */
using System;
using System.IO.Ports;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

using Modbus.Device;

namespace ch.AlraBex.Modbus.Common
{
    internal sealed class SerialModbusDriver : ch.AlraBex.Lantaria.Driver.Modbus.ModbusServer
    {
        /// <summary>
        /// Reports false here, whereas the TCP driver reports true.
        /// </summary>
        public override bool SupportsParallelsRequests => false;

        public override TimeSpan DefaultMinimumUpdateRate => TimeSpan.Zero;

        public override string Name => nameof(Modbus);

        public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;

        private SerialPort _port;
        private readonly ISerialModbusServer _configuration;
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("");

        public SerialModbusDriver(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService) : base(configuration, serverInstanceName, alarmEvaluatorFactoryService)
        {
            // The as-cast gives null for any other configuration type, and the check below turns
            // that into an exception naming the actual device type.
            _configuration = configuration as ISerialModbusServer;
            if (_configuration == null)
            {
                throw new NotSupportedException(Name + " cannot be created because specified configuration is of type " + configuration.DeviceType.Name + ", not " + typeof(ISerialModbusServer).Name);
            }
        }

        protected override bool TryCreateServerAndInitializeCommunication(out IModbusMaster server)
        {
            try
            {
                // Read and write timeouts are fixed at 2500 ms here, while the TCP driver takes
                // its timeout from configuration.
                _port = new SerialPort(_configuration.PortName)
                {
                    BaudRate = _configuration.BaudRate,
                    DataBits = _configuration.DataBits,
                    Parity = _configuration.Parity,
                    StopBits = _configuration.StopBits,
                    ReadTimeout = 2500,
                    WriteTimeout = 2500
                };
                // The port is opened before the master is created, so an open failure (missing
                // port, port in use) throws into the catch below and yields false.
                _port.Open();

                // Only the two listed encodings produce a master.
                switch (_configuration.Encoding)
                {
                    case SerialModbusEncoding.Rtu:
                        server = ModbusSerialMaster.CreateRtu(_port);
                        _logger.Debug(Name + " created for device " + _configuration.Name + " on " + _configuration.PortName, Array.Empty<object>());
                        return true;

                    case SerialModbusEncoding.Ascii:
                        server = ModbusSerialMaster.CreateAscii(_port);
                        _logger.Debug(Name + " created for device " + _configuration.Name + " on " + _configuration.PortName, Array.Empty<object>());
                        return true;

                    // Any other encoding value is logged as an error and reported as failure with
                    // a null master.
                    default:
                        _logger.Error(string.Format("Unknown {0} data encoding {1}", Name, 0), _configuration.Encoding);
                        server = null;
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the port, opening it or creating the master is
                // logged at error level and turned into a false result.
                _logger.Error(ex);
                server = null;
                return false;
            }
        }
    }
}
