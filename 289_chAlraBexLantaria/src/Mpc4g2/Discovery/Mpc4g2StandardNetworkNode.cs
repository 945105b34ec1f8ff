/*
 * Groups the Bonjour services of one device into a node with three fixed slots: main, auxiliary
 * TCP and system-configuration UDP. The constructor creates the slots and then routes its first
 * service through AddService. AddService sends each service to the slot for its concrete Bonjour
 * type, then sets or checks the node identity, then raises the availability event. The first
 * accepted service fixes the identifier and serial number, and every later service must carry an
 * equal identifier. RemoveService routes the same way but leaves the identity as it is.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery {
    public class Mpc4g2StandardNetworkNode : NetworkNode, IMpc4g2NetworkNode {

        /// <summary>
        /// Holds the three slot services in main, auxiliary TCP, sys-config UDP order; the list is
        /// filled once in the constructor and never changed.
        /// </summary>
        private readonly List<INetworkNodeService> _networkNodeServices = new List<INetworkNodeService>();
        private INetworkNodeIdentifier _identifier;
        private string _serialNumber;
        private readonly Mpc4g2StandardNetworkNodeService _mainService;
        private readonly Mpc4g2StandardNetworkNodeService _auxiliaryTcpService;
        private readonly Mpc4g2StandardNetworkNodeService _sysConfigUdpService;

        /// <summary>
        /// These GUIDs name the three slots; the provider's GetBonjourServiceFactory compares
        /// against them to pick the matching Bonjour factory.
        /// </summary>
        public static NetworkNodeServiceType MainServiceType { get; } = new NetworkNodeServiceType(new Guid("e968dbef-a9f8-4c14-a7af-054ee705bac9"));
        public static NetworkNodeServiceType SysConfigUdpServiceType { get; } = new NetworkNodeServiceType(new Guid("07124138-699a-43c8-92ec-8b46c5b9ce2a"));
        public static NetworkNodeServiceType AuxiliaryTcpServiceType { get; } = new NetworkNodeServiceType(new Guid("bce8af31-6029-4c0e-85ac-28b640c24ae9"));

        public override INetworkNodeIdentifier Identifier {
            get { return _identifier; }
        }

        public override string NodeName {
            get {
                return Localization.Packages.Vm600.Mpc4g2.Mpc4g2Standard_Name;
            }
        }

        public override IEnumerable<INetworkNodeService> NetworkNodeServices {
            get {
                // Returns a copy, so callers cannot add to or remove from the node's slot list.
                return _networkNodeServices.ToArray();
            }
        }

        public override string SerialNumber {
            get {
                return _serialNumber;
            }
        }

        public IMpc4g2NetworkNodeService MainService {
            get { return _mainService; }
        }

        public IMpc4g2NetworkNodeService AuxiliaryTcpService {
            get { return _auxiliaryTcpService; }
        }

        public IMpc4g2NetworkNodeService SysConfigUdpService {
            get { return _sysConfigUdpService; }
        }

        /// <summary>
        /// The slots must exist before AddService runs, because AddService writes into them; a null
        /// service, an unknown service type or a non-MPC4G2 identifier makes construction throw.
        /// </summary>
        internal Mpc4g2StandardNetworkNode(INetworkService service) {
            _mainService = new Mpc4g2StandardNetworkNodeService();
            _auxiliaryTcpService = new Mpc4g2StandardNetworkNodeService();
            _sysConfigUdpService = new Mpc4g2StandardNetworkNodeService();

            _networkNodeServices.Add(_mainService);
            _networkNodeServices.Add(_auxiliaryTcpService);
            _networkNodeServices.Add(_sysConfigUdpService);

            AddService(service);
        }

        /// <summary>
        /// Routing happens first, so a null or unknown service throws before the identifier is
        /// looked at.
        /// </summary>
        public override void AddService(INetworkService service) {
            if (service != null) {
                switch (service) {
                    case Bonjour.Mpc4g2StandardMainXnpBonjourService _:
                        _mainService.AddService(service);
                        break;
                    case Bonjour.Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkService _:
                        _auxiliaryTcpService.AddService(service);
                        break;
                    case Bonjour.Mpc4g2StandardSysConfigUdpXnpBonjourNetworkService _:
                        _sysConfigUdpService.AddService(service);
                        break;
                    default:
                        // Any other service type, including a Bonjour service outside these three
                        // classes, is rejected.
                        throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidValueParameter, nameof(service));
                }
            } else {
                throw new ArgumentNullException(nameof(service));
            }

            // The identity check comes after routing and before the availability event.
            UpdateIdentifier(service);

            InvokeServiceAvailabilityChanged();
        }

        /// <summary>
        /// There is no separate null check: a null service matches none of the type patterns and
        /// ends in the ArgumentException of the default branch.
        /// </summary>
        public override void RemoveService(INetworkService service) {
            switch (service) {
                case Bonjour.Mpc4g2StandardMainXnpBonjourService _:
                    _mainService.RemoveService(service);
                    break;
                case Bonjour.Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkService _:
                    _auxiliaryTcpService.RemoveService(service);
                    break;
                case Bonjour.Mpc4g2StandardSysConfigUdpXnpBonjourNetworkService _:
                    _sysConfigUdpService.RemoveService(service);
                    break;
                default:
                    throw new ArgumentException(Lantaria.Localization.Packages.Network.AddDiscoverySocketCacheParameter_UnknownServiceType, nameof(service));
            }

            InvokeServiceAvailabilityChanged();
        }

        private void UpdateIdentifier(INetworkService service) {
            //This algorithm is not good as several bonjour service could be announced with the same serial Number / nodename and
            //here we would resolve with the first one found. this is quite error prone but cannot really be circumvented.
            if (Identifier == null) {
                // Only an Mpc4g2StandardNetworkNodeIdentifier is accepted for the first service,
                // since its serial number becomes the node's SerialNumber.
                if (service.NodeIdentifier is Mpc4g2StandardNetworkNodeIdentifier mpc4g2Identifier) {
                    _identifier = service.NodeIdentifier;
                    _serialNumber = mpc4g2Identifier.SerialNumber;
                } else {
                    throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidNetworkNodeIdentifier, nameof(service));
                }
            } else {
                // Equality here is by serial number, so a first service with serial "A" admits
                // later services with "A" and a service with "B" throws.
                if (!Identifier.Equals(service.NodeIdentifier)) {
                    throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.NonMatchingNetworkNodeIdentifiers, nameof(service));
                }
            }
        }
    }
}
