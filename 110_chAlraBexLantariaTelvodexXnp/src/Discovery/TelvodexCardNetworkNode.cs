using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    /// <summary>
    /// A VM600 CPU network node.
    /// </summary>
    public class TelvodexCardNetworkNode : NetworkNode
    {
        /// <summary>
        /// Gets the main network node service type.
        /// </summary>
        /// <value>
        /// The main network node service type.
        /// </value>
        public static NetworkNodeServiceType MainServiceType { get; } = new NetworkNodeServiceType(new Guid("{d59dca31-d470-4e01-8284-805bf07abd12}"));

        /// <summary>
        /// Gets the option configuration TCP network node service type.
        /// </summary>
        /// <value>
        /// The option configuration TCP network node service type.
        /// </value>
        public static NetworkNodeServiceType SysConfigTcpServiceType { get; } = new NetworkNodeServiceType(new Guid("{42866953-3e26-494d-9a3b-1a565606f2a2}"));

        /// <summary>
        /// Gets the option configuration UDP network node service type.
        /// </summary>
        /// <value>
        /// The option configuration UDP network node service type.
        /// </value>
        public static NetworkNodeServiceType SysConfigUdpServiceType { get; } = new NetworkNodeServiceType(new Guid("{cd25246b-d780-43eb-abf8-69ffd11cbc99}"));

        /// <summary>
        /// Gets the node name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string NodeName => "Telvodex card";

        /// <summary>
        /// Gets the node identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public override INetworkNodeIdentifier Identifier => _identifier;
        /// <summary>
        /// Gets the main service.
        /// </summary>
        /// <value>
        /// The main service.
        /// </value>
        public TelvodexCardNetworkNodeService MainService { get; protected set; }
        /// <summary>
        /// Gets the option TCP service.
        /// </summary>
        /// <value>
        /// The option TCP send service.
        /// </value>
        public TelvodexCardNetworkNodeService SysConfigTcpService { get; protected set; }
        /// <summary>
        /// Gets the option UDP service.
        /// </summary>
        /// <value>
        /// The option UDP send service.
        /// </value>
        public TelvodexCardNetworkNodeService SysConfigUdpService { get; protected set; }
        /// <summary>
        /// Fixed for the node's lifetime: always the main, TCP configuration and UDP configuration
        /// services, in that order, even before any of them has been announced.
        /// </summary>
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        public override string SerialNumber => _serialNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvodexCardNetworkNode" /> class.
        /// </summary>
        /// <param name="service">The service.</param>
        internal TelvodexCardNetworkNode(TelvodexCardXnpBonjourService service)
        {
            // The three service holders must exist before AddService, which routes the first
            // announcement into one of them.
            MainService = new TelvodexCardNetworkNodeService();
            SysConfigTcpService = new TelvodexCardNetworkNodeService();
            SysConfigUdpService = new TelvodexCardNetworkNodeService();
            NetworkNodeServices = new List<INetworkNodeService> { MainService, SysConfigTcpService, SysConfigUdpService };
            AddService(service);
        }

        /// <summary>
        /// Adds a new service to the node.
        /// </summary>
        /// <param name="service">An instance of <see cref="INetworkService" />.</param>
        public override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            switch (service)
            {
                // The configuration cases come before the main case; if either configuration type
                // derives from TelvodexCardMainXnpBonjourService, moving the main case up would send it to
                // the wrong holder.
                case TelvodexCardSysConfigTcpXnpBonjourService _:
                    SysConfigTcpService.AddService(service);
                    break;
                case TelvodexCardSysConfigUdpXnpBonjourService _:
                    SysConfigUdpService.AddService(service);
                    break;
                case TelvodexCardMainXnpBonjourService _:
                    MainService.AddService(service);
                    break;
                default:
                    throw new ArgumentException("Service type is not supported", nameof(service));
            }

            // Runs after the service is already stored, so a rejected identifier still leaves that
            // service added to its holder.
            UpdateIdentifierIfNeeded(service);

            // Raised on every add, including a repeated announcement of the same service.
            InvokeServiceAvailabilityChanged();
        }

        /// <summary>
        /// Removes a service from the node.
        /// </summary>
        /// <param name="service">An instance of <see cref="INetworkService" />.</param>
        public override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            switch (service)
            {
                case TelvodexCardSysConfigTcpXnpBonjourService _:
                    SysConfigTcpService.RemoveService(service);
                    break;
                case TelvodexCardSysConfigUdpXnpBonjourService _:
                    SysConfigUdpService.RemoveService(service);
                    break;
                case TelvodexCardMainXnpBonjourService _:
                    MainService.RemoveService(service);
                    break;
                default:
                    throw new ArgumentException("Service type is not supported", nameof(service));
            }

            InvokeServiceAvailabilityChanged();
        }

        /// <summary>
        /// The first service fixes the node's identity and serial number; every later service must
        /// carry an equal identifier, since one node stands for one card.
        /// </summary>
        protected void UpdateIdentifierIfNeeded(INetworkService service)
        {
            if (Identifier == null)
            {
                if (service.NodeIdentifier is TelvodexCardNetworkNodeIdentifier)
                {
                    _identifier = service.NodeIdentifier;
                    _serialNumber = ((TelvodexCardNetworkNodeIdentifier)service.NodeIdentifier).SerialNumber;
                }
                else
                {
                    throw new ArgumentException("Network node identifier type is not supported", nameof(service));
                }
            }
            else if (!Identifier.Equals(service.NodeIdentifier))
            {
                // A service from another serial number would mix two cards in one node.
                throw new ArgumentException($"Adding a service with a network node identifier that is does not match the current node will corrupt the network node", nameof(service));
            }
        }

        /// <summary>
        /// Set once by the first accepted service and never cleared by RemoveService.
        /// </summary>
        private INetworkNodeIdentifier _identifier;
        private string _serialNumber;
    }
}
