using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Represents a network node provider that is capable of discovering XMVS device nodes in a network via the network/Bonjour protocol.
    /// </summary>
    public class XmvsDeviceNetworkNodeProvider : XmxDeviceNetworkNodeProvider
    {
        /// <summary>
        /// Gets the identifier associated with this <see cref="XmvsDeviceNetworkNodeProvider"/>.
        /// </summary>
        public static Guid Identifier { get; } = new("ff8a9acf-eeff-4e99-ac60-f46386f91fcf");

        /// <summary>
        /// Gets the device type ID ( = 3 ) of the XMVS device.
        /// </summary>
        public static uint DeviceTypeId => 3;

        /// <summary>
        /// Gets the identifier for node types that are compatible with this <see cref="XmvsDeviceNetworkNodeProvider"/>.
        /// </summary>
        public override Guid CompatibleNetworkNodeType => XmvsDeviceNetworkNodeIdentifier.XmvsNetworkNodeType;

        /// <summary>
        /// Gets the implemented network node provider identifier.
        /// </summary>
        public override Guid NetworkNodeProviderIdentifier => Identifier;

        /// <summary>
        /// Creates a new instance of the <see cref="XmvsDeviceNetworkNode"/> based on the given <paramref name="service"/> parameter.
        /// </summary>
        /// <param name="service">A network service item containing parameters shared for all network node services.</param>
        /// <param name="networkNode">When this method returns, holds a reference to the newly created node on success.</param>
        /// <returns>true if a network node could be created based on the provided <paramref name="service"/>, otherwise false.</returns>
        protected override bool TryCreateNode(INetworkService service, out XmxDeviceNetworkNode networkNode)
        {
            // Any XMVS service class is accepted; a non-main class passes this check and is routed
            // by the node constructor.
            if (service is XmvsDeviceXnpBonjourNetworkService)
            {
                networkNode = new XmvsDeviceNetworkNode(service);
                return true;
            }

            // The out parameter must be assigned on every path, so it is null whenever false is
            // returned.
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
            // Each node service type maps to exactly one factory; the three factories here match
            // those started and stopped in discovery.
            if (nodeServiceType.Equals(XmxDeviceNetworkNode.MainServiceType))
            {
                serviceFactory = XmvsDeviceMainBonjourNetworkServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(XmxDeviceNetworkNode.SysConfigTcpServiceType))
            {
                serviceFactory = XmvsDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance;
            }
            else if (nodeServiceType.Equals(XmxDeviceNetworkNode.SysConfigUdpServiceType))
            {
                serviceFactory = XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance;
            }
            else
            {
                // Any type other than main, TCP or UDP configuration has no factory for this
                // device family.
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
            // The name comes from the XMVS service class so that lookups match the "VM XMVS16
            // [serial]" names those services are announced under.
            return XmvsDeviceXnpBonjourNetworkService.CreateServiceName(xmxNetworkNodeIdentifier);
        }

        /// <summary>
        /// Starts the specific operations associated with the discovery start.
        /// </summary>
        protected override void OnStartingDiscovery()
        {
            // Start monitoring network for Bonjour/network services.
            if (ServiceBrowser is BonjourServiceBrowser b)
            {
                // One browse per service type, so each service can appear or vanish independently
                // of the others.
                b.Start(XmvsDeviceMainBonjourNetworkServiceFactory.Instance);
                b.Start(XmvsDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance);
                b.Start(XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance);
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
                // Stops exactly the three factories started in OnStartingDiscovery; the two lists
                // must be kept in step.
                b.Stop(XmvsDeviceMainBonjourNetworkServiceFactory.Instance);
                b.Stop(XmvsDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance);
                b.Stop(XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance);
            }
        }
    }
}
