using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    /// <summary>
    /// Represents a service for the dms bridge aux network node
    /// </summary>
    internal class RedboxDmsModuleAuxiliaryBonjourService : RedboxDmsModuleXnpBonjourService
    {
        /// <summary>
        /// Bonjour service type under which modules announce their auxiliary TCP service.
        /// </summary>
        internal const string SERVICE_TYPE = "_xnp-auxiliary._tcp";

        /// <summary>
        /// Same name pattern as the main service; the serial number is captured from the brackets.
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
        public RedboxDmsModuleAuxiliaryBonjourService(string domain, string serialNumber,
            IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) :
            base("_xnp-auxiliary._tcp", domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
