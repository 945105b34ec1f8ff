using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    /// <summary>
    /// Provides VM600 CPU network node services.
    /// </summary>
    public class TelvodexCardNetworkNodeProvider : NetworkNodeProvider<TelvodexCardNetworkNode>
    {
        /// <summary>
        /// Gets the CPU node provider identifier.
        /// </summary>
        /// <value>
        /// The CPU node provider identifier.
        /// </value>
        public static Guid Identifier => new Guid("{75c4a9e1-37a3-4f16-994b-1069ad1d07d5}");

        /// <summary>
        /// Gets the type of the compatible network node.
        /// </summary>
        /// <value>
        /// The type of the compatible network node.
        /// </value>
        public override Guid CompatibleNetworkNodeType => TelvodexCardNetworkNodeIdentifier.TelvodexCardNetworkNodeType;

        /// <summary>
        /// Gets the network node provider identifier.
        /// </summary>
        /// <value>
        /// The network node provider identifier.
        /// </value>
        public override Guid NetworkNodeProviderIdentifier => Identifier;

        /// <summary>
        /// The same browser serves discovery and on-demand resolution, and is disposed with this
        /// provider.
        /// </summary>
        protected override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;

        protected override NetworkNodeServiceType MainServiceType => TelvodexCardNetworkNode.MainServiceType;

        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvodexCardNetworkNodeProvider" /> class.
        /// </summary>
        public TelvodexCardNetworkNodeProvider()
        {
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        /// <summary>
        /// Resolves one service of one card by serial number, giving up after the timeout; returns
        /// false and default when the card does not answer.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
        {
            // The requested type must be able to hold a TelvodexCardNetworkNodeService, because the result
            // is always built as one.
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(TelvodexCardNetworkNodeService)))
            {
                throw new ArgumentException("Bad format for shutdown service");
            }

            if (!(nodeServiceIdentifier is TelvodexCardNetworkNodeIdentifier id))
            {
                throw new ArgumentException("Optional service does not support the specified network node type", nameof(nodeServiceIdentifier));
            }

            // Throws NotSupportedException for a service type other than the three this node
            // knows.
            BonjourServiceFactory nodeServiceFactory = GetBonjourServiceFactory(nodeServiceType);

            if (_bonjourNetworkNodeBrowser.TryResolveService(nodeServiceFactory, TelvodexCardXnpBonjourService.CreateServiceName(id), cardResolvingTimeout, out BonjourService shutdownService))
            {
                TelvodexCardNetworkNodeService svc = new TelvodexCardNetworkNodeService();
                svc.AddService(shutdownService);
                // Goes through INetworkNodeService because a direct cast from the concrete type to
                // the generic parameter does not compile.
                service = (TNetworkNodeService)(INetworkNodeService)svc;
                return true;
            }
            service = default(TNetworkNodeService);
            return false;
        }
        /// <summary>
        /// Same as the timeout overload, but waits until resolved or cancelled.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(TelvodexCardNetworkNodeService)))
            {
                throw new ArgumentException("Bad format for shutdown service");
            }
            if (!(nodeServiceIdentifier is TelvodexCardNetworkNodeIdentifier id))
            {
                throw new ArgumentException("Optional service does not support the specified network node type", nameof(nodeServiceIdentifier));
            }

            BonjourServiceFactory nodeServiceFactory = GetBonjourServiceFactory(nodeServiceType);

                if (_bonjourNetworkNodeBrowser.TryResolveService(nodeServiceFactory, TelvodexCardXnpBonjourService.CreateServiceName(id), cancellationToken, out BonjourService shutdownService))
                {
                    TelvodexCardNetworkNodeService svc = new TelvodexCardNetworkNodeService();
                    svc.AddService(shutdownService);
                    service = (TNetworkNodeService)(INetworkNodeService)svc;
                    return true;
                }
                service = default(TNetworkNodeService);
                return false;
            }

        /// <summary>
        /// Resolves one service type for many cards in one browse; every requested identifier
        /// appears in the result, with default for cards not found.
        /// </summary>
        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(TelvodexCardNetworkNodeService)))
            {
                throw new ArgumentException("Bad format for shutdown service");
            }

            // Checked before anything is resolved, so one wrong identifier fails the whole call.
            if (nodeServiceIdentifiers.Any(n => !(n is TelvodexCardNetworkNodeIdentifier)))
            {
                throw new ArgumentException("Optional service does not support one of the network node type", nameof(nodeServiceIdentifiers));
            }

            BonjourServiceFactory nodeServiceFactory = GetBonjourServiceFactory(nodeServiceType);

            // ToDictionary throws on duplicate identifiers; equal serial numbers count as
            // duplicates because the identifier overrides Equals.
            Dictionary<INetworkNodeIdentifier, string> dict = nodeServiceIdentifiers.ToDictionary(n => n, n => TelvodexCardXnpBonjourService.CreateServiceName((TelvodexCardNetworkNodeIdentifier)n));

            Dictionary<string, BonjourService> services = _bonjourNetworkNodeBrowser.ResolveServices(nodeServiceFactory, dict.Values, cancellationToken);

            Dictionary<INetworkNodeIdentifier, TNetworkNodeService> retServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();

            foreach (KeyValuePair<INetworkNodeIdentifier, string> kvp in dict)
            {
                // A name may be missing from the result or mapped to null; both count as not
                // found.
                if (services.ContainsKey(kvp.Value) && services[kvp.Value] != null)
                {
                    TelvodexCardNetworkNodeService svc = new TelvodexCardNetworkNodeService();
                    svc.AddService(services[kvp.Value]);
                    retServices[kvp.Key] =(TNetworkNodeService)(INetworkNodeService) svc;
                }
                else
                {
                    retServices[kvp.Key] = default(TNetworkNodeService);
                }
            }

            return retServices;
        }

        public override void Dispose()
        {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        /// <summary>
        /// The first service seen for a card creates its node; announcements of other types are
        /// refused here.
        /// </summary>
        protected override bool TryCreateNode(INetworkService service, out TelvodexCardNetworkNode networkNode)
        {
            if (service is TelvodexCardXnpBonjourService newService)
            {
                networkNode = new TelvodexCardNetworkNode(newService);
                return true;
            }

            networkNode = null;
            return false;
        }

        /// <summary>
        /// All three service types are browsed, so a node can be created from whichever
        /// announcement arrives first.
        /// </summary>
        protected override void OnStartingDiscovery()
        {
            _bonjourNetworkNodeBrowser.Start(TelvodexCardSysConfigTcpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(TelvodexCardSysConfigUdpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(TelvodexCardMainBonjourServiceFactory.Instance);
        }

        protected override void OnStoppingDiscovery()
        {
            _bonjourNetworkNodeBrowser.Stop(TelvodexCardSysConfigTcpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(TelvodexCardSysConfigUdpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(TelvodexCardMainBonjourServiceFactory.Instance);
        }

        /// <summary>
        /// Matches by value, so a service type built elsewhere with the same Guid still works.
        /// </summary>
        private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType)
        {
            BonjourServiceFactory nodeServiceFactory;
            if (nodeServiceType.Equals(TelvodexCardNetworkNode.MainServiceType))
            {
                nodeServiceFactory = TelvodexCardMainBonjourServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(TelvodexCardNetworkNode.SysConfigTcpServiceType))
            {
                nodeServiceFactory = TelvodexCardSysConfigTcpBonjourServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(TelvodexCardNetworkNode.SysConfigUdpServiceType))
            {
                nodeServiceFactory = TelvodexCardSysConfigUdpBonjourServiceFactory.Instance;
            }
            else
            {
                throw new NotSupportedException();
            }

            return nodeServiceFactory;
        }
    }
}
