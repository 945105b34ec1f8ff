/*
 * Bonjour record for an XMSI module's auxiliary channel, advertised under the TCP service type
 * below. The network node files it into its auxiliary slot.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    internal class XmsiDmsModuleAuxiliaryBonjourService : XmsiDmsModuleXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-auxiliary._tcp";
        /// <summary>
        /// Matches names built by CreateServiceName, such as "VM XMSI [1234]", and captures the
        /// bracketed serial number.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMSI \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public XmsiDmsModuleAuxiliaryBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
