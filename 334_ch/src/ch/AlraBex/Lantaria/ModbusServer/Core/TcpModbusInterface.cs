using Modbus.Device;
using System;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary> Represents a tcp/ip modbus interface</summary>
    public class TcpModbusInterface : IModbusInterface
    {
        #region Private Fields

        private readonly TcpListener m_slaveTcpListener;

        private readonly ModbusTcpSlave m_modbusSlave;

        private ModbusDataStorage m_modbusDataStorage;

        /// <summary> shows the current state </summary>
        private bool m_isStarted;

        private bool m_communicationMonitoringEnabled;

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
            get => m_modbusDataStorage;
            set
            {
                if (value is null)
                {
                    throw new ArgumentNullException(nameof(DataStorage));
                }
                else
                {
                    m_modbusDataStorage = value;
                }
            }
        }

        /// <summary> Gets the interface configuration. Is readonly because no interface copying is necessary.</summary>
        public global::ch.AlraBex.Lantaria.ModbusServer.NetworkInterface InterfaceConfiguration {get;}

        /// <summary> Gets or sets a value indicating whether [communication monitoring enabled].</summary>
        public bool CommunicationMonitoringEnabled
        {
            get => m_communicationMonitoringEnabled;
            set
            {
                // This follows the same subscription rule as the serial interface, but here the
                // slave exists from construction, so the property can be set before Start.
                if (!m_communicationMonitoringEnabled && value)
                {
                    m_modbusSlave.ModbusSlaveRequestReceived += OnModbusSlaveRequestReceived;
                }
                else if (m_communicationMonitoringEnabled && !value)
                {
                    m_modbusSlave.ModbusSlaveRequestReceived -= OnModbusSlaveRequestReceived;
                }
               
                m_communicationMonitoringEnabled = value;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary> Creates a new instance of the <see cref="TcpModbusInterface"/> class. </summary>
        /// <param name="interfaceConfiguration"> The network interface configuration wich contains the interface specifications. </param>
        /// <param name="modbusDataStorage"> All data wich is stored on the server. </param>
        public TcpModbusInterface(global::ch.AlraBex.Lantaria.ModbusServer.NetworkInterface interfaceConfiguration, ModbusDataStorage modbusDataStorage)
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
            Description = string.Format(Properties.Resources.Interfaces_TcpInterface_Description, interfaceConfiguration.Name, interfaceConfiguration.UnitId, interfaceConfiguration.Port);
            // The listener is created once in the constructor, so Start and Stop reuse the same
            // listener and address.
            m_slaveTcpListener = new TcpListener(InterfaceConfiguration.Address, InterfaceConfiguration.Port);
            m_modbusSlave = ModbusTcpSlave.CreateTcp(InterfaceConfiguration.UnitId, m_slaveTcpListener);
            // The slave is bound to the shared store of the storage given at construction.
            m_modbusSlave.DataStore = DataStorage.DataStore;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>Starts this instance.</summary>
        /// <exception cref="System.InvalidOperationException">If Start is called although the socket listens</exception>
        public void Start()
        {
            if (!m_isStarted)
            {
                // The listener must be started before the slave begins accepting clients on it.
                m_slaveTcpListener.Start();
                m_modbusSlave.Listen();

                m_modbusSlave.ModbusSlaveConnectionRequestReceived += OnModbusSlaveConnectionRequestReceived;
                m_modbusSlave.ModbusSlaveDisconnectionReceived += OnModbusSlaveDisconnectionReceived;
                // The flag is set last here, so if starting fails the instance stays stopped and
                // Start can be tried again.
                m_isStarted = true;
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
            if (m_isStarted)
            {
                m_modbusSlave.ModbusSlaveConnectionRequestReceived -= OnModbusSlaveConnectionRequestReceived;
                m_modbusSlave.ModbusSlaveDisconnectionReceived -= OnModbusSlaveDisconnectionReceived;
                // Stopping the listener ends accepting new clients; the slave itself is released
                // only in Dispose.
                m_slaveTcpListener.Stop();
                m_isStarted = false;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>Stops the modbus server</summary>
        public void Dispose()
        {
            // Dispose runs whether or not the interface was started, and does not use the started
            // flag.
            m_modbusSlave.Dispose();
            m_slaveTcpListener.Stop();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>Triggers the On TCP ModbusDataRequestReceived Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ModbusSlaveRequestEventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveRequestReceived(object sender, ModbusSlaveRequestEventArgs e)
        {
            DataRequestReceived?.Invoke(this, new EventArgs<CommunicationMonitoringEvent>(new CommunicationMonitoringEvent(Description, DateTime.UtcNow, e.Message.FunctionCode, e.Message.MessageFrame, e.Message.ProtocolDataUnit)));
        }

        /// <summary>Triggers the On TCP Modbus Disconnect Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveDisconnectionReceived(object sender, EventArgs e)
        {
            // The event text is the string form of the library's event arguments, unlike the fixed
            // text used by UDP and serial.
            DisconnectionReceived?.Invoke(this, new EventArgs<string>(e.ToString()));
        }

        /// <summary>Triggers the On TCP Modbus Connection Request Event.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnModbusSlaveConnectionRequestReceived(object sender, EventArgs e)
        {
            ConnectionRequestReceived?.Invoke(this, new EventArgs<string>(e.ToString()));
        }

        #endregion Private Methods
    }
}
