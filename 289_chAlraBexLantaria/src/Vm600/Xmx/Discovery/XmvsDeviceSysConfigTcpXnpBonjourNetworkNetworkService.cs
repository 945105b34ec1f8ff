using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// The TCP configuration service of an XMVS device; it differs from the UDP one only by its
    /// service type.
    /// </summary>
    internal class XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService : XmvsDeviceXnpBonjourNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";
        /// <summary>
        /// Same name pattern as the main service, so all three services of one device share one
        /// instance name.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMVS16 \[(.+)\]$";

        /// <summary>
        /// Gets the service type.
        /// </summary>
        /// <example>
        /// Each service type is of the form "_appProtocol._transportLayer" (per draft-cheshire-dnsext-dns-sd-11.txt):
        /// </example>
        public override string ServiceType => SERVICE_TYPE;

        public XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) :
            base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
