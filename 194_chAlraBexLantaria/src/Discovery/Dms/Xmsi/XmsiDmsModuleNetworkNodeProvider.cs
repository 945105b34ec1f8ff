/*
 * Discovers XMSI DMS modules over Bonjour and resolves individual module services on demand.
 * Discovery starts and stops one browse per service type through a single BonjourServiceBrowser.
 * Each service the browser reports goes to TryCreateNode, which wraps it in an
 * XmsiDmsModuleNetworkNode. The resolve methods take XMSI node identifiers and turn their serial
 * numbers into advertised instance names. They return each hit wrapped in a fresh
 * DmsModuleNetworkNodeService. The browser is shared by discovery and resolution and is released
 * only in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    public class XmsiDmsModuleNetworkNodeProvider : DmsModuleNetworkNodeProvider
    {
        /// <summary>
        /// Exposed through NetworkNodeProviderIdentifier so this provider can be told apart from
        /// others.
        /// </summary>
        public static Guid Identifier { get; } = new("00000000-0000-0000-0000-000000000000");
        public static Guid XmsiDmsModuleNetworkNodeType => XmsiDmsModuleNetworkNodeIdentifier.XmsiModuleNetworkNodeType;

        /// <summary>
        /// The base class reaches the browser through this property. The same instance does
        /// discovery and resolution, and Dispose releases it.
        /// </summary>
        protected override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;
        readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser;

        public static uint DeviceTypeId => 8194;

        public override Guid CompatibleNetworkNodeType => XmsiDmsModuleNetworkNodeType;
        public override Guid NetworkNodeProviderIdentifier => Identifier;

        public XmsiDmsModuleNetworkNodeProvider()
        {
            _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();
        }

        /// <summary>
        /// Resolves one module service, waiting at most the given timeout. Checks run in order:
        /// first the requested generic type, then the identifier type, and finally the node service
        /// type, whose lookup throws NotSupportedException for unknown values.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
        {
            // Passes only when TNetworkNodeService is DmsModuleNetworkNodeService or one of its
            // base types or interfaces. This is what lets the cast below succeed.
            if (typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)) is false)
            {
                throw new ArgumentException("The requested network node service type is not supported.");
            }
            if (nodeServiceIdentifier is not XmsiDmsModuleNetworkNodeIdentifier)
            {
                throw new ArgumentException($"CreateServiceName{CompatibleNetworkNodeType}", nameof(nodeServiceIdentifier));
            }

            BonjourServiceFactory serviceFactory = GetBonjourServiceFactory(nodeServiceType);
            // The instance name is rebuilt from the serial number: serial 1234 resolves "VM XMSI
            // [1234]" with the factory for the requested service type.
            if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory, XmsiDmsModuleXnpBonjourService.CreateServiceName((XmsiDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier), cardResolvingTimeout, out BonjourService result))
            {
                // Each hit gets a new single-service wrapper that is separate from any slot held
                // by a discovered node.
                DmsModuleNetworkNodeService networkNodeService = new DmsModuleNetworkNodeService();
                networkNodeService.AddService(result);

                // The cast goes through the interface so it compiles for the generic type. It
                // cannot fail, because of the check at the top.
                service = (TNetworkNodeService)(INetworkNodeService)networkNodeService;
                return true;
            }

            // On a miss the out value is default, which is null for reference types.
            service = default;
            return false;
        }

        /// <summary>
        /// Behaves like the timeout overload, but the wait is bounded by the cancellation token
        /// instead of a time span.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
        {
            if (typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)) is false)
            {
                throw new ArgumentException("The requested network node service type is not supported.");
            }
            if (nodeServiceIdentifier is not XmsiDmsModuleNetworkNodeIdentifier)
            {
                throw new ArgumentException($"CreateServiceName{CompatibleNetworkNodeType}", nameof(nodeServiceIdentifier));
            }


            BonjourServiceFactory serviceFactory = GetBonjourServiceFactory(nodeServiceType);
            if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory, XmsiDmsModuleXnpBonjourService.CreateServiceName((XmsiDmsModuleNetworkNodeIdentifier)nodeServiceIdentifier), cancellationToken, out BonjourService result))
            {
                DmsModuleNetworkNodeService networkNodeService = new DmsModuleNetworkNodeService();
                networkNodeService.AddService(result);

                service = (TNetworkNodeService)(INetworkNodeService)networkNodeService;
                return true;
            }

            service = default;
            return false;
        }


        /// <summary>
        /// Resolves many modules with a single browser call. The result has one key per identifier,
        /// and names that are unresolved or map to null get default rather than being left out.
        /// </summary>
        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
        {
            if (typeof(TNetworkNodeService).IsAssignableFrom(typeof(DmsModuleNetworkNodeService)) is false)
            {
                throw new ArgumentException("The requested network node service type is not supported.");
            }
            // A single identifier of another kind rejects the whole batch before any lookup
            // starts.
            if (nodeServiceIdentifiers.Any(n => n is not XmsiDmsModuleNetworkNodeIdentifier))
            {
                throw new ArgumentException($"All node identifiers must be compatible with {CompatibleNetworkNodeType}.", nameof(nodeServiceIdentifiers));
            }

            BonjourServiceFactory serviceFactory = GetBonjourServiceFactory(nodeServiceType);
            // ToDictionary throws ArgumentException when two identifiers are equal, so repeated
            // identifiers are rejected at this point.
            Dictionary<INetworkNodeIdentifier, string> serviceNames = nodeServiceIdentifiers.ToDictionary(n => n, n => XmsiDmsModuleXnpBonjourService.CreateServiceName((XmsiDmsModuleNetworkNodeIdentifier)n));
            Dictionary<string, BonjourService> result = _bonjourNetworkNodeBrowser.ResolveServices(serviceFactory, serviceNames.Values, cancellationToken);
            Dictionary<INetworkNodeIdentifier, TNetworkNodeService> dictionary = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();
            foreach (var serviceName in serviceNames)
            {
                // The browser keys its result by service name, so each identifier finds its entry
                // through the name built for it above.
                if (result.ContainsKey(serviceName.Value) && result[serviceName.Value] != null)
                {
                    DmsModuleNetworkNodeService networkNodeService = new DmsModuleNetworkNodeService();
                    networkNodeService.AddService(result[serviceName.Value]);

                    dictionary[serviceName.Key] = (TNetworkNodeService)(INetworkNodeService)networkNodeService;
                }
                else
                {
                    dictionary[serviceName.Key] = default;
                }
            }
            return dictionary;
        }

        public override void Dispose()
        {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        /// <summary>
        /// Accepts any subclass of the shared XMSI base. The node constructor then sorts it into a
        /// slot and throws for a type outside the three known ones.
        /// </summary>
        protected override bool TryCreateNode(INetworkService service, out DmsModuleNetworkNode networkNode)
        {
            if (service is XmsiDmsModuleXnpBonjourService)
            {
                networkNode = new XmsiDmsModuleNetworkNode(service);
                return true;
            }
            networkNode = null;
            return false;
        }

        protected override void OnStartingDiscovery()
        {
            // Starts one browse for each of the three service types. OnStoppingDiscovery stops the
            // same three.
            _bonjourNetworkNodeBrowser.Start(XmsiDmsModuleMainBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(XmsiDmsModuleAuxiliaryBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Start(XmsiDmsModuleSysConfigBonjourServiceFactory.Instance);
        }

        protected override void OnStoppingDiscovery()
        {
            _bonjourNetworkNodeBrowser.Stop(XmsiDmsModuleMainBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(XmsiDmsModuleAuxiliaryBonjourServiceFactory.Instance);
            _bonjourNetworkNodeBrowser.Stop(XmsiDmsModuleSysConfigBonjourServiceFactory.Instance);
        }

        /// <summary>
        /// Maps a node service type to its shared factory singleton, the same instances used to
        /// start and stop discovery.
        /// </summary>
        private static BonjourServiceFactory GetBonjourServiceFactory(NetworkNodeServiceType nodeServiceType)
        {
            BonjourServiceFactory serviceFactory;
            if (nodeServiceType.Equals(DmsModuleNetworkNode.MainServiceType))
            {
                serviceFactory = XmsiDmsModuleMainBonjourServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.AuxiliaryTcpServiceType))
            {
                serviceFactory = XmsiDmsModuleAuxiliaryBonjourServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(DmsModuleNetworkNode.SysConfigUdpServiceType))
            {
                serviceFactory = XmsiDmsModuleSysConfigBonjourServiceFactory.Instance;
            }
            else
            {
                throw new NotSupportedException();
            }

            return serviceFactory;
        }
    }
}
