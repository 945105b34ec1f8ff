/*
 * Discovers devices over Bonjour and resolves single services of known devices. One browser is
 * shared by both paths. Discovery starts and stops it for three factories, and each discovered XNP
 * Bonjour service becomes a new node. The resolve methods check the requested type and identifier,
 * pick the factory for the requested service type, derive the Bonjour service name from the
 * identifier and wrap any hit in a fresh node service. Disposing the provider disposes the
 * browser.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery;

public class Mpc4g2SilNetworkNodeProvider : NetworkNodeProvider<IMpc4g2NetworkNode>
{
  #region Fields

  /// <summary>
  /// Shared by discovery and by every resolve call; created in the constructor and disposed in
  /// Dispose.
  /// </summary>
  private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

  #endregion

  #region Constructors

  public Mpc4g2SilNetworkNodeProvider()
  {
    _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
  }

  #endregion

  #region Properties

  public static Guid Identifier { get; } = new("{2DAE2B89-2E9E-4588-97CA-430E41B18EF5}");

  /// <summary>
  ///   This value is needed to be compatible with LANTARIA, where id = 12288 for the Mpclv_Controller.
  /// </summary>
  public static uint DeviceId
  {
    // A fixed device id kept compatible with LANTARIA, where the controller uses 12288.
    get { return 12288; }
  }

  #endregion

  #region Overrides of ANetworkNodeProvider

  protected override INetworkServiceBrowser ServiceBrowser
  {
    get { return _bonjourNetworkNodeBrowser; }
  }

  protected override NetworkNodeServiceType MainServiceType
  {
    get { return Mpc4g2SilNetworkNode.MainServiceType; }
  }

  public override Guid NetworkNodeProviderIdentifier
  {
    get { return Identifier; }
  }

  public override Guid CompatibleNetworkNodeType
  {
    get { return Mpc4g2SilNetworkNodeIdentifier.Mpc4g2NetworkNodeType; }
  }

  /// <summary>
  /// Waits at most cardResolvingTimeout for the named service, then reports the result through the
  /// out parameter.
  /// </summary>
  public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
                                                              NetworkNodeServiceType nodeServiceType,
                                                              TimeSpan cardResolvingTimeout,
                                                              out TNetworkNodeService service)
  /*
    Mpc4g2_node services are resolved using the corresponding XNP service type and service name.
  */
  {
    // The requested type must be Mpc4g2SilNetworkNodeService or a type it derives from or
    // implements, such as IMpc4g2NetworkNodeService. That guarantee is what lets the cast through
    // object below succeed.
    if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(Mpc4g2SilNetworkNodeService)))
    {
      throw new ArgumentException("Unsupported network node service type.");
    }

    if (nodeServiceIdentifier is not Mpc4g2SilNetworkNodeIdentifier mpc4g2NodeIdentifier)
    {
      throw new ArgumentException("Unsupported network node identifier.", nameof(nodeServiceIdentifier));
    }

    // Throws NotSupportedException for an unknown service type before the browser is used.
    var bonjourServiceFactory = GetBonjourServiceFactory(nodeServiceType);

    // The Bonjour service name is derived from the identifier and searched only among services the
    // chosen factory produces.
    if (_bonjourNetworkNodeBrowser.TryResolveService(bonjourServiceFactory,
                                                     Mpc4g2SilXnpBonjourService.CreateServiceName(
                                                       mpc4g2NodeIdentifier), cardResolvingTimeout, out var tcpService))
    {
      // A new wrapper holding just the resolved service; it is not the slot object of any
      // discovered node.
      var mpc4g2NetworkNodeService = new Mpc4g2SilNetworkNodeService();
      mpc4g2NetworkNodeService.AddService(tcpService);
      service = (TNetworkNodeService)(object)mpc4g2NetworkNodeService;
      return true;
    }

    // On failure the out value is default, which is null for reference types.
    service = default;
    return false;
  }

  /// <summary>
  /// Same steps as the timeout overload, but the wait is ended by the cancellation token instead.
  /// </summary>
  public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
                                                              NetworkNodeServiceType nodeServiceType,
                                                              CancellationToken cancellationToken,
                                                              out TNetworkNodeService service)
  /*
    Mpc4g2_node services are resolved using the corresponding XNP service type and service name.
  */
  {
    if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(Mpc4g2SilNetworkNodeService)))
    {
      throw new ArgumentException("Unsupported network node service type.");
    }

    if (nodeServiceIdentifier is not Mpc4g2SilNetworkNodeIdentifier mpc4g2NodeIdentifier)
    {
      throw new ArgumentException("Unsupported network node identifier.", nameof(nodeServiceIdentifier));
    }

    var bonjourServiceFactory = GetBonjourServiceFactory(nodeServiceType);

    if (_bonjourNetworkNodeBrowser.TryResolveService(bonjourServiceFactory,
                                                     Mpc4g2SilXnpBonjourService.CreateServiceName(
                                                       mpc4g2NodeIdentifier),
                                                     cancellationToken, out var tcpService))
    {
      var mpc4g2NetworkNodeService = new Mpc4g2SilNetworkNodeService();
      mpc4g2NetworkNodeService.AddService(tcpService);
      service = (TNetworkNodeService)(object)mpc4g2NetworkNodeService;
      return true;
    }

    service = default;
    return false;
  }

  /// <summary>
  /// Resolves many nodes with one browser call. The result holds an entry for every requested
  /// identifier, and the entry is default when nothing was found.
  /// </summary>
  public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(
    IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType,
    CancellationToken cancellationToken)
  {
    if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(Mpc4g2SilNetworkNodeService)))
    {
      throw new ArgumentException("Unsupported network node service type.");
    }

    // Checked for all identifiers before any work, so one foreign identifier rejects the whole
    // batch.
    if (nodeServiceIdentifiers.Any(n => n is not Mpc4g2SilNetworkNodeIdentifier))
    {
      throw new ArgumentException("Unsupported network node identifier.", nameof(nodeServiceIdentifiers));
    }

    var bonjourServiceFactory = GetBonjourServiceFactory(nodeServiceType);

    // ToDictionary throws if two identifiers are equal, that is, if they share a serial number.
    var serviceNames = nodeServiceIdentifiers.ToDictionary(n => n, n => Mpc4g2SilXnpBonjourService.CreateServiceName(
                                                                    (Mpc4g2SilNetworkNodeIdentifier)n));


    // The browser result is keyed by service name, which is why the name map is kept to translate
    // names back to identifiers.
    var resolvedBonjourServices = _bonjourNetworkNodeBrowser.ResolveServices(bonjourServiceFactory,
                                                                             serviceNames.Values, cancellationToken);

    var resolvedNetworkServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();
    foreach (var nodeIdentifier in serviceNames)
    {
      // A missing key and a null value are treated alike. Asking for serials X and Y when only X
      // answers yields X mapped to a service and Y mapped to default.
      if (resolvedBonjourServices.ContainsKey(nodeIdentifier.Value) &&
          resolvedBonjourServices[nodeIdentifier.Value] != null)
      {
        var mpc4g2NetworkNodeService = new Mpc4g2SilNetworkNodeService();
        mpc4g2NetworkNodeService.AddService(resolvedBonjourServices[nodeIdentifier.Value]);

        resolvedNetworkServices[nodeIdentifier.Key] = (TNetworkNodeService)(object)mpc4g2NetworkNodeService;
      }
      else
      {
        resolvedNetworkServices[nodeIdentifier.Key] = default;
      }
    }

    return resolvedNetworkServices;
  }

  #endregion

  #region IDisposable Members

  /// <inheritdoc />
  public override void Dispose()
  {
    _bonjourNetworkNodeBrowser.Dispose();
  }

  #endregion IDisposable Members

  #region Overrides of NetworkNodeProvider

  /// <summary>
  /// Only XNP Bonjour services produce a node. The node constructor still throws if the service is
  /// not one of the three routed subtypes or carries another identifier type.
  /// </summary>
  protected override bool TryCreateNode(INetworkService service, out IMpc4g2NetworkNode networkNode)
  {
    if (service is Mpc4g2SilXnpBonjourService)

    {
      networkNode = new Mpc4g2SilNetworkNode(service);

      return true;
    }

    networkNode = null;

    return false;
  }

  /// <summary>
  /// All three factories are started, so services of every slot kind are discovered.
  /// </summary>
  protected override void OnStartingDiscovery()
  {
    _bonjourNetworkNodeBrowser.Start(Mpc4g2SilMainXnpBonjourServiceFactory.Instance);

    _bonjourNetworkNodeBrowser.Start(Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory.Instance);

    _bonjourNetworkNodeBrowser.Start(Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory.Instance);
  }

  /// <summary>
  /// Stops the same three factories that OnStartingDiscovery started.
  /// </summary>
  protected override void OnStoppingDiscovery()
  {
    _bonjourNetworkNodeBrowser.Stop(Mpc4g2SilMainXnpBonjourServiceFactory.Instance);

    _bonjourNetworkNodeBrowser.Stop(Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory.Instance);

    _bonjourNetworkNodeBrowser.Stop(Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory.Instance);
  }

  #endregion Overrides of NetworkNodeProvider

  #region Private methods

  /// <summary>
  /// Maps each of the node's three static service types to its factory by Equals. Any other value
  /// throws NotSupportedException, and the resolve methods pass that on to their callers.
  /// </summary>
  private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType)
  {
    BonjourServiceFactory bonjourServiceFactory;
    if (nodeServiceType.Equals(Mpc4g2SilNetworkNode.MainServiceType))
    {
      bonjourServiceFactory = Mpc4g2SilMainXnpBonjourServiceFactory.Instance;
    }
    else if (nodeServiceType.Equals(Mpc4g2SilNetworkNode.SysConfigUdpServiceType))
    {
      bonjourServiceFactory = Mpc4g2SilSysConfigUdpXnpBonjourNetworkServiceFactory.Instance;
    }
    else if (nodeServiceType.Equals(Mpc4g2SilNetworkNode.AuxiliaryTcpServiceType))
    {
      bonjourServiceFactory = Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory.Instance;
    }
    else
    {
      throw new NotSupportedException();
    }

    return bonjourServiceFactory;
  }

  #endregion
}
