using Modbus.Device;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary> Represents a serial modbus interface</summary>
    public class SerialModbusInterface : IModbusInterface
    {
        private bool _communicationMonitoringEnabled;

        private ModbusDataStorage _modbusDataStorage;

        private ModbusSerialSlave _modbusSlave;

        private bool _isStarted;

        private CancellationTokenSource _cancellationTokenSource;

        private SerialPort _port;

        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(SerialModbusInterface));

        #region Public Events

        /// <summary> invokes the DataRequestReceived Event </summary>
        public event ConnectionMonitoringHandler DataRequestReceived;

        /// <summary> invokes the ConnectionRequestReceived Event </summary>
        public event InterfaceRequestReceiverHandler ConnectionRequestReceived;

        /// <summary> invokes the DisconnectionReceived Event </summary>
        public event InterfaceRequestReceiverHandler DisconnectionReceived;

        #endregion Public Events

        #region Public Properties

        /// <summary> Gets the description. </summary>
        public string Description { get; private set; }

        /// <summary> Gets or sets the data storage. </summary>
        public ModbusDataStorage DataStorage
        {
            get => _modbusDataStorage;
            set
            {
                if (value is null)
                {
                    throw new ArgumentNullException("Serial Interface data storage null");
                }
                else
                {
                    _modbusDataStorage = value;
                }
            }
        }

        /// <summary> Gets the interface configuration wic contains the port name</summary>
        public global::ch.AlraBex.Lantaria.ModbusServer.SerialInterface InterfaceConfiguration { get; private set; }

        /// <summary> Gets or sets a value indicating whether [communication monitoring enabled].</summary>
        public bool CommunicationMonitoringEnabled
        {
            get => _communicationMonitoringEnabled;

            set
            {
                // The handler is attached only on a false-to-true change, so setting true twice
                // never subscribes it twice.
                if (!_communicationMonitoringEnabled && value)
                {
                    // The slave is created only in Start, which subscribes the handler when
                    // monitoring is enabled before Start.
                    if (_modbusSlave != null)
                    {
                        _modbusSlave.ModbusSlaveRequestReceived += OnModbusSlaveRequestReceived;
                    }
                }
                else if (_communicationMonitoringEnabled && !value && _modbusSlave != null)
                {
                    // The handler is detached only on a true-to-false change.
                    _modbusSlave.ModbusSlaveRequestReceived -= OnModbusSlaveRequestReceived;
                }
                _communicationMonitoringEnabled = value;
            }
        }
        #endregion Public Properties

        #region Public Constructors

        /// <summary> Initializes a new instance of the <see cref="SerialModbusInterface"/> class. </summary>
        /// <param name="interfaceConfiguration"> The network interface configuration wich contains the interface specifications. </param>
        /// <param name="modbusDataStorage"> All data wich is stored on the server. </param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public SerialModbusInterface(global::ch.AlraBex.Lantaria.ModbusServer.SerialInterface interfaceConfiguration, ModbusDataStorage modbusDataStorage)
        {
            if (interfaceConfiguration is null)
            {
                throw new ArgumentNullException(nameof(interfaceConfiguration));
            }

            if (modbusDataStorage is null)
            {
                throw new ArgumentNullException(nameof(modbusDataStorage));
            }

            InterfaceConfiguration = interfaceConfiguration;
            DataStorage = modbusDataStorage;
            Description = string.Format(Properties.Resources.Interfaces_SerialInterface_Description, interfaceConfiguration.Name, interfaceConfiguration.UnitId, interfaceConfiguration.PortName);
        }
        #endregion Public Constructors

        #region Public Methods

        /// <summary>Starts this instance.</summary>
        /// <exception cref="System.InvalidOperationException">If Start is called although the socket listens</exception>
        public void Start()
        {
            if (!_isStarted)
            {
                // The flag is set before the port is opened and is reset if opening fails.
                _isStarted = true;

                // Port name, baud rate, parity, data bits and stop bits all come straight from the
                // configuration.
                _port = new SerialPort(InterfaceConfiguration.PortName, InterfaceConfiguration.BaudRate, InterfaceConfiguration.Parity, InterfaceConfiguration.DataBits, InterfaceConfiguration.StopBits);
                switch (InterfaceConfiguration.TransmissionMode)
                {
                    case global::ch.AlraBex.Lantaria.SerialTransmissionMode.Ascii:
                        _modbusSlave = ModbusSerialSlave.CreateAscii(InterfaceConfiguration.UnitId, _port);
                        break;

                    case global::ch.AlraBex.Lantaria.SerialTransmissionMode.Rtu:
                        _modbusSlave = ModbusSerialSlave.CreateRtu(InterfaceConfiguration.UnitId, _port);
                        break;

                    default:
                        throw new NotImplementedException();
                }
                // The slave reads and writes the shared store, so data written through the storage
                // is served on this port.
                _modbusSlave.DataStore = DataStorage.DataStore;
                if (_communicationMonitoringEnabled)
                {
                    _modbusSlave.ModbusSlaveRequestReceived += OnModbusSlaveRequestReceived;
                }
                // The port is opened before the listener thread starts, so Listen never runs on a
                // closed port.
                try
                {
                    _port.Open();
                }
                catch
                {
                    _modbusSlave.Dispose();
                    _port.Dispose();
                    _isStarted = false;
                    throw;
                }
                _cancellationTokenSource = new CancellationTokenSource();
                var thread = new Threading.MonitoredThread(Listen, "ListenerComPort", false);
                thread.Thread.Start();
                // Connection and disconnection handlers are attached after the thread starts, so
                // events raised before this point are missed.
                _modbusSlave.ModbusSlaveConnectionRequestReceived += OnModbusSlaveConnectionRequestReceived;
                _modbusSlave.ModbusSlaveDisconnectionReceived += OnModbusSlaveDisconnectionReceived;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary> Stops this instance</summary>
        /// <exception cref="System.InvalidOperationException">If is called when the Server is not started</exception>
        public void Stop()
        {
            if (_isStarted)
            {
                _isStarted = false;
                // Cancelling first lets the listener thread leave Listen before the slave and port
                // are released.
                _cancellationTokenSource.Cancel();
                _modbusSlave.ModbusSlaveConnectionRequestReceived -= OnModbusSlaveConnectionRequestReceived;
                _modbusSlave.ModbusSlaveDisconnectionReceived -= OnModbusSlaveDisconnectionReceived;
                // The slave is disposed before the port is closed, so it stops using the port
                // first.
                _modbusSlave.Dispose();
                _port.Close();
                _port.Dispose();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary> Stop the serial interface</summary>
        public void Dispose()
        {
            // Disposing an instance that was never started does nothing, so it never throws
            // InvalidOperationException.
            if (_isStarted)
            {
                Stop();
            }
        }

        #endregion Public Methods

        /// <summary>Triggers the On Serial ModbusDataRequestReceived Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ModbusSlaveRequestEventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveRequestReceived(object sender, ModbusSlaveRequestEventArgs e)
        {
            // Times are taken in UTC when the request is handled, not when the frame arrived.
            DataRequestReceived?.Invoke(this, new EventArgs<CommunicationMonitoringEvent>(new CommunicationMonitoringEvent(Description, DateTime.UtcNow, e.Message.FunctionCode, e.Message.MessageFrame, e.Message.ProtocolDataUnit)));
        }

        /// <summary>Triggers the On Serial Modbus Disconnect Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveDisconnectionReceived(object sender, EventArgs e)
        {
            DisconnectionReceived?.Invoke(this, new EventArgs<string>("OnModbusSlaveDisconnectionReceived"));
        }

        /// <summary>Triggers the On Serial Modbus Connection Request Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveConnectionRequestReceived(object sender, EventArgs e)
        {
            ConnectionRequestReceived?.Invoke(this, new EventArgs<string>("OnModbusSlaveConnectionRequestReceived"));
        }

        /// <summary> listens in a thread if incoming data from client exists</summary>
        private void Listen()
        {
            try
            {
                // This call blocks until the token is cancelled; it runs on the separate thread
                // started in Start.
                _modbusSlave.Listen(_cancellationTokenSource.Token);
            }
            catch (ThreadInterruptedException)
            {
                // Only a thread interruption is caught here; any other exception ends the thread
                // unhandled.
                _logger.Debug("Exiting WiFi listener for server {0}", Description);
            }
        }
    }
}
