/*
 * Tells discovery code whether a configuration node type, device, network node or identifier
 * belongs to the Xmc kind, and builds the provider for such nodes. The first two checks compare
 * with fixed values. The other two test the runtime type, so subclasses of the Xmc node and
 * identifier also count as supported. Each call to CreateNetworkNodeProvider returns a new
 * provider.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public class XmcDeviceNetworkNodeProviderFactory : INetworkNodeProviderFactory
    {
        /// <summary>
        /// Created lazily by Instance and reused after that.
        /// </summary>
        private static INetworkNodeProviderFactory _instance;
        public static INetworkNodeProviderFactory Instance
        {
            get { if (_instance == null) { _instance = new XmcDeviceNetworkNodeProviderFactory(); } return _instance; }
        }

        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            return configurationNodeType.Equals(XmxConfigurationNodeTypeProvider.XmcDevice);
        }

        public bool IsSupported(IDevice device)
        {
            return device.DeviceType.Equals(GlobalProvider.XmcDeviceType);
        }

        public bool IsSupported(INetworkNode networkNode)
        {
            return networkNode is XmcDeviceNetworkNode;
        }

        public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
        {
            return networkNodeIdentifier is XmcDeviceNetworkNodeIdentifier;
        }

        public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
        {
            return new XmcDeviceNetworkNodeProvider();
        }
    }
}
