/*
 * Shared base for the XMSI module's Bonjour services. It derives the node identifier from the
 * serial number and builds the instance name the provider looks up when resolving a module.
 */
using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi.Bonjour
{
    public abstract class XmsiDmsModuleXnpBonjourService : BonjourService
    {
        private const string SERVICE_NAME_FORMAT = "VM XMSI [{0}]";

        protected XmsiDmsModuleXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(new XmsiDmsModuleNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        /// <summary>
        /// Example: serial number 1234 gives "VM XMSI [1234]".
        /// </summary>
        public static string CreateServiceName(XmsiDmsModuleNetworkNodeIdentifier identifier)
        {
            return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
        }
    }
}
