/*
 * Describes the TCP system-configuration XNP service of a discovered XMC16 device; it differs from
 * its UDP counterpart only in the advertised service type.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <inheritdoc />
    internal class XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService : XmcDeviceXnpBonjourNetworkService
    {
        /// <summary>
        /// Service type reported through ServiceType; the UDP variant uses the same name but ends
        /// in "._udp".
        /// </summary>
        internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";
        internal const string REGEX_SERVICE_NAME = "^VM XMC16 \\[(.+)\\]$";

        /// <summary>
        /// Sys config XNP service type [_xnp-sysconfig._tcp]
        /// </summary>
        /// <inheritdoc />
        public override string ServiceType =>
            SERVICE_TYPE;

        /// <summary>
        /// Constructor
        /// </summary>
        public XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }

}
