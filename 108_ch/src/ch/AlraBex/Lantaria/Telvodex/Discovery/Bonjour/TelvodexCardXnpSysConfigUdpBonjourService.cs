/*
 * Same structure as the TCP sysconfig class; only ServiceType differs, so both classes share the
 * instance-name pattern.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// <see cref="IBonjourService"/> for the _xnp-sysconfig._udp Bonjour Service.
    /// </summary>
    internal class TelvodexCardXnpSysConfigUdpBonjourService : TelvodexCardXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
        /// <summary>
        /// Because the pattern is anchored, a name with any text before "VM" or after the final "]"
        /// does not match.
        /// </summary>
        internal const string REGEX_SERVICE_NAME = "^VM TELVODEX \\[(.+)\\]$";

        public override string ServiceType { get; } = SERVICE_TYPE;

        /// <summary>
        /// All four arguments go straight to the base constructor with no checks here, so null or
        /// empty input is left to the base class.
        /// </summary>
        public TelvodexCardXnpSysConfigUdpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
