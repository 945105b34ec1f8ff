using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// Turns a discovered "_xnp-main._tcp" announcement into a CPU main service, keyed by the
    /// serial number inside the service name.
    /// </summary>
    internal class TelvodexCardMainBonjourServiceFactory : BonjourServiceFactory
    {
        /// <summary>
        /// The match includes the brackets; the caller strips them. Greedy, so "TELVODEX [a]b]"
        /// yields "[a]b]".
        /// </summary>
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        public static TelvodexCardMainBonjourServiceFactory Instance { get; } = new TelvodexCardMainBonjourServiceFactory();

        #region Overrides of BonjourServiceFactory

        public override string ServiceType
        {
            get { return TelvodexCardMainXnpBonjourService.SERVICE_TYPE; }
        }

        public override bool TryCreate(string serviceName, IEnumerable<System.Net.IPEndPoint> endPoints, string hostName,
            Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            // The full-name check rejects names not of the form "TELVODEX [...]" before the serial
            // is extracted.
            if (Regex.IsMatch(serviceName, TelvodexCardXnpBonjourService.REGEX_SERVICE_NAME))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    // Drops the first and last characters, the brackets: "[1234]" becomes "1234".
                    var serialNumber = match.Value.Substring(1, match.Value.Length - 2);

                    networkService = new TelvodexCardMainXnpBonjourService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }

            // Non-matching names set the out value to null and return false, so the announcement
            // is skipped.
            networkService = null;
            return false;
        }

        #endregion

        #region Constructor

        private TelvodexCardMainBonjourServiceFactory()
        {
        }

        #endregion
    }
}
