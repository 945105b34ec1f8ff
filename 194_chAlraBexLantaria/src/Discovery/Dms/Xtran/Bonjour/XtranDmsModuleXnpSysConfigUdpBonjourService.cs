/*
 * An Xtran module's system configuration service over UDP. It passes "_xnp-sysconfig._udp" to the
 * Xtran base and reports it as ServiceType.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    internal class XtranDmsModuleXnpSysConfigUdpBonjourService : XtranDmsModuleXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// Anchored pattern for a name such as VM XTRAN [1234]. Group 1 is the text inside the
        /// brackets.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XTRAN \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public XtranDmsModuleXnpSysConfigUdpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(SERVICE_TYPE, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
