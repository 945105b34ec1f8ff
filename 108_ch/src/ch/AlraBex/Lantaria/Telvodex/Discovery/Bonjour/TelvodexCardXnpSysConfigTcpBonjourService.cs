/*
 * Describes the _xnp-sysconfig._tcp Bonjour service by fixing its ServiceType and passing an
 * instance-name pattern to the TelvodexCardXnpBonjourService base constructor, along with the
 * domain, serial number, endpoints and parameters, all unchanged.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// <see cref="IBonjourService"/> for the _xnp-sysconfig._tcp Bonjour Service.
    /// </summary>
    internal class TelvodexCardXnpSysConfigTcpBonjourService : TelvodexCardXnpBonjourService
    {
        internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";
        /// <summary>
        /// Identical to the main and UDP patterns, so one device name matches all three; for "VM
        /// TELVODEX [A1]" the group captures "A1".
        /// </summary>
        internal const string REGEX_SERVICE_NAME = "^VM TELVODEX \\[(.+)\\]$";

        public override string ServiceType { get; } = SERVICE_TYPE;

        public TelvodexCardXnpSysConfigTcpBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {
        }
    }
}
