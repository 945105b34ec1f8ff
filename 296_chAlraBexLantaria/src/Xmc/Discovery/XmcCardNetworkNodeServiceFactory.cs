using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Discovery;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Xmc.Discovery
{
    /// <summary>
    /// A factory to create XMC card network nodes through the XMC configuration protocol
    /// </summary>
    public class XmcCardNetworkNodeServiceFactory : INetworkNodeServiceFactory
    {
        /// <summary>
        /// Property name for the Rack name
        /// </summary>
        public const string RACK_NAME = "RACK_NAME";

        /// <summary>
        /// Property name for the Rack type
        /// </summary>
        public const string RACK_TYPE = "RACK_TYPE";

        /// <summary>
        /// Property name for the Rack Id
        /// </summary>
        public const string RACK_ID = "RACK_ID";

        private static INetworkNodeServiceFactory _instance;

        /// <summary>
        /// The singleton instance to this provider
        /// </summary>
        public static INetworkNodeServiceFactory Instance
        {
            get
            {
                // Built on first access; every later read returns this same factory object.
                if (_instance == null)
                {
                    _instance = new XmcCardNetworkNodeServiceFactory();
                }

                return _instance;
            }
        }

                /// <summary>
        /// Tests whether the configuration node type is supported by this provider.
        /// </summary>        
        /// <returns>True iff the node type is supported</returns>
        public bool IsSupported(IDevice device)
        {
            // Matches by interface rather than by device type, so any IXmcCard implementation
            // qualifies. A null device gives false, because the as-cast of null yields null.
            return (device as IXmcCard) != null;                        
        }

        /// <summary>
        /// Creates a network node identifier object.
        /// </summary>        
        /// <returns>The node identifier</returns>
        public INetworkNodeService CreateNetworkNodeService()
        {
             // Each call returns a new service; nothing is cached or shared between callers.
             return new XmxDeviceNetworkNodeService();                              
        }
    }
}
