using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// <see cref="IBonjourService"/> for the _xnp-main._tcp Bonjour Service.
    /// </summary>
    internal class TelvodexCardXnpMainBonjourService : TelvodexCardXnpBonjourService
    {
        /// <summary>
        /// Service type without the domain; the leading underscores and the ._tcp suffix follow the
        /// DNS-SD naming form.
        /// </summary>
        internal const string SERVICE_TYPE = "_xnp-main._tcp";
        /// <summary>
        /// Anchored at both ends, so the whole instance name must be "VM TELVODEX [...]"; the greedy
        /// group captures everything between the first "[" and the final "]".
        /// </summary>
        internal const string REGEX_SERVICE_NAME = "^VM TELVODEX \\[(.+)\\]$";

        public override string ServiceType { get; } = SERVICE_TYPE;

        public TelvodexCardXnpMainBonjourService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(REGEX_SERVICE_NAME, domain, serialNumber, endpoints, parameters)
        {

        }

    }
}
