/*
 * Bonjour record for an XMSI module's sys-config channel, advertised under the UDP service type
 * below. The network node files it into its sys-config slot.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    internal class XmsiDmsModuleSysConfigBonjourService : XmsiDmsModuleXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// Accepts names such as "VM XMSI [1234]" and captures the serial number between the
        /// brackets.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMSI \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public XmsiDmsModuleSysConfigBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
