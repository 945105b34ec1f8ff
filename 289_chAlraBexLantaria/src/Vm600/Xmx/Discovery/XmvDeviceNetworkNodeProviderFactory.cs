/*
 * Checks whether a configuration node type, device, network node or node identifier belongs to the
 * XMV family, and for those hands out a new XMV network node provider. The four IsSupported
 * overloads let a caller send each kind of object to this factory before asking it for a provider.
 * One shared instance is created on the first read of Instance and reused afterwards.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public class XmvDeviceNetworkNodeProviderFactory : INetworkNodeProviderFactory
    {
        private static INetworkNodeProviderFactory _instance;

        public static INetworkNodeProviderFactory Instance
        {
            get
            {
                if (XmvDeviceNetworkNodeProviderFactory._instance == null)
                {
                    XmvDeviceNetworkNodeProviderFactory._instance = new XmvDeviceNetworkNodeProviderFactory();
                }
                return XmvDeviceNetworkNodeProviderFactory._instance;
            }
        }

        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            return configurationNodeType.Equals(XmxConfigurationNodeTypeProvider.XmvDevice);
        }

        public bool IsSupported(IDevice device)
        {
            return device.DeviceType.Equals(GlobalProvider.XmvDeviceType);
        }

        public bool IsSupported(INetworkNode networkNode)
        {
            // A type test, so subclasses of XmvDeviceNetworkNode also match and null gives false.
            return networkNode is XmvDeviceNetworkNode;
        }

        public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
        {
            // Also a type test: derived identifier types match and a null identifier gives false.
            return networkNodeIdentifier is XmvDeviceNetworkNodeIdentifier;
        }

        public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
        {
            // Each call builds a fresh provider and nothing is cached here, so a caller that needs
            // shared provider state must keep the returned object.
            return new XmvDeviceNetworkNodeProvider();
        }
    }
}
