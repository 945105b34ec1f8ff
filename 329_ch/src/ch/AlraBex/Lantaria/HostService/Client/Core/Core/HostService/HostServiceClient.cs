/*
 * Manages a client connection to one discovered host service node. The constructor records the
 * node's advertised interface version, endpoints, host and whether it is local, and subscribes to
 * the node's endpoint changes. Connect picks the first responding endpoint and then either creates
 * a connection or points the existing one at the new endpoint. Status changes from that connection
 * are forwarded as ConnectionStateChanged. Feature providers are built lazily over the current
 * connection, and Disconnect disposes them together with the connection. Endpoint-change
 * notifications pick the endpoint again and raise Updated when it moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Discovery;
using ch.AlraBex.Lantaria.Discovery.CustomBonjour;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.Main;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
/// <summary>
/// Event data that carries only an identifier string; it can be created only inside this assembly.
/// </summary>
public class LanneNoBrowserEventArgs : EventArgs
{
    public string Identifier { get; }

    internal LanneNoBrowserEventArgs(string identifier)
    {
        Identifier = identifier;
    }
}

public class HostServiceClient : IConnectableObject<HostServiceClient>
{
    #region --Field--

    /// <summary>
    /// Upper bound on how long TrySearchHostService waits for the discovery lookup to resolve the
    /// service.
    /// </summary>
    private static readonly TimeSpan _readDiscoveryTimeout = TimeSpan.FromSeconds(15);
    /// <summary>
    /// Version this client speaks; IsVersionCompatible compares it with the version the remote node
    /// advertises.
    /// </summary>
    private readonly Version _interfaceCurrentVersion = CommunicationConstants.CurrentHostServiceVersion;
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HostServiceClient));

    private LanneNoNetworkNodeService _networkNodeService;
    /// <summary>
    /// Endpoints advertised by the node. They are replaced on each resolution and on each
    /// endpoint-change notification, and GetFirstRespondingEndPoint probes them.
    /// </summary>
    private IEnumerable<IPEndPoint> _endPoints;
    /// <summary>
    /// Endpoint the connection currently uses, or null until TryConnect or OnEndPointsChanged first
    /// picks one. Equals against it decides whether the endpoint has moved.
    /// </summary>
    private IPEndPoint _chosenEndpoint;

    /// <summary>
    /// Interface version from discovery; while it is null the client counts as incompatible.
    /// </summary>
    private Version _remoteDiscoveryVersion;
    /// <summary>
    /// Set by HandleServerResolved, which the constructor calls; no member here sets it back to
    /// false.
    /// </summary>
    private bool _isResolved = false;

    private LicensingProvider _licensingProvider;
    private ModbusServerManagementProvider _modbusServerManagementProvider;
    private OpcServerManagementProvider _opcServerManagementProvider;
    private ServerManagementProvider _serverManagementProvider;
    /// <summary>
    /// Null until CreateNewClientConnection runs and again after DisposeClientConnection; while it
    /// is null, ConnectionState reports Disconnected.
    /// </summary>
    private ClientConnection<IHostServiceMainService> _clientConnection;

    /// <summary>
    /// Rebuilt by every Initialize and set to null by ClearProviders, so Version's fallback and
    /// CheckConnection's Hello only work while a connection has been set up.
    /// </summary>
    private HostServiceMainServiceProvider _hostServiceMainServiceProvider;

    #endregion

    #region --Events--

    public event EventHandler<HostServiceClient, EventArgs> Updated;
    public event EventHandler<HostServiceClient, EventArgs<ConnectedObjectConnectionState>> ConnectionStateChanged;

    #endregion

    #region --Properties--

    public string Identifier { get; }

    public Host Host { get; private set; } = Host.UnknownHost;

    public bool IsLocal { get; private set; }

    /// <summary>
    /// Maps the connection's three statuses one to one onto the public state; any other status
    /// value throws.
    /// </summary>
    public ConnectedObjectConnectionState ConnectionState
    {
        get
        {
            if (_clientConnection == null)
            {
                return ConnectedObjectConnectionState.Disconnected;
            }

            return _clientConnection.ConnectionStatus switch
            {
                ConnectionStatus.Disconnected => ConnectedObjectConnectionState.Disconnected,
                ConnectionStatus.Connected => ConnectedObjectConnectionState.Connected,
                ConnectionStatus.Recovering => ConnectedObjectConnectionState.Recovering,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }

    public bool IsConnected => _clientConnection?.ConnectionStatus == ConnectionStatus.Connected;

    /// <summary>
    /// Compatible when the major versions match and the remote minor is at least ours. For example,
    /// a local 2.3 accepts a remote 2.3 or 2.5 but rejects 2.2 and 3.0.
    /// </summary>
    public bool IsVersionCompatible
    {
        get
        {
            if (_remoteDiscoveryVersion == null)
            {
                return false;
            }

            return _remoteDiscoveryVersion.Major == _interfaceCurrentVersion.Major &&
                   _remoteDiscoveryVersion.Minor >= _interfaceCurrentVersion.Minor;
        }
    }

    /// <summary>
    /// Prefers the version string from discovery. Only when that is null or empty does it ask the
    /// main service provider, and it yields null if there is no such provider.
    /// </summary>
    public string Version
    {
        get
        {
            return !string.IsNullOrEmpty(_networkNodeService.SoftwareVersion)
                ? _networkNodeService.SoftwareVersion
                : _hostServiceMainServiceProvider?.GetInformalVersion();
        }
    }

    /// <summary>
    /// Created on first read over whatever connection exists at that moment, then cached until
    /// Initialize or ClearProviders drops it.
    /// </summary>
    public ILicensingProvider LicensingProvider
    {
        get
        {
            _licensingProvider ??= new LicensingProvider(_clientConnection);
            return _licensingProvider;
        }
    }

    public IModbusServerManagementProvider ModbusServerManagementProvider
    {
        get
        {
            _modbusServerManagementProvider ??= new ModbusServerManagementProvider(_clientConnection);
            return _modbusServerManagementProvider;
        }
    }

    public IOpcServerManagementProvider OpcServerManagementProvider
    {
        get
        {
            _opcServerManagementProvider ??= new OpcServerManagementProvider(_clientConnection);
            return _opcServerManagementProvider;
        }
    }

    /// <summary>
    /// Unlike the other providers, this returns null rather than building one over a null
    /// connection, unless one is already cached.
    /// </summary>
    public IServerManagementProvider ServerManagementProvider
    {
        get
        {
            if (_serverManagementProvider == null && _clientConnection == null)
            {
                return null;
            }
            _serverManagementProvider ??= new ServerManagementProvider(_clientConnection);
            return _serverManagementProvider;
        }
    }

    #endregion

    #region --Constructors--

    /// <summary>
    /// Both arguments are required. The node is processed at once, so a new client already has
    /// endpoints and is listening for their changes before Connect is called.
    /// </summary>
    public HostServiceClient(string identifier, LanneNoNetworkNodeService networkNodeService)
    {
        Identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
        _networkNodeService = networkNodeService ?? throw new ArgumentNullException(nameof(networkNodeService));

        HandleServerResolved(networkNodeService);
    }

    #endregion

    #region --PublicMethods--

    /// <summary>
    /// Returns false without any remote call when versions don't match. Otherwise a Hello round
    /// trip decides, and any exception, including one from a main provider that is null, counts as
    /// unreachable.
    /// </summary>
    public bool CheckConnection()
    {
        if (!IsVersionCompatible)
        {
            return false;
        }

        try
        {
            _hostServiceMainServiceProvider.Hello();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public bool IsReachable()
    {
        return CheckConnection();
    }

    /// <summary>
    /// Acts only from Disconnected; when Connected or Recovering it just logs. Each failure path
    /// raises ConnectionStateChanged with Disconnected, so listeners learn the outcome even though
    /// no connection status changed.
    /// </summary>
    public void Connect()
    {
        if (ConnectionState == ConnectedObjectConnectionState.Disconnected)
        {
            if (!_isResolved)
            {
                if (!ResolveInternally())
                {
                    ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Disconnected));
                    return;
                }

            }
            if (!TryConnect())
            {
                ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Disconnected));
                return;
            }
        }
        else
        {
            _logger.Debug("Will not connect because host is already connecting or already connected");
        }
    }

    /// <summary>
    /// Stops reacting to endpoint changes first, then disposes the providers while the connection
    /// still exists, then disposes the connection. A failure while clearing providers is logged and
    /// does not stop the connection from being disposed.
    /// </summary>
    public void Disconnect()
    {
        UnSubscribeFromOnEndPointsChanged();

        try
        {
            ClearProviders();
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to clear content providers");
        }

        DisposeClientConnection();
    }

    /// <summary>
    /// Lets outside code raise Updated on this client's behalf.
    /// </summary>
    public void HandleUpdated()
    {
        Updated?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region --Misc Methods (Private)--

    /// <summary>
    /// On success the freshly discovered node replaces the stored one, and its endpoints, version
    /// and host are taken over.
    /// </summary>
    private bool ResolveInternally()
    {
        if (TrySearchHostService(Identifier, out var service))
        {
            HandleServerResolved(service);
            return true;
        }

        else
        {
            return false;
        }
    }

    /// <summary>
    /// Wraps the identifier in a discovery node identifier and asks a provider to resolve the host
    /// service type within the timeout. The provider is disposed when the method returns.
    /// </summary>
    private bool TrySearchHostService(string identifier, out LanneNoNetworkNodeService hostServiceNetworkNodeService)
    {
        var customBonjourHostServiceNodeIdentifier = new CustomBonjourHostServiceNodeIdentifier(identifier);
        using var provider = new LanneNoNetworkNodeProvider();
        if (provider.TryResolveService(customBonjourHostServiceNodeIdentifier, LantariaServerNetworkNode.ServiceType, _readDiscoveryTimeout,
                                       out hostServiceNetworkNodeService))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Also used for resolutions after construction; each call attaches OnEndPointsChanged to the
    /// node it is given.
    /// </summary>
    private void HandleServerResolved(LanneNoNetworkNodeService service)
    {
        _networkNodeService = service;
        _remoteDiscoveryVersion = _networkNodeService.InterfaceVersion;
        _endPoints = _networkNodeService.EndPoints;
        _networkNodeService.EndPointsChanged += OnEndPointsChanged;

        Host = Host.GetHost(_networkNodeService);

        _logger.Debug($"Resolved HostService Identifier: {Identifier}, Endpoints: {string.Join(", ", _endPoints)}");

        // IsLocal is true if at least one advertised address is a local IP; an empty endpoint list
        // gives false.
        IsLocal = _endPoints.Any(ep => NetworkUtility.IsLocalIP(ep.Address));

        _isResolved = true;
    }

    /// <summary>
    /// Returns false when no endpoints are known, when none responds, or when probing throws. A
    /// changed endpoint redirects an existing connection or creates a new one, and an unchanged
    /// endpoint creates a connection only if none exists. An unchanged endpoint with a live
    /// connection does nothing but still returns true.
    /// </summary>
    private bool TryConnect()
    {
        if (_endPoints == null)
        {
            _logger.Debug("Trying to connect but no EndPoints were resolved before.");
            return false;
        }

        try
        {
            // The current choice is passed as a hint to the probe; a null result means no endpoint
            // answered.
            var newEndpoint = _endPoints?.GetFirstRespondingEndPoint(_chosenEndpoint);
            if (newEndpoint == null)
            {
                _logger.Debug($"Could not connect to any of the Endpoints (" + string.Join(", ", _endPoints) + ")");
                return false;
            }

            if (!Equals(newEndpoint, _chosenEndpoint))
            {
                _chosenEndpoint = newEndpoint;

                if (_clientConnection != null)
                {
                    _logger.Information($"New Endpoint Found ({_chosenEndpoint} of the Endpoints (" + string.Join(", ", _endPoints) + "). Inform current ClientConnection.");
                    InformClientConnectionEndpointChange(_chosenEndpoint);
                }
                else
                {
                    _logger.Information($"New Endpoint Found ({_chosenEndpoint} of the Endpoints (" + string.Join(", ", _endPoints) + "). Create new ClientConnection.");
                    CreateNewClientConnection(_chosenEndpoint);
                }
            }
            else if (_clientConnection == null)
            {
                _logger.Information($"New Endpoint Found ({_chosenEndpoint} of the Endpoints (" + string.Join(", ", _endPoints) + "). Create new ClientConnection.");
                CreateNewClientConnection(_chosenEndpoint);
            }

            return true;
        }
        catch (Exception)
        {
            _logger.Error($"Tried to connect to HostService {Identifier} but could not connect to any of the adresses, it is most likely offline");
            return false;
        }
    }

    /// <summary>
    /// Only one connection may exist at a time, so this throws if one is already set. The status
    /// handler is attached before Initialize so that status changes raised while the connection
    /// initializes reach ConnectionStateChanged.
    /// </summary>
    private void CreateNewClientConnection(IPEndPoint endpoint)
    {
        if (_clientConnection != null)
        {
            throw new InvalidOperationException("An HostServiceClient is already active. Dispose the old HostServiceClient first before trying to create a new one.");
        }

        _clientConnection = new ClientConnection<IHostServiceMainService>(endpoint.Address, (ushort)endpoint.Port, CommunicationConstants.CERTIFICATE_CN);
        _clientConnection.ConnectionStatusChanged += HandleClientConnectionStatusChanged;
        Initialize();
        _logger.Debug("Created new ClientConnection for Host {Host}", Host.LocalHost);
    }

    /// <summary>
    /// Drops the cached providers so later property reads build them over the new connection. It
    /// creates the main service provider, then starts the connection, and callers must set
    /// _clientConnection before calling it.
    /// </summary>
    protected void Initialize()
    {
        _licensingProvider = null;
        _modbusServerManagementProvider = null;
        _opcServerManagementProvider = null;
        _serverManagementProvider = null;

        _hostServiceMainServiceProvider = new HostServiceMainServiceProvider(_clientConnection, this);

        _clientConnection.InitializeConnection();
    }

    private void InformClientConnectionEndpointChange(IPEndPoint endpoint)
    {
        _clientConnection?.HandleEndPointChange(endpoint);
    }

    #endregion

    #region --Misc Methods (Protected)--

    /// <summary>
    /// Only the new status (Data2) matters; it is forwarded as the matching public state, and an
    /// unknown value throws.
    /// </summary>
    private void HandleClientConnectionStatusChanged(object sender, EventArgs<ConnectionStatus, ConnectionStatus> e)
    {
        switch (e.Data2)
        {
            case ConnectionStatus.Disconnected:
                ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Disconnected));
                break;
            case ConnectionStatus.Connected:
                ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Connected));
                break;
            case ConnectionStatus.Recovering:
                ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Recovering));
                break;
            default:
                throw new ArgumentOutOfRangeException();

        }
    }

    /// <summary>
    /// Disposes each cached provider in its own try block so that one failure doesn't block the
    /// rest, nulling each one. It then clears the connection's services without disposing the
    /// connection itself.
    /// </summary>
    private void ClearProviders()
    {
        if (_serverManagementProvider != null)
        {
            try
            {
                _serverManagementProvider.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to dispose ServerManagementProvider");
            }

            _serverManagementProvider = null;
        }

        if (_opcServerManagementProvider != null)
        {
            try
            {
                _opcServerManagementProvider.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to dispose OpcServerManagementProvider");
            }

            _opcServerManagementProvider = null;
        }

        if (_modbusServerManagementProvider != null)
        {
            try
            {
                _modbusServerManagementProvider.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to dispose ModbusServerManagementProvider");
            }

            _modbusServerManagementProvider = null;
        }

        if (_licensingProvider != null)
        {
            try
            {
                _licensingProvider.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to dispose LicensingProvider");
            }

            _licensingProvider = null;
        }

        if (_clientConnection != null)
        {
            try
            {
                _clientConnection.ClearServices();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to dispose Hostservice ClientConnection");
            }
        }

        _hostServiceMainServiceProvider = null;
    }
    /// <summary>
    /// Unhooks the status handler before disposing, so status changes raised during disposal are
    /// not forwarded as ConnectionStateChanged.
    /// </summary>
    private void DisposeClientConnection()
    {
        if (_clientConnection != null)
        {
            _clientConnection.ConnectionStatusChanged -= HandleClientConnectionStatusChanged;
            _clientConnection?.Dispose();
            _clientConnection = null;
        }
    }

    #endregion

    #region --EventHandling--

    /// <summary>
    /// Refreshes the host and endpoints from the stored node. An empty list leaves the current
    /// endpoint choice untouched.
    /// </summary>
    private void OnEndPointsChanged(INetworkNodeService sender, EventArgs args)
    {
        Host = Host.GetHost(_networkNodeService);

        _endPoints = _networkNodeService.EndPoints;

        if (!_endPoints.Any())
        {
            _logger.Debug($"No endpoints found in updated list, skip updating providers");
            return;
        }

        _logger.Debug($"Updated list of endpoints for hostservice client: " + string.Join(", ", _endPoints.Select(e => e?.Address?.ToString())));

        // Probes only if the node reports itself reachable, and without a preferred hint. The
        // pattern variable holds the responding IPEndPoint, not a provider.
        if (_networkNodeService.IsReachable() && _endPoints.GetFirstRespondingEndPoint(null) is { } hostServiceMainServiceProvider)
        {
            if (!Equals(hostServiceMainServiceProvider, _chosenEndpoint))
            {
                _chosenEndpoint = hostServiceMainServiceProvider;
                _logger.Debug($"Host Service EndPoints changed, new main provider Endpoint: {hostServiceMainServiceProvider.Address}");

                // Has no effect when no connection exists; the new endpoint is still stored for
                // the next TryConnect.
                InformClientConnectionEndpointChange(hostServiceMainServiceProvider);

                Updated?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Detaches from the stored node only, which is the one most recently passed to
    /// HandleServerResolved.
    /// </summary>
    private void UnSubscribeFromOnEndPointsChanged()
    {
        _networkNodeService.EndPointsChanged -= OnEndPointsChanged;
    }

    #endregion
}
}
