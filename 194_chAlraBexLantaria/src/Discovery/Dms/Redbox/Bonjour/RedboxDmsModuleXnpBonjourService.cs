using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    /// <summary>
    /// Represents a base service for Dms module network node
    /// </summary>
    public abstract class RedboxDmsModuleXnpBonjourService : BonjourService
    {
        /// <summary>
        /// Must stay consistent with REGEX_SERVICE_NAME in the service classes; serial "1234" gives
        /// "VM RedBox [1234]".
        /// </summary>
        private const string SERVICE_NAME_FORMAT = "VM RedBox [{0}]";

        /// <summary>
        /// Initializes a new instance of the <see cref="RedboxDmsModuleXnpBonjourService"/> class.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="endpoints">The endpoints.</param>
        /// <param name="parameters">The parameters.</param>
        protected RedboxDmsModuleXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints,
            Dictionary<string, string> parameters) : base(new RedboxDmsModuleNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        /// <summary>
        /// Builds the name that resolution looks for, so the serial number must match the module's
        /// announced name exactly.
        /// </summary>
        public static string CreateServiceName(RedboxDmsModuleNetworkNodeIdentifier identifier)
        {
            return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
        }
    }
}
