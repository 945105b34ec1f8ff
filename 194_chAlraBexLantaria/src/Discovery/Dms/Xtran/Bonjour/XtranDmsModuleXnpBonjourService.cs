/*
 * Common base for Xtran module Bonjour services. Its constructor turns the serial number into an
 * XtranDmsModuleNetworkNodeIdentifier for BonjourService, and CreateServiceName builds the
 * matching instance name back from such an identifier.
 */
using System.Collections.Generic;
using System.Net;

using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    public abstract class XtranDmsModuleXnpBonjourService : BonjourService
    {
        /// <summary>
        /// {0} is replaced by the serial number.
        /// </summary>
        private const string SERVICE_NAME_FORMAT = @"VM XTRAN [{0}]";

        protected XtranDmsModuleXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(new XtranDmsModuleNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        /// <summary>
        /// For serial number 1234 this yields VM XTRAN [1234], the form the subclasses'
        /// REGEX_SERVICE_NAME accepts.
        /// </summary>
        public static string CreateServiceName(XtranDmsModuleNetworkNodeIdentifier identifier)
        {
            return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
        }
    }
}
