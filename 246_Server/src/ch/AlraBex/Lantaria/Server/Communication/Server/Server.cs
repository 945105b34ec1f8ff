/*
 * Hosts the server's gRPC services, advertises them over Bonjour and tracks the IPv4 endpoints
 * clients can reach. Publish first starts the gRPC host to learn the bound port. It then registers
 * the Bonjour service with that port, fills UsedEndPoints and subscribes to address changes.
 * Unpublish undoes these steps: it unregisters Bonjour, disposes the host, detaches the handlers
 * and clears the endpoints. Dispose runs Unpublish.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Grpc.Core.Interceptors;
using Prism.Ioc;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Communication.Host;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.CustomBonjour;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.AccessRights;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.AnalysisParameters;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.Configuration;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.DataManagement;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.Events;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.HistoricalData;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.Infrastructure;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.LiveData;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.ServerInformation;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.ServerManagement;
using ch.AlraBex.Lantaria.Server.Communication.Server.Services.States;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Server.Communication.Server
{
public class Server : IServer, IDisposable
{
    /// <summary>
    /// Each entry pairs a service contract with its implementation type and one
    /// AuthorizationInterceptor built on the shared access rights manager. PublishGrpcServer hands
    /// the whole list to ServiceHost.
    /// </summary>
    public Server (IContainerExtension container, ICoreManager coreManager, IAccessRightsManager accessRightsManager, IEditableServerConfiguration editableServerConfiguration)
    {
        _container = container;

        _coreManager = coreManager ?? throw new ArgumentNullException(nameof(coreManager));
        _editableServerConfiguration = editableServerConfiguration ?? throw new ArgumentNullException(nameof(editableServerConfiguration));

        _servicesToHost = new List<ServiceImplementation>
        {
            new (typeof(IAccessRightsService), typeof(AccessRightsService), new List<Interceptor>{ new AuthorizationInterceptor<AccessRightsService>(accessRightsManager) }),
            new (typeof(IAnalysisParametersService), typeof(AnalysisParametersService), new List<Interceptor>{ new AuthorizationInterceptor<AnalysisParametersService>(accessRightsManager) }),
            new (typeof(IConfigurationService), typeof(ConfigurationService), new List<Interceptor>{ new AuthorizationInterceptor<ConfigurationService>(accessRightsManager) }),
            new (typeof(IDataManagementService), typeof(DataManagementService), new List<Interceptor>{ new AuthorizationInterceptor<DataManagementService>(accessRightsManager) }),
            new (typeof(IEventsService), typeof(EventsService), new List<Interceptor>{ new AuthorizationInterceptor<EventsService>(accessRightsManager) }),
            new (typeof(IHistoricalDataService), typeof(HistoricalDataService), new List<Interceptor>{ new AuthorizationInterceptor<HistoricalDataService>(accessRightsManager) }),
            new (typeof(ILiveDataService), typeof(LiveDataService), new List<Interceptor>{ new AuthorizationInterceptor<LiveDataService>(accessRightsManager) }),
            new (typeof(IServerInformationService), typeof(ServerInformationService), new List<Interceptor>{ new AuthorizationInterceptor<ServerInformationService>(accessRightsManager) }),
            new (typeof(IStatesService), typeof(StatesService), new List<Interceptor>{ new AuthorizationInterceptor<StatesService>(accessRightsManager) }),
            new (typeof(IServerManagementService), typeof(ServerManagementService), new List<Interceptor>{ new AuthorizationInterceptor<ServerManagementService>(accessRightsManager) })
        };
    }

    private readonly IContainerExtension _container;

    private readonly ICoreManager _coreManager;
    private readonly IEditableServerConfiguration _editableServerConfiguration;

    private readonly List<ServiceImplementation> _servicesToHost;

    /// <summary>
    /// Null until Publish and again after Unpublish.
    /// </summary>
    private ServiceHost? _serviceHost;

    private BonjourService? _bonjourService;

    private readonly NetworkInfo _networkInfo = new();

    /// <summary>
    /// Observable so watchers see each add and remove. Every entry uses the bound port, so the list
    /// is only filled after the port is known.
    /// </summary>
    public ObservableCollection<IPEndPoint> UsedEndPoints { get; } = new ();

    /// <summary>
    /// Holds the port actually bound by the gRPC host, zero before the first Publish.
    /// </summary>
    private UInt16 _tcpIpPort;
    public UInt16 UsedPort => _tcpIpPort;

    public void Publish()
    {
        // The port must come first, because the Bonjour registration and every endpoint in
        // UsedEndPoints use it.
        _tcpIpPort = PublishGrpcServer();
        PublishBonjourServer(_tcpIpPort);

        InitializeIPChanges();
    }

    public void Unpublish()
    {
        // The null checks let Unpublish run before any Publish. Clearing the fields makes a second
        // call do nothing to the host or the Bonjour service.
        _bonjourService?.Unregister();
        _bonjourService = null;

        _serviceHost?.Dispose();
        _serviceHost = null;

        _networkInfo.IpAdded -= OnIPAdded;
        _networkInfo.IpRemoved -= OnIPRemoved;
        UsedEndPoints.Clear();
    }

    private void InitializeIPChanges()
    {
        // Seeds the list from the addresses present now. The handlers attached below then keep it
        // current.
        _networkInfo.CurrentAddresses
            .Where(IsValidEndPoint)
            .Select(i => new IPEndPoint(i, _tcpIpPort))
            .ForEach(UsedEndPoints.Add);

        _networkInfo.IpAdded += OnIPAdded;
        _networkInfo.IpRemoved += OnIPRemoved;
    }

    private void OnIPAdded(NetworkInfo sender, IPAddress address)
    {
        if (IsValidEndPoint(address))
        {
            UsedEndPoints.Add(new IPEndPoint(address, _tcpIpPort));
        }
    }

    /// <summary>
    /// IPEndPoint equality compares address and port, so this removes the entry added for that
    /// address. For an address that was filtered out, Remove finds nothing and the list is
    /// unchanged.
    /// </summary>
    private void OnIPRemoved(NetworkInfo sender, IPAddress address)
        => UsedEndPoints.Remove(new IPEndPoint(address, _tcpIpPort));

    private bool IsValidEndPoint(IPAddress address)
        => address.AddressFamily == AddressFamily.InterNetwork &&
           !IPAddress.IsLoopback(address) &&
           (_editableServerConfiguration.NetworkCardIpAddress == GrpcConstants.DEFAULT_USED_NETWORK_CARD_IP_ADDRESS ||
            address.ToString() == _editableServerConfiguration.NetworkCardIpAddress);

    private void PublishBonjourServer (UInt16 tcpIpPort)
    {
        // The node identifier combines the install number with the lower-cased instance name, and
        // the port is the one the gRPC host bound.
        _bonjourService = new BonjourService(new CustomBonjourServerServiceNodeIdentifier(TemporaryUtils.InstallNumber, _coreManager.Configuration.GlobalConfiguration.InstanceName.ToLower()),
                                                CustomBonjourServerServiceFactory.Instance.ServiceType, CustomBonjourServerServiceFactory.Instance.Domain, tcpIpPort);

        // ServerMajor is always "1", formatted with the invariant culture. The other two values
        // come from the running environment and the gRPC constants.
        _bonjourService.Parameters.Add("ServerMajor", 1.ToString(CultureInfo.InvariantCulture));
        _bonjourService.Parameters.Add("ServerCompleteVersion", LantariaEnvironment.Instance.InformationalVersion);
        _bonjourService.Parameters.Add("CommunicationInterfaceVersion", GrpcConstants.SERVER_COMMUNICATION_INTERFACE_VERSION.ToString());

        // Registered only after all parameters are added, so the advertisement carries them.
        _bonjourService.Register();
    }

    private UInt16 PublishGrpcServer ()
    {
        String networkCardIPAddress = _editableServerConfiguration.NetworkCardIpAddress;

        // By default the host starts at 55000 with 20 retries. A fixed port from the configuration
        // allows no retries, so only that port is tried.
        UInt16 tcpIpPort = 55_000;
        UInt16 retryCount = 20;
        if (_editableServerConfiguration.IsTcpIpPortFixed)
        {
            tcpIpPort = _editableServerConfiguration.TcpIpPort;
            retryCount = 0;
        }

        // The PEM text is read inside the using block, so the certificate object is disposed once
        // ServiceHost has been built.
        using (var cert = HostCertificateHelper.GetCertificate(GrpcConstants.SERVER_CERTIFICATE_DISTINGUISHED_NAME))
        {
            _serviceHost = new ServiceHost(networkCardIPAddress, tcpIpPort, retryCount,
                cert.GetPemCertificate(), cert.GetPemPrivateKey(), _container, _servicesToHost);
        }

        // On failure, _serviceHost stays assigned and the exception stops Publish before Bonjour
        // or the endpoint list are touched.
        if (!_serviceHost.TryStartListening(out var usedPort))
        {
            // The sum is computed as an int, so the range stays correct: the default gives 55000
            // to 55020, and a fixed port 50051 gives 50051 to 50051.
            throw new IOException($"Unable to use the calculated TCP/IP port ({tcpIpPort}) or any valid port in the range from {tcpIpPort} to {tcpIpPort + retryCount}.");
        }

        // This is the port actually bound, which may be higher than the starting port after
        // retries.
        return usedPort;
    }

    public void Dispose()
    {
        Unpublish();

        // Unpublish has already detached these handlers, so removing them again leaves the events
        // unchanged.
        _networkInfo.IpAdded -= OnIPAdded;
        _networkInfo.IpRemoved -= OnIPRemoved;
    }
}
}
