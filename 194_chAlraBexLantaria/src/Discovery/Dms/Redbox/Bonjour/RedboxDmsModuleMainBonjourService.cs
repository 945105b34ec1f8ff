using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    /// <summary>
    /// Represents a service for the dms bridge main network node
    /// </summary>
    internal class RedboxDmsModuleMainBonjourService : RedboxDmsModuleXnpBonjourService, IMainNetworkService
    {
        /// <summary>
        /// Bonjour service type under which modules announce their main TCP service.
        /// </summary>
        internal const string SERVICE_TYPE = "_xnp-main._tcp";

        /// <summary>
        /// Matches announced names such as "VM RedBox [1234]" and captures the serial number inside
        /// the brackets.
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

        /// <inheritdoc />
        public bool IsCompatibleWithSoftwareGeneration2 => false;

        /// <summary>
        /// The type string passed to the base equals SERVICE_TYPE, so both must be changed
        /// together.
        /// </summary>
        public RedboxDmsModuleMainBonjourService(string domain, string serialNumber,
            IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) :
            base("_xnp-main._tcp", domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
