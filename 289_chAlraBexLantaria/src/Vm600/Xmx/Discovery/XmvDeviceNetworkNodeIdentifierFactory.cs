/*
 * Tells discovery code whether an XMV configuration node or device is handled here, and builds an
 * XMV network node identifier from a serial number. One shared instance is created on the first
 * read of Instance.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public class XmvDeviceNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
    {
        private static INetworkNodeIdentifierFactory _instance;

        public static INetworkNodeIdentifierFactory Instance
        {
            get
            {
                if (XmvDeviceNetworkNodeIdentifierFactory._instance == null)
                {
                    XmvDeviceNetworkNodeIdentifierFactory._instance = new XmvDeviceNetworkNodeIdentifierFactory();
                }
                return XmvDeviceNetworkNodeIdentifierFactory._instance;
            }
        }

        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            // Only the XMV device node type from the Xmx configuration provider is accepted.
            return configurationNodeType.Equals(XmxConfigurationNodeTypeProvider.XmvDevice);
        }

        public bool IsSupported(IDevice device)
        {
            // The device's type is compared with the global XMV device type, so a null device
            // throws here.
            return device.DeviceType.Equals(GlobalProvider.XmvDeviceType);
        }

        public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
        {
            // The serial number is passed on as given, with no check here for null or empty.
            return new XmvDeviceNetworkNodeIdentifier(serialNumber);
        }
    }
}
