/*
 * An Xstat module's system configuration service, announced over UDP. It hands
 * "_xnp-sysconfig._udp" to the Xstat base and reports that constant as ServiceType.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    internal class XstatDmsModuleXnpSysConfigUdpBonjourService : XstatDmsModuleXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// Group 1 captures the bracketed part of a name like VM XSTAT [1234]; the anchors reject
        /// any extra text before or after it.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XSTAT \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public XstatDmsModuleXnpSysConfigUdpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(SERVICE_TYPE, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
