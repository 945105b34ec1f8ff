using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    /// <summary>
    /// Turns a "_xnp-sysconfig._tcp" announcement into a service keyed by the bracketed serial
    /// number.
    /// </summary>
    public class TelvodexCardSysConfigTcpBonjourServiceFactory : BonjourServiceFactory
    {
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        public static TelvodexCardSysConfigTcpBonjourServiceFactory Instance { get; } = new TelvodexCardSysConfigTcpBonjourServiceFactory();

        #region Overrides of BonjourServiceFactory

        public override string ServiceType
        {
            get { return TelvodexCardSysConfigTcpXnpBonjourService.SERVICE_TYPE; }
        }

        public override bool TryCreate(string serviceName, IEnumerable<System.Net.IPEndPoint> endPoints, string hostName,
            Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            // REGEX_SERVICE_NAME is inherited from TelvodexCardXnpBonjourService, so TCP, UDP and main
            // names all share one "TELVODEX [...]" format.
            if (Regex.IsMatch(serviceName, TelvodexCardSysConfigTcpXnpBonjourService.REGEX_SERVICE_NAME))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    // Strips the surrounding brackets: "[1234]" becomes "1234".
                    var serialNumber = match.Value.Substring(1, match.Value.Length - 2);

                    networkService = new TelvodexCardSysConfigTcpXnpBonjourService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }

            // Unmatched names return false with a null service.
            networkService = null;
            return false;
        }

        #endregion

        #region Constructor

        private TelvodexCardSysConfigTcpBonjourServiceFactory()
        {
        }

        #endregion
    }
}
