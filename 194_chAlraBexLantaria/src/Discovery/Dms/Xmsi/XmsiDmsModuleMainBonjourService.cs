/*
 * Bonjour record for an XMSI module's main channel. Through IMainNetworkService it is marked as
 * the node's main entry, and it reports that it is not compatible with software generation 2.
 */
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    internal class XmsiDmsModuleMainBonjourService : XmsiDmsModuleXnpBonjourService, IMainNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-main._tcp";
        /// <summary>
        /// Same pattern as the other XMSI services: it accepts "VM XMSI [serial]" and captures the
        /// serial.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMSI \[(.+)\]$";

        public override string ServiceType => SERVICE_TYPE;

        public bool IsCompatibleWithSoftwareGeneration2 => false;

        public XmsiDmsModuleMainBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
