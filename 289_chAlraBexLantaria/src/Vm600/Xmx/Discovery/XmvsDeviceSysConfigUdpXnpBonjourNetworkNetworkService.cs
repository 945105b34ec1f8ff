using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// The UDP configuration service of an XMVS device; it differs from the TCP one only by the
    /// transport in its service type.
    /// </summary>
    internal class XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService : XmvsDeviceXnpBonjourNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// Same name pattern as the other XMVS services, so the name alone cannot tell them apart;
        /// the service type does.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMVS16 \[(.+)\]$";

        /// <summary>
        /// Gets the service type.
        /// </summary>
        /// <example>
        /// Each service type is of the form "_appProtocol._transportLayer" (per draft-cheshire-dnsext-dns-sd-11.txt):
        /// </example>
        public override string ServiceType => SERVICE_TYPE;

        public XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) :
            base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
