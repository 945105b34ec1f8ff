/*
 * Supplies the XMV specifics to the shared XMX provider. It creates XMV nodes from discovered XMV
 * services and maps each of the three node service types to the Bonjour factory that resolves it.
 * It also builds service names from serial numbers, and starts or stops browsing with the same
 * three factories when discovery starts or stops.
 */
using System;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public class XmvDeviceNetworkNodeProvider : XmxDeviceNetworkNodeProvider
	{
		private static readonly Guid _Identifier = new Guid("7D14CF21-8029-4355-8AE0-8D9407591821");
		public static uint DeviceTypeId => 2;

        #region Public methods
        public static Guid Identifier => _Identifier;

        public override Guid NetworkNodeProviderIdentifier => Identifier;

	    public override Guid CompatibleNetworkNodeType => XmvDeviceNetworkNodeIdentifier.XmvNetworkNodeType;

	    public XmvDeviceNetworkNodeProvider() : base()
		{
		}

	    protected override bool TryCreateNode(INetworkService service, out XmxDeviceNetworkNode networkNode)
	    {
	        // Accepts any XMV service subclass. The node constructor then throws ArgumentException
	        // for types other than the three it routes.
	        if (service is XmvDeviceXnpBonjourNetworkService)
	        {
	            networkNode = new XmvDeviceNetworkNode(service);
	            return true;
	        }

	        networkNode = null;
	        return false;
	    }

	    protected override BonjourServiceFactory GetBonjourServiceFactory<TNetworkNodeService>(
	        NetworkNodeServiceType nodeServiceType)
	    {
            BonjourServiceFactory serviceFactory;

            // Types are matched with Equals against the three static types declared on
            // XmxDeviceNetworkNode.
            if (nodeServiceType.Equals(XmxDeviceNetworkNode.MainServiceType))
	        {
	            serviceFactory = XmvDeviceMainBonjourNetworkServiceFactory.Instance;
	        }
            else if (nodeServiceType.Equals(XmxDeviceNetworkNode.SysConfigTcpServiceType))
	        {
	            serviceFactory = XmvDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance;
	        }
            else if (nodeServiceType.Equals(XmxDeviceNetworkNode.SysConfigUdpServiceType))
	        {
	            serviceFactory = XmvDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance;
	        }
            else
            {
                // An unknown type throws here, so the base class's TryResolveService and
                // TryResolveServices fail with NotSupportedException before any browsing.
                throw new NotSupportedException();
            }

            return serviceFactory;
	    }

	    protected override string GetServiceName(XmxDeviceNetworkNodeIdentifier xmxNetworkNodeIdentifier)
	    {
	        // For example, serial 1234 gives the name VM XMV16 [1234].
	        return XmvDeviceXnpBonjourNetworkService.CreateServiceName(xmxNetworkNodeIdentifier);
	    }

	    protected override void OnStartingDiscovery()
	    {
	        // The base class returns its own BonjourServiceBrowser here, so the null check matters
	        // only if a subclass overrides ServiceBrowser.
	        var bonjourBrowser = ServiceBrowser as BonjourServiceBrowser;

	        if (bonjourBrowser != null)
	        {
	            bonjourBrowser.Start(XmvDeviceMainBonjourNetworkServiceFactory.Instance);
	            bonjourBrowser.Start(XmvDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance);
	            bonjourBrowser.Start(XmvDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance);
            }
	    }

	    protected override void OnStoppingDiscovery()
        {
	        var bonjourBrowser = ServiceBrowser as BonjourServiceBrowser;

	        if (bonjourBrowser != null)
	        {
	            // Stops the same three factories that OnStartingDiscovery started.
	            bonjourBrowser.Stop(XmvDeviceMainBonjourNetworkServiceFactory.Instance);
	            bonjourBrowser.Stop(XmvDeviceSysConfigTcpBonjourNetworkServiceFactory.Instance);
	            bonjourBrowser.Stop(XmvDeviceSysConfigUdpBonjourNetworkServiceFactory.Instance);
            }
	    }

        #endregion Public methods
    }
}
