/*
 * Discovers devices over Bonjour and resolves their individual services on demand. Starting
 * discovery starts the one shared browser for the main, auxiliary TCP and sys-config UDP
 * factories, and stopping stops all three. Each discovered Mpc4g2StandardXnpBonjourService becomes
 * a new Mpc4g2StandardNetworkNode through TryCreateNode. The resolve methods map a slot type to
 * its factory, build a service name from the serial-number identifier, let the browser resolve it
 * and wrap each hit in a new Mpc4g2StandardNetworkNodeService. The provider owns the browser and
 * disposes it in Dispose.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using Lantaria.Discovery.Bonjour.Discover;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery {
    public class Mpc4g2StandardNetworkNodeProvider : NetworkNodeProvider<IMpc4g2NetworkNode> {

        /// <summary>
        /// Created once in the constructor and shared by discovery and every resolve call.
        /// </summary>
        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        public static uint DeviceId { get; } = 0x3001;

        /// <summary>
        /// Matches the type GUID every Mpc4g2StandardNetworkNodeIdentifier reports.
        /// </summary>
        public override Guid CompatibleNetworkNodeType {
            get { return Mpc4g2StandardNetworkNodeIdentifier.Mpc4g2NetworkNodeType; }
        }

        public static Guid Identifier { get; } = new Guid("2dc25018-b0c9-405d-8916-a538b3955ea1");

        public override Guid NetworkNodeProviderIdentifier { get { return Identifier; } }

        public Mpc4g2StandardNetworkNodeProvider() {
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        protected override INetworkServiceBrowser ServiceBrowser {
            get { return _bonjourNetworkNodeBrowser; }
        }

        /// <summary>
        /// The same GUID that GetBonjourServiceFactory maps to the main Bonjour factory.
        /// </summary>
        protected override NetworkNodeServiceType MainServiceType {
            get {
                return Mpc4g2StandardNetworkNode.MainServiceType;
            }
        }

        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType,
            TimeSpan cardResolvingTimeout, out TNetworkNodeService service) {
            // The result is always an Mpc4g2StandardNetworkNodeService cast to T, so T must be
            // that class or one of its base types or interfaces, such as
            // IMpc4g2NetworkNodeService; any other T is rejected before any browsing.
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(Mpc4g2StandardNetworkNodeService))) {
                throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidParameterType);
            }
            if (nodeServiceIdentifier is Mpc4g2StandardNetworkNodeIdentifier mpc4g2Identifier) {
                // An unknown slot type throws NotSupportedException here, before the browser is
                // asked.
                BonjourServiceFactory serviceFactory = GetBonjourServiceFactory(nodeServiceType);
                if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory, Bonjour.Mpc4g2StandardXnpBonjourService.CreateServiceName(mpc4g2Identifier),
                    cardResolvingTimeout, out BonjourService resolvedService)) {
                    // Each success builds a new wrapper holding only the resolved service; it is
                    // not one of a node's slots.
                    Mpc4g2StandardNetworkNodeService mpc4g2Service = new Mpc4g2StandardNetworkNodeService();
                    mpc4g2Service.AddService(resolvedService);
                    service = (TNetworkNodeService)(object)mpc4g2Service;
                    return true;
                }

                // On failure the out value is default, which is null for the reference types the
                // type check allows.
                service = default(TNetworkNodeService);
                return false;
            } else {
                throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidNetworkNodeIdentifier, nameof(nodeServiceIdentifier));
            }
        }

        /// <summary>
        /// Same flow as the timeout overload, but the browser stops when the token is cancelled
        /// instead of after a fixed time.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service) {
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(Mpc4g2StandardNetworkNodeService))) {
                throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidParameterType);
            }
            if (nodeServiceIdentifier is Mpc4g2StandardNetworkNodeIdentifier mpc4g2Identifier) {
                BonjourServiceFactory serviceFactory = GetBonjourServiceFactory(nodeServiceType);
                if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory, Bonjour.Mpc4g2StandardXnpBonjourService.CreateServiceName(mpc4g2Identifier),
                    cancellationToken, out BonjourService resolvedService)) {
                    Mpc4g2StandardNetworkNodeService mpc4g2Service = new Mpc4g2StandardNetworkNodeService();
                    mpc4g2Service.AddService(resolvedService);
                    service = (TNetworkNodeService)(object)mpc4g2Service;
                    return true;
                }

                service = default(TNetworkNodeService);
                return false;
            } else {
                throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidNetworkNodeIdentifier, nameof(nodeServiceIdentifier));
            }
        }

        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(
            IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken) {

            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(Mpc4g2StandardNetworkNodeService))) {
                throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidParameterType);
            }

            // Every identifier is checked before anything is resolved, so one wrong identifier
            // type fails the whole batch.
            if (nodeServiceIdentifiers.Any(n => !(n is Mpc4g2StandardNetworkNodeIdentifier))) {
                throw new ArgumentException(Lantaria.Localization.Packages.Configuration.GlobalResources.InvalidNetworkNodeIdentifier, nameof(nodeServiceIdentifiers));
            } else {
                BonjourServiceFactory serviceFactory = GetBonjourServiceFactory(nodeServiceType);
                // Identifiers that are equal by serial number are duplicate keys here: two
                // separate identifiers both with serial "X" make ToDictionary throw
                // ArgumentException.
                Dictionary<INetworkNodeIdentifier, string> identifierToServiceName = nodeServiceIdentifiers.ToDictionary(n => n, n => Bonjour.Mpc4g2StandardXnpBonjourService.CreateServiceName((Mpc4g2StandardNetworkNodeIdentifier)n));
                // The browser answers per service name, so results are mapped back to identifiers
                // through identifierToServiceName.
                Dictionary<string, BonjourService> serviceMap = _bonjourNetworkNodeBrowser.ResolveServices(serviceFactory, identifierToServiceName.Values, cancellationToken);

                // Create a result-dictionary with one TNetworkNodeService per requested node service identifier
                Dictionary<INetworkNodeIdentifier, TNetworkNodeService> resultMap = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();
                foreach (KeyValuePair<INetworkNodeIdentifier, string> entry in identifierToServiceName) {
                    // A name that is missing from the map or maps to null gets a default entry, so
                    // the result has exactly one key per requested identifier.
                    if (serviceMap.ContainsKey(entry.Value) && serviceMap[entry.Value] != null) {
                        Mpc4g2StandardNetworkNodeService mpc4g2Service = new Mpc4g2StandardNetworkNodeService();
                        mpc4g2Service.AddService(serviceMap[entry.Value]);
                        resultMap[entry.Key] = (TNetworkNodeService)(object)mpc4g2Service;
                    } else {
                        resultMap[entry.Key] = default(TNetworkNodeService);
                    }
                }
                return resultMap;
            }
        }

        /// <summary>
        /// Only the browser is released; it is also what discovery runs on, so discovery cannot
        /// continue after this.
        /// </summary>
        public override void Dispose() {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        /// <summary>
        /// Only services of the Mpc4g2StandardXnpBonjourService type start a node; the node
        /// constructor then throws unless the service is one of its three routable classes and
        /// carries an MPC4G2 identifier.
        /// </summary>
        protected override bool TryCreateNode(INetworkService service, out IMpc4g2NetworkNode networkNode) {
            if (service is Bonjour.Mpc4g2StandardXnpBonjourService) {
                networkNode = new Mpc4g2StandardNetworkNode(service);
                return true;
            } else {
                networkNode = null;
                return false;
            }
        }

        /// <summary>
        /// One browse per slot type; OnStoppingDiscovery stops the same three factory instances.
        /// </summary>
        protected override void OnStartingDiscovery() {
            _bonjourNetworkNodeBrowser.Start(Mpc4g2StandardMainXnpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory.Instance);
        }

        protected override void OnStoppingDiscovery() {
            _bonjourNetworkNodeBrowser.Stop(Mpc4g2StandardMainXnpBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory.Instance);
        }

        /// <summary>
        /// Turns a slot type from Mpc4g2StandardNetworkNode into its Bonjour factory; any other
        /// type throws NotSupportedException.
        /// </summary>
        private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType) {
            if (nodeServiceType.Equals(Mpc4g2StandardNetworkNode.MainServiceType)) {
                return Mpc4g2StandardMainXnpBonjourServiceFactory.Instance;
            } else if (nodeServiceType.Equals(Mpc4g2StandardNetworkNode.SysConfigUdpServiceType)) {
                return Mpc4g2StandardSysConfigUdpXnpBonjourNetworkServiceFactory.Instance;
            } else if (nodeServiceType.Equals(Mpc4g2StandardNetworkNode.AuxiliaryTcpServiceType)) {
                return Mpc4g2StandardAuxiliaryTcpXnpBonjourNetworkServiceFactory.Instance;
            } else {
                throw new NotSupportedException();
            }
        }
    }
}
