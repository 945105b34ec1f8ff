using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Network discovery service to identify the XMC16 device.
    /// </summary>
    public abstract class XmcDeviceXnpBonjourNetworkService : XmxDeviceXnpBonjourNetworkService
    {
        /// <summary>
        /// The regex patterns in the derived services parse this format; if it changes, every
        /// pattern must change with it.
        /// </summary>
        private const string SERVICE_NAME_FORMAT = "VM XMC16 [{0}]";

        /// <summary>
        /// Constructor.
        /// </summary>
        protected XmcDeviceXnpBonjourNetworkService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(new XmcDeviceNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        /// <summary>
        /// Creates the network node service name from the given node identifier
        /// </summary>
        /// <param name="identifier">Network node identifier.</param>
        /// <returns>Returns the String used in the service name.</returns>
        public static string CreateServiceName(XmxDeviceNetworkNodeIdentifier identifier)
        {
            // Only the serial number goes into the name; the identifier must not be null.
            return CreateServiceName(identifier.SerialNumber);
        }

        /// <summary>
        /// Creates the network node service name from the given serial number.
        /// </summary>
        /// <param name="serialNumber">Network node serial number</param>
        /// <returns>Returns the String used in the service name.</returns>
        public static string CreateServiceName(string serialNumber)
        {
            // The serial number is inserted as is, so a serial of "1234" gives "VM XMC16 [1234]",
            // and a null serial gives "VM XMC16 []".
            return string.Format(SERVICE_NAME_FORMAT, serialNumber);
        }
    }
}
