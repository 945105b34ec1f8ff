/*
 * Describes the main XNP Bonjour service of an XMVS device: it passes a fixed service-name pattern
 * to the base class and reads the TXT parameters for a gen2 flag.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    internal class XmvsDeviceMainXnpBonjourNetworkNetworkService : XmvsDeviceXnpBonjourNetworkService, IMainNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-main._tcp";
        /// <summary>
        /// Mirrors the base class name format, so "VM XMVS16 [1234]" matches and captures "1234".
        /// </summary>
        internal const string REGEX_SERVICE_NAME = @"^VM XMVS16 \[(.+)\]$";
        private const string SOFTWARE_GENERATION_2_PARAMETER = "gen2";

        /// <summary>
        /// Gets the service type.
        /// </summary>
        /// <example>
        /// Each service type is of the form "_appProtocol._transportLayer" (per draft-cheshire-dnsext-dns-sd-11.txt):
        /// </example>
        public override string ServiceType => SERVICE_TYPE;

        public bool IsCompatibleWithSoftwareGeneration2 { get; }

        public XmvsDeviceMainXnpBonjourNetworkNetworkService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) :
            base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
            // A gen2 key with an empty value counts as false.
            IsCompatibleWithSoftwareGeneration2 = parameters.TryGetValue(SOFTWARE_GENERATION_2_PARAMETER, out string value) && !string.IsNullOrEmpty(value);
        }
    }
}
