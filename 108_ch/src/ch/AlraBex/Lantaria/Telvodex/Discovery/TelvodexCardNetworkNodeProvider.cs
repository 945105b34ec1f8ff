using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    public class TelvodexCardNetworkNodeProvider : NetworkNodeProvider<TelvodexCardNetworkNode>
    {
        public static Guid Identifier => new Guid("{75c4a9e1-37a3-4f16-994b-1069ad1d07d5}");

        public override Guid CompatibleNetworkNodeType => TelvodexCardNetworkNodeIdentifier.TelvodexCardNetworkNodeType;

        public override Guid NetworkNodeProviderIdentifier => Identifier;

        protected override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;

        protected override NetworkNodeServiceType MainServiceType => TelvodexCardNetworkNode.MainServiceType;

        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        public TelvodexCardNetworkNodeProvider()
        {
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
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

            if (_bonjourNetworkNodeBrowser.TryResolveService(nodeServiceFactory, TelvodexCardXnpBonjourService.CreateServiceName(id), cardResolvingTimeout, out BonjourService shutdownService))
            {
                TelvodexCardNetworkNodeService svc = new TelvodexCardNetworkNodeService();
                svc.AddService(shutdownService);
                service = (TNetworkNodeService)(INetworkNodeService)svc;
                return true;
            }
            service = default(TNetworkNodeService);
            return false;
        }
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

        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(TelvodexCardNetworkNodeService)))
            {
                throw new ArgumentException("Bad format for shutdown service");
            }

            if (nodeServiceIdentifiers.Any(n => !(n is TelvodexCardNetworkNodeIdentifier)))
            {
                throw new ArgumentException("Optional service does not support one of the network node type", nameof(nodeServiceIdentifiers));
            }

            BonjourServiceFactory nodeServiceFactory = GetBonjourServiceFactory(nodeServiceType);

            Dictionary<INetworkNodeIdentifier, string> dict = nodeServiceIdentifiers.ToDictionary(n => n, n => TelvodexCardXnpBonjourService.CreateServiceName((TelvodexCardNetworkNodeIdentifier)n));

            Dictionary<string, BonjourService> services = _bonjourNetworkNodeBrowser.ResolveServices(nodeServiceFactory, dict.Values, cancellationToken);

            Dictionary<INetworkNodeIdentifier, TNetworkNodeService> retServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();

            foreach (KeyValuePair<INetworkNodeIdentifier, string> kvp in dict)
            {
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
