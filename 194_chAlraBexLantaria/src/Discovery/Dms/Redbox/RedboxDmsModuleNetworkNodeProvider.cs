using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour;
using ch.AlraBex.Lantaria.Properties;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox
{
    /// <summary>
    ///     This class implements the <see cref="T:ch.AlraBex.Lantaria.Discovery.Dms.Redbox.DmsModuleNetworkNodeProvider" /> to discover deeDmsModule RedBox network
    ///     nodes.
    /// </summary>
    public class RedboxDmsModuleNetworkNodeProvider : DmsModuleNetworkNodeProvider
    {
        /// <summary>
        /// Fixed identifier that distinguishes this provider from other network node providers, so
        /// it must stay stable across builds.
        /// </summary>
        public static Guid Identifier { get; } =
            new Guid("{8E592D25-6DEE-4B70-ADCE-1B79CC9D942E}");

        /// <summary>
        ///     Bonjour network node browser used to discover deeDmsModule RedBox network nodes.
        /// </summary>
        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Discovery.Dms.Redbox.RedboxDmsModuleNetworkNodeProvider" /> class.
        /// </summary>
        public RedboxDmsModuleNetworkNodeProvider()
        {
            // One browser is shared by discovery and all resolve calls, so Dispose releases it for
            // both.
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        /// <summary>
        ///     Gets the service browser.
        /// </summary>
        /// <value>
        ///     The service browser.
        /// </value>
        protected override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;

        /// <summary>
        ///     Gets the type of the compatible network node.
        /// </summary>
        /// <value>
        ///     The type of the compatible network node.
        /// </value>
        public override Guid CompatibleNetworkNodeType => RedboxDmsModuleNetworkNodeIdentifier.RedBoxDmsModuleNetworkNodeType;

        /// <summary>
        /// Gets the network node provider identifier
        /// </summary>
        public override Guid NetworkNodeProviderIdentifier => Identifier;

        /// <summary>
        ///     Tries to resolve the service.
        /// </summary>
        /// <typeparam name="TNetworkNodeService">The type of the network node service.</typeparam>
        /// <param name="nodeServiceIdentifier">The node service identifier.</param>
        /// <param name="nodeServiceType">The node service type.</param>
        /// <param name="cardResolvingTimeout">The card resolving timeout.</param>
        /// <param name="service">The service.</param>
        /// <returns>
        ///     <c>true</c> if _nodeService was successfully resolved; otherwise, <c>false</c>.
        /// </returns>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
            NetworkNodeServiceType nodeServiceType,
            TimeSpan cardResolvingTimeout,
            out TNetworkNodeService service)
        {
            // Check Compatibility
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                // The resolved object is always a DmsModuleNetworkNodeService, so the requested
                // type must be that class or one of its base types or interfaces, or the cast
                // below would fail.
                throw new ArgumentException(
                    Properties.Resources.RedBoxDmsModuleNetworkNodeProvider_TryResolveService_Asked_type_is_not_compatible_with_deeDmsModule_RedBox_node);
            }

            // Check Arguments consistency
            if (!(nodeServiceIdentifier is RedboxDmsModuleNetworkNodeIdentifier))
            {
                // Only RedBox identifiers carry the serial number needed to build the service
                // name.
                throw new ArgumentException(
                    Properties.Resources.RedboxDmsModuleNetworkNodeProvider_TryResolveService_Cannot_resolve_service_for_this_identifier__This_identifier_is_not_compatible_with_deeDmsModule_RedBox_node,
                    nameof(nodeServiceIdentifier));
            }

            // Throws NotSupportedException for any service type other than main, auxiliary or
            // system configuration.
            var serviceFactory = GetBonjourServiceFactory(nodeServiceType);

            // The service is looked up by its exact name, built from the serial number in the same
            // format that devices announce.
            if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory,
                RedboxDmsModuleXnpBonjourService.CreateServiceName((RedboxDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier),
                cardResolvingTimeout,
                out var dmsXtranModuleMainBonjourService))
            {
                var dmsModuleNetworkNodeService = new DmsModuleNetworkNodeService();
                dmsModuleNetworkNodeService.AddService(dmsXtranModuleMainBonjourService);
                // The cast through INetworkNodeService is needed because a generic type parameter
                // cannot be cast directly from a concrete class; the compatibility check above
                // makes it succeed.
                service = (TNetworkNodeService)(INetworkNodeService)dmsModuleNetworkNodeService;
                return true;
            }
            else
            {
                // On failure the out value is the default of the type, which is null for reference
                // types.
                service = default(TNetworkNodeService);
                return false;
            }
        }

        /// <summary>
        ///     Tries to resolve the service.
        /// </summary>
        /// <typeparam name="TNetworkNodeService">The type of the network node service.</typeparam>
        /// <param name="nodeServiceIdentifier">The node service identifier.</param>
        /// <param name="nodeServiceType">The node service type.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="service">The service.</param>
        /// <returns>
        ///     <c>true</c> if _nodeService was successfully resolved; otherwise, <c>false</c>.
        /// </returns>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
            NetworkNodeServiceType nodeServiceType,
            CancellationToken cancellationToken,
            out TNetworkNodeService service)
        {
            // Check Compatibility
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                // Same compatibility rule as the timeout overload: the requested type must accept
                // a DmsModuleNetworkNodeService.
                throw new ArgumentException(
                    Properties.Resources.RedBoxDmsModuleNetworkNodeProvider_TryResolveService_Asked_type_is_not_compatible_with_deeDmsModule_RedBox_node);
            }

            // Check Arguments consistency
            if (!(nodeServiceIdentifier is RedboxDmsModuleNetworkNodeIdentifier))
            {
                throw new ArgumentException(
                    Properties.Resources.RedboxDmsModuleNetworkNodeProvider_TryResolveService_Cannot_resolve_service_for_this_identifier__This_identifier_is_not_compatible_with_deeDmsModule_RedBox_node,
                    nameof(nodeServiceIdentifier));
            }

            var serviceFactory = GetBonjourServiceFactory(nodeServiceType);

            // Unlike the timeout overload, this waits until the service resolves or the token is
            // cancelled.
            if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory,
                RedboxDmsModuleXnpBonjourService.CreateServiceName((RedboxDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier),
                cancellationToken,
                out var dmsXtranModuleMainBonjourService))
            {
                var dmsModuleNetworkNodeService = new DmsModuleNetworkNodeService();
                dmsModuleNetworkNodeService.AddService(dmsXtranModuleMainBonjourService);
                service = (TNetworkNodeService)(INetworkNodeService)dmsModuleNetworkNodeService;
                return true;
            }
            else
            {
                service = default(TNetworkNodeService);
                return false;
            }
        }

        /// <summary>
        /// Tries to resolve a list of services
        /// </summary>
        /// <typeparam name="TNetworkNodeService"></typeparam>
        /// <param name="nodeServiceIdentifiers"></param>
        /// <param name="nodeServiceType"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers,
            NetworkNodeServiceType nodeServiceType,
            CancellationToken cancellationToken)
        {
            // Check Compatibility
            if (!typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)))
            {
                throw new ArgumentException(
                    Properties.Resources.RedBoxDmsModuleNetworkNodeProvider_TryResolveService_Asked_type_is_not_compatible_with_deeDmsModule_RedBox_node);
            }

            // Check Arguments consistency
            if (nodeServiceIdentifiers.Any(n => !(n is RedboxDmsModuleNetworkNodeIdentifier)))
            {
                // One incompatible identifier rejects the whole batch before any resolution
                // starts.
                throw new ArgumentException(
                    Properties.Resources.RedboxDmsModuleNetworkNodeProvider_TryResolveService_Cannot_resolve_service_for_this_identifier__This_identifier_is_not_compatible_with_deeDmsModule_RedBox_node,
                    nameof(nodeServiceIdentifiers));
            }

            var serviceFactory = GetBonjourServiceFactory(nodeServiceType);
            // ToDictionary throws on duplicate identifiers, so each identifier may appear only
            // once.
            var serviceKeyToName = nodeServiceIdentifiers.ToDictionary(n => n,
                n => RedboxDmsModuleXnpBonjourService.CreateServiceName((RedboxDmsModuleNetworkNodeIdentifier)n));

            // All names are resolved in a single call so the browser can look them up together.
            var resolutionDict = _bonjourNetworkNodeBrowser
                .ResolveServices(serviceFactory, serviceKeyToName.Values, cancellationToken);

            var result = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();

            foreach (var (nodeIdentifier, serviceName) in serviceKeyToName)
            {
                // A name can be missing or map to null when it did not resolve; both cases count
                // as unresolved.
                if (resolutionDict.ContainsKey(serviceName) && resolutionDict[serviceName] != null)
                {
                    var dmsModuleNetworkNodeService = new DmsModuleNetworkNodeService();
                    dmsModuleNetworkNodeService.AddService(resolutionDict[serviceName]);
                    result[nodeIdentifier] = (TNetworkNodeService)(INetworkNodeService)dmsModuleNetworkNodeService;
                }
                else
                {
                    // Unresolved identifiers still get an entry holding the default value, so the
                    // result has exactly one key per input identifier.
                    result[nodeIdentifier] = default(TNetworkNodeService);
                }
            }

            return result;
        }

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        #region Private Methods

        /// <summary>
        ///     Tries to create node.
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="networkNode">The network node.</param>
        /// <returns>
        ///     <c>true</c> if a node with the input service can be created; otherwise, <c>false</c>.
        /// </returns>
        protected override bool TryCreateNode(INetworkService service, out DmsModuleNetworkNode networkNode)
        {
            // Redbox node
            if (service is RedboxDmsModuleXnpBonjourService)
            {
                // Only RedBox XNP services produce a node; the main, auxiliary and configuration
                // services all derive from that base type.
                networkNode = new RedboxDmsModuleNetworkNode(service);
                return true;
            }

            // Services of other types are ignored here rather than treated as errors.
            networkNode = null;
            return false;
        }

        #endregion

        #region

        /// <summary>
        ///     Tasks to execute when the discovery of network nodes is being started.
        /// </summary>
        protected override void OnStartingDiscovery()
        {
            // All three service types are browsed so that main, auxiliary and configuration
            // services of each module are seen.
            _bonjourNetworkNodeBrowser.Start(RedboxDmsModuleMainServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(RedboxDmsModuleAuxiliaryServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(RedboxDmsModuleSysConfigServiceFactory.Instance);
        }

        /// <summary>
        ///     Tasks to execute when the discovery of network nodes is being stopped.
        /// </summary>
        protected override void OnStoppingDiscovery()
        {
            // Stops the same three factories that discovery started, so none keeps browsing.
            _bonjourNetworkNodeBrowser.Stop(RedboxDmsModuleMainServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(RedboxDmsModuleAuxiliaryServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(RedboxDmsModuleSysConfigServiceFactory.Instance);
        }

        /// <summary>
        /// Gets the bonjour service factory from node service type
        /// </summary>
        /// <param name="nodeServiceType"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType)
        {
            // The service type decides which factory, and so which Bonjour service type, is used
            // for resolution.
            if (nodeServiceType.Equals(DmsModuleNetworkNode.MainServiceType))
            {
                return RedboxDmsModuleMainServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.AuxiliaryTcpServiceType))
            {
                return RedboxDmsModuleAuxiliaryServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.SysConfigUdpServiceType))
            {
                return RedboxDmsModuleSysConfigServiceFactory.Instance;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
