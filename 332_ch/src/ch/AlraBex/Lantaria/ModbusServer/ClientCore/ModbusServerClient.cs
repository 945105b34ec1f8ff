using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Represents a view on a Modbus Server instance
    /// </summary>
    public class ModbusServerClient
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///   The end point.
        /// </summary>
        private IPEndPoint m_endPoint;

        /// <summary>
        ///   The is resolved.
        /// </summary>
        private bool m_isResolved;

        /// <summary>
        ///   The configuration provider.
        /// </summary>
        private ConfigurationProvider m_configurationProvider;

        /// <summary>
        ///   The communication monitoring provider.
        /// </summary>
        private CommunicationMonitoringProvider m_communicationMonitoringProvider;

        /// <summary>
        ///   The server instance name.
        /// </summary>
        private string m_instanceName;

        /// <summary>
        ///   Updated event
        /// </summary>
        public event EventHandler<ModbusServerClient, EventArgs> Updated;

        /// <summary>
        ///   Connection lost event
        /// </summary>
        public event EventHandler<ModbusServerClient, EventArgs> ConnectionLost;

        /// <summary>
        ///   Connection recovered event
        /// </summary>
        public event EventHandler<ModbusServerClient, EventArgs> ConnectionRecovered;

        /// <summary>
        ///   Gets the Modbus server identifier.
        /// </summary>
        /// <value>The Modbus server identifier.</value>
        public SpecifiedModbusServerIdentifier Identifier { get; }

        /// <summary>
        ///   Describes the host( <see cref="Host"/> ) is local or not
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is local; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocal { get; private set; }

        /// <summary>
        ///   Gets a value describing the way, the <see cref="ModbusServerClient"/> is connected to <see cref = "SpecifiedModbusServerIdentifier.AddressOrHostName" /> and <see cref = "SpecifiedModbusServerIdentifier.Port" />.
        /// </summary>
        /// <value>The state of the connection.</value>
        public ConnectedObjectConnectionState ConnectionState
        {
            get
            {
                // Before Connect has created a connection, and after Disconnect has disposed it,
                // the client counts as disconnected.
                if (m_clientConnection == null)
                {
                    return ConnectedObjectConnectionState.Disconnected;
                }

                // Each transport status maps one to one onto a connection state; a status value
                // added later without a case here throws instead of being reported silently.
                switch (m_clientConnection.ConnectionStatus)
                {
                    case ConnectionStatus.Disconnected:
                        return ConnectedObjectConnectionState.Disconnected;
                    case ConnectionStatus.Connected:
                        return ConnectedObjectConnectionState.Connected;
                    case ConnectionStatus.Recovering:
                        return ConnectedObjectConnectionState.Recovering;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the <see cref="ModbusServerClient"/> is connected to <see cref = "SpecifiedModbusServerIdentifier.AddressOrHostName" /> and <see cref = "SpecifiedModbusServerIdentifier.Port" />.
        /// </summary>
        /// <value>The connection.</value>
        public bool IsConnected => m_clientConnection?.ConnectionStatus == ConnectionStatus.Connected;

        /// <summary>
        ///   The instance name
        /// </summary>
        public virtual string InstanceName
        {
            get
            {
                // A null cache means the name has not been fetched yet. Until a main provider
                // exists, the name given in the identifier is returned and is not cached, so a
                // later call can still fetch the name from the server.
                if (m_instanceName == null)
                {
                    if (m_modbusServerMainService == null)
                    {
                        return Identifier.InstanceName;
                    }

                    // This is a blocking server call; the result is cached for the life of this
                    // object, including across Disconnect.
                    m_instanceName = m_modbusServerMainService.GetInstanceName();
                }

                return m_instanceName;
            }
        }

        /// <summary>
        ///   Manages the connection
        /// </summary>
        private ClientConnection<IModbusServerMainService> m_clientConnection;

        /// <summary>
        ///   Provider to access services in the modbus server.
        /// </summary>
        private ModbusServerMainProvider m_modbusServerMainService;

        /// <summary>
        ///   is set to <c>UnknownHost</c> initially
        /// </summary>
        /// <value>The host.</value>
        public Host Host { get; private set; } = Host.UnknownHost;

        /// <summary>
        ///   Gets the configuration provider.
        /// </summary>
        /// <value>The configuration provider.</value>
        public IConfigurationProvider ConfigurationProvider
        {
            // The provider is created lazily on the current connection. Initialize and
            // ClearProviders set it back to null so that it gets rebuilt for a new connection.
            get { return m_configurationProvider ??= new ConfigurationProvider(m_clientConnection); }
        }

        /// <summary>
        ///   Gets the communication monitoring provider.
        /// </summary>
        /// <value>The communication monitoring provider.</value>
        public ICommunicationMonitoringProvider CommunicationMonitoringProvider
        {
            get { return m_communicationMonitoringProvider ??= new CommunicationMonitoringProvider(m_clientConnection); }
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModbusServerClient" /> class.
        /// </summary>
        /// <param name="identifier">The Modbus server's specified identifier.</param>
        public ModbusServerClient(SpecifiedModbusServerIdentifier identifier)
        {
            Identifier = identifier;
        }

        /// <summary>
        ///   Connects the client to the remote server.
        /// </summary>
        public void Connect()
        {
            // Connect returns without acting while the state is Connected or Recovering,
            // so calling it twice never creates a second connection.
            if (ConnectionState != ConnectedObjectConnectionState.Disconnected)
            {
                // Already connected => Get out of here
                _logger.Debug("Connect called for an already connected ModbusServerClient object");
                return;
            }
            // Resolution runs only once; after that, later connects reuse the cached endpoint. If
            // resolution throws (the address is not IPv4), the exception goes to the caller and
            // ConnectionLost is not raised.
            if ((m_isResolved || ResolveInternally()) && TryConnect())
            {
                return;
            }
            // This is reached only when TryConnect returns false, so subscribers see a failed
            // first connect the same way as a dropped connection.
            ConnectionLost?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///   Disconnects the client from the remote server.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Providers are cleared before the connection is disposed, so they can still
                // unsubscribe through a live connection. A failure here is logged so that the
                // connection is still disposed.
                ClearProviders();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error during clearing providers ");
            }

            DisposeClientConnection();
        }

        /// <summary>
        ///   Indicates that something has been updated and dispatches the node changed event
        /// </summary>
        public void HandleUpdated()
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///   Tries to connect this instance.
        ///   Succeeds also if even a connection can't be established (for instance, because the Core is not running)
        /// </summary>
        /// <returns><c>true</c> if the connect was successful, <c>false</c> otherwise.</returns>
        private bool TryConnect()
        {
            try
            {
                // An existing connection is kept and only pointed at the endpoint again; a new
                // connection, and its status handler, is created only when there is none.
                if (m_clientConnection != null)
                {
                    _logger.Debug($"Connecting with '{m_endPoint}' using active connection.");
                    InformClientConnectionEndpointChange(m_endPoint);
                }
                else
                {
                    _logger.Debug($"Connecting with '{m_endPoint}' by creating a new connection.");
                    CreateNewClientConnection(m_endPoint);
                }
            }
            catch (Exception)
            {
                _logger.Error($"Connecting failed for Modbus Server address '{m_endPoint}'.");
                return false;
            }

            return true;
        }

        /// <summary>
        ///   Resolves the hostname.
        /// </summary>
        private bool ResolveInternally()
        {
            //Already resolved, return true.
            if (m_isResolved)
            {
                return true;
            }

            //Check if the hostname is a really IP address. If not, we should not connect to localhost.
            //NOTE: Test it first, because Dns.Resolve of an empty string will give back the local hosts address
            if (TcpUtil.IsValidIpv4Address(Identifier.AddressOrHostName) == false)
            {
                throw new ArgumentException("The given address or hostname is not a valid IP address ");
            }

            Host = Host.GetHost(Identifier.AddressOrHostName);
            var ipAddress = System.Net.IPAddress.Parse(Identifier.AddressOrHostName);

            m_endPoint = new IPEndPoint(ipAddress, Identifier.Port);
            // The endpoint counts as local when it is a loopback address or matches one of this machine's own addresses.
            IsLocal = System.Net.IPAddress.IsLoopback(ipAddress) || Dns.GetHostAddresses(Dns.GetHostName()).Any(address => address.Equals(ipAddress));
            m_isResolved = true;
            return true;
        }

        /// <summary>
        ///   Creates a new grpc client connection and initializes the providers.
        /// </summary>
        /// <param name="endpoint">The end point.</param>
        private void CreateNewClientConnection(IPEndPoint endpoint)
        {
            if (m_clientConnection != null)
            {
                throw new InvalidOperationException("Grpc ClientConnection already exists !");
            }

            // Port is narrowed to ushort; a port above 65535 wraps around, for example 65536
            // becomes 0.
            m_clientConnection = new ClientConnection<IModbusServerMainService>(endpoint.Address, (ushort)endpoint.Port, "Lantaria.Modbus.Server");
            // This subscription is removed in DisposeClientConnection, which keeps a disposed
            // connection from raising events on this client.
            m_clientConnection.ConnectionStatusChanged += HandleClientConnectionStatusChanged;
            // clientConnection initializes the connection (so you don't have to do it later)
            Initialize();
            _logger.Debug($"ClientConnection created to [{Host.LocalHost}]: ");
        }

        /// <summary>
        ///   Initializes the providers that proxy the services.
        /// </summary>
        protected void Initialize()
        {
            // Cached providers belong to an earlier connection, so they are dropped and rebuilt
            // lazily on the new one.
            m_configurationProvider = null;
            m_communicationMonitoringProvider = null;
            //Initialize all providers from ClientConnection
            m_modbusServerMainService = new ModbusServerMainProvider(m_clientConnection, this);

            // The main provider must exist before the connection is initialized, because update
            // notifications are routed through it.
            m_clientConnection.InitializeConnection();
        }

        /// <summary>
        ///   Sets the new endpoint to the underlying grpc connection
        /// </summary>
        /// <param name="endpoint">The end point.</param>
        private void InformClientConnectionEndpointChange(IPEndPoint endpoint)
        {
            m_clientConnection.HandleEndPointChange(endpoint);
        }

        /// <summary>
        ///   Informs contained node instances that underlying channel state has changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ch.AlraBex.Lantaria.Communication.Client.ConnectionStatus"/> instance containing the event data.</param>
        private void HandleClientConnectionStatusChanged(object? sender, EventArgs<ConnectionStatus, ConnectionStatus> e)
        {
            // Data2 is the new status. An unstable connection is reported as lost, and a return to
            // Connected is reported as recovered.
            switch (e.Data2)
            {
                case ConnectionStatus.Disconnected:
                    ConnectionLost?.Invoke(this, EventArgs.Empty);
                    break;
                case ConnectionStatus.Connected:
                    ConnectionRecovered?.Invoke(this, EventArgs.Empty);
                    break;
                case ConnectionStatus.Recovering:
                    ConnectionLost?.Invoke(this, EventArgs.Empty);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        ///   Clears the providers domain caches.
        /// </summary>
        private void ClearProviders()
        {
            if (m_configurationProvider != null)
            {
                try
                {
                    m_configurationProvider.Dispose();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Lantaria ConfigurationProvider failed with exception on Dispose");
                }

                m_configurationProvider = null;
            }

            if (m_communicationMonitoringProvider != null)
            {
                try
                {
                    m_communicationMonitoringProvider.Dispose();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Modbus Server CommunicationMonitoringProvider failed with exception on Dispose");
                }

                m_communicationMonitoringProvider = null;
            }

            if (m_clientConnection != null)
            {
                try
                {
                    // The connection object is kept and only its services are cleared;
                    // DisposeClientConnection releases the connection itself.
                    m_clientConnection.ClearServices();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Smart error: Clearing services failed");
                }
            }

            m_modbusServerMainService = null;
        }

        /// <summary>
        ///   Disposes the client connection
        /// </summary>
        private void DisposeClientConnection()
        {
            if (m_clientConnection != null)
            {
                m_clientConnection.ConnectionStatusChanged -= HandleClientConnectionStatusChanged;
                m_clientConnection?.Dispose();
                m_clientConnection = null;
            }
        }
    }
}
