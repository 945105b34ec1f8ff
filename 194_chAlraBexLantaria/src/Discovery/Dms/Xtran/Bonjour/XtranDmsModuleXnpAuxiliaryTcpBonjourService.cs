/*
 * An Xtran module's auxiliary TCP Bonjour service. It passes "_xnp-auxiliary._tcp" to the Xtran
 * base, whose constructor builds the Xtran identifier from the serial number.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    internal class XtranDmsModuleXnpAuxiliaryTcpBonjourService : XtranDmsModuleXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-auxiliary._tcp";
        /// <summary>
        /// Anchored to the whole name: a name such as VM XTRAN [1234] matches and yields 1234 as
        /// group 1.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XTRAN \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public XtranDmsModuleXnpAuxiliaryTcpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(SERVICE_TYPE, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
