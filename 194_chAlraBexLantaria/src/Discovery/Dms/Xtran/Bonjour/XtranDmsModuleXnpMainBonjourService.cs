/*
 * An Xtran module's main TCP Bonjour service. It passes "_xnp-main._tcp" to the Xtran base and
 * implements IMainNetworkService, so callers can treat it as the module's main entry point.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    internal class XtranDmsModuleXnpMainBonjourService : XtranDmsModuleXnpBonjourService, IMainNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-main._tcp";
        /// <summary>
        /// Escaped brackets match literally; group 1 captures the serial part of a name like VM
        /// XTRAN [1234].
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XTRAN \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        /// <summary>
        /// Always false: an Xtran main service is never reported as compatible with software
        /// generation 2.
        /// </summary>
        public bool IsCompatibleWithSoftwareGeneration2 => false;

        public XtranDmsModuleXnpMainBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(SERVICE_TYPE, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
