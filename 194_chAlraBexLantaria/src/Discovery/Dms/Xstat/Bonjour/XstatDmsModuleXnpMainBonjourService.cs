/*
 * An Xstat module's main TCP Bonjour service. It passes "_xnp-main._tcp" to the Xstat base and
 * also implements IMainNetworkService, so callers can treat it as the node's main entry point.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    internal class XstatDmsModuleXnpMainBonjourService : XstatDmsModuleXnpBonjourService, IMainNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-main._tcp";
        /// <summary>
        /// Same pattern as the other Xstat services: it matches VM XSTAT [x] exactly and captures x
        /// as group 1.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XSTAT \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        /// <summary>
        /// A constant false, so an Xstat main service never reports itself as compatible with
        /// software generation 2.
        /// </summary>
        public bool IsCompatibleWithSoftwareGeneration2 => false;

        public XstatDmsModuleXnpMainBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(SERVICE_TYPE, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
