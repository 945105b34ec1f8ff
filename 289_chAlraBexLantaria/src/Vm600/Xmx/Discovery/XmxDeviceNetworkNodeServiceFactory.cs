/*
 * Provides network node services for XMX devices through one shared factory instance, which
 * reports whether a device is an XMX device and builds a new service when asked.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public class XmxDeviceNetworkNodeServiceFactory : INetworkNodeServiceFactory
    {
        private static INetworkNodeServiceFactory _instance;
        public static INetworkNodeServiceFactory Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (_instance == null)
                {
                    XmxDeviceNetworkNodeServiceFactory._instance = new XmxDeviceNetworkNodeServiceFactory();
                }
                return _instance;
            }
        }

        public bool IsSupported(IDevice device)
        {
            // A null device yields false.
            return device is IXmxDevice;
        }

        public INetworkNodeService CreateNetworkNodeService()
        {
            // Each call returns a separate service object.
            return new XmxDeviceNetworkNodeService();
        }
    }
}
