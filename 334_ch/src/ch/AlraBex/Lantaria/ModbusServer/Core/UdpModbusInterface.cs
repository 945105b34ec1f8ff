using Modbus.Device;
using System;
using System.Net.Sockets;
using System.Threading;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary> Represent the UDP Modbus Interface</summary>
    public class UdpModbusInterface : IModbusInterface
    {
        #region Private Fields

        private ModbusDataStorage _modbusDataStorage;

        private ModbusUdpSlave _modbusSlave;

        private UdpClient _udpClient;

        /// <summary> Is true if the interface is started</summary>
        private bool _isStarted;

        private CancellationTokenSource _cancellationTokenSource;
        private bool _communicationMonitoringEnabled;
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(UdpModbusInterface));
        #endregion Private Fields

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
                    throw new ArgumentNullException(nameof(DataStorage));
                }
                else
                {
                    _modbusDataStorage = value;
                }
            }
        }

        /// <summary> Gets the interface configuration.</summary>
        public global::ch.AlraBex.Lantaria.ModbusServer.NetworkInterface InterfaceConfiguration { get; private set; }

        /// <summary> Gets or sets a value indicating whether [communication monitoring enabled].</summary>
        public bool CommunicationMonitoringEnabled
        {
            get => _communicationMonitoringEnabled;
            set
            {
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
                    _modbusSlave.ModbusSlaveRequestReceived -= OnModbusSlaveRequestReceived;
                }
                _communicationMonitoringEnabled = value;
            }
        }
       #endregion Public Properties

        #region Public Constructors

        /// <summary> Initializes a new instance of the <see cref="UdpModbusInterface"/> class. </summary>
        /// <param name="interfaceConfiguration"> The network interface configuration wich contains the interface specifications. </param>
        /// <param name="modbusDataStorage"> All data wich is stored on the server. </param>
        /// <exception cref="System.ArgumentNullException">throws if interfaceConfiguration or modbusDataStorage is null</exception>
        public UdpModbusInterface(global::ch.AlraBex.Lantaria.ModbusServer.NetworkInterface interfaceConfiguration, ModbusDataStorage modbusDataStorage)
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
            Description = string.Format(Properties.Resources.Interfaces_UdpInterface_Description, interfaceConfiguration.Name, interfaceConfiguration.UnitId, interfaceConfiguration.Port);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary> Starts this instance.</summary>
        /// <exception cref="System.InvalidOperationException">If Start is called although the socket listens</exception>
        public void Start()
        {
            if (!_isStarted)
            {
                // The flag is set after the socket is bound, so a failed bind leaves the
                // instance stopped.
                // The client binds only the configured port on all local addresses; the configured
                // address is not used.
                _udpClient = new UdpClient(InterfaceConfiguration.Port);
                _isStarted = true;
                _modbusSlave = ModbusUdpSlave.CreateUdp(_udpClient);
                _modbusSlave.DataStore = DataStorage.DataStore;
                if (_communicationMonitoringEnabled)
                {
                    _modbusSlave.ModbusSlaveRequestReceived += OnModbusSlaveRequestReceived;
                }
                _cancellationTokenSource = new CancellationTokenSource();
                // Listening runs on its own thread because the slave's Listen call blocks until
                // cancelled.
                var thread = new Threading.MonitoredThread(Listen, $"ListenerUdp", false);
                thread.Thread.Start();
                _modbusSlave.ModbusSlaveConnectionRequestReceived += OnModbusSlaveConnectionRequestReceived;
                _modbusSlave.ModbusSlaveDisconnectionReceived += OnModbusSlaveDisconnectionReceived;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary> Stops this instance.</summary>
        /// <exception cref="System.InvalidOperationException">If Stop is called although the interface is not listening</exception>
        public void Stop()
        {
            if (_isStarted)
            {
                _isStarted = false;
                // Cancel comes before the socket is disposed, so the listener first gets the
                // signal to stop.
                _cancellationTokenSource.Cancel();
                // The token source is disposed right after cancelling; a new one is created on
                // each Start.
                _cancellationTokenSource.Dispose();
                _udpClient.Dispose();
 
                _modbusSlave.ModbusSlaveConnectionRequestReceived -= OnModbusSlaveConnectionRequestReceived;
                _modbusSlave.ModbusSlaveDisconnectionReceived -= OnModbusSlaveDisconnectionReceived;
                _modbusSlave.Dispose();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary> Stop the udp interface</summary>
        public void Dispose()
        {
            // Only the socket is closed here; the slave, token source and event handlers are left
            // as they are.
            _udpClient?.Close();
        }

        #endregion Public Methods

        /// <summary>Triggers the On UDP ModbusDataRequestReceived Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ModbusSlaveRequestEventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveRequestReceived(object sender, ModbusSlaveRequestEventArgs e)
        {
            DataRequestReceived?.Invoke(this, new EventArgs<CommunicationMonitoringEvent>(new CommunicationMonitoringEvent(Description, DateTime.UtcNow, e.Message.FunctionCode, e.Message.MessageFrame, e.Message.ProtocolDataUnit)));
        }

        /// <summary>Triggers the On UDP Modbus Disconnect Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveDisconnectionReceived(object sender, EventArgs e)
        {
            DisconnectionReceived?.Invoke(this, new EventArgs<string>("OnModbusSlaveDisconnectionReceived"));
        }

        /// <summary>Triggers the On UDP Modbus Connection Request Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveConnectionRequestReceived(object sender, EventArgs e)
        {
            ConnectionRequestReceived?.Invoke(this, new EventArgs<string>("OnModbusSlaveConnectionRequestReceived"));
        }

        /// <summary> Listens in a thread if incomming data from clients exists</summary>
        private void Listen()
        {
            try
            {
                // This call blocks until the token is cancelled or the socket is closed by Stop.
                _modbusSlave.Listen(_cancellationTokenSource.Token);
            }
            catch (ThreadInterruptedException)
            {
                _logger.Debug("Exiting udp listener for {0}", Description);
            }
        }
    }
}
