using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// Turns a "_xnp-sysconfig._udp" announcement into a service keyed by the bracketed serial
    /// number.
    /// </summary>
    internal class TelvodexCardSysConfigUdpBonjourServiceFactory : BonjourServiceFactory
    {
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        public static TelvodexCardSysConfigUdpBonjourServiceFactory Instance { get; } =
            new TelvodexCardSysConfigUdpBonjourServiceFactory();

        #region Overrides of BonjourServiceFactory

        public override string ServiceType
        {
            get { return TelvodexCardSysConfigUdpXnpBonjourService.SERVICE_TYPE; }
        }

        public override bool TryCreate(string serviceName, IEnumerable<System.Net.IPEndPoint> endPoints, string hostName,
            Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            // Uses the shared "TELVODEX [...]" name pattern inherited from TelvodexCardXnpBonjourService.
            if (Regex.IsMatch(serviceName, TelvodexCardSysConfigUdpXnpBonjourService.REGEX_SERVICE_NAME))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    // Removes the brackets around the match: "[1234]" becomes "1234".
                    var serialNumber = match.Value.Substring(1, match.Value.Length - 2);

                    networkService = new TelvodexCardSysConfigUdpXnpBonjourService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }

            // Unmatched names return false with a null service.
            networkService = null;
            return false;
        }

        #endregion

        #region Constructor

        private TelvodexCardSysConfigUdpBonjourServiceFactory()
        {
        }

        #endregion
    }
}
