/*
 * Discovers XTRAN modules over Bonjour and resolves single module services on demand. One
 * BonjourServiceBrowser, owned by the provider and released in Dispose, serves both paths.
 * Discovery starts and stops it for the main, auxiliary TCP and system configuration factories,
 * and TryCreateNode turns a discovered XTRAN service into a node. The resolve methods map a
 * requested service type to its factory, build the Bonjour service name from an XTRAN identifier,
 * and wrap each resolved Bonjour service in a fresh DmsModuleNetworkNodeService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran
{
    /// <summary>
    ///     <see cref="INetworkNodeProvider" /> for XTRAN DMS modules.
    /// </summary>
    public class XtranDmsModuleNetworkNodeProvider : DmsModuleNetworkNodeProvider
    {
        public static Guid Identifier { get; } = new Guid("BC52121A-15BC-46A8-BA95-D9B8CAB5197F");
        /// <summary>
        /// Created in the constructor and never replaced; discovery, resolving and the
        /// ServiceBrowser property all use this one instance.
        /// </summary>
        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        protected sealed override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;

        public sealed override Guid NetworkNodeProviderIdentifier => Identifier;
        public static uint DeviceTypeId => 8192u;

        /// <summary>Type of <see cref="INetworkNode" /> the provider can provide.</summary>
        public sealed override Guid CompatibleNetworkNodeType => XtranDmsModuleNetworkNodeIdentifier.XtranDmsModuleNetworkNodeType;

        public XtranDmsModuleNetworkNodeProvider()
        {
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
        {
            // The check accepts DmsModuleNetworkNodeService itself or any type it can be assigned
            // to, such as a base class or an interface it implements; that is what lets the cast
            // through object succeed.
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException("'TNetworkNodeService' must be a child class of 'XtranDmsModuleNetworkNodeService'.");
            }
            // Only XTRAN identifiers are accepted, because the Bonjour service name is built from
            // one.
            if (!(nodeServiceIdentifier is XtranDmsModuleNetworkNodeIdentifier))
            {
                throw new ArgumentException("'nodeIdentifier' must be a Lantaria type.", nameof(nodeServiceIdentifier));
            }

            // An unsupported service type makes GetBonjourServiceFactory throw
            // NotSupportedException before the browser is called.
            var xnpBonjourService = GetBonjourServiceFactory(nodeServiceType);
            // Resolution looks for the single name derived from the identifier, and the browser is
            // given cardResolvingTimeout as its limit.
            if (_bonjourNetworkNodeBrowser.TryResolveService(xnpBonjourService, XtranDmsModuleXnpBonjourService.CreateServiceName((XtranDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier), cardResolvingTimeout, out var xnpService))
            {
                var networkNodeService = new DmsModuleNetworkNodeService();
                networkNodeService.AddService(xnpService);
                service = (TNetworkNodeService)(object)networkNodeService;
                return true;
            }

            // On failure the out value is default, which is null here, since every type the check
            // above accepts is a reference type.
            service = default(TNetworkNodeService);
            return false;
        }

        /// <summary>
        /// Same steps as the overload above, except that the browser receives a cancellation token
        /// instead of a timeout.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException("'TNetworkNodeService' must be a child class of 'XtranDmsModuleNetworkNodeService'.");
            }
            if (!(nodeServiceIdentifier is XtranDmsModuleNetworkNodeIdentifier))
            {
                throw new ArgumentException("'nodeIdentifier' must be a Lantaria type.", nameof(nodeServiceIdentifier));
            }

            var xnpBonjourService = GetBonjourServiceFactory(nodeServiceType);
            if (_bonjourNetworkNodeBrowser.TryResolveService(xnpBonjourService, XtranDmsModuleXnpBonjourService.CreateServiceName((XtranDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier), cancellationToken, out var xnpService))
            {
                var networkNodeService = new DmsModuleNetworkNodeService();
                networkNodeService.AddService(xnpService);
                service = (TNetworkNodeService)(object)networkNodeService;
                return true;
            }

            service = default(TNetworkNodeService);
            return false;
        }

        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
        {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException("'TNetworkNodeService' must be a child class of 'XtranDmsModuleNetworkNodeService'.");
            }
            // Every identifier must be XTRAN; a single other identifier rejects the whole batch
            // before anything is resolved.
            if (nodeServiceIdentifiers.Any(n => !(n is XtranDmsModuleNetworkNodeIdentifier)))
            {
                throw new ArgumentException("All 'nodeIdentifier' must be a Lantaria type.", nameof(nodeServiceIdentifiers));
            }

            var xnpBonjourService            = GetBonjourServiceFactory(nodeServiceType);
            // ToDictionary throws if two identifiers are equal, which for these identifiers means
            // the same serial number and device GUID; names are built once here and reused below
            // for lookup.
            var nodeServiceIdentifierToNames = nodeServiceIdentifiers.ToDictionary(n => n, n => XtranDmsModuleXnpBonjourService.CreateServiceName((XtranDmsModuleNetworkNodeIdentifier)n));
            // All names are resolved in one call; the result is keyed by service name and may lack
            // a name or hold null for it.
            var nameToResults               = _bonjourNetworkNodeBrowser.ResolveServices(xnpBonjourService, nodeServiceIdentifierToNames.Values, cancellationToken);
            var dynamicDisplayDevices        = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();
            // Each entry has the identifier as Key and the service name as Value.
            foreach (var serviceNameToIdentifier in nodeServiceIdentifierToNames)
            {
                if (nameToResults.ContainsKey(serviceNameToIdentifier.Value) && nameToResults[serviceNameToIdentifier.Value] != null)
                {
                    var networkNodeService = new DmsModuleNetworkNodeService();
                    networkNodeService.AddService(nameToResults[serviceNameToIdentifier.Value]);
                    dynamicDisplayDevices[serviceNameToIdentifier.Key] = (TNetworkNodeService)(object)networkNodeService;
                }
                else
                {
                    // Unresolved identifiers still get an entry, set to null, so the returned
                    // dictionary has one key for each requested identifier.
                    dynamicDisplayDevices[serviceNameToIdentifier.Key] = default(TNetworkNodeService);
                }
            }
            return dynamicDisplayDevices;
        }

        public override void Dispose()
        {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        /// <summary>
        /// Any XtranDmsModuleXnpBonjourService yields a new node built around it; any other service
        /// returns false with a null node.
        /// </summary>
        protected override bool TryCreateNode(INetworkService service, out DmsModuleNetworkNode networkNode)
        {
            if (service is XtranDmsModuleXnpBonjourService)
            {
                networkNode = new XtranDmsModuleNetworkNode(service);
                return true;
            }

            networkNode = null;
            return false;
        }

        protected sealed override void OnStartingDiscovery()
        {
            // These are the same three factory instances that OnStoppingDiscovery stops and that
            // GetBonjourServiceFactory hands to the resolve methods.
            _bonjourNetworkNodeBrowser.Start(BonjourXtranDmsModuleMainServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(BonjourAuxiliaryXtranDmsModuleTcpServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(BonjourXtranDmsModuleSysConfigUdpServiceFactory.Instance);
        }

        protected sealed override void OnStoppingDiscovery()
        {
            _bonjourNetworkNodeBrowser.Stop(BonjourXtranDmsModuleMainServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(BonjourAuxiliaryXtranDmsModuleTcpServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(BonjourXtranDmsModuleSysConfigUdpServiceFactory.Instance);
        }

        private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType)
        {
            BonjourServiceFactory xnpBonjourService;
            // Service types are compared with Equals against the three static types on
            // DmsModuleNetworkNode; for example, AuxiliaryTcpServiceType selects the auxiliary TCP
            // factory, and any other type throws NotSupportedException.
            if (nodeServiceType.Equals(DmsModuleNetworkNode.MainServiceType))
            {
                xnpBonjourService = BonjourXtranDmsModuleMainServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.AuxiliaryTcpServiceType))
            {
                xnpBonjourService = BonjourAuxiliaryXtranDmsModuleTcpServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.SysConfigUdpServiceType))
            {
                xnpBonjourService = BonjourXtranDmsModuleSysConfigUdpServiceFactory.Instance;
            }
            else
            {
                throw new NotSupportedException();
            }
            return xnpBonjourService;
        }
    }
}
