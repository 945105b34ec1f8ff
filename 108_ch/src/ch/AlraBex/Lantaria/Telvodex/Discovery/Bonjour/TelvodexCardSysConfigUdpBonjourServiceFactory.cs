using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    internal class TelvodexCardSysConfigUdpBonjourServiceFactory : BonjourServiceFactory
    {
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        public static TelvodexCardSysConfigUdpBonjourServiceFactory Instance { get; } =
            new TelvodexCardSysConfigUdpBonjourServiceFactory();

        public override string ServiceType
        {
            get { return TelvodexCardXnpSysConfigUdpBonjourService.SERVICE_TYPE; }
        }

        public override bool TryCreate(string serviceName, IEnumerable<System.Net.IPEndPoint> endPoints, string hostName,
            Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            if (Regex.IsMatch(serviceName, TelvodexCardXnpSysConfigUdpBonjourService.REGEX_SERVICE_NAME))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    var serialNumber = match.Value.Substring(1, match.Value.Length - 2);

                    networkService = new TelvodexCardXnpSysConfigUdpBonjourService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }

            networkService = null;
            return false;
        }

        private TelvodexCardSysConfigUdpBonjourServiceFactory()
        {
        }

    }
}
