using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    /// <summary>
    /// Represents a service for the dms bridge system configuration network node
    /// </summary>
    internal class RedboxDmsModuleSysConfigBonjourService : RedboxDmsModuleXnpBonjourService
    {
        /// <summary>
        /// Bonjour service type for the system configuration service, which runs over UDP rather
        /// than TCP.
        /// </summary>
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";

        /// <summary>
        /// Same name pattern as the other services, so one serial number identifies all three
        /// services of a module.
        /// </summary>
        internal const string REGEX_SERVICE_NAME =
            @"^VM RedBox \[(.+)\]$";

        /// <summary>
        /// Gets bonjour service type.
        /// </summary>
        /// <value>
        /// The bonjour service type.
        /// </value>
        public override string ServiceType => SERVICE_TYPE;

        /// <summary>
        /// The type string passed to the base equals SERVICE_TYPE, so both must be changed
        /// together.
        /// </summary>
        public RedboxDmsModuleSysConfigBonjourService(string domain, string serialNumber,
            IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) :
            base("_xnp-sysconfig._udp", domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
