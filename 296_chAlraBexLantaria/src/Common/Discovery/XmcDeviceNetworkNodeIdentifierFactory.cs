using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Common.Discovery
{
    /// <summary>
    /// A factory to create XMC device network node identifiers
    /// </summary>
    internal class XmcDeviceNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
    {
        private static INetworkNodeIdentifierFactory _instance;

        /// <summary>
        /// The singleton instance to this provider
        /// </summary>
        public static INetworkNodeIdentifierFactory Instance
        {
            get
            {
                // Built on first access; every later read returns this same factory object.
                if (_instance == null)
                {
                    _instance = new XmcDeviceNetworkNodeIdentifierFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Tests whether the configuration node type is supported by this provider.
        /// </summary>
        /// <param name="configurationNodeType"></param>        
        /// <returns>True iff the node type is supported</returns>
        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            // Only the XmccCard node type matches; every other configuration node type gives
            // false.
            return configurationNodeType.Equals(XmcConfigurationNodeTypeProvider.XmccCard);
        }

        /// <summary>
        /// Tests whether the device is supported by this provider.
        /// </summary>
        /// <returns>True iff the node type is supported</returns>
        public bool IsSupported(IDevice device)
        {
            // Matches by the reported device type rather than by interface. A null device throws
            // instead of returning false, because DeviceType is read with no null check.
            return device.DeviceType.Equals(XmcGlobalProvider.XmccDeviceType);
        }

        /// <summary>
        /// Creates a network node identifier object.
        /// </summary>
        /// <param name="serialNumber"></param>        
        /// <returns>The node identifier</returns>
        public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
        {
            // The serial number is passed on unchanged, with no format or null check here. Each
            // call gives a new identifier.
            return new XmcDeviceNetworkNodeIdentifier(serialNumber);
        }
    }
}
