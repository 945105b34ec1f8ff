/*
 * Describes the UDP system-configuration XNP service of a discovered XMC16 device, forwarding all
 * constructor arguments unchanged to the shared base together with the name pattern.
 */
using System.Collections.Generic;
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <inheritdoc />
    internal class XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService : XmcDeviceXnpBonjourNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// Same pattern as the main and TCP services, so one device name such as "VM XMC16 [1234]"
        /// matches all three service types.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = "^VM XMC16 \\[(.+)\\]$";
        /// <summary>
        /// Sys config XNP service type [_xnp-sysconfig._udp]
        /// </summary>
        /// <inheritdoc />
        public override string ServiceType => 
            SERVICE_TYPE;

        /// <summary>
        /// Constructor
        /// </summary>
        public XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
