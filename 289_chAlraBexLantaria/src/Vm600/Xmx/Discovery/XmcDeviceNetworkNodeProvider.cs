using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Represents a network node provider that is capable of discovering XMC device nodes in a network via the network/Bonjour protocol.
    /// </summary>
    public class XmcDeviceNetworkNodeProvider : XmxDeviceNetworkNodeProvider
    {
        /// <summary>
        /// Gets the identifier associated with this <see cref="XmcDeviceNetworkNodeProvider"/>.
        /// </summary>
        public static Guid Identifier { get; } = new("244b6aa1-8915-42e6-bc4c-12a8c3519e40");

        /// <summary>
        /// Gets the device type ID ( = 1 ) of the XMC device.
        /// </summary>
        public static uint DeviceTypeId => 1;

        /// <summary>
        /// Gets the identifier for node types that are compatible with this <see cref="XmcDeviceNetworkNodeProvider"/>.
        /// </summary>
        public override Guid CompatibleNetworkNodeType => XmcDeviceNetworkNodeIdentifier.XmcNetworkNodeType;

        /// <summary>
        /// Gets the implemented network node provider identifier.
        /// </summary>
        public override Guid NetworkNodeProviderIdentifier => Identifier;

        /// <summary>
        /// Creates a new instance of the <see cref="XmcDeviceNetworkNode"/> based on the given <paramref name="service"/> parameter.
        /// </summary>
        /// <param name="service">A network service item containing parameters shared for all network node services.</param>
        /// <param name="networkNode">When this method returns, holds a reference to the newly created node on success.</param>
        /// <returns>true if a network node could be created based on the provided <paramref name="service"/>, otherwise false.</returns>
        protected override bool TryCreateNode(INetworkService service, out XmxDeviceNetworkNode networkNode)
        {
            // Only XMC service classes create an XMC node; returning false lets services of other
            // families be left to their own provider.
            if (service is XmcDeviceXnpBonjourNetworkService xmcDeviceXnpBonjourNetworkService)
            {
                networkNode = new XmcDeviceNetworkNode(xmcDeviceXnpBonjourNetworkService);
                return true;
            }

            // The out parameter must be assigned on every path, so it is set to null whenever the
            // service is not an XMC service.
            networkNode = null;
            return false;
        }

        /// <summary>
        /// Gets the appropriate <see cref="BonjourServiceFactory"/> for the given <paramref name="nodeServiceType"/>.
        /// </summary>
        /// <typeparam name="TNetworkNodeService">The concrete xnp device service type</typeparam>
        /// <param name="nodeServiceType">The network node service type.</param>
        /// <returns>The corresponding <see cref="BonjourServiceFactory"/> for the given <paramref name="nodeServiceType"/>.</returns>
        protected override BonjourServiceFactory GetBonjourServiceFactory<TNetworkNodeService>(NetworkNodeServiceType nodeServiceType)
        {
            BonjourServiceFactory serviceFactory;
            // Each node service type maps to exactly one factory; the same three factories are
            // started and stopped in discovery.
            if (nodeServiceType.Equals(XmcDeviceNetworkNode.MainServiceType))
            {
                serviceFactory = XmcDeviceMainBonjourNetworkServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(XmcDeviceNetworkNode.SysConfigTcpServiceType))
            {
                serviceFactory = XmcDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(XmcDeviceNetworkNode.SysConfigUdpServiceType))
            {
                serviceFactory = XmcDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance;
            }
            else
            {
                // Any service type other than main, TCP or UDP configuration has no factory for
                // this device family.
                throw new NotSupportedException();
            }
            return serviceFactory;
        }

        /// <summary>
        /// Gets the name of the Bonjour services of this node.
        /// </summary>
        /// <param name="xmxNetworkNodeIdentifier">Identifies the node for which the services are to be looked up.</param>
        /// <returns>The name of the services of this node.</returns>
        protected override string GetServiceName(XmxDeviceNetworkNodeIdentifier xmxNetworkNodeIdentifier)
        {
            // The name comes from the XMC service class so that lookups match the names those
            // services are announced under.
            return XmcDeviceXnpBonjourNetworkService.CreateServiceName(xmxNetworkNodeIdentifier);
        }

        /// <summary>
        /// Starts the specific operations associated with the discovery start.
        /// </summary>
        protected override void OnStartingDiscovery()
        {
            // Start monitoring network for Bonjour/network services.
            if (ServiceBrowser is BonjourServiceBrowser b)
            {
                // One browse is started per service type, so each of the three services is
                // discovered on its own and may appear or vanish independently.
                b.Start(XmcDeviceMainBonjourNetworkServiceFactory.Instance);
                b.Start(XmcDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance);
                b.Start(XmcDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance);
            }
        }

        /// <summary>
        /// Stops the specific operations associated with the discovery stop.
        /// </summary>
        protected override void OnStoppingDiscovery()
        {
            // Stop monitoring network for Bonjour/network services.
            if (ServiceBrowser is BonjourServiceBrowser b)
            {
                // The same three factories started in OnStartingDiscovery are stopped here; a
                // factory added to one list must also be added to the other.
                b.Stop(XmcDeviceMainBonjourNetworkServiceFactory.Instance);
                b.Stop(XmcDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance);
                b.Stop(XmcDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance);
            }
        }
    }
}
