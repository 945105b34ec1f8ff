/*
 * Shared base for XSTAT module Bonjour services. It builds an XSTAT node identifier from the
 * serial number and formats the advertised instance name from that identifier.
 */
using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    public abstract class XstatDmsModuleXnpBonjourService : BonjourService
    {
        private const string SERVICE_NAME_FORMAT = "VM XSTAT [{0}]";

        protected XstatDmsModuleXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(new XstatDmsModuleNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        /// <summary>
        /// Example: an identifier with serial number 1234 yields "VM XSTAT [1234]". The name is
        /// built only from SerialNumber, so identifiers with equal serials give the same name.
        /// </summary>
        public static string CreateServiceName(XstatDmsModuleNetworkNodeIdentifier identifier)
        {
            return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
        }
    }
}
