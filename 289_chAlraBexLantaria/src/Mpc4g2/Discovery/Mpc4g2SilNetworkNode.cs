/*
 * Represents one discovered device as a network node that groups Bonjour services into three
 * slots: main, auxiliary TCP and system-configuration UDP. Each added service is routed into its
 * slot by its concrete type. The first service fixes the node's identifier and serial number, and
 * every later service must carry an equal identifier. Adding or removing a service raises the
 * availability-changed notification. The provider uses the static service-type GUIDs at the end to
 * pick the Bonjour factory for a requested slot.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour;
using System;
using System.Collections.Generic;
using Mpc4g2Resources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery;

public class Mpc4g2SilNetworkNode : NetworkNode, IMpc4g2NetworkNode

{
  #region Fields

  private INetworkNodeIdentifier _identifier;
  /// <summary>
  /// Filled once in the constructor, in the order main, auxiliary TCP, system-configuration UDP;
  /// the slots themselves are never replaced.
  /// </summary>
  private readonly List<INetworkNodeService> _networkNodeServices = new();

  private string _serialNumber;

  private readonly Mpc4g2SilNetworkNodeService _mainService;

  private readonly Mpc4g2SilNetworkNodeService _auxiliaryTcpService;

  private readonly Mpc4g2SilNetworkNodeService _sysConfigUdpService;

  #endregion

  #region Constructors

  /// <summary>
  /// The three slots are created and listed before the first service is added, so AddService has a
  /// slot to route into. A null service, an unsupported service type or an unsupported identifier
  /// throws, so the node is not built without an identifier.
  /// </summary>
  internal Mpc4g2SilNetworkNode(INetworkService service)

  {
    _mainService = new Mpc4g2SilNetworkNodeService();

    _auxiliaryTcpService = new Mpc4g2SilNetworkNodeService();

    _sysConfigUdpService = new Mpc4g2SilNetworkNodeService();

    _networkNodeServices.Add(_mainService);

    _networkNodeServices.Add(_auxiliaryTcpService);

    _networkNodeServices.Add(_sysConfigUdpService);

    AddService(service);
  }

  #endregion

  #region Overrides of NetworkNode

  public override INetworkNodeIdentifier Identifier
  {
    get { return _identifier; }
  }

  public override string NodeName

  {
    get { return Mpc4g2Resources.Mpc4g2Sil_Name; }
  }

  public override IEnumerable<INetworkNodeService> NetworkNodeServices
  {
    // ToArray returns a copy, so callers cannot change the node's slot list.
    get { return _networkNodeServices.ToArray(); }
  }

  public override string SerialNumber
  {
    get { return _serialNumber; }
  }

  public IMpc4g2NetworkNodeService MainService
  {
    get { return _mainService; }
  }

  public IMpc4g2NetworkNodeService AuxiliaryTcpService
  {
    get { return _auxiliaryTcpService; }
  }

  public IMpc4g2NetworkNodeService SysConfigUdpService
  {
    get { return _sysConfigUdpService; }
  }

  #endregion

  #region Overrides of NetworkNode

  /// <inheritdoc />
  public override void AddService(INetworkService service)

  {
    // The null case comes first because the default case calls GetType on the service.
    switch (service)

    {
      case null:

        throw new ArgumentNullException(nameof(service));

      case SilMainXnpBonjourService:

        _mainService.AddService(service);

        break;

      case SilAuxiliaryTcpXnpBonjourNetworkService:

        _auxiliaryTcpService.AddService(service);

        break;

      case SilSysConfigUdpXnpBonjourNetworkService:

        _sysConfigUdpService.AddService(service);

        break;
      default:

        throw new ArgumentException(service.GetType().Name, nameof(service));
    }

    // Runs after the service is already in its slot. If the identifier check throws, the service
    // stays there and no availability notification is raised.
    UpdateIdentifier(service);
    InvokeServiceAvailabilityChanged();
  }

  /// <inheritdoc />
  public override void RemoveService(INetworkService service)
  {
    switch (service)
    {
      case SilMainXnpBonjourService:
        _mainService.RemoveService(service);
        break;
      case SilAuxiliaryTcpXnpBonjourNetworkService:
        _auxiliaryTcpService.RemoveService(service);
        break;
      case SilSysConfigUdpXnpBonjourNetworkService:
        _sysConfigUdpService.RemoveService(service);
        break;
      default:
        throw new ArgumentException(service.GetType().Name, nameof(service));
    }

    // Removal leaves the identifier and serial number as they were set.
    InvokeServiceAvailabilityChanged();
  }

  #endregion

  #region Private methods

  /// <summary>
  /// The first call stores the identifier and serial number; later calls only compare. Equality on
  /// the identifier compares serial numbers, so with a first service for serial "A", a later "A"
  /// passes and a later "B" throws a mismatch.
  /// </summary>
  private void UpdateIdentifier(INetworkService service)
  {
    if (Identifier == null)
    {
      if (service.NodeIdentifier is Mpc4g2SilNetworkNodeIdentifier serialNumberIdentifier)
      {
        _identifier = service.NodeIdentifier;

        _serialNumber = serialNumberIdentifier.SerialNumber;
      }
      else
      {
        throw new ArgumentException("Unsupported network node identifier.", nameof(service));
      }
    }
    else if (!Identifier.Equals(service.NodeIdentifier))
    {
      throw new ArgumentException("Network node identifier mismatch.", nameof(service));
    }
  }

  #endregion Private methods

  /// <summary>
  /// Compared with Equals in the provider's factory lookup; each GUID selects one of the three
  /// Bonjour factories.
  /// </summary>
  public static NetworkNodeServiceType MainServiceType { get; }
    = new(new Guid("{B45DCE35-9C8C-4F2F-B7D7-AB78AC59BAA3}"));

  public static NetworkNodeServiceType SysConfigUdpServiceType { get; }
    = new(new Guid("{6EDC8FB2-F008-4EAB-8964-5B5C6A3F923D}"));

  public static NetworkNodeServiceType AuxiliaryTcpServiceType { get; }
    = new(new Guid("{E3055C32-F30B-429C-B6A4-2E1DB6BBB33C}"));
}
