/*
 * Abstract provider for XMX devices that owns one Bonjour browser and resolves one or several node
 * services by name. Each resolve first checks that the requested type is
 * XmxDeviceNetworkNodeService. It then asks the subclass for the Bonjour factory of the service
 * type and for the service name of each identifier. The browser resolves those names, and every
 * Bonjour service found is wrapped in a new XmxDeviceNetworkNodeService. Subclasses supply the
 * factory and name mapping, and reach the same browser for discovery through ServiceBrowser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public abstract class XmxDeviceNetworkNodeProvider : NetworkNodeProvider<XmxDeviceNetworkNode>
    {
        /// <summary>
        /// One browser serves both resolving and discovery, and Dispose releases it.
        /// </summary>
        private readonly BonjourServiceBrowser _bonjourNetworkNodeBrowser = new BonjourServiceBrowser();

        #region Public methods

        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
            NetworkNodeServiceType nodeServiceType, TimeSpan resolvingTimeout, out TNetworkNodeService service)
        {
            // Only this exact type is accepted, which makes the cast through object below valid.
            if (typeof (TNetworkNodeService) != typeof (XmxDeviceNetworkNodeService))
            {
                throw new ArgumentException("typeof(TNetworkNodeService) must be XmxDeviceNetworkNodeService");
            }

            var serviceFactory = GetBonjourServiceFactory<TNetworkNodeService>(nodeServiceType);

            BonjourService bonjourService;

            // The identifier must be an XmxDeviceNetworkNodeIdentifier, otherwise the cast throws
            // InvalidCastException. The browser is given resolvingTimeout as its limit.
            if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory,
                    GetServiceName((XmxDeviceNetworkNodeIdentifier)nodeServiceIdentifier), resolvingTimeout, out bonjourService))
            {
                // A new wrapper on each call, holding only the one resolved Bonjour service.
                var xmxNetworkNodeService = new XmxDeviceNetworkNodeService();
                xmxNetworkNodeService.AddService(bonjourService);
                service = (TNetworkNodeService)(object)xmxNetworkNodeService;

                return true;
            }

            // When resolving fails, the out value is null.
            service = default(TNetworkNodeService);
            return false;
        }

        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier,
            NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
        {
            if (typeof (TNetworkNodeService) != typeof (XmxDeviceNetworkNodeService))
            {
                throw new ArgumentException("typeof(TNetworkNodeService) must be XmxDeviceNetworkNodeService");
            }

            var serviceFactory = GetBonjourServiceFactory<TNetworkNodeService>(nodeServiceType);

            BonjourService bonjourService;

            // Same flow as the timeout overload, except that the browser receives the cancellation
            // token instead of a time limit.
            if (_bonjourNetworkNodeBrowser.TryResolveService(serviceFactory,
                    GetServiceName((XmxDeviceNetworkNodeIdentifier) nodeServiceIdentifier), cancellationToken, out bonjourService))
            {
                var xmxNetworkNodeService = new XmxDeviceNetworkNodeService();
                xmxNetworkNodeService.AddService(bonjourService);
                service = (TNetworkNodeService)(object)xmxNetworkNodeService;

                return true;
            }

            service = default(TNetworkNodeService);
            return false;
        }

        public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(
            IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
        {
            if (typeof (TNetworkNodeService) != typeof (XmxDeviceNetworkNodeService))
            {
                throw new ArgumentException("typeof(TNetworkNodeService) must be XmxDeviceNetworkNodeService");
            }

            var serviceFactory = GetBonjourServiceFactory<TNetworkNodeService>(nodeServiceType);

            // Maps each identifier to its service name. ToDictionary throws ArgumentException if
            // two identifiers are equal, for example two with the same serial and device GUID.
            var networkNodeIdentifierServiceNames = nodeServiceIdentifiers.ToDictionary(
                n => n,
                n => GetServiceName((XmxDeviceNetworkNodeIdentifier) n));

            // All names are resolved in one browser call, and the result is then looked up by
            // name.
            var bonjourServices = _bonjourNetworkNodeBrowser.ResolveServices(serviceFactory,
                networkNodeIdentifierServiceNames.Values, cancellationToken);

            var networkNodeServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();

            // Every input identifier gets an entry. For two identifiers where only the first
            // resolves, the result holds a wrapper for the first and null for the second.
            foreach (var networkNodeIdentifier in networkNodeIdentifierServiceNames)
            {
                if (bonjourServices.ContainsKey(networkNodeIdentifier.Value) &&
                    bonjourServices[networkNodeIdentifier.Value] != null)
                {
                    var xmxNetworkNodeService = new XmxDeviceNetworkNodeService();
                    xmxNetworkNodeService.AddService(bonjourServices[networkNodeIdentifier.Value]);

                    networkNodeServices[networkNodeIdentifier.Key] = (TNetworkNodeService)(object)xmxNetworkNodeService;
                }
                else
                {
                    networkNodeServices[networkNodeIdentifier.Key] = default(TNetworkNodeService);
                }
            }

            return networkNodeServices;
        }

        /// <summary>
        /// Disposes the browser shared by resolving and discovery.
        /// </summary>
        public override void Dispose()
        {
            _bonjourNetworkNodeBrowser.Dispose();
        }

        #endregion Public methods

        #region Internal properties

        protected override INetworkServiceBrowser ServiceBrowser => _bonjourNetworkNodeBrowser;

        /// <summary>
        /// Tells the base class which service type is the main one, using the static type declared
        /// on XmxDeviceNetworkNode.
        /// </summary>
        protected override NetworkNodeServiceType MainServiceType => XmxDeviceNetworkNode.MainServiceType;

        #endregion Internal properties

        #region Internal methods

        protected abstract BonjourServiceFactory GetBonjourServiceFactory<TNetworkNodeService>(
            NetworkNodeServiceType nodeServiceType);

        protected abstract string GetServiceName(XmxDeviceNetworkNodeIdentifier xmxNetworkNodeIdentifier);

        #endregion Internal methods
    }
}
