/*
 * Discovers Xstat modules and resolves their individual services through one Bonjour browser.
 * Starting discovery begins browsing with the main, auxiliary TCP and sysconfig UDP factories, and
 * stopping ends browsing with the same three. Each discovered service derived from
 * XstatDmsModuleXnpBonjourService becomes a new XstatDmsModuleNetworkNode. The TryResolveService
 * overloads map a node identifier and service type to a factory and a service name built from the
 * serial number. The browser is then asked to resolve that name, and a match is wrapped in a fresh
 * DmsModuleNetworkNodeService. Dispose releases the browser, which is created in the constructor
 * and owned by this provider.
 */
#pragma warning disable SA1202
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Lantaria.Discovery.Bonjour.Discover;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

using ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat
{
    public class XstatDmsModuleNetworkNodeProvider : DmsModuleNetworkNodeProvider
    {
        public static Guid Identifier { get; } = new Guid("64D7E1F3-8131-47DF-A022-077ABC507DD3");
        /// <summary>
        /// Static device type ID for this provider. Its meaning is not defined here.
        /// </summary>
        public static uint DeviceTypeId => 0x2001;

        /// <summary>
        /// Created once in the constructor and shared by discovery and all resolve calls. The base
        /// class reaches it through ServiceBrowser.
        /// </summary>
        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        protected override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;

        public override Guid NetworkNodeProviderIdentifier => Identifier;

        public override Guid CompatibleNetworkNodeType => Xstat.XstatDmsModuleNetworkNodeIdentifier.XstatDmsModuleNetworkNodeType;

        public XstatDmsModuleNetworkNodeProvider()
        {
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        /// <summary>
        /// Resolves a single service and waits at most cardResolvingTimeout. It returns false with
        /// a default value when nothing resolves.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
        {
            // The requested type must be DmsModuleNetworkNodeService itself or a base type or
            // interface of it. Any other type throws here, which is what makes the cast through
            // object further down valid.
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException("Unsupported node service type.");
            }

            if (!(nodeServiceIdentifier is Xstat.XstatDmsModuleNetworkNodeIdentifier))
            {
                throw new ArgumentException(@"Invalid node identifier type.", nameof(nodeServiceType));
            }

            // A service type other than main, auxiliary TCP or sysconfig UDP throws
            // NotSupportedException from the helper.
            BonjourServiceFactory bonjourServiceFactory = GetBonjourServiceFactory(nodeServiceType);

            // The browser searches by exact service name. That name is derived only from the
            // identifier's serial number.
            if (_bonjourNetworkNodeBrowser.TryResolveService(
                bonjourServiceFactory,
                XstatDmsModuleXnpBonjourService.CreateServiceName((Xstat.XstatDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier),
                cardResolvingTimeout,
                out BonjourService bonjourService))
            {
                // Every successful resolve gets its own new node service, which holds exactly the
                // one resolved Bonjour service.
                DmsModuleNetworkNodeService networkNodeService = new DmsModuleNetworkNodeService();
                networkNodeService.AddService(bonjourService);

                // Casting through object is required because the compiler cannot convert to an
                // unconstrained type parameter directly. The check at the top guarantees the cast
                // succeeds.
                service = (TNetworkNodeService)(object)networkNodeService;
                return true;
            }

            service = default;
            return false;
        }

        /// <summary>
        /// Same steps as the timeout overload, but the wait ends only when the browser finishes or
        /// cancellationToken is cancelled.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException("Unsupported node service type.");
            }

            if (!(nodeServiceIdentifier is Xstat.XstatDmsModuleNetworkNodeIdentifier))
            {
                throw new ArgumentException(@"Invalid node identifier type.", nameof(nodeServiceType));
            }

            BonjourServiceFactory bonjourServiceFactory = GetBonjourServiceFactory(nodeServiceType);

            if (_bonjourNetworkNodeBrowser.TryResolveService(
                bonjourServiceFactory,
                XstatDmsModuleXnpBonjourService.CreateServiceName((Xstat.XstatDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier),
                cancellationToken,
                out BonjourService bonjourService))
            {
                DmsModuleNetworkNodeService networkNodeService = new DmsModuleNetworkNodeService();
                networkNodeService.AddService(bonjourService);

                service = (TNetworkNodeService)(object)networkNodeService;
                return true;
            }

            service = default;
            return false;
        }

        /// <summary>
        /// Batch form. It validates all identifiers first, then resolves every name in one browser
        /// call, and returns one entry for each identifier, with default where nothing was found.
        /// </summary>
        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(
            IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers,
            NetworkNodeServiceType nodeServiceType,
            CancellationToken cancellationToken)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException("Unsupported node service type.");
            }

            // One identifier of the wrong type fails the whole call before any resolving starts.
            if (nodeServiceIdentifiers.Any(n => !(n is Xstat.XstatDmsModuleNetworkNodeIdentifier)))
            {
                throw new ArgumentException(@"Invalid node identifier type.", nameof(nodeServiceType));
            }

            BonjourServiceFactory bonjourServiceFactory = GetBonjourServiceFactory(nodeServiceType);

            // Keys are the identifiers themselves, so two identifiers that compare equal make
            // ToDictionary throw.
            Dictionary<INetworkNodeIdentifier, string> nodeServiceIdentifierToBonjourServiceNameMap =
                nodeServiceIdentifiers.ToDictionary(
                    n => n,
                    n => XstatDmsModuleXnpBonjourService.CreateServiceName((Xstat.XstatDmsModuleNetworkNodeIdentifier)n));

            // The returned map is keyed by service name. Names that did not resolve may be missing
            // or may map to null, and both cases are handled below.
            Dictionary<string, BonjourService> bonjourServices = _bonjourNetworkNodeBrowser.ResolveServices(
                bonjourServiceFactory,
                nodeServiceIdentifierToBonjourServiceNameMap.Values,
                cancellationToken);

            Dictionary<INetworkNodeIdentifier, TNetworkNodeService> dms = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();

            foreach (KeyValuePair<INetworkNodeIdentifier, string> nodeToServiceNameMapping in nodeServiceIdentifierToBonjourServiceNameMap)
            {
                // For example, with identifiers A and B where only A's name resolves, A maps to a
                // new node service and B maps to default.
                if (bonjourServices.ContainsKey(nodeToServiceNameMapping.Value) && bonjourServices[nodeToServiceNameMapping.Value] != null)
                {
                    DmsModuleNetworkNodeService networkNodeService = new DmsModuleNetworkNodeService();
                    networkNodeService.AddService(bonjourServices[nodeToServiceNameMapping.Value]);

                    dms[nodeToServiceNameMapping.Key] = (TNetworkNodeService)(object)networkNodeService;
                }
                else
                {
                    dms[nodeToServiceNameMapping.Key] = default(TNetworkNodeService);
                }
            }

            return dms;
        }

        /// <summary>
        /// Releases the shared browser. Discovery and resolve calls cannot be used after this.
        /// </summary>
        public override void Dispose()
        {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        /// <summary>
        /// Any service derived from XstatDmsModuleXnpBonjourService starts a new node, seeded with
        /// that service. Any other service returns false with a null node.
        /// </summary>
        protected override bool TryCreateNode(INetworkService service, out DmsModuleNetworkNode networkNode)
        {
            if (service is XstatDmsModuleXnpBonjourService)
            {
                networkNode = new XstatDmsModuleNetworkNode(service);
                return true;
            }

            networkNode = null;
            return false;
        }

        /// <summary>
        /// One browse is started for each of the three factories, so all three service types of a
        /// module are discovered.
        /// </summary>
        protected override void OnStartingDiscovery()
        {
            _bonjourNetworkNodeBrowser.Start(XstatDmsModuleXnpMainBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory.Instance);
        }

        /// <summary>
        /// Stops the same three factories that OnStartingDiscovery started.
        /// </summary>
        protected override void OnStoppingDiscovery()
        {
            _bonjourNetworkNodeBrowser.Stop(XstatDmsModuleXnpMainBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory.Instance);
        }

        /// <summary>
        /// Maps the base class's three service-type constants to their Xstat factory singletons.
        /// Any other value throws NotSupportedException.
        /// </summary>
        private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType)
        {
            BonjourServiceFactory bonjourServiceFactory;

            if (nodeServiceType.Equals(DmsModuleNetworkNode.MainServiceType))
            {
                bonjourServiceFactory = XstatDmsModuleXnpMainBonjourServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.AuxiliaryTcpServiceType))
            {
                bonjourServiceFactory = XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.SysConfigUdpServiceType))
            {
                bonjourServiceFactory = XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory.Instance;
            }
            else
            {
                throw new NotSupportedException();
            }

            return bonjourServiceFactory;
        }
    }
}
