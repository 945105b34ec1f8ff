/*
 * An Xstat module's auxiliary TCP Bonjour service, which hands the fixed type
 * "_xnp-auxiliary._tcp" to the Xstat base constructor and reports that same constant as
 * ServiceType.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    internal class XstatDmsModuleXnpAuxiliaryTcpBonjourService : XstatDmsModuleXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-auxiliary._tcp";
        /// <summary>
        /// Anchored pattern for a whole name such as VM XSTAT [1234]. The escaped brackets match
        /// literally and group 1 captures the text between them.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XSTAT \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public XstatDmsModuleXnpAuxiliaryTcpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(SERVICE_TYPE, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
