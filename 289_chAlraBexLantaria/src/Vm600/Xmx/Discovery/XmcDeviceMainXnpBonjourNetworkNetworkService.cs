/*
 * Describes the main XNP service of a discovered XMC16 device, passing the name pattern, domain,
 * serial number, endpoints and parameters to the shared base, then deriving one compatibility
 * flag.
 */
using System.Collections.Generic;
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <inheritdoc />
    internal class XmcDeviceMainXnpBonjourNetworkNetworkService : XmcDeviceXnpBonjourNetworkService, IMainNetworkService
    {
        internal const string SERVICE_TYPE = "_xnp-main._tcp";
        /// <summary>
        /// Matches the whole advertised name and captures the text inside the brackets, so "VM
        /// XMC16 [1234]" yields "1234".
        /// </summary>
        internal const string REGEX_SERVICE_NAME = "^VM XMC16 \\[(.+)\\]$";

        /// <summary>
        /// Direct XNP service type [_xnp-main._tcp]
        /// </summary>
        /// <inheritdoc />
        public override string ServiceType =>
            SERVICE_TYPE;

        public bool IsCompatibleWithSoftwareGeneration2 { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public XmcDeviceMainXnpBonjourNetworkNetworkService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters) : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
            // Any non-empty value counts, so "0" gives true; a missing key or an empty string
            // gives false.
            IsCompatibleWithSoftwareGeneration2 = parameters.TryGetValue("SwG2Compatible", out string swG2Compatible) && !string.IsNullOrEmpty(swG2Compatible);
        }
    }
}
